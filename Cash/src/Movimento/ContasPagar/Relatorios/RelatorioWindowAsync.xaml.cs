using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Cash.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.ContasPagar.Relatorios
{
    /// <summary>
    /// Report window of the payables list (written: the list names it and the reports of this folder had no window).
    /// Lists the payables due in the period and of the chosen situation, one row per payment (one row when unpaid),
    /// in ContasPagarRelatorio rows, and prints them with the chosen report.
    /// </summary>
    public partial class RelatorioWindowAsync
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindowAsync()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>
            {
                new RelatorioBase("Contas a Pagar por Lançamento", "Lista as contas a pagar na ordem de lançamento.", new RelatorioContaPagarLancamento(), true),
                new RelatorioBase("Contas a Pagar por Carteira", "Lista as contas a pagar agrupadas por carteira de cobrança.", new RelatorioContaPagarCarteira(), true),
                new RelatorioBase("Contas a Pagar por Centro de Custos", "Lista as contas a pagar agrupadas por centro de custos.", new RelatorioContaPagarCentroDeCustos(), true),
                new RelatorioBase("Contas a Pagar por Mês de Vencimento", "Lista as contas a pagar agrupadas por mês de vencimento.", new RelatorioContaPagarMesVencimento(), true)
            };
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.DisplayMemberPath = "Titulo";
            selecaoRelatorioListBox.SelectedIndex = 0;

            situacaoComboBox.ItemsSource = new SituacaoContasPagarItem().ListaItens;
            situacaoComboBox.SelectedValue = SelecaoFiltroContasPagar.SituacaoAtual ?? "TODAS";
            vctoInicialTextBox.Text = (SelecaoFiltroContasPagar.DataInicialAtual == DateTime.MinValue
                ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) : SelecaoFiltroContasPagar.DataInicialAtual).ToShortDateString();
            vctoFinalTextBox.Text = (SelecaoFiltroContasPagar.DataFinalAtual == DateTime.MinValue
                ? DateTime.Today : SelecaoFiltroContasPagar.DataFinalAtual).ToShortDateString();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                sairButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                e.Handled = true;
                gerarRelatorioButton_Click(null, null);
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            if (relatorio == null || relatorio.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.AMARELO);
                return;
            }

            DateTime vencimentoInicial, vencimentoFinal;
            if (!DateTime.TryParse(vctoInicialTextBox.Text, out vencimentoInicial) || !DateTime.TryParse(vctoFinalTextBox.Text, out vencimentoFinal)
                || vencimentoInicial > vencimentoFinal)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Período inválido", CorFundo.AMARELO);
                vctoInicialTextBox.Focus();
                return;
            }
            var situacao = (situacaoComboBox.SelectedValue as string) ?? "TODAS";

            var contexto = new CashEntidades(ConexaoStringCash);
            // The same situations as the list: A PAGAR are the open ones, VENCIDAS the open ones due before today, PAGAS the settled ones.
            var contas = contexto.cash_conta_pagar.Where(p => p.data_vencimento >= vencimentoInicial && p.data_vencimento <= vencimentoFinal).ToList()
                .Where(p => situacao == "TODAS" || (situacao == "A PAGAR" && p.valo_aberto > 0)
                            || (situacao == "VENCIDAS" && p.valo_aberto > 0 && p.data_vencimento < DateTime.Today)
                            || (situacao == "PAGAS" && p.valo_aberto == 0))
                .OrderBy(p => p.data_vencimento).ToList();

            var registros = new List<ContasPagarRelatorio>();
            foreach (var conta in contas)
            {
                var rateio = conta.cash_conta_pagar_rateio.FirstOrDefault(p => p.codi_centro_custo != null);
                var centroDeCustos = rateio == null ? "" : contexto.cash_centro_custo.Where(p => p.codi_centro_custo == rateio.codi_centro_custo)
                    .Select(p => p.nome_centro_custo).FirstOrDefault();
                Func<short, cash_conta_pagar_pagamento, ContasPagarRelatorio> linha = (indice, pagamento) => new ContasPagarRelatorio
                {
                    codigoContaPagar = conta.codi_conta_pagar,
                    codigoFavorecido = conta.codi_relacionamento.GetValueOrDefault(),
                    nomeFavorecido = conta.nome_favorecido,
                    nomeCarteiraCobranca = conta.cash_carteira_cobranca == null ? "" : conta.cash_carteira_cobranca.desc_carteira_cobranca,
                    nomeCentroDeCustos = centroDeCustos,
                    dataEmissao = conta.data_emissao.GetValueOrDefault(),
                    dataVencimento = conta.data_vencimento.GetValueOrDefault(),
                    AnoMesVencimento = conta.data_vencimento.GetValueOrDefault().ToString("yyyy/MM"),
                    dataPagamento = conta.data_pagamento.GetValueOrDefault(),
                    numeroDocumento = conta.nume_documento,
                    valorDocumento = conta.valo_documento.GetValueOrDefault(),
                    valorLiquido = conta.valo_liquido.GetValueOrDefault(),
                    valorAberto = conta.valo_aberto.GetValueOrDefault(),
                    valorLiquidado = conta.valo_liquidado.GetValueOrDefault(),
                    // As the AP: additions and interest (A, J) against deductions (D).
                    Acrescimo = conta.cash_conta_pagar_dedu_acres.Where(q => q.tipo_dedu_acres == "A" || q.tipo_dedu_acres == "J").Sum(q => q.valo_dedu_acres.GetValueOrDefault()),
                    DeducaoDesconto = conta.cash_conta_pagar_dedu_acres.Where(q => q.tipo_dedu_acres == "D").Sum(q => q.valo_dedu_acres.GetValueOrDefault()),
                    historicoDocumento = conta.obse_documento,
                    indicePagamentoParcialTotal = indice,
                    dataPagamentoParcialTotal = pagamento == null ? DateTime.MinValue : pagamento.data_pagamento.GetValueOrDefault(),
                    valorPagamentoParcialTotal = pagamento == null ? 0 : pagamento.valo_pagamento.GetValueOrDefault(),
                    historicoPagamentoParcialTotal = pagamento == null ? "" : pagamento.obse_pagamento
                };
                var pagamentos = conta.cash_conta_pagar_pagamento.OrderBy(p => p.data_pagamento).ToList();
                if (pagamentos.Count == 0) registros.Add(linha(0, null));
                for (short i = 0; i < pagamentos.Count; i++) registros.Add(linha((short)(i + 1), pagamentos[i]));
            }

            if (!registros.Any())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.AMARELO);
                return;
            }

            relatorio.ClasseRelatorio.SetDataSource(registros);
            relatorio.Parametros.Clear();
            relatorio.DefineParametro("filtroRelatorio", "Vencimento:" + vencimentoInicial.ToShortDateString()
                + (vencimentoInicial == vencimentoFinal ? "" : " a " + vencimentoFinal.ToShortDateString()) + " - Situação:" + situacao);
            relatorio.FonteDeDadosLocal = true;
            new Report(relatorio, true);
        }
    }
}
