/*
 * Supplies the editable fields for a brand or manufacturer inside DetalheBase, through the
 * IDetalheGrid hooks. Its DataContext is the entity set, so the XAML bindings follow the current
 * item of the default view. That is the same view DetalheMarcasFabricantes positions. New records
 * come from AddNew on that view. Before a save, a name already used by a record with a different
 * code is rejected.
 */
namespace Titanium.Cadastro.MarcasFabricantes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Utilitarios;
    using Controles;
    
    public partial class GridDetalheMarcasFabricantes : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_MarcaFabricanteTL; }
        }

        /// <summary>
        /// Static, so it is shared by every instance and reassigned by each constructor.
        /// </summary>
        static BindingListCollectionView View;
        public List<string> ErrosValidacao { get; set; }
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return this.camposGrid; } }
        public UIElement PrimeiroCampo { get { return this.nomeMarcaFabricantePecaTextBox; } }

        public TitaniumEntidades Contexto;

        public GridDetalheMarcasFabricantes(TitaniumEntidades contexto)
        {
            this.Contexto = contexto;
            this.DataContext = contexto.geral_marca_fabricante;
            // DataContext is set before InitializeComponent, so the bindings resolve against the
            // set from the first moment.
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // GetDefaultView returns the same cached view for the same collection, so CurrentItem
            // here is the record the detail screen positioned or added.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(this.DataContext);
        }

        #region IDetalheGrid
        
        public void InicializaNovo(object itemPrevio)
        {
            // AddNew creates the record and makes it the current item, which AntesDeGravar reads
            // later.
            View.AddNew();
        }

        public bool AntesDeGravar()
        {
            geral_marca_fabricante itemAtual = View.CurrentItem as geral_marca_fabricante;
            // The same name under another code blocks the save. For example, editing code 5 named
            // "ACME" fails only if a row with a code other than 5 is also named "ACME".
            if (Contexto.geral_marca_fabricante.Any(p => p.nome_marca_fabricante == itemAtual.nome_marca_fabricante && p.codi_marca_fabricante != itemAtual.codi_marca_fabricante))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esta MARCA já está cadastrada.", CorFundo.CINZA);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The other hooks let each step go ahead without extra work.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item) { return true; }
        public bool AoCancelar() { return true; }
        public bool AoAlterarOuIncluir() { return true; }
        public void AlteracaoEncerrada() { }
        #endregion
    }
}
