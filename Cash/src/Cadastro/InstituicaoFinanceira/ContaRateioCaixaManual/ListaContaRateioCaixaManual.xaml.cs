/*
 * Lists the manual daily-cash apportionment accounts of one bank or cash box in a narrow ListaBase
 * grid and handles deleting them. The constructor stores the bank in a static field, which the
 * detail screen and grid read for the title and for new records, so opening this list is what
 * makes them usable. Titles and the single column header come from the bank's apportionment
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.InstituicaoFinanceira.ContaRateioCaixaManual {
  public class ListaContaRateioCaixaManual : UserControl, ILista {
    private string Titulo = "Contas para Rateio do Caixa Diário";

    public CashEntidades Contexto;
    /// <summary>
    /// Static and overwritten by every new list; DetalheContaRateioCaixaManual and
    /// GridDetalheContaRateioCaixaManual read whichever bank was set last.
    /// </summary>
    public static cash_banco_caixa CaixaBanco;
    public string TipoEntradaSaida;
    
    #region ILista

    public Enum PermissaoTela => Permissoes.Cash_Movimento_CaixaDiarioTL;

    public ListaBase ListaBaseTela { get; private set; } 

    public IEnumerable<object> Colecao {
      get {
        // Keeps rows of the current bank. "T" keeps every type; any other value keeps only rows
        // whose tipo_conta equals it, e.g. "E" keeps only rows with tipo_conta "E". Without Filtro
        // the rows are loaded now, otherwise filtered in memory on each enumeration.
        var consulta = Contexto.cash_caixa_diario_manual_conta_rateio.Where(p => p.codi_banco_caixa == CaixaBanco.codi_banco_caixa && (TipoEntradaSaida == "T" || p.tipo_conta == TipoEntradaSaida)).OrderBy(q => q.nome_conta);
        return Filtro == null ? consulta.ToList<object>() : ((IEnumerable<object>)consulta).Where(Filtro);
      }
    }

    public Func<object, bool> Filtro { get; set; }
    #endregion
    public ListaContaRateioCaixaManual(cash_banco_caixa caixaBanco, CashEntidades contexto, string tipoEntradaSaida = "T") {
      // A passed context is shared with the caller, so the deletion's SaveChanges also saves any
      // pending changes the caller made in it.
      Contexto = contexto ?? (new CashEntidades(Titanium.Login.ConexaoStringCash));
      CaixaBanco = caixaBanco;
      TipoEntradaSaida = tipoEntradaSaida;
      if (!string.IsNullOrEmpty(CaixaBanco.desc_rateio_entrada_caixa_manual))
        Titulo = CaixaBanco.desc_rateio_entrada_caixa_manual + " para Rateio do Caixa Diário";
      var cols = new List<DataGridColumn> {
        new ColunaTexto(CaixaBanco.desc_rateio_entrada_caixa_manual, new Binding("nome_conta"), 0.35)
      };

      ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, cols){
        TipoTelaDetalhe = typeof(DetalheContaRateioCaixaManual)
      };
      ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
      ListaBaseTela.Width = 400;
      AddChild(ListaBaseTela);
    }
    
    private void ListaBaseExcluiSelecionado(object sender, EventArgs e) {
      // An empty string allows deletion; any other text is the refusal reason and is shown
      // instead.
      var msgErroValidacao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
      if (msgErroValidacao != "") {
        MensagemAlerta.Exibe(msgErroValidacao, CorFundo.LARANJA);
      } else {
        if (!MensagemAlerta.ConfirmaExclusao("a Conta selecionada "))
          return;
        else {
          Contexto.cash_caixa_diario_manual_conta_rateio.DeleteObject((cash_caixa_diario_manual_conta_rateio)ListaBaseTela.ItemSelecionado);
          Contexto.SaveChanges();
          MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Conta excluída com sucesso", CorFundo.VERDE);
        }
      }
    }

    public bool AplicaPesquisa(object o) {
      // Case-insensitive substring match on nome_conta; a blank search matches every row.
      var pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
      var nomeConta = ((cash_caixa_diario_manual_conta_rateio)o).nome_conta.ToUpper();
      return (string.IsNullOrWhiteSpace(pesquisa) || (nomeConta.Contains(pesquisa)));
    }
  }
}
