/*
 * Builds the detail screen for one job-title record (geral_cargo). It puts a GridDetalheCargos
 * field panel inside a DetalheBase frame and gives the frame the context and the collection view.
 * It then opens the frame in insert mode for a null item, or in view mode on the given item. Focus
 * is set in the constructor and set again by two Loaded handlers.
 */
using System;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.TabelasBase.Cargos
{
    public class DetalheCargos : UserControl
    {
        private const string Titulo = "Cargo";
        private GridDetalheCargos detalhe;

        /// <summary>
        /// Static, so every instance shares one view, and each new DetalheCargos replaces it.
        /// </summary>
        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheCargos(TitaniumEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_cargo);
            // The item being opened becomes the view's current item before the frame is set up.
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheCargos(contexto);
            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe); 
            
            // Focus set during construction may not take hold before the control is shown, so
            // focus is applied again on Loaded.
            Loaded += (b, c) =>
            {
                if (detalheBase.EstaEditando) detalhe.PrimeiroCampo.Focus(); else detalheBase.alterarButton.Focus();
            };

            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
                detalhe.PrimeiroCampo.Focus();
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                detalheBase.alterarButton.Focus();
            }

            // This handler runs after the one above. When they differ, this choice stands, since
            // it goes by whether the item was null rather than by editing state.
            this.Loaded += (b, c) =>
            {
                if (ItemEdicao == null) detalhe.PrimeiroCampo.Focus(); else detalheBase.alterarButton.Focus();
            };
        }
      
    }
}
