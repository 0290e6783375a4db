using System;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.Transportadores
{
    /// <summary>
    /// Tela de detalhe do transportador: GridDetalheTransportadores dentro da DetalheBase.
    /// </summary>
    public class DetalheTransportadores : UserControl
    {
        private const string Titulo = "Transportador";
        private GridDetalheTransportadores detalhe;

        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheTransportadores(TitaniumEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_transportador);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheTransportadores(contexto);
            detalheBase = new DetalheBase();
            AddChild(detalheBase);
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
