/*
 * WPF dialog that collects the filter for a list of 13th-salary entries: an employee, a period and
 * an instalment, exposed through Filtro as a predicate. The three values live in static
 * properties, so every instance shares them and they survive hiding and reopening. Changing the
 * employee rebuilds the period list and preselects the current year's period. Confirming raises
 * SelecaoSucesso and hides the window instead of closing it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.DecimoTerceiro
{
    /// <summary>
    /// Interação lógica para SelecaoFiltroDecimoTerceiro.xaml
    /// </summary>
    public partial class SelecaoFiltroDecimoTerceiro : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Static backing values shared by every instance of the dialog; the instance properties
        /// below read and write them.
        /// </summary>
        public static DateTime PeriodoInicialAtual { get; set; }
        public static String ParcelaAtual { get; set; }
        public static Int16 CodigoFuncionarioAtual { get; set; }

        /// <summary>
        /// Setting this raises PropertyChanged, which the constructor's handler turns into a
        /// rebuild of the period list for the new employee.
        /// </summary>
        public Int16 CodigoFuncionario
        {
            get { return CodigoFuncionarioAtual; }
            set
            {
                CodigoFuncionarioAtual = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("CodigoFuncionario"));
            }
        }

        public DateTime PeriodoInicial
        {
            get { return PeriodoInicialAtual; }
            set
            {
                PeriodoInicialAtual = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("PeriodoInicialAtual"));
            }
        }

        public String Parcela
        {
            get { return ParcelaAtual; }
            set
            {
                ParcelaAtual = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("ParcelaAtual"));
            }
        }


        /// <summary>
        /// The year is captured once, when the getter runs, while the employee code and instalment
        /// are read on each call. Example: with code 0, a 2024 period and instalment X, the
        /// predicate accepts every entry launched in 2024 with instalment X. With code 15, it also
        /// rejects entries belonging to any other employee. Items are cast to
        /// cash_folha_decimo_terceiro and data_lancamento.Value is read, so every item must be of
        /// that type and carry a launch date.
        /// </summary>
        public Func<Object, bool> Filtro
        {
            get
            {
                int anoAtual = this.PeriodoInicial.Year;

                return (p) =>
                {
                    if (this.CodigoFuncionario != 0 && (p as cash_folha_decimo_terceiro).codi_funcionario != CodigoFuncionario)
                    {
                        return false;
                    }
                    return ((p as cash_folha_decimo_terceiro).data_lancamento.Value.Year == anoAtual)
                        && (p as cash_folha_decimo_terceiro).parc_decimo_terceiro == this.Parcela;

                };
            }
        }

        public Boolean SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroDecimoTerceiro()
        {
            Mouse.OverrideCursor = null;
            InitializeComponent();
            this.DataContext = this;

            this.funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "TODOS", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
            this.funcionarioComboBox.SelectedIndex = 0;

            // Runs on the first activation after each Show. The period list is rebuilt then, so
            // an earlier period choice is replaced by the current-year default, while returning
            // from another application keeps it.
            var padroesAplicados = false;
            this.IsVisibleChanged += (sender, args) => { if (!this.IsVisible) padroesAplicados = false; };
            this.Activated += (sender, args) =>
            {
                if (padroesAplicados) return;
                padroesAplicados = true;
                // Sets a default instalment only when none is selected, so an earlier choice is
                // kept.
                if (this.parcelaDecimoTerceiroComboBox.SelectedIndex < 0)
                    this.parcelaDecimoTerceiroComboBox.SelectedIndex = 0;
                FuncionarioComboBox_OnSourceUpdated(null, null);
                this.codigoNumericoFuncionario.Focus();
            };

            this.PropertyChanged += (o, args) =>
            {
                if (args.PropertyName == "CodigoFuncionario")
                {
                    FuncionarioComboBox_OnSourceUpdated(null, null);
                }
            };
        }

        private void FuncionarioComboBox_OnSourceUpdated(Object sender, DataTransferEventArgs e)
        {
            // Reloads the periods for the current employee code and defaults to the first entry.
            // It then moves the selection to the first period whose year equals today's. For
            // example, if today falls in 2024 and the items are 2022, 2023, 2024, the selection
            // ends at index 2; with no match, the first entry stays selected.
            this.periodoInicialComboBox.ItemsSource = new FuncionariosPeriodoItem(this.CodigoFuncionario).ListaItens;
            this.periodoInicialComboBox.SelectedIndex = 0;

            short indice = 0;
            foreach (var item in this.periodoInicialComboBox.Items)
            {
                var periodo = item as ItemCaixaCombinacao;
                if (periodo.chaveData.Year == DateTime.Today.Year)
                {
                    this.periodoInicialComboBox.SelectedIndex = indice;
                    break;
                }
                indice++;
            }
        }

        /// <summary>
        /// Hide rather than Close keeps the window reusable for the next Show.
        /// </summary>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = true;
            SelecaoSucesso.Invoke(null, null);
            Hide();
        }

        /// <summary>
        /// Escape acts as Cancel and F9 as Confirm; both mark the key as handled.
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

        /// <summary>
        /// Restores the owner's full opacity when there is an owner.
        /// </summary>
        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            if (this.Owner != null)
                this.Owner.Opacity = 1.0;
        }
    }
}
