/*
 * Exposes the billing portfolio form fields to DetalheBase through IDetalheGrid, including the
 * collection view that new and edited records live in. New records start with cost centre 0, and
 * the save and cancel hooks add no checks. The cost centre combo is refilled on each load and
 * keeps its selected value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;

using Titanium.Cadastro.CentroDeCustos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.CarteiraCobranca {
  /// <summary>
  /// Interaction logic for GridDetalheCarteiraCobranca.xaml
  /// </summary>
  public partial class GridDetalheCarteiraCobranca : UserControl, IDetalheGrid {

    /// <summary>
    /// Per instance, so each grid keeps the view of its own context.
    /// </summary>
    BindingListCollectionView View;
    
    public GridDetalheCarteiraCobranca(CashEntidades contexto) {
      // Set before InitializeComponent so the XAML bindings resolve against the collection from
      // the start.
      DataContext = contexto.cash_carteira_cobranca;
      InitializeComponent();
      ErrosValidacao = new List<string>();
      View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
    }

    #region IDetalheGrid Members

    public Enum PermissaoTela { get { return Permissoes.Cash_Cadastro_CarteiraCobrancaTL; } }
    public List<string> ErrosValidacao { get; set; }
    public BindingListCollectionView ViewAtual { get { return View; } }
    public Panel ContainerCampos { get { return camposGrid; } }
    public UIElement PrimeiroCampo { get { return abreviacaoTextBox; } }

    public void InicializaNovo(object itemPrevio) {
      // AddNew creates the entity, adds it to the collection and makes it the view's current item.
      var carteiraSelecionada = (cash_carteira_cobranca)View.AddNew();
      carteiraSelecionada.codi_centro_custo_exclusivo = 0;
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
      // ShowDialog blocks until the popup closes; the list writes its pick into
      // centroCustoComboBox.
      new Popup(listaCentroDeCustos, Window.GetWindow(this)).ShowDialog();
    }

    private void GridDetalheCarteiraCobranca_OnLoaded(object sender, RoutedEventArgs e) {
      // Replacing ItemsSource would drop the current selection, so it is saved first and put back
      // afterwards; the source query leaves out centre code 0.
      var centroCustoSelecionado = centroCustoComboBox.SelectedValue;
      centroCustoComboBox.ItemsSource = new CentroDeCustosItem(p => p.codi_centro_custo != (short)0, "Nenhum").ListaItens;
      centroCustoComboBox.SelectedValue = centroCustoSelecionado;
    }
  }
}
