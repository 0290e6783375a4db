/*
 * Supplies the field panel for CNAE records, which a DetalheBase frame uses through IDetalheGrid.
 * It binds to the context's fiscal_cnae collection and keeps its own view of it for ViewAtual. New
 * records are started with AddNew on that view. The save, cancel and edit hooks do no work of
 * their own.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.Cnae
{
    /// <summary>
    /// Interaction logic for Cnae.xaml
    /// </summary>
    public partial class GridDetalheCnae : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Per instance, so ViewAtual returns the view built by this grid.
        /// </summary>
        private BindingListCollectionView View;

        public Enum PermissaoTela
        {
            // This is the same permission value that ListaCnae reports, so the list and the detail
            // are gated together.
            get { return Permissoes.Titanium_Cadastro_CnaeTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public UIElement PrimeiroCampo
        {
            // The description text box is the field the detail screen focuses when inserting.
            get { return this.descricaoCnaeTextBox;}
        }
        
        public GridDetalheCnae(TitaniumEntidades contexto)
        {
            // Set before InitializeComponent so the bindings declared in XAML resolve against the
            // collection as soon as they are created.
            DataContext = contexto.fiscal_cnae;

            InitializeComponent();

            // Starts empty, never null, so callers can add to it or count it straight away.
            this.ErrosValidacao = new List<string>();
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(DataContext);
                       
        }

        /// <summary>
        /// itemPrevio is ignored, so a new record always starts blank from the view's AddNew.
        /// </summary>
        public void InicializaNovo(Object itemPrevio)
        {
            View.AddNew();

        }

        /// <summary>
        /// This hook and the three below run no checks and always return true.
        /// </summary>
        public bool AntesDeGravar()
        {
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, Object item)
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
    }
}
