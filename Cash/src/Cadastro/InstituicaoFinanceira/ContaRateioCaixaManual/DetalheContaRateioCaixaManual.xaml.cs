/*
 * Opens one manual daily-cash apportionment account in DetalheBase: insert mode when no item is
 * passed, view mode otherwise. It uses the same view and grid wiring as the billing portfolio
 * detail screen but sets no focus.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;

namespace Cash.Cadastro.InstituicaoFinanceira.ContaRateioCaixaManual {
  public class DetalheContaRateioCaixaManual : UserControl {
    readonly GridDetalheContaRateioCaixaManual detalhe;
    public static BindingListCollectionView View;
    
    private readonly DetalheBase detalheBase;
    private string Titulo = "Conta de Rateio do Caixa Diário";

    public DetalheContaRateioCaixaManual(CashEntidades contexto, object ItemEdicao){
      // Reads the static CaixaBanco, so ListaContaRateioCaixaManual must have been built first; an
      // empty description keeps the default title.
      if (!string.IsNullOrEmpty(ListaContaRateioCaixaManual.CaixaBanco.desc_rateio_entrada_caixa_manual))
        Titulo = ListaContaRateioCaixaManual.CaixaBanco.desc_rateio_entrada_caixa_manual;
      
      View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_caixa_diario_manual_conta_rateio);
      View.MoveCurrentTo(ItemEdicao);

      detalhe = new GridDetalheContaRateioCaixaManual(contexto);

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
