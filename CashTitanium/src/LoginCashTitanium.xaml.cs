using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using MySql.Data.MySqlClient;
using System.Deployment.Application;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Peers;

namespace CashTitanium
{
    public partial class LoginCashTitanium : Login
    {        
        public static sistema_permissao permissoesUsuario;        
        bool EntraAutomaticamente;

        public LoginCashTitanium(bool entraAutomaticamente)        
        {
            this.EntraAutomaticamente = entraAutomaticamente;
            InitializeComponent();
            label4.Content = "Exemplo Software (2011-" + DateTime.Today.Year.ToString() + ")";
            base.telaBoasVindas();
            loginTextBox.Focus();

        }      
     
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            statusLabel.Content = "Carregando Configurações do Sistema...";
                        
            AtualizaConexaoCashTitanium();

            statusLabel.Content = "Seja bem vindo! Digite o Login e a Senha...";
            this.labelVersao.Content = Login.VersaoSistema;

            if (EntraAutomaticamente && !Login.VersaoSistema.Contains("."))
            {
                statusLabel.Content = "Autenticando Suporte Técnico...";
                this.loginTextBox.Text = "TPS";
                this.buttonEntrar.Focus();
                var peer = new ButtonAutomationPeer(this.buttonEntrar);
                var invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                invokeProv.Invoke();
            }
        }
        
