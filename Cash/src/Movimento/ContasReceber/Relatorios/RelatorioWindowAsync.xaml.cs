using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceber.Relatorios
{
    /// <summary>
    /// The receivables' report window (opened by ListaContasReceber and ListaConciliacaoTef): the bills of the logged
    /// company falling due in a period, of one customer or all, as ContaReceber rows.
    /// </summary>
    public partial class RelatorioWindowAsync : Window
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindowAsync()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>
            {
                new RelatorioBase("Contas a Receber - Relação", "Lista as contas a receber com vencimento no período.", new RelatorioContaReceber(), true)
            };
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            dataInicialTextBox.Text = dataFinalTextBox.Text = DateTime.Today.ToShortDateString();
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C"), "TODOS").ListaItens;
            clienteComboBox.SelectedIndex = 0;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { e.Handled = true; Close(); }
            if (e.Key == Key.F9) { e.Handled = true; gerarRelatorioButton_Click(null, null); }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            if (relatorio?.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
                return;
            }
            if (!DateTime.TryParse(dataInicialTextBox.Text, out var dataInicial) || !DateTime.TryParse(dataFinalTextBox.Text, out var dataFinal) || dataInicial > dataFinal)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", período inválido.", CorFundo.AMARELO);
                dataInicialTextBox.Focus();
                return;
            }
            var cliente = Convert.ToInt32(clienteComboBox.SelectedValue ?? 0);
            var empresa = Login.EmpresaRegistrada.codi_empresa;
            var dataFinalDia = dataFinal.Date.AddDays(1);

            using (var contexto = new CashEntidades(Login.ConexaoStringCash))
            {
                var contas = contexto.cash_conta_receber
                    .Where(p => p.codi_empresa == empresa && p.data_vencimento >= dataInicial.Date && p.data_vencimento < dataFinalDia
                                && (cliente == 0 || p.codi_relacionamento == cliente))
                    .OrderBy(p => p.data_vencimento).ToList();
                var linhas = contas.Select(p => new ContaReceber
                {
                    CodigoContaReceber = p.codi_conta_receber,
                    NumeroDocumento = p.nume_documento,
                    NumeroNotaFiscal = p.nume_nfe > 0 ? p.nume_nfe.ToString() : "",
                    NomeCliente = p.geral_relacionamento?.nome_razao_social,
                    situacaoConta = p.situ_conta,
                    historicoLancto = p.obse_documento,
                    DataEmissao = p.data_emissao.GetValueOrDefault(),
                    DataVencimento = p.data_vencimento.GetValueOrDefault(),
                    DataBaixaTotal = p.data_recebimento.GetValueOrDefault(),
                    ValorDocumento = p.valo_documento.GetValueOrDefault(),
                    ValorLiquidado = p.valo_liquidado.GetValueOrDefault(),
                    ValorAberto = p.valo_aberto.GetValueOrDefault(),
                    Acrescimo = p.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres != "D" && q.tipo_dedu_acres != "U").Sum(q => q.valo_dedu_acres),
                    DeducaoDesconto = p.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "D" || q.tipo_dedu_acres == "U").Sum(q => q.valo_dedu_acres)
                }).ToList();
                relatorio.ClasseRelatorio.SetDataSource(linhas);
            }
            relatorio.DefineParametro("filtroRelatorio", "Vencimento " + dataInicialTextBox.Text + (dataInicial == dataFinal ? "" : " a " + dataFinalTextBox.Text));
            new Report(relatorio, true);
        }
    }
}
