/*
 * Provides the field grid inside the detail screen for editing a geral_vendedor_representante
 * record. It implements IDetalheGrid, so the host can read its view, first field, field container
 * and validation errors, and can call its save and cancel hooks. The constructor binds the control
 * to the context's geral_vendedor_representante set and keeps that set's default view.
 * InicializaNovo adds and pre-fills a new item. The Loaded handler brings the state, city and
 * person/company controls in line with the current record. CamposGridError keeps ErrosValidacao in
 * step with binding errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VendedoresRepresentantes
{
    /// <summary>
    /// Interação lógica para VendedoresRepresentantes.xaml
    /// </summary>
    public partial class GridDetalheVendedoresRepresentantes : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Same permission value as the list screen exposes.
        /// </summary>
        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_VendedorRepresentantesTL;
        /// <summary>
        /// Per instance, so ViewAtual and all handlers read the view built by this instance.
        /// </summary>
        BindingListCollectionView View;
        /// <summary>
        /// Holds messages of the form "Campo &lt;label&gt; &lt;error&gt;" built by CamposGridError;
        /// entries are added and removed by exact text.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// The state handler falls back to this control for focus, and InicializaNovo focuses it
        /// whenever its visibility changes.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get { return tipoFisicaJuridicaComboBox; }
        }
        public List<TitaniumButton> BotoesOperacoesLista { get; set; }

        public System.Windows.Data.BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        TitaniumEntidades Contexto;
        public GridDetalheVendedoresRepresentantes(TitaniumEntidades contexto)
        {
            // DataContext is the entity set itself, so View below is the default view of the same
            // collection the XAML binds to.
            DataContext = contexto.geral_vendedor_representante;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = CollectionViewSource.GetDefaultView(DataContext) as BindingListCollectionView;
            
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The current item is cast without a null check. When the record has a municipality,
            // the state combo is set to EXTERIOR for code -1 or to the municipality's state, and
            // the state handler is then run directly to load and show the city list.
            var item = View.CurrentItem as geral_vendedor_representante;
            if (item.sistema_municipio != null)
            {
                ufComboBox.SelectedValue = item.codi_municipio == -1 ? "EXTERIOR" : item.sistema_municipio.esta_municipio;
                UfComboBox_OnLostFocus(null, null);
            }

            // Run once on load, so the person or company panel matches the stored type.
            TipoFisicaJuridicaComboBoxSelectionChanged(null, null);

        }

        public void InicializaNovo(dynamic itemPrevio)
        {
            // AddNew leaves the view in its adding-new state, which razaoSocialTextBox_LostFocus
            // checks.
            geral_vendedor_representante novoItem = View.AddNew() as geral_vendedor_representante;
            novoItem.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            novoItem.tipo_fisica_juridica = "F";
            novoItem.tipo_vendedor_representante = "V";
            novoItem.perc_comissao = 0;
            novoItem.data_cadastro = DateTime.Today;
            try
            {
                // Picks the municipality code used by the most existing records, reading the set
                // through a fresh context; ties go to whichever group comes first. Example: stored
                // codes 10, 10, 20 give 10. With no records, First throws and the catch uses the
                // company's municipality.
                novoItem.codi_municipio = (from p in (new TitaniumEntidades(Login.ConexaoStringTitanium).geral_vendedor_representante).ToList()
                                     group p by p.codi_municipio into grp
                                     orderby grp.Count() descending
                                     select grp.Key).First();
            }
            catch
            {
                novoItem.codi_municipio = Login.EmpresaRegistrada.codi_municipio;
            }

            // The first field takes focus whenever its visibility changes.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
            // Sends a simulated Return key press to the active window.
            MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
        }

        /// <summary>
        /// These hooks always return true and add no checks of their own.
        /// </summary>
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

        public void ExecutaKeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Each message takes its wording from the Label placed just before the failing control in
        /// its parent panel, so every validated input must follow its label. The loop starts at 1
        /// because index 0 has no predecessor. Removal rebuilds the same text so that the matching
        /// entry is removed.
        /// </summary>
        private void CamposGridError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                String mensagem;
                var campos = (e.OriginalSource as Control).Parent as Panel;
                for (int i = 1; i < campos.Children.Count; i++)
                {
                    if (campos.Children[i] == e.OriginalSource as Control)
                    {
                        mensagem = "Campo " + (campos.Children[i - 1] as Label).Content + " " + e.Error.ErrorContent;
                        if (ErrosValidacao == null)
                            ErrosValidacao = new List<string>();
                        ErrosValidacao.Add(mensagem);

                    }
                }
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                String mensagem;
                var campos = (e.OriginalSource as Control).Parent as Panel;
                for (int i = 1; i < campos.Children.Count; i++)
                {
                    if (campos.Children[i] == e.OriginalSource as Control)
                    {
                        mensagem = "Campo " + (campos.Children[i - 1] as Label).Content + " " + e.Error.ErrorContent;
                        ErrosValidacao.Remove(mensagem);
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 shows the natural-person panel and labels the name field "Nome:"; any other
        /// index shows the company panel with "Razão Social:". Returns early while the company
        /// panel is null.
        /// </summary>
        private void TipoFisicaJuridicaComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (dadosVendedorRepresentanteJuridica == null)
                {
                    return;
                }
                if (tipoFisicaJuridicaComboBox.SelectedIndex == 0)
                {
                    dadosVendedorRepresentanteJuridica.Visibility = Visibility.Collapsed;
                    dadosVendedorRepresentanteFisica.Visibility = Visibility.Visible;
                    this.nomeRazaoSocialLabel.Content = "Nome:";
                }
                else
                {
                    dadosVendedorRepresentanteJuridica.Visibility = Visibility.Visible;
                    dadosVendedorRepresentanteFisica.Visibility = Visibility.Collapsed;
                    nomeRazaoSocialLabel.Content = "Razão Social:";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// EXTERIOR sets the current item's municipality code to -1 and hides the city combo. Any
        /// other state reloads the city list for that state and reapplies the previous selection.
        /// With no state selected, both the city and exterior controls are hidden.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                // The displayed Text, not SelectedValue, decides the branch and the state passed
                // to MunicipiosItem.
                string uf = ufComboBox.Text;
                if (uf == "EXTERIOR")
                {
                    (View.CurrentItem as geral_vendedor_representante).codi_municipio = -1;
                    exteriorLabel.Visibility = Visibility.Visible;
                    municipioComboBox.Visibility = Visibility.Collapsed;
                    municipioLabel.Visibility = Visibility.Collapsed;
                    cepTextBox.Focus();
                }
                else
                {
                    municipioLabel.Visibility = municipioComboBox.Visibility = Visibility.Visible;
                    exteriorLabel.Visibility = Visibility.Collapsed;

                    var itemSel = municipioComboBox.SelectedValue;

                    municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
                    municipioComboBox.SelectedValue = itemSel;

                    if (!municipioComboBox.IsFocused)
                        PrimeiroCampo.Focus();
                }
            }
            else
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = Visibility.Collapsed;
                exteriorLabel.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Only while a new item is being added does the fantasy name copy the company name.
        /// </summary>
        private void razaoSocialTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (View.IsAddingNew)
                nomeFantasiaTextBox.Text = razaoSocialTextBox.Text;
        }
    }
}