        void entraNoSistema()
        {
            Login.HoraLogin = DateTime.Now;
            statusLabel.Content = "Verificando Conexão com o Banco de Dados...";
            System.Windows.Input.Mouse.OverrideCursor = App.AraraCursor;

            string testaConexaoClienteValrazo = Login.TestaConexaoClienteValrazo();

            if (testaConexaoClienteValrazo == "-1")
            {                
                loginTextBox.Focus();
            }
            else if (testaConexaoClienteValrazo == "-2")//Banco ainda não foi criado
            {
                List<Type> dadosParaAtualizar = new List<Type>();

                List<Tabela> tabelas = new List<Tabela>();
                tabelas.AddRange(new Estrutura().Tabelas.Where(tabela => tabela.Nome == "sistema_clientepacto" || tabela.Nome == "sistema_empresa"));

                new EstruturaBase(tabelas).VerificaEstruturaAsync(true, dadosParaAtualizar);

                loginTextBox.Focus();
            }
            else
            {
                try
                {
                    statusLabel.Content = "Autenticando o Ponto de Acesso...";
                    if (!Login.ValidaPontoDeAcesso())
                    {
                        loginTextBox.Focus();
                        return;
                    }

                    //Valida usuário
                    statusLabel.Content = "Autenticando Usuário...";

                    string login = this.loginTextBox.Text.Trim();
                    string senha = this.senhaPasswordBox.Password.Trim();
                    if (!Login.VersaoSistema.Contains('.') && (string.IsNullOrEmpty(login) || login == "TPS"))
                    {
                        //Autenticação do Suporte Técnico
                        login = "TPS";
                        senha = Login.ObterSenhaDoDia();                        
                    }

                    if (!Login.ValidaUsuario(login, senha))
                    {
                        loginTextBox.Focus();
                        return;
                    }

                    //Atualizando a Empresa
                    Login.CarregaListaParametros(Login.ContextoTitanium);
                    ValidaEmpresaRegistrada();

                    //Validando a Licença

                    ValrazoCrypto valrazoC = new ValrazoCrypto(0, 0);
                    string descriptografaValida = valrazoC.Descriptografa(Login.ClienteValrazo.vali_licenca_cash);
                    DateTime.TryParse(descriptografaValida, out Login.ValidadeLicenca);

                    string  verificaRetorno = GerenciadorAtualizacao.ChecarArquivosComuns();
                    if (verificaRetorno != "Ok")
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        MensagemAlerta.Exibe(verificaRetorno);
                    }

                    GerenciadorAtualizacao.AutoUpdate("AutoUpdate");
                    GerenciadorAtualizacao.VerificaVersoesNaRede();
                    //Se precisa Atualizar a versão da estação
                    if (Login.VersaoAtualizadaNaRede < Login.VersaoInstaladaNaEstacao)
                    {
                        this.EstruturaButton_Click(null, null);
                        return;
                    }
                    //Revalida a Licença com a Empresa Acessada
                    GerenciadorLicenca.CheckLicenca(Login.ContextoTitanium, true);
                    //Verifica se acessou em alguma empresa mais recente
                    Login.ValidaUsuario();
                    //Fecha o Login
                    base.Close();
                }
                catch (Exception erro)
                {
                    if (erro.Message == "A sequência não contém elementos")
                    {
                        MessageBox.Show("O usuário ou senha informados são inválidos.");
                        loginTextBox.Focus();
                        return;
                    }

                    string textoErro = "";
                    if (erro.InnerException != null && erro.InnerException.Message != null)
                    {
                        if ((erro.InnerException.Message.Contains("Table") && erro.InnerException.Message.Contains("doesn't exist")) ||
                            erro.InnerException.Message.ToUpper().Contains("UNKNOWN COLUMN")
                            )
                        {
                            System.Windows.Input.Mouse.OverrideCursor = null;
                            EstruturaButton_Click(null, null);
                            return;
                        }
                    }

                    Titanium.Utilitarios.ExcecaoValrazo.mostrarMensagem(textoErro, null, erro);
                }
            }
        }

        private void GravarButton_Click(object sender, RoutedEventArgs e)
        {
            if(this.enderecoServidorTextBox .Text.Trim().Length == 0)
            {
                MessageBox.Show("Nenhum endereço de servidor foi especificado.");
                this.enderecoServidorTextBox.Focus();
            }
            else if(this.nomeBancoDeDadosTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("Nenhum banco de dados foi especificado.");
                this.nomeBancoDeDadosTextBox.Focus();
            }
            else
            {
                Settings.Default.enderecoBanco = enderecoServidorTextBox.Text;
                Settings.Default.nomeBanco = nomeBancoDeDadosTextBox.Text.ToLower();
                Settings.Default.Save();
                AtualizaConexaoCashTitanium();
                AtualizaOdbc();
                MessageBox.Show("Endereço de servidor alterado com sucesso:\n\nIdentificação do Servidor:" + enderecoServidorTextBox.Text + "\nNome do Banco de Dados   :" + nomeBancoDeDadosTextBox.Text + "\n\nInicie novamente o Sistema para que sejam aplicadas as alterações.");
                expanderConfiguracoesAcesso.IsExpanded = false;
            }
        }       

        private void expanderConfiguracoesAcesso_Expanded(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = App.AraraCursor;
            this.enderecoServidorTextBox.Text = Settings.Default.enderecoBanco;
            this.nomeBancoDeDadosTextBox.Text = Settings.Default.nomeBanco.ToUpper();

            var mostrarASenha = (this.loginTextBox.Text == "TPS" && this.senhaPasswordBox.Password == Login.ObterSenhaDoDia()) ||
                                    !Login.VersaoSistema.Contains(".");


            this.enderecoServidorTextBox.Focusable = mostrarASenha;
            this.nomeBancoDeDadosTextBox.Focusable = mostrarASenha;
            this.GravarButton.Focusable = mostrarASenha;

            string servidorAcesso = Settings.Default.enderecoBanco;
            if (Settings.Default.enderecoBanco.ToUpper() == System.Windows.Forms.SystemInformation.ComputerName.ToUpper())
                servidorAcesso = "LOCALHOST";

            var conn = new MySqlConnection("server=" + servidorAcesso + ";; uid=root; password=SENHA_AQUI;");
            try
            {
                conn.Open();
                MySqlCommand command = new MySqlCommand("SHOW DATABASES;", conn);
                MySqlDataReader reader = command.ExecuteReader();
                this.listaNomesBDComboBox.Items.Clear();
                while (reader.Read())
                {
                    string nomeBanco = "";
                    for (int i = 0; i < reader.FieldCount; i++)
                        nomeBanco += reader.GetValue(i).ToString().ToUpper();
                    if (!nomeBanco.Contains("SCHEMA") && nomeBanco != "MYSQL" && nomeBanco != "TEST" && nomeBanco != "SYS")
                        this.listaNomesBDComboBox.Items.Add(nomeBanco);
                }
                conn.Close();
                this.listaNomesBDComboBox.SelectedValue = this.nomeBancoDeDadosTextBox.Text;
                this.listaNomesBDComboBox.Focusable = this.listaNomesBDComboBox.Items.Count > 1;
                Mouse.OverrideCursor = null;
            }
            catch (Exception er)
            {
                Mouse.OverrideCursor = null;
                conn.Close();
            }
        }

        private void listaNomesBD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.listaNomesBDComboBox != null && this.listaNomesBDComboBox.SelectedValue != null)
                this.nomeBancoDeDadosTextBox.Text = this.listaNomesBDComboBox.SelectedValue.ToString().ToUpper();
        }

        private void buttonSair_Click(object sender, RoutedEventArgs e)
        {            
            statusLabel.Content = "Encerrando o Sistema...";
            Application.Current.Shutdown();
        }             

        private void buttonEntrar_Click(object sender, RoutedEventArgs e)
        {
            statusLabel.Content = "Verificando Dados do Usuário...";

            if (String.IsNullOrEmpty(this.loginTextBox.Text)&& Login.VersaoSistema.Contains(".") )
            {
                MensagemAlerta.Exibe("Por favor, informe o Login do Usuário...");
                loginTextBox.Focus();
            }
          else if (String.IsNullOrEmpty(this.senhaPasswordBox.Password) && Login.VersaoSistema.Contains("."))
            {
                MensagemAlerta.Exibe("Por gentileza, informe a Senha do Usuário...");
                this.senhaPasswordBox.Focus();
            }
            else
            {
                statusLabel.Content = "Entrando no Sistema. Aguarde...";
                entraNoSistema();
                statusLabel.Content = "Seja bem vindo! Digite o Login e a Senha...";
            }
        }        
      
        #region TextBox BOX
        private void senhaPasswordBox_GotFocus(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            this.senhaPasswordBox.Background = Brushes.LimeGreen;

            this.senhaPasswordBox.SelectAll();
        }
        #endregion

        private void EstruturaButton_Click(object sender, RoutedEventArgs e)
        {
            if (Login.ClienteValrazo == null)
                Login.TestaConexaoClienteValrazo();

            //Lançar o Update
            if (Login.VersaoSistema.Contains("."))
            {
                string checaVersaoNaRede = GerenciadorAtualizacao.VerificaVersoesNaRede();

                if (Login.VersaoAtualizadaNaRede > Login.VersaoInstaladaNaEstacao)
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MensagemAlerta.Exibe("Opa! O Sistema já foi atualizado com a versão " + checaVersaoNaRede + ".", Titanium.Controles.CorFundo.VERMELHO);
                    return;
                }
            }

            List<Type> dadosParaAtualizar = new List<Type>();
            dadosParaAtualizar.Add(typeof(Titanium.Dados));
            dadosParaAtualizar.Add(typeof(Cash.Dados));

            List<Tabela> tabelas = new List<Tabela>();
            tabelas.AddRange(new Estrutura().Tabelas);
            tabelas.AddRange(new Cash.Estrutura().Tabelas);

            new EstruturaBase(tabelas).VerificaEstruturaAsync(true, dadosParaAtualizar);

            try
            {
                //Atualiza Permissões
                foreach (var empresa in Login.ContextoTitanium.sistema_empresa.ToList())
                {
                    short codigoEmpresa = empresa.codi_empresa;
                    foreach (var usuario in Login.ContextoTitanium.sistema_usuario.ToList())
                    {
                        GerenciadorPermissoes.InicializaPermissoes(codigoEmpresa, usuario, typeof(Titanium.Permissoes));
                        GerenciadorPermissoes.InicializaPermissoes(codigoEmpresa, usuario, typeof(Cash.Permissoes));
                    }
                }
            }
            catch
            {
            }
        }

        private void senhaPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                statusLabel.Content = "Autenticando Usuário...";
                buttonEntrar_Click(null, null);
            }
        }

        private void loginTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            statusLabel.Content = "Seja bem vindo! Digite o Login e a Senha...";
        }

        private void Window_Preview_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                buttonSair_Click(null, null);
        }

        private void senhaPasswordBox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.senhaPasswordBox.Background = Brushes.White;
        }

        private void CriarButton_Click(object sender, RoutedEventArgs e)
        {
            string nomeBD = this.listaNomesBDComboBox.Text.Replace(" ", "_").Replace("-", "_").Replace(".", "_");
            if (!nomeBD.Contains("_") && nomeBD.ToUpper() != "TITANIUM")
            {
                MensagemAlerta.Exibe("O nome do Banco de Dados " + nomeBD + " está fora do padrão\nfalta o caracter '_' separando o código indicador da CIDADE.", Titanium.Controles.CorFundo.VERMELHO);
                if (Login.VersaoSistema.Contains("."))
                {
                    this.listaNomesBDComboBox.Focus();
                    return;
                }
            }
            if (MensagemAlerta.Pergunta("Você tem certeza que quer INICIALIZAR\no Banco de Dados " + nomeBD + " ?", Titanium.Controles.CorFundo.AMARELO, Titanium.Controles.BotoesVisiveis.SIM_NAO) == Titanium.Controles.BotaoSelecao.NAO) return;

            Titanium.Controles.MensagemStatus.ExibeStatus("Inicializando o Banco de Dados \n" + nomeBD, Titanium.Controles.CorFundo.VERDE);

            string servidorAcesso = Settings.Default.enderecoBanco;
            if (Settings.Default.enderecoBanco.ToUpper() == System.Windows.Forms.SystemInformation.ComputerName.ToUpper())
                servidorAcesso = "LOCALHOST";
            string parametrosConexao = "server=" + servidorAcesso + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer;
            MySqlConnection conn = new MySqlConnection(parametrosConexao);
            try
            {
                conn.Open();
                MySqlCommand command = new MySqlCommand("CREATE DATABASE `" + nomeBD.Replace("`", "``") + "`;", conn);
                command.CommandType = CommandType.Text;
                MySqlTransaction dbTransaction = conn.BeginTransaction();

                command.ExecuteNonQuery();
                dbTransaction.Commit();
                this.listaNomesBDComboBox.Items.Add(nomeBD);
                Settings.Default.nomeBanco = nomeBD.ToLower();
                Settings.Default.Save();
                AtualizaConexaoCashTitanium();
                conn.Close();

                string localBanco = System.IO.Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "BdZerado.bkz");
                GerenciadorBackup gerenciadorBackup = new GerenciadorBackup();
                bool restaurou = gerenciadorBackup.RestauraBackupSistemaArquivosLocal(localBanco, false);

                if (!restaurou)
                    MensagemAlerta.Exibe("Ocorreu um erro ao Criar BD Zerado.\n" + gerenciadorBackup.ErroOcorrido.Message, Titanium.Controles.CorFundo.VERMELHO);
                else
                {
                    MensagemAlerta.Pergunta("Banco de Dados " + nomeBD + " inicializado", Titanium.Controles.CorFundo.VERDE, Titanium.Controles.BotoesVisiveis.NENHUM, 2);
                    EstruturaButton_Click(null, null);
                }
            }
            catch (Exception er)
            {
                Mouse.OverrideCursor = null;

                conn.Close();
                this.nomeBancoDeDadosTextBox.Focus();
                if (er.Message.Contains("database exist"))
                    MensagemAlerta.Exibe("O Banco de Dados " + nomeBD + " JÁ existe !");
                else
                    MensagemAlerta.Exibe("Erro:" + er.Message.ToString(), Titanium.Controles.CorFundo.VERMELHO);
            }
        }

        private void AtualizaConexaoCashTitanium()
        {
            Login.AtualizaConexao("TitaniumEntidades");
            Login.AtualizaConexao("CashEntidades");
        }

    }
}
