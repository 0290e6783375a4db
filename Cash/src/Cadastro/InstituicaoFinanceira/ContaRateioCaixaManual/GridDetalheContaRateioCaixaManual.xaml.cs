/*
 * Supplies the fields of a manual daily-cash apportionment account to DetalheBase through
 * IDetalheGrid. New records take their bank or cash code from the static
 * ListaContaRateioCaixaManual.CaixaBanco and type "E". One search button opens cost centres in a
 * modal popup. The other opens operational accounts, filtered by nature "R" and by the current
 * record's cost centre, and rejects group accounts.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.InstituicaoFinanceira.ContaRateioCaixaManual {
  /// <summary>
  /// Interaction logic for GridDetalheContaRateioCaixaManual.xaml
  /// </summary>
  public partial class GridDetalheContaRateioCaixaManual : UserControl, IDetalheGrid {
    /// <summary>
    /// Per instance, so each grid keeps the view of its own context.
    /// </summary>
    BindingListCollectionView View;

    public GridDetalheContaRateioCaixaManual(CashEntidades contexto) {
      DataContext = contexto.cash_caixa_diario_manual_conta_rateio;
      InitializeComponent();
      ErrosValidacao = new List<string>();
      View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
    }

    #region IDetalheGrid Members

    public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_CaixaDiarioTL; } }
    public List<string> ErrosValidacao { get; set; }
    public BindingListCollectionView ViewAtual { get { return View; } }
    public Panel ContainerCampos { get { return camposGrid; } }
    public UIElement PrimeiroCampo { get { return nomeTextBox; } }

    public void InicializaNovo(object itemPrevio) {
      // AddNew makes the new entity the current item.
      var contaRateioCaixaManual = (cash_caixa_diario_manual_conta_rateio)View.AddNew();
      // Ties the account to the bank or cash box whose list opened this screen; the static must be
      // set before a record is added.
      contaRateioCaixaManual.codi_banco_caixa = ListaContaRateioCaixaManual.CaixaBanco.codi_banco_caixa;
      // Type "E" keeps the record visible in lists opened with "T" or "E"; a list opened with any
      // other type hides it.
      contaRateioCaixaManual.tipo_conta = "E";
    }

    public bool AntesDeGravar() {
      return true;
    }

    public bool DepoisDeGravar(bool isInsercao, object item) {
      return true;
    }

    public bool AoCancelar() {
      return true;
    }

    public bool AoAlterarOuIncluir() {
      return true;
    }

    public void AlteracaoEncerrada() { }
    #endregion

    private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e) {
      var listaCentroDeCustos = new ListaCentroDeCustos {
        ListaBaseTela = {
          AbertaComoPopup = true,
          ComboBoxRetornoPesquisa = centroCustoComboBox,
          TipoComboBoxItem = typeof(CentroDeCustosItem)
        }
      };

      new Popup(listaCentroDeCustos, Window.GetWindow(this)).ShowDialog();
    }

    private void ContaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e){
      // The cost centre is read at click time and captured by the filters, so changing it later
      // affects only the next popup.
      var contaRateioCaixaManual = View.CurrentItem as cash_caixa_diario_manual_conta_rateio;
      const string tipoEntradaSaida = "R";
      var centroCustoAtual = contaRateioCaixaManual.codi_centro_custo;

      // The popup shows nature "R" accounts whose default cost centre is 0 or equals the record's.
      // Example: with centre 5, accounts with default 0 or 5 appear and one with default 7 does
      // not.
      var listaConta = new ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == tipoEntradaSaida && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual)) {
        ListaBaseTela = {
          AbertaComoPopup = true,
          ComboBoxRetornoPesquisa = contaOperacionalComboBox,
          TipoComboBoxItem = typeof(ContaOperacionalItem),
          FiltroComboBoxItem = p => (p as cash_conta_operacional).tipo_natureza_conta == tipoEntradaSaida && (p as cash_conta_operacional).nume_nivel_quarto != 0 && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual),
          ItemPesquisaValido = o => {
            // A level-four number of 0 marks a group account; picking one shows the alert and
            // returns false instead of accepting it.
            if((o as cash_conta_operacional).nume_nivel_quarto == 0){
              MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.", CorFundo.LARANJA);
              return false;
            }
            return true;
          }
        }
      };

      new Popup(listaConta, Window.GetWindow(this)).ShowDialog();
    }
  }
}
