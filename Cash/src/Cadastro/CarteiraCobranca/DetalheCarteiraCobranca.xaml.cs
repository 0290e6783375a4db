/*
 * Opens one billing portfolio record in the shared DetalheBase frame, as a blank insert when no
 * item is passed and in view mode otherwise. It points the default view of the context's
 * cash_carteira_cobranca collection at the item and nests a GridDetalheCarteiraCobranca inside
 * DetalheBase. It then gives DetalheBase the context and view, and starts the chosen mode.
 */
using System.Windows;
using System.Windows.Controls;
using Titanium;
using System.Windows.Data;
using Titanium.Controles;

namespace Cash.Cadastro.CarteiraCobranca {
  public class DetalheCarteiraCobranca : UserControl {
    private readonly GridDetalheCarteiraCobranca detalhe;
    /// <summary>
    /// Static, so all instances share it and each new screen replaces it.
    /// </summary>
    public static BindingListCollectionView View;
    
    const string Titulo = "Carteira de Cobrança";
    private readonly DetalheBase detalheBase;

    public DetalheCarteiraCobranca(CashEntidades contexto, object ItemEdicao) {
      View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_carteira_cobranca);
      View.MoveCurrentTo(ItemEdicao);

      detalhe = new GridDetalheCarteiraCobranca(contexto);

      detalheBase = new DetalheBase();
      AddChild(detalheBase);
      detalheBase.GridDetalheDados.Children.Add(detalhe);

      Loaded += (c, e) => {
        if (detalheBase.EstaEditando) detalhe.PrimeiroCampo.Focus();
        else detalheBase.alterarButton.Focus();
      };

      detalheBase.Titulo = Titulo;
      detalheBase.inicializaBanco(contexto, View);

      if (ItemEdicao == null) {
        detalheBase.iniciaInsercao(null);
        detalhe.PrimeiroCampo.Focus();
      }
      else {
        detalheBase.iniciaVisualizacao(ItemEdicao);
        detalheBase.alterarButton.Focus();
      }

      // Chooses focus from whether an item was passed, not from DetalheBase's edit state as the
      // first handler does; both handlers run on Loaded.
      Loaded += (c, e) => {
        if (ItemEdicao == null) detalhe.PrimeiroCampo.Focus();
        else detalheBase.alterarButton.Focus();
      };
    }
  }
}
