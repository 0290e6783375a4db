/*
 * Defines two WPF controls. Button has a fixed size and a style that, while enabled, gives it a
 * transparent background, bold text and no border. Its IControleValrazo validation always reports
 * valid with an empty message. StackPanel collapses itself unless both a permission check for the
 * current user and a parameter flag pass. Each of its setters recomputes visibility from both
 * stored flags, so the order in which Permissao and Parametro are set does not change the result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Titanium.Utilitarios;

/*! \class Button
 *  \brief Controles buttons padrão Titanium
 *
 *  Button padrão que seguem a paleta de cores e mantém a coerência visual do Titanium POS
 */
namespace Titanium.Controles
{
    public class Button : System.Windows.Controls.Button, IControleValrazo
    {
        public Button()
        {
            FlowDirection = FlowDirection.LeftToRight;
            FontSize = 13;
            Height = 28;

            // The style is built in code with a trigger only for IsEnabled true, so a disabled
            // button falls back to the default look.
            var estilo = new Style();
            // This local Trigger shadows the IsEnabled property inside the constructor only.
            var IsEnabled = new Trigger();

            IsEnabled.Property = UIElement.IsEnabledProperty;
            IsEnabled.Value = true;
            IsEnabled.Setters.Add(new Setter(BackgroundProperty, Brushes.Transparent));
            IsEnabled.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            IsEnabled.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(0)));

            estilo.Triggers.Add(IsEnabled);

            Style = estilo;
        }

        public void defineEditavel(bool isEditavel)
        {
            // Toggling IsEnabled switches the style trigger above on or off.
            IsEnabled = isEditavel;
        }

        public string getMensagemErro()
        {
            return "";
        }

        public bool getValid()
        {
            return true;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
        }

        #region PROPRIEDDAES
        
        #region VALIDACOES DE ENTRADA
        private bool rejeitaNulo;

        public bool RejeitaNulo
        {
            get => rejeitaNulo;
            set => rejeitaNulo = value;
        }

        private bool rejeitaNaoNumeros;

        public bool RejeitaNaoNumeros
        {
            get => rejeitaNaoNumeros;
            set => rejeitaNaoNumeros = value;
        }

        private string mensagemErro;

        public string MensagemErro
        {
            get => mensagemErro;
            set => mensagemErro = value;
        }

        private string nomeCampo;

        public string NomeCampo
        {
            get => nomeCampo;
            set => nomeCampo = value;
        }
        #endregion
        #endregion
    }

    public class StackPanel : System.Windows.Controls.StackPanel
    {
        /// <summary>
        /// Both flags start true, so a panel that sets only one of the two properties is decided by
        /// that one alone.
        /// </summary>
        private bool possuiPermissao = true;
        private bool possuiParametro = true;

        public Permissoes Permissao
        {
            set
            {
                try
                {
                    possuiPermissao = GerenciadorPermissoes.UsuarioAtualPossui(value, TipoPermissao.Sim);
                    ModificaVisibilidade(possuiPermissao, possuiParametro);
                }
                catch
                {
                    // Any exception from the permission check hides the panel rather than
                    // propagating.
                    possuiPermissao = false;
                    ModificaVisibilidade(possuiPermissao, possuiParametro);
                }
            }
        }

        public Parametros Parametro
        {
            set
            {
                // The first letter of the enum member's name picks the scope: 'E' reads the
                // registered company, 'U' the registered user, 'C' the company's client record.
                // Any other letter leaves possuiParametro unchanged. Only the value "S" counts as
                // set.
                switch (value.ToString()[0])
                {
                    case 'E':
                        possuiParametro = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, value) == "S";
                        break;
                    case 'U':
                        possuiParametro = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, value) == "S";
                        break;
                    case 'C':
                        possuiParametro = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada.sistema_clientepacto, value) == "S";
                        break;
                }
                ModificaVisibilidade(possuiPermissao, possuiParametro);
            }
        }

        private void ModificaVisibilidade(bool possuiPermissao, bool possuiParametro)
        {
            try
            {
                // Collapsed rather than Hidden, so a hidden panel takes no layout space.
                Visibility = possuiPermissao && possuiParametro ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {
            }
        }
    }
}
