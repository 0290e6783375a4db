/*
 * A masked WPF text box that forces upper case, recolours itself on focus and blur, and checks its
 * content against rules picked by flags and by the mask. On load it rebuilds any Text binding so
 * that the value passes through ConversorDesmascara with the old path and validation rules.
 * verificaValidade sets isValid and MensagemErro. ModificaBordas runs it on LostFocus and turns a
 * failure into a red border and tooltip, while getValid and getMensagemErro report the last
 * result. Preview key handlers move focus on Enter, Up and Down and swallow Insert, and F12 opens
 * a calculator whose value replaces the text.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
using Titanium.Utilitarios;
using Xceed.Wpf.Toolkit;
using ValidationRule = System.Windows.Controls.ValidationRule;
using ValidationResult = System.Windows.Controls.ValidationResult;

namespace Titanium.Controles
{
    public class TextBoxMascarada : MaskedTextBox, IControleValrazo
    {
        #region Métodos e propriedades do controle

        /// <summary>
        /// Written only by verificaValidade and DefineValido. It stays false until Loaded runs the
        /// first check, and getValid returns it without checking again.
        /// </summary>
        private bool isValid = false;

        [DllImport("user32.dll")]
        internal static extern Int16 GetKeyState(Int32 keyCode);

        public bool RejeitaNulo { get; set; }
        public bool TamanhoPersonalizado { get; set; }
        public bool RejeitaNaoNumeros { get; set; }
        public bool SobrescreveTabulacao { get; set; }

        public string MensagemErro { get; set; }
        public string NomeCampo { get; set; }

        /// <summary>
        /// Write-only. The exact masks "##/##/####" and "##:##:##" switch on the date and time
        /// branches of verificaValidade.
        /// </summary>
        public string Mascara { set { Mask = value; } }

        public Brush CorDeFrente { get; set; }
        public Brush CorDeFundo { get; set; }

        /// <summary>
        /// The two PreviewKeyDown handlers run in the order they are added, so Enter and arrow
        /// navigation are handled before the Insert filter.
        /// </summary>
        public TextBoxMascarada()
        {
            CharacterCasing = CharacterCasing.Upper;
            GotFocus += TextBox_GotFocus;
            TextChanged += TextBox_TextChanged;
            PreviewKeyDown += tabularComTeclaEnter;
            PreviewKeyDown += gerenciaCliqueBotaoInsert;
            KeyDown += TextBox_KeyDown;
            BorderBrush = Brushes.LightSlateGray;

            Loaded += TextBoxMascarada_Loaded;
            LostFocus += ModificaBordas;

            // The code-built style holds only the read-only trigger. Local values such as the
            // Background assigned in the focus handlers take precedence over trigger setters, so
            // the transparent background shows only while Background has no local value.
            Style estilo = new Style();

            Trigger gatilho = new Trigger
            {
                Property = IsReadOnlyProperty,
                Value = true
            };
            gatilho.Setters.Add(new Setter(BackgroundProperty, Brushes.Transparent));
            gatilho.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            gatilho.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(1)));

            estilo.Triggers.Add(gatilho);
            Style = estilo;

            VerticalContentAlignment = VerticalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Center;
            // Overwrite mode stays in force because both key handlers mark Insert as handled, so
            // the user cannot switch back to insert mode.
            InsertKeyMode = InsertKeyMode.Overwrite;
        }

        private void TextBoxMascarada_Loaded(object sender, RoutedEventArgs e)
        {
            Foreground = CorDeFrente ?? Brushes.Blue;
            // With no CorDeFundo the current Background is kept. The foreground falls back to
            // blue.
            Background = CorDeFundo ?? Background;
            FontWeight = FontWeights.Bold;

            if (!TamanhoPersonalizado)
            {
                Height = 30;
                FontSize = 16;
            }

            try
            {
                // Only the old path and validation rules are carried over into the new binding. If
                // anything throws, the empty catch leaves the original binding in place, because
                // SetBinding is the last step.
                Binding custom = new Binding();
                custom.Converter = new ConversorDesmascara();
                var expressionOld = this.GetBindingExpression(TextProperty);

                // Without a Text binding there is nothing to rebuild.
                if (expressionOld != null)
                {
                    custom.Path = expressionOld.ParentBinding.Path;
                    custom.NotifyOnSourceUpdated = true;
                    custom.NotifyOnValidationError = true;

                    foreach (ValidationRule rule in this.GetBindingExpression(TextProperty).ParentBinding.ValidationRules)
                         custom.ValidationRules.Add(rule);

                    SetBinding(TextProperty, custom);
                }
            }
            catch { }

            // Validating here makes isValid reflect the initial text before the user ever leaves
            // the box.
            verificaValidade(null, null);
            SelectAll();
        }
        public void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectAll();
            if (IsReadOnly) return;
            Background = Brushes.Chartreuse;
            Foreground = Brushes.Black;
            FontWeight = FontWeights.Bold;
            // The simulated Home press is processed after SelectAll, moving the caret to the start
            // once the key arrives. Read-only boxes return before this and keep the full
            // selection.
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Home);
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // These contrast fixes compare by reference against the static Brushes instances, so a
            // custom brush of the same colour never matches. For example, yellow text on White
            // becomes Blue, and text whose colour matches the background becomes Black, or Yellow
            // when the background is Black.
            if (Foreground == Brushes.Yellow && (Background == Brushes.Transparent || Background == Brushes.White)) Foreground = Brushes.Blue;
            
            if (Foreground == Background) Foreground = Background == Brushes.Black ? Brushes.Yellow : Brushes.Black;
            
            if (Foreground == Brushes.Yellow && (Background == Brushes.Chartreuse || Background == Brushes.Transparent)) Foreground = Brushes.Black;
            // CharacterCasing affects only typed characters, so text that arrives from code or a
            // binding is upper-cased here.
            Text = Text.ToUpper();
        }

        void gerenciaCliqueBotaoInsert(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert) e.Handled = true;
        }

        /// <summary>
        /// The calculator is modal and owned by this control's window. Its result is applied in the
        /// Closing handler before the dialog returns.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F12)
            {
                Calculadora calculadora = new Calculadora();
                calculadora.Owner = Window.GetWindow(this);
                calculadora.Closing += calculadora_Closing;
                calculadora.ShowDialog();
                e.Handled = true;
            }
            if (e.Key == Key.Insert) e.Handled = true;
        }

        private void calculadora_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A value of "0" counts as no result and leaves the text unchanged.
            if ((sender as Calculadora).Value != "0")
            {
                Text = (sender as Calculadora).Value;
                SelectAll();
            }
        }

        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            // Read-only, disabled or hidden boxes always pass and have any earlier error cleared.
            if ((IsReadOnly || !IsEnabled) || !IsVisible){ DefineValido(); return; }
            if (Mask == "##/##/####")
            {
                if (Text.Length == 10)
                {
                    // Partial date fill: for "15/__/____" the month and year are taken from today,
                    // and for "15/03/____" only the year is. The month is always written with two
                    // digits, such as "15/03/2024".
                    if (Text.Substring(0, 2) != "__")
                    {
                        if (Text.Substring(3, 2).Contains("_")) { this.SetCurrentValue(TextProperty, (Text = Text.Substring(0, 3) + DateTime.Today.Month.ToString("00") + "/" + DateTime.Today.Year.ToString())); }
                        // This runs after the month fill, which already wrote the year, so it
                        // fires only when the month was complete and the year was not.
                        if (Text.Substring(6, 4).Contains("_")) { this.SetCurrentValue(TextProperty, (Text = Text.Substring(0, 6) + DateTime.Today.Year.ToString())); }
                    }
                }
                DateTime data;

                // Only with RejeitaNulo does a bad date fail. Parsing uses the current culture, so
                // "31/02/2024" fails and the text is cleared. Without the flag, a bad date falls
                // through to the remaining checks.
                if (RejeitaNulo && (Text == "" || Text == "__/__/____" || !DateTime.TryParse(Text, out data)))
                {
                        isValid = false;
                        MensagemErro = "O campo " + (NomeCampo != "" ? "\"" + NomeCampo + "\" " : "") + " não foi preenchido corretamente.";
                        Text = "";
                        return;
                }
            }
            // A blank time mask is skipped. Otherwise each two-digit part is parsed and
            // range-checked, so "23:59:59" passes and "24:00:00" fails. On failure MensagemErro is
            // left as it was.
            if (Mask == "##:##:##" && Text != "__:__:__")
            {
                string horario = Text;
                bool horaValida = false;

                if (horario.Length == 8)
                {
                    int ho, mi, se;
                    horaValida = int.TryParse(horario.Substring(0, 2), out ho) && int.TryParse(horario.Substring(3, 2), out mi) && int.TryParse(horario.Substring(6, 2), out se) && ho >= 0 && ho < 24 && mi >= 0 && mi < 60 && se >= 0 && se < 60;
                }

                if (horaValida == false)
                {
                    isValid = false;
                    return;
                }
            }

            if (RejeitaNaoNumeros)
            {
                // An empty text counts as valid. Mask literals such as "/" or "_" are not digits,
                // so they fail this check.
                if (Text == "") { DefineValido(); return; }

                foreach (char c in Text)
                {
                    if (!char.IsDigit(c))
                    {
                        isValid = false;
                        MensagemErro = "O campo " + (NomeCampo != "" ? "\"" + NomeCampo + "\" " : "") + "deve conter apenas dígitos.";
                        return;
                    }
                }
            }

            DefineValido();
        }

        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            BorderBrush = Brushes.LightSlateGray;
        }

        /// <summary>
        /// Colours are restored before validating. The tooltip is set only on failure.
        /// </summary>
        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            if (!IsReadOnly && IsEnabled) Background = CorDeFundo ?? Brushes.White;
            Foreground = CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue);
            verificaValidade(null, null);
            if (isValid)
            {
                BorderBrush = Brushes.LightSlateGray;
            }
            else
            {
                BorderBrush = Brushes.Red;
                ToolTip = getMensagemErro();
            }
        }

        public bool getValid()
        {
            return isValid;
        }

        public string getMensagemErro()
        {
            return MensagemErro;
        }

        

        public void defineEditavel(bool isEditavel)
        {
            IsReadOnly = !isEditavel;
            // The foreground is chosen from the background as it stands before the next line
            // resets it.
            Foreground = CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue);
            Background = CorDeFundo ?? Brushes.White;
        }

        /// <summary>
        /// The overload above sets IsReadOnly first; the colours are then chosen from it, so a
        /// read-only box takes the given foreground on a transparent background.
        /// </summary>
        public void defineEditavel(bool isEditavel, Brush foreground)
        {
            defineEditavel(isEditavel);
            // Here an editable box ends on White even when CorDeFundo was set by the first
            // overload.
            Foreground = !IsReadOnly ? (CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue)) : foreground;
            Background = IsReadOnly ? Brushes.Transparent : Brushes.White;
        }

        private void tabularComTeclaEnter(object sender, KeyEventArgs e)
        {
            //sempre que usuário apertar a tecla Enter, o foco desse TextBoxMascarada vai se mover para o próximo controle visível, habilitado, não somente leitura e não-nulo:
            UIElement uiElementoOriginal = e.OriginalSource as UIElement;

            if (e.Key == Key.Return && SobrescreveTabulacao == false)
            {
                // Enter is consumed even when the date prompt below cancels the move, so it never
                // reaches the box itself.
                e.Handled = true;
                //verifica se é a tela de detalhe, se a máscara é de data e se o TextBoxMascarada selecionado está habilitado:
                if (!IsReadOnly && IsEnabled && IsVisible && Mask == "##/##/####" && TreeHelper.TryFindParent<DetalheBase>(this) != null)
                {
                    DateTime dataDigitada = new DateTime();
                    // If parsing fails, dataDigitada is left at MinValue, which makes the range
                    // test below skip empty or partial dates. A date earlier than one month before
                    // now, or later than three months from today, asks for confirmation, and
                    // answering NAO keeps focus here.
                    DateTime.TryParse(Text, out dataDigitada);
                    if (dataDigitada > DateTime.MinValue //verifica se não é vazia ou de tamanho errado
                        && (dataDigitada < DateTime.Now.AddMonths(-1) || dataDigitada > DateTime.Today.AddMonths(3)))
                    {
                        //verifica se o operador confirma a data digitada, caso ela esteja aparentemente errada:
                        if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, Confirma a Data digitada ({dataDigitada.ToShortDateString()}) ?", CorFundo.CINZA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                        {
                            return;
                        }
                    }
                }
                //aqui usuário confirma a data de qualquer jeito
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

            }
            if (e.Key == Key.Up)
            {
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                // The flag records that focus moved backwards through the Up key.
                Principal.TeclaUpPressionada = true;
                e.Handled = true;
            }
            if (e.Key == Key.Down)
            {
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }
        #endregion
    }
}
