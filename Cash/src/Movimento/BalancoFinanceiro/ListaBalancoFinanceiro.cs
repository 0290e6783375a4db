/*
 * Shows, as a WPF list screen, the rows of cash_balanco_financeiro that belong to the
 * balance-control code held in
 * SelecaoFiltroBalancoFinanceiro.CodigoControleBalancoFinanceiroAtual, sorted by group, subgroup
 * and item. The constructor wraps a ListaBase with five columns and a composite selection window.
 * When that window succeeds, its filter is copied into Filtro, the list is reloaded and the header
 * title is rebuilt. Rows flagged tota_grupo are drawn as group totals. A "Fechamento" button,
 * added unless a company parameter equals "S", closes the current balance after checks and a
 * confirmation.
 */
using Titanium;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.ComponentModel;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Data.SqlClient;
using System.Windows.Documents;

namespace Cash.Movimento.BalancoFinanceiro
{
    public sealed class ListaBalancoFinanceiro : UserControl, ILista
    {
        private const string Titulo = "Balanço Financeiro";

        public static decimal TotalAtivo = 0;
        public static decimal TotalPassivo = 0;

        public CashEntidades Contexto;
        public ICollectionView View;

        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_BalancoFinanceiroTL; } }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // The control code is a static value read when the query runs, so a new selection
                // changes which balance appears on the next reload.
                var colecao = Contexto.cash_balanco_financeiro
                                .Where(p => p.codi_balanco_financeiro_controle == SelecaoFiltroBalancoFinanceiro.CodigoControleBalancoFinanceiroAtual)
                                .OrderBy(p => p.grup_conta)
                                .ThenBy(q => q.subg_conta)
                                .ThenBy(r => r.item_conta);

                // Filtro is a Func, not an Expression, so Where(Filtro) runs in memory over the
                // fetched ordered rows. Without a filter the rows are loaded into a list at once.
                if (this.Filtro == null) { var colecaoDefault = colecao.ToList(); return colecaoDefault; }
                else return colecao.Where(Filtro);
            }
        }

        /// <summary>
        /// Null means no extra filtering. It is set from the selection window's filter on success.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

        public ListaBalancoFinanceiro()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            var colunas = new List<DataGridColumn>
                                {
                                    new ColunaTexto("", new Binding("nome_conta_patrimonial"), 6),
                                    new ColunaTexto("Saldo Anterior R$", new Binding("sald_inicial_conta") {StringFormat = "{0:n2}"}, 2, AlinhamentoColuna.DIREITA),
                                    new ColunaTexto("", new Binding("sald_inicial_grupo") {StringFormat = "{0:n2}"}, 2, AlinhamentoColuna.DIREITA),
                                    new ColunaTexto("Saldo Final R$", new Binding("sald_final_conta") {StringFormat = "{0:n2}"}, 2, AlinhamentoColuna.DIREITA),
                                    new ColunaTexto("", new Binding("sald_final_grupo") {StringFormat = "{0:n2}"}, 2, AlinhamentoColuna.DIREITA)
                                };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
               JanelaPesquisaComposta = new SelecaoFiltroBalancoFinanceiro(), 
               AbrePrimeiroJanelaPesquisaComposta = true 
            };

            // The filter is copied before AtualizaLista so the reload uses it. The title is then
            // rebuilt because the selection may have changed the current control code.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (_, __) =>
            {
                this.Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista();
                exibeFiltrosAtivos();
            };

            // WPF recycles rows, so each branch sets foreground, background and weight. A reused
            // row would otherwise keep a total row's styling.
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null) return;
                var balanco = args.Row.DataContext as cash_balanco_financeiro;
                if (!(balanco != null && balanco.tota_grupo))
                {
                    args.Row.Foreground = System.Windows.Media.Brushes.Black;
                    args.Row.Background = System.Windows.Media.Brushes.White;
                    args.Row.FontWeight = FontWeights.Normal;
                    return;
                }

                args.Row.Foreground = System.Windows.Media.Brushes.Blue;
                args.Row.Background = System.Windows.Media.Brushes.LightGray;
                args.Row.FontWeight = FontWeights.DemiBold;
                // Total rows of type "P" turn red. Other total rows stay blue.
                if (balanco.tipo_ativo_passivo == "P") args.Row.Foreground = System.Windows.Media.Brushes.Red;
            };


            // The button is added for any parameter value other than "S", including an empty one.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) != "S")
                ListaBaseTela.AdicionaNovoBotaoOperacao("Fechamento", "Ctrl F", FechaBalancoButton_Click);

            ListaBaseTela.OcultaBotaoExcluir = true;
            ListaBaseTela.OcultaBotaoRelatorio = true;
            ListaBaseTela.OcultaBotaoIncluir = true;

            // Title index 0 is a fixed label. Index 1 starts empty and is filled by
            // exibeFiltrosAtivos.
            ListaBaseTela.AdicionaNovoTituloFiltro("Balanço Financeiro:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);

            AddChild(ListaBaseTela);
            // Builds the title for the code current at construction. If no control row matches,
            // the second title stays empty.
            exibeFiltrosAtivos();
        }

        /// <summary>
        /// Re-reads the control row and stops with a message if it is missing, already closed (a
        /// closing date that is neither null nor MinValue), or the user answers no. Otherwise it
        /// delegates the closing to GerenciadorBalancoFinanceiro with this screen's context,
        /// reloads the list and reports success.
        /// </summary>
        private void FechaBalancoButton_Click(object sender, RoutedEventArgs e)
        {

            var balancoFinanceiroControle = Contexto.cash_balanco_financeiro_controle.FirstOrDefault(p => p.codi_balanco_financeiro_controle == SelecaoFiltroBalancoFinanceiro.CodigoControleBalancoFinanceiroAtual);
            if(balancoFinanceiroControle == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Balanço não foi localizado no Banco de Dados.", CorFundo.VERMELHO);
                return;
            }

            if(!balancoFinanceiroControle.data_hora_fechamento.EstaNullOuMinValue())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Balanço Financeiro já está Fechado.", CorFundo.VERMELHO);
                return;
            }

            if(MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso mesmo fechar o Balanço Financeiro ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) 
                        == BotaoSelecao.NAO)
                     return;

            GerenciadorBalancoFinanceiro.FecharBalancoFinanceiro(this.Contexto, balancoFinanceiroControle.codi_balanco_financeiro_controle);

            ListaBaseTela.AtualizaLista();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Balanço Financeiro foi fechado com Sucesso.", CorFundo.VERDE);

        }


        /// <summary>
        /// Does nothing when no control row matches the current code.
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            var balancoFinanceiroControle = Contexto.cash_balanco_financeiro_controle.FirstOrDefault(p => p.codi_balanco_financeiro_controle == SelecaoFiltroBalancoFinanceiro.CodigoControleBalancoFinanceiroAtual);
            if (balancoFinanceiroControle == null)
            {
                return;
            }
            else
            {
                // For example, code 12 gives "12 - Abertura :<opening date> <user> - Fechamento
                // :". The closing date and user are appended only once the balance is closed.
                var tituloData = balancoFinanceiroControle.codi_balanco_financeiro_controle.ToString()
                                         + " - Abertura :" + balancoFinanceiroControle.data_hora_abertura.ToString() + " " + balancoFinanceiroControle.usua_abertura;
                tituloData += " - Fechamento :";
                if (!balancoFinanceiroControle.data_hora_fechamento.EstaNullOuMinValue()) tituloData += (balancoFinanceiroControle.data_hora_fechamento.ToString() + " " + balancoFinanceiroControle.usua_fechamento);

                ListaBaseTela.ObterTituloFiltro(1).Content = tituloData;
            }
        }

        /// <summary>
        /// A blank search text matches every row. Accents are removed from the search text and
        /// the account name, and the match ignores case.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa)) return true;

            var txt = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            var balanco = o as cash_balanco_financeiro;

            // Both sides are stripped of accents and uppercased, so "CAIXA" matches an account
            // named "Caixa Geral".
            return TrataString.RemoveAcentos(balanco.nome_conta_patrimonial).ToUpper().Contains(txt.ToUpper());
        }
    }
}
