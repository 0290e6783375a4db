/*
 * Lists billing portfolios ordered by abbreviation in a ListaBase grid with its own CashEntidades
 * context, and handles deletion of the selected one. ListaBase gets the columns, the detail and
 * report screen types and the collection. Deletion asks GerenciadorExclusao first, then the user,
 * then saves at once. AplicaPesquisa matches free-text search against the description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Titanium;

using System.Windows.Data;
using Cash.Cadastro.CarteiraCobranca.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.CarteiraCobranca {
  public class ListaCarteiraCobranca : UserControl, ILista {

    const string Titulo = "Carteiras de Cobrança";
    public CashEntidades Contexto;

    #region ILista

    public Enum PermissaoTela => Permissoes.Cash_Cadastro_CarteiraCobrancaTL;

    public ListaBase ListaBaseTela { get; private set; }

    public IEnumerable<object> Colecao {
      get {
        var consulta = Contexto.cash_carteira_cobranca.OrderBy(p => p.abre_carteira_cobranca);
        // Without a filter the query runs now into a list; with one, rows are filtered in memory
        // each time the result is enumerated. In the constructor Filtro is still null, so
        // ListaBase receives a loaded list.
        return Filtro == null ? consulta.ToList<object>() : ((IEnumerable<object>)consulta).Where(Filtro);
      }
    }

    public Func<object, bool> Filtro { get; set; }
    #endregion
    public ListaCarteiraCobranca() {
      Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
      var cols = new List<DataGridColumn> {
        new ColunaTexto("Código", new Binding("abre_carteira_cobranca"), 0.15),
        new ColunaTexto("Carteira de Cobrança", new Binding("desc_carteira_cobranca"), 0.35),
        new ColunaTexto("C.de Custos EXCLUSIVO", new Binding("codi_centro_custo_exclusivo") {
          Converter = new ConversorCentroDeCustoCodigoNome()
        }, 0.25) };

      ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, cols) {
        TipoJanelaRelatorio = typeof(RelatorioWindow),
        TipoTelaDetalhe = typeof(DetalheCarteiraCobranca)
      };
      ListaBaseTela.AdicionaParametroPesquisa("Código", "abre_carteira_cobranca", "A");

      ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
      AddChild(ListaBaseTela);
    }

    private void ListaBaseExcluiSelecionado(object sender, EventArgs e) {
      // An empty string means deletion is allowed; any other text is the reason it is refused and
      // is shown instead.
      var msgErroValidacao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
      if (msgErroValidacao != "") {
        MensagemAlerta.Exibe(msgErroValidacao, CorFundo.LARANJA);
      } else {
        if (!MensagemAlerta.ConfirmaExclusao("a Carteira selecionada "))
          return;
        else {
          (ListaBaseTela.Contexto as CashEntidades).cash_carteira_cobranca.DeleteObject((cash_carteira_cobranca)ListaBaseTela.ItemSelecionado);
          // SaveChanges writes the deletion to the database right away, not on a later save.
          ListaBaseTela.Contexto.SaveChanges();
          MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.VERDE);
        }
      }
    }

    public bool AplicaPesquisa(object o) {
      // Case-insensitive substring match on the description; a blank search matches every row.
      // Example: "  simp " becomes "SIMP" and matches "Carteira Simples".
      var pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
      var carteira = ((cash_carteira_cobranca)o).desc_carteira_cobranca.ToUpper();
      return (string.IsNullOrWhiteSpace(pesquisa) || (carteira.Contains(pesquisa)));
    }

    public void AbrePesquisaComposta() { }
    
  }
}
