using System.Windows;
using System.Windows.Input;

namespace Titanium
{
    /// <summary>
    /// Dados da aplicação que as telas do Titanium compartilham: a tela principal aberta após o login
    /// e o cursor de espera (arara), que o programa que inicia o sistema atribui.
    /// </summary>
    public class App : Application
    {
        public static Principal TelaPrincipal;

        public static Cursor AraraCursor;
    }
}
