/*
 * A window for choosing the current season. It preselects ListaSafras.SafraAtual. Confirming with
 * a season loads it by code, stores the code as the user's last selected season, updates
 * SafraAtual and raises SelecaoSucesso. It then closes and sends an F5 key press. Escape and
 * Cancel close without changes, and the search button fills the combo from a popup season list.
 */
using Titanium.Controles;
using System;
using System.Linq;
using System.Windows;
using Titanium.Utilitarios;
using System.Windows.Input;
using MessageBox = Microsoft.Windows.Controls.MessageBox;
using Window = System.Windows.Window;

namespace Titanium.Cadastro.SafraEspecieSemente
{
   public partial class SelecaoSafra
   {
      public farms_safra SafraSelecionada;

      public event EventHandler SelecaoSucesso;

      public SelecaoSafra()
      {
         InitializeComponent();
         SafraSelecionada = ListaSafras.SafraAtual;
         if(SafraSelecionada != null)
            safraComboBox.SelectedValue = SafraSelecionada.codi_safra;
         safraComboBox.Focus();
      }

      private void ConfirmarButton_Click(object sender, RoutedEventArgs e)
      {   
         // With nothing selected, the window stays open and focus returns to the combo.
         if( safraComboBox.SelectedValue == null )
         {
            safraComboBox.SelectedValue = ListaSafras.SafraAtual;
            safraComboBox.Focus();            
         }
         else
         {
            // The selected value is the season code, converted to the short type the key uses.
            var codigoSafra = Convert.ToInt16(safraComboBox.SelectedValue);

            using( var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium) )
            {
               // The season is reloaded from a new context, not taken from the combo item.
               SafraSelecionada = contexto.farms_safra.First(p => p.codi_safra == codigoSafra);
               // The code is saved as a per-user parameter, so the choice is stored beyond this
               // window.
               GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_ULTIMA_SAFRA_SELECIONADA, codigoSafra.ToString());
            }

            // SafraAtual is updated before the event is raised, so handlers see the new season.
            ListaSafras.SafraAtual = SafraSelecionada;

            SelecaoSucesso.Invoke(null, null);

            Close();

            // The F5 press is sent after Close, so it reaches whichever window then has focus
            // rather than this one.
            MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.F5);
         }
      }

      private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
      {
         if( e.Key == Key.Escape )
         {
            buttonCancelar_Click(null, null);
            // Marking the key handled stops Escape from reaching other handlers once the window is
            // closing.
            e.Handled = true;
         }
      }

      private void buttonCancelar_Click(object sender, RoutedEventArgs e)
      {
         Close();
      }

      private void SafraPesquisaButton_Click(object sender, RoutedEventArgs e)
      {
         var pesquisa = new ListaSafras { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = safraComboBox, TipoComboBoxItem = typeof(SafraItem) } };
         new Popup(pesquisa, GetWindow(this)).ShowDialog();
      }

      private void SelecaoSafra_OnActivated(object sender, EventArgs e)
      {
         safraComboBox.Focus();
      }
   }
}
