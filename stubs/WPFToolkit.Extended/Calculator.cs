// Stand-in for the Extended WPF Toolkit's Calculator control (Microsoft.Windows.Controls.Calculator, not served
// by NuGet here): a display and keypad (digits, comma, + - * /, =, C, backspace) that also takes the keyboard;
// DisplayText holds what the display shows.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    public class Calculator : ContentControl
    {
        private readonly TextBox visor = new TextBox { IsReadOnly = true, Focusable = false, FontSize = 20, TextAlignment = TextAlignment.Right, Margin = new Thickness(2) };
        private decimal acumulado;
        private char operacao;
        private bool novoNumero = true;

        public Calculator()
        {
            Focusable = true;
            var teclado = new Grid();
            for (int i = 0; i < 4; i++) teclado.ColumnDefinitions.Add(new ColumnDefinition());
            for (int i = 0; i < 6; i++) teclado.RowDefinitions.Add(new RowDefinition());
            Grid.SetColumnSpan(visor, 4);
            teclado.Children.Add(visor);
            string[] teclas = { "C", "←", "/", "*", "7", "8", "9", "-", "4", "5", "6", "+", "1", "2", "3", "=", "0", ",", "", "" };
            for (int i = 0; i < teclas.Length; i++)
            {
                if (teclas[i] == "") continue;
                var tecla = teclas[i];
                var botao = new Button { Content = tecla, Width = 48, Height = 40, Margin = new Thickness(2), Focusable = false };
                botao.Click += (s, e) => Tecla(tecla[0]);
                Grid.SetRow(botao, 1 + i / 4);
                Grid.SetColumn(botao, i % 4);
                teclado.Children.Add(botao);
            }
            Content = teclado;
            DisplayText = "0";
        }

        /// <summary>What the display shows.</summary>
        public string DisplayText
        {
            get => visor.Text;
            set => visor.Text = value;
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            foreach (var c in e.Text) Tecla(c == '.' ? ',' : c == '\r' ? '=' : c);
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Back) Tecla('←');
            else if (e.Key == Key.Delete) Tecla('C');
            else if (e.Key == Key.Enter) Tecla('=');
            else return;
            e.Handled = true;
        }

        private void Tecla(char tecla)
        {
            var cultura = CultureInfo.GetCultureInfo("pt-BR");
            if (char.IsDigit(tecla) || tecla == ',')
            {
                if (novoNumero) DisplayText = tecla == ',' ? "0" : "";
                novoNumero = false;
                if (tecla == ',' && DisplayText.Contains(",")) return;
                DisplayText = DisplayText == "0" && tecla != ',' ? tecla.ToString() : DisplayText + tecla;
            }
            else if (tecla == '←')
            {
                if (novoNumero) return;
                DisplayText = DisplayText.Length > 1 ? DisplayText.Substring(0, DisplayText.Length - 1) : "0";
            }
            else if (tecla == 'C')
            {
                acumulado = 0;
                operacao = '\0';
                novoNumero = true;
                DisplayText = "0";
            }
            else if ("+-*/=".IndexOf(tecla) >= 0)
            {
                decimal valor;
                decimal.TryParse(DisplayText, NumberStyles.Number, cultura, out valor);
                if (!novoNumero || tecla == '=')
                {
                    try
                    {
                        switch (operacao)
                        {
                            case '+': valor = acumulado + valor; break;
                            case '-': valor = acumulado - valor; break;
                            case '*': valor = acumulado * valor; break;
                            case '/': valor = acumulado / valor; break;
                        }
                    }
                    catch (DivideByZeroException)
                    {
                        Tecla('C');
                        return;
                    }
                    DisplayText = valor.ToString(cultura);
                }
                acumulado = valor;
                operacao = tecla == '=' ? '\0' : tecla;
                novoNumero = true;
            }
        }
    }
}
