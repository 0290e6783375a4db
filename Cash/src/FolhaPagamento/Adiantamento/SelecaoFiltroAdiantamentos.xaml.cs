/*
 * Collects an employee code and a period range and turns them into a predicate over
 * cash_folha_adiantamento records. The three values are static, so every instance shares one
 * selection and it survives between openings; the instance properties wrap them for binding and
 * raise PropertyChanged. Changing the employee reloads both period lists from
 * FuncionariosPeriodoItem. Confirm and cancel hide the window instead of closing it, and set
 * SelecionadoComSucesso. On success, SelecaoSucesso is raised so the caller can read Filtro.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.Adiantamento
{
    public partial class SelecaoFiltroAdiantamentos : Window, INotifyPropertyChanged, IPesquisaComposta
    {



        public event PropertyChangedEventHandler PropertyChanged;

        public static DateTime PeriodoInicialAtual { get; set; }

        public static DateTime PeriodoFinalAtual { get; set; }

        public static short CodigoFuncionarioAtual { get; set; }

        public short CodigoFuncionario
        {
            get => CodigoFuncionarioAtual;
            set
            {
                CodigoFuncionarioAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoFuncionario"));
            }
        }

        public DateTime PeriodoInicial
        {
            get => PeriodoInicialAtual;
            set
            {
                PeriodoInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PeriodoInicial"));
            }
        }

        public DateTime PeriodoFinal
        {
            get => PeriodoFinalAtual;
            set
            {
                PeriodoFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PeriodoFinal"));
            }
        }

        public Func<object, bool> Filtro
        {
            get
            {
                var primeiroDiaPeriodoInicial = new DateTime(PeriodoInicial.Year, PeriodoInicial.Month, 1);

                // Code 0 keeps every employee. Dates run from the first day of PeriodoInicial's
                // month up to, but not including, midnight after PeriodoFinal, so an end at
                // midnight of day 30 still admits entries timed later on day 30. The month start
                // is fixed when Filtro is read, while the code and end date are read again on each
                // call.
                return p => (CodigoFuncionario == 0 || (p as cash_folha_adiantamento).codi_funcionario == CodigoFuncionario) &&
                       (p as cash_folha_adiantamento).data_lancamento < PeriodoFinal.AddDays(1) && (p as cash_folha_adiantamento).data_lancamento >= primeiroDiaPeriodoInicial;
            }
        }

        public bool SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroAdiantamentos()
        {
            Mouse.OverrideCursor = null;

            // Attached before InitializeComponent, so the setters, which invoke PropertyChanged
            // directly, have a subscriber from construction on.
            PropertyChanged += (o, args) =>
            {
                if (args.PropertyName == "CodigoFuncionario")
                {
                    periodoInicialComboBox.ItemsSource =
                        periodoFinalComboBox.ItemsSource = new FuncionariosPeriodoItem(CodigoFuncionario).ListaItens;

                    periodoInicialComboBox.SelectedIndex = periodoFinalComboBox.SelectedIndex = 0;

                    // When the reloaded list is empty, periodoAtualCheckBox is ticked instead of
                    // leaving both combos with nothing to choose.
                    if(periodoInicialComboBox.Items.Count==0)
                        periodoAtualCheckBox.IsChecked = true;
                }
            };

            InitializeComponent();

            DataContext = this;

            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "TODOS",
                GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN)!= "S").ListaItens;

            funcionarioComboBox.SelectedIndex = 0;

            // Runs on every activation, not only the first, so a hidden window shown again
            // rebuilds its period lists for the current employee.
            Activated += (sender, args) =>
            {
                codigoNumericoFuncionario.Focus();

                FuncionarioComboBox_OnSourceUpdated(null, null);
            };
        }


        private void FuncionarioComboBox_OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            periodoInicialComboBox.ItemsSource =
                periodoFinalComboBox.ItemsSource = new FuncionariosPeriodoItem(CodigoFuncionario).ListaItens;

            periodoInicialComboBox.SelectedIndex = 0;
            periodoFinalComboBox.SelectedIndex = 0;
        }

        private void PeriodoAtualCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            fechamentoStackPanel.Visibility = Visibility.Collapsed;
            periodoInicialComboBox.SelectedIndex = 0;
            periodoFinalComboBox.SelectedIndex = 0;
        }

        private void PeriodoAtualCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            fechamentoStackPanel.Visibility = Visibility.Visible;
            // Both ends get the same minimum date, so the start-before-end check in
            // confirmarButton_Click passes until real periods are picked.
            PeriodoFinal = PeriodoInicial = new DateTime(1, 1, 1);
            periodoInicialComboBox.Focus();
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            if (PeriodoInicial > PeriodoFinal)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, O período inicial deve ser anterior ao final.");
                periodoInicialComboBox.Focus();
            }
            else
            {
                SelecionadoComSucesso = true;
                SelecaoSucesso(null, null);
                // Hide rather than Close keeps the instance and its bindings reusable for the next
                // opening.
                Hide();
            }
        }

        /// <summary>
        /// Escape cancels and F9 confirms; marking the key handled stops it from routing on to
        /// other controls.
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

        private void PesquisaComposta_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        private void periodoInicial_LostFocus(object sender, RoutedEventArgs e)
        {
            // Copies the start to the end on leaving, so picking a single period takes one choice.
            periodoFinalComboBox.SelectedValue = periodoInicialComboBox.SelectedValue;
        }

        private void periodoInicial_GotFocus(object sender, RoutedEventArgs e)
        {
            // The end combo stays editable only while the first employee entry is selected;
            // otherwise it follows the start through periodoInicial_LostFocus.
            periodoFinalComboBox.IsEnabled = funcionarioComboBox.SelectedIndex == 0;
        }
    }
}
