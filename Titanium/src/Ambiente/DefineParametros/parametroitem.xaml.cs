/*
 * Shows one sistema_ambiente parameter as an editable row and saves it, plus converters that turn
 * parameter names into display text and visibility. A name ending in "_SN" is edited with a check
 * box stored as "S"/"N"; any other name uses a text box. Alterar enables editing and shrinks the
 * text box by 72 to make room for Cancelar and Gravar. Cancelar and Gravar each widen it by 72 and
 * hide themselves again, so they must only run after Alterar. Gravar writes to the database,
 * reloads Login's parameter list and replaces Login.ContextoTitanium.
 */
using MouseKeyboardLibrary;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.DefineParametros
{
    public partial class ParametroItem
    {
        /// <summary>
        /// Entity being edited. Gravar writes the new value into its desc_parametro before saving,
        /// so a later Cancelar restores the saved value rather than the value first loaded.
        /// </summary>
        private sistema_ambiente Parametro;
        /// <summary>
        /// Owner code written to the foreign key of a newly inserted row; the first letter of the
        /// parameter name decides which key receives it.
        /// </summary>
        private short CodigoEmpresaUsuarioClienteValrazo;

        public ParametroItem(sistema_ambiente parametro, short codigoEmpresaUsuarioClienteValrazo)
        {
            Parametro = parametro;
            CodigoEmpresaUsuarioClienteValrazo = codigoEmpresaUsuarioClienteValrazo;

            InitializeComponent();

            // Title comes from ConversorNomeParametro, e.g. "E_LIMITE_CREDITO_SN" becomes
            // "E_LIMITE_CREDITO", then "LIMITE_CREDITO", then "LIMITE CREDITO".
            tituloParametroLabel.Content = new TextBlock() { Text = new ConversorNomeParametro().Convert(Parametro.nome_parametro, null, null, null).ToString() };
            if (Parametro.nome_parametro.EndsWith("_SN"))
            {
                // Checked only when the stored value is exactly "S"; null, empty, "N" or any other
                // text leaves it unchecked.
                valorParametroCheckBox.IsChecked = Parametro.desc_parametro != null && !string.IsNullOrWhiteSpace(Parametro.desc_parametro) && Parametro.desc_parametro == "S" ? true : false;
                valorParametroTextBox.Visibility = Visibility.Collapsed;
            }
            else
            {
                valorParametroTextBox.Text = Parametro.desc_parametro;
                valorParametroCheckBox.Visibility = Visibility.Collapsed;
            }

            // Cancelar and Gravar stay hidden until Alterar starts an edit.
            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;
        }

        private void AlterarButton_OnClick(object sender, RoutedEventArgs e)
        {
            edicaoParametroPanel.IsEnabled = true;
            // Frees room for the two buttons. It also runs when the text box is collapsed, which
            // keeps it in step with the +72 in Cancelar and Gravar.
            valorParametroTextBox.Width -= 72;

            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Visible;
            alterarButton.Visibility = Visibility.Collapsed;

            // For "_SN" names the text box was collapsed in the constructor, so this picks the
            // check box instead.
            if (valorParametroTextBox.IsVisible)
            {
                valorParametroTextBox.defineEditavel(true);
                valorParametroTextBox.Focus();
            }
            else
            {
                valorParametroCheckBox.defineEditavel(true);
                valorParametroCheckBox.Focus();
            }
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (Parametro.nome_parametro.EndsWith("_SN"))
            {
                // Discards the edit by re-reading the value kept in Parametro.
                valorParametroCheckBox.IsChecked = Parametro.desc_parametro != null && !string.IsNullOrWhiteSpace(Parametro.desc_parametro) && Parametro.desc_parametro == "S" ? true : false;
                valorParametroCheckBox.defineEditavel(false);
            }
            else
            {
                valorParametroTextBox.Text = Parametro.desc_parametro;
                valorParametroTextBox.defineEditavel(false);
            }

            valorParametroTextBox.Width += 72;
            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;
            alterarButton.Visibility = Visibility.Visible;
            alterarButton.Focus();
            // After focus moves to alterarButton, a simulated Tab press moves keyboard focus on to
            // the next control in tab order.
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }

        private void GravarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Check-box parameters are stored as "S" or "N"; text parameters are stored as typed.
            string valor = (Parametro.nome_parametro.EndsWith("_SN") ? (valorParametroCheckBox.IsChecked.Value ? "S" : "N") : valorParametroTextBox.Text);
            Parametro.desc_parametro = valor;

            // persiste no banco se já existir o parametro para a empresa ou cliente valrazo ou adiciona se ainda não existe
            using (TitaniumEntidades contextoTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Looks for an existing row by key. If none is found, the in-memory entity is
                // attached as a new row with its owner key set.
                sistema_ambiente parametro = contextoTitanium.sistema_ambiente.FirstOrDefault(p => p.codi_parametro == Parametro.codi_parametro);
                if (parametro == null)
                {
                    parametro = Parametro;
                    // The name's first letter selects the owner column, e.g. "U_..." sets
                    // codi_usuario. A name starting with any other letter sets no owner key.
                    switch (parametro.nome_parametro[0])
                    {
                        case 'E':
                            parametro.codi_empresa = CodigoEmpresaUsuarioClienteValrazo;
                            break;

                        case 'C':
                            parametro.codi_clientepacto = CodigoEmpresaUsuarioClienteValrazo;
                            break;

                        case 'P':
                            parametro.codi_ponto_de_acesso = CodigoEmpresaUsuarioClienteValrazo;
                            break;

                        case 'U':
                            parametro.codi_usuario = CodigoEmpresaUsuarioClienteValrazo;
                            break;
                    }
                    contextoTitanium.sistema_ambiente.AddObject(parametro);
                }
                else
                {
                    parametro.desc_parametro = Parametro.desc_parametro;
                }
                contextoTitanium.SaveChanges();

                // Reloads the shared parameter list from this context after the save, so the list
                // includes the new value.
                Login.CarregaListaParametros(contextoTitanium);
            }
            // A fresh context holds none of the entities tracked before this save.
            Login.ContextoTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium);

            valorParametroTextBox.Width += 72;
            // Both editors are disabled because it is not tracked which one Alterar enabled.
            valorParametroTextBox.defineEditavel(false);
            valorParametroCheckBox.defineEditavel(false);
            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;
            alterarButton.Visibility = Visibility.Visible;
            alterarButton.Focus();

            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }

        private void ParametroItem_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F9 saves and Escape cancels, but only while an edit is open. Handled stops other
            // handlers from also acting on the key. The handlers do not use their arguments, so
            // passing nulls is enough.
            if (e.Key == Key.F9 && gravarButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                GravarButton_OnClick(null, null);
            }

            if (e.Key == Key.Escape && cancelarButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
            }
        }
    }

    #region Converters
    /// <summary>
    /// Strips every "_SN" occurrence, drops the first two characters (the type letter and its
    /// underscore) and turns underscores into spaces. A name shorter than two characters after
    /// stripping makes Substring throw.
    /// </summary>
    public class ConversorNomeParametro : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string nomeParametro = value.ToString();
            nomeParametro = nomeParametro.Replace("_SN", "").Substring(2);
            nomeParametro = nomeParametro.Replace("_", " ");

            return nomeParametro;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// Visible whenever "SN" appears anywhere in the name. This is a looser test than the
    /// EndsWith("_SN") check that ParametroItem uses.
    /// </summary>
    public class ConversorVisibilidadeParametroSN : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString().Contains("SN") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// Exact inverse of ConversorVisibilidadeParametroSN: visible only when the name has no "SN".
    /// </summary>
    public class ConversorVisibilidadeParametroTexto : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !value.ToString().Contains("SN") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }

    #endregion
}
