/*
 * Turns one payroll movement (cash_folha_pagamento) into a single-installment payable
 * (cash_conta_pagar) that is linked back to it. The constructor opens its own CashEntidades
 * context, takes the due date from the movement's launch date and binds the window to itself.
 * Loaded then preselects payee type "R" and copies the movement history into the description.
 * Validation errors raised by bound fields build up in ErrosValidacao through Panel_ErroValidacao.
 * Confirming marks required fields that are still empty, blocks on any error or an early due date,
 * resolves the payee name, attaches the payable, saves, raises SelecaoSucesso and closes. F9 and
 * Escape go to confirm and cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Utilitarios;
using TextBox = Titanium.Controles.TextBox;
using ComboBox = Titanium.Controles.ComboBox;

namespace Cash.FolhaPagamento.FolhaMensal
{
    /// <summary>
    /// Interação lógica para SelecaoGeracaoContaPagar.xaml
    /// </summary>
    public partial class SelecaoGeracaoContaPagar
    {
        #region FIELDS ...
        /// <summary>
        /// The reload in confirm and its SaveChanges both run through this one context, so the new
        /// payable is tracked alongside the movement it is attached to.
        /// </summary>
        public CashEntidades Contexto;
        #endregion
        #region PROPRIEDADES ...
        public DateTime DataVencimento { get; set; }
        public string CodigoTipoFavorecido { get; set; }
        public short? CodigoRelacionamento { get; set; }
        public short? CodigoFuncionario { get; set; }
        public string NomeFavorecido { get; set; }
        public Int16 CodigoCarteiraCobranca { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Read for the launch date, value, document number, history and key; the entity that gets
        /// modified is a fresh copy loaded from Contexto.
        /// </summary>
        private cash_folha_pagamento MovimentoFuncionario { get; set; }
        public List<string> ErrosValidacao { get; set; }
        public event EventHandler SelecaoSucesso;

        #endregion
        #region CONSTRUTORES ...

        public SelecaoGeracaoContaPagar(cash_folha_pagamento movimentoFuncionario)
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            MovimentoFuncionario = movimentoFuncionario;

            InitializeComponent();
            // The movement must have a launch date, because .Value on a null date throws before
            // the window is shown.
            DataVencimento = movimentoFuncionario.data_lancamento.Value;
            // Bindings resolve against this window's own properties, which confirmarButton_OnClick
            // later reads.
            DataContext = this;
            // Lists only active relationships whose tipo_relacionamento contains "F".
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("F") && p.stat_ativo, "TODOS").ListaItens;
        }
        #endregion
        #region METODOS ...

        /// <summary>
        /// Builds each message as "Campo &lt;label&gt;: &lt;error&gt;.", taking the label from the
        /// element just before the control in its Panel. A "converted" error becomes "A data não é
        /// válida", so a bad date typed under label Vencimento yields "Campo Vencimento: A data não
        /// é válida.". Removed rebuilds the same text and removes one occurrence of it, so both
        /// branches must format messages identically.
        /// </summary>
        private void Panel_ErroValidacao(object sender, ValidationErrorEventArgs e)
        {
            // Created on the first error; confirm treats a null list as having no errors.
            if (ErrosValidacao == null)
                ErrosValidacao = new List<string>();
            switch (e.Action)
            {
                case ValidationErrorEventAction.Added:
                    // This is null when the source is not a Control inside a Panel, and then
                    // nothing is recorded.
                    UIElementCollection arrCampos = (((e.OriginalSource as Control)?.Parent as Panel)?.Children);
                    // The loop starts at 1 because a control at index 0 has no element before it.
                    if (arrCampos != null)
                        for (int i = 1; i < arrCampos.Count; i++)
                            if (arrCampos[i] == e.OriginalSource)
                                ErrosValidacao.Add("Campo " + (arrCampos[i - 1] as Label)?.Content + ": " + ((e.Error.ErrorContent.ToString()).Contains("converted") ? "A data não é válida" : e.Error.ErrorContent) + ".");
                    break;
                case ValidationErrorEventAction.Removed:
                    // Removal needs a Label before the control; otherwise the list is left as it
                    // is.
                    if (e.OriginalSource is Control refControl)
                        if (refControl.Parent is Panel painelControle)
                        {
                            UIElementCollection camposPainel = painelControle.Children;
                            for (var i = 1; i < camposPainel.Count; i++)
                                if (camposPainel[i] == e.OriginalSource)
                                    if (camposPainel[i - 1] is Label refLabel)
                                        ErrosValidacao.Remove("Campo " + refLabel.Content + ": " + ((e.Error.ErrorContent.ToString()).Contains("converted") ? "A data não é válida" : e.Error.ErrorContent) + ".");
                        }
                    break;
            }
        }
        /// <summary>
        /// Changing the payee type clears both codes, so a code picked under the other type is
        /// never saved.
        /// </summary>
        private void tipoFavorecidoComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count <= 0)
                return;
            var caixa = e.AddedItems[0];
            // Returns early while relacionamentoComboBox is still unassigned, which can happen if
            // the event fires during InitializeComponent.
            if (relacionamentoComboBox == null)
                return;
            CodigoFuncionario = null;
            CodigoRelacionamento = null;
            // "R" shows the relationship picker and "U" shows the employee picker, and
            // nome_favorecidoTextBox is hidden in both cases. Any other key keeps the current
            // visibility even though the codes were cleared.
            switch (((ItemCaixaCombinacao)caixa).chaveCaractere)
            {
                case "R":
                    relacionamentoComboBox.Visibility = relacionamentoPesquisaButton.Visibility = Visibility.Visible;
                    nome_favorecidoTextBox.Visibility = funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility = Visibility.Collapsed;
                    break;
                case "U":
                    funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility = Visibility.Visible;
                    nome_favorecidoTextBox.Visibility = relacionamentoComboBox.Visibility = relacionamentoPesquisaButton.Visibility = Visibility.Collapsed;
                    break;
            }
        }
        /// <summary>
        /// Opens the relationship list filtered by 'F' as a modal popup that writes its choice back
        /// into relacionamentoComboBox as a RelacionamentosItem.
        /// </summary>
        private void RelacionamentosPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var relacionamentosWindow = new ListaRelacionamentos('F')
                                        {
                                            ListaBaseTela =
                                            {
                                                AbertaComoPopup = true,
                                                ComboBoxRetornoPesquisa = relacionamentoComboBox,
                                                TipoComboBoxItem = typeof(RelacionamentosItem)
                                            }
                                        };
            Popup mostraPopup = new Popup(relacionamentosWindow, Window.GetWindow(this));
            mostraPopup.ShowDialog();
        }
        /// <summary>
        /// Works like the relationship search, returning the chosen employee into
        /// funcionarioComboBox.
        /// </summary>
        private void codiFuncionarioPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var janelaFuncionarios = new ListaFuncionarios
                                     {
                                         ListaBaseTela =
                                         {
                                             AbertaComoPopup = true,
                                             ComboBoxRetornoPesquisa = funcionarioComboBox,
                                             TipoComboBoxItem = typeof(FuncionariosItem)
                                         }
                                     };
            Popup mostraPopup = new Popup(janelaFuncionarios, Window.GetWindow(this));
            mostraPopup.ShowDialog();
        }
        /// <summary>
        /// Works the same way, filling carteiraComboBox, whose binding supplies
        /// CodigoCarteiraCobranca.
        /// </summary>
        private void carteiraCobrancaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaCarteirasCobrancaWindow = new ListaCarteiraCobranca
                                               {
                                                   ListaBaseTela =
                                                   {
                                                       AbertaComoPopup = true,
                                                       ComboBoxRetornoPesquisa = carteiraComboBox,
                                                       TipoComboBoxItem = typeof(CarteiraCobrancaItem)
                                                   }
                                               };
            Popup mostraPopup = new Popup(listaCarteirasCobrancaWindow, Window.GetWindow(this));
            mostraPopup.ShowDialog();
        }

        /// <summary>
        /// Confirm runs a fixed sequence of checks, and each one returns with focus on the
        /// offending field before anything is written.
        /// </summary>
        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Marks as invalid only bound TextBoxes that have RejeitaNulo set, are empty and are
            // visible, so the hidden picker of the other payee type is skipped. When the binding
            // notifies on validation errors, MarkInvalid reaches Panel_ErroValidacao and the
            // message lands in ErrosValidacao before the check below.
            List<TextBox> LstTextBoxes = this.FindChildren<TextBox>().Where(t => t.GetBindingExpression(TextBox.TextProperty) != null).ToList();
            List<TextBox> LstTextBoxesVazios = LstTextBoxes.Where(t => t.RejeitaNulo && t.Text == "" && t.Visibility == Visibility.Visible).ToList();
            foreach (TextBox tbox in LstTextBoxesVazios)
                Validation.MarkInvalid(tbox.GetBindingExpression(TextBox.TextProperty), new ValidationError(new ValidaPreenchido(), tbox, "O campo deve ser preeenchido", null));

            // Combo boxes count as empty when SelectedItem is null.
            List<ComboBox> LstCombo = this.FindChildren<ComboBox>().Where(t => (t).GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedValueProperty) != null).ToList();
            List<ComboBox> LstComboVazios = LstCombo.Where(t => t.RejeitaNulo && t.SelectedItem == null && t.Visibility == Visibility.Visible).ToList();
            foreach (ComboBox tbox in LstComboVazios)
                Validation.MarkInvalid(tbox.GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedValueProperty), new ValidationError(new ValidaPreenchido(), tbox, "O campo deve ser preeenchido", null));

            // SelectionBoxes are tested on their Text, just like the TextBoxes.
            List<SelectionBox> LstSelecao = this.FindChildren<SelectionBox>().Where(t => t.GetBindingExpression(SelectionBox.TextProperty) != null).ToList();
            List<SelectionBox> LstSelBoxesVazios = LstSelecao.Where(t => t.RejeitaNulo && t.Text == "" && t.Visibility == Visibility.Visible).ToList();
            foreach (SelectionBox tbox in LstSelBoxesVazios)
                Validation.MarkInvalid(tbox.GetBindingExpression(SelectionBox.TextProperty), new ValidationError(new ValidaPreenchido(), tbox, "O campo deve ser preeenchido", null));

            if (ErrosValidacao != null && ErrosValidacao.Any())
            {
                // Puts one error per line under the heading; for example, two errors produce the
                // heading, a blank line, the two lines and then the closing advice.
                var erros = ErrosValidacao.Aggregate("Foram encontrados erros que impedem a gravação:\n\n", (p, erro) => p + erro + "\n");
                erros += "\n\nCorrija os erros e efetue a gravação novamente.";
                MessageBox.Show(erros);
                dataVencimentoTextBox.Focus();
                return;
            }
            // A due date equal to the launch date passes; for a movement dated the 10th, the 9th
            // is rejected and the 10th is accepted.
            if (DataVencimento < MovimentoFuncionario.data_lancamento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a data de vencimento não pode ser anterior à data do movimento.", CorFundo.VERMELHO, 0);
                dataVencimentoTextBox.Focus();
                return;
            }
            // Reloads the movement by key through Contexto so the assignment below is tracked;
            // First throws if the row no longer exists.
            var lctoFolha = Contexto.cash_folha_pagamento.First(p => p.codi_folha_pagamento == MovimentoFuncionario.codi_folha_pagamento);
            // When no code is selected, NomeFavorecido keeps whatever value it already had, and
            // only a null value stops the save below.
            if (CodigoTipoFavorecido == "R" && CodigoRelacionamento != null)
                NomeFavorecido = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == CodigoRelacionamento).nome_razao_social;
            // Only "R" and "U" are offered in the combo box; with "U" the name is resolved from the
            // chosen employee.
            if (CodigoTipoFavorecido == "U" && CodigoFuncionario != null)
                NomeFavorecido = Contexto.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == CodigoFuncionario).nome_funcionario;
            if (NomeFavorecido == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Favorecido da Conta a Pagar NÃO FOI LOCALIZADO.", CorFundo.VERMELHO, 0);
                tipoFavorecidoComboBox.Focus();
                return;
            }
            // Builds installment 1 of 1 with the document, open and net values all equal to the
            // movement value and nothing liquidated; a movement of 1500 gives 1500, 1500, 1500 and
            // 0. Assigning it to the navigation property of the tracked movement makes SaveChanges
            // insert it and link it.
            lctoFolha.cash_conta_pagar_destino = new cash_conta_pagar()
            {
                codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                codi_funcionario = CodigoFuncionario,
                codi_relacionamento = CodigoRelacionamento,
                codi_carteira_cobranca = CodigoCarteiraCobranca,
                tipo_favorecido = CodigoTipoFavorecido,
                nome_favorecido = NomeFavorecido,
                data_vencimento = DataVencimento,
                data_emissao = DateTime.Today,
                nume_parcela_atual = 1,
                nume_parcela_total = 1,
                valo_documento = MovimentoFuncionario.valo_lancamento,
                nume_documento = MovimentoFuncionario.nume_documento,
                obse_documento = Descricao,
                situ_conta = "A PAGAR",
                valo_aberto = MovimentoFuncionario.valo_lancamento,
                valo_liquido = MovimentoFuncionario.valo_lancamento,
                valo_liquidado = 0
            };
            // Saving happens before notifying, so listeners see the payable already stored.
            Contexto.SaveChanges();
            try
            {
                // With no subscriber the event is null and the call throws; the empty catch
                // swallows that and any handler exception, so Close still runs.
                SelecaoSucesso(null, null);
            }
            catch
            {
                //ignore
            }

            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// F9 confirms and Escape cancels, and marking the key handled stops further processing of
        /// it.
        /// </summary>
        private void SelecaoGeracaoContaPagar_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }
            if (e.Key == Key.Escape)
            {
                cancelarButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void SelecaoGeracaoContaPagar_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Prefills the description with the movement history and starts with payee type "R",
            // which shows the relationship picker.
            descricaoComboBox.Text = MovimentoFuncionario.hist_lancamento;
            tipoFavorecidoComboBox.SelectedValue = "R";
            tipoFavorecidoComboBox.Focus();
        }

        #endregion
    }
}
