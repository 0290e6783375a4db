/*
 * Lists one salesperson's commission entries with a running balance. The constructor builds the
 * columns and a ListaBase that opens the compound filter window first. A successful filter
 * selection sets Filtro, refreshes the list and writes the active filter titles. Colecao stays
 * empty until Filtro is set, then queries by salesperson and optionally by harvest. After each
 * refresh the footer totals are computed, and then a running balance is written into every grid
 * row. The delete button is replaced by a reversal action that creates an opposite entry.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Utilitarios;
using System.ComponentModel;

namespace Cash.Movimento.ContaComissao
{
    public class ListaContaComissao : UserControl, ILista
    {
        private const String Titulo = "Comissões de Vendedores e Representantes";
        public CashEntidades Contexto;
        public Enum PermissaoTela => Permissoes.Cash_Movimento_ContaComissaoVendedorTL;
        public ListaBase ListaBaseTela { get; private set; }
        public ICollectionView View;

        /// <summary>
        /// The query runs again on every read, and exibeRodapeSaldos reads this property several
        /// times. Ordering by date and then by id gives entries on the same day a fixed order for
        /// the running balance.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                var resultado = new List<cash_conta_comissao>();

                // Returns an empty list until the filter window has succeeded at least once.
                if (Filtro == null)
                    return resultado.ToList();

                // A harvest code of 0 means all harvests, while the salesperson must always match.
                resultado = (from p in Contexto.cash_conta_comissao
                             where (SelecaoFiltroContaComissao.CodigoSafraAtual == 0 || p.codi_safra == SelecaoFiltroContaComissao.CodigoSafraAtual) &&
                                   p.codi_vendedor_representante==SelecaoFiltroContaComissao.CodigoVendedorRepresentanteAtual
                             orderby p.data_movimento, p.codi_conta_comissao
                             select p).ToList();

                // Filtro comes from the filter window and runs in memory on the loaded rows.
                return resultado
                        .Where(Filtro);
            }
        }
        public Func<Object, Boolean> Filtro
        {
            get;
            set;
        }
        public ListaContaComissao()
        {
            // This context is shared with the filter window and ListaBase, and it also persists
            // the reversal key on entries reversed from this list.
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            // The Value column is coloured by debit or credit type, and the Balance column by the
            // sign of valo_saldo, which atualizaSaldoLista fills in.
            var _colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Lançto", new Binding("codi_conta_comissao"), 0.06, alinhamento: AlinhamentoColuna.DIREITA),
                new ColunaTexto("Data", new Binding("data_movimento") {StringFormat = "{0:d}"}, 0.09, alinhamento: AlinhamentoColuna.DIREITA),
                new ColunaTexto("Documento", new Binding("nume_documento") {StringFormat = "{0:n}"}, 0.09, alinhamento: AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Histórico", new Binding("hist_movimento"), 0.4, alinhamento: AlinhamentoColuna.ESQUERDA),
                new ColunaComposta("Valor R$", "valo_movimento", 0.11)
                                {
                                    BindingTexto = new Binding("valo_movimento")
                                    {
                                        StringFormat="{0:n2}"
                                    },
                                    BindingFrente = new Binding("tipo_movimento")
                                    {
                                        Converter = new ConversorTipoDebitoCreditoCor()
                                    }
                                },
                new ColunaComposta("Saldo R$", "valo_saldo", 0.11)
                                {
                                    BindingTexto = new Binding("valo_saldo")
                                    {
                                        StringFormat="{0:n2}"
                                    },
                                    BindingFrente = new Binding("valo_saldo")
                                    {
                                        Converter = new ConversorTipoPositivoNegativoCor()
                                    }
                                }
            };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, _colunas)
            {
                TipoJanelaRelatorio = typeof (Relatorios.RelatorioWindow),
                TipoTelaDetalhe = typeof(DetalheContaComissao),
                JanelaPesquisaComposta = new SelecaoFiltroContaComissao(Contexto),
                AbrePrimeiroJanelaPesquisaComposta = true
            };

            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                // Filtro must be set before AtualizaLista, because the refresh reads Colecao,
                // which depends on it.
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
            };

            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null) return;

                // Reversals and reversed entries are shown in dark gray, and all other rows in
                // black.
                var _lancto = args.Row.DataContext as cash_conta_comissao;

                //Apresenta linhas de Estornos ou Lançamentos Estornados em cinza
                args.Row.Foreground = (_lancto != null) && 
                                      ((_lancto.codi_conta_comissao_estornado > 0) || (_lancto.codi_conta_comissao_estorno > 0))
                                                ? Brushes.DarkGray : Brushes.Black;
            };

            ListaBaseTela.ListaAtualizada += (o, args) =>
            {
                // The order matters here. exibeRodapeSaldos first writes the prior balance label,
                // and atualizaSaldoLista then reads that label as its starting value.
                exibeRodapeSaldos(true);
                atualizaSaldoLista();
            };

            //Substitui rotina de exclusão do botão Excluir para "Estornar" o lançamento (cria 2º lançamento invertido)
            ListaBaseTela.excluirButton.Titulo = "Estornar";
            // The Delete button now calls EstornaLancamentoSelecionado instead of deleting
            // anything.
            ListaBaseTela.ExcluiSelecionado += EstornaLancamentoSelecionado;

            //String de filtros ativos
            ListaBaseTela.AdicionaParametroPesquisa("Data + Nº Lançto.", null, null);
            // exibeFiltrosAtivos fills the empty titles by position (1 for the salesperson name, 3
            // for the harvest), so these titles must be added in this order.
            ListaBaseTela.AdicionaNovoTituloFiltro("Vendedor/Representante:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            if (Login.NomeSistema == "Farm-S")
            {
                ListaBaseTela.AdicionaNovoTituloFiltro("Safra:", null, Brushes.Black);
                ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            }

            // The balance panel must stay the first footer child, because both balance methods
            // fetch it by index 0.
            ListaBaseTela.RodapeStackPanel.Children.Add(new SaldoContaStackPanel() { Visibility = Visibility.Collapsed });

            ListaBaseTela.AcoesGrid.Children.Add(new Label {Content = "Saldo Anterior:",
                                                            FontWeight = FontWeights.UltraBold,
                                                            FontSize = 16,
                                                            Foreground = Brushes.DarkBlue});
            // This second label, at index 1, receives the prior balance in exibeRodapeSaldos.
            ListaBaseTela.AcoesGrid.Children.Add(new Label {Content = "0,00",
                                                            FontWeight = FontWeights.UltraBold,
                                                            FontSize = 16});
            //Alinhar as labels à direita
            ListaBaseTela.AcoesGrid.HorizontalAlignment = HorizontalAlignment.Right;

            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Runs a cumulative sum over the grid items in display order, starting from the prior
        /// balance label. Credits add and debits subtract. For example, with a prior balance of 0,
        /// a credit of 100 followed by a debit of 30 gives row balances of 100 and 70.
        /// </summary>
        private void atualizaSaldoLista()
        {
            var _saldoStackPanel = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;
            var _saldoAnterior = 0m;

            // The label was written with "N2" in the current culture, and TryParse uses the same
            // culture, so the value parses back. If parsing fails, the starting value is 0.
            Decimal.TryParse(_saldoStackPanel.saldoAnteriorLabel.Content.ToString(), out _saldoAnterior);

            foreach (cash_conta_comissao _item in ListaBaseTela.GridPesquisa.Items.Cast<cash_conta_comissao>())
            {
                _saldoAnterior += (_item.tipo_movimento == "C" ? _item.valo_movimento : -_item.valo_movimento);
                _item.valo_saldo = _saldoAnterior;
            }
        }

        /// <summary>
        /// Writes the chosen salesperson's name and, only in the Farm-S system, the harvest name,
        /// with "???" when no harvest matches the code.
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            var _vendedorRep = Titanium.Login.ContextoTitanium.geral_vendedor_representante.FirstOrDefault(
                                                            p => p.codi_vendedor_representante == SelecaoFiltroContaComissao.CodigoVendedorRepresentanteAtual);

            if (_vendedorRep != null) ListaBaseTela.ObterTituloFiltro(1).Content = _vendedorRep.nome_razao_social;
            if (Login.NomeSistema == "Farm-S")
            {
                var _safra = Contexto.farms_safra.FirstOrDefault(p => p.codi_safra == SelecaoFiltroContaComissao.CodigoSafraAtual);

                ListaBaseTela.ObterTituloFiltro(3).Content = _safra == null ? "???" : _safra.nome_safra;
            }
        }

        private void exibeRodapeSaldos(Boolean exibir)
        {
            // Returns quietly when the first footer child is not the balance panel.
            if ((ListaBaseTela.RodapeStackPanel.Children.Count == 0) ||
                (!(ListaBaseTela.RodapeStackPanel.Children[0] is SaldoContaStackPanel)))
                return;

            var _stackPanel = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;

            if (!exibir)
            {
                _stackPanel.Visibility = Visibility.Collapsed;
                return;
            }

            // The prior balance is fixed at 0, so the account balance is the credits minus the
            // debits of the whole filtered collection, not only the rows left by text search. For
            // example, 500 in credits and 120 in debits shows 380.00 in green.
            var _saldoAnterior = 0M;
            var _somaCreditos = Colecao.Where(p => (p as cash_conta_comissao).tipo_movimento == "C").Sum(q => (q as cash_conta_comissao).valo_movimento);
            var _somaDebitos = Colecao.Where(p => (p as cash_conta_comissao).tipo_movimento == "D").Sum(q => (q as cash_conta_comissao).valo_movimento);
            // The final date is the latest entry date, or today when the collection is empty.
            _stackPanel.DataFinal = Colecao.Any() ? Colecao.Max(p => (p as cash_conta_comissao).data_movimento).Value : DateTime.Today;
            var _saldo = _saldoAnterior + _somaCreditos - _somaDebitos;
            var _saldoConta = _saldo;
            _stackPanel.saldoAnteriorLabel.Foreground = _saldoAnterior < 0 ? Brushes.Red : Brushes.ForestGreen;
            _stackPanel.saldoAnteriorLabel.Content = _saldoAnterior.ToString("N2");
            _stackPanel.totalCreditosLabel.Content = _somaCreditos.ToString("N2");
            _stackPanel.totalDebitosLabel.Content = _somaDebitos.ToString("N2");
            _stackPanel.saldoContaLabel.Foreground = _saldoConta < 0 ? Brushes.Red : Brushes.ForestGreen;
            _stackPanel.saldoContaLabel.Content = _saldoConta.ToString("N2");
            _stackPanel.Visibility = Visibility.Visible;

            // Keeps the top-right prior balance label matching the footer value and colour.
            var saldoAnteriorAcoesLabel = ListaBaseTela.AcoesGrid.Children[1] as Label;
            saldoAnteriorAcoesLabel.Content = _saldoAnterior.ToString("N2");
            saldoAnteriorAcoesLabel.Foreground = _saldoAnterior < 0 ? Brushes.Red : Brushes.ForestGreen;
        }

        /// <summary>
        /// Reverses the selected entry only when it was entered manually and is not already part of
        /// a reversal pair. Each check that fails stops the action with a message before the user
        /// is asked to confirm.
        /// </summary>
        private void EstornaLancamentoSelecionado(Object sender, EventArgs e)
        {
            var _estornar = (cash_conta_comissao)ListaBaseTela.ItemSelecionado;

            if (_estornar == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o lançamento que deseja estornar.", tipoJanela: CorFundo.LARANJA);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            if (_estornar.codi_conta_pagar > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse lançamento só pode ser estornado pelo Contas a Pagar que o originou.", tipoJanela: CorFundo.VERMELHO);
                return;
            }

            if (_estornar.codi_pedido_venda_recebimento > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado é de Recebimento de Pedido de Venda e NÃO PODE SER estornado.", tipoJanela: CorFundo.VERMELHO);
                return;
            }

            if (_estornar.codi_conta_comissao_estorno > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado já foi estornado.\n" +
                                        "Código do estorno: " + _estornar.codi_conta_comissao_estorno.ToString() + ".",
                                        tipoJanela: CorFundo.VERMELHO);
                return;
            }

            if (_estornar.codi_conta_comissao_estornado > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado já é ESTORNO de outro lançamento e não pode ser estornado.", tipoJanela: CorFundo.VERMELHO);
                return;
            }

            if (MessageBox.Show("Confirma o ESTORNO do lançamento "+_estornar.codi_conta_comissao.ToString()+" ?",
                 "Confirmação",
                 MessageBoxButton.YesNo)
                 ==
                 MessageBoxResult.Yes)
            {
                // GeraEstorno saves the reversal itself. The save below persists the reversal key
                // that it stored on the original entry, which belongs to this list's context.
                GerenciadorContaComissao.GeraEstorno(_estornar);

                Contexto.SaveChanges();

                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Lançamento ESTORNADO com sucesso", tipoJanela: CorFundo.VERDE);
            }
        }

        /// <summary>
        /// Joins the history text without accents, the id, the document number and the value with
        /// "_", then does a case-sensitive substring match against the accent-free search text. For
        /// example, typing 150 matches entry 150, a document containing 150, or a value such as
        /// 150.00. An empty search matches every entry.
        /// </summary>
        public Boolean AplicaPesquisa(Object o)
        {
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa))
                return true;

            var _textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            var _conta = o as cash_conta_comissao;

            var _textoObjeto = TrataString.RemoveAcentos(_conta.hist_movimento) + "_" +
                               _conta.codi_conta_comissao.ToString() + "_" +
                               _conta.nume_documento;

            _textoObjeto += "_" + _conta.valo_movimento.ToString();

            return _textoObjeto.Contains(_textoPesquisa);
        }
    }
}
