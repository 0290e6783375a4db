/*
 * Implements a sub-menu button shown under a PrincipalButton, which sets its Fundo, makes it
 * visible and calls Recarrega to re-apply up to three access parameters and rebuild the caption.
 * Each ParametroAcesso setter shows the button when the parameter reads "S" in either the
 * registered company or the client source, and collapses it otherwise. The caption marks the
 * letter after the underscore as the shortcut, and Atalho exposes that letter uppercased. The
 * button collapses on Loaded, and its height follows the screen height and the access point's
 * scale. Focus and hover switch a Chrome border and padding on, and reset the same look on the
 * other sub-buttons in the grandparent panel.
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
using System.Timers;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para PrincipalSubButton.xaml
    /// </summary>
    public partial class PrincipalSubButton : System.Windows.Controls.Button
    {
        #region Construtor do PrincipalSubButton

        /// <summary>
        /// Construtor do controle
        /// </summary>
        public PrincipalSubButton()
        {
            InitializeComponent();
            // The caption colour is the inverse of the Background at construction; a Fundo set
            // later by the parent button is not reflected in it.
            tituloBotao.Foreground = GerenciadorCores.ForegroundInversa(Background);
            Click += (s, e) =>
            {
            };

        }
        #endregion <Construtor do PrincipalSubButton>

        #region Propriedades
        private string _parametroAcesso1;
        public string ParametroAcesso1
        {
            get { return _parametroAcesso1; }
            set
            {
                _parametroAcesso1 = value;

                try
                {
                    // Unlike PrincipalButton there is no prefix check: the value is looked up in
                    // both sources, and either one returning "S" shows the button. If the lookup
                    // throws, the empty catch keeps the current Visibility.
                    if (GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" || GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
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
        /// <summary>
        /// Closed on LostFocus when it is set; this class does not create it.
        /// </summary>
        public Timer Temporizador;
        private string _parametroAcesso2;
        public string ParametroAcesso2
        {
            get { return _parametroAcesso2; }
            set
            {
                _parametroAcesso2 = value;

                try
                {
                    // Same rule as ParametroAcesso1. Each setter overwrites Visibility, so the one
                    // assigned last decides it.
                    if (GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" || GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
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
                    if (GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" || GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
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
        #endregion <Propriedades>

        /// <summary>
        /// Recarrega o botão.
        /// </summary>
        public void Recarrega()
        {
            // Setters are re-run only for non-blank values, in order 1, 2, 3, so the last one
            // re-run decides Visibility.
            if (!string.IsNullOrWhiteSpace(ParametroAcesso1))
                ParametroAcesso1 = ParametroAcesso1;
            if (!string.IsNullOrWhiteSpace(ParametroAcesso2))
                ParametroAcesso2 = ParametroAcesso2;
            if (!string.IsNullOrWhiteSpace(ParametroAcesso3))
                ParametroAcesso3 = ParametroAcesso3;

            // Reassigning Titulo rebuilds the caption so the shortcut styling follows the current
            // Login.UsuarioRegistrado. It requires Titulo to have been set, since the setter calls
            // value.ToString().
            Titulo = Titulo;
        }



        private string _titulo;
        public string Titulo
        {
            get { return _titulo; }
            set
            {
                _titulo = value.ToString();

                // Removing the first block before adding a new one keeps a single caption
                // paragraph, however many times Recarrega reassigns Titulo.
                if (textoMenu.Blocks.Any())
                    textoMenu.Blocks.Remove(textoMenu.Blocks.First());


                Paragraph p = new Paragraph();
                // The text must contain an underscore followed by at least one character. For
                // "Con_sulta" this yields "Con", then an underlined 21-point "s", then "ulta".
                p.Inlines.Add(value.ToString().Substring(0, (value.ToString().IndexOf('_'))));

                Span s = new Span();

                string corBotao = "";
                if (Login.UsuarioRegistrado != null && !string.IsNullOrEmpty(Login.UsuarioRegistrado.hexa_cor_botao))
                    corBotao = Login.UsuarioRegistrado.hexa_cor_botao;


                // Bold LawnGreen is forced only when the user has no hexa_cor_botao; otherwise the
                // span inherits its colour.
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

                textoMenu.Blocks.Add(p);
            }
        }
        public string Atalho
        {
            // With Titulo "Con_sulta" this returns "S"; Titulo must be set and contain an
            // underscore with a character after it.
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
                // Uses the same gradient axis as PrincipalButton.Fundo, so a sub-button given its
                // parent's Fundo gets a matching brush from GerenciadorCores.AplicaCorButton.
                LinearGradientBrush backGround = new LinearGradientBrush();
                backGround.StartPoint = new Point(0.5, 0.3);
                backGround.EndPoint = new Point(0.7, 1);

                Background = GerenciadorCores.AplicaCorButton(backGround, value);

                _fundo = value;

            }


        }


        #region Métodos

        private void Button_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            KeyConverter k = new KeyConverter();

            string key = ((Key)k.ConvertFrom(Atalho)).ToString();
        }

        private void PrincipalSubButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null) (chrome as Border).BorderThickness = new Thickness(10);
            Padding = new Thickness(5, Padding.Top, Padding.Right, 5);


            if (Parent != null)
            {
                // Other PrincipalSubButtons are looked for in the Panel children of the
                // grandparent, and only sub-buttons are reset, never PrincipalButtons.
                foreach (var panel in ((Parent as Panel).Parent as Panel).Children.OfType<Panel>())
                {
                    foreach (var button in panel.Children.OfType<PrincipalSubButton>().Where(p => !Equals(p, this)))
                    {

                        button.PrincipalSubButton_OnLostFocus(null, null);
                    }
                }
            }
        }

        private void PrincipalSubButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null)
                (chrome as Border).BorderThickness = new Thickness(0);

            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);
            if (Temporizador != null)
                Temporizador.Close();
        }

        private void PrincipalSubButton_OnMouseEnter(object sender, MouseEventArgs e)
        {
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null) (chrome as Border).BorderThickness = new Thickness(10);

            Padding = new Thickness(5, Padding.Top, Padding.Right, 5);
            // Hovering takes focus, so OnGotFocus also runs and its siblings are reset.
            Focus();

            if (Parent != null)
            {
                foreach (var panel in ((Parent as Panel).Parent as Panel).Children.OfType<Panel>())
                {
                    foreach (var button in panel.Children.OfType<PrincipalSubButton>().Where(p => !Equals(p, this)))
                    {
                        button.PrincipalSubButton_OnLostFocus(null, null);
                    }
                }
            }
        }

        private void PrincipalSubButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            var chrome = Template.FindName("Chrome", this);

            if (chrome != null) (chrome as Border).BorderThickness = new Thickness(0);

            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);
        }

        private void PrincipalSubButton_OnLoaded(object sender, RoutedEventArgs e)
        {

            // The button is collapsed when it loads, so it stays hidden until the parent's click
            // sets it Visible.
            Height = 115;
            this.Visibility = Visibility.Collapsed;

            if (Login.PontoDeAcesso == null)
                return;

            string screenResolution = System.Windows.Forms.SystemInformation.VirtualScreen.Width + "x" + System.Windows.Forms.SystemInformation.VirtualScreen.Height;

            // "x7" matches screen heights starting with 7, so "1280x720" sets 100, and a scale of
            // 90 then gives 100 × 0.9 = 90. With no access point the height stays 115 unscaled.
            if (screenResolution.Contains("x7"))
                this.Height = 100;

            double fatorEscala = (Login.PontoDeAcesso.perc_escala_botao_menu / 100.00);

            Height = Height * fatorEscala;
        }

        #endregion <Métodos>
    }
}
