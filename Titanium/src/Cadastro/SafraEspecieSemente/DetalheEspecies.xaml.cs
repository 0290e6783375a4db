/*
 * Detail screen for one plant species: it puts a GridDetalheEspecieSemente inside a DetalheBase,
 * points both at the context's farms_especie view, and opens in insert mode when ItemEdicao is
 * null or in view mode otherwise.
 */
using System;
using System.Windows.Controls;
using Titanium.Controles;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public partial class DetalheEspecies : UserControl
    {
        private const String Titulo = "Espécie de Planta";
        GridDetalheEspecieSemente detalhe;
        /// <summary>
        /// Static, so every instance shares it, and each new DetalheEspecies replaces it.
        /// </summary>
        public static System.Windows.Data.BindingListCollectionView View = null;
        private DetalheBase detalheBase;

        public DetalheEspecies(TitaniumEntidades contexto, object ItemEdicao)
        {
            // The view is positioned on the item being edited before inicializaBanco receives it.
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.farms_especie);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheEspecieSemente(contexto);
            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }

    }
}
