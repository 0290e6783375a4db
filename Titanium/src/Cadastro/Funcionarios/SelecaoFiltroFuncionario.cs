/*
 * Collects the employee list's status and cost-center filter in a window that is hidden rather
 * than closed, so it can be shown again. The chosen values live in static fields, so they outlast
 * any instance and are read directly by the list's query. Confirming, by button or F9, raises
 * SelecaoSucesso so the list reruns its query; cancelling, by button or Escape, only hides the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Funcionarios
{
    public partial class SelecaoFiltroFuncionario : Window, System.ComponentModel.INotifyPropertyChanged, IPesquisaComposta
    {
        public TitaniumEntidades Contexto;
        // o static faz com que o valor permaneça durante todo o aplicativo
        public static short CentroDeCustosAtual;
        public static string StatusAtual;

        #region Campos
        #region Propriedades
        /// <summary>
        /// Wraps the static field so a change raises PropertyChanged with this property's name.
        /// </summary>
        public short CodigoCentroDeCustos
        {
            get
            {
                return CentroDeCustosAtual;
            }
            set
            {
                CentroDeCustosAtual = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CodigoCentroDeCustos"));
            }
        }
        public string StatusFuncionario
        {
            get
            {
                return StatusAtual;
            }
            set
            {
                StatusAtual = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("StatusFuncionario"));
            }
        }
        #endregion
        #endregion Campos
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Always returns a predicate that accepts every item; the filtering is carried by the
        /// static fields instead.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                return
                 p =>
                 {                      
                     return true;
                 };
            }
        }
        public bool SelecionadoComSucesso { get; private set; }

        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroFuncionario(TitaniumEntidades contexto)
        {
            System.Windows.Input.Mouse.OverrideCursor = null;
            DataContext = this;
            Contexto = contexto;
            InitializeComponent();

            (statusFuncionarioComboBox.ItemsSource as List<ItemCaixaCombinacao>).Insert(0, new ItemCaixaCombinacao("T", 0, "TODOS"));
            (statusFuncionarioComboBox.ItemsSource as List<ItemCaixaCombinacao>).Insert(0, new ItemCaixaCombinacao("N", 0, "NÃO DESLIGADOS"));
            // Both inserts go to position 0, so "N" ends first and "T" second, ahead of the
            // existing items; index 0 selects "NÃO DESLIGADOS".
            statusFuncionarioComboBox.SelectedIndex = 0;
            
            centroDeCustosComboBox.ItemsSource = (new CentroDeCustosItem(p => p.codi_centro_custo > 0, "TODOS").ListaItens);
            centroDeCustosComboBox.SelectedIndex = 0;
            
            this.Activated += delegate(object sender, EventArgs args)
            {
                centroDeCustosComboBox.Focus();
            };
        }

        /// <summary>
        /// Escape cancels and F9 confirms; both mark the key handled so it does not reach other
        /// controls.
        /// </summary>
        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else
                if (e.Key == Key.F9)
                {
                    confirmarButton_Click(null, null);
                    e.Handled = true;
                }
        }

        /// <summary>
        /// Hide keeps the instance alive and the static filter values unchanged.
        /// </summary>
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            Hide();
        }

        /// <summary>
        /// Restores the owner's opacity when the window actually closes.
        /// </summary>
        private void PesquisaComposta_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        /// <summary>
        /// The flag is set before the event is raised so handlers see a successful selection.
        /// </summary>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = true;
            SelecaoSucesso(null, null);
            Hide();
        }
    }  ///Fim da Classe
}
