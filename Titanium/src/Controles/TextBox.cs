/*
 * Extends the WPF text box into an uppercase input field that recolors itself by focus and edit
 * state and checks required, positive and range rules. Loaded reads the binding's StringFormat
 * into Format, which then decides whether TextChanged keeps only numeric characters and what zero
 * text fills an empty field. LostFocus runs ModificaBordas, which trims, recolors, calls
 * verificaValidade and paints a red border with the error as tooltip. Key handlers move focus on
 * Up, Down and Return, press a neighbouring search button on F10, pick a lone combobox entry and
 * open a calculator on F12.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
namespace Titanium.Controles
{
    /// <summary>
    /// Validation state lives in isValid and MensagemErro and is refreshed by verificaValidade on
    /// load and whenever focus leaves.
    /// </summary>
    public class TextBox : System.Windows.Controls.TextBox, IControleValrazo
    {
        /// <summary>
        /// Result of the last verificaValidade run, read through getValid.
        /// </summary>
        private bool isValid;
        private bool rejeitaNulo;
        private bool rejeitaNaoNumeros;
        private string mensagemErro;
        private string nomeCampo;
        private string formatCampo;
        private bool editavel = true;

        public bool DesabilitarTextChanged { get; set; }
        /// <summary>
        /// When true the box keeps its own size and acts as multi-line text: Return and the arrow
        /// keys edit inside it and only move focus at the edges of the text.
        /// </summary>
        public bool TamanhoPersonalizado { get; set; }
        public bool RemoveEspacoAEsquerda { get; set; }
        public bool AlturaLarguraPersonalizada { get; set; }
        public bool AutoSelecaoRegistroUnico { get; set; }
        /// <summary>
        /// When true, Up, Down and Return no longer move focus, and in a TamanhoPersonalizado box
        /// Return inserts a newline at the caret.
        /// </summary>
        public bool SobrescreveTabulacao { get; set; }
        public bool RejeitaNulo
        {
            get => rejeitaNulo;
            set => rejeitaNulo = value;
        }
        public bool RejeitaNaoNumeros
        {
            get => rejeitaNaoNumeros;
            set => rejeitaNaoNumeros = value;
        }
        public bool Editavel
        {
            get => editavel;
            set => editavel = value;
        }
        public string MensagemErro
        {
            get => mensagemErro;
            set => mensagemErro = value;
        }
        public string NomeCampo
        {
            get => nomeCampo;
            set => nomeCampo = value;
        }
        public string Format
        {
            get => formatCampo;
            set => formatCampo = value;
        }
        public bool RejeitaNegativoOuZero { get; set; }
        /// <summary>
        /// Bounds are kept as strings; verificaValidade turns dots into commas before parsing them
        /// as decimals.
        /// </summary>
        public string RejeitaMaiorQue { get; set; }
        public string RejeitaMenorQue { get; set; }
        public Brush CorDeFundo { get; set; }
        public Brush CorDeFrente { get; set; }
        /// <summary>
        /// When set, Down or Return sends focus straight to this element instead of the next one in
        /// tab order.
        /// </summary>
        public UIElement TabulacaoManual;

        public TextBox()
        {
            RemoveEspacoAEsquerda = true;
            FlowDirection = FlowDirection.LeftToRight;
            VerticalContentAlignment = VerticalAlignment.Center;
            AutoWordSelection = true;
            AutoSelecaoRegistroUnico = true;
            CharacterCasing = CharacterCasing.Upper;
            GotFocus += TextBox_GotFocus;
            // Instance handler: it runs after the OnPreviewKeyDown override and is skipped
            // whenever that override has marked the key handled.
            PreviewKeyDown += efetuaTabulacao;
            KeyDown += TextBox_KeyDown;
            Loaded += TextBox_Loaded;
            LostFocus += ModificaBordas;
            TextChanged += TextBox_TextChanged;

            // Assigning this style takes the place of any implicit style; while IsReadOnly is true
            // its trigger gives a transparent background, bold text and a 1-pixel border.
            Style readonlystyle = new Style();
            Trigger readonlytrigger = new Trigger { Property = TextBoxBase.IsReadOnlyProperty, Value = true };
            readonlytrigger.Setters.Add(new Setter(BackgroundProperty, Brushes.Transparent));
            readonlytrigger.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            readonlytrigger.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(1)));
            readonlystyle.Triggers.Add(readonlytrigger);
            Style = readonlystyle;
            BorderBrush = Brushes.LightSlateGray;
        }

        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            Foreground = CorDeFrente ?? Brushes.Blue;
            Background = CorDeFundo ?? Background;
            FontWeight = FontWeights.Bold;

            // Default height 30 and font size 16 apply only when neither size flag is set.
            if (!TamanhoPersonalizado && !AlturaLarguraPersonalizada)
            {
                Height = 30;
                FontSize = 16;
            }

            //verifica se é binding e tem algum conversor de numeros
            BindingExpression be = GetBindingExpression(TextProperty);
            // A binding's StringFormat takes the place of any Format set directly; a binding
            // without one leaves Format empty.
            if (be != null)
                Format = be.ParentBinding.StringFormat == null ? "" : be.ParentBinding.StringFormat;

            Format = Format == null ? "" : Format.ToUpper();
            // Format is uppercased first, so "n2" matches; "{0:C}", any format containing N, or
            // "0.0" right-aligns the text and turns on the numeric filter.
            if (Format.Contains("0:C") || Format.Contains("N") || Format.Contains("0.0"))
            {
                HorizontalContentAlignment = HorizontalAlignment.Right;
                RejeitaNaoNumeros = true;
            }
            //valida a primeira vez
            verificaValidade(null, null);

            //seleciona o conteudo atual
            SelectAll();
        }

        /// <summary>
        /// Editable boxes get a chartreuse background and black text on focus; selecting everything
        /// lets typing replace the old value.
        /// </summary>
        public void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!IsReadOnly)
            {
                Background = Brushes.Chartreuse;
                Foreground = Brushes.Black;
                FontWeight = FontWeights.Bold;
            }
            //seleciona o conteudo atual
            SelectAll();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            //ajuste da cor da letra e fundo
            if (Focusable && !IsReadOnly && IsEnabled && CaretIndex > 0)
            {
                // Once the caret is past the start, text turns yellow unless CorDeFrente is set,
                // and without CorDeFundo the background becomes black behind yellow and white
                // otherwise.
                Foreground = CorDeFrente ?? Brushes.Yellow;
                Background = CorDeFundo ?? (Foreground == Brushes.Yellow ? Brushes.Black : Brushes.White);
            }
            // These checks keep text readable: yellow on white or transparent becomes blue, equal
            // colors get a contrasting one, and yellow on chartreuse becomes black.
            if (Foreground == Brushes.Yellow && (Background == Brushes.Transparent || Background == Brushes.White))
                Foreground = Brushes.Blue;
            if (Foreground == Background)
                Foreground = Background == Brushes.Black ? Brushes.Yellow : Brushes.Black;
            if (Foreground == Brushes.Yellow && (Background == Brushes.Chartreuse || Background == Brushes.Transparent))
                Foreground = Brushes.Black;
            //aceita apenas números
            int cursor = CaretIndex;

            Format = Format ?? "";
            if (RejeitaNaoNumeros)
            {
                //remove a ultima letra digitada quando houver algum caracter não numérico
                int p = 0;
                // At the first disallowed character the text is cut back to the characters before
                // it and the handler returns, skipping the adjustments below. With N0 or no format
                // only digits and "." pass, so typing "12," leaves "12"; with a currency format
                // "R", "$", ".", "," and space pass; other formats allow "," and ".".
                foreach (char c in Text.Trim())
                {
                    if (!char.IsDigit(c)
                        &&
                        ((Format.Contains("N0") || string.IsNullOrEmpty(Format)) &&
                         c.ToString() != "."
                         ||
                         Format.Contains("C") && !"R$., ".Contains(c.ToString())
                         ||
                         !Format.Contains("C") && !",.".Contains(c.ToString()))
                        )
                    {
                        Text = Text.Substring(0, p);
                        CaretIndex = cursor;//posiciona o cursor na ultima posição editada
                        return;
                    }
                    p++;
                }
                //ajustes
                if (Text == "," || Text == ".")//se interrompe a digitação
                {
                    // A lone separator becomes "0,", so "." typed first gives "0,".
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                    Text = "0,";
                }
                // A trailing dot is dropped, along with every other dot, when the format is N0 or
                // a comma already exists, so "1,5." gives "1,5"; otherwise dots become commas, so
                // "12." gives "12,".
                if (Text.Contains(".") && (Text.Substring(Text.Length - 1, 1) == "."))
                {
                    if (Format.Contains("N0") || Text.Contains(","))//permite casas decimais
                    {
                        KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                        Text = Text.Replace(".", "");
                    }
                    else
                    {
                        KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                        Text = Text.Replace(".", ",");
                    }
                }
                // Only the first two comma-separated parts are kept, so "1,2,3" becomes "1,2".
                if (Text.Contains(","))
                {
                    String[] virgula = Text.Split(',');
                    if (virgula.Count() > 2)
                    {
                        KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                        Text = Text.Split(',')[0] + "," + Text.Split(',')[1];
                    }
                }
            }
            //seleciona o conteudo atual ao resetar o texto
            if (CaretIndex == 0)
                SelectAll();
        }

        /// <summary>
        /// Runs before efetuaTabulacao. Clears the Up-key flag on Principal for every key, then
        /// handles F10 (reported as Key.System), Up and, in TamanhoPersonalizado boxes, Return.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            Principal.TeclaUpPressionada = false;

            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                try
                {
                    // Expects the sibling layout: this box, a "-" label, another box, then a
                    // PesquisaButton. It focuses the box at +2 and invokes the button at +3
                    // through its automation peer, as a user click would. A different layout, a
                    // missing sibling or a parent that is not a Panel throws, and the exception is
                    // swallowed.
                    int posicao = (Parent as Panel).Children.IndexOf(this);
                    UIElement button = (Parent as Panel).Children[posicao + 1];
                    if (button is Label && (button as Label).Content.ToString() == "-")
                    {
                        UIElement textbox = (Parent as Panel).Children[posicao + 2];
                        textbox.Focus();
                        UIElement btnpesquisar = (Parent as Panel).Children[posicao + 3];
                        var peer = new ButtonAutomationPeer((PesquisaButton)btnpesquisar as System.Windows.Controls.Button);
                        var invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                        invokeProv.Invoke();
                        e.Handled = true;
                    }
                }
                catch { }
            }

            // Walks back through earlier siblings to the nearest ComboBox only and turns off its
            // AbreAoFocar, so moving up into it does not open its list, then sets
            // Principal.TeclaUpPressionada.
            if (e.Key == Key.Up && Parent is Panel)
            {
                try
                {
                    int posicao = (Parent as Panel).Children.IndexOf(this);
                    for (int i = posicao - 1; i >= 0; --i)
                    {
                        UIElement item = (Parent as Panel).Children[i];
                        if (item is ComboBox)
                        {
                            (((Parent as Panel).Children[i] as ComboBox) as ComboBox).AbreAoFocar = false;
                            break;
                        }
                    }
                    Titanium.Principal.TeclaUpPressionada = true;
                }
                catch { }
            }

            if (e.Key == Key.Return && TamanhoPersonalizado)
            {
                if (Text.Length > 0)
                {
                    // In a read-only box Return only moves the caret to the end; marking it
                    // handled keeps efetuaTabulacao from moving focus.
                    if (IsReadOnly)
                    {
                        //seleciona o texto apenas
                        CaretIndex = Text.Length;
                        e.Handled = true; // Marca o evento de teclado como tratado
                    }
                    else
                    {
                        if (SobrescreveTabulacao)
                        {
                            //se esta no meio do texto adiciona o enter na posicao do cursor
                            if (CaretIndex < Text.Length)
                            {
                                // Splits at the caret, so "AB|CD" becomes "AB\nCD" with the caret
                                // at 3, just after the new line break.
                                String textPre = Text.Substring(0, CaretIndex);
                                String textPos = Text.Substring(CaretIndex, Text.Length - CaretIndex);
                                Text = textPre + "\n" + textPos;
                                CaretIndex = textPre.Length + 1;
                            }
                            else
                            {
                                Text += "\n";
                                CaretIndex = Text.Length;
                            }
                            e.Handled = true; // Marca o evento de teclado como tratado
                        }
                        else if (!SobrescreveTabulacao)
                        {
                            // LastIndexOf is always below Text.Length, so a newline is always
                            // appended here.
                            int posicao = Text.LastIndexOf("\n");
                            if (posicao < Text.Length)
                            {
                                Text += "\n";
                                posicao = Text.LastIndexOf("\n");
                                String lastKey = Text.Substring(posicao - 1, 2);
                                // Pressing Return twice at the end leaves a blank line. The second
                                // press ends the text with "\n\n", puts the caret at the end and
                                // leaves the key unhandled, so efetuaTabulacao moves focus on.
                                if (lastKey.Equals("\n\n"))
                                    CaretIndex = Text.Length;
                            }
                            //caso a barra esteja sobrando no final
                            if (CaretIndex < Text.Length)
                            {
                                // If the caret is not at the end it is moved there and the key is
                                // marked handled, so focus stays in the box.
                                CaretIndex = Text.Length;
                                e.Handled = true; // Marca o evento de teclado como tratado
                            }
                        }
                    }
                }
            }
            // The base call raises the PreviewKeyDown instance handlers, including
            // efetuaTabulacao.
            base.OnPreviewKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Key-up runs after focus may already have moved, and it applies only to editable
            // boxes.
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !IsReadOnly)
            {
                //preencher combobox com valor unico automático
                try
                {
                    if (Parent is Panel && (Parent as Panel).Children.Count > 0)
                    {
                        Panel parentControle = (Parent as Panel);
                        int posicao = parentControle.Children.IndexOf(this);
                        // Only the +1 sibling is bounds-checked. A missing +2 sibling throws into
                        // the empty catch, which leaves the key unhandled.
                        if (parentControle.Children.Count > posicao + 1)
                        {
                            UIElement button = parentControle.Children[posicao + 1];
                            if (button is Label && (button as Label).Content != null &&
                                (button as Label).Content.ToString() == "-")
                            {
                                UIElement combobox = parentControle.Children[posicao + 2];
                                //preencher combobox com valor unico automático
                                if (AutoSelecaoRegistroUnico)
                                {
                                    //se o combobox estiver aberto, automáticamente ao selecionar o valor único já faz refresh no formulário
                                    if (combobox is ComboBox && ((ComboBox)combobox).Items.Count == 1)
                                    {
                                        ((ComboBox)combobox).SelectedIndex = 0;
                                        // After the only item is selected, a synthetic Return
                                        // press is sent through the keyboard simulator.
                                        KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
                                        e.Handled = true; // Marca o evento de teclado como tratado
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
            base.OnKeyUp(e);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // F12 opens the calculator as a dialog owned by this box's window; its result is
            // applied while it closes.
            if (e.Key == Key.F12) //Calculadora nas caixas de texto aumenta a velocidade digitar valores...
            {
                var c = new Utilitarios.Calculadora
                {
                    Owner = Window.GetWindow(this)
                };
                c.Closing += calculadora_Closing;
                c.ShowDialog();
                e.Handled = true;
            }
        }

        /// <summary>
        /// A display of "0" counts as no result, so the text is left unchanged.
        /// </summary>
        private void calculadora_Closing(object sender, CancelEventArgs e)
        {
            //somente atribui caso o display não estiver zerado
            if ((sender as Utilitarios.Calculadora).Value != "0")
            {
                Text = (sender as Utilitarios.Calculadora).Value;
                SelectAll();
            }
        }

        /// <summary>
        /// Runs on LostFocus. It trims the text, resets colors, validates, and shows the error as a
        /// tooltip on a red border.
        /// </summary>
        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Text))
                Text = Text.Trim();
            //se não for apenas leitura...
            if (!IsReadOnly && IsEnabled)
                Background = CorDeFundo == null ? Brushes.White : CorDeFundo;
            // Without CorDeFrente, text is blue on a white background and black on any other.
            Foreground = CorDeFrente == null ? (Background != Brushes.White ? Brushes.Black : Brushes.Blue) : CorDeFrente;

            verificaValidade(null, null);
            if (!isValid)
            {
                BorderBrush = Brushes.Red;
                ToolTip = getMensagemErro();
            }
            else
                BorderBrush = Brushes.LightSlateGray;
        }

        /// <summary>
        /// Read-only, disabled or hidden boxes always count as valid. Otherwise the checks run in
        /// order and the first failure returns at once.
        /// </summary>
        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            if (!(!IsReadOnly && IsEnabled) || !IsVisible)
            {
                DefineValido();
                return;
            }
            isValid = true;

            if (string.IsNullOrEmpty(Text))
            {
                if (RejeitaNulo)
                {
                    isValid = false;
                    // This is the only check that writes MensagemErro; NomeCampo "Cliente" gives:
                    // O campo destacado "Cliente" não foi preenchido.
                    MensagemErro = "O campo destacado " + (string.IsNullOrEmpty(NomeCampo) ? "" : "\"" + NomeCampo + "\" ") + "não foi preenchido.";
                    return;
                }
            }
            // Empty text without RejeitaNulo falls through to this point. "R$" is removed before
            // parsing, so "R$ 0,00" parses as zero and fails, as does text that does not parse.
            if (RejeitaNegativoOuZero)
            {
                decimal result = -1;
                if ((!(decimal.TryParse(Text.Replace("R$", ""), out result)) || result <= 0))
                {
                    isValid = false;
                    return;
                }
            }
            // An unparsable bound stays 0. A field that does not parse fails any bound, and a
            // bound of "10" rejects "12".
            if (!string.IsNullOrEmpty(RejeitaMaiorQue))
            {
                decimal maiorq = 0;
                decimal result = 0;
                decimal.TryParse(RejeitaMaiorQue.Replace(".", ","), out maiorq);
                if (!(decimal.TryParse(Text.Replace("R$", ""), out result)) || result > maiorq)
                {
                    isValid = false;
                    return;
                }
            }
            if (!string.IsNullOrEmpty(RejeitaMenorQue))
            {
                decimal menorq = 0;
                decimal result = 0;
                decimal.TryParse(RejeitaMenorQue.Replace(".", ","), out menorq);
                if (!(decimal.TryParse(Text.Replace("R$", ""), out result)) || result < menorq)
                {
                    isValid = false;
                    return;
                }
            }

            //acerta o campo para mostrar na tela
            if (string.IsNullOrEmpty(Text.Replace("R$", "")))
            {
                Format = Format == null ? "" : Format;
                if (Format.Contains("0.0000") || Format.Contains("N4"))
                    Text = "0.0000";
                else if (Format.Contains("0.000") || Format.Contains("N3"))
                    Text = "0.000";
                else if (Format.Contains("0:C") || Format.Contains("0.00") || Format.Contains("N2"))
                    Text = "0.00";
                else if (Format.Contains("#0") || Format.Contains("N"))
                    Text = "0";
            }
            // Reaching this point means every check passed.
            DefineValido();
        }

        /// <summary>
        /// Marks the box valid, clears the message and restores the normal border.
        /// </summary>
        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            BorderBrush = Brushes.LightSlateGray;
        }

        public bool getValid()
        {
            return isValid;
        }

        public string getMensagemErro()
        {
            return MensagemErro;
        }

        /// <summary>
        /// The foreground is chosen from the background as it was before this call, and only then
        /// is the background reset.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            IsReadOnly = !isEditavel;
            Foreground = CorDeFrente == null ? (Background != Brushes.White ? Brushes.Black : Brushes.Blue) : CorDeFrente;
            Background = CorDeFundo == null ? Brushes.White : CorDeFundo;
        }

        /// <summary>
        /// Read-only boxes take the given foreground on a transparent background; editable ones get
        /// the default colors on white.
        /// </summary>
        public void defineEditavel(bool isEditavel, Brush foreground)
        {
            defineEditavel(isEditavel);
            Foreground = !IsReadOnly ? (CorDeFrente == null ? (Background != Brushes.White ? Brushes.Black : Brushes.Blue) : CorDeFrente) : foreground;
            Background = IsReadOnly ? Brushes.Transparent : Brushes.White;
        }

        private void efetuaTabulacao(object sender, KeyEventArgs e)
        {
            var ctrl = e.OriginalSource as UIElement;
            // Outside multi-line mode Up always moves to the previous control. In multi-line mode
            // it does so only while the caret is before position 40 with no newline before it:
            // caret 39 gives 39/20 truncated to 1, while caret 40 gives 2.
            if (e.Key == Key.Up && !SobrescreveTabulacao)
            {
                if ((!TamanhoPersonalizado) || (((Math.Truncate((decimal)CaretIndex / 20) < 2) && (!Text.Substring(0, CaretIndex).Contains("\n")))))
                {
                    ctrl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    Principal.TeclaUpPressionada = true;
                    e.Handled = true; // Marca o evento de teclado como tratado
                }
            }

            if ((e.Key == Key.Down || e.Key == Key.Return) && !SobrescreveTabulacao)
            {
                //verifica se tem espaço fora do cursor
                bool ok = CaretIndex <= 0 || Text.Substring(CaretIndex - 1, 1) == "\n";

                if (TabulacaoManual != null)
                {
                    // TabulacaoManual takes priority for both Down and Return, even in multi-line
                    // boxes.
                    FocusManager.SetFocusedElement(Window.GetWindow(this), TabulacaoManual);
                    e.Handled = true; // Marca o evento de teclado como tratado
                }
                else if ((!TamanhoPersonalizado) || ((CaretIndex == Text.Length) && ok))
                {
                    ctrl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    e.Handled = true; // Marca o evento de teclado como tratado
                }

                // In multi-line mode, Return at the end of a non-empty last line starts a new line
                // instead of leaving the box.
                if ((e.Key == Key.Return || e.Key == Key.F9) && TamanhoPersonalizado && !SobrescreveTabulacao && CaretIndex == Text.Length && !ok)
                {
                    Text += "\n";
                    CaretIndex = Text.Length;
                }
            }

            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                try
                {
                    // Reached only when OnPreviewKeyDown did not find the "-" label layout. The
                    // key is marked handled before the lookup, so F10 is used up even when no
                    // visible PesquisaButton sits at +1 or the lookup throws.
                    e.Handled = true; // Marca o evento de teclado como tratado
                    int posicao = (Parent as Panel).Children.IndexOf(this);
                    UIElement button = (Parent as Panel).Children[posicao + 1];
                    //se invisivel ignora
                    if (button.IsVisible && button is PesquisaButton)
                    {
                        var peer = new ButtonAutomationPeer((PesquisaButton)button as System.Windows.Controls.Button);
                        var invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                        invokeProv.Invoke();
                    }
                }
                catch { }
            }

            // Handled keys get their default colors again, since focus moves can recolor the box
            // before it is valid.
            if (e.Handled)//atualiza novamente o visual pois o evento pode alterar o visual antes de ser válido
            {
                if (!IsReadOnly)
                    Background = CorDeFundo == null ? Brushes.White : CorDeFundo;
                Foreground = CorDeFrente == null ? (Background != Brushes.White ? Brushes.Black : Brushes.Blue) : CorDeFrente;
            }
        }

        public void SetBinding()
        {
            // This displays only a gray MensagemAlerta message addressed to the logged-in user; no
            // binding is created.
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", em desenvolvimento.", CorFundo.CINZA, 0);
        }
    }
}
