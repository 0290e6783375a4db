/*
 * Supplies the fields of the financial institution detail form and the IDetalheGrid hooks called
 * by the detail base. Every save, cancel and edit hook returns true, so none of them blocks the
 * operation. New records are added through the collection view and labelled "NOVA". A committed
 * CEP triggers a web lookup that fills the street, district, state and municipality. When the
 * lookup finds the CEP, the state and municipality combos are locked. Choosing a state shows the
 * municipality picker, an exterior label or a prompt to choose a state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium;


namespace Cash.Cadastro.InstituicaoFinanceira
{
    /// <summary>
    /// Interaction logic for GridDetalheInstituicaoFinanceira.xaml
    /// </summary>
    public partial class GridDetalheInstituicaoFinanceira : UserControl, IDetalheGrid
    {
        public System.Enum PermissaoTela => Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL;
        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// Per instance, so each grid keeps the view of its own context; handlers here
        /// act on that view's current item.
        /// </summary>
        private System.Windows.Data.BindingListCollectionView View;
        public System.Windows.Data.BindingListCollectionView ViewAtual => View;

        public Panel ContainerCampos => camposGrid;
        public UIElement PrimeiroCampo => nomeInstituicaoFinanceiraTextBox;

        CashEntidades Contexto;

        public GridDetalheInstituicaoFinanceira(CashEntidades contexto)
        {
            // Set before InitializeComponent so the XAML bindings resolve against the institution
            // set when they are first created.
            DataContext = contexto.cash_instituicao_financeira;
            Contexto = contexto;
            InitializeComponent();

            this.ErrosValidacao = new List<string>();

            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.DataContext);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new item the view's current item, so handlers that read CurrentItem
            // act on it.
            var item = (cash_instituicao_financeira)View.AddNew();

            codigoInstituicaoFinanceiraLabel.Content = "NOVA";
        }

        public bool AntesDeGravar()
        {
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }



        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }


        public void AlteracaoEncerrada()
        {

        }

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            string uf = ufComboBox.Text;
            // The search opens only when the combo text equals the texto of one of the UfItem
            // entries; null or unknown text returns without doing anything.
            if ( uf == null || new UfItem().ListaItens.All(p => p.texto != uf))
                return;

            var lista = new Titanium.Cadastro.TabelasBase.Municipios.ListaMunicipios(uf);


            // The popup writes the chosen municipality back into municipioComboBox as a
            // MunicipiosItem.
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = municipioComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof (MunicipiosItem);

            new Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        private void CepTextBox_OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            var instFinanceiraAtual = View.CurrentItem as cash_instituicao_financeira;
            // SourceUpdated fires after the binding has written to the item, so the lookup uses
            // the CEP just entered.
            var cep = PesquisaWeb.CEP(instFinanceiraAtual.ende_cep);

            // The combos stay editable only when the lookup returns nothing; a found address fixes
            // them to its values.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = (cep == null);

            if (cep == null)
                return;

            instFinanceiraAtual.ende_logradouro = cep.Logradouro;
            instFinanceiraAtual.ende_bairro = cep.Bairro;
            ufComboBox.SelectedValue = cep.Municipio.esta_municipio;
            // Called directly so the municipality list is reloaded for the new state before the
            // municipality value is selected from it.
            ufComboBox_SelectionChanged(null, null);
            instFinanceiraAtual.codi_municipio = cep.Municipio.codi_municipio;
            municipioComboBox.SelectedValue = cep.Municipio.codi_municipio;
        }

        private void ufComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)

        {
            // The municipioComboBox check keeps the handler from running before that combo exists.
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                var uf = ufComboBox.SelectedValue.ToString();

                // "EXTERIOR" marks a foreign address: the municipality code becomes -1 and every
                // municipality control is hidden.
                if (uf == "EXTERIOR")
                {
                    (View.CurrentItem as cash_instituicao_financeira).codi_municipio = -1;
                    exteriorLabel.Visibility = Visibility.Visible;
                    municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                    municipioSemUfLabel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
                    municipioSemUfLabel.Visibility = exteriorLabel.Visibility = Visibility.Collapsed;
                    // Reloads the municipality choices for the selected state.
                    municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
                }
            }
            else if (municipioComboBox != null)
            {
                // No state is selected: the municipality controls are hidden and the prompt to
                // choose a state is shown.
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                municipioSemUfLabel.Visibility = Visibility.Visible;
                exteriorLabel.Visibility = Visibility.Collapsed;
            }
        }
    }
}
