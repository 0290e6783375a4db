/*
 * Lists accounts payable and lets the user filter, search, print and delete them. The `Colecao`
 * getter builds one query from `Contexto` using the filter values held in static members of
 * `SelecaoFiltroContasPagar`. On its first read, while `Filtro` is still null, it fills those
 * values with default dates and a default situation. The constructor builds the grid columns and
 * the `ListaBase`. It wires the filter window so that each successful selection refreshes the
 * list, the filter titles and the footer totals, in that order. Deletion first runs a chain of
 * guards, then deletes or reverses linked employee and commission entries, and saves everything in
 * one `SaveChanges`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cash.Movimento.ContaComissao;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    /// <summary>
    /// Fornece uma interface para a tela de LISTAGEM de contas a pagar.
    /// </summary>
    public sealed class ListaContasPagar : UserControl, ILista
    {
        /// <summary>
        /// Título da tela.
        /// </summary>
        private const string Titulo = "Contas a Pagar";

        /// <summary>
        /// Define o Contexto de acesso a Entidades
        /// </summary>
        public CashEntidades Contexto;

        /// <remarks>
        /// Permissões com base na interface: (*) SOMENTE READ:
        /// Cash_Movimento_ContasAPagarTL *
        /// </remarks>
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContasAPagarTL; }
        }

        /// <summary>
        /// Created once in the constructor. Every other member reaches the grid, titles and search
        /// box through it, so it must be set before `exibeFiltrosAtivos` or `atualizaTotaisRodape`
        /// runs.
        /// </summary>
        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Essa propriedade deve devolver uma coleção de objetos que é a origem dos dados exibidos pela tela.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get {
                // The `Where` calls below compose into a single database query. That query runs
                // only at the final `ToList`, apart from the `Any`, `Min` and `Max` on `datas`.
                var registros = Contexto.cash_conta_pagar.AsQueryable();

                // `Filtro` stays null until the filter window reports a successful selection, so
                // only those earlier reads replace the shared filter values. The range becomes the
                // earliest to the latest due date among entries with a positive open value.
                if (Filtro == null)
                {
                    var datas = registros.Where(p => p.valo_aberto > 0 && p.data_vencimento != null)
                        .Select(p => p.data_vencimento.Value);

                    // `Min` and `Max` throw on an empty sequence. With no open dated entries, the
                    // previous `DataInicialAtual` and `DataFinalAtual` are kept unchanged.
                    if (datas.Any())
                    {
                        SelecaoFiltroContasPagar.DataInicialAtual = datas.Min();
                        SelecaoFiltroContasPagar.DataFinalAtual = datas.Max();
                    }

                    // The situation is reset to "A PAGAR" whether or not any dates were found.
                    SelecaoFiltroContasPagar.SituacaoAtual = "A PAGAR";
                }

                // Due dates compare as nullable values, so entries with no due date never pass
                // this filter. "VENCIDAS" selects open entries whose due date is before today.
                var hoje = DateTime.Today;
                // When `SeparaEmpresa` is false the company clause is always true. An entry with a
                // negative open value passes only "TODAS", since "A PAGAR" needs more than zero
                // and "PAGAS" needs exactly zero. A situation string other than the four names
                // matches nothing.
                registros = registros.Where(p => p.data_vencimento >= SelecaoFiltroContasPagar.DataInicialAtual
                    && p.data_vencimento <= SelecaoFiltroContasPagar.DataFinalAtual
                    && (!SeparaEmpresa || p.codi_empresa == CodigoEmpresa)
                    && (SelecaoFiltroContasPagar.SituacaoAtual == "TODAS"
                        || (SelecaoFiltroContasPagar.SituacaoAtual == "A PAGAR" && p.valo_aberto > 0)
                        || (SelecaoFiltroContasPagar.SituacaoAtual == "VENCIDAS" && p.valo_aberto > 0 && p.data_vencimento < hoje)
                        || (SelecaoFiltroContasPagar.SituacaoAtual == "PAGAS" && p.valo_aberto == 0)));

                // A cost centre of zero or less applies no cost-centre restriction.
                if (SelecaoFiltroContasPagar.CentroDeCustoAtual > 0)
                {
                    // Collects the ids of entries that have at least one allocation line for the
                    // chosen centre. `Distinct` drops repeats from entries split several times
                    // into that centre. `ToList` loads the ids so that `Contains` filters the main
                    // query by that fixed list.
                    var listaRateios = Contexto.cash_conta_pagar_rateio.Where(p => p.codi_centro_custo == SelecaoFiltroContasPagar.CentroDeCustoAtual)
                        .Select(r => r.codi_conta_pagar).Distinct().ToList();
                    registros = registros.Where(p => listaRateios.Contains(p.codi_conta_pagar));
                }

                // The result is materialized in ascending due-date order, and entries with no due
                // date have already been excluded.
                return registros.OrderBy(p => p.data_vencimento).ToList();
            }
        }

        /// <summary>
        /// Devolve o filtro de tela, que foi escolhido no campo de filtro.
        /// </summary>
        public Func<Object, Boolean> Filtro { get; set; }

        /// <summary>
        /// Taken from the registered company when the control is created, and used by `Colecao`
        /// only while `SeparaEmpresa` is true.
        /// </summary>
        public int CodigoEmpresa = EmpresaRegistrada.codi_empresa;
        public bool SeparaEmpresa = false;

        public ListaContasPagar()
        {
            // Each instance owns its context, which is shared with `ListaBase`, the filter window
            // and the delete handler. Entities deleted or refreshed here are therefore the same
            // objects the grid shows.
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            // Entries are restricted to the registered company only when this parameter is
            // "S".
            SeparaEmpresa = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.A10_UtilizarMovimentosSeparativosPorEmpresaNumeroBaseEList) == "S";

            // Widths are fractions of the grid. The due-date column colours its text through a
            // converter fed with both the due date and the open value. The "Baixa" column passes
            // the payment date through `ConversorDataNulo`, since unpaid entries have none.
            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("NºLançto",   new Binding("codi_conta_pagar"),       0.07, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("  Emissão  ",new Binding("data_emissao")        { StringFormat = "{0:d}" }, 0.12, AlinhamentoColuna.CENTRO),
                                  new ColunaTexto("Favorecido", new Binding("nome_favorecido"),     0.40, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("NºDocumento",new Binding("nume_documento"),      0.15, AlinhamentoColuna.CENTRO),
                                  new ColunaTexto("Id.Documento", new Binding("iden_parcela"),      0.15, AlinhamentoColuna.CENTRO),
                                  new ColunaTexto("Carteira",   new Binding("cash_carteira_cobranca.abre_carteira_cobranca"), 0.06, AlinhamentoColuna.CENTRO),
                                  new ColunaTexto("Valor LÍQUIDO",new Binding("valo_liquido")       { StringFormat = "{0:n2}" }, 0.15, AlinhamentoColuna.DIREITA),
                                  new ColunaComposta("   Vencimento   ","data_vencimento",    0, AlinhamentoColuna.CENTRO)
                                      {
                                          BindingTexto = new Binding("data_vencimento") { StringFormat = "{0:d}" },
                                          BindingFrente = new MultiBinding
                                          {
                                              Converter = new Utilitarios.ContasStatusForegroundConverter(), 
                                              Bindings = {new Binding("data_vencimento"), new Binding("valo_aberto") }
                                          }
                                      },
                                  new ColunaTexto("Valor PAGO" ,new Binding("valo_liquidado")       { StringFormat = "{0:n2}" }, 0.12, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("  A PAGAR ", new Binding("valo_aberto")          { StringFormat = "{0:n2}" }, 0.12, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("Status", new Binding("situ_conta"), 0.14, AlinhamentoColuna.CENTRO),
                                  new ColunaTexto("   Baixa", new Binding("data_pagamento") { Converter = new ConversorDataNulo() }, 0.12, AlinhamentoColuna.CENTRO)
                              };

            // `Colecao` is read here, while `Filtro` is null, so the default dates and situation
            // are in place before `exibeFiltrosAtivos` displays them below.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoTelaDetalhe = typeof(DetalheContasPagar), TipoJanelaRelatorio = typeof(Cash.Movimento.ContasPagar.Relatorios.RelatorioWindowAsync), JanelaPesquisaComposta = new SelecaoFiltroContasPagar(Contexto)};
            // `Filtro` is set first so that later reads of `Colecao` keep the user's dates instead
            // of recomputing defaults. The list is refreshed before the totals because the totals
            // are counted from the grid's items.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
                                                                                     {
                                                                                         Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                                                                                         ListaBaseTela.AtualizaLista(false);
                                                                                         exibeFiltrosAtivos();
                                                                                         atualizaTotaisRodape();
                                                                                     };
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // The order of these six calls fixes the combo box indices 0 to 5 that
            // `AplicaPesquisa` switches on; reordering them changes which extra field each search
            // choice adds.
            ListaBaseTela.AdicionaParametroPesquisa("Vencimento", "data_vencimento", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Favorecido", "nome_favorecido");
            ListaBaseTela.AdicionaParametroPesquisa("Data de Emissão", "data_emissao", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Documento nº", "nume_documento");
            ListaBaseTela.AdicionaParametroPesquisa("Data de Baixa", "data_pagamento", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Lançamento nº", "codi_conta_pagar");

            // Creates filter titles 0 to 5 as label and value pairs. `exibeFiltrosAtivos` writes
            // only the value slots 1, 3 and 5, so these must stay in this order.
            ListaBaseTela.AdicionaNovoTituloFiltro("Situação: ", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("com Vencimento de ", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Centro de Custos: ", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Blue);

            // Adds the print-AP button and the relationships header button, each with a shortcut
            // label, both handled further down.
            ListaBaseTela.AdicionaNovoBotaoOperacao("Imprime AP", "CTRL I", APButton_Click, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.AdicionaNovoBotaoCabecalho("Relacionamentos", "F9", Relacionamentos_OnClick);
            // Creates footer titles 0, 1 and 2, which `atualizaTotaisRodape` fills by index.
            ListaBaseTela.AdicionaNovoTituloRodape("Total");
            ListaBaseTela.AdicionaNovoTituloRodape("A Pagar");
            ListaBaseTela.AdicionaNovoTituloRodape("Pago");

            // Adds the list to the control, then fills the filter titles and totals from the data
            // loaded at construction.
            AddChild(ListaBaseTela);
            exibeFiltrosAtivos();
            atualizaTotaisRodape();
        }

        /// <summary>
        /// Exibe a situação e o período que estão sendo utilizados em qualquer filtro, alterando as informações e os títulos/cabeçalhos da tela 
        /// </summary>
        public void exibeFiltrosAtivos()
        {
            var descCentroParaExibir = SelecaoFiltroContasPagar.CentroDeCustoAtual == 0 ? "TODOS"
                : Contexto.cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == SelecaoFiltroContasPagar.CentroDeCustoAtual).nome_centro_custo;

            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroContasPagar.SituacaoAtual;
            // Both dates are shown as day/month/year, joined by " até ".
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroContasPagar.DataInicialAtual.ToString("dd/MM/yyyy") + " até " + SelecaoFiltroContasPagar.DataFinalAtual.ToString("dd/MM/yyyy");
            ListaBaseTela.ObterTituloFiltro(5).Content = descCentroParaExibir;
        }

        /// <summary>
        /// Exibe os totais de registros e seus valores no rodapé
        /// </summary>
        public void atualizaTotaisRodape()
        {
            // Contagem dos registros Total, A Pagar e Pagos
            int qtdTotal = 0, qtdAberto = 0, qtdPago = 0;
            decimal vlrTotal = 0, vlrAberto = 0, vlrPago = 0;

            // Counts what the grid currently shows, which can be fewer entries than `Colecao`
            // returned if the list applies its own search.
            foreach (var registro in ListaBaseTela.GridPesquisa.Items.Cast<cash_conta_pagar>())
            {
                qtdTotal++;

                // A null liquid value adds 0 to the total but the entry is still counted.
                vlrTotal += registro.valo_liquido.GetValueOrDefault();

                // A partly paid entry counts as both open and paid. For example, liquid 100 with
                // 40 paid and 60 open adds 60 to the open total and 40 to the paid total, so the
                // two counts can exceed the total count. Null values fail these comparisons and
                // are skipped.
                if (registro.valo_aberto > 0)
                {
                    vlrAberto += registro.valo_aberto.GetValueOrDefault();
                    qtdAberto++;
                }

                if (registro.valo_liquidado > 0)
                {
                    vlrPago += registro.valo_liquidado.GetValueOrDefault();
                    qtdPago++;
                }

            }

            // Counts use `n0` and money uses `n2`, both in the current culture's number format.
            // `PadLeft(20)` right-aligns the counts on the second and third footer lines.
            ListaBaseTela.ObterTituloRodape(0).Content = string.Format("{0:n0}", qtdTotal) + " Lançtos Exibidos = Valor R$: " + string.Format("{0:n2}", vlrTotal);
            ListaBaseTela.ObterTituloRodape(1).Content = string.Format("{0:n0}", qtdPago).PadLeft(20, ' ') + " Lançtos PAGOS (Total ou Parcial) = Valor R$: " + string.Format("{0:n2}", vlrPago);
            ListaBaseTela.ObterTituloRodape(2).Content = string.Format("{0:n0}", qtdAberto).PadLeft(20, ' ') + " Lançtos A PAGAR  = Valor R$: " + string.Format("{0:n2}", vlrAberto);
        }

        /// <remarks>
        /// Impreme A.P. Solicitação de Pagamento
        /// </remarks>
        private void APButton_Click(object sender, RoutedEventArgs e)
        {
            // The `as` cast yields null when nothing is selected, which the check below reports to
            // the user.
            var itemSelecionado = ListaBaseTela.GridPesquisa.SelectedItem as cash_conta_pagar;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", selecione a Conta a Pagar para gerar a AP.", CorFundo.VERMELHO);
                return;
            }

            // Printing the payment request is delegated for the single selected entry.
            GridDetalheContasPagar.ImprimeAP(itemSelecionado,"");
        }

        /// <remarks>
        /// Menu Relacionamentos aplicado em Lista Contas a Pagar 12/03/2014
        /// </remarks>
        private void Relacionamentos_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the relationships list as a modal popup owned by this control's window.
            // `ShowDialog` blocks until the popup closes.
            var ListaRelacionamentos = new ListaRelacionamentos('T');
            ListaRelacionamentos.ListaBaseTela.AbertaComoPopup = true;
            ListaRelacionamentos.ListaBaseTela.ComboBoxRetornoPesquisa = null;
            ListaRelacionamentos.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            var popup = new Popup(ListaRelacionamentos, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Exclui a Conta a Pagar selecionada.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // A null selection passes through the cast and is caught by the check below.
            var itemSelecionado = (cash_conta_pagar)ListaBaseTela.GridPesquisa.SelectedItem;

            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", selecione a Conta a Pagar para Excluir.", CorFundo.VERMELHO);
                return;
            }

            // These four guards run before anything in `Contexto` changes: existing payments, a
            // provision link, a payroll period, and a payroll movement that points at this entry.
            // Each one stops the deletion and returns focus to the search box.
            if (itemSelecionado.cash_conta_pagar_pagamento.Any())
            {
                MensagemAlerta.Exibe("A Conta a Pagar selecionada possui pagamentos.\nÉ necessário estornar seus pagamentos antes de excluí-la.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            // Any nonzero provision code blocks deletion here, because such entries are removed
            // from the provision that created them.
            if (!itemSelecionado.codi_provisao.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe("Conta a Pagar Provisionada só pode ser excluída na Provisão que a originou.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            // The period collection is checked for null before `Any` is called on it.
            if (itemSelecionado.cash_folha_pagamento_periodo != null && itemSelecionado.cash_folha_pagamento_periodo.Any())
            {
                MensagemAlerta.Exibe("A Conta a Pagar selecionada corresponde a pagamento de saldo de fechamento de período de funcionário.\nÉ necessário acessar a tela de movimentos de funcionários e reverter este fechamento.", CorFundo.AMARELO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            if (Contexto.cash_folha_pagamento.Any(p => p.codi_conta_pagar_destino == itemSelecionado.codi_conta_pagar))
            {
                MensagemAlerta.Exibe("A Conta a Pagar selecionada foi gerada por um movimento de funcionário.\nAcesse os movimentos de funcionários e estorne-a.", CorFundo.AMARELO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            // remove o débito gerado na ficha do funcionário
            var funcionario = itemSelecionado.cash_folha_pagamento.FirstOrDefault();

            var foiRemovido = false;
            if (funcionario != null)
            {
                // Declining here returns before anything has been marked for deletion.
                if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", essa Conta a Pagar gerou um Débito na Ficha de Funcionário que será AUTOMATICAMENTE EXCLUÍDO.\nPosso EXCLUIR o Lançto de Conta Pagar nº " + itemSelecionado.codi_conta_pagar +" ?",
                    CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    return;

                // The record is detached from the entry and marked deleted in the context. Nothing
                // reaches the database until `SaveChanges` below.
                itemSelecionado.cash_folha_pagamento.Remove(funcionario);
                Contexto.cash_folha_pagamento.DeleteObject(funcionario);

                foiRemovido = true;
            }

            // estorna o débito gerado na conta de comissão
            var comissao = itemSelecionado.cash_conta_comissao.FirstOrDefault(p => p.codi_conta_comissao_estorno == 0);

            if (comissao != null)
            {
                if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", essa Conta a Pagar gerou um Débito na Conta de Comissão do Vendedor/Representante que será AUTOMATICAMENTE ESTORNADO.\nPosso EXCLUIR o Lançto de Conta Pagar nº "
                                             + itemSelecionado.codi_conta_pagar, CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    // The employee debit's deletion confirmed above is reloaded from the database,
                    // so it is not left pending in Contexto for a later save.
                    if (funcionario != null) Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, funcionario);
                    return;
                }

                // The link to this entry is cleared and the history text is set, cut to 150
                // characters, before the reversal is generated from the commission.
                comissao.codi_conta_pagar = 0;
                comissao.hist_movimento = ("LANÇTO CONTA A PAGAR Nº " + itemSelecionado.codi_conta_pagar + " - " + itemSelecionado.obse_documento).Trunca(150);

                GerenciadorContaComissao.GeraEstorno(comissao);

                foiRemovido = true;
            }

            // When a linked employee or commission entry was handled, the user has already
            // confirmed, so the plain confirmation is skipped.
            if (!foiRemovido && MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", posso EXCLUIR o Lançto de Conta Pagar nº " + itemSelecionado.codi_conta_pagar,
                CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                return;

            // Marks the entry deleted. The save below commits it together with every other pending
            // change in `Contexto`.
            Contexto.cash_conta_pagar.DeleteObject(itemSelecionado);

            try
            {
                Contexto.SaveChanges();
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Ok. Lançamento excluído com sucesso", CorFundo.VERDE);
            }
            catch (Exception erro)
            {
                // If saving fails the deletions and the commission's changes are reloaded from the
                // database, so they are not left pending in Contexto for a later save, and the
                // error is shown.
                Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, new object[] { itemSelecionado, funcionario, comissao }.Where(p => p != null));
                ExcecaoValrazo.mostrarMensagem("Não foi possível EXCLUIR o Lançamento.", null, erro, false);
            }
        }

        /// <remarks>
        /// Método designado em tempo de contrução para servir de modelo de pesquisa.
        /// Recebe como parâmetro o objeto na lista e o texto de pesquisa escolhido pelo 
        /// usuário. Devolve true se o objeto se aplica a pesquisa.
        /// </remarks>
        public bool AplicaPesquisa(object o)
        {
            // An empty or blank search text matches every entry.
            if (String.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;

            // Accents are removed from both the search text and the searched text. `Contains`
            // stays case-sensitive, so the case must match.
            var textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa, null);

            var valorPesquisa = o as cash_conta_pagar;

            //Limpeza dos outros campos to string, completa o to string que vem antes do case
            var aPesquisar = valorPesquisa.codi_conta_pagar.ToString()
                + "_" + valorPesquisa.nome_favorecido
                + "_" + valorPesquisa.nume_documento
                + "_" + valorPesquisa.iden_parcela
                + "_" + valorPesquisa.valo_documento.ToString()
                + "_" + valorPesquisa.obse_documento;

            // The base string joins the main fields with "_" so that the text can match any of
            // them. Each search choice can then add or replace text.
            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                // Index 0, due date, appends it in the current culture's short date format.
                case 0:
                    aPesquisar += "_" + valorPesquisa.data_vencimento.Value.ToShortDateString();
                     break;

                // Index 1, payee, needs nothing extra because the payee name is already in the
                // base string.
                case 1:// Favorecido
                        break;

                case 2:
                    aPesquisar += "_" + valorPesquisa.data_emissao.Value.ToShortDateString();
                    break;

                // Indices 3 and 4 both append the payment date, and only when the entry has one.
                case 3:
                case 4:
                    if ((o as cash_conta_pagar).data_pagamento.HasValue)
                        aPesquisar += "_" + valorPesquisa.data_pagamento.Value.ToShortDateString();
                    break;


                // Index 5, entry number. When the text parses as a positive number, only the entry
                // number is searched, so "12" matches entries 12, 120 and 312. When parsing fails,
                // `val` stays 0 and the full string is searched.
                case 5:
                    double val;
                    double.TryParse(textoPesquisa, out val);

                    if (val > 0)
                        aPesquisar = valorPesquisa.codi_conta_pagar.ToString();
                    break;
                        
            }

            // `true` when the accent-free searched text contains the accent-free search text.
            return TrataString.RemoveAcentos(aPesquisar, null).Contains(textoPesquisa);
        }
    }
}
