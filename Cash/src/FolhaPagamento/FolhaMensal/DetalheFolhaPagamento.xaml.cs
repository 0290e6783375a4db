/*
 * Opens the detail screen for one payroll entry. It builds a title from the period filter, points
 * the shared static View at the entry, places a GridDetalheFolhaPagamento inside a DetalheBase
 * frame, and starts insert or view mode. View must be assigned before the grid is built, because
 * the grid's constructor reads DetalheFolhaPagamento.View.
 */
using System.Data.Objects;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Cadastro.EventosFolhaPagamento;
using Cash.Utilitarios;
using Titanium.Controles;
using System;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal
{
    # region DetalheFolhaPagamento

    public class DetalheFolhaPagamento : UserControl
    {
        readonly GridDetalheFolhaPagamento detalhe;

        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        private String Titulo = "Movimento de Funcionário ";

        

        public DetalheFolhaPagamento(CashEntidades contexto, object ItemEdicao)
        {
            string periodo;

            // Year 1 is the year of default(DateTime), so an unset start date counts as no period
            // chosen.
            if (SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.Year == 1)
                periodo = "PERÍODO ABERTO";
            else
            {
                // Equal bounds give one uppercased month name in "MMMM/yyyy" form for the current
                // culture; different bounds give a "DE … A …" range.
                periodo = (SelecaoFiltroFolhaPagamento.PeriodoInicialAtual == SelecaoFiltroFolhaPagamento.PeriodoFinalAtual) ? SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.ToString("MMMM/yyyy").ToUpper() :
                "DE " + SelecaoFiltroFolhaPagamento.PeriodoInicialAtual.ToString("MMMM/yyyy").ToUpper() + " A " + SelecaoFiltroFolhaPagamento.PeriodoFinalAtual.ToString("MMMM/yyyy").ToUpper();
            }

            Titulo = Titulo + " - " + periodo;

            // Assigned here, before the grid is built, because GridDetalheFolhaPagamento copies
            // this static field in its constructor.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_folha_pagamento);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheFolhaPagamento(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null item starts insert mode. Otherwise the entry opens read-only.
            if (ItemEdicao == null) detalheBase.iniciaInsercao();
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                // Editing is hidden once the entry is tied to a payroll period record or has an
                // originating payable.
                if (!((ItemEdicao as cash_folha_pagamento).codi_folha_pagamento_periodo.EstaNuloOuZero()) || ((ItemEdicao as cash_folha_pagamento).cash_conta_pagar_origem != null)) detalheBase.alterarButton.Visibility = System.Windows.Visibility.Hidden;
            }
        }
    }
    # endregion DetalheFolhaPagamento
}
