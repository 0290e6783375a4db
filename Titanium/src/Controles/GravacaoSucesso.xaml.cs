/*
 * Shows a list of actions, each an ItemGravacaoSucesso with a name and an image path, and reports
 * which one the user picked. The constructor binds the list. On load the first entry is selected
 * and focused. Any key press, double click or button click closes the window, and SelectedItem
 * then gives the chosen entry's name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for GravacaoSucesso.xaml
    /// </summary>
    public partial class GravacaoSucesso : Window
    {
        public string SelectedItem
        {
            get
            {
                try
                {
                    // With no selection the cast yields null and the dereference throws, so the
                    // catch returns an empty string instead.
                    return (acoesListBox.SelectedItem as ItemGravacaoSucesso).Nome;
                }
                catch
                {
                    return "";
                }
            }
        }
        public GravacaoSucesso(List<ItemGravacaoSucesso> itensGravacaoSucesso)
        {
            InitializeComponent();

            acoesListBox.ItemsSource = itensGravacaoSucesso;
            acoesListBox.Focus();
        }

        private void Button_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void acoesListBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key, not only Enter, closes the window and keeps the current selection.
            Button_OnClick(null, null);            
        }

        private void acoesListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Button_OnClick(null, null);
        }

        private void acoesListBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Exceptions, such as the one an empty list raises, are ignored, and focus stays where
            // it is.
            try
            {
                (acoesListBox.Items[0] as ListBoxItem).Focus();
            }
            catch
            {

            }            
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            acoesListBox.Focus();
            // Preselecting the first entry means an immediate key press returns that entry's name.
            acoesListBox.SelectedIndex = 0;
        }
    }

    public class ItemGravacaoSucesso
    {
        public string Imagem { get; set; }
        public string Nome { get; set; }

        public ItemGravacaoSucesso(string nome, string imageSource)
        {
            Nome = nome;
            Imagem = imageSource;
        }
    }
}
