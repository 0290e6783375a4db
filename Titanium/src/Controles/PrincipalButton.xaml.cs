/*
 * Implements a main-menu button whose visibility is driven by access parameters and whose caption
 * marks one shortcut letter. It also expands or collapses a list of PrincipalSubButton entries.
 * Setting ParametroAcesso1–3 looks the value up through GerenciadorParametros and shows or
 * collapses the button, and Recarrega re-runs those setters. A click toggles EstaExpandido, resets
 * the sibling PrincipalButtons in the panels under the grandparent panel, and either shows the
 * sub-buttons (copying Fundo and reloading them) or collapses them. Focus and mouse-over share one
 * look, a Chrome border of 10 with padding 5 while active and 0 with 15 otherwise; gaining focus
 * also starts a 60-second timer, which losing focus closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Threading;
using Timer = System.Timers.Timer;

using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para PrincipalButton.xaml
    /// </summary>
    public partial class PrincipalButton : System.Windows.Controls.Button
    {
        #region Construtor do PrincipalButton

        /// <summary>
        /// Construtor do controle
        /// </summary>
        public PrincipalButton()
        {
            // SubMenu starts empty and is never null here, because the click handler reads Count,
            // loops over it and calls Any on it.
            SubMenu = new List<PrincipalSubButton>();

            InitializeComponent();
            // The caption colour is the inverse of the Background present at construction; a later
            // Fundo assignment changes Background but does not recompute this colour.
            titulo1.Foreground = GerenciadorCores.ForegroundInversa(Background);
        }
        #endregion <Construtor do PrincipalButton>

        #region Propriedades
        /// <summary>
        /// Filled by the owner. When the button expands, each entry is given this button's Fundo,
        /// shown and reloaded; when it closes, each entry is collapsed.
        /// </summary>
        public List<PrincipalSubButton> SubMenu { get; set; }

        #region <Eventos>
        public event EventHandler ExpandidoOuRecolhido;
        #endregion <Eventos>
        private string _parametroAcesso1;
        public string ParametroAcesso1
        {
            get { return _parametroAcesso1; }
            set
            {
                _parametroAcesso1 = value;

                try
                {
                    // The prefix picks the settings source: "E" is checked against
                    // Login.EmpresaRegistrada and "C" against Login.ClienteValrazo, and the
                    // button shows only when the value is "S". Any other prefix collapses it. A
                    // null value throws and the empty catch leaves Visibility unchanged.
                    if (value.StartsWith("E") && GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" || value.StartsWith("C") && GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                    {

                        this.Visibility = Visibility.Visible;
                    }
                    else this.Visibility = Visibility.Collapsed;
                }
                catch
                {

                }
            }
        }

        private string _parametroAcesso2;
        public string ParametroAcesso2
        {
            get { return _parametroAcesso2; }
            set
            {
                _parametroAcesso2 = value;

                try
                {
                    // Same rule as ParametroAcesso1. Each of the three setters overwrites
                    // Visibility, so the one assigned last decides it: a visible result from
                    // ParametroAcesso1 is undone if ParametroAcesso2 then resolves to anything but
                    // "S".
                    if (value.StartsWith("E") && GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" || value.StartsWith("C") && GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                    {

                        this.Visibility = Visibility.Visible;
                    }
                    else this.Visibility = Visibility.Collapsed;
                }
                catch
                {

                }
            }
        }

        private string _parametroAcesso3;
        public string ParametroAcesso3
        {
            get { return _parametroAcesso3; }
            set
            {
                _parametroAcesso3 = value;

                try
                {
                    // Same rule again. Recarrega re-applies this one last, so a non-blank value
                    // here has the final say on Visibility after a reload.
                    if (value.StartsWith("E") && GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" || value.StartsWith("C") && GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                    {

                        this.Visibility = Visibility.Visible;
                    }
                    else this.Visibility = Visibility.Collapsed;
                }
                catch
                {

                }
            }
        }

        private string _titulo;
        public string Titulo
        {
            get { return _titulo; }
            set
            {
                // The value must contain an underscore with at least one character after it,
                // because IndexOf returns -1 otherwise and Substring(0, -1) throws. For
                // "Ca_dastro" the paragraph gets "Ca", then an underlined 21-point "d", then
                // "astro".
                _titulo = value.ToString();

                Paragraph p = new Paragraph();
                p.Inlines.Add(value.ToString().Substring(0, (value.ToString().IndexOf('_'))));

                Span s = new Span();

                string corBotao = "";
                // The user's hexa_cor_botao only decides whether the shortcut letter is forced to
                // bold LawnGreen. When it is set, the span keeps the inherited foreground and the
                // hex value itself is not applied here.
                if (Login.UsuarioRegistrado != null && !string.IsNullOrEmpty(Login.UsuarioRegistrado.hexa_cor_botao))
                    corBotao = Login.UsuarioRegistrado.hexa_cor_botao;


                if (string.IsNullOrEmpty(corBotao))
                {

                    s.Foreground = Brushes.LawnGreen;
                    s.FontWeight = FontWeights.Bold;
                }

                s.TextDecorations = TextDecorations.Underline;
                s.FontSize = 21;
                s.FontStretch = FontStretches.UltraExpanded;
                s.Inlines.Add(value.ToString().Substring((value.ToString().IndexOf('_')) + 1, 1));

                p.Inlines.Add(s);
                p.Inlines.Add(value.ToString().Substring((value.ToString().IndexOf('_')) + 2));

                // No existing block is removed first, so each assignment appends another paragraph
                // to textoMenu.
                textoMenu.Blocks.Add(p);
            }
        }

        public string Atalho
        {
            // Returns the uppercased letter right after the first underscore of Titulo, so
            // "Ca_dastro" gives "D". It needs Titulo to be set and in that form.
            get { return Titulo.Substring((Titulo.IndexOf('_')) + 1, 1).ToUpper(); }
        }

        public Image Imagem
        {
            get { return imagem; }
            set
            {
                imagem = value;
            }
        }

        private TitaniumCorFundo _fundo;
        public TitaniumCorFundo Fundo
        {
            get { return _fundo; }
            set
            {
                // A fresh gradient is built on each assignment, with its axis running from (0.5,
                // 0.3) to (0.7, 1), and GerenciadorCores.AplicaCorButton combines it with the
                // chosen colour into Background. PrincipalSubButton repeats the same setup, so
                // copying Fundo in OnClick gives sub-buttons a matching background.
                LinearGradientBrush backGround = new LinearGradientBrush();
                backGround.StartPoint = new Point(0.5, 0.3);
                backGround.EndPoint = new Point(0.7, 1);

                Background = GerenciadorCores.AplicaCorButton(backGround, value);

                _fundo = value;

            }
        }

        /// <summary>
        /// Toggled by each click and cleared when a sibling button is clicked. It decides whether
        /// the click shows or hides SubMenu.
        /// </summary>
        public bool EstaExpandido = false;

        #endregion <Propriedades>
        /// <summary>
        /// Replaced by a new timer on every GotFocus and closed on LostFocus.
        /// </summary>
        public Timer Temporizador;

        #region Métodos

        /// <summary>
        /// Ajusta a altura do botão conforme a resolução da tela e a escala do ponto de acesso
        /// </summary>
        private void PrincipalButton_Loaded(object sender, RoutedEventArgs e)
        {
            // The base height is 155, and it stays unscaled when Login.PontoDeAcesso is null.
            this.Height = 155;

            if (Login.PontoDeAcesso == null)
                return;

            string screenResolution = System.Windows.Forms.SystemInformation.VirtualScreen.Width + "x" + System.Windows.Forms.SystemInformation.VirtualScreen.Height;

            // The string is the virtual screen's width, "x", then its height, so "x7" matches
            // heights starting with 7 such as 720 or 768. For example, "1366x768" drops the base
            // to 130.
            if (screenResolution.Contains("x7"))
                this.Height = 130;

            // perc_escala_botao_menu is a percentage, and dividing by 100.0 keeps the result
            // fractional. With 80 on a 768-high screen the height becomes 130 × 0.8 = 104.
            double fatorEscala = (Login.PontoDeAcesso.perc_escala_botao_menu / 100.0);

            this.Height *= fatorEscala;

        }

        /// <summary>
        /// Recarrega o botão.
        /// </summary>
        public void Recarrega()
        {
            // Assigning each property to itself re-runs its setter, which recomputes Visibility
            // from the current parameter values. Blank values are skipped, and the non-blank ones
            // run in order 1, 2, 3, so the last one wins.
            if (!string.IsNullOrWhiteSpace(ParametroAcesso1))
                ParametroAcesso1 = ParametroAcesso1;
            if (!string.IsNullOrWhiteSpace(ParametroAcesso2))
                ParametroAcesso2 = ParametroAcesso2;
            if (!string.IsNullOrWhiteSpace(ParametroAcesso3))
                ParametroAcesso3 = ParametroAcesso3;
        }


        public void PrincipalButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The toggle comes first because the SubMenu loop below reads the new value.
            EstaExpandido = !EstaExpandido;
            Focus();

            var chrome = Template.FindName("Chrome", this);
            if (chrome != null) (chrome as Border).BorderThickness = new Thickness(10);
            // When there are sub-items, fully opaque siblings only lose their expanded flag and
            // border, and any other sibling is restored to opacity 1 with a GreenYellow border.
            // The siblings' sub-buttons keep their Visibility.
            if (SubMenu.Count > 0)
            {
                if (Parent != null)
                {
                    // Siblings are every PrincipalButton other than this one inside the Panel
                    // children of the grandparent. This requires the button to sit in a Panel that
                    // itself sits in a Panel.
                    foreach (var panel in ((Parent as Panel).Parent as Panel).Children.OfType<Panel>())
                    {
                        foreach (var button in panel.Children.OfType<PrincipalButton>().Where(p => !Equals(p, this)))
                        {
                            if (button.Opacity == 1)
                            {
                                button.EstaExpandido = false;
                                button.BorderBrush = Brushes.Transparent;
                            }
                            else
                            {
                                button.Opacity = 1;
                                button.BorderBrush = Brushes.GreenYellow;
                            }
                        }
                    }
                }


            }
            else
            {
                // Without sub-items every sibling is reset outright to opacity 1, not expanded,
                // with a transparent border. The same Panel-in-Panel nesting is required here.
                foreach (var panel in ((Parent as Panel).Parent as Panel).Children.OfType<Panel>())
                {
                    foreach (var button in panel.Children.OfType<PrincipalButton>().Where(p => !Equals(p, this)))
                    {
                        button.Opacity = 1;
                        button.EstaExpandido = false;
                        button.BorderBrush = Brushes.Transparent;
                    }
                }
            }


            foreach (PrincipalSubButton p in SubMenu)
            {
                if (EstaExpandido)
                {
                    // Fundo is copied before showing so the sub-button draws with this button's
                    // background. Recarrega then re-applies the sub-button's access parameters,
                    // which may collapse it again, and rebuilds its caption.
                    p.Fundo = Fundo;
                    p.Visibility = Visibility.Visible;
                    p.Recarrega();
                }
                else
                {
                    p.Visibility = Visibility.Collapsed;
                }
            }


            // Focus moves to the first sub-button on every click that has sub-items, whether the
            // click expanded or collapsed the menu.
            if (SubMenu.Any())
                SubMenu.First().Focus();
        }

        private void PrincipalButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Template.FindName returns null before the template is applied, hence the null check.
            // The handler expects a Border named Chrome.
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null) (chrome as Border).BorderThickness = new Thickness(10);
            Padding = new Thickness(5, Padding.Top, Padding.Right, 5);


            if (Parent != null)
            {
                // Running the other buttons' LostFocus handler clears their highlight and closes
                // their timers, so only this button looks active.
                foreach (var panel in ((Parent as Panel).Parent as Panel).Children.OfType<Panel>())
                {
                    foreach (var button in panel.Children.OfType<PrincipalButton>().Where(p => !Equals(p, this)))
                    {

                        button.PrincipalButton_OnLostFocus(null, null);
                    }
                }
            }


            // Each focus creates a new timer and replaces the reference. LostFocus closes only the
            // timer currently stored in Temporizador.
            Temporizador = new Timer();
            Temporizador.Interval = 60000;
            Temporizador.Enabled = true;


            // Elapsed is raised on a thread-pool thread, so the work is passed to the UI thread
            // with Dispatcher.Invoke. It runs only while Interval is still 60000 ms and calls
            // GetHashCode on Login.ContextoTitanium when that is not null.
            Temporizador.Elapsed += (s, ev) =>
            {
                if (Temporizador.Interval == 60000)
                {

                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {


                        if (Login.ContextoTitanium != null)

                            Login.ContextoTitanium.GetHashCode();

                    }));
                }
            };

            Temporizador.Start();
        }

        private void PrincipalButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null)
                (chrome as Border).BorderThickness = new Thickness(0);

            // Padding 15 on left and bottom is the resting state and the active state uses 5, so
            // the content shifts by 10 as the Chrome border grows to 10.
            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);

            if (Temporizador != null)
                Temporizador.Close();
        }

        private void PrincipalButton_OnMouseEnter(object sender, MouseEventArgs e)
        {
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null) (chrome as Border).BorderThickness = new Thickness(10);

            Padding = new Thickness(5, Padding.Top, Padding.Right, 5);
            // Calling Focus makes hovering equivalent to keyboard focus, which also runs
            // OnGotFocus and starts its timer.
            Focus();

            if (Parent != null)
            {
                foreach (var panel in ((Parent as Panel).Parent as Panel).Children.OfType<Panel>())
                {
                    foreach (var button in panel.Children.OfType<PrincipalButton>().Where(p => !Equals(p, this)))
                    {
                        button.PrincipalButton_OnLostFocus(null, null);
                    }
                }
            }
        }

        private void PrincipalButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null) (chrome as Border).BorderThickness = new Thickness(0);

            // Only the look is reset and focus stays here, so the timer started on focus keeps
            // running until focus moves.
            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);
        }

        #endregion <Métodos>

    }


}
