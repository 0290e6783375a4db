/*
 * Lists a company's accounts receivable in a ListaBase grid and adds a filter window, text search,
 * row marking, deletion and footer totals. The constructor builds the columns, some of them
 * depending on company parameters, and wires up the buttons and events. It then gives Colecao to
 * ListaBase, and Colecao yields nothing until the filter window reports success and sets Filtro.
 * After each successful filter, the list is refreshed, the active filter labels are filled in and
 * the footer totals are recomputed from the grid rows. Queries, mark toggles and deletions all go
 * through the one CashEntidades context created in the constructor.
 */
using Cash.Movimento.ContasReceberBoleto;
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Movimento.ContasReceber.Relatorios;
using Cash.Movimento.Reprocessamento;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using Parametros = Cash.Parametros;
using System.Windows.Input;
using Brushes = System.Windows.Media.Brushes;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    /// Implements ILista, giving ListaBase its permission, collection and search predicate, and
    /// hosts the ListaBase as its only child.
    /// </summary>
    public class ListaContasReceber : UserControl, ILista
    {
        /// <summary>
        /// Static, so every instance reads the same value on its next Colecao query. With "CAR",
        /// only entries that have a cash_bandeira_cartao qualify; with "COB", only entries without
        /// one. Any other value matches no entry.
        /// </summary>
        public static string TipoContaReceber = "COB";
        private const string Titulo = "Contas a Receber";
        public CashEntidades Contexto;
        /// <summary>
        /// The permission ListaBase is given for this screen.
        /// </summary>
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContasAReceberTL; }
        }
        public ListaBase ListaBaseTela { get; private set; }
        /// <summary>
        /// The filter window's delegate is stored here, but Colecao only tests it for null. The
        /// query conditions come from the static members of SelecaoFiltroContasReceber.
        /// </summary>
        public Func<object,bool>  Filtro { get; set; }

        /// <summary>
        /// Runs a fresh query on every read, sorted by due date and then by entry code, so the same
        /// date keeps a stable order.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                var lista = new List<cash_conta_receber>();
                // Before the filter window has succeeded, Filtro is null and an empty list is
                // returned, so the grid starts empty.
                if (Filtro != null)
                {
                    // The lost-entry test appears twice. The outer copy applies it to every
                    // situation, so with ContaPerdidaSimAtual false a lost entry is hidden even
                    // under "TODAS". Under "VENCIDAS", an entry with 50 open and due yesterday is
                    // listed, while the same entry with 0 open is not. A ClienteAtual of 0 means
                    // any client.
                    lista = new List<cash_conta_receber>(Contexto.cash_conta_receber
                        .Where(p => ((TipoContaReceber == "CAR" && p.cash_bandeira_cartao != null) ||
                                     (TipoContaReceber == "COB" && p.cash_bandeira_cartao == null))
                                    && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa
                                    && p.data_vencimento >= SelecaoFiltroContasReceber.DataInicialAtual
                                    && p.data_vencimento <= SelecaoFiltroContasReceber.DataFinalAtual
                                    && (SelecaoFiltroContasReceber.SituacaoAtual == "TODAS"
                                        || (SelecaoFiltroContasReceber.SituacaoAtual == "RECEBIDAS" && p.valo_aberto == 0)
                                        || (SelecaoFiltroContasReceber.SituacaoAtual == "A RECEBER" && p.valo_aberto > 0 &&
                                            (SelecaoFiltroContasReceber.ContaPerdidaSimAtual || !p.stat_perdida))
                                        || (SelecaoFiltroContasReceber.SituacaoAtual == "VENCIDAS" && p.valo_aberto > 0 &&
                                            p.data_vencimento < DateTime.Today))
                                    && (SelecaoFiltroContasReceber.ContaPerdidaSimAtual || !p.stat_perdida)
                                    && (SelecaoFiltroContasReceber.ClienteAtual == 0 ||
                                        p.codi_relacionamento == SelecaoFiltroContasReceber.ClienteAtual))
                        .OrderBy(p => p.data_vencimento)
                        .ThenBy(p => p.codi_conta_receber));
                }
                // Materialized into a List, so later reads of the result do not run the query
                // again.
                return lista;
            }
        }

        /// <summary>
        /// The column layout and the set of buttons depend on company and system parameters read
        /// once here. A parameter changed later takes effect only on a new screen.
        /// </summary>
        public ListaContasReceber()
        {
            // Each screen has its own context, the one its ListaBase, filter window and dialogs
            // use, so a second screen opened meanwhile does not take the first one's place.
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            // The widths look like fractions of the grid width. Columns appear in the order they
            // are added, so the optional ones fall between fixed ones.
            var Colunas = new List<DataGridColumn>
            {
                new ColunaTexto("NºLançto", new Binding("codi_conta_receber"), 0.1, AlinhamentoColuna.DIREITA),
                new ColunaTexto("  Emissão  ", new Binding("data_emissao") { StringFormat = "{0:d}" }, 0.15),
                new ColunaTexto("Cliente", new Binding("geral_relacionamento.nome_razao_social"), 0.3, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("NºDocumento", new Binding("nume_documento"), 0.15)
            };
            var exibeNotaFiscal = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                Parametros.E_EXIBIR_NUMERO_DA_NOTA_FISCAL_NA_LISTA_E_RELATORIOS_DE_CONTAS_A_RECEBER_SN);
            // Only the exact value "S" turns the column on. Any other value or a blank leaves it
            // out.
            if (exibeNotaFiscal == "S")
            {
                Colunas.Add(new ColunaTexto("Nº NF", new Binding("nume_nfe"), 0.1));
            }
            Colunas.Add(new ColunaTexto("Carteira", new Binding("cash_carteira_cobranca.abre_carteira_cobranca"), 0.05));
            // The converter receives data_vencimento and valo_aberto in that order, so the date's
            // colour can depend on both the due date and the open amount.
            Colunas.Add(new ColunaComposta("Vencimento", "data_vencimento", 0.15)
            {
                BindingTexto = new Binding("data_vencimento") { StringFormat = "{0:d}" },
                BindingFrente = new MultiBinding()
                {
                    Bindings = {new Binding("data_vencimento"), new Binding("valo_aberto")},
                    Converter = new ContasStatusForegroundConverter()
                }
            });
            Colunas.Add(new ColunaTexto("Vlr.Nominal", new Binding("valo_documento") { StringFormat = "{0:n}" },
                    0.15, AlinhamentoColuna.DIREITA));
            Colunas.Add(new ColunaTexto("Vlr.Líquido", new Binding("valo_liquido") { StringFormat = "{0:n}" },
                    0.15, AlinhamentoColuna.DIREITA));
            Colunas.Add(new ColunaTexto("Vlr.Recebido", new Binding("valo_liquidado") { StringFormat = "{0:n}" }, 0.15,
                AlinhamentoColuna.DIREITA));
            Colunas.Add(new ColunaTexto("Vlr.Aberto", new Binding("valo_aberto") { StringFormat = "{0:n}" }, 0.15,
                AlinhamentoColuna.DIREITA));
            Colunas.Add(new ColunaTexto("AGRUP.", new Binding("codi_agrupamento"), 0.1, AlinhamentoColuna.DIREITA));
            Colunas.Add(new ColunaTexto("Baixa", new Binding("data_recebimento") { Converter = new ConversorDataNulo() }, 0.15));
            Colunas.Add(new ColunaTexto("Status", new Binding("situ_conta"), 0.13, AlinhamentoColuna.ESQUERDA));
            // The same company parameter also adds the "Boleto" search option further down, which
            // becomes switch case 6 in AplicaPesquisa.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                    Parametros.E_UTILIZA_COBRANCA_COM_BOLETO_BANCARIO_SN) == "S")
            {
                Colunas.Add(new ColunaTexto("Boleto Nº", new Binding("nume_boleto"), 0.17, AlinhamentoColuna.ESQUERDA));
            }

            // Colecao is evaluated here as a constructor argument while Filtro is still null, so
            // ListaBase receives an empty list at first. The filter window shares this screen's
            // context.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, Colunas)
            {
                TipoJanelaRelatorio = typeof (RelatorioWindowAsync),
                TipoTelaDetalhe = typeof (DetalheContasReceber),
                JanelaPesquisaComposta = new SelecaoFiltroContasReceber(Contexto), AbrePrimeiroJanelaPesquisaComposta = true
            };
            // Filtro has to be set before AtualizaLista, or Colecao would still return nothing.
            // The totals come last because they read the grid's rows after the refresh.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
                {
                    Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                    ListaBaseTela.AtualizaLista(false);
                    exibeFiltrosAtivos();
                    atualizaTotaisRodape();
                }
                ;

            ListaBaseTela.GridPesquisa.ToolTip = "Use Espaço para Marcar/Desmarcar linha. Ctrl Espaço Desmarca TODOS";

            // WPF raises LoadingRow when a row container is created or reused, so both colours are
            // assigned. A reused row never keeps the green of an entry it showed before.
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
                {
                    if (args == null) return;
                    var dataGridRow = args.Row.DataContext as cash_conta_receber;
                    args.Row.Background = dataGridRow != null && dataGridRow.stat_marcada
                        ? Brushes.PaleGreen
                        : Brushes.White;
                };

            // This button depends on a parameter read for Login.ClienteValrazo, not on the company
            // parameter that controls the Boleto column.
            if (GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Titanium.Parametros.P_RECEBE_PAGAMENTOS_POR_BOLETO_BANCARIO) == "S")
                ListaBaseTela.AdicionaNovoBotaoOperacao("Boletos", "CTRL B", GerarCancelarBoletosButton_Click, ListaBase.AlinhamentoBotao.DIREITA);
            if (Login.NomeSistema=="Cash") 
                ListaBaseTela.AdicionaNovoBotaoOperacao("Lançar Recorrentes", "CTRL R", LancarRecorrentesButton_Click, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Agrupa & Baixa", "CTRL G", AgrupaEBaixaButton_Click, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Imprime CCR", "CTRL I", CCRButton_Click, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.AdicionaNovoBotaoCabecalho("Relacionamentos", "F9", Relacionamentos_OnClick);
            // AplicaPesquisa switches on the combo box index, so its cases 0 to 6 follow the order
            // of these calls. Adding one or reordering them shifts the meaning of every later
            // case.
            ListaBaseTela.AdicionaParametroPesquisa("Lançamento Nº", "codi_conta_receber");
            ListaBaseTela.AdicionaParametroPesquisa("Vencimento", "data_vencimento", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Documento", "nume_documento");
            ListaBaseTela.AdicionaParametroPesquisa("Cliente", "geral_relacionamento.nome_razao_social");
            ListaBaseTela.AdicionaParametroPesquisa("Emissão", "data_emissao", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Recebimento", "data_recebimento", "A");
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_COBRANCA_COM_BOLETO_BANCARIO_SN) == "S")
                ListaBaseTela.AdicionaParametroPesquisa("Boleto", "nume_boleto", "A");
            // Index 1 is "Vencimento", the second option added above, so searches start by due
            // date.
            ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex = 1;

            // The labels form pairs of a caption and a value. The value labels at positions 1, 3
            // and 5 are the ones exibeFiltrosAtivos fills.
            ListaBaseTela.AdicionaNovoTituloFiltro("SITUAÇÃO:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Vencimento:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Blue);

            // Positions 0, 1 and 2 of these footer labels are overwritten by atualizaTotaisRodape.
            ListaBaseTela.AdicionaNovoTituloRodape("Total");
            ListaBaseTela.AdicionaNovoTituloRodape("A Receber");
            ListaBaseTela.AdicionaNovoTituloRodape("Recebido");

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // PreviewKeyDown is handled on the whole ListaBase, so the handler sees Space before
            // the grid or search box does and has to check where the focus is.
            ListaBaseTela.PreviewKeyDown += MarcaDesmarcaLancamento_PreviewKeyDown;

            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Opens the recurring entries dialog with the shared context. ShowDialog blocks, so the F5
        /// key press is simulated only after the dialog closes.
        /// </summary>
        private void LancarRecorrentesButton_Click(object sender, RoutedEventArgs e)
        {
            var janela = new ParcelasRecorrentes(Contexto) {Owner = Window.GetWindow(this)};
            janela.ShowDialog();
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F5);
        }

        /// <summary>
        /// Shows the relationships list as a modal popup over this window. Nothing from it is read
        /// when it closes.
        /// </summary>
        private void Relacionamentos_OnClick(object sender, RoutedEventArgs e)
        {
            var listaRelaciomanetos = new ListaRelacionamentos('T') {ListaBaseTela = {ComboBoxRetornoPesquisa = null, TipoComboBoxItem = typeof(RelacionamentosItem) }};
            listaRelaciomanetos.ListaBaseTela.AbertaComoPopup = true;
            var popup = new Popup(listaRelaciomanetos, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Uses the selected entry's client as the starting client. With no selection it falls back
        /// to the filter's client, and a null client code becomes 0 through GetValueOrDefault.
        /// </summary>
        private void GerarCancelarBoletosButton_Click(object sender, RoutedEventArgs e)
        {
            var contaSelecionada = ListaBaseTela.GridPesquisa.SelectedItem as cash_conta_receber;
            var selecaoGeraCancelaBoleto = new SelecaoGeraCancelaBoleto(Contexto, contaSelecionada != null
                ? contaSelecionada.codi_relacionamento.GetValueOrDefault()
                : SelecaoFiltroContasReceber.ClienteAtual) {Owner = Window.GetWindow(this)};
            selecaoGeraCancelaBoleto.ShowDialog();
        }

        /// <summary>
        /// Space toggles the mark of the selected entry and Ctrl+Space clears every mark. Each
        /// change is saved at once, and the list is refreshed so LoadingRow repaints the rows.
        /// </summary>
        private void MarcaDesmarcaLancamento_PreviewKeyDown(object Sender, KeyEventArgs e)
        {
            if (e.Key != Key.Space) return;
            // Clears the marks of all of the company's entries, not only those shown, by loading
            // them into the context and saving once.
            if (e.Key == Key.Space && (Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control)
            {
                MensagemStatus.ExibeStatus("Desmarcando...", CorFundo.LARANJA);
                Contexto.cash_conta_receber
                    .Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa)
                    .ToList().ForEach(q => q.stat_marcada = (false));
                Contexto.SaveChanges();
                // Refreshes the grid so the rows lose their green background, then returns focus
                // to the search box.
                ListaBaseTela.AtualizaLista(false);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                MensagemStatus.LimpaMensagemStatus();
                return;
            }
            var itemSelecionado = (ListaBaseTela.GridPesquisa.SelectedItem as cash_conta_receber);
            // A space typed in the search box or on another control of the list is left to it:
            // only a space pressed in the grid toggles the selected entry.
            if (itemSelecionado == null || !ListaBaseTela.GridPesquisa.IsKeyboardFocusWithin) return;
            itemSelecionado.stat_marcada = !itemSelecionado.stat_marcada;
            // Saved right away, so a mark survives closing the screen. Any other pending change in
            // the shared context is saved along with it.
            Contexto.SaveChanges();
            ListaBaseTela.AtualizaLista(false);
            // After the refresh, the selected row is scrolled into view and its container is
            // fetched by index, so focus can be moved away from it.
            ListaBaseTela.GridPesquisa.ScrollIntoView(ListaBaseTela.GridPesquisa.SelectedItem);
            var selectedRow =
                (DataGridRow)ListaBaseTela.GridPesquisa.ItemContainerGenerator.ContainerFromIndex(ListaBaseTela.
                    GridPesquisa.SelectedIndex);
            selectedRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// Opens the group-and-settle dialog with the same choice of client as the slips button:
        /// the selected entry's client, or else the filter's client.
        /// </summary>
        private void AgrupaEBaixaButton_Click(object Sender, RoutedEventArgs e)
        {
            var contaSelecionada = ListaBaseTela.GridPesquisa.SelectedItem as cash_conta_receber;

            var selecaoNovaBaixa = new SelecaoAgrupaEBaixa(Contexto, contaSelecionada!=null ? contaSelecionada.codi_relacionamento.GetValueOrDefault() : SelecaoFiltroContasReceber.ClienteAtual)
                                   {
                                       Owner = Window.GetWindow(this)
                                   };
            selecaoNovaBaixa.ShowDialog();
        }

        private void exibeFiltrosAtivos()
        {
            var cliente = "TODOS";
            if (SelecaoFiltroContasReceber.ClienteAtual != 0)
            {
                geral_relacionamento clienteSelecionado =
                    (from p in Contexto.geral_relacionamento
                     where p.codi_relacionamento == SelecaoFiltroContasReceber.ClienteAtual
                     select p).FirstOrDefault();
                if (clienteSelecionado != null) cliente = clienteSelecionado.nome_razao_social;
            }

            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroContasReceber.SituacaoAtual;
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroContasReceber.DataInicialAtual.ToShortDateString();
            // When the initial and final dates are equal, only one date is shown. Otherwise the
            // label reads "initial a final".
            ListaBaseTela.ObterTituloFiltro(3).Content += (SelecaoFiltroContasReceber.DataInicialAtual ==
                                                           SelecaoFiltroContasReceber.DataFinalAtual)
                                                              ? ""
                                                              : " a " +
                                                                SelecaoFiltroContasReceber.DataFinalAtual.
                                                                    ToShortDateString();
            ListaBaseTela.ObterTituloFiltro(5).Content = cliente;
        }

        /// <summary>
        /// Totals only what the grid currently holds, so it must run after each refresh. Null
        /// amounts count as 0.
        /// </summary>
        public void atualizaTotaisRodape()
        {
            var totAReceber = 0;
            var totRecebido = 0;
            var totRows = 0;
            var totValoAReceber = 0.0m;
            var totValoLiquido = 0.0m;
            var totValoRecebido = 0.0m;
            foreach (var item in ListaBaseTela.GridPesquisa.Items)
            {
                totRows++;
                totValoLiquido += ((cash_conta_receber) item).valo_liquido.GetValueOrDefault();
                // An entry partly received, for example 30 received and 70 open, is counted in
                // both the received and the receivable totals. The three counts can therefore add
                // up to more than the number of rows.
                if (((cash_conta_receber)item).valo_aberto.GetValueOrDefault() > 0)
                {
                    totValoAReceber += ((cash_conta_receber)item).valo_aberto.GetValueOrDefault();
                    totAReceber++;
                }
                if (((cash_conta_receber) item).valo_liquidado.GetValueOrDefault() > 0)
                {
                    totValoRecebido += ((cash_conta_receber) item).valo_liquidado.GetValueOrDefault();
                    totRecebido++;
                }
            }
            // Amounts use two decimals and counts use none. The counts are left-padded to 20
            // characters so the footer lines align.
            ListaBaseTela.ObterTituloRodape(0).Content = (string.Format("{0:n0}", totRows) + " Lançtos Exibidos = Valor R$: " +
                                                  string.Format("{0:n2}", totValoLiquido));
            ListaBaseTela.ObterTituloRodape(1).Content = (string.Format("{0:n0}", totRecebido).PadLeft(20, ' ') + " Lançtos RECEBIDOS (Total ou Parcial) = Valor R$: " +
                                                  string.Format("{0:n2}", totValoRecebido));
            ListaBaseTela.ObterTituloRodape(2).Content = (string.Format("{0:n0}", totAReceber).PadLeft(20, ' ') + " Lançtos A RECEBER  = Valor R$: " +
                                                  string.Format("{0:n2}", totValoAReceber));
        }

        /// <summary>
        /// Runs the blocking checks in order, and the first one that fails shows its message and
        /// returns without any change. Only if every check passes, and the user confirms, are the
        /// entry and its children deleted.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var itemSelecionado = (cash_conta_receber)ListaBaseTela.ItemSelecionado;
            // Read before deletion so it is still available for the client limit reprocessing
            // after the save.
            var codigoRelacionmento = itemSelecionado.codi_relacionamento;
            // An entry with receipts cannot be deleted until they are reversed.
            if (itemSelecionado.cash_conta_receber_recebimento.Any())
            {
                MensagemAlerta.Exibe(
                    "A Conta a Receber selecionada possui recebimentos. É necessário estornar seus recebimentos antes de excluí-la.",
                    CorFundo.AMARELO);
                return;
            }

            // An entry linked to a sale is protected while that sale exists with any status other
            // than "C". If the sale is not found or has status "C", the checks go on.
            if (!itemSelecionado.codi_ixletia.EstaNuloOuZero())
            {
                supra_venda ixleTia = (from p in Contexto.supra_venda
                                          where p.codi_venda == itemSelecionado.codi_ixletia
                                          select p).FirstOrDefault();
                if (ixleTia != null && ixleTia.situ_venda != "C")
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario +
                        ", a Conta a Receber selecionada foi gerada automaticamente.\n" +
                        "Para excluí-la, cancele a VENDA que a gerou.", CorFundo.AMARELO);
                    return;
                }
            }

            // An entry that belongs to a group has to be removed from the group first.
            if (!itemSelecionado.codi_agrupamento.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario +
                    ", a Conta a Receber selecionada ESTÁ AGRUPADA.\n" + "Para excluí-la, primeiramente EXCLUA o Agrupamento.",
                    CorFundo.AMARELO);
                return;
            }

            // An entry created by a group's receipt can only go away by cancelling that receipt.
            if (!itemSelecionado.codi_agrupamento_conta_receber_recebimento.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario +
                    ", essa Conta a Receber foi gerada automaticamente.\n" +
                    "Para excluí-la, cancele o RECEBIMENTO DO AGRUPAMENTO que a gerou.",
                    CorFundo.AMARELO);
                return;
            }

            // Searches all receipts for one whose destination is this entry, so entries created by
            // another entry's receipt are protected as well.
            if (Contexto.cash_conta_receber_recebimento.Any(p => p.codi_conta_receber_destino == itemSelecionado.codi_conta_receber))
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario +
                    ", essa Conta a Receber foi gerada automaticamente.\n" +
                    "Para excluí-la, cancele o RECEBIMENTO DA CONTA A RECEBER que a gerou.",
                    CorFundo.AMARELO);
                return;
            }
            // Only a slip that carries both this entry's code and its current nume_boleto counts.
            // The red warning comes before the confirmation question, so choosing cancel leaves
            // the slip untouched.
            var boletoOriginal = Contexto.cash_boleto_cobranca
                .FirstOrDefault(p => p.codi_conta_receber == itemSelecionado.codi_conta_receber && p.nume_boleto == itemSelecionado.nume_boleto);
            if (boletoOriginal != null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o boleto nº " + boletoOriginal.nume_boleto + " será CANCELADO.",
                                     CorFundo.VERMELHO);
            }
            if (
                MensagemAlerta.Pergunta(
                    Login.UsuarioRegistrado.nome_usuario + ", posso EXCLUIR o lançto nº " +
                    itemSelecionado.codi_conta_receber.ToString() + " ?", CorFundo.CINZA, BotoesVisiveis.CONTINUAR_CANCELAR) ==
                BotaoSelecao.CANCELAR) return;
            try
            {
                // ToList takes a copy before deleting, because DeleteObject removes each child
                // from the navigation collection being walked. The children are marked in the same
                // context, so the single SaveChanges removes them along with the entry.
                itemSelecionado.cash_conta_receber_rateio.ToList().ForEach(Contexto.cash_conta_receber_rateio.DeleteObject);

                itemSelecionado.cash_conta_receber_dedu_acres.ToList().ForEach(Contexto.cash_conta_receber_dedu_acres.DeleteObject);

                Contexto.cash_conta_receber.DeleteObject(itemSelecionado);
                // The slip is cancelled in the same SaveChanges as the deletion. If saving fails,
                // neither change is written, and the catch undoes both in the shared context.
                if (boletoOriginal != null) boletoOriginal.situ_boleto = "C";
                Contexto.SaveChanges();
                // Runs only after a successful save. A null due date is passed on as
                // DateTime.MinValue.
                GerenciadorBoletos.ExcluirBoletoAreaDoClienteValrazo(boletoOriginal, itemSelecionado.data_vencimento ?? DateTime.MinValue);
                // Recalculates the client's limit now that this entry's amount is gone. This is
                // skipped when the entry had no client.
                if (!codigoRelacionmento.EstaNuloOuZero())
                    new GerenciadorLimiteClientes().ReprocessaLimiteClientes(codigoRelacionmento.Value, false);
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Lançamento excluído com sucesso", CorFundo.VERDE);
            }
            catch (Exception ex)
            {
                // The deletions and the slip's cancellation left pending by the failed save are
                // reloaded from the database, so a later save (a mark toggle, for example) does
                // not write them, and the error is shown.
                Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, Contexto.ObjectStateManager
                    .GetObjectStateEntries(System.Data.EntityState.Modified | System.Data.EntityState.Deleted).Where(p => !p.IsRelationship).Select(p => p.Entity).ToList());
                ExcecaoValrazo.mostrarMensagem("Não foi possível EXCLUIR o Lançamento.", null, ex, false);
            }
        }

        /// <summary>
        /// Prints the CCR for the selected entry through GridDetalheContasReceber, using the shared
        /// context, and warns instead when nothing is selected.
        /// </summary>
        private void CCRButton_Click(object sender, RoutedEventArgs e)
        {
            var contaSelecionada = ListaBaseTela.GridPesquisa.SelectedItem as cash_conta_receber;
            if (contaSelecionada == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione a Conta a Receber para gerar o CCR.",
                                     CorFundo.AZUL);
                return;
            }
            GridDetalheContasReceber.ImprimeCCR(Contexto,contaSelecionada,"");

        }

        /// <summary>
        /// Search predicate. An empty search text accepts every entry. Otherwise it builds an
        /// "_"-joined string of fields for the chosen option and tests whether it contains the
        /// text.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            
            if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;

            // Accents are stripped from both the text and the names, so "Joao" finds "João".
            // Contains is ordinal and case-sensitive, so letter case still has to match.
            string textoFiltro = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            var conta = o as cash_conta_receber;
            string composite = "";
            DateTime dataPesquisada = new DateTime();
            int inteiro;
            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 0: //Codigo
                    // A failed parse leaves inteiro at 0, so "0" and "abc" both fall through to
                    // the text search. Any nonzero number matches the entry code exactly and
                    // returns at once.
                    Int32.TryParse(textoFiltro, out inteiro);
                    if (inteiro==0)
                    { 
                        composite = "_" + conta.nume_documento;
                        composite += "_" + conta.nume_boleto;
                        if (conta.geral_relacionamento != null)
                        {
                            composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_razao_social);
                            if (conta.geral_relacionamento.nome_razao_social != conta.geral_relacionamento.nome_fantasia)
                                composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_fantasia);
                        }
                        
                    }
                    else return inteiro == conta.codi_conta_receber;
                    break;
                case 1:
                    // Texts of 7 characters or fewer are never parsed, and a failed parse gives
                    // DateTime.MinValue. Both leave dataPesquisada at MinValue and lead to the
                    // text search, so typing "12" searches codes, documents, slips and names.
                    if (textoFiltro.Length > 7) DateTime.TryParse(textoFiltro, out dataPesquisada);
                    if (dataPesquisada.EstaNullOuMinValue())
                    {
                        composite = conta.codi_conta_receber.ToString();
                        composite += "_" + conta.nume_documento;
                        composite += "_" + conta.nume_boleto;
                        if (conta.geral_relacionamento != null)
                        {
                            composite +=  "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_razao_social);
                            if (conta.geral_relacionamento.nome_razao_social != conta.geral_relacionamento.nome_fantasia)
                                composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_fantasia);
                        }

                    }
                    else return dataPesquisada == conta.data_vencimento;
                    break;
                case 2: //Documento
                    composite = "_" + conta.nume_documento;
                    if (conta.geral_relacionamento != null)
                    {
                        composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_razao_social);
                        if (conta.geral_relacionamento.nome_razao_social != conta.geral_relacionamento.nome_fantasia)
                            composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_fantasia);
                    }
                    break;
                case 3:
                    // With no relationship loaded the field string stays empty, so only the status
                    // or value appended below can match.
                    if (conta.geral_relacionamento != null)
                    {
                        composite =  "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_razao_social);
                        if (conta.geral_relacionamento.nome_razao_social != conta.geral_relacionamento.nome_fantasia)
                            composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_fantasia);
                    }
                    break;
                case 4:
                    if (textoFiltro.Length > 7) DateTime.TryParse(textoFiltro, out dataPesquisada);
                    if (dataPesquisada.EstaNullOuMinValue())
                    {   composite = "_" + conta.codi_conta_receber.ToString();
                        composite += "_" + conta.nume_documento;
                        composite += "_" + conta.nume_boleto;
                        if (conta.geral_relacionamento != null)
                        {
                            composite +=  "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_razao_social);
                            if (conta.geral_relacionamento.nome_razao_social != conta.geral_relacionamento.nome_fantasia)
                                composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_fantasia);
                        }
                        
                    
                    }
                    else return dataPesquisada == conta.data_emissao;
                    break;
                case 5:
                    if (textoFiltro.Length > 7) DateTime.TryParse(textoFiltro, out dataPesquisada);
                    if (dataPesquisada.EstaNullOuMinValue())
                    { composite = "_" + conta.codi_conta_receber.ToString();
                        composite += "_" + conta.nume_documento;
                        composite += "_" + conta.nume_boleto;
                        if (conta.geral_relacionamento != null)
                        {
                            composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_razao_social);
                            if (conta.geral_relacionamento.nome_razao_social != conta.geral_relacionamento.nome_fantasia)
                                composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_fantasia);
                        }
                        
                    
                    }
                    else return dataPesquisada == conta.data_recebimento;
                    break;
                case 6: //Boleto
                    composite =  "_" + conta.nume_boleto;
                    if (conta.geral_relacionamento != null)
                    {
                        composite +=  "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_razao_social);
                        if (conta.geral_relacionamento.nome_razao_social != conta.geral_relacionamento.nome_fantasia)
                            composite += "_" + TrataString.RemoveAcentos(conta.geral_relacionamento.nome_fantasia);
                    }
                    break;
            }


            // A comma or dot switches the last field from status to the liquid value, written in
            // the current culture and with its stored scale. For example, with a comma decimal
            // separator, "150,00" matches a value stored as 150.00.
            if (textoFiltro.Contains(",") || textoFiltro.Contains("."))
                composite += "_" + conta.valo_liquido;
            else
                composite += "_" + conta.situ_conta;
            return composite.Contains(textoFiltro);
        }

        /// <summary>
        /// Static one-line text for an entry: its code, the client's legal name in parentheses,
        /// then "DE" and valo_documento in the current culture's currency format. For example, code
        /// 123 with 1500 gives "123 (name), DE " followed by 1500 as currency.
        /// </summary>
        public static string DescricaoContaReceber(object conta)
        {
            var contaReceber = conta as cash_conta_receber;
            return contaReceber.codi_conta_receber + " (" + contaReceber.geral_relacionamento.nome_razao_social +
                   "), DE " + string.Format("{0:c}", contaReceber.valo_documento);
        }

    }
}
