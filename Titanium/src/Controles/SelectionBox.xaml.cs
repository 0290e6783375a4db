/*
 * Wraps a text box and a button into a field whose value comes from a popup chosen elsewhere, and
 * checks that field for emptiness. Pressing the button, or Space or Right in the box when editing
 * is allowed, raises AbrirPopup so the host can show its own selection screen. Focus entering the
 * box shows a hint tooltip and highlights the box. Focus leaving the control runs ModificaBordas,
 * which calls verificaValidade and then draws a 2-unit border with the error message as tooltip,
 * or clears both. defineEditavel sets PodeAbrirPopup, which gates the key shortcut and the hint.
 */
using System;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    /// <summary>
    /// Interação lógica para SelectionBox.xaml
    /// </summary>
    public partial class SelectionBox : UserControl, IControleValrazo
    {
        public SelectionBox()
        {
            InitializeComponent();
            // Copies the value RejeitaNulo has at construction time; the RejeitaNulo setter does
            // not forward later changes to itemTextBox.
            itemTextBox.RejeitaNulo = RejeitaNulo;
        }

        /// <summary>
        /// Written only by verificaValidade and DefineValido, and read by ModificaBordas.
        /// </summary>
        private bool isValid;
        private string mensagemErro;
        public string MensagemErro { get => mensagemErro; set => mensagemErro = value; }

        public event EventHandler AbrirPopup;


        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(SelectionBox), new PropertyMetadata(default(string)));

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Titulo { get; set; }

        public double LarguraTextBox
        {
            get => itemTextBox.Width;
            set => itemTextBox.Width = value;
        }

        public bool Editavel { get; set; }

        private bool rejeitaNulo;
        /// <summary>
        /// Set only through defineEditavel, so it stays false until that is called.
        /// </summary>
        private bool PodeAbrirPopup;
        public bool RejeitaNulo
        {
            get => rejeitaNulo;
            set => rejeitaNulo = value;
        }

        private void ItemTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Calls the click handler with null sender and args, so AbrirPopup subscribers receive
            // nulls on this path.
            if ((e.Key == Key.Space || e.Key == Key.Right) && PodeAbrirPopup)
                this.ItemButton_OnClick(null, null);
        }

        private void ItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            ((ToolTip)ToolTip).IsOpen = false;
            // The tooltip is closed before the event is raised and reopened afterwards.
            AbrirPopup(sender, e);
            ((ToolTip)ToolTip).IsOpen = true;
        }

        private void SelectionBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            itemTextBox.Focus();
        }

        private void SelectionBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // The cast is wrapped because ToolTip may be null or not a ToolTip when focus leaves,
            // and the catch discards that exception.
            try
            {
                ((ToolTip)ToolTip).IsOpen = false;
            }
            catch
            {
                // ignored
            }

            ModificaBordas(sender, e);
        }

        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            // A disabled or hidden control always counts as valid and has its message cleared.
            if ( !this.IsEnabled || !this.IsVisible)
            {
                DefineValido();
                return;
            }

            // A null or empty Text fails when RejeitaNulo is set.
            if (string.IsNullOrEmpty(Text) && RejeitaNulo)
            {
                isValid = false;
                mensagemErro = "O campo não pode ser nulo.";
            }
            
            else
                DefineValido();
        }

        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
        }

        private void ItemTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Only an exact empty string skips the hint, so a null Titulo still shows it with no
            // name.
            if (Titulo == "") return;
            if (! PodeAbrirPopup) return;
            // Replaces any error tooltip set by ModificaBordas with the hint.
            var t = new ToolTip
            {
                Content = ("Pressione '→' ou a barra de espaços para mostrar o cadastro de " + Titulo + ".")
            };
            t.PlacementTarget = itemTextBox;
            t.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
            ToolTip = t;
            t.IsOpen = true;
            itemTextBox.Background = (Brush) new BrushConverter().ConvertFromString("#856BEF6B");
            itemTextBox.FontWeight = FontWeights.Bold;
        }

        private void ItemTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ToolTip) ToolTip).IsOpen = false;
                itemTextBox.Background = Brushes.Transparent;
                itemTextBox.FontWeight = FontWeights.Normal;
            }
            catch
            {
                // ignored
            }
        }

        public string getMensagemErro()
        {
            return mensagemErro;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            // Revalidates on every call, so the border always reflects the current Text.
            verificaValidade(null, null);
            if (isValid)
            {
                BorderThickness = new Thickness(0);
                FontWeight = System.Windows.FontWeights.Normal;
                // An empty ToolTip is assigned instead of null so later casts to ToolTip still
                // succeed.
                var tp = new ToolTip();
                ToolTip = tp;
            }
            else
            {
                BorderThickness = new Thickness(2);
                var t = new ToolTip
                {
                    Content = (getMensagemErro()),
                };
                t.PlacementTarget = this;
                ToolTip = t;
            }
        }

        public bool getValid()
        {
            // Returns true without reading isValid.
            return true;
        }

        public void defineEditavel(bool b)
        {
            itemButton.IsEnabled =  b ;
            PodeAbrirPopup = b;
        }

        private void SelectionBox_OnLoaded(object sender, RoutedEventArgs e)
        {
            itemTextBox.Editavel = Editavel ;
            // Sets isValid at load but does not change the border until ModificaBordas runs.
            verificaValidade(sender, e);
        }
    }
}
