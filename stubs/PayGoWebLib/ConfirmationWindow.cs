// Stand-in for the PayGo Web TEF library's confirmation window (not available here): asks the operator whether a
// pending transaction is to be confirmed or undone.
using System.Windows;
using System.Windows.Controls;
using PayGoWebLib.Enums;

namespace PayGoWebLib
{
    public class ConfirmationWindow : Window
    {
        private E_PWCNF escolha;

        public ConfirmationWindow()
        {
            Title = "Transação pendente";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var painel = new StackPanel { Margin = new Thickness(12) };
            painel.Children.Add(new TextBlock { Text = "Há uma transação TEF pendente. O que deseja fazer com ela?", Margin = new Thickness(0, 0, 0, 12) });
            var botoes = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            botoes.Children.Add(Botao("Confirmar", E_PWCNF.PWCNF_CNF));
            botoes.Children.Add(Botao("Desfazer", E_PWCNF.PWCNF_REV_ABORT));
            painel.Children.Add(botoes);
            Content = painel;
        }

        /// <summary>Shows the window; the choice is written to <paramref name="confirmacao"/>, which keeps its value
        /// when the window is closed without one.</summary>
        public bool? ShowDialog(ref E_PWCNF confirmacao)
        {
            escolha = confirmacao;
            var resultado = ShowDialog();
            confirmacao = escolha;
            return resultado;
        }

        private Button Botao(string texto, E_PWCNF valor)
        {
            var botao = new Button { Content = texto, MinWidth = 90, Margin = new Thickness(4, 0, 0, 0) };
            botao.Click += (s, e) =>
            {
                escolha = valor;
                DialogResult = true;
            };
            return botao;
        }
    }
}
