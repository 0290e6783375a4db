using System;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// Tela de detalhe do relacionamento (cliente/fornecedor): GridDetalheRelacionamentos dentro da DetalheBase.
    /// </summary>
    public class DetalheRelacionamentos : UserControl
    {
        private const string Titulo = "Relacionamento";
        private GridDetalheRelacionamentos detalhe;

        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheRelacionamentos(TitaniumEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_relacionamento);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheRelacionamentos(contexto);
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
