/*
 * Merges a list of open payables into one new grouped payable through a dialog window. The
 * constructor reads the favored party and collection portfolio from the first payable and shows
 * how many payables there are and their open total. The user can switch the party type, which
 * changes the visible input, and can pick a portfolio, relationship or employee from modal search
 * lists. On confirm the inputs are checked and the user confirms the step. Then one payable for
 * the summed open amount is saved, each original is stamped with its key as grouping code,
 * SelecaoSucesso is raised and the window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;        
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar {
  
  public partial class SelecaoAgrupamento {
    /// <summary>
    /// The type codes "R", "U" and "N" decide which of the following party fields confirm reads and
    /// writes into the grouped payable.
    /// </summary>
    public string TipoFavorecido { get; set; }
    public Int16 CodigoRelacionamento { get; set;  }
    public Int16 CodigoFuncionario { get; set; }
    public string NomeAvulso { get; set; }
    public Int16 CodigoCarteira { get; set; }

    /// <summary>
    /// Holds the payables passed in, which confirm reads again to build the grouped payable and to
    /// mark each original.
    /// </summary>
    private readonly List<cash_conta_pagar> ContasPagar;
    /// <summary>
    /// This single context lives as long as the window and serves the numbering query and both
    /// saves in confirm.
    /// </summary>
    private readonly CashEntidades Contexto;

    /// <summary>
    /// The list must not be empty, since index 0 is read directly. Only the first payable decides
    /// the party and portfolio. For type R or U, its relationship or employee code must be
    /// non-null, because .Value is read.
    /// </summary>
    public SelecaoAgrupamento(List<cash_conta_pagar> contasPagar) {

      Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);

      InitializeComponent();

      ContasPagar = contasPagar;
      // Makes the window's own properties the binding source, so its controls can read and write
      // the party and portfolio values above.
      DataContext = this;

      TipoFavorecido = contasPagar[0].tipo_favorecido;

      switch (TipoFavorecido) {
        case "R":
          CodigoRelacionamento = contasPagar[0].codi_relacionamento.Value;
          break;
        case "U":
          CodigoFuncionario = contasPagar[0].codi_funcionario.Value;
          break;
        case "N":
          NomeAvulso = contasPagar[0].nome_favorecido;
          break;
      }

      // When the first payable has no portfolio, CodigoCarteira stays 0, but confirm still demands
      // a portfolio selection.
      if (contasPagar[0].codi_carteira_cobranca != null) { 
        CodigoCarteira = contasPagar[0].codi_carteira_cobranca.Value;
      }

      numeroContasLabel.Content = contasPagar.Count;
      // The total sums only the open amounts, formatted as currency in the current culture.
      valorTotalLabel.Content = string.Format("{0:c}", contasPagar.Sum(p => p.valo_aberto));
    }

    public event EventHandler SelecaoSucesso;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The checks run in a fixed order: portfolio, then presence of the party input, then text
    /// consistency. Each failure shows a red alert, focuses the offending control and stops.
    /// </summary>
    private void confirmarButton_OnClick(object sender, RoutedEventArgs e) {
      if (carteiraComboBox.SelectedIndex < 0) {
        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar uma carteira.", CorFundo.VERMELHO);
        carteiraComboBox.Focus();
        return;
      }

      if (TipoFavorecido.Equals("R") && (relacionamentoComboBox.SelectedIndex < 0)) {
        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um relacionamento.", CorFundo.VERMELHO);
        relacionamentoComboBox.Focus();
        return;
      }

      if (TipoFavorecido.Equals("U") && (funcionarioComboBox.SelectedIndex < 0)) {
        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um funcionario.", CorFundo.VERMELHO);
        funcionarioComboBox.Focus();
        return;
      }

      if (TipoFavorecido.Equals("N") && (string.IsNullOrWhiteSpace(NomeAvulso))) {
        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário indicar o nome do favorecido.", CorFundo.VERMELHO);
        nome_favorecidoTextBox.Focus();
        return;
      }

      // This runs only after the presence check has passed, so SelectedItem is non-null here. It
      // rejects the entry when the combo's text no longer matches the selected item's text, for
      // example after the user types over a chosen name.
      if (TipoFavorecido.Equals("R") && !(relacionamentoComboBox.SelectedItem as ItemCaixaCombinacao).texto.Equals(relacionamentoComboBox.Text)) { 
        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O relacionamento selecionado é inválido. Por favor, verifique.", CorFundo.VERMELHO);
        relacionamentoComboBox.Focus();
        return;
      }

      if (TipoFavorecido.Equals("U") && !(funcionarioComboBox.SelectedItem as ItemCaixaCombinacao).texto.Equals(funcionarioComboBox.Text)) { 
        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O funcionario selecionado é inválido. Por favor, verifique.", CorFundo.VERMELHO);
        funcionarioComboBox.Focus();
        return;
      }

      // Anything other than Yes aborts before any record is built or saved.
      var result =
        MessageBox.Show("Após gerar um agrupamento de contas a pagar, as contas originais não poderão mais ser liquidadas individualmente. Deseja prosseguir?",
                        "Confirmação", MessageBoxButton.YesNo);
      if (result != MessageBoxResult.Yes) return;
      
      // The due date is the latest of the originals, and the value is the sum of their open
      // amounts. For example, open amounts of 100.00 and 50.00 give a document value of 150.00.
      var contaPagarAgrupada = new cash_conta_pagar {
        codi_empresa = Login.EmpresaRegistrada.codi_empresa,
        data_emissao = DateTime.Today.Date,
        data_vencimento = ContasPagar.Max(p => p.data_vencimento),
        valo_documento = ContasPagar.Sum(p => p.valo_aberto)
      };
      // The new payable starts fully open, with open and net values equal to the document value.
      contaPagarAgrupada.valo_aberto = contaPagarAgrupada.valo_liquido =
      contaPagarAgrupada.valo_documento;
      contaPagarAgrupada.valo_liquidado = 0.0M;
      // The grouped payable is a single installment, 1 of 1.
      contaPagarAgrupada.nume_parcela_atual = contaPagarAgrupada.nume_parcela_total = 1;
      contaPagarAgrupada.situ_conta = "A PAGAR";
      contaPagarAgrupada.codi_carteira_cobranca = CodigoCarteira;
      contaPagarAgrupada.tipo_favorecido = TipoFavorecido;

      switch (TipoFavorecido) {
        case "R":
          contaPagarAgrupada.codi_relacionamento = CodigoRelacionamento;
          // The party name is taken from the selected combo item's text, not from the original
          // payables.
          contaPagarAgrupada.nome_favorecido = (relacionamentoComboBox.SelectedItem as ItemCaixaCombinacao).texto;
          break;
        case "U":
          contaPagarAgrupada.codi_funcionario = CodigoFuncionario;
          contaPagarAgrupada.nome_favorecido = (funcionarioComboBox.SelectedItem as ItemCaixaCombinacao).texto;
          break;
        case "N":
          contaPagarAgrupada.nome_favorecido = NomeAvulso;
          break;
      }

      // Próxima série de documentos para o ano em questão
      var primeiroDiaAno = new DateTime(contaPagarAgrupada.data_emissao.Value.Year, 1, 1);
      var ultimoDiaAno = new DateTime(contaPagarAgrupada.data_emissao.Value.Year, 12, 31);
      // Counts the distinct grouping codes among the payables emitted in the emission year, and
      // the next series is that count plus one. For example, codes 10, 12 and 15 give 3, so the
      // number becomes AGRUP-4/ followed by the two-digit year.
      var novaSerieDocumentos = Contexto.cash_conta_pagar.Where(p => p.data_emissao >= primeiroDiaAno && p.data_emissao <= ultimoDiaAno).
        Select(p => p.codi_agrupamento).Distinct().Count();
      contaPagarAgrupada.nume_documento = "AGRUP-" + (novaSerieDocumentos + 1) + "/" +
                                          contaPagarAgrupada.data_emissao.Value.ToString("yy");
      contaPagarAgrupada.obse_documento = "CONTAS AGRUPADAS:";
      // Lists every original as its key, emission date, party and open amount, each entry ending
      // with a semicolon.
      foreach (var contaPagar in ContasPagar) {
        contaPagarAgrupada.obse_documento += " Nº " + contaPagar.codi_conta_pagar + " DE " +
                                            contaPagar.data_emissao.Value.ToString("dd/MM/yyyy") + " A " +
                                            contaPagar.nome_favorecido + " (" +
                                            string.Format("{0:c}", contaPagar.valo_aberto) + ");";
      }
      // Caps the text at 150 characters: the first 147 are kept and "..." is appended.
      if (contaPagarAgrupada.obse_documento.Length > 150)
        contaPagarAgrupada.obse_documento = contaPagarAgrupada.obse_documento.Substring(0, 147) + "...";

      Contexto.cash_conta_pagar.AddObject(contaPagarAgrupada);
      Contexto.SaveChanges();
      // The grouped payable's key exists only after the save. Each original payable then takes it
      // as its grouping code, written by the second save.
      foreach (var contaPagar in ContasPagar)
        Contexto.cash_conta_pagar.First(p => p.codi_conta_pagar == contaPagar.codi_conta_pagar).codi_agrupamento = contaPagarAgrupada.codi_conta_pagar;
      Contexto.SaveChanges();
      // Subscribers receive null for both sender and args, so they cannot rely on either.
      SelecaoSucesso(null, null);
      Close();
    }

    private void cancelarButton_OnClick(object sender, RoutedEventArgs e) {
      Close();
    }

    /// <summary>
    /// F9 runs confirm and Escape runs cancel. Handled stops the key from reaching other handlers.
    /// </summary>
    private void SelecaoAgrupamento_OnPreviewKeyDown(object sender, KeyEventArgs e) {
      if (e.Key == Key.F9) {
        // The null arguments work because the handler never reads sender or e.
        confirmarButton_OnClick(null, null);
        e.Handled = true;
      }
      if (e.Key == Key.Escape) {
        cancelarButton_OnClick(null, null);
        e.Handled = true;
      }
    }

    /// <summary>
    /// A change with no added item, such as clearing the selection, leaves the visibility as it is.
    /// </summary>
    private void tipoFavorecidoComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
      if (e.AddedItems.Count == 0) return;
      // Only the input for the chosen party type, and its search button if it has one, stays
      // visible, and the other two are collapsed.
      switch ((e.AddedItems[0] as ItemCaixaCombinacao).chaveCaractere) {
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
    /// Opens the portfolio list as a modal popup owned by this window. The list is told to write
    /// its pick back into carteiraComboBox as a CarteiraCobrancaItem.
    /// </summary>
    private void CarteiraPesquisaButton_OnClick(object sender, RoutedEventArgs e) {
      var listaCarteiraCobranca = new ListaCarteiraCobranca();
      listaCarteiraCobranca.ListaBaseTela.AbertaComoPopup = true;
      listaCarteiraCobranca.ListaBaseTela.ComboBoxRetornoPesquisa = carteiraComboBox;
      listaCarteiraCobranca.ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);
      var popup = new Popup(listaCarteiraCobranca, Window.GetWindow(this));
      popup.ShowDialog();
    }

    /// <summary>
    /// Starts keyboard input at the party type selector.
    /// </summary>
    private void SelecaoAgrupamento_OnLoaded(object sender, RoutedEventArgs e) {
      tipoFavorecidoComboBox.Focus();
    }

    /// <summary>
    /// Same popup pattern as the portfolio search, returning a RelacionamentosItem into
    /// relacionamentoComboBox.
    /// </summary>
    private void RelacionamentoPesquisaButton_Click(object sender, RoutedEventArgs e) {
      var listaRelacionamentos = new ListaRelacionamentos('F');
      listaRelacionamentos.ListaBaseTela.AbertaComoPopup = true;
      listaRelacionamentos.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;
      listaRelacionamentos.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
      var popup = new Popup(listaRelacionamentos, Window.GetWindow(this));
      popup.ShowDialog();
    }

    /// <summary>
    /// Same popup pattern, returning a FuncionariosItem into funcionarioComboBox.
    /// </summary>
    private void codiFuncionarioPesquisaButton_Click(object sender, RoutedEventArgs e) {
      var listaFuncionarios = new ListaFuncionarios();
      listaFuncionarios.ListaBaseTela.AbertaComoPopup = true;
      listaFuncionarios.ListaBaseTela.ComboBoxRetornoPesquisa = funcionarioComboBox;
      listaFuncionarios.ListaBaseTela.TipoComboBoxItem = typeof (FuncionariosItem);
      var popup = new Popup(listaFuncionarios,Window.GetWindow(this));
      popup.ShowDialog();
    }
  }
}
