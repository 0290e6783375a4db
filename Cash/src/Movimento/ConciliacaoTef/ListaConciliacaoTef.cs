/*
 * Shows TEF reconciliation entries in a ListaBase grid and reads an acquirer text file to total
 * the receipt amounts it lists. The constructor creates the shared entity context, the columns and
 * the grid. When a filter is chosen in SelecaoFiltroConciliacaoTef, it is stored in Filtro, which
 * Colecao applies, and the grid and active-filter labels are refreshed. AplicaPesquisa tests one
 * entry against the quick-search text according to the selected search parameter, and deletion
 * asks for confirmation before removing the entry from the context.
 */
using Cash.Utilitarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ConciliacaoTef
{
    public class ListaConciliacaoTef : UserControl, ILista
    {
        const String Titulo = "Conciliação de Recebimentos - TEF ";
        /// <summary>
        /// Static, so each new instance replaces the context seen by every instance and by Colecao.
        /// </summary>
        public static CashEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContasAReceberTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }  // Esta Variavel tem que ser obrigátoriamente do tipo PUBLIC
        public Func<object, bool> Filtro { get; set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // Loads every row into memory, newest data_lancamento first, so Filtro runs as an
                // in-memory predicate rather than in the database query.
                var listaAux = new List<cash_conciliacao_tef>(Contexto.cash_conciliacao_tef.OrderByDescending(p => p.data_lancamento));
                var colecaoAux = (Filtro != null) ? listaAux.Where(Filtro) : listaAux;

                return colecaoAux;
            }
        }

        public ListaConciliacaoTef()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Meio de Pagamento", new Binding("tipo_meio_pagamento") { Converter = new ConversorMeioDePagamentoDescricao() }, 0.5, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Lançto/Venda", new Binding("data_lancamento") { StringFormat = "{0:d}" }, 0.15, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Nº Venda", new Binding("codi_venda_parcela") { Converter = new ConversorParcelaNumeroVendaEmpresa() }, 0.15, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Recebimento", new Binding("data_recebimento") { StringFormat = "{0:d}" }, 0.15, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Valor Bruto R$", new Binding("valo_bruto") { StringFormat = "{0:n2}" }, 0.2, AlinhamentoColuna.DIREITA),
                new ColunaTexto("(-)Taxas R$", new Binding("valo_taxa") { StringFormat = "{0:n2}" }, 0.2, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Valor Líquido R$", new Binding("valo_recebido") { StringFormat = "{0:n2}" }, 0.2, AlinhamentoColuna.DIREITA)
            };

            var tela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoJanelaRelatorio = typeof(Cash.Movimento.ContasReceber.Relatorios.RelatorioWindowAsync),
                JanelaPesquisaComposta = new SelecaoFiltroConciliacaoTef(Contexto),
                AbrePrimeiroJanelaPesquisaComposta = true
            };

            ListaBaseTela = tela;

            // Runs each time the composite search window succeeds: Filtro is taken first so that
            // AtualizaLista sees the new predicate, and then the labels are updated.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
                atualizaTotaisRodape();
            };

            // Registers "Venda" as a quick-search parameter on data_lancamento.
            ListaBaseTela.AdicionaParametroPesquisa("Venda", "data_lancamento", "D");
            ListaBaseTela.AdicionaNovoTituloFiltro("Meio de Pagamento:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Venda:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);

            ListaBaseTela.AdicionaNovoBotaoOperacao("Processar Txt Adquirente", "Ctrl A", ProcessarTxtAdquirente_OnClick, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            this.AddChild(ListaBaseTela);
        }

        private void ProcessarTxtAdquirente_OnClick(object sender, RoutedEventArgs e)
        {
            // Stays empty unless SelecaoSucesso fires, so closing the dialog without choosing a
            // file leads to the error message at the end.
            var arquivoTxt = "";
            var selecao = new SelecaoTxtAdquirente();
            selecao.SelecaoSucesso += (c, n) =>
            {
                arquivoTxt = selecao.nomeArquivoTxt.Text;
            };
            selecao.ShowDialog();
            if (!String.IsNullOrEmpty(arquivoTxt) && File.Exists(arquivoTxt))
            {
                // pt-BR reads "1.234,56" as 1234.56, with a period for thousands and a comma for
                // decimals.
                var culture = new CultureInfo("pt-BR");
                StringBuilder valoresSemVenda =  new StringBuilder();
                decimal totalProcessado = 0;
                Int16 cont = 0;

                using (StreamReader arquivo = new StreamReader(arquivoTxt, System.Text.Encoding.UTF8, true))
                {
                    DateTime data = DateTime.MinValue;
                    DateTime hora;
                    string linha;
                    while ((linha = arquivo.ReadLine()) != null)
                    {
                        // Upper-cases the line and strips accents. It turns "-R$" into " R$" so
                        // the currency marker always becomes its own token, then splits on runs of
                        // spaces.
                        var colunas = TrataString.RemoveAcentos(linha.ToUpper()).Replace("-R$", " R$").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        // A line is considered only if its first token parses as a date or time.
                        // Headers and blank lines are skipped here.
                        if (colunas.Length < 2 || !DateTime.TryParse(colunas[0], out hora))
                            continue;

                        // When the second token is not a date, the first token is used as the date
                        // and the time is cleared.
                        if (!DateTime.TryParse(colunas[1], out data))
                        {
                            DateTime.TryParse(colunas[0], out data);
                            hora = DateTime.MinValue;
                        }

                        // Skips the line only when no date was obtained and the digits of the
                        // fourth token differ from the digits of the registered company's CNPJ.
                        if (GerenciadorObjetos.EstaNullOuMinValue(data) && TrataString.RemoveNaoNumeros(colunas[3]) != TrataString.RemoveNaoNumeros(Login.EmpresaRegistrada.nume_cnpj))
                            continue;

                        // Collects the index of every "R$" token. The token right after each
                        // marker is read as its amount.
                        var posicao = new List<int>();
                        for (int i = 0; i < colunas.Length; i++)
                            if (colunas[i] == "R$")
                                posicao.Add(i);

                        if (posicao.Count == 0)
                            continue;

                        // The first three markers are taken as gross, fee and net. For "R$ 100,00
                        // R$ 2,50 R$ 97,50", this gives 100.00, 2.50 and 97.50.
                        if (posicao.Count >= 3)
                        {
                            var valorBruto = colunas[posicao[0] + 1];
                            var valorTaxa = colunas[posicao[1] + 1];
                            var valorLiquido = colunas[posicao[2] + 1];

                            Decimal budget, amount, menu;
                            // All three amounts must parse for the line to count. If only the fee
                            // fails, the whole line is ignored.
                            var valores = Decimal.TryParse(valorBruto, NumberStyles.Currency, culture, out budget) && Decimal.TryParse(valorTaxa, NumberStyles.Currency, culture, out amount) && Decimal.TryParse(valorLiquido, NumberStyles.Currency, culture, out menu);

                            if (valores)
                            {
                                // Appends the gross amount as written in the file, and adds the
                                // parsed gross amount to the total.
                                valoresSemVenda.Append(valorBruto + ", ");
                                totalProcessado += budget;
                                cont++;
                            }
                        }
                    }

                }
                Contexto.SaveChanges();

                MensagemAlerta.Exibe("Valor Total Processado: R$" +totalProcessado+"\n\nValores RECEBIDOS sem localizar VENDA:\n"+valoresSemVenda, CorFundo.VERDE);
            }
            else
                MensagemAlerta.Exibe("Não foi possível ler o a arquivo:\n"+arquivoTxt, CorFundo.VERMELHO);
        }

        private void exibeFiltrosAtivos()
        {
            // Converts the current payment-method code into its description, using the same
            // converter as the grid column.
            var txtMeioPagamento = new ConversorMeioDePagamentoDescricao().Convert(SelecaoFiltroConciliacaoTef.MeioDePagamentoAtual, null, null, null);
            ListaBaseTela.ObterTituloFiltro(1).Content = txtMeioPagamento;
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroConciliacaoTef.DataInicialAtual.ToShortDateString();
            var txtDataInicial = ListaBaseTela.ObterTituloFiltro(3);
            // Shows a single date when the start and end dates are equal. Otherwise it shows
            // "start a end".
            txtDataInicial.Content += SelecaoFiltroConciliacaoTef.DataInicialAtual == SelecaoFiltroConciliacaoTef.DataFinalAtual ? "" : (" a " + SelecaoFiltroConciliacaoTef.DataFinalAtual.ToShortDateString());
        }

        public void atualizaTotaisRodape()
        {
           
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // Assumes an entry is selected and that it is a cash_conciliacao_tef.
            var item = ((cash_conciliacao_tef)ListaBaseTela.ItemSelecionado);
            if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso EXCLUIR o lançto nº " + item.codi_conciliacao_tef + " ?", CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                return;

            try
            {
                // DeleteObject only marks the entity as deleted in the context. The row leaves the
                // database when SaveChanges is next called on this context.
                Contexto.cash_conciliacao_tef.DeleteObject(item);
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Lançamento excluído com sucesso", CorFundo.VERDECLARO);
            }
            catch (Exception ex)
            {
                ExcecaoValrazo.mostrarMensagem("Não foi possível EXCLUIR o Lançamento.", null, ex);
            }
        }

        public bool AplicaPesquisa(object o)
        {
            // An empty search text matches every entry.
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa))
                return true;

            var texto = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            var item = o as cash_conciliacao_tef;

            var txtComparar = "";
            DateTime txtData = default(DateTime);
            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 0:
                    int numero;
                    // Text that is not a number leaves numero at 0, so the search switches to the
                    // launch date.
                    int.TryParse(texto, out numero);
                    // Prefixing "_" keeps the comparison on the date text. A non-zero number must
                    // equal the entry code exactly, so "42" matches only entry 42. This path
                    // assumes data_lancamento has a value.
                    if (numero == 0)
                        txtComparar = "_" + item.data_lancamento.Value.ToShortDateString();
                    else
                        return numero == item.codi_conciliacao_tef;
                    break;
                case 1:
                    // Only text longer than 7 characters is tried as a date. "5" stays a code
                    // search, matching codes such as 5, 15 and 150.
                    if (texto.Length > 7)
                        DateTime.TryParse(texto, out txtData);

                    if (GerenciadorObjetos.EstaNullOuMinValue(txtData))
                        txtComparar = item.codi_conciliacao_tef.ToString();
                    else
                        return txtData == item.data_lancamento;
                    break;
            }

            // For any other parameter index, txtComparar stays empty and the non-empty search text
            // is never contained in it, so the entry does not match.
            return txtComparar.Contains(texto);
        }
    }
}
