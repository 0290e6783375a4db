/*
 * Supplies the fields for an asset category inside DetalheBase, through the IDetalheGrid hooks. It
 * uses the static View that DetalheCategoriaImobilizado set and positioned, so that screen must be
 * built first. New categories start with their four usage flags cleared. Before a save, a name
 * already used by another category code is rejected, and focus goes back to the name box.
 */
namespace Titanium.Cadastro.VeiculosMaquinasImoveis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    
    using Utilitarios;
    using Controles;

    public partial class GridDetalheCategoriaImobilizado : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_CategoriaImobilizadoTL; }
        }

        static BindingListCollectionView View;
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo { get { return this.nomeCategoriaTextBox; } }
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return this.camposGrid; } }

        public TitaniumEntidades Contexto;

        public GridDetalheCategoriaImobilizado(TitaniumEntidades contexto)
        {
            this.DataContext = contexto.geral_categoria_imobilizado;
            InitializeComponent();

            this.Contexto = contexto;
            ErrosValidacao = new List<string>();
            // This is read once at construction, so it must be assigned by
            // DetalheCategoriaImobilizado beforehand.
            View = DetalheCategoriaImobilizado.View;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new category the current item of the shared view.
            var itemNovo = (geral_categoria_imobilizado)View.AddNew();
            // The chained assignment runs right to left, so all four flags end up false on the new
            // record.
            itemNovo.stat_utiliza_operador = itemNovo.stat_utiliza_renavam = itemNovo.stat_utiliza_horimetro_hodometro = itemNovo.stat_utiliza_combustivel = false;
        }

        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as geral_categoria_imobilizado;
            // The same name under another code blocks the save. For example, renaming code 3 to a
            // name held by code 7 is refused.
            if (Contexto.geral_categoria_imobilizado.Any(p => p.nome_categoria_imobilizado == itemAtual.nome_categoria_imobilizado && p.codi_categoria_imobilizado != itemAtual.codi_categoria_imobilizado))
            {
                MensagemAlerta.Exibe("Essa Categoria já foi Cadastrada !", CorFundo.VERMELHO);
                this.nomeCategoriaTextBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The remaining hooks let each step go ahead without extra work.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item) { return true; }
        public bool AoCancelar() { return true; }
        public bool AoAlterarOuIncluir() { return true; }
        public void AlteracaoEncerrada(){ }
    }
}
