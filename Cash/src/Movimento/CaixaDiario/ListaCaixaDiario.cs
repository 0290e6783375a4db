/*
 * Lists the entries of one daily cash register day in a grid and runs that day's opening, closing,
 * marking as checked and reversal of entries. The constructor builds a ListaBase with the grid
 * columns, the header labels, an optional balance footer and extra buttons. The filter window
 * SelecaoFiltroCaixaDiario opens first and picks the day and its bank. Its static members (current
 * control code, bank code and status) are the state the handlers here read and write. After each
 * selection the list reloads and the header labels are rewritten. After each list refresh the
 * footer totals are recomputed and the stored closing balance may be saved. Opening and closing
 * query the status again before acting, while reversal relies on the status last stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.CaixaDiario
{
    public partial class ListaCaixaDiario : UserControl , ILista
    {
        #region Atributos
        
        private const string Titulo = "Caixa Diário";
        /// <summary>
        /// Static, so every instance shares it, and each new instance's constructor replaces it.
        /// The handlers, the footer and the filter window all query and save through this one
        /// context.
        /// </summary>
        public static CashEntidades Contexto;
        public ICollectionView View;
        /// <summary>
        /// Read only by exibeRodapeSaldos. When true, the footer merges sales and receipts into a
        /// single "(+) Entradas" group and the "Forma Pagto" column is shown; when false that
        /// column is collapsed.
        /// </summary>
        public static bool CaixaLancamentoManual { get; set; }

        /// <summary>
        /// Permission key that ILista exposes for opening this screen.
        /// </summary>
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_CaixaDiarioTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }
        public Func<object, bool> Filtro { get; set; }

        /// <summary>
        /// Only whether Filtro is set matters here; the filter function itself is not applied. When
        /// Filtro is null an empty list is returned. Otherwise a new list is built from every entry
        /// whose control matches SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual, ordered
        /// by entry number, so each read queries the database again.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                return Filtro == null
                    ? new List<cash_caixa_diario>()
                    : new List<cash_caixa_diario>(Contexto.cash_caixa_diario
                                                          .Where(p => p.cash_caixa_diario_controle.codi_caixa_diario_controle == SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual)
                                                          .OrderBy(p => p.codi_caixa_diario));
            }
        }
        #endregion

        #region Construtores

        public ListaCaixaDiario()
        {
            // CommandTimeout on an Entity Framework context is in seconds, so queries here may run
            // for up to eight minutes before failing.
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash) { CommandTimeout = 480 };

            // One permission check decides two things: whether the "Saldo" column stays in the
            // grid and whether the balance footer is created and refreshed.
            var exibeSaldoSN = GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_Visualizar_Saldo_no_Caixa_DiarioSN, TipoPermissao.Sim, Window.GetWindow(this), false, false);
            
            #region Colunas Grid

            // Column order matters: the removal below uses position 7, which is the "Saldo" column
            // (0 Nº Lançto, 1 Data, 2 Histórico, 3 Documento, 4 Origem, 5 Forma Pagto, 6 Valor, 7
            // Saldo). Inserting a column before it would make that removal drop the wrong one.
            var columns = new List<DataGridColumn>
                      {
                          new ColunaTexto("Nº Lançto", new Binding("codi_caixa_diario"), 0.4, AlinhamentoColuna.DIREITA),
                          new ColunaTexto("    Data", new Binding("data_movimento") { StringFormat = "{0:d}" }, 0.6, AlinhamentoColuna.ESQUERDA),
                          new ColunaTexto("Histórico ", new Binding("hist_movimento"), 3, AlinhamentoColuna.CENTRO),
                          new ColunaTexto("Documento", new Binding("nume_documento"), 1.2, AlinhamentoColuna.CENTRO),
                          new ColunaTexto("Origem Lçto", new Binding("tipo_origem_movimento") { Converter = new ConversorOrigemCaixaDiario() }, 1, AlinhamentoColuna.CENTRO),
                          new ColunaTexto("Forma Pagto", new Binding("codi_modalidade") { Converter = new ConversorMeioDePagamentoDescricao() }, 1, AlinhamentoColuna.CENTRO),
                          new ColunaComposta("Valor", "valo_movimento", 0.7, AlinhamentoColuna.DIREITA) 
                          { 
                              BindingTexto = new Binding("valo_movimento")
                              {
                                  StringFormat = "{0:c}"
                              },
                              BindingFrente = new Binding("tipo_movimento")
                              {
                                  Converter = new ConversorTipoEntradaSaidaCor(),                                  
                              }
                          },
                          new ColunaTexto("Saldo", new Binding(".")
                                                         { 
                                                             Converter = new ConversorSaldoAtualCaixaDiario(),
                                                             StringFormat = "{0:n}"
                                                         }, 0.7, AlinhamentoColuna.DIREITA),
                      };

            // Index 7 is the "Saldo" column.
            if(!exibeSaldoSN)
                columns.RemoveAt(7);

            #endregion
                  
            // Colecao is read here while Filtro is still null, so the list starts with an empty
            // collection. Rows appear only after the filter window reports a successful selection.
            // AbrePrimeiroJanelaPesquisaComposta opens that window first, so the user picks a
            // register day before seeing data.
            var listaBase = new ListaBase(Titulo, Contexto, Colecao, columns)
                                 {
                                     TipoJanelaRelatorio = typeof (Relatorios.RelatorioWindow),
                                     TipoTelaDetalhe = typeof (DetalheCaixaDiario),
                                     JanelaPesquisaComposta = new SelecaoFiltroCaixaDiario(0,"T",Contexto),
                                     AbrePrimeiroJanelaPesquisaComposta = true
                                 };
            ListaBaseTela = listaBase;            
            // Order matters in this handler. Filtro must be set before AtualizaLista so that
            // Colecao returns the current day's rows instead of an empty list. The header labels
            // are rewritten afterwards from the static selection state.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
                                               {                                                       
                                                   Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                                                   ListaBaseTela.AtualizaLista(false);                                    
                                                   exibeFiltrosAtivos();
                                               };
            
            // Both the reversed original and its reversal entry are painted dark gray. These are
            // the same rows that the footer totals skip.
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
                                                     {
                                                         if (args == null)
                                                             return;
                                                         var item = args.Row.DataContext as cash_caixa_diario;
                                                             // A row counts as reversed or as a reversal when
                                                             // either link field is non-zero. An ordinary entry
                                                             // has both at 0 and stays black.
                                                             args.Row.Foreground = item != null && (item.codi_caixa_diario_estorno != 0 || item.codi_caixa_diario_estornado != 0)                                                                                       
                                                                                       ? Brushes.DarkGray
                                                                                       : Brushes.Black;
                                                     };
            
            // The grid's delete action is relabelled "Estornar" and wired below to
            // EstornaLancamentoButton_Click. Rows are never deleted here; a reversal entry is
            // added instead.
            ListaBaseTela.excluirButton.Titulo = "Estornar";            
            ListaBaseTela.AdicionaParametroPesquisa("NºLançto");                        
            ListaBaseTela.AdicionaNovoBotaoOperacao("Abertura", "Ctrl A", AbreCaixaButton_Click);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Fechamento", "Ctrl F", FechaCaixaButton_Click);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Resumo", "Ctrl R", ImprimeResumoButton_Click);

            // The "Conferido" button is added only for users holding this permission, so
            // ConferidoButton_Click can run only for them.
            if(GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_CaixaDiario_MarcarMovimentoComoConferidoSN, TipoPermissao.Sim))
                ListaBaseTela.AdicionaNovoBotaoCabecalho("Conferido", "Ctrl O", ConferidoButton_Click);            
            ListaBaseTela.ExcluiSelecionado += EstornaLancamentoButton_Click;
            
            #region Cabecalho

            // Eight header labels alternate between a caption and a value slot. exibeFiltrosAtivos
            // fills the value slots through ObterTituloFiltro(1), (3), (5) and (7). Adding or
            // reordering labels here changes which label those indices hit.
            ListaBaseTela.AdicionaNovoTituloFiltro(""/*nome do banco*/, null, frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("" /*data do caixa diario*/ , null, frente: Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Nº:", null, frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("" /* numero do caixa diario*/ , null, frente: Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Abertura:", null, frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro(""  , null, frente: Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Fechamento:", null, frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro(""  , null, frente: Brushes.DarkMagenta);
            
            #endregion
            
            #region Rodapé

            if (exibeSaldoSN)
            {
                // The footer starts collapsed. Keeping it as the first child of RodapeStackPanel
                // matters, because exibeRodapeSaldos looks only at Children[0].
                ListaBaseTela.RodapeStackPanel.Children.Add(new SaldoCaixaDiarioStackPanel { Visibility = Visibility.Collapsed });
                // The footer is recomputed on every list refresh. That recomputation may also
                // write the opening and closing balances to the database.
                ListaBaseTela.ListaAtualizada += (o, args) => exibeRodapeSaldos(true);                
            }

            #endregion

            AddChild(ListaBaseTela);

            // Include and reverse are hidden whenever the last stored status is not "A". Because
            // this runs after each refresh, the buttons follow status changes made by open and
            // close.
            ListaBaseTela.ListaAtualizada += (o, args) => ListaBaseTela.OcultaBotaoIncluir = ListaBaseTela.OcultaBotaoExcluir = SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual != "A";
        }

        #endregion

        #region Eventos
        
        /// <summary>
        /// The status is queried again and stored in the shared static first. Status "P" gets a
        /// message that the register was not opened. Every other status, including a closed day,
        /// gets two confirmations and then has stat_conferido set and saved on the current control
        /// row.
        /// </summary>
        private void ConferidoButton_Click(object sender, RoutedEventArgs e)
        {      
            var statusCaixaAtual = GerenciadorCaixaDiario.VerificarStatusCaixa(SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual);
            SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual = statusCaixaAtual;

            switch (statusCaixaAtual)
            {
                case "P":
                    {
                        #region Caixa Fechado ou com Pendência

                        MensagemAlerta.Exibe(String.Format("{0}, o Caixa ainda não foi Aberto", Login.UsuarioRegistrado.nome_usuario), CorFundo.VERMELHO, 0);

                        #endregion
                        break;
                    }
                default:
                    {
                        #region Abertura do Caixa

                        if (MensagemAlerta.Pergunta(String.Format("{0}, posso marcar o Caixa como conferido ?", Login.UsuarioRegistrado.nome_usuario), CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM &&
                            MensagemAlerta.Pergunta(String.Format("{0}, você tem certeza que quer marcar esse Caixa como conferido ?", Login.UsuarioRegistrado.nome_usuario), CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                        {
                            var caixaDiarioAberto = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual);
                            caixaDiarioAberto.stat_conferido = true;
                            Contexto.SaveChanges();                            
                            
                            MensagemAlerta.Exibe("Pronto! O Caixa foi conferido", CorFundo.AZUL);
                        }

                        #endregion
                        break;
                    }                    
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Rebuilds the header value labels from the current control code and bank code. When a
        /// positive control code finds no row, the method returns early and the labels keep their
        /// previous text. With code 0 the day labels become empty and only the bank name can be
        /// filled.
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            var caixaDiarioAtual = "";
            string numeroDia ="",
                dataCaixaDiario = "",
                dataHoraAbertura = "",
                dataHoraFechamento = "";

            if (SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual > 0)
            {
                var caixa = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual);

                if (caixa == null)
                    return;

                numeroDia = caixa.nume_caixa_diario_controle.ToString();
                // The date suffix is shown only when the company parameter for single-day
                // registers is "S". A missing or minimum date appears as " de ? ". For example,
                // day 15 dated 03/02 reads "15 de 03/02/yyyy".
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                    dataCaixaDiario = GerenciadorObjetos.EstaNullOuMinValue(caixa.data_movimento)
                        ? " de ? "
                        : " de " + caixa.data_movimento.Value.ToShortDateString();

                if (caixa != null)
                {
                    // The opening text is the timestamp plus the first space-separated word of the
                    // user field, so a user field of "X Y" contributes "-X". Closing text is
                    // filled only when an opening exists. With no opening, the slot reads
                    // "PENDENTE".
                    if (caixa.data_hora_abertura.HasValue)
                    {
                        dataHoraAbertura += caixa.data_hora_abertura.ToString() + "-" + caixa.usua_abertura.Split(' ')[0];
                        if (caixa.data_hora_fechamento.HasValue)
                        {
                            dataHoraFechamento += caixa.data_hora_fechamento.ToString() + "-" + caixa.usua_fechamento.Split(' ')[0];
                        }
                    }
                    else
                    {
                        dataHoraAbertura += "PENDENTE";
                    }                           
                }
            }

            // Bank code 0 leaves the bank label empty. Any other code must match a bank row,
            // because First is used.
            if(SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual != 0)
                caixaDiarioAtual = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual).nome_banco_caixa;
                                
            ListaBaseTela.ObterTituloFiltro(1).Content = caixaDiarioAtual;
            ListaBaseTela.ObterTituloFiltro(3).Content = numeroDia + dataCaixaDiario;
            ListaBaseTela.ObterTituloFiltro(5).Content = dataHoraAbertura;
            ListaBaseTela.ObterTituloFiltro(7).Content = dataHoraFechamento;                       
        }

        /// <summary>
        /// Shows or hides the balance footer and, when showing, recomputes its totals. The method
        /// does nothing unless the footer panel is the first footer child, which happens only when
        /// the balance permission was granted.
        /// </summary>
        private void exibeRodapeSaldos(bool exibir)
        {
            if (ListaBaseTela.RodapeStackPanel.Children.Count == 0 || !(ListaBaseTela.RodapeStackPanel.Children[0] is SaldoCaixaDiarioStackPanel))                
                return;

            var rodapeSaldos = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoCaixaDiarioStackPanel;

            if (!exibir)
            {
                // The grid height changes by 65 only on a real visibility transition. Repeated
                // refreshes therefore don't keep shrinking or growing the grid.
                if (rodapeSaldos.Visibility == Visibility.Visible) ListaBaseTela.GridPesquisa.Height += 65;
                rodapeSaldos.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (CaixaLancamentoManual)
                {
                    // distribuindo vendas recebtos nas colunas;

                    rodapeSaldos.outrasEntradasTituloLabel.Content = "(+) Entradas";
                    rodapeSaldos.vendasRecebtosStackPanel.Visibility = Visibility.Collapsed;
                }

                if (ListaBaseTela.GridPesquisa.Columns.Any(p => p.Header.ToString() == "Forma Pagto"))
                {
                    ListaBaseTela.GridPesquisa.Columns.First(p => p.Header.ToString() == "Forma Pagto").Visibility = CaixaLancamentoManual ? Visibility.Visible : Visibility.Collapsed;
                }

                // The opening balance defaults to 0 when no control row is found. The labels below
                // still use the row's own saldo_inicial to tell a missing opening from a zero one.
                var saldoInicialControle = 0m;

                // recuperando saldo inicial

                var caixaDiarioControle = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual);
                if (caixaDiarioControle != null)
                {
                    // A missing opening balance is filled from the latest earlier control of the
                    // same bank, chosen by highest code below the current one. It is copied only
                    // if that day has a closing balance and a closing time. If the earlier day is
                    // still open, the opening stays null and the labels show "Movto.Aberto".
                    if (!caixaDiarioControle.saldo_inicial.HasValue)
                    {
                        //se nao temos o saldo inicial do caixa diario, pegamos o saldo final do caixa anterior
                        var caixaDiarioAnterior = Contexto.cash_caixa_diario_controle.Where(p => p.codi_caixa_diario_controle <
                                                                SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual &&
                                                                p.codi_banco_caixa == SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual).ToList().OrderBy(q => q.codi_caixa_diario_controle).LastOrDefault();

                        if ((caixaDiarioAnterior != null) && (caixaDiarioAnterior.saldo_final != null) && (caixaDiarioAnterior.data_hora_fechamento != null) && (caixaDiarioControle.saldo_inicial != caixaDiarioAnterior.saldo_final))
                        {
                            caixaDiarioControle.saldo_inicial = caixaDiarioAnterior.saldo_final.Value;
                            Contexto.SaveChanges();
                        }
                    }

                    saldoInicialControle = caixaDiarioControle.saldo_inicial ?? 0m;
                }

                var totalVendasRecebtos = 0m;
                var outrasEntradas = 0m;
                var totalSaidasPagtos = 0m;
                var outrasSaidas = 0m;

                // Totals come from all of the day's rows under the grid's view, so a text search that
                // hides rows changes neither the footer totals nor the saved closing balance.
                var itensAtualLista = ListaBaseTela.View.SourceCollection.Cast<cash_caixa_diario>();
                foreach (var lancamento in itensAtualLista)
                {
                    //exclusao de itens que nao afetam saldo ou estornados
                    if (lancamento.stat_nao_altera_saldo || lancamento.codi_caixa_diario_estornado != 0 || lancamento.codi_caixa_diario_estorno != 0)
                        continue;

                    var valorLancamento = lancamento.valo_movimento ?? 0m;
                    // Only types "E" and "S" are counted; any other type is ignored. Entries with
                    // origin ConcorrentePosto, RecebtoVenda or ByPass go to sales/receipts. The
                    // origins NotaNaoProvisionada, PagtoNFPagar and SaidaFolhaPagamento go to
                    // payments. Every other origin, or a null origin, falls into "other" entries
                    // or exits.
                    switch (lancamento.tipo_movimento)
                    {
                        case "E":
                            if (lancamento.tipo_origem_movimento != null &&
                                    ((EnumeradoresCash.OrigemCaixaDiario)lancamento.tipo_origem_movimento == EnumeradoresCash.OrigemCaixaDiario.ConcorrentePosto ||
                                     (EnumeradoresCash.OrigemCaixaDiario)lancamento.tipo_origem_movimento == EnumeradoresCash.OrigemCaixaDiario.RecebtoVenda ||
                                     (EnumeradoresCash.OrigemCaixaDiario)lancamento.tipo_origem_movimento == EnumeradoresCash.OrigemCaixaDiario.ByPass))
                            {
                                if ((EnumeradoresCash.OrigemCaixaDiario)lancamento.tipo_origem_movimento != EnumeradoresCash.OrigemCaixaDiario.TrocoAberturaCaixa)
                                {
                                    totalVendasRecebtos += valorLancamento;
                                }                                
                            }
                            else
                            {
                                outrasEntradas += valorLancamento;
                            }
                            break;
                        case "S":
                            if (lancamento.tipo_origem_movimento != null &&
                                    ((EnumeradoresCash.OrigemCaixaDiario)lancamento.tipo_origem_movimento == EnumeradoresCash.OrigemCaixaDiario.NotaNaoProvisionada ||
                                     (EnumeradoresCash.OrigemCaixaDiario)lancamento.tipo_origem_movimento == EnumeradoresCash.OrigemCaixaDiario.PagtoNFPagar ||
                                     (EnumeradoresCash.OrigemCaixaDiario)lancamento.tipo_origem_movimento == EnumeradoresCash.OrigemCaixaDiario.SaidaFolhaPagamento))
                            {
                                totalSaidasPagtos += valorLancamento;
                            }
                            else
                            {
                                outrasSaidas += valorLancamento;
                            }
                            break;
                    }
                }

                //calculando saldo final
                var saldoFinal = saldoInicialControle + totalVendasRecebtos - totalSaidasPagtos + outrasEntradas - outrasSaidas;

                // Atualizando as Informações de Saldo do Caixa Diario                

                rodapeSaldos.saldoAnteriorLabel.Foreground = caixaDiarioControle?.saldo_inicial == null
                                                                 ? Brushes.DarkOrchid
                                                                 : (saldoInicialControle < 0) ? Brushes.Red : Brushes.ForestGreen;

                rodapeSaldos.saldoAnteriorLabel.Content = caixaDiarioControle?.saldo_inicial != null
                                                              ? saldoInicialControle.ToString("C")
                                                              : "Movto.Aberto";

                rodapeSaldos.totalVendasRecebtosLabel.Content = totalVendasRecebtos.ToString("C");
                rodapeSaldos.totalOutrasEntradasLabel.Content = outrasEntradas.ToString("C");
                rodapeSaldos.totalSaidasPagtosLabel.Content = totalSaidasPagtos.ToString("C");
                rodapeSaldos.totalOutrasSaidasLabel.Content = outrasSaidas.ToString("C");

                rodapeSaldos.saldoFinalLabel.Foreground = (saldoFinal < 0) ? Brushes.Red : Brushes.ForestGreen;
                // Without an opening balance, the final label shows "Movto.Ant.Aberto" instead of
                // the sum. The sum would otherwise rest on the 0 default.
                rodapeSaldos.saldoFinalLabel.Content = caixaDiarioControle?.saldo_inicial != null ? saldoFinal.ToString("C") : "Movto.Ant.Aberto";

                if (rodapeSaldos.Visibility == Visibility.Collapsed) ListaBaseTela.GridPesquisa.Height -= 65;

                rodapeSaldos.Visibility = Visibility.Visible;

                //salvar os saldos calculados caso estejam diferentes do dia anterior
                bool gravarSaldoTemporario = false;

                // The computed balance is stored as the day's saldo_final whenever it differs,
                // even before closing. Each refresh may therefore write to the database.
                if (caixaDiarioControle != null && caixaDiarioControle.saldo_final != saldoFinal)
                {
                    caixaDiarioControle.saldo_final = saldoFinal;
                    gravarSaldoTemporario = true;
                }


                // A day without an opening balance must not keep a closing balance. The null set
                // here overrides the value assigned just above, and only one save covers both
                // cases.
                if (caixaDiarioControle != null && caixaDiarioControle.saldo_inicial == null)
                {
                    caixaDiarioControle.saldo_final = null;
                    gravarSaldoTemporario = true;
                }

                if (gravarSaldoTemporario)
                    Contexto.SaveChanges();
            }
        }

        #endregion

        #region Rotinas Abertura-Fechamento-Estorno

        /// <summary>
        /// Queries the status first and stores it in the shared static. Status "P" leads straight
        /// to opening the current control. Status "A" may instead create a new control row, if the
        /// company allows parallel open days. Any other status only shows a message.
        /// </summary>
        private void AbreCaixaButton_Click(object sender, EventArgs e)
        {
            MensagemStatus.ExibeStatus("Processando a Abertura...", CorFundo.VERMELHO);
            
            var statusCaixaAtual = GerenciadorCaixaDiario.VerificarStatusCaixa(SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual);
            SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual = statusCaixaAtual;

            var criaRegistroNovoDiaCaixa = false;
            
            switch (statusCaixaAtual)
            {
                case "P":
                    {
                        #region Caixa Fechado ou com Pendência
                     
                        break;

                        #endregion
                    }
                case "A":
                    {
                        #region Caixa Aberto

                        #region Verifica se Permite Abrir Multiplos Caixas

                        // With the parameter set, at most two open days per bank are allowed. An
                        // open day is one whose closing time is null or the minimum date. For
                        // example, with 2 already open, the request is refused.
                        if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_PERMITE_MAIS_DE_UM_CAIXA_DIARIO_ABERTO_SIMULTANEAMENTE_SN) == "S")
                        {
                            var contaCaixasEmAberto = Contexto.cash_caixa_diario_controle.Count(p => p.codi_banco_caixa == SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual && (p.data_hora_fechamento == null || p.data_hora_fechamento == DateTime.MinValue));
                            if (contaCaixasEmAberto >= 2)
                            {
                                #region Fica menor que 2 movimentos sem fechar

                                MensagemAlerta.Exibe("Já temos " + contaCaixasEmAberto.ToString() + " Movimentos de Caixa Abertos.\nSinto muito. Não posso abrir mais um.",CorFundo.VERMELHO);
                                // This break leaves the switch, so criaRegistroNovoDiaCaixa stays
                                // false and nothing is opened.
                                break;

                                #endregion
                            }
                            else if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", veja bem... Esse Movimento de Caixa JÁ ESTÁ ABERTO.\nDeseja realmente abrir MAIS UM Movimento de Caixa ?", CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM &&
                                     MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", você tem certeza que quer abrir MAIS UM Movimento de Caixa ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                            {
                                criaRegistroNovoDiaCaixa = true;
                            }
                        }
                        else
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Movimento de Caixa está ABERTO", CorFundo.VERMELHO);
                            SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual = statusCaixaAtual;
                        }

                        #endregion

                        break;

                        #endregion
                    }
                    default:
                        {
                            #region Caixa Fechado

                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Movimento de Caixa está " + (statusCaixaAtual == "F" ? "FECHADO" : "ABERTO"), CorFundo.VERMELHO);
                            SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual = statusCaixaAtual;

                            #endregion

                            break;
                        }
            }
        
            // Opening runs for a pending day or for an approved extra day. Every other path falls
            // through to clearing the status message.
            if (statusCaixaAtual == "P" || criaRegistroNovoDiaCaixa) //aberto sem data/nova abertura com data/raio x
            {
                #region Abertura do Caixa

                // dataMovimento stays at the minimum date unless the single-day dialog supplies a
                // date. That value is what AbrirCaixaDiario receives.
                DateTime dataMovimento = DateTime.MinValue;
                var aberturaOk = true;

                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                {
                    // aberturaOk becomes true only inside the dialog's success handler. Closing
                    // the dialog any other way leaves it false, and no control row is created or
                    // opened.
                    aberturaOk = false;
                    var selecao = new SelecaoDataCaixaDiario(Contexto, SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual);
                    selecao.SelecaoSucesso += (c, r) =>
                    {
                        dataMovimento = selecao.DataCaixaDiario;
                        aberturaOk = true;
                        selecao.Close();
                    };

                    selecao.ShowDialog();
                }

                if (aberturaOk)
                {
                    if (criaRegistroNovoDiaCaixa)
                    {
                        try
                        {
                            var novoCaixaControle = new cash_caixa_diario_controle()
                            {
                                codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                                codi_banco_caixa = SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual,
                                nume_caixa_diario_controle = Contexto.cash_caixa_diario_controle.Where(p => p.codi_banco_caixa == SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual).Max(q => q.nume_caixa_diario_controle) + 1,
                            };

                            Contexto.cash_caixa_diario_controle.AddObject(novoCaixaControle);

                            Contexto.SaveChanges();
                            // The saved row becomes the current control, so AbrirCaixaDiario below
                            // opens the new day instead of the one already open.
                            SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual = novoCaixaControle.codi_caixa_diario_controle;

                        }
                        catch (Exception)
                        {
                            // Any failure while creating the row returns at once. This skips the
                            // status message cleanup and the F5 key press at the end of the
                            // method.
                            return;
                        }
                    }

                    if (GerenciadorCaixaDiario.AbrirCaixaDiario(Contexto, SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual, DateTime.MinValue, dataMovimento))
                    {
                        exibeFiltrosAtivos();

                        MensagemAlerta.Exibe(String.Format("{0}, Pronto! O Caixa foi ABERTO.", Login.UsuarioRegistrado.nome_usuario), CorFundo.VERDECLARO);

                        // The shared status is set to "A" only after AbrirCaixaDiario reports
                        // success. Without that success, the status stays as queried.
                        SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual = "A";

                        // Simulated key presses go to whichever window has focus. What each key
                        // triggers depends on that window's key bindings.
                        MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
                        MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
                        MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F9);
                    }
                }                

                #endregion
            }

            MensagemStatus.LimpaMensagemStatus();

            MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F5);

        }

        private void FechaCaixaButton_Click(object sender, EventArgs e)
        {
            MensagemStatus.ExibeStatus("Processando o Fechamento...", CorFundo.VERMELHO);

            // The code is copied into a local so the queries below use the value read at the start
            // of the method.
            var codigoCaixaDiarioControleAtual = SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual;
            var statusCaixaAtual = GerenciadorCaixaDiario.VerificarStatusCaixa(codigoCaixaDiarioControleAtual);
            SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual = statusCaixaAtual;

            var caixaDiario = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual);

            if (caixaDiario.saldo_inicial == null)
            {
                // Only a register's first day (number 1) may be closed without an opening balance;
                // for any other day, a missing opening balance means the previous day is still open.
                if (caixaDiario.nume_caixa_diario_controle > 1)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Movimento do Caixa ANTERIOR ainda está ABERTO.\nNão posso fechar esse Movimento antes de fechar o Movimento Anterior.", CorFundo.VERMELHO);
                    return;
                }
            }

            // Only status "A" is closed. Fuel-station registers whose bank requires a pump map
            // must have a linked map with at least one reading, plus the user's confirmation.
            // Otherwise the method returns before computing anything.
            switch (statusCaixaAtual)
            {
                case "A":
                    {
                        #region Caixa Aberto

                        #region Verifica Posto de Combustivel e Mapa de Bombas Encerrantes

                        if (Login.AtividadePostoCombustivel)
                        {
                            var bancoOrigem = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroCaixaDiario.CodigoBancoCaixaDiarioAtual);
                            if (TrataBooleano.EhVerdadeiro(bancoOrigem.exig_mapa_de_bomba))
                            {
                                var mapaDeBomba = Contexto.supra_mapa_bomba.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual);
                                if (mapaDeBomba == null)                                
                                {
                                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não achei o Mapa de Bombas vinculado a esse Caixa Diário.", CorFundo.VERMELHO);
                                    return;
                                }

                                if (!Contexto.supra_mapa_bomba_item.Any(p => p.codi_mapa_bomba == mapaDeBomba.codi_mapa_bomba))
                                {
                                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Mapa de Bombas desse Caixa Diário foi aberto, mas as leituras NÃO foram lançadas.", CorFundo.VERMELHO);
                                    return;
                                }

                                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Você já lançou, conferiu e imprimiu o MAPA DE BOMBAS e os ESTOQUES ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                                    return;
                            }
                        }

                        #endregion

                        #region Definiçao do saldo inicial

                        var saldoCalculado = 0m;
                        // For a register's first day the opening balance is taken as 0; for others
                        // .Value relies on the check above having ensured it is set.
                        if (caixaDiario.nume_caixa_diario_controle > 1)
                            saldoCalculado = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual).saldo_inicial.Value;

                        // The balance is recomputed from all the day's entries in the database,
                        // not from the grid rows. Reversed originals and reversals stay in the
                        // sum, but a reversal has the opposite type and the same value. For
                        // example, E 100 followed by its reversal S 100 nets 0.
                        foreach (var lancamento in Contexto.cash_caixa_diario.Where(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual))
                        {
                            if(!lancamento.stat_nao_altera_saldo)
                            {
                                if (lancamento.tipo_movimento == "S")
                                    saldoCalculado -=
                                        lancamento.valo_movimento.GetValueOrDefault();
                                else if (lancamento.tipo_movimento == "E")
                                    saldoCalculado +=
                                        lancamento.valo_movimento.GetValueOrDefault();
                            }
                        }
                        #endregion

                        #endregion

                        // By this point saldoCalculado holds the computed
                        // closing balance passed on to close the day.
                        if (GerenciadorCaixaDiario.FecharCaixaDiario(Contexto, codigoCaixaDiarioControleAtual, saldoCalculado))
                        {
                            // The status and header are updated only after FecharCaixaDiario
                            // reports success. On failure nothing changes here apart from the
                            // final F5 press.
                            SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual = "F";
                            exibeFiltrosAtivos();
                            MensagemAlerta.Exibe(String.Format("{0}, Pronto! O Caixa foi FECHADO.", Login.UsuarioRegistrado.nome_usuario), CorFundo.VERDECLARO);
                        }

                        break;
                    }
                default:
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Movimento de Caixa está " + (statusCaixaAtual == "F" ? "FECHADO" : "com ABERTURA PENDENDENTE"), CorFundo.VERMELHO);
                        break;
                    }
            }

            MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F5);
        }

        /// <summary>
        /// Checks run in this order: permission, last stored status "A", a selected row, an allowed
        /// origin, not already in a reversal pair, and user confirmation. Only after all of them
        /// pass is the reversal entry added and linked.
        /// </summary>
        private void EstornaLancamentoButton_Click(object sender, EventArgs e)
        {
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_CaixaDiario_EstornarLancamentoSN, TipoPermissao.Sim, null, false, true))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Usuário SEM PERMISSÃO para Estornar Lançamentos.", CorFundo.VERMELHO);
                return;
            }

            // This uses the status stored by the last filter selection, open or close. It does not
            // query the database again.
            if (SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual != "A")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", estorno só é permitido quando o CAIXA ESTIVER ABERTO.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            
            cash_caixa_diario itemAtual = null;

            if (ListaBaseTela.GridPesquisa.SelectedItem != null)
                itemAtual = ListaBaseTela.GridPesquisa.SelectedItem as cash_caixa_diario;

            if (itemAtual == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o lançamento que deseja estornar.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            // Origins above 3 are refused unless they are SuprimentoCaixa or OutrasEntradasManual.
            // A null origin counts as 0 and is allowed.
            if (itemAtual.tipo_origem_movimento.GetValueOrDefault() > 3 && itemAtual.tipo_origem_movimento != (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.SuprimentoCaixa && itemAtual.tipo_origem_movimento != (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.OutrasEntradasManual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", somente Troco Abertura,Suprimento de Caixa, Outras Entradas, Sangria e Pagamento de Conta Não Provisionada podem ser estornados.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            if (itemAtual.codi_caixa_diario_estorno != 0 || itemAtual.codi_caixa_diario_estornado != 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado já foi estornado ou é estorno de outro lançamento e não pode ser estornado.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso EXCLUIR o lançto nº " + itemAtual.codi_caixa_diario + " ?", CorFundo.BORDO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                return;

            var contexto = ListaBaseTela.Contexto as CashEntidades;
            var lancamento = contexto.cash_caixa_diario.First(p => p.codi_caixa_diario == itemAtual.codi_caixa_diario);

            // The reversal copies the amount, history, document, payment method and balance flag.
            // It flips the type: "E" becomes "S", and any other type becomes "E". It points back
            // to the original through codi_caixa_diario_estornado.
            var lancamentoEstorno = new cash_caixa_diario()
                                {
                                    codi_caixa_diario_controle = lancamento.codi_caixa_diario_controle,
                                    codi_caixa_diario_estornado = lancamento.codi_caixa_diario,
                                    valo_movimento = lancamento.valo_movimento.GetValueOrDefault(),
                                    data_movimento = DateTime.Now,
                                    tipo_movimento = lancamento.tipo_movimento == "E" ? "S" : "E",
                                    hist_movimento = lancamento.hist_movimento,
                                    nume_documento = lancamento.nume_documento,
                                    tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Estorno, // CxDiario_Origem_Estorno
                                    codi_modalidade = lancamento.codi_modalidade,
                                    stat_nao_altera_saldo = lancamento.stat_nao_altera_saldo
                                };

            // In single-day mode the original's date is moved to the reversal's timestamp, so both
            // rows carry the same date.
            if(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
                lancamento.data_movimento = lancamentoEstorno.data_movimento;

            // A linked payroll row, if any, is unlinked and deleted in the same save that adds the
            // reversal.
            var folhaPag = itemAtual.cash_folha_pagamento.FirstOrDefault();
            if (folhaPag != null)
            {
                itemAtual.cash_folha_pagamento.Remove(folhaPag);
                Contexto.cash_folha_pagamento.DeleteObject(folhaPag);
            }

            Contexto.cash_caixa_diario.AddObject(lancamentoEstorno);
            Contexto.SaveChanges();

            // The reversal's number is read after the first save, so the link written back to the
            // original uses the value that save produced. The second save stores that link.
            lancamento.codi_caixa_diario_estorno = lancamentoEstorno.codi_caixa_diario;
            Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Lançamento estornado com sucesso.", CorFundo.VERDECLARO);
        }

        #endregion

        #region Eventos

        private void ImprimeResumoButton_Click(object sender, EventArgs e)
        {
            // Prints the summary of the current control code, whatever rows the grid currently
            // shows.
            new Cash.Movimento.CaixaDiario.Relatorios.GeradorResumoCaixaDiario().ImprimeResumo(SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual);
        }

        #endregion

        #region ILista

        /// <summary>
        /// Filters the visible rows by the search text. An empty or whitespace search keeps every
        /// row.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;

            // Accents are removed from both the search text and the row text, and the match
            // ignores case.
            var textPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            var entrada = o as cash_caixa_diario;

            // All searchable fields are joined into one string, such as "history_12_date_value". A
            // search matches a piece of any field. For example, "12" matches entry 12 but also a
            // value like 112.
            var objFindInText = entrada.hist_movimento;
            objFindInText += "_" + entrada.codi_caixa_diario;
            if (entrada.data_movimento.HasValue)
                objFindInText += "_" + entrada.data_movimento.Value.ToShortDateString();
            objFindInText += "_" + entrada.valo_movimento;

            return TrataString.RemoveAcentos(objFindInText).ToUpper().Contains(textPesquisa.ToUpper());
        }



        #endregion

    }
}
