using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.Financeiro.StatusCheque
{
    public class ListaStatusCheque : UserControl, ILista
    {
        private const string Titulo = "Status de Cheque";
        public CashEntidades Contexto;
        public Enum PermissaoTela { get { return Permissoes.Cash_Cadastro_StatusChequeTL; } }

        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Fonte de dados para as linhas do grid. Ordena pela abreviação.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                // Rows are sorted by abbreviation before any filter is applied, so the filtered
                // rows keep that order.
                var query = Contexto.cash_cheque_recebido_status.OrderBy(p => p.abre_cheque_status);
                // With no filter the query runs at once into a list. With a filter, Where takes a
                // Func rather than an expression, so the ordered table is read and then filtered
                // in memory each time the sequence is enumerated.
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }

        /// <summary>
        /// Expressão para o filtro executado na Lista. Será repassado para o ListaBase que irá executar o método.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

        /// <summary>
        /// construtor da janela, inicializa a coleção de fontes de dados para o grid e cria um objeto ListaBase contendo o controle de grid.
        /// </summary>
        public ListaStatusCheque()
        {
            // Each list owns its own context. ListaBase and the detail screen receive this
            // instance, so deletes and edits are saved through it.
            Contexto = new CashEntidades(Login.ConexaoStringCash); 
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Abreviação", new Binding("abre_cheque_status") { }, 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Status", new Binding("desc_cheque_status") { }, 0.5, AlinhamentoColuna.ESQUERDA)
            };

            // Colecao is read once here. ListaBase gets the sequence as it stands when it is
            // built.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) {TipoJanelaRelatorio = typeof (Relatorios.RelatorioWindow), TipoTelaDetalhe = typeof (DetalheStatusCheque)};
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Deletion runs in order: a dependency check, then user confirmation, then DeleteObject
        /// and SaveChanges. A non-empty message from GerenciadorExclusao blocks the delete before
        /// any confirmation is asked.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var item = (cash_cheque_recebido_status)ListaBaseTela.ItemSelecionado;
            string mensagemExclusao = GerenciadorExclusao.SolicitarExclusao(item);

            // Only the empty string means the delete may go ahead, so any text at all is shown as
            // a red alert and the handler stops.
            if (mensagemExclusao != "")
            {
                MensagemAlerta.Exibe(mensagemExclusao, CorFundo.VERMELHO);
                return;
            }

            if (MensagemAlerta.ConfirmaExclusao("o Status selecionado "))
            {
                ((CashEntidades)ListaBaseTela.Contexto).cash_cheque_recebido_status.DeleteObject((cash_cheque_recebido_status)ListaBaseTela.ItemSelecionado);
                // SaveChanges goes through the list's context, the same one that tracks the
                // deleted object.
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso");
            }
        }


        /// <summary>
        /// Verifica se o objeto repassado atende a expressão de pesquisa utilizada pelo usuário.
        /// </summary>
        /// <param name="o">Objetos do sistema que atenda o filtro da pesquisa informada pelo usuário</param>
        /// <returns>Retorna se o objeto mostra ser visível no grid de acordo com a expressão de pesquisa gerada pelo usuário</returns>
        public bool AplicaPesquisa(object o)
        {
            // The search text is trimmed and upper-cased, and so are the fields, so case does not
            // matter. For example, "ab" is searched as "AB" and matches "Ab" in the data.
            string texto = ListaBaseTela.TextoPesquisa.Trim().ToUpper();

            // Abbreviation and description are joined with no separator, so a search can match
            // across the boundary. For example, "DEV" + "OLVIDO" matches "VO".
            string concatFields = ((cash_cheque_recebido_status)o).abre_cheque_status +
                                ((cash_cheque_recebido_status)o).desc_cheque_status;

            // Blank search text shows every row.
            return string.IsNullOrWhiteSpace(texto) ||
                   (concatFields.ToUpper().Contains(texto));
        }

        public void AbrePesquisaComposta()
        {

        }
    }
}
