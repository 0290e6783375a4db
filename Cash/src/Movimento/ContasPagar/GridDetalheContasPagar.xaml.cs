/*
 * Drives the detail form of one accounts-payable bill, working on the current item of a collection
 * view that every instance shares through a static field, with one entity context passed to the
 * constructor. On load and whenever the payee type changes, it shows or hides the payee and debit
 * panels. AtualizaValor recomputes the net, paid and open amounts and the status from the bill's
 * adjustment and payment rows, and many actions call it again after a dialog closes. Before a
 * save, AntesDeGravar validates the bill, fills in the payee name, keeps a payroll debit or a
 * commission debit in step with the form, and requires a cost split through the split dialog.
 * After a save, DepoisDeGravar can print the payment authorization, take a first payment and widen
 * the list filter. The split button, the payoff button's split step and the proportional re-split
 * after extras or discounts call SaveChanges themselves.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Movimento.ContaComissao;
using Cash.Movimento.ContasPagar.Relatorios;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Cadastro.VendedoresRepresentantes;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    /// <summary>
    /// Interação lógica para ContasPagar.xaml
    /// </summary>
    public partial class GridDetalheContasPagar : IDetalheGrid
    {
        #region Propriedades

        /// <summary>
        /// Static, so every instance of this form shares one view. Each constructor call replaces
        /// it with DetalheContasPagar.View, so all instances work on the current item of the view
        /// that was set most recently.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;

        #endregion

        #region Campos

        /// <summary>
        /// Entity context received in the constructor. Queries, DeleteObject calls and the
        /// SaveChanges calls in the split and adjustment handlers all go through it.
        /// </summary>
        private readonly CashEntidades Contexto;

        #endregion

        #region Construtores

        /// <summary>
        /// DataContext and View are set before InitializeComponent, so bindings created while the
        /// XAML loads already find the bill set and the shared view.
        /// </summary>
        public GridDetalheContasPagar(CashEntidades contexto)
        {
            Contexto = contexto;
            DataContext = Contexto.cash_conta_pagar;            
            ErrosValidacao = new List<string>();
            View = DetalheContasPagar.View;

            InitializeComponent();
        }

        #endregion

        #region Membros de IDetalheGrid

        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_ContasAPagarTL; }}

        /// <summary>
        /// Starts as an empty list; nothing in this class adds to it.
        /// </summary>
        public List<String> ErrosValidacao { get; set; }

        /// <summary>
        /// InicializaNovo gives focus to this field whenever its visibility changes.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get { return numeroDocumentoTextBox; }
        }

        /// <summary>
        /// Returns the static shared view, not one held per instance.
        /// </summary>
        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Runs when the form loads. It refreshes the totals and lays out the payee and debit
        /// panels for the current bill. For a bill that is already stored, it also reloads the
        /// payroll and commission debit fields from their linked records.
        /// </summary>
        private void GridDetalheContasPagar_OnLoaded(object sender, RoutedEventArgs e)
        {
            AtualizaValor(null, null);
            var itemAtual = View.CurrentItem as cash_conta_pagar;
            // Because && binds tighter than ||, the commission panel is collapsed in two cases:
            // the bill already debits an employee's record, or the system name is not the literal
            // checked here and the commission-debit parameter is not "S". In every other case it
            // is visible.
            debitaContaComissaoStackPanel.Visibility = itemAtual!=null && itemAtual.stat_debita_ficha_funcionario||(Login.NomeSistema.ToUpper()!="FARM-S"&&GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_DEBITA_CONTA_COMISSAO_SN) != "S") ? Visibility.Collapsed : Visibility.Visible;

            // A bill with no payee type defaults to "R" before the panels are laid out, so
            // tipoFavorecidoComboBox_SourceUpdated takes its relationship branch.
            if (string.IsNullOrEmpty(itemAtual.tipo_favorecido)) itemAtual.tipo_favorecido = "R";
            tipoFavorecidoComboBox_SourceUpdated(null,null);
            // A code of 0 marks a bill that is not stored yet; InicializaNovo never sets the code.
            // There are then no linked payroll or commission rows to load, so the rest is skipped.
            if (itemAtual.codi_conta_pagar == 0) return;
            if (itemAtual.tipo_favorecido == "U")
            {
                // When any payroll row names this bill as its destination, the value, payee type,
                // employee and employee-search fields are disabled.
                if (Contexto.cash_folha_pagamento.Any(p => p.codi_conta_pagar_destino == itemAtual.codi_conta_pagar))
                {
                    valo_documentoTextBox.IsEnabled = tipoFavorecidoComboBox.IsEnabled = funcionarioComboBox.IsEnabled = funcionarioPesquisaButton.IsEnabled = false;
                }
            }
            // The check handlers are called directly so that panel visibility follows the stored
            // flag.
            if (itemAtual.stat_debita_ficha_funcionario) debitaFuncionarioCheckBox_Checked(null,null);
            else debitaFuncionarioCheckBox_Unchecked(null, null);
            // Only the first linked payroll row is read. AntesDeGravar likewise reuses the first
            // row instead of adding another.
            var fichaFuncionario = itemAtual.cash_folha_pagamento.FirstOrDefault();
            if (fichaFuncionario != null)
            {
                funcionarioDebitoComboBox.SelectedValue = fichaFuncionario.codi_funcionario;
                dataDebitoFuncionarioTextBox.Text = fichaFuncionario.data_lancamento.Value.ToShortDateString();
            }

            if (itemAtual.stat_debita_conta_comissao) debitaContaComissaoCheckBox_Checked(null, null);
            else debitaContaComissaoCheckBox_Unchecked(null, null);
            // The commission debit is looked up in the context by bill code, not through the
            // navigation collection. The first match fills the debit date and the vendor.
            var contaComissao =
                Contexto.cash_conta_comissao.FirstOrDefault(
                    p => p.codi_conta_pagar == itemAtual.codi_conta_pagar);
            if (contaComissao != null)
            {
                dataDebitoComissaoTextBox.Text = contaComissao.data_movimento.Value.ToShortDateString();
                vendedorRepDebitoComboBox.SelectedValue = contaComissao.codi_vendedor_representante;
            }
        }

        /// <summary>
        /// Adds a new bill to the shared view with these defaults: today's emission date, value 0,
        /// parcel 1 of 1, a relationship payee and the "EM DIGITAÇÃO" status, which AntesDeGravar
        /// later replaces.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var itemAtual = (cash_conta_pagar)View.AddNew();
            itemAtual.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            itemAtual.valo_documento = 0;
            itemAtual.data_emissao = DateTime.Today.Date;
            itemAtual.nume_parcela_total = itemAtual.nume_parcela_atual = 1;
            itemAtual.tipo_favorecido = "R";
            itemAtual.situ_conta = "EM DIGITAÇÃO";

            // When a previous bill is given, its collection wallet, emission date, payee type,
            // relationship and document type carry over. The value, due date and document number
            // are not copied.
            if (itemPrevio != null)
            {
                var conPagarPrevia = itemPrevio as cash_conta_pagar;
                itemAtual.codi_carteira_cobranca = conPagarPrevia.codi_carteira_cobranca;
                itemAtual.data_emissao = conPagarPrevia.data_emissao;
                itemAtual.tipo_favorecido = conPagarPrevia.tipo_favorecido;
                itemAtual.codi_relacionamento = conPagarPrevia.codi_relacionamento;
                itemAtual.tipo_documento = conPagarPrevia.tipo_documento;
            }
            // The amount labels are set to zero directly instead of calling AtualizaValor.
            valorAbertoLabel.Content = valorBrutoLabel.Content = valorAcrescimosLabel.Content = valorDeducoesLabel.Content = valorLiquidoLabel.Content = valorPagoLabel.Content = "R$0,00";
            tipoFavorecidoComboBox_SourceUpdated(null, null);

            // Focus moves to the first field whenever its visibility changes.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Runs the save checks in order. At the first failure it shows a message, focuses the
        /// field concerned and returns false; returning true lets the save go on. Several steps
        /// change the bill and its child rows along the way, so a later false return can leave
        /// those changes in place on the entity.
        /// </summary>
        public bool AntesDeGravar()
        {
            cash_conta_pagar itemAtual = View.CurrentItem as cash_conta_pagar;

            if (itemAtual.valo_documento <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do documento não pode ser negativo ou 0,00. Por favor, verifique.", CorFundo.LARANJA);
                valo_documentoTextBox.Focus();
                return false;
            }

            // An emission date after today is refused outright. An earlier date only asks for
            // confirmation, and only while the bill is being added.
            if (itemAtual.data_emissao > DateTime.Today)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Emissão não pode ser data futura.", CorFundo.LARANJA);
                dataEmissaoTextBox.Focus();
                return false;
            }

            if (View.IsAddingNew)
            {
                // The question appears only for a date before today, and answering NO cancels the
                // save.
                if (itemAtual.data_emissao < DateTime.Today && MensagemAlerta.Pergunta("ATENÇÃO: A data de emissão da conta é diferente da data atual. Confirma esse lançamento?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    dataEmissaoTextBox.Focus();
                    return false;
                }
            }

            // A due date before the emission date is refused; equal dates pass.
            if (itemAtual.data_vencimento < itemAtual.data_emissao)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a data de vencimento não pode ser inferior à data de emissão.", CorFundo.LARANJA);
                dataVencimentoTextBox.Focus();
                return false;
            }
            // Compares the stored net value with the paid total before AtualizaValor recalculates
            // both below, so it sees the values from the last recalculation.
            if (itemAtual.valo_liquido < itemAtual.valo_liquidado)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor LÍQUIDO não pode ser MENOR que o VALOR JÁ LIQUIDADO. Por favor, verifique.", CorFundo.LARANJA);
                valo_documentoTextBox.Focus();
                return false;
            }

            // An empty or minimum DRE expense date defaults to the due date.
            if (GerenciadorObjetos.EstaNullOuMinValue(itemAtual.data_despesa_dre)) itemAtual.data_despesa_dre = itemAtual.data_vencimento;

            // A possible duplicate is another bill of the logged-in company with the same document
            // number, relationship, due date and face value. The user may still save; NO cancels.
            if (Contexto.cash_conta_pagar.Any(p => p.nume_documento == itemAtual.nume_documento &&
                                                   (p.codi_empresa == (int?)Login.EmpresaRegistrada.codi_empresa &&
                                                    p.codi_conta_pagar != itemAtual.codi_conta_pagar &&
                                                    p.codi_relacionamento == itemAtual.codi_relacionamento) &&
                                                   p.data_vencimento == itemAtual.data_vencimento &&
                                                   p.valo_documento == itemAtual.valo_documento) &&
                MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", este nº de Documento com o MESMO VALOR já está lançado no Conta a Pagar nº " + itemAtual.codi_conta_pagar.ToString() + ". Você quer gravar assim mesmo ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return false;

            // Recomputes the net, paid and open values and the status. This has to happen before
            // the status rule below and before the payroll and commission debits copy
            // valo_liquido.
            AtualizaValor(null, null);
            // A bill with no payments yet is set to "A PAGAR". Otherwise the status worked out by
            // AtualizaValor from the payments already made is kept.
            if (!(itemAtual.valo_liquidado > 0)) itemAtual.situ_conta = "A PAGAR";
            // The payee name comes from the chosen record for types R, U and V. For any other
            // type, or when the code is empty, nome_favorecido keeps whatever the form holds.
            // Relationship names are cut to 60 characters.
            if (itemAtual.tipo_favorecido == "R" && !GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_relacionamento))
            {
                int? codigoRelacionamento = itemAtual.codi_relacionamento;
                itemAtual.nome_favorecido =
                    TrataString.Trunca(
                        Contexto.geral_relacionamento.First(p => (int)p.codi_relacionamento == codigoRelacionamento)
                            .nome_razao_social, 60);
            }
            else if (itemAtual.tipo_favorecido == "U" && !GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_funcionario))
            {
                int? codigoFuncionario = itemAtual.codi_funcionario;
                itemAtual.nome_favorecido =
                    Contexto.geral_funcionario.First(p => (int)p.codi_funcionario == codigoFuncionario).nome_funcionario;
            }

            else if (itemAtual.tipo_favorecido == "V" && !GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_vendedor_representante))
            {
                int? codigoVendedorRep = itemAtual.codi_vendedor_representante;
                // Vendors are read through a separate TitaniumEntidades context opened on its own
                // connection string. That context is disposed right after the lookup.
                using (var contextoVendedores = new TitaniumEntidades(Login.ConexaoStringTitanium))
                {
                    itemAtual.nome_favorecido =
                        contextoVendedores.geral_vendedor_representante.First(
                            p => (int) p.codi_vendedor_representante == codigoVendedorRep).nome_razao_social;
                }
            }

            // When the employee-debit flag is set, one payroll discount row mirrors the bill.
            // Without the flag, any existing row is removed and deleted.
            if (itemAtual.stat_debita_ficha_funcionario)
            {
                DateTime dataDebitoFuncionario;
                // A blank or unparsable date leaves DateTime.MinValue. With an emission date set,
                // the next check then fails and asks for the date.
                DateTime.TryParse(dataDebitoFuncionarioTextBox.Text, out dataDebitoFuncionario);
                if (itemAtual.data_emissao > dataDebitoFuncionario)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data do débito na Ficha do Funcionário não pode ser anterior à emissão do Documento, verifique.", CorFundo.LARANJA);
                    dataDebitoFuncionarioTextBox.Focus();
                    return false;
                }

                if (funcionarioDebitoComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione corretamente o Funcionário.", CorFundo.LARANJA);
                    funcionarioDebitoComboBox.Focus();
                    return false;
                }
                // Looks up the payroll event numbered 10. When no such event exists, codi_evento
                // is stored as 0.
                var evento = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 10);
                // The first linked row is updated in place, so this method adds a payroll row only
                // when the bill has none.
                var fichaFunc = itemAtual.cash_folha_pagamento.FirstOrDefault();

                bool novaFicha = false;
                if (fichaFunc == null)
                {
                    fichaFunc = new cash_folha_pagamento();
                    novaFicha = true;
                }
                fichaFunc.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
                // SelectedValue is parsed through its string form into a short, so it must hold a
                // numeric employee code.
                fichaFunc.codi_funcionario = short.Parse(funcionarioDebitoComboBox.SelectedValue.ToString());
                fichaFunc.data_lancamento = dataDebitoFuncionario;
                fichaFunc.hist_lancamento = itemAtual.obse_documento;
                fichaFunc.codi_evento = (short?)(evento == null ? 0 : evento.codi_evento);
                fichaFunc.tipo_provento_desconto = "D";
                // The discount equals the net value just recomputed. For example, a 1,000.00 bill
                // with 50.00 in extras and 30.00 in deductions posts 1,020.00.
                fichaFunc.valo_lancamento = itemAtual.valo_liquido;
                fichaFunc.data_documento = itemAtual.data_emissao;
                fichaFunc.nume_documento = itemAtual.nume_documento;

                // Only a new row is attached; an existing one is already linked to the bill.
                if (novaFicha) itemAtual.cash_folha_pagamento.Add(fichaFunc);
            }
            else
            {
                var fichaFuncionario = itemAtual.cash_folha_pagamento.FirstOrDefault();
                if (fichaFuncionario != null)
                {
                    itemAtual.cash_folha_pagamento.Remove(fichaFuncionario);
                    // Removing the row from the collection only unlinks it; DeleteObject marks it
                    // for deletion when the context is saved.
                    Contexto.cash_folha_pagamento.DeleteObject(fichaFuncionario);
                }
            }

            // The split dialog is mandatory. rateioOk is set only by the dialog's success handler,
            // so closing the dialog any other way blocks the save.
            bool rateioOk = false;
            var selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
            selecao.SelecaoSucesso += (sender, args) =>
            {
                // Rows with a positive value are attached first. Then every attached row whose
                // code is missing from the dialog's list is deleted, which removes the rows the
                // user dropped.
                foreach (var geralContaPagarRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                {
                    itemAtual.cash_conta_pagar_rateio.Add(geralContaPagarRateio);
                }

                foreach (var geralContaPagarRateio in itemAtual.cash_conta_pagar_rateio.ToList())
                {
                    if (!selecao.Rateios
                            .ToList()
                            .Exists(p => p.codi_conta_pagar_rateio == geralContaPagarRateio.codi_conta_pagar_rateio))
                    {
                        Contexto.cash_conta_pagar_rateio.DeleteObject(geralContaPagarRateio);
                        itemAtual.cash_conta_pagar_rateio.Remove(geralContaPagarRateio);
                    }
                }

                // The values are refreshed before the dialog closes and ShowDialog returns.
                AtualizaValor(null, null);
                selecao.Close();
                rateioOk = true;
            };
            selecao.ShowDialog();

            if (!rateioOk)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ",Antes de gravar é NECESSÁRIO lançar o Rateio corretamente.", CorFundo.LARANJA);
                return false;
            }

            // When the commission-debit flag is set, one non-reversal commission row mirrors the
            // bill. Without the flag, an existing row is passed to GeraEstorno instead of being
            // deleted.
            if (itemAtual.stat_debita_conta_comissao)
            {
                DateTime dataDebitoComissao;
                // Same parse rule as the payroll debit date: a blank or unparsable date becomes
                // MinValue and fails the check below.
                DateTime.TryParse(dataDebitoComissaoTextBox.Text, out dataDebitoComissao);
                if (itemAtual.data_emissao > dataDebitoComissao)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data do débito na Conta de Comissão não pode ser anterior à emissão do Documento, verifique.", CorFundo.LARANJA);
                    dataDebitoComissaoTextBox.Focus();
                    return false;
                }

                if (vendedorRepDebitoComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione corretamente o Vendedor/Representante.", CorFundo.LARANJA);
                    vendedorRepDebitoComboBox.Focus();
                    return false;
                }
                // The safra comes from the first split row, so the split dialog above must have
                // produced at least one row with a safra.
                var rateio = itemAtual.cash_conta_pagar_rateio.FirstOrDefault();
                if (rateio == null || GerenciadorObjetos.EstaNuloOuZero(rateio.codi_safra))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe a Safra no Rateio.",
                        CorFundo.LARANJA);
                    return false;
                }
                var codigoSafra = rateio.codi_safra;

                // Only rows with codi_conta_comissao_estorno equal to 0 are reused, so reversal
                // rows are not edited here.
                var contaComissao = itemAtual.cash_conta_comissao.FirstOrDefault(p => p.codi_conta_comissao_estorno == 0);

                bool novaContaComissao = false;
                if (contaComissao == null)
                {
                    contaComissao = new cash_conta_comissao();
                    novaContaComissao = true;
                }
                contaComissao.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
                contaComissao.codi_vendedor_representante = short.Parse(vendedorRepDebitoComboBox.SelectedValue.ToString());
                contaComissao.data_movimento = dataDebitoComissao;
                // The history starts with LANCTO.CONTA A PAGAR, adds Nº and the bill code only
                // once the bill has a code, appends the notes, and is cut to 150 characters. For
                // example, stored bill 123 gives "LANCTO.CONTA A PAGAR Nº 123" followed by its
                // notes.
                contaComissao.hist_movimento =
                    TrataString.Trunca(
                        "LANCTO.CONTA A PAGAR " +
                        (itemAtual.codi_conta_pagar == 0 ? "" : "Nº " + itemAtual.codi_conta_pagar.ToString()) +
                        itemAtual.obse_documento, 150);
                contaComissao.codi_safra = codigoSafra;
                contaComissao.tipo_movimento = "D";
                // A null net value is stored as 0.
                contaComissao.valo_movimento = itemAtual.valo_liquido.GetValueOrDefault();
                contaComissao.nume_documento = itemAtual.nume_documento;
                // The audit text holds the user name cut to 15 characters, then the current date
                // and time in the local format.
                contaComissao.hist_inclusao_edicao = "Auto/Conta Pagar " + TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 15) + "-" + DateTime.Now.ToString();
                if (novaContaComissao) itemAtual.cash_conta_comissao.Add(contaComissao);
                
            }
            else
            {
                var contaComissao = itemAtual.cash_conta_comissao.FirstOrDefault(p => p.codi_conta_comissao_estorno == 0);
                if (contaComissao != null) GerenciadorContaComissao.GeraEstorno(contaComissao);
            }

            return true;
        }
        
        /// <summary>
        /// Runs after a save: optional printing, an offer to register a payment on a new bill, and
        /// filter widening so the new bill stays in the list. It returns true on every path.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            // Printing is offered only when the company parameter is "S", and it runs only if the
            // user answers SIM.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIME_AP_CTF_CCR_E_CONTROLES_DE_LANCAMENTOS_FINANCEIROS_SN) == "S" && MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", quer imprimir a AP dessa Conta a Pagar agora ?", CorFundo.VERDE, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM) APButton_OnClick(null, null);

            var contaPagar = View.CurrentItem as cash_conta_pagar;
            if (isInsercao)
            {
                // A Tab key press is simulated before the payment question.
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", você deseja informar algum pagamento dessa conta ? ", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                {
                    // The payment dialog gets the same context. Closing it in any way refreshes
                    // the values, which can change situ_conta before the filter check below.
                    var selecao = new SelecaoPagamento(Window.GetWindow(this), contaPagar, Contexto);
                    selecao.Closed += (c, e) =>
                    {
                        AtualizaValor(null, null);
                    };
                    selecao.ShowDialog();
                }
            }

            // If a new bill's status differs from the current status filter, the filter switches
            // to TODAS and the date range grows to include the due date. For example, a range of
            // 01/03 to 31/03 with a due date of 15/04 becomes 01/03 to 15/04.
            if (isInsercao && SelecaoFiltroContasPagar.SituacaoAtual != contaPagar.situ_conta)
            {
                SelecaoFiltroContasPagar.SituacaoAtual = "TODAS";
                if (contaPagar.data_vencimento < SelecaoFiltroContasPagar.DataInicialAtual)
                {
                    SelecaoFiltroContasPagar.DataInicialAtual = contaPagar.data_vencimento.Value;
                }
                if (contaPagar.data_vencimento > SelecaoFiltroContasPagar.DataFinalAtual)
                {
                    SelecaoFiltroContasPagar.DataFinalAtual = contaPagar.data_vencimento.Value;
                }
            }
            return true;
        }

        /// <summary>
        /// This hook is empty, and the two below return true without any checks.
        /// </summary>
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

        /// <summary>
        /// Only shows a fixed notice; no receipt is produced.
        /// </summary>
        private void RecibosButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            MensagemAlerta.Exibe(
                "Sua empresa não utiliza nenhum modelo de recibos para contas a pagar. Contate o Suporte Técnico Alfa Software através do telefone (00) 0000 0000.",
                CorFundo.LARANJA);
        }

        /// <summary>
        /// Edits the cost split of a stored bill outside edit mode and saves it at once. It also
        /// rebuilds, in proportion, the split of each current-account payment of the bill.
        /// </summary>
        private void RateioButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // Both fields must be read-only, which holds only when the form is not inserting or
            // editing. The second check also moves focus to the value field.
            if (!numeroDocumentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.LARANJA);
                return;
            }
            if (!valo_documentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Para efetuar rateios, é necessário sair do modo de alteração, gravando ou cancelando as alterações efetuadas.", CorFundo.LARANJA);
                valo_documentoTextBox.Focus();
                return;
            }

            var itemAtual = View.CurrentItem as cash_conta_pagar;
            var selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
            selecao.SelecaoSucesso += (sender2, args) =>
            {
                // A bill with any cheque payment ("H") is refused before its split rows change,
                // and the dialog stays open.
                if (itemAtual.cash_conta_pagar_pagamento.Any(p => p.tipo_pagamento == "H"))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", aLTERAÇÃO DE RATEIO DE PAGAMENTOS EFETUADOS COM CHEQUE NÃO ESTÁ DISPONÍVEL.", CorFundo.LARANJA);
                    return;
                }
                // Same steps as in AntesDeGravar: attach the positive rows, then delete every
                // attached row that the dialog no longer lists.
                foreach (var geralContaPagarRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                {
                    itemAtual.cash_conta_pagar_rateio.Add(geralContaPagarRateio);
                }

                foreach (var geralContaPagarRateio in itemAtual.cash_conta_pagar_rateio.ToList())
                {
                    if (!selecao.Rateios
                            .ToList()
                            .Exists(p => p.codi_conta_pagar_rateio == geralContaPagarRateio.codi_conta_pagar_rateio))
                    {
                        Contexto.cash_conta_pagar_rateio.DeleteObject(geralContaPagarRateio);
                        itemAtual.cash_conta_pagar_rateio.Remove(geralContaPagarRateio);
                    }
                }

                EntityCollection<cash_conta_pagar_pagamento> pagamentos = itemAtual.cash_conta_pagar_pagamento;
                
                // When there are no payments, only the split rows are saved.
                if (pagamentos.Count != 0)
                {
                    foreach (cash_conta_pagar_pagamento pagamento in pagamentos)
                    {
                        int codigoContaPagarPagamento = pagamento.codi_conta_pagar_pagamento;
                        // Each current-account payment ("C") gets a new split: every positive bill
                        // split value times the share of the bill's net value that the payment
                        // covers. For example, a net of 1,000.00 and a payment of 400.00 give 0.4,
                        // so splits of 600.00 and 400.00 become 240.00 and 160.00.
                        if (pagamento.tipo_pagamento == "C")
                        {
                            cash_conta_corrente contaCorrente = Contexto.cash_conta_corrente.FirstOrDefault(p => p.codi_conta_pagar_pagamento == codigoContaPagarPagamento);
                            int codigoContaCorrente = contaCorrente.codi_conta_corrente;
                            decimal? percentualRateioCheque = contaCorrente.valo_movimento / itemAtual.valo_liquido;

                            // The query is built before the new rows are added but runs only when
                            // enumerated below. It reads stored rows, so it returns the old split
                            // rows and not the ones just added.
                            IQueryable<cash_conta_corrente_rateio> contaCorrenteRateios = Contexto.cash_conta_corrente_rateio.Where(p => p.codi_conta_corrente == codigoContaCorrente);

                            foreach(cash_conta_pagar_rateio geralContaPagarRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                            {
                                cash_conta_corrente_rateio contaCorrenteRateio = new cash_conta_corrente_rateio
                                {
                                    codi_conta_corrente = codigoContaCorrente,
                                    valo_rateio = geralContaPagarRateio.valo_rateio * percentualRateioCheque,
                                    codi_centro_custo = geralContaPagarRateio.codi_centro_custo,
                                    codi_conta_radar = geralContaPagarRateio.codi_conta_radar,
                                    codi_conta_contabil_credito = geralContaPagarRateio.codi_conta_contabil_credito,
                                    codi_conta_contabil_debito = geralContaPagarRateio.codi_conta_contabil_debito,
                                    codi_conta_operacional = geralContaPagarRateio.codi_conta_operacional,
                                    codi_veiculo_maquina = geralContaPagarRateio.codi_veiculo_maquina,
                                    codi_safra = geralContaPagarRateio.codi_safra,
                                };
                                contaCorrente.cash_conta_corrente_rateio.Add(contaCorrenteRateio);
                            }

                            // The old rows are deleted after the new ones are attached, so each
                            // payment keeps only the rebuilt split once saved.
                            foreach (cash_conta_corrente_rateio contaCorrenteRateio in contaCorrenteRateios)
                            {
                                this.Contexto.cash_conta_corrente_rateio.DeleteObject(contaCorrenteRateio);
                            }
                        }
                        else if (pagamento.tipo_pagamento == "H")
                        {
                            // Cheque payments ("H") end the handler here. Nothing is saved and the
                            // dialog stays open. Such bills are refused at the start of the handler,
                            // before any change is made.
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", aLTERAÇÃO DE RATEIO DE PAGAMENTOS EFETUADOS COM CHEQUE NÃO ESTÁ DISPONÍVEL.", CorFundo.LARANJA);
                            return;
                        }
                    }

                    // Shown once, after all payments have been processed.
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Rateio dos Pagamentos também foram atualizados.", CorFundo.VERDE);
                }
                
                // A save failure is only reported. The values are still refreshed and the dialog
                // still closes, and the unsaved changes stay tracked in the context.
                try
                {
                    Contexto.SaveChanges();
                }
                catch(Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Falha ao gravar o Rateio.", null, ex, false);
                }
                AtualizaValor(null, null);
                selecao.Close();
            };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Pays off the bill. The split must first add up to the net value; then the payment dialog
        /// opens on the same context.
        /// </summary>
        private void BaixaButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!numeroDocumentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.LARANJA);
                return;
            }

            // Starts true, so a bill that is already split goes straight to payment. The split
            // path sets it to false, and only its success handler can set it back.
            bool rateadoComSucesso = true;
            var itemAtual = View.CurrentItem as cash_conta_pagar;
            // The split must total exactly the net value. For example, a net of 1,000.00 with
            // splits of 600.00 and 300.00 (900.00 in all) opens the split dialog first.
            if (itemAtual.cash_conta_pagar_rateio.Sum(p => p.valo_rateio) != itemAtual.valo_liquido)
            {
                rateadoComSucesso = false;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", faça o Rateio da Conta a Pagar antes de baixar.", CorFundo.LARANJA);
                rateioButton.Focus();
                var selecao = new SelecaoRateio(Window.GetWindow(this), itemAtual);
                selecao.SelecaoSucesso += (sender2, args) =>
                {
                    foreach (var geralContaPagarRateio in selecao.Rateios.Where(p => p.valo_rateio > 0))
                    {
                        itemAtual.cash_conta_pagar_rateio.Add(geralContaPagarRateio);
                    }

                    foreach (var geralContaPagarRateio in itemAtual.cash_conta_pagar_rateio.ToList())
                    {
                        if (!selecao.Rateios.ToList().Exists(p => p.codi_conta_pagar_rateio == geralContaPagarRateio.codi_conta_pagar_rateio))
                        {
                            Contexto.cash_conta_pagar_rateio.DeleteObject(geralContaPagarRateio);
                            itemAtual.cash_conta_pagar_rateio.Remove(geralContaPagarRateio);
                        }
                    }

                    try
                    {
                        // Saved at once, as the split button does.
                        Contexto.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ExcecaoValrazo.mostrarMensagem("Falha ao gravar o Rateio.", null, ex, false);
                    }
                    AtualizaValor(null, null);
                    selecao.Close();
                    // Success means the dialog's rows add up to the refreshed net value. Otherwise
                    // the payment dialog below is not opened.
                    rateadoComSucesso = selecao.Rateios.Sum(p => p.valo_rateio) == itemAtual.valo_liquido;
                };
                selecao.ShowDialog();
            }
            if (!rateadoComSucesso)
            {
                return;
            }
            var pagamento = new SelecaoPagamento(Window.GetWindow(this), itemAtual, Contexto);
            pagamento.Closed += (c, e) =>
            {
                AtualizaValor(null, null);
                // When the payments settle the bill, an Escape key press is simulated after the
                // payment dialog closes.
                if (itemAtual.situ_conta == "LIQUIDADA")
                {
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                }
            };
            pagamento.ShowDialog();
        }

        /// <summary>
        /// Recomputes the bill totals from its child rows, writes them to the entity and the
        /// labels, and sets the status. Extras are rows of type A and deductions rows of type D:
        /// net = value + extras - deductions, paid = sum of payments, open = net - paid. For
        /// example, value 1,000.00, extras 50.00, deductions 30.00 and payments of 500.00 give net
        /// 1,020.00, open 520.00 and PAGTO.PARCIAL.
        /// </summary>
        public void AtualizaValor(object sender, System.Windows.RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_conta_pagar;
            // Does nothing when the view has no current bill.
            if (itemAtual == null) return;
            valorBrutoLabel.Content = String.Format("{0:c}", itemAtual.valo_documento);
            // Sum over nullable decimals skips nulls and gives 0 when there are no rows, so a bill
            // without adjustments has both totals at 0.
            decimal? valorAcrescimos = itemAtual.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "A").Sum(p => p.valo_dedu_acres);
            decimal? valorDeducoes = itemAtual.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(p => p.valo_dedu_acres);

            valorAcrescimosLabel.Content = String.Format("{0:c}", valorAcrescimos);
            valorDeducoesLabel.Content = String.Format("{0:c}", valorDeducoes);
            // A null face value makes the net value null, and the open value null too.
            itemAtual.valo_liquido = itemAtual.valo_documento + valorAcrescimos - valorDeducoes;
            valorLiquidoLabel.Content = String.Format("{0:c}", itemAtual.valo_liquido);
            itemAtual.valo_liquidado = itemAtual.cash_conta_pagar_pagamento.Sum(p => p.valo_pagamento);
            valorPagoLabel.Content = String.Format("{0:c}", itemAtual.valo_liquidado);
            itemAtual.valo_aberto = itemAtual.valo_liquido - itemAtual.valo_liquidado;
            valorAbertoLabel.Content = String.Format("{0:c}", itemAtual.valo_aberto);
            // Only three cases set the status. Any other combination, such as nothing paid and
            // nothing open, or an open value below zero, leaves situ_conta and data_pagamento as
            // they were.
            if (itemAtual.valo_liquidado > 0 && itemAtual.valo_aberto > 0)
            {
                itemAtual.situ_conta = "PAGTO.PARCIAL";
                itemAtual.data_pagamento = null;
            }
            else if (itemAtual.valo_liquidado > 0 && itemAtual.valo_aberto == 0)
            {
                itemAtual.situ_conta = "LIQUIDADA";
                // A paid total above zero means at least one payment row exists, so Max has rows
                // to read; the latest payment date becomes the payoff date.
                itemAtual.data_pagamento = itemAtual.cash_conta_pagar_pagamento.Max(p => p.data_pagamento);
            }
            else if (itemAtual.valo_liquidado == 0 && itemAtual.valo_aberto > 0)
            {
                itemAtual.situ_conta = "A PAGAR";
                itemAtual.data_pagamento = null;
            }
        }

        /// <summary>
        /// Opens the relationship list as a popup that writes its pick into the combo. It then
        /// reloads the combo with active relationships whose type contains F and restores the
        /// picked value.
        /// </summary>
        private void RelacionamentosPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var tela = new ListaRelacionamentos('T') { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = relacionamentoComboBox, TipoComboBoxItem = typeof(RelacionamentosItem) } };
            new Popup(tela, Window.GetWindow(this)).ShowDialog();
            var codigoSelecionado = relacionamentoComboBox.SelectedValue;
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("F") && p.stat_ativo, "").ListaItens;
            relacionamentoComboBox.SelectedValue = codigoSelecionado;
        }

        private void FuncionarioPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // The pick goes straight into the payee employee combo; the combo's list is not
            // reloaded here.
            var tela = new ListaFuncionarios() { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = funcionarioComboBox, TipoComboBoxItem = typeof(FuncionariosItem) } };
            new Popup(tela, Window.GetWindow(this)).ShowDialog();
        }

        private void VendedorRepresentantePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // The pick goes straight into the payee vendor combo.
            var tela = new ListaVendedoresRepresentantes { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = vendedorRepresentanteComboBox, TipoComboBoxItem = typeof(VendedoresRepresentantesItem) } };
            new Popup(tela, Window.GetWindow(this)).ShowDialog();
        }

        private void carteiraCobrancaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The pick goes straight into the collection wallet combo.
            var tela = new ListaCarteiraCobranca() { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = carteiraComboBox, TipoComboBoxItem = typeof(CarteiraCobrancaItem) } };
            new Popup(tela, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// After extras are edited, refreshes the totals. If the net value now differs from both
        /// the face value and the split total, it brings the split back in line: with no split rows
        /// it opens the split dialog, otherwise it offers a proportional re-split.
        /// </summary>
        private void AcrescimosButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (!numeroDocumentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.LARANJA);
                return;
            }
            var selecao = new SelecaoAcrescimoDesconto(Window.GetWindow(this), View.CurrentItem as cash_conta_pagar, 'A');
            selecao.SelecaoSucesso += (c, n) =>
            {
                AtualizaValor(null, null);
                selecao.Close();
                var itemAtual = View.CurrentItem as cash_conta_pagar;
                var contaPagarRateios = itemAtual.cash_conta_pagar_rateio;
                var rateioTotal = contaPagarRateios.Sum(p => p.valo_rateio);
                var valor = itemAtual.valo_documento;

                if (valor != itemAtual.valo_liquido && itemAtual.valo_liquido != rateioTotal)
                {
                    if (!contaPagarRateios.Any())
                    {
                        RateioButtonOnClick(null, null);
                    }
                    else
                    {
                        MessageBoxResult resultado = MessageBox.Show("O valor da conta foi alterado por acréscimos. Deseja recalcular automaticamente os rateios de maneira proporcional aos valores informados?", "Confirmação", MessageBoxButton.YesNo);
                        decimal? valorTotalAcrescimos = itemAtual.valo_liquido - rateioTotal;
                        if (resultado == MessageBoxResult.Yes)
                        {
                            foreach (var rateio in contaPagarRateios)
                            {
                                // Each row gets a share of the gap in proportion to its old value,
                                // using the total taken before the loop. For example, rows of
                                // 600.00 and 400.00 with a net of 1,100.00 gain 60.00 and 40.00,
                                // becoming 660.00 and 440.00.
                                decimal? percentualRateio = (rateio.valo_rateio * valorTotalAcrescimos) / rateioTotal;
                                rateio.valo_rateio = rateio.valo_rateio + percentualRateio;

                            }

                            // Decimal division can leave a remainder. Three rows of 1 with a net
                            // of 4 each gain 0.3333333333333333333333333333, so their sum falls
                            // short by 1E-28, and the last row absorbs the difference.
                            decimal? diferenca = contaPagarRateios.Sum(p => p.valo_rateio) - itemAtual.valo_liquido;
                            if (diferenca != 0)
                            {
                                cash_conta_pagar_rateio ultimoRateio = contaPagarRateios.ElementAt(contaPagarRateios.Count() - 1);
                                ultimoRateio.valo_rateio -= diferenca;
                            }

                            // Saves the re-split at once through the shared context.
                            Contexto.SaveChanges();
                            MessageBox.Show("O rateio dos acréscimos foi concluído com sucesso.");
                        }

                        else
                        {
                            // Declining opens the split dialog so the rows can be set by hand.
                            RateioButtonOnClick(null, null);
                        }
                    }

                }
            };
            selecao.ShowDialog();

        }

        /// <summary>
        /// Same flow as the extras button, for deductions. The gap between the net value and the
        /// split total is negative, so each row shrinks in proportion: rows of 600.00 and 400.00
        /// with a net of 900.00 become 540.00 and 360.00.
        /// </summary>
        private void DescontosButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (!numeroDocumentoTextBox.IsReadOnly)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário sair do modo de edição para concluir essa ação.", CorFundo.VERMELHO);
                return;
            }
            var selecao = new SelecaoAcrescimoDesconto(Window.GetWindow(this), View.CurrentItem as cash_conta_pagar, 'D');
            selecao.SelecaoSucesso += (c, n) =>
            {
                AtualizaValor(null, null);
                selecao.Close();
                var itemAtual = View.CurrentItem as cash_conta_pagar;
                var contaPagarRateios = itemAtual.cash_conta_pagar_rateio;
                var rateioTotal = contaPagarRateios.Sum(p => p.valo_rateio);
                var valor = itemAtual.valo_documento;

                if (valor != itemAtual.valo_liquido && itemAtual.valo_liquido != rateioTotal)
                {
                    if (!contaPagarRateios.Any())
                    {
                        RateioButtonOnClick(null, null);
                    }
                    else
                    {
                        MessageBoxResult resultado = MessageBox.Show("O valor da conta foi alterado por descontos. Deseja recalcular automaticamente os rateios de maneira proporcional aos valores informados?", "Confirmação", MessageBoxButton.YesNo);
                        decimal? valorTotalDescontos = itemAtual.valo_liquido - rateioTotal;
                        if (resultado == MessageBoxResult.Yes)
                        {
                            foreach (var rateio in contaPagarRateios)
                            {
                                decimal? percentualRateio = (rateio.valo_rateio * valorTotalDescontos) / rateioTotal;
                                rateio.valo_rateio = rateio.valo_rateio + percentualRateio;

                            }

                            // As with extras, the last row takes any rounding remainder so the
                            // rows add up to the net value.
                            decimal? diferenca = contaPagarRateios.Sum(p => p.valo_rateio) - itemAtual.valo_liquido;
                            if (diferenca != 0)
                            {
                                cash_conta_pagar_rateio ultimoRateio = contaPagarRateios.ElementAt(contaPagarRateios.Count() - 1);
                                ultimoRateio.valo_rateio -= diferenca;
                            }

                            Contexto.SaveChanges();
                            MessageBox.Show("O rateio dos descontos foi concluído com sucesso.");
                        }

                        else
                        {
                            RateioButtonOnClick(null, null);
                        }

                    }
                }
            };
            selecao.ShowDialog();

        }

        /// <summary>
        /// Search popup whose pick goes into the employee-debit combo.
        /// </summary>
        private void FuncionarioDebitoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var tela = new ListaFuncionarios() { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = funcionarioDebitoComboBox, TipoComboBoxItem = typeof(FuncionariosItem) } };
            new Popup(tela, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// The employee debit and the commission debit exclude each other on screen. Checking this
        /// box hides the commission panels and shows the employee-debit panel.
        /// </summary>
        private void debitaFuncionarioCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Guards against the handler running before InitializeComponent has connected the
            // named panels.
            if (debitaContaComissaoStackPanel != null)
            {
                vendedorRepDebitoStackPanel.Visibility =
                    debitaContaComissaoStackPanel.Visibility = Visibility.Hidden;
            }
            if (funcionarioDebitoStackPanel != null)
            {
                funcionarioDebitoStackPanel.Visibility = Visibility.Visible;

                // Reloads the employees, hiding dismissed ones unless the parameter is "S", and
                // restores the previous pick.
                var codigoSelecionado = funcionarioDebitoComboBox.SelectedValue;
                funcionarioDebitoComboBox.ItemsSource =
                    new FuncionariosItem(p => p.codi_funcionario > 0, "",
                             GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.EXIBIR_FUNCIONARIOS_DEMITIDOS_SN) !=
                             "S")
                        .ListaItens;
                funcionarioDebitoComboBox.SelectedValue = codigoSelecionado;
                // For an employee payee, the debited employee is the payee itself. The combo and
                // the search button are enabled only for relationship payees, so they are also
                // locked for vendor payees.
                if(tipoFavorecidoComboBox.SelectedValue.ToString() == "U") funcionarioDebitoComboBox.SelectedValue = funcionarioComboBox.SelectedValue;
                funcionarioDebitoComboBox.IsEnabled = funcionarioDebitoPesquisaButton.IsEnabled = tipoFavorecidoComboBox.SelectedValue.ToString() == "R";
                // Focus moves to the combo only when the check box itself has focus and the combo
                // is enabled.
                if (debitaFuncionarioCheckBox.IsFocused && funcionarioDebitoComboBox.IsEnabled) funcionarioDebitoComboBox.Focus();
            }
        }

        /// <summary>
        /// Unchecking brings back the commission-debit panel only for relationship payees, and only
        /// when that feature is on by system name or by parameter. When no payee type is chosen,
        /// the employee-debit panel is hidden instead.
        /// </summary>
        private void debitaFuncionarioCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if(funcionarioDebitoStackPanel==null)return;
            if (tipoFavorecidoComboBox.SelectedValue == null)
            {
                funcionarioDebitoStackPanel.Visibility = Visibility.Hidden;
                return;
            }
            if (debitaContaComissaoStackPanel != null &&
                tipoFavorecidoComboBox.SelectedValue.ToString() == "R" &&
                (Login.NomeSistema.ToUpper()=="FARM-S" ||
                 GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_DEBITA_CONTA_COMISSAO_SN) == "S"))
                debitaContaComissaoStackPanel.Visibility = Visibility.Visible;
        }

        private void VendedorRepDebitoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var tela = new ListaVendedoresRepresentantes { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = vendedorRepDebitoComboBox, TipoComboBoxItem = typeof(VendedoresRepresentantesItem) } };
            new Popup(tela, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Shows the vendor-debit fields and hides the employee-debit option. A vendor payee
        /// becomes the debited vendor, and the combo is editable only for relationship payees.
        /// </summary>
        private void debitaContaComissaoCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if(vendedorRepDebitoStackPanel==null)return;
            vendedorRepDebitoStackPanel.Visibility = Visibility.Visible;
            debitaFuncionarioStackPanel.Visibility = Visibility.Hidden;
            if(tipoFavorecidoComboBox.SelectedValue.ToString() == "V") vendedorRepDebitoComboBox.SelectedValue = vendedorRepresentanteComboBox.SelectedValue;
            vendedorRepDebitoComboBox.IsEnabled = tipoFavorecidoComboBox.SelectedValue.ToString() == "R";
            if (debitaContaComissaoCheckBox.IsFocused && vendedorRepDebitoComboBox.IsEnabled) vendedorRepDebitoComboBox.Focus();


        }

        /// <summary>
        /// Hides the vendor-debit fields, and for relationship payees shows the employee-debit
        /// option again.
        /// </summary>
        private void debitaContaComissaoCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (vendedorRepDebitoStackPanel == null) return;
            vendedorRepDebitoStackPanel.Visibility = Visibility.Hidden;
            if (tipoFavorecidoComboBox.SelectedValue == null)return;
            if (tipoFavorecidoComboBox.SelectedValue.ToString() == "R") debitaFuncionarioStackPanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Lays out the payee fields for the bill's payee type and clears the codes of the other
        /// two kinds, so only one payee code stays set. It reloads the matching combo, keeping its
        /// pick, and hides the debit options that do not apply.
        /// </summary>
        private void tipoFavorecidoComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var contaPagar = View.CurrentItem as cash_conta_pagar;
            debitaFuncionarioStackPanel.Visibility = Visibility.Visible;
            // Both debit options start visible (the commission one only when that feature is on);
            // the cases below then collapse whatever does not apply.
            if (Login.NomeSistema.ToUpper() == "FARM-S" || GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_DEBITA_CONTA_COMISSAO_SN) == "S") debitaContaComissaoStackPanel.Visibility = Visibility.Visible;
            switch (contaPagar.tipo_favorecido)
            {
                case "R":
                    if (View.CurrentItem != null)
                    {
                        contaPagar.codi_funcionario = null;
                        contaPagar.codi_vendedor_representante = null;
                    }
                    relacionamentoStackPanel.Visibility = Visibility.Visible;
                    var codigoSelecionado = relacionamentoComboBox.SelectedValue;
                    relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("F") && p.stat_ativo, "").ListaItens;
                    relacionamentoComboBox.SelectedValue = codigoSelecionado;
                    nomeFavorecidoStackPanel.Visibility = vendedorRepresentanteStackPanel.Visibility=funcionarioStackPanel.Visibility  = Visibility.Collapsed;
                    // For a relationship payee, the two debit options still exclude each other
                    // according to their current checks.
                    if (debitaFuncionarioCheckBox.IsChecked.Value) debitaContaComissaoStackPanel.Visibility = Visibility.Collapsed;
                    if (debitaContaComissaoCheckBox.IsChecked.Value) debitaFuncionarioStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case "U":
                    if (View.CurrentItem != null)
                    {
                        contaPagar.codi_relacionamento = null;
                        contaPagar.codi_vendedor_representante = null;
                    }
                    funcionarioStackPanel.Visibility = Visibility.Visible;
                    var codigoFuncionario = funcionarioComboBox.SelectedValue;
                    funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.EXIBIR_FUNCIONARIOS_DEMITIDOS_SN) != "S").ListaItens;
                    funcionarioComboBox.SelectedValue = codigoFuncionario;
                    vendedorRepresentanteStackPanel.Visibility = nomeFavorecidoStackPanel.Visibility = relacionamentoStackPanel.Visibility = debitaContaComissaoStackPanel.Visibility = Visibility.Collapsed;
                    // The debit employee combo is locked; debitaFuncionarioCheckBox_Checked copies
                    // the payee employee into it.
                    funcionarioDebitoComboBox.IsEnabled = funcionarioDebitoPesquisaButton.IsEnabled = false;

                    break;
                case "V":
                    if (View.CurrentItem != null)
                    {
                        contaPagar.codi_relacionamento = null;
                        contaPagar.codi_funcionario = null;
                    }
                    vendedorRepresentanteStackPanel.Visibility = Visibility.Visible;
                    var codigoRepresentante = vendedorRepresentanteComboBox.SelectedValue;
                    vendedorRepresentanteComboBox.ItemsSource = new VendedoresRepresentantesItem().ListaItens;
                    vendedorRepresentanteComboBox.SelectedValue = codigoRepresentante;
                    nomeFavorecidoStackPanel.Visibility = funcionarioStackPanel.Visibility = relacionamentoStackPanel.Visibility = debitaFuncionarioStackPanel.Visibility = Visibility.Collapsed;
                    // The debit vendor combo is locked; debitaContaComissaoCheckBox_Checked copies
                    // the payee vendor into it.
                    vendedorRepDebitoComboBox.IsEnabled = vendedorRepDebitoPesquisaButton.IsEnabled = false;

                    break;
                // Any other type shows the free-text name field and clears no codes.
                default:
                    nomeFavorecidoStackPanel.Visibility = Visibility.Visible;
                    vendedorRepresentanteStackPanel.Visibility = funcionarioStackPanel.Visibility = relacionamentoStackPanel.Visibility = Visibility.Collapsed;

                    break;
            }
        }

        /// <summary>
        /// Prints the payment authorization for the current bill with no printer name.
        /// </summary>
        private void APButton_OnClick(object sender, RoutedEventArgs e)
        {
            ImprimeAP(View.CurrentItem as cash_conta_pagar);
        }

        /// <summary>
        /// Builds one report row per split row, or a single row with blank split fields when there
        /// are none; each row repeats the bill header. The rows go to the AP report. It returns
        /// without printing when a relationship payee has no loaded relationship, or when the bill
        /// has no collection wallet.
        /// </summary>
        public static void ImprimeAP(cash_conta_pagar contaPagar, string nomeImpressora = "")
        {
            List<APItem> itens = new List<APItem>();
            var qtdeRatio = contaPagar.cash_conta_pagar_rateio.Count;
            // Forced to 1 so that a bill without split rows still prints one row.
            if (qtdeRatio == 0) qtdeRatio = 1;

            for (var i = 0; i < qtdeRatio; i++)
            {
                var ccusto = "";
                var contaOperacional = "";
                var conta = "";
                var valoRateio = 0.0M;
                if (contaPagar.cash_conta_pagar_rateio.Any())
                {
                    // The collection is copied on each pass and indexed by position, so rows print
                    // in the collection's order.
                    var rateio = contaPagar.cash_conta_pagar_rateio.ToList()[i];
                    ccusto = rateio.cash_centro_custo.codi_centro_custo + "-" + rateio.cash_centro_custo.nome_centro_custo;
                    contaOperacional = rateio.cash_conta_operacional.nume_codigo_reduzido + "-" + rateio.cash_conta_operacional.nome_conta_operacional;
                    conta = rateio.codi_conta_radar.ToString();
                    valoRateio = rateio.valo_rateio.GetValueOrDefault();
                }
                if (contaPagar.tipo_favorecido == "R" && contaPagar.geral_relacionamento == null)
                {
                    MensagemAlerta.Exibe("Parece que a Parcela ainda não foi gravada.", CorFundo.VERMELHO);
                    return;
                }

                if (contaPagar.cash_carteira_cobranca == null)
                {
                    MensagemAlerta.Exibe("A Carteira de Cobrança não foi informada.",CorFundo.VERMELHO);
                    return;
                }

                itens.Add(new APItem
                {
                    TituloAP = "AP - AUTORIZAÇÃO DE PAGAMENTO INTEGRAL nº " + contaPagar.codi_conta_pagar,
                    Fornecedor = contaPagar.nome_favorecido,
                    NumeroDocumento = contaPagar.nume_documento,
                    ParcelaDocumento = contaPagar.nume_parcela_atual + "/" + contaPagar.nume_parcela_total,
                    CarteiraCobranca = contaPagar.cash_carteira_cobranca.abre_carteira_cobranca + "-" + contaPagar.cash_carteira_cobranca.desc_carteira_cobranca,
                    DataEmissao = contaPagar.data_emissao.Value,
                    DataVencimento = contaPagar.data_vencimento.Value,
                    ValorOriginal = contaPagar.valo_documento.GetValueOrDefault(),
                    ValorJurosAcrescimos = contaPagar.cash_conta_pagar_dedu_acres.Where(q => q.tipo_dedu_acres == "A"||q.tipo_dedu_acres == "J").Sum(p => p.valo_dedu_acres.GetValueOrDefault()),
                    ValorDeducoes = contaPagar.cash_conta_pagar_dedu_acres.Where(q => q.tipo_dedu_acres == "D").Sum(p => p.valo_dedu_acres.GetValueOrDefault()),
                    ValorLiquido = contaPagar.valo_liquido.GetValueOrDefault(),
                    Historico = contaPagar.obse_documento,

                    CentroDeCustoss = ccusto,
                    ContaOperacional = contaOperacional,
                    ContaContabil = conta,
                    ValorRateio = valoRateio
                });
            }

            var relatorioBase = new RelatorioBase("AP-Controle", "", new AP_AutorizacaoDePagamento(), false) { FonteDeDadosLocal = true };
            relatorioBase.ClasseRelatorio.SetDataSource(itens);

            // The second argument is true exactly when no printer name was given.
            new Report(relatorioBase, String.IsNullOrEmpty(nomeImpressora), false, nomeImpressora);
        }

        private void dataDebitoComissaoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // __/__/____ is the empty mask text. An empty commission debit date takes the due date
            // when the field gains focus.
            if (dataDebitoComissaoTextBox.Text == "__/__/____") dataDebitoComissaoTextBox.Text = dataVencimentoTextBox.Text;
        }

        private void dataEmissaoTextBox_OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // An empty DRE date takes the emission date when the emission field loses focus.
            if (dataDespesaDRETextBox.Text == "__/__/____") dataDespesaDRETextBox.Text = dataEmissaoTextBox.Text;
        }

        private void DataDespesaDRETextBox_OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // An empty due date takes the DRE date when the DRE field loses focus, so an emission
            // date can pass through the DRE date to the due date.
            if (dataVencimentoTextBox.Text == "__/__/____") dataVencimentoTextBox.Text = dataDespesaDRETextBox.Text;
        }
        #endregion
    }
}
