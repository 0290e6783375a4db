/*
 * WPF panel that shows a balance summary (previous balance, credits, debits, available) for a date
 * range. It is its own DataContext, so the XAML binds straight to these properties. The end-date
 * label is hidden only when a PropertyChanged notification named "DataFinalAtual" arrives while
 * DataFinal equals DateTime.MaxValue.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;
using StackPanel = System.Windows.Controls.StackPanel;

namespace Cash.FolhaPagamento.FolhaMensal
{
    public partial class SaldoContaStackPanel : StackPanel, INotifyPropertyChanged
    {
        /// <summary>
        /// These auto-properties raise no PropertyChanged themselves, so bindings do not see later
        /// assignments on their own.
        /// </summary>
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public decimal SaldoAnterior { get; set; }
        public decimal TotalCreditos { get; set; }
        public decimal TotalDebitos { get; set; }
        public decimal SaldoDisponivel { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public SaldoContaStackPanel()
        {
            InitializeComponent();
            DataContext = this;

            PropertyChanged += (o, args) =>
            {
                // No other property name has any effect here.
                if (args.PropertyName == "DataFinalAtual")
                {
                    dataFinalLabel.Visibility = DataFinal == DateTime.MaxValue ? Visibility.Collapsed : Visibility.Visible;
                }
            };
        }

        private void ContaPagarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The button only shows an "in development" alert.
            MensagemAlerta.Exibe("Em desenvolvimento");
        }
    }
}
