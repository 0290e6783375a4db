using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.EventosFolhaPagamento
{
    /// <summary>
    /// Lista dos eventos (proventos e descontos) da folha de pagamento; as telas da folha a abrem como pesquisa.
    /// </summary>
    public class ListaEventosFolhaPagamento : UserControl, ILista
    {
        public CashEntidades Contexto;

        private const string Titulo = "Eventos - Proventos e Descontos";
        public Enum PermissaoTela { get { return Titanium.Permissoes.Titanium_Cadastro_EventosFolhaDePagamentoTL; } }

        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao { get { return (Filtro == null ? (from p in Contexto.cash_evento_folha_pagamento orderby p.nume_evento select p).ToList() : (from p in Contexto.cash_evento_folha_pagamento orderby p.nume_evento select p).Where(Filtro)); } }
        public Func<object, bool> Filtro { get; set; }
        public bool AplicaPesquisa(object o) { return (ListaBaseTela.TextoPesquisa.Trim().ToUpper().Equals("") || ((cash_evento_folha_pagamento)o).nome_evento.ToUpper().Contains(ListaBaseTela.TextoPesquisa.Trim().ToUpper())); }
        public void AbrePesquisaComposta() { }

        public ListaEventosFolhaPagamento()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Número", new Binding("nume_evento"), 0.1, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Nome", new Binding("nome_evento"), 0.5),
                new ColunaTexto("Tipo (P/D)", new Binding("tipo_provento_desconto"), 0.1, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Valor Fixo", new Binding("valo_fixo") { StringFormat = "{0:n2}" }, 0.15, AlinhamentoColuna.DIREITA),
                new ColunaTexto("% Salário Base", new Binding("perc_salario_base") { StringFormat = "{0:n2}" }, 0.15, AlinhamentoColuna.DIREITA),
            };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof(DetalheEventosFolhaPagamento),
            };

            ListaBaseTela.AdicionaParametroPesquisa("Nome", "nome_evento");
            ListaBaseTela.AdicionaParametroPesquisa("Número", "nume_evento", "A");
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var item = (cash_evento_folha_pagamento)ListaBaseTela.ItemSelecionado;
            var mensagem = GerenciadorExclusao.SolicitarExclusao(item);

            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO);
                return;
            }

            if (MensagemAlerta.ConfirmaExclusao("o Evento selecionado "))
            {
                Contexto.cash_evento_folha_pagamento.DeleteObject(item);
                Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Evento excluído com sucesso", CorFundo.VERDE);
            }
        }
    }
}
