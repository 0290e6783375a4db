/*
 * Lists financial institutions through a ListaBase. The constructor opens its own context and
 * defines four columns. It passes the name-ordered collection to the ListaBase and sets
 * DetalheInstituicaoFinanceira as the detail screen type. Deleting first asks GerenciadorExclusao,
 * then the user, then deletes the row and saves on the list's context. AplicaPesquisa matches rows
 * by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium;

namespace Cash.Cadastro.InstituicaoFinanceira
{
    public class ListaInstituicaoFinanceira : UserControl, ILista
    {
        public System.Enum PermissaoTela => Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL;

        private const string Titulo = "Instituições Financeiras,Bancos, Fintechs, Adquirentes de Cartão";
        public CashEntidades Contexto;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // When Filtro is set, Where runs in memory over the ordered query and is
                // re-evaluated on each enumeration; without a filter, ToList fetches a snapshot.
                var lista = Contexto.cash_instituicao_financeira.OrderBy(p => p.nome_instituicao_financeira);

                if (Filtro == null)
                    return lista.ToList<object>();

                return lista.Where<object>(Filtro);
            }
        }

        public System.Func<object, bool> Filtro { get; set; }

        public ListaInstituicaoFinanceira()
        {
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);

            var listaColunas = new List<DataGridColumn>()
            {
                new ColunaTexto("Nome", new Binding(nameof(cash_instituicao_financeira.nome_instituicao_financeira)), 0.30),
                new ColunaTexto("Razão Social", new Binding(nameof(cash_instituicao_financeira.nome_razao_social)), 0.30),
                new ColunaTexto("CNPJ", new Binding(nameof(cash_instituicao_financeira.nume_cnpj)), 0.15),
                new ColunaTexto("Prioridade", new Binding(nameof(cash_instituicao_financeira.indi_prioridade)), 0.05, AlinhamentoColuna.DIREITA),
            };

            // Colecao is read here while Filtro is still null, so the ListaBase receives the full
            // ordered list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, listaColunas) { TipoTelaDetalhe = typeof(DetalheInstituicaoFinanceira) };
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            this.AddChild(ListaBaseTela);
        }

        void ListaBaseExcluiSelecionado(object sender, System.EventArgs e)
        {
            var instFinanceira = (cash_instituicao_financeira)ListaBaseTela.ItemSelecionado;
            // A non-empty message means the institution cannot be deleted: it is shown in orange
            // and nothing changes.
            string msg = GerenciadorExclusao.SolicitarExclusao(instFinanceira);

            if (msg != "")
            {
                MensagemAlerta.Exibe(msg, CorFundo.LARANJA);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("a Instituição Financeira selecionada "))
                return;

            ((CashEntidades)ListaBaseTela.Contexto).cash_instituicao_financeira.DeleteObject((cash_instituicao_financeira)ListaBaseTela.ItemSelecionado);

            // SaveChanges on the list's own context writes the deletion to the database.
            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Instituição Financeira excluída com sucesso", CorFundo.VERDE);
        }

        public bool AplicaPesquisa(object o)
        {
            // The search text and the name are both upper-cased; empty or blank text matches
            // every row.
            string pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            string nome = ((cash_instituicao_financeira)o).nome_instituicao_financeira;
            return (string.IsNullOrWhiteSpace(pesquisa) || nome.ToUpper().Contains(pesquisa));
        }
    }
}
