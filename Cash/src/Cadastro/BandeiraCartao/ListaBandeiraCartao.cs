/*
 * Shows the card brands in a grid and handles their deletion. The constructor builds one entity
 * context, passes it with the brand collection and the column layout to ListaBase, and registers
 * the search fields and the delete handler. ListaBase calls back into AplicaPesquisa and Colecao
 * for filtering. Deleting asks GerenciadorExclusao for objections first, and only an empty answer
 * followed by user confirmation removes the row and saves.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.BandeiraCartao
{
    public class ListaBandeiraCartao : UserControl, ILista
    {
        /// <summary>
        /// Single context shared by Colecao, the ListaBase grid and the delete handler, so a
        /// deletion and its save go through the same tracked objects the grid shows.
        /// </summary>
        public CashEntidades Contexto;

        private const string Titulo = "Bandeiras de Cartão"; 
        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_BandeiraCartaoTL; } }

        public ListaBase ListaBaseTela { get; private set; }
        /// <summary>
        /// Without a filter this runs the name-ordered query and materializes a list. With a
        /// filter, Filtro is a plain Func rather than an expression, so Where runs in memory over
        /// every loaded brand and the result stays lazy.
        /// </summary>
        public IEnumerable<object> Colecao { get { return (Filtro == null ? (from p in Contexto.cash_bandeira_cartao orderby p.nome_bandeira_cartao select p).ToList() : (from p in Contexto.cash_bandeira_cartao orderby p.nome_bandeira_cartao select p).Where(Filtro)); } }
        public Func<object, bool> Filtro { get; set; }
        /// <summary>
        /// The search text is trimmed and upper-cased before matching. Blank text matches every
        /// brand. Otherwise the upper-cased brand name must contain that upper-cased text.
        /// </summary>
        public bool AplicaPesquisa(object o) { return (ListaBaseTela.TextoPesquisa.Trim().ToUpper().Equals("") || ((cash_bandeira_cartao)o).nome_bandeira_cartao.ToUpper().Contains(ListaBaseTela.TextoPesquisa.Trim().ToUpper())); }
        public void AbrePesquisaComposta() { }

        public ListaBandeiraCartao()
        {
            // Must be created before Colecao is read below, since Colecao queries this context.
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("codi_bandeira_cartao"), 0.1),
                new ColunaTexto("Nome", new Binding("nome_bandeira_cartao"), 0.3),
                new ColunaTexto("CNPJ", new Binding("nume_cnpj"), 0.15),
                new ColunaTexto("Dias de prazo para débito", new Binding("dias_prazo_debito"), 0.2, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Dias de prazo para crédito", new Binding("dias_prazo_credito"), 0.2, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Taxa de Débito", new Binding("taxa_debito"), 0.2, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Taxa de Crédito", new Binding("taxa_credito"), 0.2, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Prioridade", new Binding("indi_prioridade"), 0.05, AlinhamentoColuna.CENTRO),
            };

            // Colecao is read here while Filtro is still null, so ListaBase receives the fully
            // loaded, name-sorted list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof (DetalheBandeiraCartao),
            };

            ListaBaseTela.AdicionaParametroPesquisa("Nome", "nome_bandeira_cartao");
            ListaBaseTela.AdicionaParametroPesquisa("Código", "codi_bandeira_cartao", "A");
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var item = (cash_bandeira_cartao)ListaBaseTela.ItemSelecionado;
            // An empty string means no objection. Any other text is the reason the brand cannot be
            // removed.
            var mensagem = GerenciadorExclusao.SolicitarExclusao(item);

            // With an objection, the text is shown on a red background and nothing is deleted or
            // saved.
            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO);
                return;
            }

            if (MensagemAlerta.ConfirmaExclusao("a Bandeira selecionada "))
            {
                (ListaBaseTela.Contexto as CashEntidades).cash_bandeira_cartao.DeleteObject((cash_bandeira_cartao)ListaBaseTela.ItemSelecionado);
                // DeleteObject only marks the entity; the row is removed from the database when
                // this call saves.
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Bandeira excluída com sucesso", CorFundo.VERDE);
            }
        }
    }
}
