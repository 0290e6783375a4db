/*
 * Builds the detail screen for one CNAE record (fiscal_cnae) by putting a GridDetalheCnae inside a
 * DetalheBase frame. It follows the same steps as DetalheCargos, with one difference: when an
 * existing record is opened, the change button is hidden and focus goes to cancel. A null item
 * still opens the frame in insert mode.
 */
using System;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.TabelasBase.Cnae
{
    public class DetalheCnae : UserControl
    {
        private const string Titulo = "CNAE";
        private GridDetalheCnae detalhe;

        /// <summary>
        /// Static, so every instance shares one view, and each new DetalheCnae replaces it.
        /// </summary>
        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheCnae(TitaniumEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.fiscal_cnae);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheCnae(contexto);
            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe); 
            
            // Registered before the start calls so that, once shown, focus follows the frame's
            // editing state.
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
                // With the change button collapsed, an existing record can only be viewed from
                // this screen.
                detalheBase.alterarButton.Visibility = Visibility.Collapsed;
                detalheBase.cancelarButton.Focus();
            }

        }
      
    }
}
