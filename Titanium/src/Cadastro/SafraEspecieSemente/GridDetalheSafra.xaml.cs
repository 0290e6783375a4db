/*
 * Field grid for a harvest record, used by DetalheBase through IDetalheGrid and bound to the
 * context's farms_safra default view. Every save, cancel and edit hook accepts the action without
 * checks. A button opens the species list as a modal popup tied to this grid's species combo box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public partial class GridDetalheSafra : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL; }
        }

        /// <summary>
        /// Static, so all instances share it and the last one constructed sets it.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;

        public List<string> ErrosValidacao { get; set; }
        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }
        public System.Windows.Controls.Panel ContainerCampos { get { return camposGrid; } }
        public System.Windows.UIElement PrimeiroCampo { get { return nomeTextBox; } }
        

        public GridDetalheSafra(TitaniumEntidades contexto)
        {
            // Set before InitializeComponent so bindings resolve against farms_safra.
            this.DataContext = contexto.farms_safra;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.DataContext);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // Adds a blank harvest to the view and makes it current.
            View.AddNew();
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

        private void EspecieButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaEspecies TelaEdicao;

            // The nested initializer sets properties on the ListaBase that the ListaEspecies
            // constructor has already created, which works because the constructor runs before the
            // initializer.
            TelaEdicao = new ListaEspecies() { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = especieComboBox, TipoComboBoxItem = typeof(EspecieItem) } };
            // ShowDialog blocks until the popup closes, with the window containing this grid as
            // its owner.
            new Popup(TelaEdicao, Window.GetWindow(this)).ShowDialog();
        }
    }
}
