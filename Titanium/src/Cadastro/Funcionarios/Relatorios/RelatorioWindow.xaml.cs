/*
 * Lets the user pick a report and filter employees by status and cost center, then builds and
 * opens the report. Clicking generate, or pressing F9, reads both combo boxes, queries the
 * logged-in company's employees, flattens each one into a relatorioFuncionario row and binds that
 * list as the report's data source. After that it sets the filter-title parameter and hands the
 * RelatorioBase to Report for display. Escape closes the window. Enter in the report list, and the
 * window's construction and Loaded event, all simulate a Tab key press to move keyboard focus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Titanium.Cadastro.Funcionarios.Relatorios
{
    /// <summary>
    /// Interaction logic for RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        #region "Declarações"
        /// <summary>
        /// Reports offered in selecaoRelatorioListBox; the list box's SelectedItem is one of these
        /// entries.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }
        #endregion

        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Funcionários - Analítico",
                                              "Lista o nome e detalhes dos funcionários, por ordem alfabética.",
                                              new ListagemFuncionarios()));
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            (statusFuncionarioComboBox.ItemsSource as List<ItemCaixaCombinacao>).Insert(0,
                                                       new ItemCaixaCombinacao("T", 0, "TODOS"));
            //criado item 'nao desligados
            (statusFuncionarioComboBox.ItemsSource as List<ItemCaixaCombinacao>).Insert(0,
                                                       new ItemCaixaCombinacao("N", 0, "NÃO DESLIGADOS"));
            // Status is restored by value, but cost center is restored by index, so the stored
            // CentroDeCustosAtual has to be a position in the new item list.
            statusFuncionarioComboBox.SelectedValue = SelecaoFiltroFuncionario.StatusAtual;
            centroDeCustosComboBox.ItemsSource = new CentroDeCustosItem(p => p.codi_centro_custo  > 0, "TODOS").ListaItens;
            centroDeCustosComboBox.SelectedIndex= SelecaoFiltroFuncionario.CentroDeCustosAtual;
            // A simulated Tab press moves focus away from the first focused control once
            // construction finishes.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (selecaoRelatorioListBox.SelectedIndex)
            { 
                case 0:
                    break;
                case 1:
                    break;
            }
        }

        /// <summary>
        /// Also called from Window_PreviewKeyDown with null sender and args, which this method
        /// never reads.
        /// </summary>
        public void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            int centroDeCustosSelecionado;
            string statusSelecionado;

            // The loading image is hidden again only at the end of the path that opens the report.
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
            var relatorioBase = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            var myReportDocument = relatorioBase?.ClasseRelatorio;

            if (myReportDocument == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }
            // With no selection, status falls back to "T" (all) and cost center to 0 (all).
            // Otherwise the cost center's SelectedValue has to be text that int.Parse accepts.
            statusSelecionado = statusFuncionarioComboBox.SelectedIndex < 0 ? "T" : statusFuncionarioComboBox.SelectedValue.ToString();
            centroDeCustosSelecionado = centroDeCustosComboBox.SelectedIndex < 0 ? 0 : int.Parse(centroDeCustosComboBox.SelectedValue.ToString());

            var listaRelatorio = new List<relatorioFuncionario>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Filters by company, then by cost center (0 matches any), then by status: "T"
                // keeps everyone, "N" keeps anyone whose status is not "D", and any other code
                // needs an exact match. Example: with "N", statuses "A" and "F" pass and "D" is
                // dropped. ToList runs the query, sorted by name, inside the using block, and the
                // loop also reads geral_cargo while the context is still open.
                var lancamentos = (entidade.geral_funcionario.Where(
                    p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa &&
                     (centroDeCustosSelecionado == 0 || p.geral_departamento_setor.codi_centro_custo == centroDeCustosSelecionado) &&      
                     (statusSelecionado == "T" || (statusSelecionado == "N" && p.stat_funcionario != "D") || p.stat_funcionario == statusSelecionado))
                    .AsNoTracking().OrderBy(q => q.nome_funcionario)).ToList();

                // Rows are built and bound only for ListagemFuncionarios; any other report type
                // goes straight to parameter set-up without a data source set here.
                if (myReportDocument is ListagemFuncionarios)
                {
                    foreach (var lancamento in lancamentos)
                    {
                        var funcionario = new relatorioFuncionario();
                        funcionario.codiFuncionario = lancamento.codi_funcionario;
                        funcionario.nomeFuncionario = lancamento.nome_funcionario;
                        funcionario.codiCargo = lancamento.geral_cargo.codi_cargo;
                        funcionario.nomeCargo = lancamento.geral_cargo.desc_cargo;
                        // A null or MinValue date becomes an empty string; any other date becomes
                        // a short date string in the current culture.
                        funcionario.dataAdimissão = GerenciadorObjetos.EstaNullOuMinValue(lancamento.data_admissao) ? "" : lancamento.data_admissao.Value.ToShortDateString();
                        funcionario.dataSaidaFuncionario = GerenciadorObjetos.EstaNullOuMinValue(lancamento.data_saida) ? "" : lancamento.data_saida.Value.ToShortDateString();
                        // sala_fixo is nullable; a null salary is reported as zero.
                        funcionario.salarioFixo = lancamento.sala_fixo.GetValueOrDefault();
                        // Turns the stored status code into its display text, using the same
                        // converter that builds the filter title below.
                        funcionario.statusFuncionario = (string)new ConversorStatusFuncionario().Convert(lancamento.stat_funcionario, null,null,null);
                        listaRelatorio.Add(funcionario);
                    }

                    // This check comes after the loop, but with no rows the loop has done nothing;
                    // the method returns without opening the report.
                    if (!lancamentos.Any())
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para gerar o Relatório",
                                             CorFundo.VERMELHO);
                        return;
                    }

                    // The report fields bind to relatorioFuncionario property names, so renaming
                    // one of those properties breaks the binding in the .rpt.
                    myReportDocument.SetDataSource(listaRelatorio);
                }

                // Clearing first makes sure only the parameter defined below is passed on, with
                // nothing left over from an earlier run on the same RelatorioBase.
                relatorioBase.Parametros.Clear();

                var tituloFiltro = "Centro de Custos:" +
                                    (centroDeCustosSelecionado == 0 ? "TODOS" : "  -  C.de Custos: " + centroDeCustosComboBox.Text);
                tituloFiltro +=    "Status : " + new ConversorStatusFuncionario().Convert(statusSelecionado, null, null, null)?.ToString();
                relatorioBase.DefineParametro("tituloFiltroRelatorio",
                                                tituloFiltro);
                relatorioBase.FonteDeDadosLocal = true;
                // The report is shown as a side effect of this constructor.
                new Report(relatorioBase, true, false);

                carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Because this is a preview handler, these keys are caught before the focused child
        /// control gets them; marking them handled stops them going further.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Sends a second simulated Tab once the window has loaded, on top of the one sent from
            // the constructor.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        /// Return is marked handled before the simulated Tab, so Enter moves focus to the next
        /// control instead of being handled by the list box.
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

    #region "Classe Relatorio Funcionario"
    /// <summary>
    /// One flat row of the employee report. Dates are pre-formatted strings, with an empty string
    /// for none, and the salary is a decimal that is 0 when the source value is null.
    /// </summary>
    public class relatorioFuncionario
    {
        public int codiFuncionario { get; set; }
        public string nomeFuncionario { get; set; }
        public string dataAdimissão { get; set; }
        public string dataSaidaFuncionario { get; set; }
        public int codiCargo { get; set; }
        public string nomeCargo { get; set; }
        public decimal salarioFixo { get; set; }
        public string statusFuncionario { get; set; }
    }
    #endregion
}
