/*
 * Merges several accounts-payable bills into one new bill. The constructor copies the payee type,
 * payee code and collection portfolio from the first bill in the list, then shows how many bills
 * there are and their open total. The user picks or confirms a portfolio and a payee. On
 * confirmation the form is validated and a merged bill is built from the originals' open balances
 * and saved. Each original bill is then stamped with the merged bill's key as its grouping code.
 * The search buttons open list screens as modal popups that write their pick back into a combo
 * box, and SelecaoSucesso tells the caller the merge finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Infrastructure;
using System.Data.Objects.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Cadastro.Funcionarios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    /// <summary>
    /// Interaction logic for SelecaoContasGrupo.xaml
    /// </summary>
    public partial class SelecaoContasGrupo : Window
    {
        #region Propriedades
        /// <summary>
        /// The bills being merged, as passed in; they are read for the totals, the due date, the
        /// notes and the grouping update.
        /// </summary>
        private readonly List<cash_conta_pagar> ContasPagar;
        /// <summary>
        /// Entity context created per window and used both for the yearly grouping count and for
        /// the two saves.
        /// </summary>
        private readonly CashEntidades Contexto;

        /// <summary>
        /// One of "R", "U" or "N"; it decides which payee fields the constructor fills, which
        /// checks run on confirm and which fields the merged bill gets.
        /// </summary>
        public string TipoFavorecido { get; set; }
        public Int16 CodigoRelacionamento { get; set; }
        public Int16 CodigoTerceiro { get; set; }
        public Int16 CodigoFuncionario { get; set; }

        public string NomeAvulso { get; set; }


        public Int16 CodigoCarteira { get; set; }
        #endregion

        /// <summary>
        /// The list must hold at least one bill, since index 0 is read without a check; every payee
        /// and portfolio value comes from that first bill only.
        /// </summary>
        public SelecaoContasGrupo(List<cash_conta_pagar> contasPagar)
            {
                Contexto = new CashEntidades(Login.ConexaoStringCash);

                InitializeComponent();

                ContasPagar = contasPagar;

                // Pointing DataContext at the window lets the markup's bindings read and write
                // these properties, including the payee codes and the portfolio.
                DataContext = this;

                TipoFavorecido = contasPagar[0].tipo_favorecido;

                // Only the code that matches the type is copied, and the other payee properties
                // keep their default values; an unmatched type leaves all of them unset.
                switch (TipoFavorecido)
                {
                    case "R":

                    CodigoRelacionamento = (Int16) contasPagar[0].codi_relacionamento;
                    break;

                    case "U":

                    CodigoFuncionario = (Int16)contasPagar[0].codi_funcionario;
                    break;

                    case "N":

                    NomeAvulso = contasPagar[0].nome_favorecido;
                    break;

                }

                // When the first bill has no portfolio, CodigoCarteira keeps 0.
                if (contasPagar[0].codi_carteira_cobranca != null)
                    CodigoCarteira = (Int16)contasPagar[0].codi_carteira_cobranca;

                numeroContasLabel.Content = contasPagar.Count;

                // Shows the sum of open balances as currency, which is the same amount the merged
                // bill will carry.
                valorTotalLabel.Content = string.Format("{0:c}", contasPagar.Sum(p => p.valo_aberto));
            }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Eventos
        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
                #region Validações
                // The checks run in order and stop at the first failure, moving focus to the
                // control that needs fixing.
                if (carteiraComboBox.SelectedIndex < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar uma carteira.");
                    carteiraComboBox.Focus();
                    return;
                }

                if (TipoFavorecido.Equals("R") && relacionamentoComboBox.SelectedIndex < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um terceiro.");
                    relacionamentoComboBox.Focus();
                    return;
                }

                if (TipoFavorecido.Equals("U") && funcionarioComboBox.SelectedIndex < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um funcionario.");
                    funcionarioComboBox.Focus();
                    return;
                }

                if (TipoFavorecido.Equals("N") && string.IsNullOrWhiteSpace(NomeAvulso))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário indicar o nome do favorecido.");
                    nome_favorecidoTextBox.Focus();
                    return;
                }

                // Rejects a payee whose combo text was edited after an item was selected, so the
                // saved name matches the chosen item; the earlier index check makes sure an item
                // is selected when this runs.
                if (TipoFavorecido.Equals("R") && !((relacionamentoComboBox.SelectedItem as ItemCaixaCombinacao).texto.Equals(relacionamentoComboBox.Text)))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O relacionamento selecionado é inválido. Por favor, verifique.");
                    relacionamentoComboBox.Focus();
                    return;
                }

                if (TipoFavorecido.Equals("U") && !((funcionarioComboBox.SelectedItem as ItemCaixaCombinacao).texto.Equals(funcionarioComboBox.Text)))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O funcionario selecionado é inválido. Por favor, verifique.");
                    funcionarioComboBox.Focus();
                    return;
                }

                #endregion

                // Declining returns before anything is added to the context, so the database is
                // left untouched.
                var resultado = MessageBox.Show(@"Após gerar um ContasGrupo de contas a pagar, as contas originais não poderão mais ser liquidadas individualmente. Deseja prosseguir?", @"Confirmação", MessageBoxButton.YesNo);

                if (resultado != MessageBoxResult.Yes)
                    return;

                // The document, open and net values all equal the sum of the originals' open
                // balances, and the due date is the latest original due date; for example, open
                // balances of 100 and 50 give a bill of 150 with nothing settled.
                var conta = new cash_conta_pagar
                {
                    codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                    data_emissao = DateTime.Today.Date,
                    data_vencimento = ContasPagar.Max(p => p.data_vencimento),
                    valo_documento = ContasPagar.Sum(p => p.valo_aberto),
                    valo_aberto = ContasPagar.Sum(p => p.valo_aberto),
                    valo_liquido = ContasPagar.Sum(p => p.valo_aberto),
                    valo_liquidado = 0,
                    nume_parcela_atual = 1,
                    nume_parcela_total = 1,
                    situ_conta = "A PAGAR",
                    codi_carteira_cobranca = CodigoCarteira,
                    tipo_favorecido = TipoFavorecido
                };

                // For R and U the payee name comes from the selected combo item; for N it comes
                // from the typed name.
                switch (TipoFavorecido)
                {
                    case "R":
                        conta.codi_relacionamento = CodigoRelacionamento;
                        conta.nome_favorecido = (relacionamentoComboBox.SelectedItem as ItemCaixaCombinacao).texto;
                        break;
                    case "U":
                        conta.codi_funcionario = CodigoFuncionario;
                        conta.nome_favorecido = (funcionarioComboBox.SelectedItem as ItemCaixaCombinacao).texto;
                        break;
                    case "N":
                        conta.nome_favorecido = NomeAvulso;
                        break;

                }

                // These are the bounds of the issue year, used to count the groupings made in that
                // year.
                var primeiroDiaAno = new DateTime(conta.data_emissao.Value.Year, 1, 1);
                var ultimoDiaAno = new DateTime(conta.data_emissao.Value.Year, 12, 31);

                // Counts the distinct grouping codes among bills issued this year; the new number
                // is that count plus one.
                var agrupamentos = Contexto.cash_conta_pagar.Where(p => p.data_emissao >= primeiroDiaAno && p.data_emissao <= ultimoDiaAno).Select(p => p.codi_agrupamento).Distinct().Count();

                // For example, a count of 4 produces "AGRUP-5/" followed by the two-digit issue
                // year.
                conta.nume_documento = "AGRUP-" + (agrupamentos + 1) + "/" + conta.data_emissao.Value.ToString("yy");
                conta.obse_documento = "CONTAS AGRUPADAS:";

                // Each original bill appends its key, issue date, payee and open balance to the
                // notes.
                foreach (var itemConta in ContasPagar)
                {
                    conta.obse_documento += " Nº " + itemConta.codi_conta_pagar + " DE " + itemConta.data_emissao.Value.ToString("dd/MM/yyyy") + " A " + itemConta.nome_favorecido + " (" + string.Format("{0:c}", itemConta.valo_aberto) + ");";
                }

                // Notes longer than 150 characters are cut to their first 140 characters plus
                // "...", which makes 143 characters in all.
                if (conta.obse_documento.Length > 150)
                    conta.obse_documento = conta.obse_documento.Substring(0, 140) + "...";

                Contexto.cash_conta_pagar.AddObject(conta);

                Contexto.SaveChanges();

                // The merged bill's key exists only after the save. Each original bill then takes
                // it as its grouping code, written by the second save.
                foreach (var itemConta in ContasPagar)
                    Contexto.cash_conta_pagar.First(p => p.codi_conta_pagar == itemConta.codi_conta_pagar).codi_agrupamento = conta.codi_conta_pagar;

                Contexto.SaveChanges();

                // The subscriber is notified only after both saves succeed; if either save throws,
                // the event is not raised and the window stays open.
                SelecaoSucesso.Invoke(null, null);

                Close();
            }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        
        /// <summary>
        /// F9 confirms and Escape cancels from anywhere in the window; the handlers are called
        /// directly with null arguments, which they never read.
        /// </summary>
        private void SelecaoContasGrupo_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                cancelarButton_OnClick(null, null);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Shows only the input for the chosen payee type and collapses the other two; when
        /// AddedItems is empty, as when the selection is cleared, nothing changes.
        /// </summary>
        private void tipoFavorecidoComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0) return;

            var itemCaixaCombinacao = e.AddedItems[0];

            switch ((itemCaixaCombinacao as ItemCaixaCombinacao).chaveCaractere)
            {
                case "R":

                    relacionamentoComboBox.Visibility = relacionamentoPesquisaButton.Visibility = Visibility.Visible;
                    nome_favorecidoTextBox.Visibility = Visibility.Collapsed;
                    funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility = Visibility.Collapsed;

                    break;
                case "N":

                    nome_favorecidoTextBox.Visibility = Visibility.Visible;
                    relacionamentoComboBox.Visibility = relacionamentoPesquisaButton.Visibility = Visibility.Collapsed;
                    funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility = Visibility.Collapsed;

                    break;
                case "U":

                    funcionarioComboBox.Visibility = funcionarioPesquisaButton.Visibility = Visibility.Visible;
                    nome_favorecidoTextBox.Visibility = Visibility.Collapsed;
                    relacionamentoComboBox.Visibility = relacionamentoPesquisaButton.Visibility = Visibility.Collapsed;

                    break;
            }
        }

        /// <summary>
        /// Opens the portfolio list in a modal popup over this window, handing it carteiraComboBox
        /// and the CarteiraCobrancaItem type; ShowDialog blocks until the popup closes.
        /// </summary>
        private void CarteiraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaCarteiraCobranca = new ListaCarteiraCobranca();
            listaCarteiraCobranca.ListaBaseTela.AbertaComoPopup = true;

            listaCarteiraCobranca.ListaBaseTela.ComboBoxRetornoPesquisa = carteiraComboBox;

            listaCarteiraCobranca.ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);

            var popup = new Popup(listaCarteiraCobranca, GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Starts keyboard input on the payee type selector.
        /// </summary>
        private void SelecaoContasGrupo_OnLoaded(object sender, RoutedEventArgs e)
        {
            tipoFavorecidoComboBox.Focus();
        }
        #endregion

        /// <summary>
        /// Ocorre quando a seleção for confirmada
        /// </summary>
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// Uses the same popup pattern as the portfolio search, with the relationship list and
        /// relacionamentoComboBox.
        /// </summary>
        private void RelacionamentoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var listaRelacionamentos = new ListaRelacionamentos('F');
            listaRelacionamentos.ListaBaseTela.AbertaComoPopup = true;

            listaRelacionamentos.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;

            listaRelacionamentos.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);

            var popup = new Popup(listaRelacionamentos, GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Uses the same popup pattern with the employee list and funcionarioComboBox.
        /// </summary>
        private void codiFuncionarioPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var listaFuncionarios = new ListaFuncionarios();
            listaFuncionarios.ListaBaseTela.AbertaComoPopup = true;

            listaFuncionarios.ListaBaseTela.ComboBoxRetornoPesquisa = funcionarioComboBox;

            listaFuncionarios.ListaBaseTela.TipoComboBoxItem = typeof(FuncionariosItem);

            var popup = new Popup(listaFuncionarios, GetWindow(this));
            popup.ShowDialog();
        }
    }
}
