using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using MySql.Data.MySqlClient;
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Globalization;
using System.IO;
using System.Windows.Resources;
using System.Windows.Input;
using System.Windows.Threading;
using System.Data.Common;
using System.Deployment.Application;

namespace CashTitanium
{
    public partial class App : Application
    {
        private Login login;
        public static BackgroundWorker EstruturaWorker;

        public static Cursor AraraCursor;

        public App()
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExcecaoValrazo.CurrentDomain_UnhandledException);

            Settings.Default.Sistema = "Cash";

            Settings.Default.CodigoSoftware = 5;

            try
            {
                var versao = ApplicationDeployment.CurrentDeployment.CurrentVersion;
                
                DateTime ultimaAtualizacao = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;
                string caminhoDataPublicacao = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),"datapublicacao.txt");
                if (System.IO.File.Exists(caminhoDataPublicacao))
                {
                    string linha = "";
                    System.IO.StreamReader file = new System.IO.StreamReader(caminhoDataPublicacao);
                    linha = file.ReadLine();
                    file.Close();
                    DateTime v2;
                    if (DateTime.TryParse(linha, out v2))
                        ultimaAtualizacao = v2;
                }

                Login.VersaoSistema = string.Format("Versão {0}.{1}.{2}.{3} de {4}", versao.Major, versao.Minor, versao.Build, versao.Revision, ultimaAtualizacao.ToString());

                if ((int)ultimaAtualizacao.Subtract(DateTime.Today).TotalDays > 0)
                {
                    MessageBox.Show("A data do Computador/Ponto de Acesso (" + DateTime.Today.ToShortDateString() + ") está anterior à Data da Publicação do Sistema que é " + ultimaAtualizacao.ToShortDateString() + ". É necessário corrigir a Data desse Computador/Ponto de Acesso.");
                    Application.Current.Shutdown();
                }

                if (ultimaAtualizacao.AddDays(365) < DateTime.Today)
                {
                    MessageBox.Show("Aparentemente essa versão do sistema foi atualizada a mais de 1 ano, em " + ultimaAtualizacao.ToShortDateString() + ". Pode ser que a data do Computador/Ponto de Acesso esteja errada." + DateTime.Today.ToShortDateString());
                }

            }
            catch
            {
            }

            //Iniciar Sem Autenticar
            bool entrarAutomaticamente = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl) ? false : true;

            login = new LoginCashTitanium(entrarAutomaticamente);

            Login.AdicionaPermissoes(typeof(Titanium.Permissoes));
            Login.AdicionaPermissoes(typeof(Cash.Permissoes));

            Login.AdicionaParametros(typeof(Titanium.Parametros));
            Login.AdicionaParametros(typeof(Cash.Parametros));            

            Login.UsuarioValidacao += login_UsuarioValidado;

            //Modificando o idioma do sistema
            System.Windows.FrameworkElement.LanguageProperty.OverrideMetadata(typeof(System.Windows.FrameworkElement), new FrameworkPropertyMetadata(
              System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

            StreamResourceInfo sre = Application.GetResourceStream(new Uri("pack://application:,,,/Titanium;component/Images/arara.ani", UriKind.RelativeOrAbsolute));
            AraraCursor = new System.Windows.Input.Cursor(sre.Stream);
            Titanium.App.AraraCursor = AraraCursor;


            login.Show();
        }      

        private void login_UsuarioValidado(object sender, EventArgs e)
        {          
            Titanium.App.TelaPrincipal = new PrincipalCashTitanium();
            Titanium.App.TelaPrincipal.Show();
            Titanium.App.TelaPrincipal.Focus();
            Mouse.OverrideCursor = null;
        }
    }
}
