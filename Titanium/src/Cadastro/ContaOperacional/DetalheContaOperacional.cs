using System;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.ContaOperacional
{
    /// <summary>
    /// Tela de detalhe da conta operacional: GridDetalheContaOperacional dentro da DetalheBase.
    /// </summary>
    public class DetalheContaOperacional : UserControl
    {
        private const string Titulo = "Conta Operacional";
        private GridDetalheContaOperacional detalhe;

        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheContaOperacional(TitaniumEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_operacional);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheContaOperacional(contexto);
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
