/*
 * Footer panel for the commission balance summary, bound to itself so the XAML can read DataFinal.
 */
using System;
using System.Windows.Controls;

namespace Cash.Movimento.ContaComissao
{
    public partial class SaldoContaStackPanel : StackPanel
    {
        public DateTime DataFinal { get; set; }

        public SaldoContaStackPanel()
        {
            InitializeComponent();

            DataContext = this;
        }
    }
}
