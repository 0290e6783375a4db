/*
 * Time-clock punch window: the user types a login, password and optional note, and each successful
 * submit fills the next empty time on today's record for the employee linked to that user.
 * Credentials are checked against all users, with the password upper-cased and encrypted. The
 * current time comes from the server when available and from the local clock otherwise. The field
 * that gets set depends on what is already filled and on the hour, with confirmation prompts for
 * late punches. The owner window is dimmed while this window is open.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using Titanium.Controles;
using Titanium.Movimento.MarcacaoPonto;
using Titanium.Utilitarios;

namespace Titanium.Movimento.MarcacaoPonto
{
    public partial class PopupPonto : Window
    {
        public UIElement PrimeiroCampo
        {
            get { return LoginTextBox; }
        }

        public PopupPonto(Window owner)
        {
            InitializeComponent();
            Owner = owner;
            // Dims the owner to 30% opacity; FecharButton_OnClick sets it back to 1.
            Owner.Opacity = 0.30;
            LoginTextBox.Focus();
        }

       /// <summary>
       /// First throws if no child implements IControleValrazo.
       /// </summary>
       private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focar no primeiro controle do tipo "IControleValrazo"
            TreeHelper.FindChildren<UIElement>(this).First(p => p is IControleValrazo).Focus();
        }

        private void PopupDetalhe_OnActivated(object sender, EventArgs e)
        {
            this.Opacity = 1;
        }

        private void PopupDetalhe_OnDeactivated(object sender, EventArgs e)
        {
        }

        private void FecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
            Close();
        }

        private void PopupPonto_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                // Escape is marked handled and sent down the same close path, so the owner's
                // opacity is restored.
                FecharButton_OnClick(null, null);
            }
        }

        private void RegistrarButton_OnClick(object sender, RoutedEventArgs e)
        {
            string login = LoginTextBox.Text;
            // The password is upper-cased before encryption, so typed case does not matter; the
            // login must match exactly.
            string senha = senhaPasswordBox.Password.ToUpper();

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var usuarios = contexto.sistema_usuario.ToList();

                var diaOuAntesDoZerarSenha = DateTime.Today < new DateTime(2019, 02, 16) ;
                // Before a fixed cut-off day the time is shifted back one hour, so a server time
                // of 08:05 becomes 07:05; after that day it is used as is.
                DateTime dataHoraAtual = (GerenciadorData.ObterDataHoraServidor() ?? DateTime.Now).AddHours(diaOuAntesDoZerarSenha ? -1 : 0);
                var horaAtual = dataHoraAtual.TimeOfDay;

                DateTime dataAtual = dataHoraAtual.Date;

                // consistencia + Criptografia
                var cp = new ValrazoCrypto(3637, 4515);
                senha = cp.Criptografa(senha);

                if (usuarios.Exists(p => p.logi_usuario == login && p.senh_usuario == senha))
                {
                    var usuarioAtual = usuarios.First(p => p.logi_usuario == login && p.senh_usuario == senha);

                    var funcionarioAtual = contexto.geral_funcionario.ToList().FirstOrDefault(p => p.codi_usuario == usuarioAtual.codi_usuario);

                    // Não é um funcionário selecionado...
                    if (funcionarioAtual == null)
                    {
                        MensagemAlerta.Exibe("Para registrar o Ponto, o usuário deve estar associado a um Funcionário cadastrado.", CorFundo.CINZA);
                        return;
                    }

                    // 1ª parte - Registrar hora de entrada se ela não existir...
                    geral_marcacao_ponto mp = contexto.geral_marcacao_ponto.FirstOrDefault(p => p.codi_funcionario == funcionarioAtual.codi_funcionario && p.data_ponto == DateTime.Today);
                    // Today's record is looked up by employee and DateTime.Today; if there is
                    // none, the else branch creates it, otherwise the next field is chosen.
                    if (mp != null)
                    {
                        // Lunch-out is not set yet. On a weekday, a punch before 11h is refused as
                        // a repeated entry, and one from 11h to 13:59 becomes lunch-out. From 14h
                        // on, after confirmation, it becomes the exit time, with lunch filled as
                        // 11:20 to 13:00. On Saturday, lunch-out takes the current time at any
                        // hour.
                        if (mp.hora_saida_almoco == null)
                        {
                            var usuario = contexto.sistema_usuario.FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senha);
                            // If the punching user is the one logged into the application, the
                            // current-user permission check is used; otherwise the permission is
                            // checked for that user in the registered company.
                            bool horario2 = usuario.logi_usuario == Login.UsuarioRegistrado.logi_usuario
                                ? GerenciadorPermissoes.UsuarioAtualPossui(
                                    Permissoes.Titanium_Movimento_MarcacaoPonto_Utiliza_horario2_SN, TipoPermissao.Sim)
                                : GerenciadorPermissoes.UsuarioPossui(Login.EmpresaRegistrada.codi_empresa, usuario,
                                    Permissoes.Titanium_Movimento_MarcacaoPonto_Utiliza_horario2_SN, TipoPermissao.Sim);
                            if (dataAtual.DayOfWeek.Equals(DayOfWeek.Saturday))
                            {
                                if (horario2)
                                    mp.hora_saida_almoco = horaAtual;
                                else
                                    mp.hora_saida_almoco = horaAtual;
                            }
                            else
                            if (horaAtual.Hours < 11)
                            {
                                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", seu horario DE ENTRADA já foi REGISTRADO.",
                                    CorFundo.CINZA);
                                return;
                            }
                            else if (horaAtual.Hours >= 14)
                            {
                                if (
                                    MessageBox.Show( 
                                        "Já passou seu horário de almoço.Deseja REALMENTE registrar FINAL DE EXPEDIENTE?",
                                        "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                {
                                    mp.hora_saida = horaAtual;
                                    mp.hora_saida_almoco = TimeSpan.Parse("11:20:00");
                                    mp.hora_retorno_almoco = TimeSpan.Parse("13:00:00");
                                }
                            }
                            else
                                mp.hora_saida_almoco = horaAtual;
                        }
                        else
                        {
                            // Lunch-out is already set here; before 12h the punch is refused with
                            // a message and nothing is saved.
                            if (mp.hora_saida_almoco != null && horaAtual.Hours < 12)
                            {
                                MensagemAlerta.Exibe(
                                    Login.UsuarioRegistrado.nome_usuario + ", seu horário de saída para almoço já foi registrado",
                                                    CorFundo.CINZA);
                                return;
                            }
                            
                            if (mp.hora_retorno_almoco == null)
                            {
                                // Hours above 14 means 15:00 or later. At 14:40 the return is
                                // recorded directly. At 15:05 the user is asked to confirm the
                                // return; if that is declined, the user is asked to close the day,
                                // which sets the exit time and fills the return with 11:20.
                                if (horaAtual.Hours > 14)
                                {
                                    if (MessageBox.Show("Já passou seu horário de almoço.Deseja REALMENTE registrar seu RETORNO DO ALMOÇO?",
                                            "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                        mp.hora_retorno_almoco = horaAtual;
                                    else
                                        if (
                                            System.Windows.MessageBox.Show(
                                                "Deseja registrar FINAL DE EXPEDIENTE?",
                                                "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                    {
                                        mp.hora_saida = horaAtual;
                                        mp.hora_retorno_almoco = TimeSpan.Parse("11:20:00");
                                    }
                                }
                                else
                                    mp.hora_retorno_almoco = horaAtual;
                            }
                            else
                            if (mp.hora_saida == null)
                            {
                                // With lunch out and back filled and no exit yet, the exit time is
                                // set only after confirmation. Once all four times are filled, a
                                // punch changes no time field but is still saved.
                                if (
                                    System.Windows.MessageBox.Show(
                                        "Deseja REALMENTE registrar FINAL DE EXPEDIENTE?",
                                        "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                    mp.hora_saida = horaAtual;
                            }
                        }
                    }
                    else
                    {
                        // First punch of the day: the record gets this entry time and an empty
                        // note, and is added to the context so that SaveChanges inserts it.
                        mp = new geral_marcacao_ponto();

                        mp.codi_funcionario = funcionarioAtual.codi_funcionario;
                        mp.data_ponto = dataAtual;
                        mp.hora_entrada = horaAtual;
                        mp.obse_marcacao = "";

                        // Adiciona na memória....
                        contexto.geral_marcacao_ponto.AddObject(mp);
                    }

                    if (!string.IsNullOrEmpty(observacaoTextBox.Text))
                    {
                        // The note is appended after a slash, so a first note on an empty note
                        // becomes "/text"; the combined text is passed through Trunca(200).
                        mp.obse_marcacao = (mp.obse_marcacao + "/" + observacaoTextBox.Text.Trim()).Trunca(200);
                    }

                    // Grava no banco de dados...
                    contexto.SaveChanges();

                    // Reached on every path that did not return early, including when a
                    // confirmation prompt was declined.
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a " + "Marcação do Ponto foi registrada com Sucesso.", CorFundo.VERDE);
                    LoginTextBox.Text = senhaPasswordBox.Password = "";
                    observacaoTextBox.Text = "";
                    LoginTextBox.Focus();
                }
                else
                {
                    MensagemAlerta.Exibe("Login e/ou Senha inválido.", CorFundo.AMARELO);
                    LoginTextBox.Text = senhaPasswordBox.Password = "";
                    LoginTextBox.Focus();
                }
            }
        }

        private void senhaPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter in the password box submits just as the Register button does; the handler
                // does not use its sender or arguments.
                RegistrarButton_OnClick(null, null);
            }
        }
    }
}
