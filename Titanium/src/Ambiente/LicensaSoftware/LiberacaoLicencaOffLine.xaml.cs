/*
 * Validates an offline release code typed by the user and, when it matches, extends the license
 * validity and saves it encrypted. At construction the window fills its read-only fields from
 * Settings.Default and Login. The confirm handler runs from the button or from F9. It strips
 * dashes, checks some digit positions against a value built from the software code, the length of
 * the database name and today's date, and reads a day count from the other positions. A code
 * giving a later date than Login.ValidadeLicenca updates it, encrypts it with ValrazoCrypto,
 * stores it in the Login.ClienteValrazo column chosen by Login.NomeSistema and saves through
 * Login.ContextoTitanium.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.LicensaSoftware
{
    /// <summary>
    /// Lógica interna para LiberacaoLicencaOffLine.xaml
    /// </summary>
    public partial class LiberacaoLicencaOffLine : INotifyPropertyChanged
    {
        public TitaniumEntidades Contexto;

        public event EventHandler SelecaoSucesso;

        public LiberacaoLicencaOffLine()
        {
            InitializeComponent();
                  
            // The software code from the settings is turned into a display name by the converter,
            // called directly with null target type, parameter and culture.
            softwareTextBox.Text =
                new ConversorNomeSoftware().Convert(Settings.Default.CodigoSoftware, null, null, null).ToString();

            nomeSoftwareLabel.Content = "Sistema Instalado  (" + Login.CodigoSoftware + ")";
            nomeBancoTextBox.Text = Settings.Default.nomeBanco.ToUpper();
            // The label shows the same nomeBanco.Length that feeds the release-code formula in
            // ConfirmarButton_OnClick, so the value the code depends on is visible to the user.
            nomeBancoLicencaLabel.Content =
                "Banco de Dados para Licenciar (" + Settings.Default.nomeBanco.Length + ")";
        
            // Focus goes back to the code box each time the window is activated, not only when it
            // first opens.
            Activated += (sender, args) => codigoLiberacaoTextBox.Focus();
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Removing dashes lets the fixed positions below index digits only; for example
            // "123456789" typed with or without dashes gives "123456789".
            var numeroDigitado = codigoLiberacaoTextBox.Text.Replace("-", "").Trim();

            // Typed text shorter than 9 characters is rejected. The Substring calls below read up
            // to index 8 of the stripped string.
            if (codigoLiberacaoTextBox.Text.Length < 9)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", o Código de Liberação não foi preenchido corretamente.",
                    CorFundo.VERMELHO);
                codigoLiberacaoTextBox.Focus();
                return;
            }

            // (CÓDIGO DO SOFTWARE + Length DO NOME DO BANCO) * (SOMA TUDO DO MÊS DO DIA E DO ANO)
            var validaLiberacao = (Settings.Default.CodigoSoftware + Settings.Default.nomeBanco.Length) *
                                  (DateTime.Today.Month + DateTime.Today.Day + DateTime.Today.Year);

            // The day count comes from positions 2–3, 6 and 8. With "123456789" it is "34" + "7" +
            // "9" = "3479".
            var quantidadeDias = numeroDigitado.Substring(2, 2) + numeroDigitado.Substring(6, 1) +
                                 numeroDigitado.Substring(8, 1);

            // The check value comes from positions 0–1, 4–5 and 7. With "123456789" it is "12" +
            // "56" + "8" = "12568". The string comparison is exact, so only an expected value of
            // exactly five digits can match. The expected value uses today's month + day + year,
            // so a code that matches today may not match on another day.
            if (numeroDigitado.Substring(0, 2) + numeroDigitado.Substring(4, 2) + numeroDigitado.Substring(7, 1) !=
                validaLiberacao.ToString())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", o Código de Liberação informado não é válido.",
                    CorFundo.LARANJA);
                codigoLiberacaoTextBox.Focus();
                return;
            }

            // The new date must be strictly later than the active one: an equal date is also
            // refused. int.Parse throws on non-digit characters, and four digits allow 0 to 9999
            // days.
            if (Login.ValidadeLicenca >= DateTime.Today.AddDays(int.Parse(quantidadeDias)))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", o Código de Liberação informado não será registrado, pois indica uma Licença com Validade  ANTERIOR à Licença Ativa.",
                    CorFundo.AZUL);
                return;
            }

            //FUNCIONA - MUDA A DATA DA LICENÇA NOS PARAMETROS
            Login.ValidadeLicenca = DateTime.Today.AddDays(int.Parse(quantidadeDias));
            // The stored text is the date in ToShortDateString form, so its format follows the
            // current culture before encryption.
            var caracterCriptografado = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());

            // Each system name has its own license column. A name not listed here leaves every
            // column unchanged, while the steps below still run.
            switch (Login.NomeSistema)
            {
                case "Supra":
                    Login.ClienteValrazo.vali_licenca_supra = caracterCriptografado;
                    break;
                case "Sawer":
                    Login.ClienteValrazo.vali_licenca_sawer = caracterCriptografado;
                    break;
                case "SupraPdv":
                    Login.ClienteValrazo.vali_licenca_suprapdv = caracterCriptografado;
                    break;
                case "G-Doc":
                    Login.ClienteValrazo.vali_licenca_gdoc = caracterCriptografado;
                    break;
                case "Farm-S":
                    Login.ClienteValrazo.vali_licenca_farms = caracterCriptografado;
                    break;
                case "Gourmet":
                    Login.ClienteValrazo.vali_licenca_gourmet = caracterCriptografado;
                    break;
                case "Cash":
                    Login.ClienteValrazo.vali_licenca_cash = caracterCriptografado;
                    break;
                case "Frota":
                    Login.ClienteValrazo.vali_licenca_frota = caracterCriptografado;
                    break;
                case "Personal":
                    Login.ClienteValrazo.vali_licenca_personal = caracterCriptografado;
                    break;
                case "MultiTaxi":
                    Login.ClienteValrazo.vali_licenca_multitaxi = caracterCriptografado;
                    break;
                case "e-Park":
                    Login.ClienteValrazo.vali_licenca_epark = caracterCriptografado;
                    break;
                case "ContaCerta":
                    Login.ClienteValrazo.vali_licenca_contacerta = caracterCriptografado;
                    break;
            }

            // Persists the pending changes of Login.ContextoTitanium, where the column assigned
            // above is expected to be tracked.
            Login.ContextoTitanium.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                 ", a Licença válida até " + Login.ValidadeLicenca.ToShortDateString() +
                                 " foi registrada." +
                                 "\nVocê já pode usar o " + softwareTextBox.Text + " normalmente.",
                CorFundo.VERDE);

            // Closes only after the success message, so every earlier return keeps the window open
            // for another try.
            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// PreviewKeyDown sees keys before the focused text box. Setting Handled keeps Escape and
        /// F9 from reaching it.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                // F9 confirms only while the confirm button is visible, so hiding the button also
                // turns off the shortcut.
                if (confirmarButton.Visibility == Visibility.Visible) ConfirmarButton_OnClick(null, null);
            }
        }
    }


}
