/*
 * Shows one receivable grouping in a DetalheBase form, either to insert a new one or to view an
 * existing one. The constructor builds a collection view over the grouping's own row, or over code
 * 0 for an insert, and hands it with the context to DetalheBase before starting insert or view
 * mode. Groupings whose status is not "A RECEBER" open without the edit button.
 */
using System.Linq;
using System.Windows;
using System.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberAgrupamentoSemNfe
{
    public class DetalheContasReceberAgrupamento : System.Windows.Controls.UserControl
    {
        private const string Titulo = "Agrupamento de Contas a Receber";
        public GridDetalheContasReceberAgrupamentoSemNfe detalhe;

        public static System.Windows.Data.BindingListCollectionView View;

        public Titanium.Controles.DetalheBase detalheBase;

        public DetalheContasReceberAgrupamento(CashEntidades contexto, object itemEdicao)
        {
            if (itemEdicao != null)
            {
                int codigoItemEdicao = (itemEdicao as cash_agrupamento_conta_receber).codi_agrupamento_conta_receber;
                // The view holds only the row with the edited item's code, so MoveCurrentTo can
                // position on it.
                View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(
                    contexto.cash_agrupamento_conta_receber.Where(p => p.codi_agrupamento_conta_receber == codigoItemEdicao));
                View.MoveCurrentTo(itemEdicao);
            }
            else
                View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(
                    contexto.cash_agrupamento_conta_receber.Where(p => p.codi_agrupamento_conta_receber == 0));

            detalhe = new GridDetalheContasReceberAgrupamentoSemNfe(contexto);

            detalheBase = new Titanium.Controles.DetalheBase();
            detalheBase.FechaAposInsercao = true;

            this.AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            // View must be assigned before this call, because DetalheBase is bound to it here.
            detalheBase.inicializaBanco(contexto, View);

            if (itemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
            }
            else
            {
                cash_agrupamento_conta_receber objetoEdicao = itemEdicao as cash_agrupamento_conta_receber;
                // The title gets the code with thousand separators, e.g. 1234 becomes "nº 1,234"
                // under an English culture.
                detalheBase.Titulo = Titulo + " nº " + string.Format("{0:n0}", objetoEdicao.codi_agrupamento_conta_receber);
                detalheBase.iniciaVisualizacao(itemEdicao);

                if (objetoEdicao.situ_conta != "A RECEBER")
                {
                    detalheBase.alterarButton.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
    }
}
