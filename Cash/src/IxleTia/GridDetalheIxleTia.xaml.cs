/*
 * Shows one sale (a supra_venda row) in a detail grid and can trace the money flow of its
 * installments. CarregaExibeIxleTia loads a sale by code, builds display rows for catalog and
 * non-catalog items, and opens them in a modal popup. When the grid loads, it fills its header
 * labels from the view's current sale. RastrearFinanceiroIxleTia, reached from the trace button,
 * walks each installment through daily cash entries, receivables, deductions or additions,
 * groupings and receipts, keeping a running balance. Context, view and totals are static, so every
 * instance and both static methods share and overwrite them.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.IxleTia
{
    public partial class GridDetalheIxleTia : IDetalheGrid
    {
        /// <summary>
        /// Shared by all instances; its CurrentItem must be a supra_venda when the grid loads and
        /// when the trace button is clicked.
        /// </summary>
        private static BindingListCollectionView View;
        public static CashEntidades Contexto;
        /// <summary>
        /// These five totals are zeroed at the start of each RastrearFinanceiroIxleTia call and are
        /// only filled by it.
        /// </summary>
        public static decimal ValorTotalParcelas;
        public static decimal ValorTotalAcrescimos;
        public static decimal ValorTotalDeducoes;
        public static decimal ValorTotalRecebido;
        public static decimal ValorTotalReceber;
        /// <summary>
        /// Permission the host checks before showing this screen.
        /// </summary>
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Venda_SupraTL; }
        }

        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// Returns the static view, so it reflects whichever instance was built last.
        /// </summary>
        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }
        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }
        /// <summary>
        /// The salesperson text box receives initial focus.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get { return vendedorTextBox; }
        }

        /// <summary>
        /// The context and the view are stored in static fields. A newer instance, or a call to
        /// CarregaExibeIxleTia, replaces them for every open instance.
        /// </summary>
        public GridDetalheIxleTia(CashEntidades contexto, BindingListCollectionView view, List<object> listaItensVendidos)
        {
            Contexto = contexto;
            // DataContext is set to the whole supra_venda set before InitializeComponent, so XAML
            // bindings resolve against it as soon as they are created.
            DataContext = Contexto.supra_venda;
            InitializeComponent();
            // Item rows arrive already flattened into display objects, so the grid needs no
            // lookups of its own.
            itensVendaDataGrid.ItemsSource = listaItensVendidos;
            View = view;
        }

        /// <summary>
        /// Requires View.CurrentItem to be a supra_venda; a null or different type makes the reads
        /// below throw.
        /// </summary>
        private void GridDetalheVenda_OnLoaded(object sender, RoutedEventArgs e)
        {
            supra_venda itemAtual = View.CurrentItem as supra_venda;
            // A sale with situation "F" keeps its date field read-only.
            if ((View.CurrentItem as supra_venda).situ_venda == "F")
                dataVendaTextBox.IsEnabled = false;
            // With this format, 1234.5 shows as 1,234.50, using the current culture's separators.
            valorBrutoLabel.Content = string.Format("{0:###,###,##0.00}", itemAtual.valo_bruto);
            valorLiquidoLabel.Content = string.Format("{0:###,###,##0.00}", itemAtual.valo_liquido);
            // Amount paid is the sum of all installment values of the sale.
            var jaPago = itemAtual.supra_venda_parcela.Sum(p => p.valo_parcela);
            valorPagoLabel.Content = string.Format("{0:###,###,##0.00}", jaPago);

            // With a net value of 100 and 120 paid, the label reads "Troco" and the value label
            // below shows 20.00; with 80 paid it reads "Valor a Pagar" and 20.00, since Math.Abs
            // drops the sign.
            tipoPagarTrocoLabel.Content = jaPago >= itemAtual.valo_liquido ? "Troco" : "Valor a Pagar";
            valorPagarTrocoLabel.Content = string.Format("{0:###,###,##0.00}", Math.Abs(((View.CurrentItem as supra_venda).valo_liquido - jaPago).Value));
            // Whole quantities use "n0" and fractional ones "n3": 3 shows as 3, 2.5 as 2.500.
            totalItensLabel.Content = itemAtual.qtde_unidades_vendidas.ToString(Math.Round(itemAtual.qtde_unidades_vendidas, 0) == itemAtual.qtde_unidades_vendidas ? "n0" : "n3");
            numeroVendaLabel.Content = itemAtual.nume_venda_empresa;
            // With a responsible user recorded, the sale number and status are colored: red for
            // situation "C", green otherwise, both with yellow text.
            if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_usuario_responsavel))
            {
                var usuarioResponsavel = Contexto.sistema_usuario.FirstOrDefault(p => p.codi_usuario == itemAtual.codi_usuario_responsavel);
                // Falls back to the numeric user code when no matching user row exists.
                usuarioLabel.Content = usuarioLabel != null && usuarioResponsavel != null ? usuarioResponsavel.nome_usuario : itemAtual.codi_usuario_responsavel.ToString();
                numeroVendaLabel.Background = statusVenda.Background = itemAtual.situ_venda == "C" ? Brushes.Red : Brushes.Green;
                numeroVendaLabel.Foreground = statusVenda.Foreground = Brushes.Yellow;
            }
            else usuarioLabel.Content = Login.UsuarioRegistrado.nome_usuario;

            // When both cover count and service fee are null or zero, the whole panel collapses;
            // when only one is, its own panel is Hidden so it still keeps its layout space.
            if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.qtde_pessoas_couvert) && GerenciadorObjetos.EstaNuloOuZero(itemAtual.valo_taxa_servico))
                couvertTaxaServicoStackPanel.Visibility = Visibility.Collapsed;
            else
            {
                if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.qtde_pessoas_couvert)) CouvertArtisticoStackPanel.Visibility = Visibility.Hidden;
                if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.valo_taxa_servico)) TaxaServicoStackPanel.Visibility = Visibility.Hidden;
            }
            // The client list holds only the relationship matching the sale's client code.
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.codi_relacionamento == itemAtual.codi_relacionamento_cliente, "").ListaItens;
        }

        public void InicializaNovo(object itemPrevio)
        {
        }

        /// <summary>
        /// Returns a fixed value; this grid adds no checks before saving.
        /// </summary>
        public bool AntesDeGravar()
        {
            return false;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }
        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        /// <summary>
        /// Replaces the static context before querying, so open instances also see the new context.
        /// </summary>
        public static void CarregaExibeIxleTia(int codigoVenda, CashEntidades contexto, Window owner)
        {
            Contexto = contexto;
            var vendaAtual = Contexto.supra_venda.FirstOrDefault(p => p.codi_venda == codigoVenda);
            // An unknown sale code only shows an alert and opens nothing.
            if (vendaAtual == null)
            {
                MensagemAlerta.Exibe("Venda NÃO LOCALIZADA.");
                return;
            }
            var listaItensVendidos = new List<object>();
            foreach (var itemVendido in Contexto.supra_venda_item.Where(p => p.codi_venda == vendaAtual.codi_venda).ToList())
            {
                // Items with a null or zero product code, or with no matching product, show " ???"
                // with an empty barcode.
                string descricaoProduto = " ???";
                string codigoBarras = "";
                if (!itemVendido.codi_produto.EstaNuloOuZero())
                {
                    var produto = Contexto.supra_produto.FirstOrDefault(p => p.codi_produto == itemVendido.codi_produto);
                    if (produto != null)
                    {
                        descricaoProduto = produto.nome_produto;
                        codigoBarras = produto.codi_barras.ToString();
                    }
                }
                var unidadeMedida = Contexto.geral_unidade_medida.FirstOrDefault(p => p.codi_unidade_medida == itemVendido.codi_unidade_medida);
                // Each nullable quantity and value read with .Value must be non-null here, or
                // InvalidOperationException is thrown.
                listaItensVendidos.Add(
                    new DetalheIxleTia.ItemVendido
                    {
                        numeroCodigoBarras = codigoBarras,
                        nomeProduto = descricaoProduto,
                        unidadeMedida = unidadeMedida?.unid_medida,
                        qtdeVendida = itemVendido.qtde_produto.Value,
                        valorUnitario = itemVendido.valo_unitario.Value,
                        valorBruto = itemVendido.valo_total.Value,
                        valorDesconto = itemVendido.valo_desconto.Value,
                        percentualDesconto = itemVendido.perc_desconto.Value,
                        valorLiquido = (itemVendido.valo_total - itemVendido.valo_desconto).Value
                    });
            }
            // Items not in the catalog are listed after the catalog items, with the fixed barcode
            // text "NÃO CAD".
            foreach (var itemVendido in Contexto.supra_venda_item_nao_cad.Where(p => p.codi_venda == vendaAtual.codi_venda).ToList())
            {
                var unidadeMedida = Contexto.geral_unidade_medida.FirstOrDefault(p => p.codi_unidade_medida == itemVendido.codi_unidade_medida);
                listaItensVendidos.Add(
                    new DetalheIxleTia.ItemVendido
                    {
                        numeroCodigoBarras = "NÃO CAD",
                        nomeProduto = itemVendido.desc_produto_servico,
                        unidadeMedida = unidadeMedida?.unid_medida,
                        qtdeVendida = itemVendido.qtde_produto,
                        valorUnitario = itemVendido.valo_unitario,
                        valorBruto = itemVendido.valo_total,
                        valorDesconto = itemVendido.valo_desconto,
                        percentualDesconto = itemVendido.perc_desconto,
                        valorLiquido = itemVendido.valo_total - itemVendido.valo_desconto
                    });
            }
            // The popup is modal, so this call returns only after it closes.
            var viewVenda = new DetalheIxleTia(Contexto, vendaAtual, listaItensVendidos);
            new Popup(viewVenda, owner).ShowDialog();
        }


        /// <summary>
        /// Opens its own context from the login connection string, separate from the static
        /// Contexto, and disposes it when the trace dialog closes.
        /// </summary>
        public static void RastrearFinanceiroIxleTia(int codigoVenda)
        {
            using (var dbVendas = new CashEntidades(Login.ConexaoStringCash))
            {
                // First throws when no sale has this code; the caller gets no alert here.
                var venda = dbVendas.supra_venda.First(p => p.codi_venda == codigoVenda);
                var lista = new List<DetalheIxleTia.ItemRastroParcela>();
                int nParcela = 1;
                ValorTotalReceber = ValorTotalRecebido = ValorTotalDeducoes = ValorTotalAcrescimos = ValorTotalParcelas = decimal.Zero;

                // Installments run in due-date order and are numbered from 1; each starts its own
                // running balance at its own value.
                foreach (var parcela in venda.supra_venda_parcela.OrderBy(p => p.data_vencimento))
                {
                    ValorTotalParcelas += (parcela.valo_parcela ?? 0);
                    lista.Add(new DetalheIxleTia.ItemRastroParcela { historico = (nParcela).ToString() + "ª  P A R C E L A    Vencimento:" + parcela.data_vencimento.Value.ToShortDateString(), saldoAReceber = parcela.valo_parcela.Value });
                    var valorDevedor = parcela.valo_parcela.Value;
                    nParcela++;
                    // Daily cash entries linked to the installment: type "E" lowers the balance
                    // and any other type raises it.
                    if (!parcela.codi_caixa_diario.EstaNuloOuZero())
                    {
                        foreach (var itemCaixa in dbVendas.cash_caixa_diario.Where(p => p.codi_caixa_diario == parcela.codi_caixa_diario))
                        {
                            var descricao = (itemCaixa.tipo_movimento == "E" ? "ENTRADA " : "SAÍDA") + " NO CAIXA DIÁRIO Nº " + itemCaixa.codi_caixa_diario_controle.ToString() +
                                            " Lançto " + itemCaixa.codi_caixa_diario.ToString() + " - " + itemCaixa.hist_movimento;
                            // An installment of 100 with an "E" entry of 100 leaves a balance of
                            // 0.
                            valorDevedor += (itemCaixa.tipo_movimento == "E" ? -itemCaixa.valo_movimento : itemCaixa.valo_movimento).Value;
                            // Adds the entry's amount, null as zero, whatever its movement type.
                            ValorTotalRecebido += itemCaixa.valo_movimento ?? 0;
                            lista.Add(new DetalheIxleTia.ItemRastroParcela { dataMovimento = itemCaixa.data_movimento.Value, historico = descricao, valorMovimento = itemCaixa.valo_movimento.Value, saldoAReceber = valorDevedor });
                        }
                    }
                    if (!parcela.codi_conta_receber.EstaNuloOuZero())
                    {
                        foreach (var itemContaReceber in dbVendas.cash_conta_receber.Where(p => p.codi_conta_receber == parcela.codi_conta_receber).ToList())
                        {
                            var descricao = "LANÇTO NO CONTAS A RECEBER Nº " + itemContaReceber.codi_conta_receber.ToString() + " - " + itemContaReceber.obse_documento +
                                                 "VENCTO. " + itemContaReceber.data_vencimento.Value.ToShortDateString();
                            // The receivable line is informational: zero movement, balance carried
                            // unchanged.
                            lista.Add(new DetalheIxleTia.ItemRastroParcela { dataMovimento = itemContaReceber.data_emissao.Value, historico = descricao, valorMovimento = decimal.Zero, saldoAReceber = valorDevedor });

                            foreach (var dedu_acres in itemContaReceber.cash_conta_receber_dedu_acres)
                            {
                                descricao = dedu_acres.tipo_dedu_acres == "M" ? "MULTA POR ATRASO" : dedu_acres.tipo_dedu_acres == "J" ? "JUROS POR ATRASO" : dedu_acres.tipo_dedu_acres == "A" ? "ACRÉSCIMOS" : "DEDUÇÃO";
                                // Types "M", "J" and "A" raise the balance and the additions
                                // total; others lower it and add to deductions. From 100, a "J" of
                                // 5 gives 105, then a deduction of 10 gives 95.
                                if ("MJA".Contains(dedu_acres.tipo_dedu_acres))
                                {
                                    valorDevedor += dedu_acres.valo_dedu_acres;
                                    ValorTotalAcrescimos += dedu_acres.valo_dedu_acres;
                                }
                                else
                                {
                                    valorDevedor -= dedu_acres.valo_dedu_acres;
                                    ValorTotalDeducoes += dedu_acres.valo_dedu_acres;
                                }
                                lista.Add(new DetalheIxleTia.ItemRastroParcela { dataMovimento = dedu_acres.data_dedu_acres.Value, historico = descricao, valorMovimento = dedu_acres.valo_dedu_acres, saldoAReceber = valorDevedor });
                            }

                            // A grouping adds only a history line with zero movement.
                            if (!itemContaReceber.codi_agrupamento.EstaNuloOuZero())
                            {
                                var agrupamento = dbVendas.cash_agrupamento_conta_receber.FirstOrDefault(p => p.codi_agrupamento_conta_receber == itemContaReceber.codi_agrupamento);
                                if (agrupamento != null)
                                {
                                    descricao = "INCLUÍDA NO AGRUPAMENTO Nº " + agrupamento.codi_agrupamento_conta_receber.ToString() + " DE " + agrupamento.data_agrupamento.ToString() + " " + agrupamento.geral_relacionamento?.ToString();
                                    lista.Add(new DetalheIxleTia.ItemRastroParcela { dataMovimento = agrupamento.data_agrupamento, historico = descricao, valorMovimento = decimal.Zero, saldoAReceber = valorDevedor });
                                }
                            }

                            foreach (var itemRecebto in itemContaReceber.cash_conta_receber_recebimento)
                            {
                                var data = itemRecebto.data_recebimento;
                                var valor = itemRecebto.valo_recebimento ?? 0;
                                descricao = "RECEBIMENTO ";
                                // Receipt source is checked in order: daily cash, then received
                                // check, then account credit; the first link found names the
                                // source, and with none the text stays "RECEBIMENTO ".
                                if (itemRecebto.cash_caixa_diario.Any())
                                {
                                    var caixa = dbVendas.cash_caixa_diario.FirstOrDefault(p => p.codi_conta_receber_recebimento == itemRecebto.codi_conta_receber_recebimento);
                                    descricao += "NO CAIXA DIÁRIO nº " + caixa.codi_caixa_diario_controle.ToString() + " Lançto " + caixa.codi_caixa_diario.ToString();
                                }
                                else
                                    if (itemRecebto.cash_cheque_recebido.Any())
                                {
                                    var chequeRecebido = dbVendas.cash_cheque_recebido.FirstOrDefault(p => p.codi_conta_receber_recebimento == itemRecebto.codi_conta_receber_recebimento);
                                    descricao += "COM CHEQUE nº " + chequeRecebido.nume_cheque + " Emitente " + chequeRecebido.nome_emitente +
                                                 " Bom Para " + chequeRecebido.data_vencimento.ToString() + " Lançto " + chequeRecebido.codi_cheque.ToString();
                                }
                                else
                                        if (itemRecebto.cash_conta_corrente.Any())
                                {
                                    var creditoRecebido = dbVendas.cash_conta_corrente.First(p => p.codi_conta_receber_recebimento == itemRecebto.codi_conta_receber_recebimento);
                                    descricao += "CRÉDITO " + (creditoRecebido.cash_banco_caixa.tipo_banco_caixa == "B" ? "NA CONTA" : "NO CAIXA") + " " +
                                                 creditoRecebido.cash_banco_caixa.nume_codigo_reduzido + "-" + creditoRecebido.cash_banco_caixa.nome_banco_caixa +
                                                 " Lançto " + creditoRecebido.codi_conta_corrente.ToString();
                                }
                                // Each receipt lowers the balance by its value, null as zero, and
                                // adds to the received total.
                                valorDevedor -= valor;
                                ValorTotalRecebido += valor;
                                lista.Add(new DetalheIxleTia.ItemRastroParcela { dataMovimento = data.Value, historico = descricao, valorMovimento = valor, saldoAReceber = valorDevedor });
                            }
                        }
                    }
                }
                // With parcels of 300, additions of 10, deductions of 5 and 200 received, the
                // amount to receive is 105.
                ValorTotalReceber = ValorTotalParcelas + ValorTotalAcrescimos - ValorTotalDeducoes - ValorTotalRecebido;

                var contaCorrente = new RastreamentoFinanceiro(lista);
                // Modal inside the using block, so the context stays open while the dialog is
                // shown.
                contaCorrente.ShowDialog();
            }
        }

        private void rastrearFinanceiroButton_Click(object sender, RoutedEventArgs e)
        {
            // The parent's cancel button is dimmed during the modal trace and restored after it
            // closes.
            TreeHelper.TryFindParent<DetalheBase>(this).cancelarButton.Opacity = 0.3;
            var vendaAtual = View.CurrentItem as supra_venda;
            RastrearFinanceiroIxleTia(vendaAtual.codi_venda);
            TreeHelper.TryFindParent<DetalheBase>(this).cancelarButton.Opacity = 1;
        }
    }
}
