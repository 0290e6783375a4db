/*
 * Status filter for a list of users. The combo box offers all (T), active (A) or dismissed (D)
 * users, and Filtro returns a predicate over sistema_usuario rows that checks the current status
 * each time it runs. Confirm, by button or F9, raises SelecaoSucesso and hides the window. Escape
 * or Cancel only hides it, so the instance and its state remain for reuse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Ambiente.Usuarios
{
    public partial class SelecaoFiltroUsuario : IPesquisaComposta, INotifyPropertyChanged
    {
        public TitaniumEntidades Contexto;

        /// <summary>
        /// Static, so the chosen status is shared by every instance and outlives any single window.
        /// </summary>
        public static string StatusAtual;

        #region Construtor de classe

        public SelecaoFiltroUsuario(TitaniumEntidades contexto)
        {
            Mouse.OverrideCursor = null;
            DataContext = this;
            Contexto = contexto;

            InitializeComponent();

            var listaStatus = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "T", texto = "TODOS" },
                new ItemCaixaCombinacao { chaveCaractere = "A", texto = "ATIVOS" },
                new ItemCaixaCombinacao { chaveCaractere = "D", texto = "DESLIGADOS" },
            };

            statusUsuarioComboBox.ItemsSource = listaStatus;
            statusUsuarioComboBox.SelectedIndex = 0;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public string StatusUsuario
        {
            get => StatusAtual;
            set
            {
                StatusAtual = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("StatusUsuario"));
            }
        }

        #endregion

        #region Métodos e Eventos

        /// <summary>
        /// Each read of Filtro creates a new delegate, but all of them read the static status when
        /// invoked, so a filter taken earlier follows later changes. A user counts as active when
        /// data_desligamento is null or DateTime.MinValue; any other date makes them dismissed. A
        /// status outside T, A and D, null included, matches no row. Status T returns true without
        /// casting the item.
        /// </summary>
        public Func<object, bool> Filtro => p =>
        {
            return (StatusUsuario == "T")
                   || ((StatusUsuario == "A") && (((sistema_usuario)p).data_desligamento == null || ((sistema_usuario)p).data_desligamento == DateTime.MinValue))
                   || ((StatusUsuario == "D") && (((sistema_usuario)p).data_desligamento != null && ((sistema_usuario)p).data_desligamento != DateTime.MinValue));
        };

        public event EventHandler SelecaoSucesso;

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }

            else if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Hide does not raise Closing, so this runs only when the window really closes.
        /// </summary>
        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, including when the hidden window is shown again.
            confirmarButton.Focus();
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            SelecaoSucesso?.Invoke(null, null);
            Hide();
        }

        #endregion
    }
}
