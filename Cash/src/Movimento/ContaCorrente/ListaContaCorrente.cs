/*
 * Lists current-account and cash entries for the bank account and date range chosen in a composite
 * filter window, shows footer balance totals and a running balance per row, and turns the delete
 * action into a reversal. ListaBase opens the filter window first. On success the window's filter
 * is copied into Filtro, the list is refreshed and the filter labels are rewritten. Each refresh
 * raises ListaAtualizada, which fills the footer before atualizaSaldoLista runs, because the
 * running balance starts from the previous-balance text the footer writes. Queries read the static
 * SelecaoFiltroContaCorrente values, so the filter window must have set them before Colecao is
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Label = System.Windows.Controls.Label;
using DataGrid = System.Windows.Controls.DataGrid;

namespace Cash.Movimento.ContaCorrente
{
    public class ListaContaCorrente : UserControl, ILista
    {
        #region [ Constantes ]

        private const string Titulo = "Movimentação de Conta Corrente / Caixa";

        #endregion


        #region [ Propriedades ]

        /// <summary>
        /// Created once in the constructor and used for every query, for the reversal deletions and
        /// for SaveChanges.
        /// </summary>
        public CashEntidades Contexto;
        public ICollectionView View;
        /// <summary>
        /// Guards exibeRodapeSaldos so its keyboard and cheque-list handlers are attached at most
        /// once per list.
        /// </summary>
        private bool eventosRodapeRegistrados;

        public System.Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContaCorrenteTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                List<cash_conta_corrente> retorno = new List<cash_conta_corrente>();

                // Until the filter window has succeeded, Filtro is null and the list is empty, so
                // no query runs before an account and a date range exist.
                if (this.Filtro == null)
                    return retorno.ToList();

                // The date bounds are inclusive at both ends. Ordering by entry code after date
                // gives entries on the same day a fixed order.
                retorno = Contexto.cash_conta_corrente
                                  .Where(p => p.data_movimento >= SelecaoFiltroContaCorrente.DataInicialAtual && p.data_movimento <= SelecaoFiltroContaCorrente.DataFinalAtual && p.codi_banco_caixa == SelecaoFiltroContaCorrente.BancoCaixaAtual)
                                  .OrderBy(q => q.data_movimento)
                                  .ThenBy(r => r.codi_conta_corrente)
                                  .ToList();

                // Filtro is a delegate, so it runs in memory on the materialized list rather than
                // in the database query.
                return retorno.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        #endregion


        #region [ Construtores ]

        public ListaContaCorrente()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            // The value column is coloured by tipo_movimento, debit or credit. The balance column
            // is coloured by the sign of valo_saldo, which atualizaSaldoLista fills.
            List<DataGridColumn> colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Lançto", new Binding("codi_conta_corrente"), 0.06, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Data", new Binding("data_movimento") { StringFormat = "{0:d}" }, 0.09, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Documento", new Binding("nume_documento") { StringFormat = "{0:n}" }, 0.09, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Origem/Favorecido", new Binding("nome_origem_favorecido"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Histórico", new Binding("hist_movimento"), 0.5, AlinhamentoColuna.ESQUERDA),

                new ColunaComposta("Valor R$", "valo_movimento", 0.09, AlinhamentoColuna.DIREITA)
                {
                    BindingTexto = new Binding("valo_movimento") { StringFormat = "{0:n2}" },
                    BindingFrente = new Binding("tipo_movimento")
                    {
                        Converter = new ConversorTipoDebitoCreditoCor()
                    }
                },

                new ColunaComposta("Saldo R$", "valo_saldo", 0.09, AlinhamentoColuna.DIREITA)
                {
                    BindingTexto = new Binding("valo_saldo") { StringFormat = "{0:n2}" },
                    BindingFrente = new Binding("valo_saldo")
                    {
                        Converter = new ConversorTipoPositivoNegativoCor()
                    }
                }
            };

            // Colecao is read here while Filtro is still null, so the list is built with an empty
            // collection. AbrePrimeiroJanelaPesquisaComposta shows the filter window before any
            // data appears.
            ListaBase listaBase = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow),
                TipoTelaDetalhe = typeof(DetalheContaCorrente),
                JanelaPesquisaComposta = new SelecaoFiltroContaCorrente(),
                AbrePrimeiroJanelaPesquisaComposta = true
            };

            ListaBaseTela = listaBase;

            /* Setando o evendo na partida da Seleção Composta */
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                // Filtro must be set before AtualizaLista, otherwise Colecao still returns the
                // empty list.
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista();

                exibeFiltrosAtivos();
            };

            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null)
                    return;

                cash_conta_corrente contaCorrente = args.Row.DataContext as cash_conta_corrente;

                // Entries that have been reversed, and entries that are reversals, are greyed out.
                // Rows whose DataContext is not an entry fall back to black.
                args.Row.Foreground = (contaCorrente != null && (contaCorrente.codi_conta_corrente_estornado > 0 || contaCorrente.codi_conta_corrente_estorno > 0)) ? Brushes.DarkGray : Brushes.Black;
            };

            ListaBaseTela.ListaAtualizada += (o, args) =>
            {
                // Order matters here. The footer writes the previous balance into
                // saldoAnteriorLabel, and atualizaSaldoLista parses that text as its starting
                // value.
                exibeRodapeSaldos(true);
                atualizaSaldoLista();
            };

            // The delete button is relabelled and its event is routed to the reversal routine, so
            // no entry is deleted from this screen.
            ListaBaseTela.excluirButton.Titulo = "Estornar";
            ListaBaseTela.ExcluiSelecionado += EstornaLancamentoSelecionado;

            ListaBaseTela.AdicionaParametroPesquisa("Data + Nº Lançto.");
            // Four filter titles are added. The two empty ones hold values: exibeFiltrosAtivos
            // writes the account into ObterTituloFiltro(1), shown green, and the date range into
            // ObterTituloFiltro(3), shown dark magenta.
            ListaBaseTela.AdicionaNovoTituloFiltro("Conta:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Emissão:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);

            /* Adicionando o Stack Panel do Saldo Atual de Caixa ao Rodapé da Página */
            ListaBaseTela.RodapeStackPanel.Children.Add(new SaldoContaStackPanel { Visibility = Visibility.Collapsed });

            // exibeRodapeSaldos later writes the previous balance into AcoesGrid.Children[1], so
            // this value label must stay second, after the caption.
            ListaBaseTela.AcoesGrid.Children.Add(new Label { Content = "Saldo Anterior:", FontWeight = FontWeights.UltraBold, FontSize = 16, Foreground = Brushes.DarkBlue });
            ListaBaseTela.AcoesGrid.Children.Add(new Label { Content = "0,00", FontWeight = FontWeights.UltraBold, FontSize = 16 });

            ListaBaseTela.AcoesGrid.HorizontalAlignment = HorizontalAlignment.Right;

            AddChild(ListaBaseTela);
        }

        #endregion


        #region [ Métodos ]

        /// <summary>
        /// Starts from the previous balance parsed back from the footer label. If parsing fails, it
        /// starts from 0. It then walks the grid items in their current order, adds credits ("C")
        /// and subtracts every other type, and stores each running total in valo_saldo. A null
        /// amount counts as 0, because negating null gives null and ?? turns it into 0. Example:
        /// previous 100, a credit of 50 gives 150, then a debit of 30 gives 120. The label is
        /// written with "N2" and parsed with the current culture, so the value survives the round
        /// trip only when both steps use the same culture.
        /// </summary>
        private void atualizaSaldoLista()
        {
            SaldoContaStackPanel saldoStackPanel = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;

            decimal saldoAtual;
            decimal.TryParse(saldoStackPanel.saldoAnteriorLabel.Content.ToString(), out saldoAtual);

            foreach (var item in ListaBaseTela.GridPesquisa.Items.Cast<cash_conta_corrente>())
            {
                saldoAtual = saldoAtual + (item.tipo_movimento == "C" ? (item.valo_movimento ?? 0) : (-item.valo_movimento ?? 0));
                item.valo_saldo = saldoAtual;
            }
        }

        private void exibeFiltrosAtivos()
        {
            // If the bank is not found, title 1 keeps whatever it showed before.
            var bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroContaCorrente.BancoCaixaAtual);

            if (bancoCaixa != null)
                ListaBaseTela.ObterTituloFiltro(1).Content = bancoCaixa.nume_codigo_reduzido + "-" + bancoCaixa.nome_banco_caixa;

            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroContaCorrente.DataInicialAtual.ToShortDateString();
            // A single-day range shows one date. A longer range appends " a " and the end date.
            ListaBaseTela.ObterTituloFiltro(3).Content += SelecaoFiltroContaCorrente.DataInicialAtual == SelecaoFiltroContaCorrente.DataFinalAtual ? "" : " a " + SelecaoFiltroContaCorrente.DataFinalAtual.ToShortDateString();
        }

        private void exibeRodapeSaldos(bool exibir)
        {
            // Does nothing unless the footer panel added in the constructor is the first child of
            // RodapeStackPanel.
            if (ListaBaseTela.RodapeStackPanel.Children.Count == 0 || !(ListaBaseTela.RodapeStackPanel.Children[0] is SaldoContaStackPanel))
                return;

            SaldoContaStackPanel saldoStackPanel = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;

            // The key handler and the ListaChequesAtualizada handler are added only on the first
            // call, and the cheque handler calls this method again.
            if (!eventosRodapeRegistrados)
            {
            eventosRodapeRegistrados = true;
            PreviewKeyDown += (o, args) =>
                {
                    // Ctrl+H acts only while the cheque button is visible, and it marks the key
                    // handled only in that case, so other handlers still see Ctrl+H otherwise.
                    if (args.Key == Key.H && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        if (saldoStackPanel.chequesBaixarButton.Visibility == Visibility.Visible)
                        {
                            saldoStackPanel.ChequesBaixarButton_OnClick(null, null);
                            args.Handled = true;
                        }
                    }
                };

            saldoStackPanel.ListaChequesAtualizada += (c, e) =>
            {
                ListaBaseTela.AtualizaLista();
                ListaBaseTela.TextoPesquisaTextBox.Focus();

                // Reuses the exibir value captured on the first call, which is true in both calls
                // made in this class.
                exibeRodapeSaldos(exibir);
            };
            }

            if (!exibir)
                saldoStackPanel.Visibility = Visibility.Collapsed;
            else
            {
                var banco = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroContaCorrente.BancoCaixaAtual);

                // If the bank cannot be found, the footer is neither updated nor hidden.
                if (banco == null)
                    return;

                // DataFinal is set before the cheque query below, which compares due dates against
                // it.
                saldoStackPanel.DataFinal = SelecaoFiltroContaCorrente.DataFinalAtual;
                saldoStackPanel.dataFinalLabel.Content = SelecaoFiltroContaCorrente.DataFinalAtual.ToShortDateString();

                decimal saldoInicial = new GerenciadorContaCorrente().ObterSaldoInicial(SelecaoFiltroContaCorrente.DataInicialAtual, banco.codi_banco_caixa, Contexto);
                // Totals come from the unfiltered date range, not from the rows visible after a
                // search. A null amount counts as zero.
                decimal totalCreditos = Colecao.Where(p => (p as cash_conta_corrente).tipo_movimento == "C").Sum(q => (q as cash_conta_corrente).valo_movimento.GetValueOrDefault());
                decimal totalDebitos = Colecao.Where(p => (p as cash_conta_corrente).tipo_movimento == "D").Sum(q => (q as cash_conta_corrente).valo_movimento.GetValueOrDefault());
                // Example: initial 1000, credits 500 and debits 200 give a movement balance of
                // 1300. A limit of 300 gives an account balance of 1600. Pending cheques of 400
                // then leave 1200 available.
                decimal saldoMovimento = saldoInicial + totalCreditos - totalDebitos;
                decimal limiteConta = banco.valo_limite_conta.GetValueOrDefault();
                decimal saldoConta = saldoMovimento + limiteConta;
                decimal chequesBaixar = 0;
                decimal chequeBaixarValor;

                // A cheque counts as pending when it has no compensation date or a date in year 1,
                // the default DateTime value. It must also belong to the selected account and be
                // due on or before the footer's end date.
                if (Contexto.cash_cheque_proprio.Any(p => (p.data_compensacao == null || p.data_compensacao.Value.Year == 1) && p.codi_banco_caixa == SelecaoFiltroContaCorrente.BancoCaixaAtual && p.data_vencimento <= saldoStackPanel.DataFinal))
                {
                    var chequesPendentes = Contexto.cash_cheque_proprio.Where(p => (p.data_compensacao == null || p.data_compensacao.Value.Year == 1) && p.codi_banco_caixa == SelecaoFiltroContaCorrente.BancoCaixaAtual && p.data_vencimento <= saldoStackPanel.DataFinal).ToList();

                    // The sum of nullable amounts is turned into 0 when null. The button shows
                    // only when pending cheques exist.
                    chequesBaixar = chequesPendentes.Any() ? chequesPendentes.Sum(p => p.valo_cheque_proprio).GetValueOrDefault() : 0;
                    saldoStackPanel.chequesBaixarButton.Visibility = chequesPendentes.Any() ? Visibility.Visible : Visibility.Collapsed;
                }

                chequeBaixarValor = saldoConta - chequesBaixar;

                // Each balance label is red when negative and green otherwise, including zero.
                saldoStackPanel.saldoAnteriorLabel.Foreground = saldoInicial < 0 ? Brushes.Red : Brushes.ForestGreen;
                saldoStackPanel.saldoAnteriorLabel.Content = saldoInicial.ToString("N2");

                saldoStackPanel.totalCreditosLabel.Content = totalCreditos.ToString("N2");
                saldoStackPanel.totalDebitosLabel.Content = totalDebitos.ToString("N2");

                saldoStackPanel.saldoMovimentoLabel.Foreground = saldoMovimento < 0 ? Brushes.Red : Brushes.ForestGreen;
                saldoStackPanel.saldoMovimentoLabel.Content = saldoMovimento.ToString("N2");

                saldoStackPanel.limiteContaLabel.Content = limiteConta.ToString("N2");

                saldoStackPanel.saldoContaLabel.Foreground = saldoConta < 0 ? Brushes.Red : Brushes.ForestGreen;
                saldoStackPanel.saldoContaLabel.Content = saldoConta.ToString("N2");

                saldoStackPanel.totalChequeBaixarLabel.Content = chequesBaixar.ToString("N2");

                saldoStackPanel.saldoDisponivelLabel.Foreground = chequeBaixarValor < 0 ? Brushes.Red : Brushes.ForestGreen;
                saldoStackPanel.saldoDisponivelLabel.Content = chequeBaixarValor.ToString("N2");
                saldoStackPanel.Visibility = Visibility.Visible;

                /* Saldo Anterior */
                (ListaBaseTela.AcoesGrid.Children[1] as Label).Content = saldoInicial.ToString("N2");
                (ListaBaseTela.AcoesGrid.Children[1] as Label).Foreground = saldoInicial < 0 ? Brushes.Red : Brushes.ForestGreen;
            }
        }

        /// <summary>
        /// Runs a chain of guards in a fixed order, and each one shows a message and stops. Entries
        /// created by other screens must be reversed there: origins D, T, H, F and O, plus entries
        /// linked to a payable payment, a receivable receipt, a receipt group or a received cheque.
        /// Entries already reversed, and entries that are themselves reversals, are refused. After
        /// the user confirms, the reversal is generated and saved.
        /// </summary>
        private void EstornaLancamentoSelecionado(object sender, EventArgs e)
        {
            cash_conta_corrente conta = ListaBaseTela.ItemSelecionado as cash_conta_corrente;

            if (conta == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o lançamento que deseja estornar.", CorFundo.AMARELO, 0);
                ListaBaseTela.TextoPesquisaTextBox.Focus();

                return;
            }

            if (conta.tipo_conta_origem == "D")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado é de Diferença de Caixa e NÃO PODE SER estornado.", CorFundo.VERMELHO, 0);
                return;
            }

            if (conta.tipo_conta_origem == "T")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado é de Transferência Financeira. Para estorná-lo, acesse a tela de Transferências Financeiras e efetue o estorno correspondente.", CorFundo.VERMELHO, 0);
                return;
            }

            if (conta.tipo_conta_origem == "H")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado é de Cheque Emitido. \nPara estorná-lo, acesse a tela de Cheques e exclua a Data da Baixa.", CorFundo.VERMELHO, 0);
                return;
            }

            if (conta.tipo_conta_origem == "F")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado é de Tarifa sobre Recebimento com Cartão de Crédito/Débito.\nPara efetuar seu estorno, acesse a tela de Recebimentos e efetue o estorno da Baixa correspondente.", CorFundo.VERMELHO, 0);
                return;
            }

            if (conta.tipo_conta_origem == "O")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado é de Conta de Crédito de Cliente. \nPara efetuar seu estorno, acesse a tela de Contas Crédito de Cliente e efetue o estorno correspondente.", CorFundo.VERMELHO, 0);
                return;
            }

            // The linked navigation property is read for the message, so the related payable
            // payment must be loadable through it.
            if (!conta.codi_conta_pagar_pagamento.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado corresponde ao pagamento da conta a pagar Nº " + conta.cash_conta_pagar_pagamento.codi_conta_pagar.ToString() + ".\nPara efetuar seu estorno, acesse a conta a pagar e remova o pagamento correspondente.", CorFundo.VERMELHO, 0);
                return;
            }

            if (!conta.codi_conta_receber_recebimento.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado corresponde ao recebimento da conta a receber Nº " + conta.cash_conta_receber_recebimento.codi_conta_receber.ToString() + ".\nPara efetuar seu estorno, acesse a conta a receber e remova o recebimento correspondente.", CorFundo.VERMELHO, 0);
                return;
            }

            if (!conta.codi_agrupamento_conta_receber_recebimento.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado corresponde ao recebimento do Agrupamento Nº " + conta.cash_agrupamento_conta_receber_recebimento.codi_agrupamento_conta_receber.ToString() + ".\nPara efetuar seu estorno, acesse a conta a receber e remova o recebimento correspondente.", CorFundo.VERMELHO, 0);
                return;
            }

            if (!conta.codi_cheque.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado à baixa do cheque Nº " + conta.cash_cheque_recebido.nume_cheque + ". Para efetuar seu estorno, acesse o cheque e efetue o estorno de sua baixa correspondente.", CorFundo.VERMELHO, 0);
                return;
            }

            // A positive codi_conta_corrente_estorno means a reversal entry already points back to
            // this one.
            if (conta.codi_conta_corrente_estorno > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado já foi estornado.\nCódigo do estorno: " + conta.codi_conta_corrente_estorno + ".", CorFundo.VERMELHO, 0);
                return;
            }

            if (conta.codi_conta_corrente_estornado > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado já é ESTORNO de outro lançamento e não pode ser estornado.", CorFundo.VERMELHO, 0);
                return;
            }

            // Answering NAO cancels before any change is made to the context.
            if (MensagemAlerta.Pergunta("Confirma o ESTORNO do lançamento selecionado?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                return;

            // Only the first linked payroll record is detached and deleted. It is removed from the
            // navigation collection and marked for deletion before GeraEstorno runs.
            cash_folha_pagamento folhaConta = conta.cash_folha_pagamento.FirstOrDefault();

            if (folhaConta != null)
            {
                conta.cash_folha_pagamento.Remove(folhaConta);
                Contexto.cash_folha_pagamento.DeleteObject(folhaConta);
            }

            GerenciadorContaCorrente.GeraEstorno(conta);

            // One SaveChanges commits both the payroll deletion and the changes made by
            // GeraEstorno.
            Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Lançamento ESTORNADO com sucesso", CorFundo.VERDE, 0);
        }

        /// <summary>
        /// Matches an entry when the accent-stripped search text appears in a key built from the
        /// favoured name, entry code, document number and history. Those parts are joined with "_",
        /// uppercased and accent-stripped, and the amount is then appended as text. An empty search
        /// matches every entry. Example: code 42 and document 123 give a key such as
        /// "NAME_42_123_HISTORY_150.00", with the amount formatted by the current culture.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa))
                return true;

            string textoPesquisa = TrataString.RemoveAcentos(this.ListaBaseTela.TextoPesquisa);

            cash_conta_corrente contaCorrente = o as cash_conta_corrente;
            string textoItem = TrataString.RemoveAcentos((contaCorrente.nome_origem_favorecido + "_" + contaCorrente.codi_conta_corrente
                                                  + "_" + contaCorrente.nume_documento + "_" + contaCorrente.hist_movimento).ToUpper());

            // The amount is appended after the uppercase step, so its text keeps the culture's own
            // formatting, and a null amount adds only a trailing "_".
            textoItem = textoItem + "_" + contaCorrente.valo_movimento;

            return textoItem.Contains(textoPesquisa);
        }

        #endregion
    }
}
