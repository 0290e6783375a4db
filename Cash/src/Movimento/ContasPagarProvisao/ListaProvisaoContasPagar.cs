/*
 * Lists the payable provisions of the logged-in company and wires them into a generic ListaBase
 * screen. The constructor opens its own CashEntidades context and derives a date range from the
 * records' emission dates. It publishes that range to PesquisaComposta and the static fields, then
 * defines the grid columns. It registers the detail screen type, the delete handler, the search
 * parameters and an extra print button on the ListaBase. AplicaPesquisa matches the search text
 * against a composed string whose parts depend on the selected search parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

using Cash.Utilitarios;
using System.Collections;
using System.Windows.Controls.Primitives;
using System.Data.Objects;
using System.Drawing;

namespace Cash.Movimento.ContasPagarProvisao
{
    public class ListaProvisaoContasPagar : UserControl, ILista
    {
        #region CONSTANTES
        private const string Titulo = "Provisão de Contas a Pagar";
        #endregion

        #region VARIÁVEIS

        /// <summary>
        /// Static, so they are shared by every list instance and overwritten by each construction.
        /// </summary>
        public static DateTime VctoInicialAtual;
        public static DateTime VctoFinalAtual;

        #endregion

        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_ProvisaoDeContasAPagarTL; } }
        public ListaBase ListaBaseTela { get; private set; }

        public CashEntidades Contexto;

        /// <summary>
        /// Each read runs the query again. With no Filtro the result is materialised with ToList.
        /// Otherwise the Func is applied through Enumerable.Where, so the ordered rows are filtered
        /// in memory, lazily, on every enumeration.
        /// </summary>
        public IEnumerable<object> Colecao { get { return (Filtro == null) ? Contexto.cash_conta_pagar_provisao.Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa).OrderByDescending(p => p.codi_conta_pagar_provisao).ToList() : Contexto.cash_conta_pagar_provisao.Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa).OrderByDescending(p => p.codi_conta_pagar_provisao).Where(Filtro); } }

        public Func<object, bool> Filtro { get; set; }


        public ListaProvisaoContasPagar()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            VctoFinalAtual = DateTime.Today;
            // The range spans the earliest to the latest emission date. For example, emissions on
            // 05/03 and 20/07 give 05/03 to 20/07. With no records, both ends fall on 1 January of
            // the current year. Colecao is read again for each call, so the query runs once per
            // read.
            VctoInicialAtual = Colecao.Any() ? Colecao.Cast<cash_conta_pagar_provisao>().Min(p => p.data_emissao).Value : new DateTime(DateTime.Today.Year, 1, 1);
            VctoFinalAtual = Colecao.Any() ? Colecao.Cast<cash_conta_pagar_provisao>().Max(p => p.data_emissao).Value : new DateTime(DateTime.Today.Year, 1, 1);

            // Copied into PesquisaComposta so the period title added below shows the same range.
            PesquisaComposta.DataInicialAtual = VctoInicialAtual;
            PesquisaComposta.DataFinalAtual = VctoFinalAtual;

            // Lista de Colunas
            List<DataGridColumn> colunasLista = new List<DataGridColumn>
            {
                new ColunaTexto(" Nº Lançto ", new Binding(@"codi_conta_pagar_provisao"), 0.10, AlinhamentoColuna.DIREITA),
                new ColunaComposta("  Emissão  ", @"data_emissao", 0.12,AlinhamentoColuna.ESQUERDA)
                {
                    BindingTexto = new Binding(@"data_emissao") { StringFormat = "{0:d}" }
                },
                new ColunaTexto(" Favorecido ", new Binding(@"nome_favorecido"), 0.35, AlinhamentoColuna.CENTRO),
                new ColunaTexto(" Nº Documento ", new Binding(@"nume_documento"), 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto(" Carteira ", new Binding(@"codi_carteira_cobranca"){Converter = new ConversorCarteiraCobrancaNome()}, 0.20, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Parcelas", new Binding(@"qtde_parcela"), 0.05, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto(" 1º Vencto ", new Binding(@"data_primeiro_vencimento") { StringFormat = "{0:d}" }, 0.12, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto(" Valor TOTAL ", new Binding(@"valo_total") { StringFormat = "{0:n}" }, 0.12, AlinhamentoColuna.DIREITA),
            };

            // Criação da Tela de Lista
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunasLista);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheProvisaoContasPagar);
            ListaBaseTela.TipoJanelaRelatorio = typeof(RelatorioWindow);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            ListaBaseTela.OcultaBotaoRelatorio = true;

            // AplicaPesquisa's switch treats combo index 0 as the entry number and index 2 as the
            // emission date, which matches the order of these calls. Reordering them changes which
            // search gets the special handling.
            ListaBaseTela.AdicionaParametroPesquisa("Lançamento nº", @"codi_conta_pagar_provisao");
            ListaBaseTela.AdicionaParametroPesquisa("Documento nº", @"nume_documento");
            ListaBaseTela.AdicionaParametroPesquisa("Data de Emissão", @"data_emissao");
            ListaBaseTela.AdicionaParametroPesquisa("Favorecido", @"nome_favorecido");

            ListaBaseTela.AdicionaNovoTituloFiltro("SITUAÇÃO: TODAS");
            //Adiciona um Label titulo para identificar qual o filtro de pesquisa
            ListaBaseTela.AdicionaNovoTituloFiltro($"PERÍODO: {PesquisaComposta.DataInicialAtual.ToString("dd/MM/yyyy")} a {PesquisaComposta.DataFinalAtual.ToString("dd/MM/yyyy")}");
            ListaBaseTela.AdicionaNovoBotaoOperacao("Imprime APs", "CTRL A", APButton_Click, ListaBase.AlinhamentoBotao.ESQUERDA);
            this.AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Prints an AP for each installment of the selected provision. Each one goes to the
        /// printer named by a fresh PrinterSettings, which is the system default printer. With
        /// nothing selected, it only shows a warning to the user.
        /// </summary>
        private void APButton_Click(object sender, RoutedEventArgs e)
        {
            cash_conta_pagar_provisao provisaoSelecionada = ListaBaseTela.GridPesquisa.SelectedItem as cash_conta_pagar_provisao;
            if (provisaoSelecionada == null )
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione a Conta a Pagar para gerar a AP.", CorFundo.LARANJA);
                return;
            }
            foreach (Cash.cash_conta_pagar p in provisaoSelecionada.cash_conta_pagar)
            {
                Cash.Movimento.ContasPagar.GridDetalheContasPagar.ImprimeAP(p, new System.Drawing.Printing.PrinterSettings().PrinterName);
            }
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // A direct cast of a null selection yields null, so the check below handles the empty
            // case.
            cash_conta_pagar_provisao provisaoSelecionado = (cash_conta_pagar_provisao)ListaBaseTela.GridPesquisa.SelectedItem;

            if (provisaoSelecionado == null) return;

            if (!MensagemAlerta.ConfirmaExclusao(@"a Provisão de  Contas a Pagar selecionada "))
                return;

            // Deletion is refused if any installment has a settled amount above zero. Those
            // payments must be reversed first.
            if (provisaoSelecionado.cash_conta_pagar.Any(p=> p.valo_liquidado > 0))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", JÁ EXISTE PARCELA PAGA TOTAL ou PARCIALMENTE. É necessário estornar seus pagamentos antes de excluí-la.", CorFundo.LARANJA);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
            }
            else
            {
                foreach (var item in provisaoSelecionado.cash_conta_pagar)
                {
                    // Only the first payroll record linked to each installment is marked for
                    // deletion.
                    if (item.cash_folha_pagamento.Any())
                    {
                        var folhaExcluir = item.cash_folha_pagamento.First();
                        Contexto.cash_folha_pagamento.DeleteObject(folhaExcluir);
                    }
                }

                Contexto.cash_conta_pagar_provisao.DeleteObject(provisaoSelecionado);
                // Commits the payroll deletions and the provision deletion together in one save.
                Contexto.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true for every row when the search text is blank. Otherwise it builds
        /// "favorecido_documento_observação", adjusts it by parameter and appends "_" plus the
        /// total. It then tests for the accent-stripped text with a case-sensitive Contains. For
        /// example, with parameter 0 and text "125", row 125 with total 300,00 becomes "125_300,00"
        /// and matches. Rows 1250 or totals containing "125" also match.
        /// </summary>
        public bool AplicaPesquisa(Object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa)) return true;
            cash_conta_pagar_provisao provisao = o as cash_conta_pagar_provisao;

            String TextoPesquisa = ListaBaseTela.TextoPesquisa.RemoveAcentos();
            var conteudoString = provisao.nome_favorecido + "_" + provisao.nume_documento + "_" + provisao.obse_documento;

            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 0:
                    {
                        double cod;
                        // A failed parse leaves cod at 0, so non-numeric text keeps the composed
                        // favorecido/documento string instead of the code.
                        double.TryParse(TextoPesquisa, out cod);
                        if (cod > 0)
                            conteudoString = provisao.codi_conta_pagar_provisao.ToString();
                    }
                    break;
                case 2:
                    conteudoString += "_" + provisao.data_emissao.Value.ToShortDateString();
                    break;
                default:
                    break;
            }
            conteudoString += "_" + provisao.valo_total.ToString();
            return conteudoString.RemoveAcentos().Contains(TextoPesquisa);
        }
    }
}
