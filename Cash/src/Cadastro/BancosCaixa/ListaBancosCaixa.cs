using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.BancosCaixa
{
    /// <summary>
    /// List of bank accounts and cash registers (cash_banco_caixa). Opened as a screen and as the
    /// search popup of the screens that choose an account (ComboBoxRetornoPesquisa/BancoCaixaItem).
    /// </summary>
    public class ListaBancosCaixa : UserControl, ILista
    {
        public CashEntidades Contexto;

        private const string Titulo = "Bancos e Contas de Caixa";
        public Enum PermissaoTela { get { return Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL; } }

        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao { get { return (Filtro == null ? (from p in Contexto.cash_banco_caixa orderby p.nume_codigo_reduzido select p).ToList() : (from p in Contexto.cash_banco_caixa orderby p.nume_codigo_reduzido select p).Where(Filtro)); } }
        public Func<object, bool> Filtro { get; set; }
        public bool AplicaPesquisa(object o) { return (ListaBaseTela.TextoPesquisa.Trim().ToUpper().Equals("") || (((cash_banco_caixa)o).nome_banco_caixa ?? "").ToUpper().Contains(ListaBaseTela.TextoPesquisa.Trim().ToUpper())); }
        public void AbrePesquisaComposta() { }

        public ListaBancosCaixa()
        {
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("nume_codigo_reduzido"), 0.1),
                new ColunaTexto("Nome", new Binding("nome_banco_caixa"), 0.4),
                new ColunaTexto("Tipo", new Binding("tipo_banco_caixa"), 0.05, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Agência", new Binding("nume_banco_agencia"), 0.15),
                new ColunaTexto("Conta Corrente", new Binding("nume_banco_conta_corrente"), 0.2),
            };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof(DetalheBancosCaixa),
            };

            ListaBaseTela.AdicionaParametroPesquisa("Nome", "nome_banco_caixa");
            ListaBaseTela.AdicionaParametroPesquisa("Código", "nume_codigo_reduzido", "A");
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Every rule registered with GerenciadorExclusao is checked first (card brands, payment
        /// methods, ... that point at the account); only if none objects is the user asked.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var item = (cash_banco_caixa)ListaBaseTela.ItemSelecionado;
            var mensagem = GerenciadorExclusao.SolicitarExclusao(item);

            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO);
                return;
            }

            if (MensagemAlerta.ConfirmaExclusao("a Conta selecionada "))
            {
                (ListaBaseTela.Contexto as CashEntidades).cash_banco_caixa.DeleteObject(item);
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Conta excluída com sucesso", CorFundo.VERDE);
            }
        }
    }
}
