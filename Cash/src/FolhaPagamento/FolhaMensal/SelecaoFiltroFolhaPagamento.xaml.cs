/*
 * A WPF dialog for choosing an employee, or all employees through code 0, and a start and end
 * period, and for handing back a predicate over cash_folha_pagamento records. The chosen values
 * live in static properties, so each new instance of the window starts with the last choice. The
 * instance properties wrap those statics and raise PropertyChanged. A change of employee reloads
 * both period combo boxes. Confirm and cancel hide the window rather than close it, leaving
 * SelecionadoComSucesso for the caller to read.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;
using Mouse = System.Windows.Input.Mouse;

namespace Cash.FolhaPagamento.FolhaMensal
{
    public partial class SelecaoFiltroFolhaPagamento : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Static backing shared by every instance of this window.
        /// </summary>
        public static DateTime PeriodoInicialAtual { get; set; }
        public static DateTime PeriodoFinalAtual { get; set; }
        public static short CodigoFuncionarioAtual { get; set; }

        /// <summary>
        /// Zero means all employees. Setting it raises PropertyChanged, and the constructor's
        /// handler uses that to rebuild the period lists for the new code.
        /// </summary>
        public short CodigoFuncionario
        {
            get => CodigoFuncionarioAtual; set
            {
                CodigoFuncionarioAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(CodigoFuncionario)));
            }
        }

        public DateTime PeriodoInicial
        {
            get => PeriodoInicialAtual; set
            {
                PeriodoInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(PeriodoInicial)));
            }
        }

        public DateTime PeriodoFinal
        {
            get => PeriodoFinalAtual; set
            {
                PeriodoFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(PeriodoFinal)));
            }
        }

        /// <summary>
        /// The start bound moves back to day 1 of its month, and the end bound is exclusive at the
        /// day after PeriodoFinal, so any time on the last day counts. Example: a start of 15 Mar
        /// and an end of 30 Apr give 1 Mar &lt;= data_lancamento &lt; 1 May.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                // This is computed once, when Filtro is read. PeriodoFinal and CodigoFuncionario
                // are read again on every call of the predicate.
                DateTime primeiroDiaPeriodoInicial = new DateTime(PeriodoInicial.Year, PeriodoInicial.Month, 1);
                return p => (CodigoFuncionario == 0 || (p as cash_folha_pagamento).codi_funcionario == CodigoFuncionario)
                            && ((p as cash_folha_pagamento).data_lancamento < (PeriodoFinal.AddDays(1)) &&
                                (p as cash_folha_pagamento).data_lancamento >= primeiroDiaPeriodoInicial);
            }
        }

        public bool SelecionadoComSucesso { get; private set; }

        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// Clears any application-wide cursor override before the window shows.
        /// </summary>
        public SelecaoFiltroFolhaPagamento()
        {
            Mouse.OverrideCursor = null;
        InitializeComponent();
            DataContext = this;
            // Fills the employee list with active employees only before the window is first shown.
            SomenteAtivosButton_OnChecked(null, null);
            // Runs on each activation, including a re-show after Hide, so the period lists match
            // the current employee.
            Activated += (sender, args) =>
            {
                codigoNumericoFuncionario.Focus();
                FuncionarioComboBox_OnSourceUpdated(null, null);
            };
            PropertyChanged += (o, args) =>
            {
                if (args.PropertyName == nameof(CodigoFuncionario))
                {
                    FuncionarioComboBox_OnSourceUpdated(null, null);
                }
            };
        }

        /// <summary>
        /// Both combo boxes share one period list built for the current employee. Index 0 is the
        /// fallback when every item is marked "(Sem Lançtos)". Otherwise the first item without
        /// that mark is chosen for both boxes.
        /// </summary>
        private void FuncionarioComboBox_OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            periodoInicialComboBox.ItemsSource = periodoFinalComboBox.ItemsSource =
                new FuncionariosPeriodoItem(CodigoFuncionario).ListaItens;
            periodoInicialComboBox.SelectedIndex = periodoFinalComboBox.SelectedIndex = 0;
            short i = 0;
            foreach (var item in periodoInicialComboBox.Items)
            {
                if (!(item as ItemCaixaCombinacao).texto.Contains("(Sem Lançtos)"))
                {
                    periodoInicialComboBox.SelectedIndex = periodoFinalComboBox.SelectedIndex = i;
                    break;
                }
                i++;
            }
        }

        /// <summary>
        /// Hides the closure panel and resets both periods to the first item.
        /// </summary>
        private void PeriodoAtualCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            fechamentoStackPanel.Visibility = System.Windows.Visibility.Collapsed;
            periodoInicialComboBox.SelectedIndex = 0;
            periodoFinalComboBox.SelectedIndex = 0;
        }

        private void PeriodoAtualCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            fechamentoStackPanel.Visibility = System.Windows.Visibility.Visible;
            // Year 1, 1 January. Setting both bounds to the same value keeps the confirm check
            // from rejecting them.
            DateTime horaneutra = new DateTime(1, 1, 1);
            PeriodoFinal = PeriodoInicial = horaneutra;
            periodoInicialComboBox.Focus();
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // Only a start later than the end is rejected; equal periods pass.
            if (PeriodoInicial > PeriodoFinal)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O período inicial deve ser anterior ao final.");
                periodoInicialComboBox.Focus();
                return;
            }
            else
            {
                SelecionadoComSucesso = true;
                // Raised with a null sender and null args.
                SelecaoSucesso(null, null);
                // Hide keeps the instance alive so the caller can read the result and show it
                // again.
                Hide();
            }
        }

        /// <summary>
        /// Handled in the preview phase, so Escape cancels and F9 confirms before focused child
        /// controls see the key.
        /// </summary>
        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            Hide();
        }

        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            // Restores the owner's opacity when the window actually closes.
            if (Owner != null) Owner.Opacity = 1;
        }

        private void PeriodoInicialComboBox_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The end period follows each new start selection until the user changes it on its
            // own.
            if (periodoInicialComboBox != null) periodoFinalComboBox.SelectedValue = periodoInicialComboBox.SelectedValue;
        }

        private void SomenteAtivosButton_OnChecked(object sender, RoutedEventArgs e)
        {
            if (funcionarioComboBox != null)
            {
                // Keeps positive codes with status "A" only. The list is split by company unless
                // the parameter equals "S".
                funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0 && p.stat_funcionario == "A",
                    primeiroItem: "TODOS", 
                    separaPorEmpresa: GerenciadorParametros.ObterParametro(EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
                funcionarioComboBox.SelectedIndex = 0;
            }
        }

        private void SomenteAtivosButton_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (funcionarioComboBox != null)
            {
                // Same list as the active-only case, but without the status filter.
                funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0,
                    primeiroItem: "TODOS",
                    separaPorEmpresa: GerenciadorParametros.ObterParametro(EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
                funcionarioComboBox.SelectedIndex = 0;
            }
        }
    }
}
