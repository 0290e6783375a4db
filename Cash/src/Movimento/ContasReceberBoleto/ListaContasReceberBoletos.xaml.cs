/*
 * Lists bank collection slips in a WPF grid and drives their remittance and return cycle with the
 * bank. The string field nome_arquivo_remessa doubles as a queue marker: it is empty, "Enviar",
 * "VENCIDO-SEM REMESSA", or the name of the remittance file that carried the slip. The marking
 * handlers set "Enviar". GerarRemessaButton_OnClick writes each queued slip of the filtered
 * account into a CNAB file through Boleto2Net and relabels it. ProcessarRetornoButton_OnClick
 * reads a bank return file, updates slips and posts receipts to linked receivables. All handlers
 * share one Contexto and the account and date range kept on SelecaoFiltroContasReceberBoletos, so
 * remittance and return work act on the account chosen in the compound filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Movimento.ContaCorrente;
using Cash.Movimento.ContasReceber;
using Cash.Movimento.ContasReceberBoleto;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberBoleto
{
    /// <summary>
    /// Screen control exposed through ILista. It wraps a ListaBase that provides the grid, search
    /// box, filter labels and buttons, and adds the slip operations as toolbar buttons and keyboard
    /// and mouse handlers.
    /// </summary>
    public class ListaContasReceberBoletos : UserControl, ILista
    {
        const string Titulo = "Boletos de Cobrança Bancária";
        /// <summary>
        /// Single context used by the grid source, every handler and the return import. Each
        /// SaveChanges call persists whatever is pending in it, and DescartaAlteracoes rolls back
        /// all of it, not only the last operation's changes.
        /// </summary>
        public CashEntidades Contexto;
        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_ContasAReceberTL; } }

        /// <summary>
        /// Created once in the constructor and used by every handler for the grid, search box,
        /// buttons and filter labels.
        /// </summary>
        public ListaBase ListaBaseTela { get; private set; }

        public ICollectionView View;
        /// <summary>
        /// Ordered by emission date and then by slip key, so slips of the same day keep a stable
        /// order. With no filter, the query runs at once into a list. With a filter, Filtro runs in
        /// memory through Enumerable.Where over the rows the database returns, giving a deferred
        /// sequence that queries again each time it is enumerated.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                var v =
                    Contexto.cash_boleto_cobranca.OrderBy(p => p.data_emissao).ThenBy(p => p.codi_boleto_cobranca);
                return Filtro == null ? v.ToList() : v.Where(Filtro);
            }
        }
        /// <summary>
        /// Predicate copied from the compound search window on each successful selection; null
        /// means every slip is listed.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

        /// <summary>
        /// Builds the grid and toolbar, then revisits slips still waiting to be sent and flags the
        /// overdue ones before the list is used.
        /// </summary>
        public ListaContasReceberBoletos()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            // Widths are given as fractions. The Vencto column binds the slip key and leaves
            // ConversorVenctoBoleto to produce the displayed value from it.
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Nº do Boleto", new Binding("nume_boleto") {StringFormat = "{0:n}"}, 0.13, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Emissão", new Binding("data_emissao") {StringFormat = "{0:d}"}, 0.12, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Vencto", new Binding("codi_boleto_cobranca") {Converter = new ConversorVenctoBoleto()}, 0.12, AlinhamentoColuna.CENTRO),
                new ColunaTexto("C.Rec.", new Binding("codi_conta_receber"), 0.06, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Agrupamento", new Binding("codi_agrupamento_conta_receber"), 0.06, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Sacado", new Binding("geral_relacionamento.nome_razao_social"), 0.25, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Inf.Adicionais", new Binding("info_adicional"), 0.25, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Valor R$", new Binding("valo_boleto") {StringFormat = "{0:n2}"}, 0.12, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Remessa", new Binding("nome_arquivo_remessa"), 0.14, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Retorno", new Binding("nome_arquivo_retorno"), 0.14, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Status", new Binding("stat_retorno"), 0.03, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Ocorrência", new Binding("obse_retorno"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Motivo", new Binding("stat_motivo"), 0.05, AlinhamentoColuna.ESQUERDA),
            };
            // Colecao is read here while Filtro is still null, so the list starts from all slips.
            // The compound search window is set to open first, and its filter then narrows the
            // list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof (DetalheContasReceberBoletos),
                // ReSharper disable once UseObjectOrCollectionInitializer
                JanelaPesquisaComposta = new SelecaoFiltroContasReceberBoletos(Contexto),
                AbrePrimeiroJanelaPesquisaComposta = true
            };
            // Filtro is assigned before the refresh is requested. The filter labels are rewritten
            // afterwards from the values the window left on SelecaoFiltroContasReceberBoletos.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
            };
            // Colours each row by situ_boleto: C is dark grey, J (rejected) red, L (liquidated)
            // lime green and X (written off unpaid) dark orange; R and any other state stay black.
            // The reset to black comes first, so a row container reused for another slip does not
            // keep the earlier colour.
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null) return;
                var boleto = args.Row.DataContext as cash_boleto_cobranca;
                args.Row.Foreground = Brushes.Black;
                if (boleto != null)
                {
                    if (boleto.situ_boleto == "C") args.Row.Foreground = Brushes.DarkGray;
                    else if (boleto.situ_boleto == "J") args.Row.Foreground = Brushes.Red;
                    else if (boleto.situ_boleto == "L") args.Row.Foreground = Brushes.LimeGreen;
                    else if (boleto.situ_boleto == "X") args.Row.Foreground = Brushes.DarkOrange;
                }
            };
            // Space toggles the selected slip in or out of the remittance queue. Double click and
            // the Remessa +/- button run the same toggle.
            ListaBaseTela.PreviewKeyDown += MarcaDesmarcaLancamento_PreviewKeyDown;
            ListaBaseTela.GridPesquisa.ToolTip = "Use a a Barra de Espaço para Marcar ou Desmarcar boleto para Remessa";
            ListaBaseTela.OcultaBotaoExcluir = ListaBaseTela.OcultaBotaoIncluir = true;

            ListaBaseTela.MouseDoubleClick += MarcaDesmarcaSelecionado_OnClick;
            ListaBaseTela.visualizarButton.Visibility = Visibility.Collapsed;
            ListaBaseTela.AdicionaParametroPesquisa("Nº Lançto.", null);
            ListaBaseTela.AdicionaParametroPesquisa("Retorno", "stat_retorno");
            // exibeFiltrosAtivos writes to titles 1 and 3. With titles numbered from 0 in the
            // order added, these are the empty green and magenta labels, so new titles placed
            // before them would shift that text.
            ListaBaseTela.AdicionaNovoTituloFiltro("Conta:");
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Emissão:");
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            // Gerar Remessa and Retorno act on the account held by the compound filter, not on the
            // grid selection.
            ListaBaseTela.AdicionaNovoBotaoOperacao("Remessa +/-", "Ctrl R", MarcaDesmarcaSelecionado_OnClick);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Todos +", "Ctrl T", MarcarTodos_OnClick);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Gerar Remessa", "Ctrl G", GerarRemessaButton_OnClick);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Retorno", "Ctrl O", ProcessarRetornoButton_OnClick);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Visualizar/Imprimir", "Ctrl P", ImprimirSelecionado_OnClick);
            AddChild(ListaBaseTela);
            // Set when any slip changes, so the database is written at most once, and not at all
            // if nothing qualifies.
            var atualizaBanco = false; 
            // Uses the filter values present when the screen is built. A slip qualifies if it is
            // not C, was emitted in the date range, belongs to the current account and is not yet
            // tied to a remittance file. ToList ends this query before the per-slip receivable
            // lookups run on the same context.
            Contexto.cash_boleto_cobranca.Where(p => p.situ_boleto != "C" &&
                                                  p.data_emissao >= SelecaoFiltroContasReceberBoletos.DataInicialAtual &&
                                                  p.data_emissao <= SelecaoFiltroContasReceberBoletos.DataFinalAtual &&
                                                  p.codi_banco_caixa == SelecaoFiltroContasReceberBoletos.BancoCaixaAtual &&
                                                  (String.IsNullOrEmpty(p.nome_arquivo_remessa) ||
                                                  p.nome_arquivo_remessa == "Enviar" ||
                                                  p.nome_arquivo_remessa == "VENCIDO-SEM REMESSA")).ToList().ForEach(p =>
            {
                var cr = Contexto.cash_conta_receber.FirstOrDefault(q => q.codi_conta_receber == p.codi_conta_receber);
                // A slip whose receivable is due before today becomes VENCIDO-SEM REMESSA, which
                // also takes a slip marked Enviar out of the queue. A slip flagged earlier whose
                // receivable is no longer overdue, or is not found, is cleared to empty rather
                // than put back in the queue. For example, moving a due date forward after the
                // flag returns the slip to empty on the next opening.
                if (cr != null && cr.data_vencimento < DateTime.Today)
                {
                    //VERIFICA BOLETOS NÃO  LIBERADOS E VENCIDOS 
                    p.nome_arquivo_remessa = "VENCIDO-SEM REMESSA";
                    atualizaBanco = true;
                }
                else if (p.nome_arquivo_remessa == "VENCIDO-SEM REMESSA")
                {
                    p.nome_arquivo_remessa = "";
                    atualizaBanco = true;
                }
            });
            if (atualizaBanco) Contexto.SaveChanges();
        }
        /// <summary>
        /// Shows the account on label 1 as short code, dash and name. Label 3 shows the emission
        /// range as one date when both ends are the same day, or as "start a end" otherwise. If the
        /// account is not found, label 1 keeps its previous text.
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            var contaBanco = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroContasReceberBoletos.BancoCaixaAtual);
            if (contaBanco != null) ListaBaseTela.ObterTituloFiltro(1).Content = contaBanco.nume_codigo_reduzido + "-" + contaBanco.nome_banco_caixa;
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroContasReceberBoletos.DataInicialAtual.ToShortDateString();
            ListaBaseTela.ObterTituloFiltro(3).Content += SelecaoFiltroContasReceberBoletos.DataInicialAtual == SelecaoFiltroContasReceberBoletos.DataFinalAtual
                ? ""
                : " a " + SelecaoFiltroContasReceberBoletos.DataFinalAtual.ToShortDateString();
        }

        #region BOTÕES DA TOOLBAR
        void MarcaDesmarcaLancamento_PreviewKeyDown(object Sender, KeyEventArgs e)
        {
            // Only Space is handled; other keys pass on untouched.
            if (e.Key != Key.Space) return;
            var itemAtual = ListaBaseTela.GridPesquisa.SelectedItem as cash_boleto_cobranca;
            // Only a space pressed in the grid toggles the slip; a space typed in the search box or
            // on another control of the list is left to it.
            if (itemAtual == null || !ListaBaseTela.GridPesquisa.IsKeyboardFocusWithin) return;
            // Nulls are passed because the toggle reads only the grid selection.
            MarcaDesmarcaSelecionado_OnClick(null,null);
            // The selected row is brought on screen before its container is fetched by
            // SelectedIndex. Focus then moves from that row to the next focusable element.
            ListaBaseTela.GridPesquisa.ScrollIntoView(ListaBaseTela.GridPesquisa.SelectedItem);
            var row = (DataGridRow)ListaBaseTela.GridPesquisa.ItemContainerGenerator.ContainerFromIndex(ListaBaseTela.GridPesquisa.SelectedIndex);
            row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// Toggles one slip in the remittance queue. A slip marked Enviar is simply taken out. Any
        /// other slip goes through checks in order: overdue receivable, settled return status,
        /// earlier remittance. Only then does it become Enviar. Each outcome that changes the slip
        /// is saved at once.
        /// </summary>
        void MarcaDesmarcaSelecionado_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = (cash_boleto_cobranca)ListaBaseTela.GridPesquisa.SelectedItem;
            if (itemAtual == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Boleto que deseja adicionar/retirar da Remessa.", CorFundo.AMARELO);
                ListaBaseTela.visualizarButton.Focus();
                return;
            }
            if (!string.IsNullOrEmpty(itemAtual.nome_arquivo_remessa) && itemAtual.nome_arquivo_remessa == "Enviar") // SE FOR O CASO DE REMOVER DA LISTA DE ENVIO
            {
                // Clearing to empty puts the slip back among those the bulk marking and the
                // startup check consider.
                itemAtual.nome_arquivo_remessa = "";
                Contexto.SaveChanges();
            }
            else
            {
                // Slips with key 0, such as those created while reading a return, have no
                // receivable and skip the due-date check.
                if (itemAtual.codi_conta_receber > 0)
                {
                    //VERIFICA BOLETOS NÃO LIBERADOS E VENCIDOS 
                    var contaAtual =
                        Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == itemAtual.codi_conta_receber);
                    // The flag is saved even though the toggle is refused, and the slip then shows
                    // VENCIDO-SEM REMESSA in the Remessa column.
                    if (contaAtual != null && contaAtual.data_vencimento < DateTime.Today)
                    {
                        itemAtual.nome_arquivo_remessa = "VENCIDO-SEM REMESSA";
                        Contexto.SaveChanges();
                        MensagemAlerta.Exibe("Boleto Vencido em " + contaAtual.data_vencimento.Value.ToShortDateString() + " NÃO PODE SER ENVIADO.", CorFundo.AMARELO);
                        return;
                    }
                }
                // stat_retorno holds the two-character status read from a return file and is
                // tested as a substring of this code list. 06 and 09 are the codes
                // ProcessarRetornoButton_OnClick maps to liquidated and written off.
                if(!String.IsNullOrEmpty(itemAtual.stat_retorno) && "06_09_15_17".Contains(itemAtual.stat_retorno))
                {
                    MensagemAlerta.Exibe("Esse Boleto já foi Baixado ou Liquidado.\nNÃO PODE SER ENVIADO.", CorFundo.AMARELO);
                    return;
                }
                // A non-empty name here is either an earlier remittance file name or VENCIDO-SEM
                // REMESSA for a slip whose receivable is no longer overdue. In both cases the user
                // must confirm, and answering no leaves the slip unchanged.
                if(!String.IsNullOrEmpty(itemAtual.nome_arquivo_remessa) && MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", esse Boleto já foi incluído na Remessa " + itemAtual.nome_arquivo_remessa+"\nQuer incluí-lo novamente para Remessa ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;
                itemAtual.nome_arquivo_remessa = "Enviar";
                Contexto.SaveChanges();
            }

        }
        /// <summary>
        /// Queues in one step every slip the startup check would consider: not C, in the filter's
        /// date range and account, and with no remittance file yet. The count shown leaves out
        /// slips already flagged overdue but includes those already marked Enviar. Example: 5
        /// matching slips, 2 flagged overdue and 1 already Enviar give a prompt for 3.
        /// </summary>
        void MarcarTodos_OnClick(object sender, RoutedEventArgs e)
        {
            var listaMarcar = Contexto.cash_boleto_cobranca.Where(p => p.situ_boleto != "C"  &&
                                                  p.data_emissao >= SelecaoFiltroContasReceberBoletos.DataInicialAtual &&
                                                  p.data_emissao <= SelecaoFiltroContasReceberBoletos.DataFinalAtual &&
                                                  p.codi_banco_caixa == SelecaoFiltroContasReceberBoletos.BancoCaixaAtual &&
                                                  (String.IsNullOrEmpty(p.nome_arquivo_remessa) || 
                                                  p.nome_arquivo_remessa == "Enviar" ||
                                                  p.nome_arquivo_remessa == "VENCIDO-SEM REMESSA")).ToList();
            var qtd = listaMarcar.Count(p => p.nome_arquivo_remessa != "VENCIDO-SEM REMESSA");
            if (qtd == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", NÃO há Boletos a marcar como 'Enviar' Remessa.", CorFundo.AMARELO);
                ListaBaseTela.filtrarButton.Focus();
                return;
            }
            if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", deseja mesmo marcar " + qtd + " Boleto(s) para enviar na PRÓXIMA Remessa ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
            {
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            MensagemStatus.ExibeStatus("Marcando os Boletos...", CorFundo.CINZA);
            // Each slip is judged again against today: overdue ones get VENCIDO-SEM REMESSA and
            // all others Enviar. A previously flagged slip whose receivable is no longer overdue,
            // or has none, is queued too, so the number finally queued can differ from the number
            // asked about.
            listaMarcar.ForEach(p =>
            {
                // VERIFICA BOLETOS NÃO  LIBERADOS E VENCIDOS 
                var cr = Contexto.cash_conta_receber.FirstOrDefault(q => q.codi_conta_receber == p.codi_conta_receber);
                if (cr != null && cr.data_vencimento < DateTime.Today) p.nome_arquivo_remessa = "VENCIDO-SEM REMESSA";
                else p.nome_arquivo_remessa = "Enviar";
            });
            // One SaveChanges writes every slip changed in the loop.
            Contexto.SaveChanges();
            MensagemStatus.LimpaMensagemStatus();
        }

        /// <summary>
        /// Opens the stored PDF of the selected slip with the program the shell associates with it;
        /// nothing is generated here. The path is the base folder, then Cobranca, the company CNPJ
        /// or CPF, BoletosEmitidos, the slip account's short code, and a name built from customer,
        /// slip number and due date.
        /// </summary>
        void ImprimirSelecionado_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = (cash_boleto_cobranca)ListaBaseTela.GridPesquisa.SelectedItem;
            if (itemAtual == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Boleto que deseja imprimir.", CorFundo.AMARELO);
                ListaBaseTela.visualizarButton.Focus();
                return;
            }
            var CNPJ = "";
            // The CNPJ is preferred and the CPF is used only when no CNPJ is set. Either one
            // becomes a folder name, so a company with neither stops here.
            if (!String.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cnpj)) CNPJ = Login.EmpresaRegistrada.nume_cnpj;
            else if (!String.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cpf)) CNPJ = Login.EmpresaRegistrada.nume_cpf;
            else
            {
                MensagemAlerta.Exibe("Falta informar o CNPJ ou CPF no Cadastro da Empresa", CorFundo.AMARELO);
                return;
            }
            var bancoDestino = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == itemAtual.codi_banco_caixa);
            var contaReceber = Contexto.cash_conta_receber.FirstOrDefault(p => itemAtual.codi_conta_receber == p.codi_conta_receber);

            var relacionamento = "";
            // The customer name has slashes turned into spaces and accents removed, and is passed
            // through Trunca(20) before it enters the file name.
            if (contaReceber != null) relacionamento = contaReceber.geral_relacionamento.nome_razao_social.Replace("/", " ").RemoveAcentos().Trunca(20);
            // Slips with no receivable, such as those created from a return, have no file to open.
            if (contaReceber == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este Boleto não tem Conta a Receber vinculada. Não há arquivo de boleto para abrir.", CorFundo.AMARELO);
                return;
            }
            // Example: slip number 123 gives "<name>_Boleto_123_Vencto_<due date>". The date's
            // slashes become dashes, and every space, including those inside the name, becomes an
            // underscore.
            var nomeArquivoBoleto = (relacionamento.RemoveAcentos() + " Boleto " + itemAtual.nume_boleto + " Vencto " + contaReceber.data_vencimento.Value.ToShortDateString().Replace("/", "-")).Replace(" ", "_");
            // When Login.BancoAdmValrazo is set, the upper-cased nome_banco_atual of the
            // customer's licence record in the Titanium context is appended. With no such record,
            // the name is left as it is.
            if (Login.BancoAdmValrazo)
            {
                var banco = Login.ContextoTitanium.sistema_licenca_software.Where(p => p.codi_relacionamento == contaReceber.codi_relacionamento).ToList().FirstOrDefault();
                if(banco != null) nomeArquivoBoleto += "_" + banco.nome_banco_atual.ToUpper();
            }
            nomeArquivoBoleto += ".pdf";
            // Path.Combine with a single argument returns it unchanged. The user's folder
            // parameter, when set, replaces the common folder as the base.
            var pastaBoleta = Path.Combine(Login.PastaArquivosComunsValrazo);
            var pastaUsuario = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado,Parametros.U_PASTA_DO_USUARIO_PARA_SALVAR_BOLETOS_E_REMESSAS_DE_COBRANCA);
            if (!String.IsNullOrEmpty(pastaUsuario))
            {
                pastaBoleta = Path.Combine(pastaUsuario);
            }
            var pastaBoletoAbrir = Path.Combine(pastaBoleta, "Cobranca", CNPJ, "BoletosEmitidos", bancoDestino.nume_codigo_reduzido, nomeArquivoBoleto);
            try
            {
                // Process.Start hands the path to the shell. Any failure, such as a missing file
                // or no associated program, is reported with the full path instead of propagating.
                Process.Start(pastaBoletoAbrir);
            }
            catch
            {
                MensagemAlerta.Exibe("Não foi possível abrir o boleto:\n" + pastaBoletoAbrir, CorFundo.AMARELO);
            }
        }

        /// <summary>
        /// Writes the remittance file for the filtered account. It checks, in order: that one
        /// account is filtered, that the next-remittance number parses to a non-zero integer, that
        /// the account has a queued slip, that the user confirms, and that the company has a CNPJ
        /// or CPF. The queue is read by account only, so queued slips outside the filter's date
        /// range go out too. On success the sent slips are relabelled and the account's counter
        /// advances, all in one save.
        /// </summary>
        void GerarRemessaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (SelecaoFiltroContasReceberBoletos.BancoCaixaAtual == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", filtre 1 Banco/Conta Cobrança por vez para gerar a Remessa.", CorFundo.AMARELO);
                ListaBaseTela.filtrarButton.Focus();
                return;
            }
            var contaBanco = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroContasReceberBoletos.BancoCaixaAtual);
           
            int nroRemessa;
            // TryParse leaves 0 on failure, so an empty or non-numeric number is treated like 0
            // and refused.
            int.TryParse(contaBanco.nume_proxima_remessa, out nroRemessa);
            if (nroRemessa == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe o nº da Próxima Remessa no Cadastro da Conta Banco/Cobrança.", CorFundo.AMARELO);
                ListaBaseTela.filtrarButton.Focus();
                return;
            }
            var qtdMarcadoRemessa = Contexto.cash_boleto_cobranca.Count(p => p.situ_boleto != "C" && p.codi_banco_caixa == contaBanco.codi_banco_caixa && p.nome_arquivo_remessa == "Enviar");
            if (qtdMarcadoRemessa == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", NÃO há Boletos p/ gerar Remessa.", CorFundo.AMARELO);
                ListaBaseTela.filtrarButton.Focus();
                return;
            }
            if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", deseja mesmo gerar a Remessa nº " + nroRemessa + " com " + qtdMarcadoRemessa + " Boleto(s) ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
            {
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            MensagemStatus.ExibeStatus("Gerando arquivo remessa...", CorFundo.CINZA);
            var CNPJ = "";
            if (!String.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cnpj)) CNPJ = Login.EmpresaRegistrada.nume_cnpj;
            else if (!String.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cpf)) CNPJ = Login.EmpresaRegistrada.nume_cpf;
            else
            {
                MensagemAlerta.Exibe("Falta informar o CNPJ ou CPF no Cadastro da Empresa", CorFundo.AMARELO);
                return;
            }
            // The folder chain is base (the user's parameter or the common folder), Cobranca, CNPJ
            // or CPF, Remessa, then the account short code.
            var pastaRemessa = Path.Combine(Login.PastaArquivosComunsValrazo, "Cobranca");
            var pastaUsuario = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_DO_USUARIO_PARA_SALVAR_BOLETOS_E_REMESSAS_DE_COBRANCA);
            var pastaRaiz = Login.PastaArquivosComunsValrazo;
            if (!String.IsNullOrEmpty(pastaUsuario))
            {
                pastaRemessa = Path.Combine(pastaUsuario, "Cobranca");
                pastaRaiz = pastaUsuario;
            }
            var pastaRemessaCnpj = Path.Combine(pastaRemessa, CNPJ);
            var pastaRemessaEmpresa = Path.Combine(pastaRemessaCnpj, "Remessa");
            var pastaRemessaConta = Path.Combine(pastaRemessaEmpresa, contaBanco.nume_codigo_reduzido);
            // This flag is true when a folder could not be created. Each level
            // is created in turn so the error names the first level that failed.
            var falhaCriarPastas = false;
            // Starts as a plain Exception, so the value handed on is never null; it is shown only
            // when the flag is set.
            var excecaoCriarPastas = new Exception();
            try
            {
                var pastaDestino = pastaRaiz;
                if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino); //Cria Pasta Destino caso não exista
                try
                {
                    pastaDestino = pastaRemessa;
                    if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino); //Cria Pasta Cobrança caso não exista
                    try
                    {
                        pastaDestino = pastaRemessaCnpj;
                        if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino); //Cria Pasta da Empresa caso não exista
                        try
                        {
                            pastaDestino = pastaRemessaEmpresa;
                            if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino);     //Cria Pasta Remessa caso não exista
                            try
                            {
                                pastaDestino = pastaRemessaConta;
                                if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino);     //Cria Pasta da Conta caso não exista
                            }
                            catch (Exception ex)
                            {
                                falhaCriarPastas = true;
                                excecaoCriarPastas = ex;
                            }
                        }
                        catch (Exception ex)
                        {
                            falhaCriarPastas = true;
                            excecaoCriarPastas = ex;
                        }
                    }
                    catch (Exception ex)
                    {
                        falhaCriarPastas = true;
                        excecaoCriarPastas = ex;
                    }
                }
                catch (Exception ex)
                {
                    falhaCriarPastas = true;
                    excecaoCriarPastas = ex;
                }
            }
            catch(Exception ex) { excecaoCriarPastas = ex; falhaCriarPastas = true; }
            // A folder failure is shown through ExcecaoValrazo, and no file is written and no slip
            // is changed.
            if (falhaCriarPastas)
            {
                ExcecaoValrazo.mostrarMensagem("Erro ao gerar Remessa", null, excecaoCriarPastas);
                return;
            }
            // Queued slips are read again after the confirmation, so the set written is the one in
            // the database at this moment.
            var listaBoletoGravar = Contexto.cash_boleto_cobranca.Where(p => p.situ_boleto != "C" && p.codi_banco_caixa == contaBanco.codi_banco_caixa && p.nome_arquivo_remessa == "Enviar").ToList();
            var bancoDestino = Contexto.sistema_banco.FirstOrDefault(p => p.codi_banco == contaBanco.nume_banco);
            short codigoBanco;
            // The compensation code is parsed to short. A non-numeric value gives 0, which is
            // passed to Boleto2Net.Banco.Instancia as it is.
            short.TryParse(bancoDestino.nume_codigo_compensacao, out codigoBanco);

            var NovosBoletos = new Boleto2Net.Boletos();
            var listaBoletoEnviados = new List<cash_boleto_cobranca>();
            foreach (var itemBoleto in listaBoletoGravar)
            {
                NovosBoletos.Banco = Boleto2Net.Banco.Instancia(codigoBanco);
                var nossoNumero = itemBoleto.nosso_numero;
                //CONTA A RECEBER
                if (itemBoleto.codi_conta_receber > 0)
                {
                    var contaReceber = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == itemBoleto.codi_conta_receber);
                    if (contaReceber != null)
                    {
                        // A slip enters the file only if its receivable exists and
                        // GerenciadorBoletos returns a result. Slips left out keep Enviar and stay
                        // queued, and slips with key 0 are never sent.
                        var boleto = new GerenciadorBoletos(contaBanco, codigoBanco);
                        var boletoGerado = boleto.ProcessaBoleto(Contexto, contaReceber, nossoNumero);
                        if (boletoGerado != null)
                        {
                            NovosBoletos.Add(boletoGerado.Boleto);
                            listaBoletoEnviados.Add(itemBoleto);
                        }
                    }
                }
            }
            // CNAB400 is used for bank codes 237, 422 and 748, and CNAB240 for every other code.
            var tipoArquivo = NovosBoletos.Banco.Codigo == 237 || NovosBoletos.Banco.Codigo == 422 || NovosBoletos.Banco.Codigo == 748 ? Boleto2Net.TipoArquivo.CNAB400 : Boleto2Net.TipoArquivo.CNAB240;
            var ArquivoRemessa = new Boleto2Net.ArquivoRemessa(NovosBoletos.Banco, tipoArquivo, nroRemessa);
            // If Boleto2Net supplies a name shorter than 6 characters, one is built from the
            // layout, the account short code, the account number passed through RemoveNaoNumeros,
            // the sequence and today's short date with dashes, ending in .REM. The sequence is
            // padded to 4 digits, or 5 above 9999. Example: CNAB400, short code 01 and sequence 7
            // give CNAB400_01_<account>_0007_<date>.REM.
            var nomeArquivoRemessa = ArquivoRemessa.NomeArquivo.Length < 6 ? tipoArquivo.ToString() + "_"+contaBanco.nume_codigo_reduzido + "_"+ contaBanco.nume_banco_conta_corrente.RemoveNaoNumeros() + "_" + nroRemessa.ToString().PadLeft(nroRemessa>9999 ? 5 : 4, '0') + "_" + DateTime.Today.ToShortDateString().Replace("/", "-") + ".REM" : ArquivoRemessa.NomeArquivo;
            var arquivoRemessa = Path.Combine(pastaRemessaConta,nomeArquivoRemessa);
            // For code 748 an existing file is not overwritten. "CRM" in the path is replaced in
            // turn by RM1 to RM9 until a free name is found, ten names in all. Trace: if CRM and
            // RM1 exist, i reaches 3 with RM2 free and the loop stops there. The path must contain
            // CRM for the name to advance; otherwise every try checks the same path.
            if (NovosBoletos.Banco.Codigo == 748)
            {
                // TENTA GERAR ARQUIVOS DE REMESSA DE 1 A 9 VEZES AO DIA 
                // Sequencial: 1-CRM / 2-RM1 / 3-RM2 /  4-RM3 /  5-RM4 /  6-RM5 /  7-RM6 /  8-RM7 /  9-RM8 / 10-RM9
                var ultimaLetraNomeArquivo = "CRM";
                var i = 1;
                for (; i < 10; i++)
                {
                    if (!File.Exists(arquivoRemessa)) break; 
                    var proximaLetraNomeArquivo = "RM" + i;
                    arquivoRemessa = arquivoRemessa.Replace(ultimaLetraNomeArquivo, proximaLetraNomeArquivo);
                    ultimaLetraNomeArquivo = proximaLetraNomeArquivo;
                }
                // i is 10 only when RM9 was reached. If that name exists too, nothing is written
                // and no slip changes.
                if (i > 9 && File.Exists(arquivoRemessa))
                {
                    MensagemAlerta.Exibe("É permitido gerar no MÁXIMO 10 Remessas por dia.",CorFundo.AMARELO);
                    return;
                }
            }

            // FileMode.Create overwrites an existing file, so for codes other than 748 a
            // remittance with the same name is replaced.
            using (var fs = new FileStream(arquivoRemessa, FileMode.Create))
            {
                ArquivoRemessa.GerarArquivoRemessa(NovosBoletos, fs);
            }

            var nomeArquivoAtualizarLancamento = GerenciadorArquivos.ObterNomeDoArquivo(arquivoRemessa);
            foreach (var p in listaBoletoEnviados)
            {
                // The name is truncated to 35 characters to fit the column. Slips written to the
                // file leave the "Enviar" state, so they will not go out again.
                p.nome_arquivo_remessa = nomeArquivoAtualizarLancamento.Trunca(35);
                p.data_remessa = DateTime.Today;
                p.situ_boleto = "R"; //REMETIDO
            }
            // The counter is stored back as text and saved with the relabelled slips in one
            // SaveChanges. If that save fails, neither is written to the database, although the
            // file already exists on disk.
            contaBanco.nume_proxima_remessa = (nroRemessa + 1).ToString();
            Contexto.SaveChanges();
            MensagemAlerta.Exibe("Remessa " + arquivoRemessa + "\nGravado com sucesso.",CorFundo.VERDE);
        }

        /// <summary>
        /// Imports a bank return file for the filtered account. A dialog chooses the file, and its
        /// success event does all the work: header checks, one update per detail record, receipts
        /// and bank entries for liquidated slips tied to receivables, and a single save at the end.
        /// Any exception in that work rolls back every pending change through DescartaAlteracoes.
        /// </summary>
        void ProcessarRetornoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var CNPJ = "";
            if (!String.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cnpj)) CNPJ = Login.EmpresaRegistrada.nume_cnpj;
            else if (!String.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cpf)) CNPJ = Login.EmpresaRegistrada.nume_cpf;
            else
            {
                MensagemAlerta.Exibe("Falta informar o CNPJ ou CPF no Cadastro da Empresa", CorFundo.AMARELO);
                return;
            }
            var contaBanco = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroContasReceberBoletos.BancoCaixaAtual);
            // A missing collection-expense account on the bank account stops the import before any
            // file is chosen.
            if (GerenciadorObjetos.EstaNuloOuZero(contaBanco.codi_conta_operacional_despesa_cobranca))
            {
                MensagemAlerta.Exibe("Falta informar a Conta de Despesa de Cobrança no cadastro da Conta Bancária "+contaBanco.nume_codigo_reduzido+"-"+contaBanco.nome_banco_caixa, CorFundo.AMARELO);
                return;
            }
            // Compensation code kept as text; only 748 changes how the nosso número is read.
            var codigoBancoCompe = Contexto.sistema_banco.FirstOrDefault(p => p.codi_banco == contaBanco.nume_banco).nume_codigo_compensacao;
            var selecaoRetorno = new SelecaoArquivoRetorno(CNPJ, contaBanco.nume_codigo_reduzido);
            selecaoRetorno.SelecaoSucesso += (c, o) =>
            {
                var arquivoLeitura = "";
                try
                {
                    // Rates come from company parameters with dots turned into commas before
                    // parsing under the current culture. A rate that does not parse stays 0, and
                    // the matching adjustment is skipped.
                    var taxaMulta = new decimal(); decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".",","), out taxaMulta);
                    var taxaJuros = new decimal(); decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".", ","), out taxaJuros);

                    // The whole file is read into memory and split on newline. A trailing carriage
                    // return stays at the end of each piece, beyond the fields read.
                    var leitura = new StreamReader(selecaoRetorno.ArquivoRetorno);
                    arquivoLeitura = leitura.ReadToEnd();
                    leitura.Close();
                    var mensagemErro = "O arquivo não possui informações de Boletos de Cobrança.";
                    var nomeArquivo = selecaoRetorno.nomeArquivoTextBox.Text;
                    short linha = 0;
                    // A file without any newline is not read at all, and the default message is
                    // shown.
                    if (arquivoLeitura.Contains("\n"))
                    {
                        //Lê cada linha do arquivo
                        foreach (var linhaLida in arquivoLeitura.Split('\n'))
                        {
                            // A record whose first character is 9 is the trailer and ends the
                            // reading.
                            if (linhaLida.Substring(0, 1) == "9") break;//ÚLTIMA LINHA TRAILER
                            // The leading "?" shifts the text by one, so each Substring start
                            // equals the 1-based position of the field in the layout: Substring(3,
                            // 7) reads positions 3 to 9. Padding to 400 keeps short records from
                            // failing on the field reads.
                            var linhaRetorno = "?" + linhaLida.PadRight(400, ' '); // acrescenta espaço em branco ao final de cada linha
                            // The first record is the header. It must carry RETORNO at positions 3
                            // to 9, and the convênio at positions 27 to 31 must equal the
                            // account's. A failure leaves mensagemErro set and stops the reading
                            // before any slip is touched. Success clears it, and it is not set
                            // again.
                            if (linha == 0)
                            {
                                if (linhaRetorno.Substring(3, 7) != "RETORNO")//VERIFICA SE É ARQUIVO RETORNO
                                {
                                    break;
                                }
                                if (contaBanco.nume_convenio_cobranca != linhaRetorno.Substring(27, 5))// PEGA O CONVÊNIO DO ARQUIVO RETORNO E VALIDA COM A CONTA FILTRADA
                                {
                                    mensagemErro = "O nº do Convênio da Cobrança da Conta " + contaBanco.nume_codigo_reduzido + " é " + contaBanco.nume_convenio_cobranca + ".\nNo arquivo retorno, o nº do Convênio é " + linhaRetorno.Substring(27, 5) + ". Portanto, não posso processar o arquivo.";
                                    break;
                                }
                                linha = 1;
                                mensagemErro = "";
                                continue;
                            }

                            // Nosso número is read from positions 48 to 62. For code 748 it is
                            // rebuilt as the account short code, positions 50 to 55, a dash and
                            // the digit at position 56.
                            var nossoNumero = linhaRetorno.Substring(48, 15);
                            //atualiza Nosso Numero
                            if (codigoBancoCompe == "748") nossoNumero = contaBanco.nume_codigo_reduzido + linhaRetorno.Substring(50, 6) + "-" + linhaRetorno.Substring(56, 1);

                            // The status is at positions 109 and 110. Money fields are 13 digits
                            // with two implied decimals, so "0000000012345" becomes 123.45. A
                            // field that is not numeric throws and abandons the whole import.
                            var statusRetorno = linhaRetorno.Substring(109, 2);
                            var alegacaoSacado = linhaRetorno.Substring(127, 20).Trim();
                            var valorBoletoArquivo = decimal.Parse(linhaRetorno.Substring(153, 13)) / 100;
                            var valorTarifa = decimal.Parse(linhaRetorno.Substring(176, 13)) / 100;
                            var valorAbatimento = decimal.Parse(linhaRetorno.Substring(228, 13)) / 100;
                            var valorDesconto = decimal.Parse(linhaRetorno.Substring(241, 13)) / 100;
                            var valorJuros = decimal.Parse(linhaRetorno.Substring(267, 13)) / 100;
                            var valorMora = decimal.Parse(linhaRetorno.Substring(280, 13)) / 100;
                            var valorPago = decimal.Parse(linhaRetorno.Substring(254, 13)) / 100;
                            var codigoMotivo = linhaRetorno.Substring(319, 10);
                            var valorDespesaCobranca = valorTarifa;
                            // Positions 111 to 116 are read as DDMMYY, with the year taken as 2000
                            // plus YY.
                            var dataConvertida = new DateTime(2000 + short.Parse(linhaRetorno.Substring(111, 6).Substring(4, 2)), short.Parse(linhaRetorno.Substring(111, 6).Substring(2, 2)), short.Parse(linhaRetorno.Substring(111, 6).Substring(0, 2)));

                            //pega o numero do boleto do arquivo de retorno e verifica no banco se já existe
                            var boletoExistente = Contexto.cash_boleto_cobranca.FirstOrDefault(p => p.nume_boleto == nossoNumero);
                            // An unknown number still gets a slip, with receivable and grouping
                            // keys 0 and no situ_boleto, so it is listed but never settles a
                            // receivable.
                            if (boletoExistente == null)
                            {
                                boletoExistente = new cash_boleto_cobranca()
                                {
                                    data_emissao = dataConvertida, //PARA ANALISE ORDENAÇÃO ERA NULO
                                    codi_conta_receber = 0, 
                                    codi_agrupamento_conta_receber = 0, 
                                    codi_banco_caixa = contaBanco.codi_banco_caixa, 
                                    nosso_numero = nossoNumero, 
                                    valo_boleto = valorBoletoArquivo,
                                    nume_boleto = nossoNumero,
                                    obse_retorno = "Boleto NÃO LOCALIZADO NO SISTEMA"
                                };
                                Contexto.cash_boleto_cobranca.AddObject(boletoExistente);
                            }
                            else
                            {
                                // Slips already in L or X keep their state, so reprocessing the
                                // same file does not record the payment twice. An empty
                                // situ_boleto also matches, because every string contains the
                                // empty string. A slip stored from an earlier return with no
                                // status set (null) is updated like any other.
                                if (boletoExistente.situ_boleto != null && "LX".Contains(boletoExistente.situ_boleto)) continue; // PULA O BOLETO SE ESTIVER LIQUIDADO OU BAIXADO
                            }

                            // These fields are overwritten on every pass, including by statuses
                            // that do not change situ_boleto; valo_multa takes the mora field.
                            boletoExistente.stat_retorno = statusRetorno;
                            boletoExistente.nome_arquivo_retorno = nomeArquivo;
                            boletoExistente.data_retorno = dataConvertida;
                            boletoExistente.valo_abatimento = valorAbatimento;
                            boletoExistente.valo_desconto = valorDesconto;
                            boletoExistente.valo_juros = valorJuros;
                            boletoExistente.valo_multa = valorMora;
                            boletoExistente.valo_despesa_cobranca = valorTarifa;
                            boletoExistente.valo_recebido = valorPago;

                            // Only status code 06 marks the slip liquidated. These checks run in
                            // order, so 06 wins over 02, 03 and 09.
                            if (statusRetorno == "06")//BOLETO LIQUIDADO
                            {
                                boletoExistente.situ_boleto = "L";
                                boletoExistente.obse_retorno = "Liquidado";
                            }
                            else if (statusRetorno == "02")//CONFIRMACAO DE ENTRADA DE BOLETO
                            {
                                boletoExistente.obse_retorno = "Registrado";
                                boletoExistente.situ_boleto = "R"; //REMETIDO
                            }
                            else if (statusRetorno == "03")//BOLETO REJEITADO
                            {
                                boletoExistente.obse_retorno = "REJEITADO";
                                boletoExistente.situ_boleto = "J";//REJEITADO
                            }
                            else if (statusRetorno == "09")//CONFIRMACAO DA BAIXA
                            {
                                boletoExistente.obse_retorno = "BAIXADO SEM LIQUIDAR";
                                boletoExistente.situ_boleto = "X";//BAIXADO SEM LIQUIDAR
                            }
                            boletoExistente.stat_motivo = codigoMotivo;

                            // Only a liquidated slip tied to a receivable posts money. The
                            // receivable must exist and carry the same nume_boleto; otherwise only
                            // a note is added to obse_retorno.
                            if (boletoExistente.codi_conta_receber > 0 && boletoExistente.situ_boleto == "L")
                            {
                                //VERIFICA SE O BOLETO (EXISTENTE OU NÃO) PERTENCE A UMA CONTA A RECEBER LIBERADA
                                var contaReceberBoleto = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == boletoExistente.codi_conta_receber);
                                if (contaReceberBoleto == null)
                                {
                                    boletoExistente.obse_retorno += " SEM CTA.RECEBER";
                                }
                                else if (contaReceberBoleto.nume_boleto != boletoExistente.nume_boleto)
                                {
                                    boletoExistente.obse_retorno += " BOLETO DIVERGENTE ";
                                }
                                else
                                {
                                    // Nothing is posted to a receivable with no open balance, but
                                    // its totals and state below are still recalculated.
                                    if (contaReceberBoleto.valo_aberto > 0)
                                    {
                                        //VERIFICA AJUSTES MULTA E JUROS
                                        if (taxaMulta > 0) Movimento.ContasReceber.GerenciadorContasReceber.AtualizaMultaIndividual(contaReceberBoleto, taxaMulta, dataConvertida);
                                        if (taxaJuros > 0) Movimento.ContasReceber.GerenciadorContasReceber.AtualizaJurosIndividual(contaReceberBoleto, taxaJuros, dataConvertida);

                                        var liquidado = boletoExistente.valo_recebido >= contaReceberBoleto.valo_aberto;
                                        // The receipt carries the return date, the filtered
                                        // account, modality 13 and the amount paid. A
                                        // bank-statement entry is generated for it, and a second
                                        // one for the tariff when the tariff is above 0.
                                        var novaContaRecebimento = new cash_conta_receber_recebimento
                                        {
                                            data_recebimento = boletoExistente.data_retorno,
                                            codi_banco_caixa = contaBanco.codi_banco_caixa,
                                            nume_modalidade = 13,
                                            codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                                            usua_responsavel = "Baixa Automática " +  DateTime.Now,
                                            valo_recebimento = boletoExistente.valo_recebido
                                        };
                                        contaReceberBoleto.cash_conta_receber_recebimento.Add(novaContaRecebimento);
                                        //Concilição Bancária
                                        var novaContaCorrente = GerenciadorContaCorrente.GeraContaCorrente(novaContaRecebimento, Contexto);
                                        novaContaRecebimento.cash_conta_corrente.Add(novaContaCorrente);

                                        if (boletoExistente.valo_despesa_cobranca > 0)
                                        {
                                            var novaContaCorrenteTarifa = GerenciadorContaCorrente.GeraContaCorrenteDespesaCobranca(novaContaRecebimento, Contexto, valorDespesaCobranca);
                                            novaContaRecebimento.cash_conta_corrente.Add(novaContaCorrenteTarifa);
                                        }
                                    }

                                    // Totals are rebuilt from all receipts, with a null amount
                                    // counted as 0, and the open amount is clamped at 0. Example:
                                    // net 100 and receipts of 95 leave 5 open, so a deduction D of
                                    // 5 is recorded, net drops to 95 and open becomes 0. Receipts
                                    // of 110 give -10, clamped to 0, with no deduction.
                                    contaReceberBoleto.valo_liquidado = contaReceberBoleto.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento.GetValueOrDefault());
                                    contaReceberBoleto.valo_aberto = contaReceberBoleto.valo_liquido - contaReceberBoleto.valo_liquidado;

                                    if (contaReceberBoleto.valo_aberto < 0) contaReceberBoleto.valo_aberto = 0;

                                    if (contaReceberBoleto.valo_aberto > 0) //AJUSTA SE VALOR PAGO FOR MENOR QUE O LIQUIDO
                                    {
                                        #region Provavelemente Pagamento Parcial

                                        var diferenca = contaReceberBoleto.valo_aberto.Value;
                                        var novoAjuste = new cash_conta_receber_dedu_acres
                                        {
                                            tipo_dedu_acres = "D",
                                            data_dedu_acres = dataConvertida,
                                            codi_conta_receber = contaReceberBoleto.codi_conta_receber,
                                            desc_dedu_acres =
                                                "AJUSTE AO VLR.RECEBIDO PELO BANCO:" +
                                                valorBoletoArquivo.ToString("c2") +
                                                " +Multa:" + valorMora.ToString("c2") +
                                                " +Juros:" + valorJuros.ToString("c2") +
                                                (valorDespesaCobranca == 0
                                                    ? ""
                                                    : " +Desp.Cobrança:" + valorDespesaCobranca.ToString("c2")),
                                            valo_dedu_acres = diferenca,
                                            usua_responsavel = "Lcto.Automático " + DateTime.Now
                                        };
                                        contaReceberBoleto.cash_conta_receber_dedu_acres.Add(novoAjuste);
                                        contaReceberBoleto.valo_liquido = contaReceberBoleto.valo_liquido - diferenca;
                                        contaReceberBoleto.valo_aberto = 0; //valor já pago pelo cliente
                                        #endregion
                                    }
                                    boletoExistente.obse_retorno += " CR." + contaReceberBoleto.codi_conta_receber +
                                        (contaReceberBoleto.valo_liquidado < contaReceberBoleto.valo_liquido ? " PARCIAL" : " OK");

                                    // With money received and some still open, the state is
                                    // REC.PARCIAL; with nothing open it is LIQUIDADA; with no
                                    // money received it is A RECEBER. REC.PARCIAL and A RECEBER
                                    // reset data_recebimento to default(DateTime). LIQUIDADA takes
                                    // the latest receipt date when any receipt exists.
                                    if (contaReceberBoleto.valo_liquidado > 0 && contaReceberBoleto.valo_aberto > 0)
                                    {
                                        contaReceberBoleto.situ_conta = "REC.PARCIAL";
                                        contaReceberBoleto.data_recebimento = new DateTime();
                                    } else if (contaReceberBoleto.valo_aberto == 0)
                                    {
                                        contaReceberBoleto.situ_conta = "LIQUIDADA";
                                        if (contaReceberBoleto.cash_conta_receber_recebimento.Any()) contaReceberBoleto.data_recebimento = contaReceberBoleto.cash_conta_receber_recebimento.Max(p => p.data_recebimento).Value;
                                    } else if (contaReceberBoleto.valo_liquidado == 0)
                                    {
                                        contaReceberBoleto.situ_conta = "A RECEBER";
                                        contaReceberBoleto.data_recebimento = new DateTime();
                                    }
                                }
                            }//AGRUPAMENTO DE CONTAS A RECEBER
                            else if (boletoExistente.codi_agrupamento_conta_receber > 0 && boletoExistente.situ_boleto == "L")
                            {
                                var agrupamentoBoleto = Contexto.cash_agrupamento_conta_receber.FirstOrDefault(p => p.codi_agrupamento_conta_receber == boletoExistente.codi_agrupamento_conta_receber);
                                if (agrupamentoBoleto == null)
                                {
                                    boletoExistente.obse_retorno += " SEM AGRUP.REC";
                                }
                                else if (agrupamentoBoleto.nume_boleto != boletoExistente.nume_boleto)
                                {
                                    boletoExistente.obse_retorno = " BOLETO DIVERGENTE";
                                }
                                else
                                {
                                    boletoExistente.obse_retorno += " AGRUP." + agrupamentoBoleto.codi_agrupamento_conta_receber + " OK";
                                }
                            }

                            // The filter's date range is widened to cover each processed slip's
                            // emission date, so the refreshed list can include it. A null emission
                            // date leaves the range alone.
                            var dataPesquisaBoletoEmissao = boletoExistente.data_emissao;
                            if (dataPesquisaBoletoEmissao < SelecaoFiltroContasReceberBoletos.DataInicialAtual) SelecaoFiltroContasReceberBoletos.DataInicialAtual = dataPesquisaBoletoEmissao.Value;
                            if (dataPesquisaBoletoEmissao > SelecaoFiltroContasReceberBoletos.DataFinalAtual) SelecaoFiltroContasReceberBoletos.DataFinalAtual = dataPesquisaBoletoEmissao.Value;

                            linha += 1;
                        }
                    }
                    // mensagemErro is non-empty only when the header failed or the file had no
                    // newline. In those cases no slip was changed, so returning without saving
                    // leaves nothing pending.
                    if (!String.IsNullOrEmpty(mensagemErro))
                    {
                        MensagemAlerta.Exibe(mensagemErro, CorFundo.AMARELO);
                        return;
                    }
                    // The search box gets the return file's name, which AplicaPesquisa matches
                    // against nome_arquivo_retorno.
                    ListaBaseTela.TextoPesquisaTextBox.Text = nomeArquivo;
                    ListaBaseTela.AtualizaLista(false);
                    Contexto.SaveChanges();
                }
                catch (Exception ex) { DescartaAlteracoes(); ExcecaoValrazo.mostrarMensagem("Erro ao ler o arquivo retorno", null, ex); }
            };
            selecaoRetorno.ShowDialog();
            ListaBaseTela.TextoPesquisaTextBox.Focus();
        }

        /// <summary>
        /// Undoes every pending change in the shared context. Added entities are detached, and
        /// modified ones are reloaded from the database with StoreWins. Relationship entries are
        /// skipped, and deleted entries are left as they are.
        /// </summary>
        private void DescartaAlteracoes()
        {
            // ToList copies the entries first, because detaching and refreshing change the state
            // manager being read.
            foreach (var entrada in Contexto.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Added | System.Data.EntityState.Modified).ToList())
            {
                if (entrada.IsRelationship || entrada.Entity == null) continue;
                if (entrada.State == System.Data.EntityState.Added) Contexto.Detach(entrada.Entity);
                else Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, entrada.Entity);
            }
        }
        #endregion

       
        #region MÉTODO  DE PESQUISA NA TELA PRINCIPAL
        /// <summary>
        /// An empty search accepts every slip. Otherwise the slip number, remittance name, return
        /// name, observation, value and accent-free customer name are joined with underscores,
        /// upper-cased and searched for the accent-free term. Example: a slip with remittance
        /// Enviar has ENVIAR in that text, so the term ENVIAR lists queued slips. The term itself
        /// is not upper-cased here.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;
            var termo = ListaBaseTela.TextoPesquisa.RemoveAcentos();
            var p = o as cash_boleto_cobranca;
            var pesquisa = p.nume_boleto + "_" + p.nome_arquivo_remessa + "_" + p.nome_arquivo_retorno + "_" +
                           p.obse_retorno;
            pesquisa += "_" + p.valo_boleto;
            if (p.geral_relacionamento != null) pesquisa += "_" + p.geral_relacionamento.nome_razao_social.RemoveAcentos();
            return pesquisa.ToUpper().Contains(termo);
        }
        #endregion
    }
}
