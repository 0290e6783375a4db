/*
 * Runs the report window. The constructor registers the only report, FichaPonto, and prefills the
 * employee list and a period from the first of the current month to today. Generating a report
 * validates the selection and the period, then loads matching geral_marcacao_ponto rows through
 * TitaniumEntidades. It turns each row into a RelatorioMarcacaoPonto with lateness figures against
 * fixed times, binds the rows as the data source, sets filtroRelatorio and passes the report to
 * Report. The button and F9 share one handler; Escape and the exit button hide the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using Titanium.Controles;

namespace Titanium.Movimento.MarcacaoPonto.Relatorios
{
    public partial class RelatorioWindow
    {
        #region Propriedades

        /// <summary>
        /// The list box uses this list directly as its ItemsSource.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        #endregion

        #region Construtores

        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Ficha de Ponto", "Lista as marcações de ponto para o funcionário e período selecionado.", new FichaPonto(), false));
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            funcionarioComboBox.ItemsSource = new Utilitarios.FuncionariosItem(p => p.codi_funcionario > 0, "TODOS", Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
            funcionarioComboBox.SelectedIndex = 0;
            // Dates are written in the current culture's short format, which is the same format
            // DateTime.TryParse reads back during generation.
            dataInicialTextBox.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToShortDateString();
            dataFinalTextBox.Text = DateTime.Today.ToShortDateString();
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Public so the F9 handler can call it with null arguments; neither sender nor e is read.
        /// </summary>
        public void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // Null both when nothing is selected and when the selected item has no report class.
            var documento = relatorio != null ? relatorio.ClasseRelatorio : null;
            if (documento == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA, 0);
                return;
            }
            // SelectedValue must parse as an int, or int.Parse throws. A value of 0 drops the
            // employee condition from the query and the employee text from the filter.
            var funcionarioSelecionado = int.Parse(funcionarioComboBox.SelectedValue.ToString());
            DateTime dataInicial, dataFinal;
            // Because || short-circuits, dataFinal is parsed only when the start date is valid;
            // either failure returns focus to the start box.
            if (!DateTime.TryParse(dataInicialTextBox.Text, out dataInicial) || !DateTime.TryParse(dataFinalTextBox.Text, out dataFinal))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Período inválido", CorFundo.CINZA, 0);
                dataInicialTextBox.Focus();
                return;
            }
            // Equal dates pass and give a one-day period.
            if (dataInicial > dataFinal)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a data final", CorFundo.CINZA, 0);
                dataInicialTextBox.Focus();
                return;
            }

            var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // Both date bounds are inclusive. ToList materializes the rows before the loop reads
            // navigation and nullable values.
            var consulta = (from d in contexto.geral_marcacao_ponto
                            where (funcionarioSelecionado == 0 || d.codi_funcionario == funcionarioSelecionado) && d.data_ponto >= dataInicial && d.data_ponto <= dataFinal
                            select d).ToList();

            if (documento is FichaPonto)
            {
                var dados = new List<RelatorioMarcacaoPonto>();
                var totalMinutosEntradaAtrasado = 0;
                var totalMinutosEntradaAlmocoAtrasado = 0;
                var menosVinteCincoMinutos = 0;

                foreach (var item in consulta)
                {
                    var dadosRelatorio = new RelatorioMarcacaoPonto();
                    dadosRelatorio.codigoMarcacaoPonto = item.codi_marcacao_ponto;
                    // .Value throws InvalidOperationException for a row whose employee code or
                    // date is null.
                    dadosRelatorio.codigoFuncionario = item.codi_funcionario.Value;
                    dadosRelatorio.nomeFuncionario = item.geral_funcionario.nome_funcionario;
                    dadosRelatorio.dataMarcacaoPonto = item.data_ponto.Value.ToShortDateString();
                    // Missing punch times show as 00:00:00 in the row, but the lateness checks
                    // below use the raw nullable values.
                    dadosRelatorio.horaEntrada = item.hora_entrada != null ? item.hora_entrada.Value : new TimeSpan(00, 00, 00);
                    dadosRelatorio.horaSaidaAlmoco = item.hora_saida_almoco != null ? item.hora_saida_almoco.Value : new TimeSpan(00, 00, 00);
                    dadosRelatorio.horaRetornoAlmoco = item.hora_retorno_almoco != null ? item.hora_retorno_almoco.Value : new TimeSpan(00, 00, 00);
                    dadosRelatorio.horaFinalExpediente = item.hora_saida != null ? item.hora_saida.Value : new TimeSpan(00, 00, 00);
                    dadosRelatorio.observacaoMarcacaoPonto = item.obse_marcacao;

                    var horaInicioNacional = new TimeSpan(08, 00, 00);
                    // A lifted comparison with a null entry time is false, so such rows get no
                    // delay text. An entry at 08:17 gives 17, stored as "17", a tab and "
                    // Minutos"; the int cast drops fractional minutes.
                    if (item.hora_entrada > horaInicioNacional)
                    {
                        var totalMinutosEntradaAtrasadoCalculado = (int)(item.hora_entrada.Value - horaInicioNacional).TotalMinutes;
                        // The outer counter is overwritten for each record, not summed, so each
                        // row shows only its own delay.
                        totalMinutosEntradaAtrasado = totalMinutosEntradaAtrasadoCalculado;
                        dadosRelatorio.totalMinutosEntradaAtrasado = totalMinutosEntradaAtrasado + "\t Minutos";
                    }
                    var horaRetornoAlmoco = new TimeSpan(13, 00, 00);
                    // A return after 13:00 counts: 13:05 gives 5 minutes. A null return time
                    // compares false.
                    if (item.hora_retorno_almoco > horaRetornoAlmoco)
                    {
                        var totalMinutosEntradaAlmocoAtrasadoCalculado = (int)(item.hora_retorno_almoco.Value - horaRetornoAlmoco).TotalMinutes;
                        totalMinutosEntradaAlmocoAtrasado = totalMinutosEntradaAlmocoAtrasadoCalculado;
                        dadosRelatorio.totalMinutoEntradaAlmocoAtrasado = totalMinutosEntradaAlmocoAtrasado + "\t Minutos";

                    }
                    var horaFechamento = new TimeSpan(11, 25, 00);
                    // Lunch leave is measured from 11:00 minus 25 minutes, and only once it is
                    // later than 11:25, so the count is never negative. Leaving at 11:40 gives 40
                    // − 25 = 15.
                    if (item.hora_saida_almoco > horaFechamento)
                    {
                        var totalSaidaAlmocoCalculado = (item.hora_saida_almoco.Value - new TimeSpan(11, 00, 00)).TotalMinutes;
                        var menosVinteCincoMinutosCalculado = totalSaidaAlmocoCalculado - 025;
                        menosVinteCincoMinutos = (int)menosVinteCincoMinutosCalculado++;
                        dadosRelatorio.TotalSaidaAlmoco = menosVinteCincoMinutos + "\t Minutos";
                    }

                    dados.Add(dadosRelatorio);
                }
                // dados has one entry per query row, so it is empty exactly when no record
                // matched.
                if (!dados.Any())
                {
                    carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para gerar o Relatório.", CorFundo.VERMELHO, 0);
                    return;
                }
                documento.SetDataSource(dados);

                // The same RelatorioBase instance from the constructor is reused on every
                // generation, so its parameters are cleared before the filter is set again.
                relatorio.Parametros.Clear();
                // A single day gives "Periodo: <date>"; a range for one employee gives "Periodo:
                // <start> a <end>  Funcionario:<combo text>", with two spaces before Funcionario.
                var filtroRelatorio = "Periodo: " + dataInicial.ToShortDateString();
                filtroRelatorio += dataInicial == dataFinal ? "" : " a " + dataFinal.ToShortDateString();
                filtroRelatorio += funcionarioSelecionado == 0 ? "" : "  Funcionario:" + funcionarioComboBox.Text;
                relatorio.DefineParametro("filtroRelatorio", filtroRelatorio);
                relatorio.FonteDeDadosLocal = true;
                var relatorioTela = new Report(relatorio, true, false);
                carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
            }
        }

        #endregion

        #region Metodos dos eventos de interface

        /// <summary>
        /// Escape hides rather than closes, so the instance and its selections remain for the next
        /// Show. F9 runs generation as if the button were clicked.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        #endregion

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Sends the same Tab key-down as the constructor once the window has loaded.
        /// </summary>
        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        /// Return is marked handled so the list box does not act on it, and a Tab key-down is sent
        /// in its place.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
