/*
 * Lists forms of payment in a ListaBase grid that uses its own CashEntidades context. The columns
 * bind to entity fields, and some values are shown through converters. ListaBase opens
 * DetalheFormaPagamento for detail and RelatorioWindow for reports. Deleting asks
 * GerenciadorExclusao for blocking rules, then asks the user to confirm, then removes the entity
 * and saves. AplicaPesquisa matches search text against the description.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.FormaPagamento
{
    public sealed class ListaFormaPagamento: UserControl, ILista
    {
		private const string Titulo = "Formas de Pagamento";
		public CashEntidades Contexto;

		public System.Enum PermissaoTela => Permissoes.Cash_Cadastro_FormaPagamentoTL;
		public ListaBase ListaBaseTela { get; private set; }
		/// <summary>
		/// With no filter this returns a list loaded at once, ordered by code. With a filter, the
		/// ordered query goes through an in-memory Where with the Func, and that sequence re-reads
		/// the database each time it is enumerated.
		/// </summary>
		public IEnumerable<object> Colecao => Filtro == null
		                                          ? Contexto.cash_forma_pagamento.OrderBy(p => p.codi_forma_pagamento).ToList<object>()
		                                          : Contexto.cash_forma_pagamento.OrderBy(p => p.codi_forma_pagamento).Where<object>(Filtro);
		public Func<object, bool> Filtro { get; set; }

        public ListaFormaPagamento()
        {
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
	        // The last numbers are relative width fractions, and the optional alignment argument
	        // places the text.
	        var colunasGrid = new List<DataGridColumn>
	        {
		        new ColunaTexto
		        ("Código", new Binding("codi_forma_pagamento"), 0.07),
		        new ColunaTexto("Descrição", new Binding("desc_forma_pagamento"), 0.5),
				new ColunaTexto("Meio de Pagto.", new Binding("codi_modalidade_venda") {Converter = new ConversorMeioDePagamentoDescricao() }, 0.25),
				new ColunaTexto("Parcelas", new Binding("nume_parcelas"), 0.07, AlinhamentoColuna.CENTRO),
				new ColunaTexto("Cliente Padrão", new Binding("geral_relacionamento.nome_razao_social"), 0.4),
				new ColunaTexto("Padrão", new Binding("stat_forma_pagamento_padrao_venda") {Converter = new ConversorLogicoSimVazio()}, 0.1, AlinhamentoColuna.DIREITA),
				new ColunaTexto("Bx.Auto", new Binding("stat_baixa_automatica") {Converter = new ConversorLogicoSimVazio()}, 0.1, AlinhamentoColuna.DIREITA),
				new ColunaTexto("INATIVA", new Binding("stat_inativa") {Converter = new ConversorLogicoSimVazio()}, 0.1, AlinhamentoColuna.DIREITA)
	        };
	        // Colecao is read once here, so the collection ListaBase gets reflects the Filtro
	        // value at construction.
	        ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunasGrid)
	        {
				TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow),
		        TipoTelaDetalhe = typeof(DetalheFormaPagamento)
	        };
	        ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // Each registered rule returns "" when it has no objection, so an empty result means
            // deletion may proceed.
            var regras = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            if (regras != "")
            {
                MensagemAlerta.Exibe(regras, CorFundo.VERMELHO);
                return;
            }
            // Deletion and saving happen only after the user confirms. Both use ListaBase's
            // context, which is the one that loaded the selected entity.
            if (!MensagemAlerta.ConfirmaExclusao("a Forma de Pagamento selecionada "))
                return;
            ((CashEntidades) ListaBaseTela.Contexto).cash_forma_pagamento.DeleteObject((cash_forma_pagamento) ListaBaseTela.ItemSelecionado);
            ((ObjectContext) ListaBaseTela.Contexto).SaveChanges();
            MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso");
        }
        
        /// <summary>
        /// A null or empty search accepts every row. Otherwise, for text without accents, searching
        /// "cred" becomes "CRED", and it matches "Cartao de Credito" because that becomes "CARTAO
        /// DE CREDITO".
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;
            // The search text and the description are both upper-cased.
            var textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa).ToUpper();
            var formaPagamento = (cash_forma_pagamento) o;
            var descricao = TrataString.RemoveAcentos(formaPagamento.desc_forma_pagamento);
            return descricao.ToUpper().Contains(textoPesquisa);
        }
    }
}
