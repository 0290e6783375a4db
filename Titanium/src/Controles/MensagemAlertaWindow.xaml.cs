/*
 * Modal window behind MensagemAlerta. The constructor caps the panel size to the screen, picks a
 * gradient brush from the window resources according to CorFundo, and reveals only the buttons for
 * the requested BotoesVisiveis. It also stores the default button in the static BotaoPadrao and,
 * when asked, starts a one-shot timer that closes the window. Each way of closing that it handles
 * writes MensagemAlerta.BotaoRetorno just before Close: a button click, an accelerator key, Escape
 * or the timeout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para MensagemAlerta.xaml
    /// </summary>
    public partial class MensagemAlertaWindow : Window
    {
        /// <summary>
        /// Static, so it holds the default button of the most recently built window; Escape maps it
        /// to its negative answer.
        /// </summary>
        public static BotaoSelecao BotaoPadrao;
        /// <summary>
        /// Static, so each new window overwrites the text stored by the previous one.
        /// </summary>
        public static string TextoMensagem;

        public MensagemAlertaWindow(string textoMensagem, CorFundo corFundoJanela, BotoesVisiveis botoes = BotoesVisiveis.OK, int tempoEspera = 0, System.DateTime horaInicio = new System.DateTime())
        {
            InitializeComponent();
            TextoMensagem = textoMensagem;
            // Caps the scroll area at the full virtual-screen height, across all monitors, minus
            // 200. For example, a 1080-pixel screen gives 880 for the scroll area and 910 for the
            // panel, and longer text scrolls inside that limit.
            scrollMensagem.MaxHeight = System.Windows.Forms.SystemInformation.VirtualScreen.Height - 200;
            PainelMensagem.MaxHeight = scrollMensagem.MaxHeight + 30;

            // Clears any app-wide cursor override, such as a wait cursor, so the dialog shows the
            // normal pointer.
            Mouse.OverrideCursor = null;

            // Messages containing this phrase, in any letter case, get larger minimum heights.
            if(textoMensagem.ToUpper().Contains("CONFIRMA A DATA DIGITADA"))
            {
                PainelMensagem.MinHeight = 80;
                scrollMensagem.MinHeight = 90;
                textoAlertaTextBox.MinHeight = 35;
            }
            // Short texts, under 300 characters, cap the panel at 550 wide so the box stays
            // narrow.
            if (textoMensagem.Length < 300)
            {
                PainelMensagem.MaxWidth = 550;
            }
            // Only without a timeout is a button needed: NENHUM with tempoEspera above 0 stays
            // buttonless and relies on the timer.
            if (botoes == BotoesVisiveis.NENHUM && tempoEspera == 0)
                botoes = BotoesVisiveis.OK;

            // Black text by default; only BORDO switches to yellow, and TRANSPARENTE keeps the
            // XAML background.
            textoAlertaTextBox.CorDeFrente = System.Windows.Media.Brushes.Black;

            switch (corFundoJanela)
            {
                case CorFundo.AMARELO: PainelMensagem.Background = Resources["FundoAmarelo"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.AZUL: PainelMensagem.Background = Resources["FundoAzul"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.BORDO:
                    PainelMensagem.Background = Resources["FundoBordo"] as System.Windows.Media.LinearGradientBrush;
                    textoAlertaTextBox.CorDeFrente = System.Windows.Media.Brushes.Yellow;
                    break;
                case CorFundo.ROXO: PainelMensagem.Background = Resources["FundoVioleta"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.VERDE: PainelMensagem.Background = Resources["FundoVerde"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.VERDECLARO: PainelMensagem.Background = Resources["FundoVerdeClaro"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.CINZA: PainelMensagem.Background = Resources["FundoCinza"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.CINZACLARO: PainelMensagem.Background = Resources["FundoCinzaClaro"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.LARANJA: PainelMensagem.Background = Resources["FundoLaranja"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.VERMELHO: PainelMensagem.Background = Resources["FundoVermelho"] as System.Windows.Media.LinearGradientBrush; break;
                case CorFundo.TRANSPARENTE: break;
            }

            // Collapsing every button first lets each case below reveal only its own.
            okButton.Visibility = Visibility.Collapsed;
            simButton.Visibility = Visibility.Collapsed;
            naoButton.Visibility = Visibility.Collapsed;
            continuarButton.Visibility = Visibility.Collapsed;
            cancelarButton.Visibility = Visibility.Collapsed;
            visualizarButton.Visibility = Visibility.Collapsed;
            imprimirButton.Visibility = Visibility.Collapsed;

            // NENHUM leaves BotaoPadrao untouched, so it keeps the value from the previous window.
            switch (botoes)
            {
                case BotoesVisiveis.NENHUM:
                    break;

                case BotoesVisiveis.OK:
                    okButton.Visibility = Visibility.Visible;
                    BotaoPadrao = BotaoSelecao.OK;
                    okButton.Focus();
                    break;

                case BotoesVisiveis.SIM_NAO:
                    simButton.Visibility = Visibility.Visible;
                    naoButton.Visibility = Visibility.Visible;
                    BotaoPadrao = BotaoSelecao.SIM;
                    simButton.Focus();
                    break;

                case BotoesVisiveis.CONTINUAR_CANCELAR:
                    continuarButton.Visibility = Visibility.Visible;
                    cancelarButton.Visibility = Visibility.Visible;
                    BotaoPadrao = BotaoSelecao.CONTINUAR;
                    continuarButton.Focus();
                    break;

                case BotoesVisiveis.VISUALIZAR_IMPRIMIR:
                    visualizarButton.Visibility = imprimirButton.Visibility = Visibility.Visible;
                    BotaoPadrao = BotaoSelecao.VISUALIZAR;
                    visualizarButton.Focus();
                    break;

                case BotoesVisiveis.VISUALIZAR_IMPRIMIR_SAIR:
                    visualizarButton.Visibility = imprimirButton.Visibility = cancelarButton.Visibility = Visibility.Visible;
                    // The cancel button is relabelled here but still returns CANCELAR, whether it
                    // is clicked or A is pressed.
                    cancelarButton.Titulo = "_Sair";
                    BotaoPadrao = BotaoSelecao.VISUALIZAR;
                    visualizarButton.Focus();
                    break;
            }

            textoAlertaTextBox.Text = textoMensagem;

            if (tempoEspera > 0)
            {
                // System.Timers.Timer counts in milliseconds, so 5 seconds becomes 5000. AutoReset
                // false makes it fire once, and disposing it on Closed stops it after the window
                // goes away.
                Timer timerFechamento = new Timer { Interval = tempoEspera * 1000, AutoReset = false };
                timerFechamento.Elapsed += t_Elapsed;
                Closed += (s, a) => timerFechamento.Dispose();
                timerFechamento.Start();
            }
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the result and Close are marshalled to the
        /// window's UI thread.
        /// </summary>
        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.NENHUM;
                Close();
            });
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            okButton.Focus();
        }

        /// <summary>
        /// Escape maps the default button to its negative: OK to OK, SIM to NAO, CONTINUAR to
        /// CANCELAR. With a VISUALIZAR default, no branch matches, so BotaoRetorno keeps its
        /// earlier value, yet the window still closes. Letter keys work as accelerators only for
        /// visible buttons.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var fechaJanela = false;

            if (e.Key == Key.Escape)
            {
                if (BotaoPadrao == BotaoSelecao.OK)
                    MensagemAlerta.BotaoRetorno = BotaoSelecao.OK;
                else if (BotaoPadrao == BotaoSelecao.SIM)
                    MensagemAlerta.BotaoRetorno = BotaoSelecao.NAO;
                else if (BotaoPadrao == BotaoSelecao.CONTINUAR)
                    MensagemAlerta.BotaoRetorno = BotaoSelecao.CANCELAR;

                fechaJanela = true;
            }

            if (e.Key == Key.O && okButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.OK;
                fechaJanela = true;
            }

            if (e.Key == Key.A && cancelarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.CANCELAR;
                fechaJanela = true;
            }

            if (e.Key == Key.C && continuarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.CONTINUAR;
                fechaJanela = true;
            }

            if (e.Key == Key.S && simButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.SIM;
                fechaJanela = true;
            }

            if (e.Key == Key.N && naoButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.NAO;
                fechaJanela = true;
            }

            if (e.Key == Key.V && visualizarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.VISUALIZAR;
                fechaJanela = true;
            }

            if (e.Key == Key.I && imprimirButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.BotaoRetorno = BotaoSelecao.IMPRIMIR;
                fechaJanela = true;
            }

            // Marking the key handled keeps it from reaching the focused button or the text box.
            if (fechaJanela)
            {
                e.Handled = true;
                Close();
            }
        }


        /// <summary>
        /// Each click handler writes its result before Close, because closing returns control to
        /// the ShowDialog caller, which then reads BotaoRetorno.
        /// </summary>
        private void okButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemAlerta.BotaoRetorno = BotaoSelecao.OK;
            Close();
        }

        private void simButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemAlerta.BotaoRetorno = BotaoSelecao.SIM;
            Close();
        }

        private void naoButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemAlerta.BotaoRetorno = BotaoSelecao.NAO;
            Close();
        }

        private void continuarButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemAlerta.BotaoRetorno = BotaoSelecao.CONTINUAR;
            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemAlerta.BotaoRetorno = BotaoSelecao.CANCELAR;
            Close();
        }

        private void visualizarButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemAlerta.BotaoRetorno = BotaoSelecao.VISUALIZAR;
            Close();
        }

        private void imprimirButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemAlerta.BotaoRetorno = BotaoSelecao.IMPRIMIR;
            Close();
        }

        private void Button_OnGotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void OkButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }
    }
}
