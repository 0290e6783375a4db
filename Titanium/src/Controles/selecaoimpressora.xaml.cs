/*
 * Lets the user pick one installed printer by name. The constructor fills the list with every
 * installed printer. Each load or activation selects and focuses the first entry. A double-click
 * or Enter on a selected entry stores its name in ImpressoraSelecionada, raises SelecaoSucesso and
 * closes, so the caller subscribes first and reads the name in its handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para SelecaoImpressora.xaml
    /// </summary>
    public partial class SelecaoImpressora : Window
    {
        public List<String> ImpressorasInstaladas;
        /// <summary>
        /// Stays "" when the window closes through Esc or the exit button without a choice.
        /// </summary>
        public String ImpressoraSelecionada = "";
        public SelecaoImpressora()
        {
            InitializeComponent();
            ImpressorasInstaladas = new List<String>();
            foreach (var impressora in PrinterSettings.InstalledPrinters) ImpressorasInstaladas.Add(impressora.ToString());
            impressorasListBox.ItemsSource = ImpressorasInstaladas;
        }
        public event EventHandler SelecaoSucesso;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            impressorasListBox.Focus();
            impressorasListBox.SelectedIndex = 0;
            // Focusing the item container, not just the list, lets arrow keys and Enter act on the
            // selection; if the container is not generated yet, only the list keeps focus.
            ListBoxItem itemMarcado = impressorasListBox.ItemContainerGenerator.ContainerFromItem(impressorasListBox.SelectedValue) as ListBoxItem;
            if (itemMarcado != null) itemMarcado.Focus();
        }

        private void SelecaoImpressora_OnActivated(object sender, EventArgs e)
        {
            // Every activation resets the selection to the first printer, so a choice made before
            // switching away is replaced.
            Window_Loaded(null,null);
        }

        private void SelecaoImpressora_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter uses the double-click path; the null arguments are not read there.
                impressorasListBox_OnMouseDoubleClick(null,null);
            }
        }

        private void impressorasListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Without a selected item nothing is stored, no event is raised and the window stays
            // open.
            if (impressorasListBox.SelectedItem == null) return;
            ImpressoraSelecionada = impressorasListBox.SelectedItem.ToString();
            // Invoke throws when nothing is subscribed, so a SelecaoSucesso handler must be
            // attached before the user can choose.
            SelecaoSucesso.Invoke(null,null);
            Close();
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
