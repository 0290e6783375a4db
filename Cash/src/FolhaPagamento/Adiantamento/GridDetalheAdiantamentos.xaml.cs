/*
 * Edits one advance entry inside a generic detail frame, which drives it through the IDetalheGrid
 * hooks. The constructor copies the context, and the static view set by DetalheAdiantamentos, into
 * static fields, and every handler works on that view's current item. On load the employee and
 * event lists are filled. InicializaNovo adds and prefills a record from the filter selection and
 * the advance type. Leaving the event combo derives the history and value from the event's rules.
 * AntesDeGravar checks the entry before saving and copies the employee's company onto it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Cadastro.EventosFolhaPagamento;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Keys = System.Windows.Forms.Keys;

namespace Cash.FolhaPagamento.Adiantamento
{
    public partial class GridDetalheAdiantamentos : IDetalheGrid
    {
        /// <summary>
        /// Static, so every instance and the lambdas below use the view and context from the most
        /// recently constructed grid.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;
        private static CashEntidades Contexto;

        public GridDetalheAdiantamentos(CashEntidades contexto)
        {
            // XAML bindings resolve against the whole entry collection, so they follow the view's
            // current item.
            DataContext = contexto.cash_folha_adiantamento;
            
            Contexto = contexto;

            InitializeComponent();
            ErrosValidacao = new List<string>();

            // Precondition: DetalheAdiantamentos must have set its View already, or every later
            // View.CurrentItem read has no view to use.
            View = DetalheAdiantamentos.View;

        }

        public System.Enum PermissaoTela
        {
            get
            {
                return Permissoes.Cash_Movimento_FolhaTL;
            }
        }

        private void GridDetalheMovimentosFuncionarios_OnLoaded(object sender, RoutedEventArgs e)
        {
            var registroEntrante = View.CurrentItem as cash_folha_adiantamento;
            // With no current record the code 0 is used, so only the status filter admits
            // employees. An existing entry keeps its own employee listed even when that status is
            // not contained in "AE".
            var codigofuncionario = registroEntrante == null ? (short?)0 : registroEntrante.codi_funcionario;

            // The selection is saved and restored around the ItemsSource swap so that replacing
            // the list does not lose the chosen employee.
            var selectedIndex =funcionarioComboBox.SelectedValue ;
            // The last argument is true unless the company parameter reads "S".
            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => (int)p.codi_funcionario == codigofuncionario || "AE".Contains(p.stat_funcionario), "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;

            funcionarioComboBox.SelectedValue = selectedIndex;

            carregaComboBoxEventos();
        }

        public System.Collections.Generic.List<string> ErrosValidacao { get; set; }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new record the view's current item, which AntesDeGravar and the
            // focus handlers then read.
            var registro = (cash_folha_adiantamento)View.AddNew();

            registro.codi_empresa = Login.EmpresaRegistrada.codi_empresa;


            // A nonzero employee from the filter is prefilled, and the code, combo and search
            // button for the employee are disabled so the entry is locked to it. With 0 the user
            // picks an employee.
            if (SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual != 0)
                registro.codi_funcionario = SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual;

            codigoNumericoFuncionario.Focus();
            codigoNumericoFuncionario.IsEnabled = SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual == 0;
            funcionarioComboBox.IsEnabled = SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual == 0;
            funcionariosPesquisaButton.IsEnabled = SelecaoFiltroAdiantamentos.CodigoFuncionarioAtual == 0;

            registro.data_lancamento = DateTime.Today;
            registro.data_documento = DateTime.Today;
            registro.tipo_adiantamento = ListaAdiantamentos.TipoAdiantamento;
            registro.valo_lancamento = 0;
            registro.nume_documento = "";

            // For type "Q" the event is preset to the first event numbered 2, if any. The document
            // number becomes the filter's start month as the full month name and four-digit year
            // in the current culture, upper-cased.
            if (ListaAdiantamentos.TipoAdiantamento == "Q")
            {
                cash_evento_folha_pagamento eventoMovimento = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p =>p.nume_evento == 2);
                if (eventoMovimento != null)
                {
                    registro.codi_evento = eventoMovimento.codi_evento;
                }
                registro.nume_documento = SelecaoFiltroAdiantamentos.PeriodoInicialAtual.ToString("MMMM/yyyy").ToUpper();

            }


            
            // The handler focuses the event code on every visibility change, both show and hide,
            // and each call of this method subscribes one more handler.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        public UIElement PrimeiroCampo
        {
            get { return codigoNumericoEvento; }
        }

        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        /// <summary>
        /// The checks run in order. The first failure shows a red alert, focuses the offending
        /// field and returns false, so at most one message appears per attempt.
        /// </summary>
        public bool AntesDeGravar()
        {

            var itemAtual = View.CurrentItem as cash_folha_adiantamento;


            //valida valor do movimento
            if (itemAtual.valo_lancamento <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do documento deve ser MAIOR que 0,00.", CorFundo.VERMELHO, 0);
                valorMovimentoTextBox.Focus();
                return false;
            }

            //valida apontamentoData lançamento deve estar dentro do período

            var inicioMes = new DateTime(SelecaoFiltroAdiantamentos.PeriodoInicialAtual.Year, SelecaoFiltroAdiantamentos.PeriodoInicialAtual.Month, 1);
            // The window runs from day 1 of the filter's start month to the filter end date,
            // inclusive. For example, a filter starting on the 15th still admits a date on the 1st
            // of that month.
            if (itemAtual.data_lancamento < inicioMes || itemAtual.data_lancamento > SelecaoFiltroAdiantamentos.PeriodoFinalAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a DATA do Lançamento está FORA DO PERÍODO selecionado.", CorFundo.VERMELHO, 0);
                dataLancamentoTextBox.Focus();
                return false;
            }
            else
            {

                //Verifica se o evento lançado deve ser único:
                var eventoLancado = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => (int?)p.codi_evento == itemAtual.codi_evento);
                if (eventoLancado != null)
                {
                    if (eventoLancado.stat_ocorrencia_unica_periodo)
                    {
                        // A single-occurrence event may appear once per employee per calendar
                        // month and year of the entry date. The entry's own id is excluded, so
                        // saving an existing entry again still passes.
                        if (Contexto.cash_folha_adiantamento.Any(p =>  p.codi_evento == eventoLancado.codi_evento
                    && p.codi_funcionario == itemAtual.codi_funcionario && p.data_lancamento.Value.Month
                    == itemAtual.data_lancamento.Value.Month && p.data_lancamento.Value.Year == itemAtual.data_lancamento.Value.Year
                    && p.codi_adiantamento != itemAtual.codi_adiantamento))
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um lançamento desse EVENTO no período informado.", CorFundo.VERMELHO, 0);
                            codigoNumericoEvento.Focus();
                            return false;
                        }
                    }
                }

                //grava codigo empresa do colaborador
                var funcionarioAtual = Contexto.geral_funcionario.FirstOrDefault(p =>p.codi_funcionario == itemAtual.codi_funcionario);
                // A null result covers both an empty employee code and a code with no matching
                // employee.
                if (funcionarioAtual == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe o FUNCIONÁRIO do lançamento.", CorFundo.VERMELHO, 0);
                    codigoNumericoFuncionario.Focus();
                    return false;
                }
                // This overwrites the logged-in company set in InicializaNovo with the employee's
                // own company.
                itemAtual.codi_empresa = funcionarioAtual.codi_empresa;


                return true;
            }

        }

        /// <summary>
        /// These hooks have no logic: the bool ones always return true and AlteracaoEncerrada is
        /// empty.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {

            return true;
        }

        public void AlteracaoEncerrada()
        {


        }

        public bool AoCancelar()
        {
            return true;

        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        private void FuncionariosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The list opens as a popup with funcionarioComboBox set as its return combo, so a
            // pick there lands in this form's employee field.
            var listaFunc = new ListaFuncionarios
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = funcionarioComboBox,
                    TipoComboBoxItem = typeof (FuncionariosItem)
                }
            };

            var popup = new Popup(listaFunc, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void MovimentoEventoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaMovFolha = new ListaEventosFolhaPagamento
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = movimentoEventoComboBox,
                    TipoComboBoxItem = typeof (EventosFolhaPagamentoItem)
                }
            };

            var popup = new Popup(listaMovFolha, Window.GetWindow(this));
            popup.ShowDialog();
            // The event list is rebuilt after the modal popup closes, and the current selection is
            // kept.
            carregaComboBoxEventos();
        }

        private void carregaComboBoxEventos()
        {
            var selectedIndex = movimentoEventoComboBox.SelectedValue;
            //  carregar eventos de acordo com o tipo do adiantamento, se = Q só pode quinzena == 2, se for == A só pode p == D ou nume_evento==2

            if (ListaAdiantamentos.TipoAdiantamento == "Q")
            {
                List<ItemCaixaCombinacao> items =
                  new EventosFolhaPagamentoItem(p => p.nume_evento == 2, "").ListaItens;
                movimentoEventoComboBox.ItemsSource = items;

            }
            else
            {
                List<ItemCaixaCombinacao> items =
               new EventosFolhaPagamentoItem(p => p.nume_evento == 2 || p.tipo_provento_desconto == "D", "").ListaItens;
                movimentoEventoComboBox.ItemsSource = items;
            }

            // The selection is restored because assigning a new ItemsSource can drop it.
            movimentoEventoComboBox.SelectedValue = selectedIndex;
        }

        private void movimentoEventoComboBox_LostFocus(object sender, RoutedEventArgs e)
        {


            // An empty event code leaves the entry untouched.
            if (String.IsNullOrEmpty(codigoNumericoEvento.Text))
                return;

            var itemAtual = View.CurrentItem as cash_folha_adiantamento;



            int numeroEvento = 0;
            // Non-numeric text leaves 0, which the next check rejects.
            int.TryParse(codigoNumericoEvento.Text.Trim(), out numeroEvento);
            if (itemAtual != null && numeroEvento > 0 && Contexto.cash_evento_folha_pagamento.Any(p => p.nume_evento == numeroEvento))
            {
                cash_evento_folha_pagamento eventoMovimento = Contexto.cash_evento_folha_pagamento.First(p => p.nume_evento == numeroEvento);
                var hist = eventoMovimento.hist_padrao;
                //Se tiver histórico padrão no cadastro do evento, carrega para o lançamento.
                if (!string.IsNullOrWhiteSpace(hist))
                {
                    // History is replaced with the event default unless it already contains that
                    // text, so user text that wraps the default is kept.
                    if (itemAtual.hist_lancamento == null || (!itemAtual.hist_lancamento.Contains(hist)))
                        itemAtual.hist_lancamento = hist;
                }

                //Caso o evento lançado seja do tipo salário base, carrega valor conforme salário do funcionário
                valorMovimentoTextBox.IsEnabled = true;
                int codigoFuncionario = 0;
                // Going through ToString turns a null code into an empty string, which parses to 0
                // and skips the salary branches.
                int.TryParse(itemAtual.codi_funcionario.ToString(), out codigoFuncionario);
                // Precedence: salary-base flag, then salary percentage, then fixed value, then
                // zero for new records. The first match wins.
                if (eventoMovimento.stat_salario_base && (codigoFuncionario > 0))
                {
                    // The fixed salary is copied as is and the value box is locked.
                    itemAtual.valo_lancamento =
                        Contexto.geral_funcionario.First(p => p.codi_funcionario == codigoFuncionario).sala_fixo;
                    valorMovimentoTextBox.IsEnabled = false;
                    // Se não for do tipo salário base, mas tiver percentual do salário base, carrega valor conforme percentual do salário do funcionário
                }
                else if (eventoMovimento.perc_salario_base > 0m && codigoFuncionario > 0)
                {
                    // Example: a salary of 2000 with 30 percent gives 2000 × 0.30 = 600.00,
                    // rounded to 2 decimals. A null salary yields 0. The box stays editable here.
                    itemAtual.valo_lancamento = Math.Round((Contexto.geral_funcionario.First(p => p.codi_funcionario == codigoFuncionario).sala_fixo ?? 0) * (eventoMovimento.perc_salario_base / 100), 2);
                }
                    // Se não for salário base, verifica se o evento tem valor fixo, caso tenha carrega ele.
                else if (eventoMovimento.valo_fixo > 0)
                {
                    // A fixed event value also locks the value box.
                    itemAtual.valo_lancamento = eventoMovimento.valo_fixo;
                    valorMovimentoTextBox.IsEnabled = false;
                    // Se não for um evento com valor fixo, e for um lançamento novo, seta 0.00
                }
                else
                {
                    // When editing an existing entry, the stored value is kept.
                    if (View.IsAddingNew)
                        itemAtual.valo_lancamento = 0;
                }



                // The proventos/desconto kind is always copied from the event, whichever value
                // branch ran.
                itemAtual.tipo_provento_desconto = eventoMovimento.tipo_provento_desconto;
            }
        }

        private void observacaoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // The two simulated key presses go to the focused box, so the caret lands after any
            // existing text followed by a space.
            KeyboardSimulator.KeyDown(Keys.End);
            KeyboardSimulator.KeyDown(Keys.Space);
        }

        private void dataLancamentoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // The date cannot be edited first: with no employee, or a zero employee code, focus is
            // sent back to the employee code.
            if (View.CurrentItem != null)
                if ((View.CurrentItem as cash_folha_adiantamento).codi_funcionario.EstaNuloOuZero())
                    codigoNumericoFuncionario.Focus();

        }
    }
}
