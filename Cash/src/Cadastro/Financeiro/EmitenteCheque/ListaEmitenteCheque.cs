using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.Financeiro.EmitenteCheque
{
    public class ListaEmitenteCheque : UserControl, ILista
    {
        private const string Titulo = "Emitentes de Cheque";
        public CashEntidades Contexto;
        public Enum PermissaoTela { get { return Permissoes.Cash_Cadastro_EmitenteChequeTL; } }

        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Fonte de dados para as linhas do grid. Ordena pelo nome.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                // Sorted by name before any filter, so the filtered rows keep that order.
                var query = Contexto.cash_cheque_proprio_emitente.OrderBy(p => p.nome_emitente);
                // With no filter the query runs into a list. A Func filter is applied in memory
                // over the whole ordered table.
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
        public ListaEmitenteCheque()
        {
            // This context is shared with ListaBase and the detail screen. Deletes are saved
            // through it.
            Contexto = new CashEntidades(Login.ConexaoStringCash); 
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Emitente", new Binding("nome_emitente") { }, 1, AlinhamentoColuna.ESQUERDA),                
            };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { 
                TipoJanelaRelatorio = typeof (Relatorios.RelatorioWindow),
                TipoTelaDetalhe = typeof (DetalheEmitenteCheque) };
            
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// The dependency check comes first, and any non-empty message blocks the delete. Only
        /// after the user confirms is the entity deleted and saved.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var item = (cash_cheque_proprio_emitente)ListaBaseTela.ItemSelecionado;
            string mensagemExclusao = GerenciadorExclusao.SolicitarExclusao(item);

            if (mensagemExclusao != "")
            {
                MensagemAlerta.Exibe(mensagemExclusao, CorFundo.VERMELHO);
                return;
            }

            if (MensagemAlerta.ConfirmaExclusao("o Emitente selecionado "))
            {
                ((CashEntidades)ListaBaseTela.Contexto).cash_cheque_proprio_emitente.DeleteObject((cash_cheque_proprio_emitente)ListaBaseTela.ItemSelecionado);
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
            // The search text and the name are both upper-cased. Blank text shows every row.
            string texto = ListaBaseTela.TextoPesquisa.Trim().ToUpper();

            // Only the name is searched. A null name would throw on Contains when the search text
            // is not blank.
            string concatFields = ((cash_cheque_proprio_emitente)o).nome_emitente;

            return string.IsNullOrWhiteSpace(texto) ||
                   (concatFields.ToUpper().Contains(texto));
        }

        public void AbrePesquisaComposta()
        {

        }

    }
}
