/*
 * Field grid for editing one unit of measure. It implements IDetalheGrid so a host detail screen
 * can call its hooks. The constructor binds the grid to the context's unit table and keeps that
 * table's default view. InicializaNovo adds a new row through the view. AntesDeGravar checks the
 * view's current row against the table for a clashing unit or description before a save. The other
 * hooks return true or do nothing, so they never block cancelling, editing or the steps after a
 * save.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Data;
using Titanium.Controles;
using System.Data.Entity.Infrastructure;

namespace Titanium.Cadastro.TabelasBase.UnidadeMedida
{
    /// <summary>
    /// Lógica interna para GridDetalheUnidadeMedida.xaml
    /// </summary>
    public partial class GridDetalheUnidadeMedida : IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Ambiente_TabelasBasicasTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// Exposes the view captured in the constructor, which InicializaNovo adds to and
        /// AntesDeGravar reads the current row from.
        /// </summary>
        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public System.Windows.Controls.Panel ContainerCampos { get { return camposGrid; } }
        public System.Windows.UIElement PrimeiroCampo { get { return nomeUnidadeMedidaTextBox; } }


        // Irei utilizar essa propriedade para referenciar a view atual da tela para uso futuro nas buscas
        private BindingListCollectionView View;
        private TitaniumEntidades Contexto;

        public GridDetalheUnidadeMedida(TitaniumEntidades contexto)
        {

            // Must come before the view is taken below, because the view is built from
            // DataContext.
            DataContext = contexto.geral_unidade_medida;

            Contexto = contexto;

            InitializeComponent();

            // Starts empty for each instance; nothing in this class adds to it.
            ErrosValidacao = new List<string>();

            // View is per instance; InicializaNovo and AntesDeGravar both act on it.
            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(DataContext);

        }

        /// <summary>
        /// AddNew creates a blank row in the view and makes it the current item, which is the row
        /// AntesDeGravar later checks.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            geral_unidade_medida novaUnidadeMedida = (geral_unidade_medida)View.AddNew();
            geral_unidade_medida unidadeMedida = itemPrevio as geral_unidade_medida;
            // Only when the previous row's description equals this fixed marker text are its unit
            // and description copied. The unit box is then locked and focus moves to the
            // description box; for any other or null previous item the new row stays blank.
            if (unidadeMedida != null && unidadeMedida.desc_unidade_medida == "UMNFEE")
            {
                novaUnidadeMedida.unid_medida = unidadeMedida.unid_medida;
                novaUnidadeMedida.desc_unidade_medida = unidadeMedida.desc_unidade_medida;
                // Nothing in this class sets this box back to enabled.
                nomeUnidadeMedidaTextBox.IsEnabled = false;
                descricaoUnidadeMedidaTextBox.Focus();
            }
        }
       
        /// <summary>
        /// Precondition: the view's current item must be a geral_unidade_medida, because the
        /// as-cast yields null otherwise and the member access below throws. Example: saving row
        /// code 5 with unit KG while row 3 already has KG shows the alert and returns false.
        /// </summary>
        public bool AntesDeGravar()
        {

            geral_unidade_medida unidadeMedidaAtual = View.CurrentItem as geral_unidade_medida;
            int codigoAtual;

            // verifica unidade duplicada
            if (Int32.TryParse(unidadeMedidaAtual.codi_unidade_medida.ToString(), out codigoAtual))
            {
                // Excluding the row's own code lets an edited row keep its own unit without
                // clashing with itself; Any runs as a query against the context's table.
                if (Contexto.geral_unidade_medida.Any(p => p.unid_medida == unidadeMedidaAtual.unid_medida && p.codi_unidade_medida != codigoAtual))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Unidade de Medida já Existente.", CorFundo.CINZA);
                    nomeUnidadeMedidaTextBox.Focus();
                    return false;
                }
            }

            // This is the same current row as above, fetched again for the description check.
            geral_unidade_medida descricaoUnidadeMedidaAtual = View.CurrentItem as geral_unidade_medida;


            // verifica descricao duplicada
            if (Int32.TryParse(descricaoUnidadeMedidaAtual.codi_unidade_medida.ToString(), out codigoAtual))
            {
                // Same rule applied to the description. On a clash it shows the same message and
                // focuses the unit box, not the description box.
                if (Contexto.geral_unidade_medida.Any(p => p.desc_unidade_medida == descricaoUnidadeMedidaAtual.desc_unidade_medida && p.codi_unidade_medida != codigoAtual))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Unidade de Medida já Existente.", CorFundo.CINZA);
                    nomeUnidadeMedidaTextBox.Focus();
                    return false;
                }
            }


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
    }
}
