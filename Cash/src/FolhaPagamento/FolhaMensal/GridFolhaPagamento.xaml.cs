/*
 * Provides the field grid that DetalheBase hosts through IDetalheGrid for a payroll entry. The
 * view and context are static, so every instance shares the most recently built ones. The
 * constructor must run after DetalheFolhaPagamento has set its static View. InicializaNovo seeds a
 * new row. Leaving the event field fills in the history text, value and provento/desconto type
 * from the chosen event. AntesDeGravar checks the row and sets its company and expense account
 * before it is saved. AoAlterarOuIncluir blocks editing when the filter covers more than one
 * month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Data;
using Cash.Cadastro.EventosFolhaPagamento;
using Cash.Movimento.ContasPagar;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Button = System.Windows.Controls.Button;
using ComboBox = Titanium.Controles.ComboBox;
using TextBox = Titanium.Controles.TextBox;

using System.Data.Entity.Validation;
using System.Data.Objects;
using System.Windows.Interop;
using Titanium.Utilitarios;
using Control = System.Windows.Controls.Control;
using UserControl = System.Windows.Controls.UserControl;

using MouseKeyboardLibrary;

using Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento;

namespace Cash.FolhaPagamento.FolhaMensal
{
    # region DetalheFolhaPagamento

    public partial class GridDetalheFolhaPagamento : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static and overwritten by each constructor, so all open grids use the last view
        /// assigned.
        /// </summary>
        private static BindingListCollectionView View;
        private static CashEntidades Contexto;

        public Enum PermissaoTela
        {
            get
            {
                return Permissoes.Cash_Movimento_FolhaTL;
            }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo { get; set; }


        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public GridDetalheFolhaPagamento(CashEntidades contexto)
        {
            DataContext = contexto.cash_folha_pagamento;

            Contexto = contexto;

            InitializeComponent();

            ErrosValidacao = new List<string>();

            View = DetalheFolhaPagamento.View;

            // The payable button stays visible only for an existing current item (not one being
            // added) whose codi_conta_pagar_destino is set.
            if (!(!View.IsAddingNew && View.CurrentItem != null) || (View.CurrentItem as cash_folha_pagamento).codi_conta_pagar_destino.EstaNuloOuZero())
                contaPagarButton.Visibility = Visibility.Hidden;

            // Default focus target. InicializaNovo switches it to the employee code when no
            // employee filter is active.
            PrimeiroCampo = codigoNumericoEvento;
        }

        private void GridDetalheMovimentosFuncionarios_OnLoaded(object sender, RoutedEventArgs e)
        {
            var movimento = View.CurrentItem as cash_folha_pagamento;

            // With no current item the id is 0. The combo then lists employees by status only.
            var codigoFuncionarioInativo = movimento == null ? 0 : movimento.codi_funcionario;

            //Atualiza itensSource do funcionário filtrando por status igual a A(Ativo), E(Em Férias) ou o mesmo do que já esta registrado no banco
            var selectionFuncionario = funcionarioComboBox.SelectedValue;
            // The list keeps employees whose status is A or E, plus the entry's own employee even
            // if inactive. The list is split by company unless the parameter allowing access to
            // other companies' employees is "S". The selection is saved and restored because
            // replacing ItemsSource clears it.
            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario == codigoFuncionarioInativo || "AE".Contains(p.stat_funcionario), "", separaPorEmpresa: (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S")).ListaItens;
            funcionarioComboBox.SelectedValue = selectionFuncionario;
        }


        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new row current and puts the view in IsAddingNew, which later code
            // checks.
            var item = (cash_folha_pagamento)View.AddNew();
            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;

            if (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual != 0)
                item.codi_funcionario = SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual;

            // Without a filtered employee, the employee fields are enabled and become the first
            // field.
            if (SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0)
            {
                PrimeiroCampo = codigoNumericoFuncionario;
                funcionarioComboBox.IsEnabled = funcionariosPesquisaButton.IsEnabled = codigoNumericoFuncionario.IsEnabled = true;
            }


            // Defaults for the new row: today as document date, a zero value and an empty document
            // number.
            item.data_documento = DateTime.Today;

            item.valo_lancamento = 0;

            item.nume_documento = "";

            // Focuses the first field each time its visibility changes, so focus lands after the
            // form appears.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        private void ContaPagarButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // The payable lookup is refused inside a Popup. Otherwise the linked payable opens
            // read-only in a modal popup.
            if (TreeHelper.TryFindParent<Popup>(this) != null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", essa consulta não pode ser efetuada através de uma janela popup. Utilize a janela principal do Ralritor Titanium.", CorFundo.AMARELO);
                contaPagarButton.Focus();
            }
            else
            {
                var codigoContaPagar = (View.CurrentItem as cash_folha_pagamento).codi_conta_pagar_destino;
                var detalheContaPagar = new DetalheContasPagar(Contexto, Contexto.cash_conta_pagar.First(p => p.codi_conta_pagar == codigoContaPagar)) { ApenasVisualizacao = true };
                var popup = new Popup(detalheContaPagar, Window.GetWindow(this));
                popup.ShowDialog();
            }
        }

        /// <summary>
        /// Checks run in order, and each failure shows a message, focuses the field and returns
        /// false. The checks are: positive value, date within the period, document date not after
        /// entry date, open period, one-per-month events, then that the event, employee and
        /// department exist. Only after all pass are the company and expense account written to the
        /// row.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_folha_pagamento;

            if (itemAtual.valo_lancamento <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do documento deve ser MAIOR que 0,00.", CorFundo.VERMELHO);
                valorMovimentoTextBox.Focus();
                return false;
            }

            var PeriodoInicialAtual = SelecaoFiltroFolhaPagamento.PeriodoInicialAtual;
            // The lower bound is day 1 of the start month, so a start date on day 15 still accepts
            // day 1. The upper bound is PeriodoFinalAtual itself.
            DateTime primeiroDiaMes = new DateTime(PeriodoInicialAtual.Year, PeriodoInicialAtual.Month, 1);

            if (itemAtual.data_lancamento < primeiroDiaMes || itemAtual.data_lancamento > SelecaoFiltroFolhaPagamento.PeriodoFinalAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data na FOLHA DE PAGAMENTOS, não pode estar fora do Período Selecionado.", CorFundo.VERMELHO);
                dataLancamentoTextBox.Focus();
                return false;
            }

            if (itemAtual.data_documento > itemAtual.data_lancamento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data de Emissão do Documento não pode ser posterior a Data na FOLHA DE PAGAMENTOS.",
                    CorFundo.VERMELHO);
                dataDocumentoTextBox.Focus();
                return false;
            }

            // The month counts as closed when any period record for this employee ends on or after
            // the entry date.
            if (Contexto.cash_folha_pagamento_periodo.Any(p => p.codi_funcionario == itemAtual.codi_funcionario &&
                 p.data_termino_periodo >= itemAtual.data_lancamento))
            {
                // The month name in the message comes from the date text box's text.
                var data = DateTime.Parse(dataLancamentoTextBox.Text);

                var periodoAtivo = data.ToString("MMMM/yyyy").ToUpper();

                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O período de " + periodoAtivo + " já está FECHADO para este funcionário.", CorFundo.VERMELHO);
                dataLancamentoTextBox.Focus();
                return false;
            }

            var eventoLancado = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.codi_evento == itemAtual.codi_evento);
            if (eventoLancado != null)
            {
                // For one-per-month events, another entry with the same event, employee, month and
                // year blocks saving. Matching on codi_folha_pagamento excludes the row being
                // edited, so editing it does not trip this check.
                if (eventoLancado.stat_ocorrencia_unica_periodo && Contexto.cash_folha_pagamento.Any
                      (p => p.codi_evento == eventoLancado.codi_evento &&
                            p.codi_funcionario == itemAtual.codi_funcionario &&
                            p.data_lancamento.Value.Month == itemAtual.data_lancamento.Value.Month &&
                            p.data_lancamento.Value.Year == itemAtual.data_lancamento.Value.Year &&
                            p.codi_folha_pagamento != itemAtual.codi_folha_pagamento))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um lançamento desse EVENTO no período informado.", CorFundo.VERMELHO);
                    dataLancamentoTextBox.Focus();
                    return false;
                }
            }

            if (eventoLancado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe um EVENTO válido.", CorFundo.VERMELHO);
                codigoNumericoEvento.Focus();
                return false;
            }

            var funcionario = Contexto.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == itemAtual.codi_funcionario);

            if (funcionario == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe um FUNCIONÁRIO válido.", CorFundo.VERMELHO);
                codigoNumericoFuncionario.Focus();
                return false;
            }

            var departamento = Contexto.geral_departamento_setor.FirstOrDefault(p => p.codi_departamento_setor == funcionario.codi_departamento_setor);

            if (departamento == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Este funcionário não está alocado em um Departamento/Setor.", CorFundo.VERMELHO);
                return false;
            }

            // Replaces the logged-in company set in InicializaNovo with the employee's own
            // company.
            itemAtual.codi_empresa = funcionario.codi_empresa;

            int NumerocontaDespesa = 0;

            // The first set flag wins, in this order: salary base, pro-labore, family allowance,
            // other earnings. An event with none of them set stores account 0.
            if (eventoLancado.stat_salario_base)
                NumerocontaDespesa = departamento.nume_conta_salario_base;
            else
            if (eventoLancado.stat_pro_labore)
                NumerocontaDespesa = departamento.nume_conta_pro_labore;
            else
            if (eventoLancado.stat_salario_familia)
                NumerocontaDespesa = departamento.nume_conta_salario_familia;
            else
            if (eventoLancado.stat_outros_proventos)
                NumerocontaDespesa = departamento.nume_conta_outros_proventos;

            itemAtual.nume_conta_despesa = NumerocontaDespesa;

            return true;
        }

        /// <summary>
        /// Returns true with no extra work, so the save is never stopped here.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        /// <summary>
        /// Returns true, so cancelling is never blocked.
        /// </summary>
        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            // Insert and edit require a single-month filter, meaning both bounds must be equal.
            if (SelecaoFiltroFolhaPagamento.PeriodoInicialAtual != SelecaoFiltroFolhaPagamento.PeriodoFinalAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é permitido Inclusão ou Alteração em PERÍODOS MÚLTIPLOS.", CorFundo.VERMELHO);
                return false;
            }
            return true;
        }

        private void FuncionariosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {

            var lista = new Titanium.Cadastro.Funcionarios.ListaFuncionarios { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = funcionarioComboBox, TipoComboBoxItem = typeof(Titanium.Utilitarios.FuncionariosItem) } };

            var popup = new Popup(lista, Window.GetWindow(this));

            popup.ShowDialog();
            // Reloads employees from the database after the lookup, because it may have changed
            // them. StoreWins drops any local changes to those entities.
            Contexto.Refresh(RefreshMode.StoreWins, Contexto.geral_funcionario);

        }

        private void MovimentoEventoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_folha_pagamento;

            var lista = new ListaEventosFolhaPagamento { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = movimentoEventoComboBox, TipoComboBoxItem = typeof(EventosFolhaPagamentoItem) } };

            // On a successful pick, if the entry already has a positive value, the user is asked
            // before it is replaced. It is replaced only when the event's fixed value is non-null.
            // An entry with no positive value takes the fixed value directly.
            lista.ListaBaseTela.ItemPesquisaSelecaoSucesso += (c, o) =>
                                                              {
                                                                  if (itemAtual != null && itemAtual.valo_lancamento > 0)
                                                                  {
                                                                      if (MensagemAlerta.Pergunta("O evento selecionado possui um valor fixo de " + string.Format("{0:c}", (lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo) + ". Deseja atualizar o valor do lançamento atual para esse valor fixo?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                                                                          if ((lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo != null) itemAtual.valo_lancamento = (lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo;
                                                                  }
                                                                  else itemAtual.valo_lancamento = (lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo;
                                                              };

            var popup = new Popup(lista, Window.GetWindow(this));
            popup.ShowDialog();

        }

        private void movimentoEventoComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_folha_pagamento;

            var numeroEvento = 0;
            // TryParse leaves 0 for empty or non-numeric text, so the block below is skipped.
            int.TryParse(codigoNumericoEvento.Text.Trim(), out numeroEvento);

            if (itemAtual != null && numeroEvento > 0 && Contexto.cash_evento_folha_pagamento.Any(p => p.nume_evento == (numeroEvento)))
            {

                // The event is read through a new CashEntidades built from the connection string,
                // not the shared Contexto.
                var eventoSelecionado = new CashEntidades(Login.ConexaoStringCash).cash_evento_folha_pagamento.Where(p => p.nume_evento == (numeroEvento)).First();

                var default_hist = eventoSelecionado.hist_padrao;

                if (!string.IsNullOrWhiteSpace(default_hist))
                {
                    // The default history overwrites the text unless the text already contains it,
                    // so text the user added around the default is kept.
                    if (itemAtual.hist_lancamento == null || !itemAtual.hist_lancamento.Contains(default_hist)) itemAtual.hist_lancamento = default_hist;
                }


                // Re-enabled first. The branches below lock it again when the value comes from a
                // fixed salary or a fixed event value.
                valorMovimentoTextBox.IsEnabled = true;

                int codigoFuncionario = 0;
                // Going through ToString turns a null employee id into "", which parses to 0.
                int.TryParse(itemAtual.codi_funcionario.ToString(), out codigoFuncionario);

                // Value priority: salary-base events use the employee's fixed salary, then a
                // percentage of that salary, then the event's fixed value. Otherwise a new row is
                // reset to 0. A salary-base event for an employee without a fixed salary leaves
                // the value as it was and editable.
                if (eventoSelecionado.stat_salario_base && codigoFuncionario > 0)
                {

                    var funcionarioSalarioFixo = Contexto.geral_funcionario.Where(p => p.codi_funcionario == codigoFuncionario).First();

                    if (!funcionarioSalarioFixo.sala_fixo.EstaNuloOuZero())
                    {
                        itemAtual.valo_lancamento = funcionarioSalarioFixo.sala_fixo;
                        valorMovimentoTextBox.IsEnabled = false;
                    }
                }
                else
                {
                    if (eventoSelecionado.perc_salario_base > 0 && codigoFuncionario > 0)
                    {
                        // For example, a fixed salary of 2000 with a perc_salario_base of 10 gives
                        // 2000 × 0.10 = 200.00, rounded to 2 decimals below.
                        var valorPercentual = Contexto.geral_funcionario.Where(p => p.codi_funcionario == codigoFuncionario).First().sala_fixo *
                       (eventoSelecionado.perc_salario_base / 100);
                        // Null when the employee has no fixed salary, and the value is then left
                        // unchanged.
                        if (valorPercentual != null) itemAtual.valo_lancamento = Math.Round((decimal)valorPercentual, 2);
                    }
                    else
                    if (eventoSelecionado.valo_fixo > 0)
                    {
                        itemAtual.valo_lancamento = eventoSelecionado.valo_fixo;
                        valorMovimentoTextBox.IsEnabled = false;
                    }
                    else
                    {
                        if (View.IsAddingNew) itemAtual.valo_lancamento = 0;
                    }
                }

                itemAtual.tipo_provento_desconto = eventoSelecionado.tipo_provento_desconto;

            }
        }

        private void observacaoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Sends End and Space key-down events so the caret moves past the existing text and a
            // space follows it.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.End);
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Space);
        }

        private void codigoNumericoEvento_GotFocus(object sender, RoutedEventArgs e)
        {
            // While the row has no employee, focus is sent back to the employee code field.
            if (View.CurrentItem != null
            && (View.CurrentItem as cash_folha_pagamento).codi_funcionario.EstaNuloOuZero())
                codigoNumericoFuncionario.Focus();

        }

        private void DataDocumentoTextBox_OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_folha_pagamento;

            if (itemAtual == null) return;

            var periodoInicial = SelecaoFiltroFolhaPagamento.PeriodoInicialAtual;
            var periodoFinal = SelecaoFiltroFolhaPagamento.PeriodoFinalAtual;

            // The entry date is filled only when it is empty or MinValue. It copies the document
            // date, and if that falls outside the period it is set to the period's end date.
            if (itemAtual.data_lancamento.EstaNullOuMinValue())
            {
                itemAtual.data_lancamento = itemAtual.data_documento;

              
                DateTime primeiroDiaMes = new DateTime(periodoInicial.Year, periodoInicial.Month, 1);

                // Same bounds as in AntesDeGravar: from day 1 of the start month up to
                // PeriodoFinalAtual.
                if (itemAtual.data_lancamento < primeiroDiaMes || itemAtual.data_lancamento > periodoFinal)
                {
                    itemAtual.data_lancamento = SelecaoFiltroFolhaPagamento.PeriodoFinalAtual;
                }

            }

        }

    }
    # endregion DetalheFolhaPagamento
}
