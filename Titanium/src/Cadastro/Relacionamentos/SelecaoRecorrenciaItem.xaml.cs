/*
 * Dialog for picking a product, a recurring value and a recurrence type for a license. On load it
 * dims the owner and places itself; on close it restores the owner. Choosing a product resets the
 * value text, and the type choice switches which date panels show. Confirming raises
 * SelecaoSucesso and closes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// Interaction logic for SelecaoRecorrenciaItem.xaml
    /// </summary>
    public partial class SelecaoRecorrenciaItem : INotifyPropertyChanged
    {
        #region Fields and Properties

        /// <summary>
        /// Raised with null arguments before the window closes, so handlers read the chosen values
        /// from the dialog's controls.
        /// </summary>
        public event System.EventHandler SelecaoSucesso;

        public TitaniumEntidades Contexto;

        public bool EstaIncluindoSoftware;

        #endregion

        #region Constructors

        public SelecaoRecorrenciaItem(TitaniumEntidades contexto)
        {
            InitializeComponent();
            this.Activated += (sender, args) => { produtoCombobox.Focus(); };
            Contexto = contexto;
        }

        #endregion

        #region Events

        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            SelecaoSucesso.Invoke(null, null);
            Close();
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                // F9 confirms only while the confirm button is visible, so hiding that button also
                // blocks the shortcut.
                if(confirmarButton.Visibility == Visibility.Visible)
                    ConfirmarButton_OnClick(null, null);
            }
        }

        #region Janela

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The owner is dimmed here and set back to full opacity in Window_Closed, so both
            // handlers must stay wired together.
            if (this.Owner != null)
                this.Owner.Opacity = 0.8;

            double primaryScreenWidth = SystemParameters.PrimaryScreenWidth;
            double primaryScreenHeight = SystemParameters.PrimaryScreenHeight;

            // Centers horizontally and sits at a tenth of the screen height: on a 1920×1080 screen
            // a 600-wide window gets Left 660 and Top 108.
            this.Left = primaryScreenWidth / 2 - this.Width / 2;
            this.Top = primaryScreenHeight * 0.1;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (this.Owner != null)
                this.Owner.Opacity = 1;
        }

        #endregion

        #region Recorrencia

        private void ProdutoCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null checks let the handler return early if it runs before the named controls
            // are assigned or while nothing is selected.
            if (produtoCombobox == null || produtoCombobox.SelectedValue == null)
                return;

            valorRecorrenteTextBox.Text = "0,00";
        }

        private void tipoRecorrencia_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tipoRecorrenciaComboBox == null || tipoRecorrenciaComboBox.SelectedIndex < 0)
                return;

            // Each change first resets to the day panel alone; index 0 keeps that and index 1 also
            // shows the month panel.
            dataMesRecorrenciaStackPanel.Visibility = Visibility.Hidden;
            dataDiaRecorrenciaStackPanel.Visibility = Visibility.Visible;

            switch (tipoRecorrenciaComboBox.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    dataMesRecorrenciaStackPanel.Visibility = Visibility.Visible;
                    break;
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
