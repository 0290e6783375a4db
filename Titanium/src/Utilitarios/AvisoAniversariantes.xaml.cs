/*
 * Builds and shows the day's birthday reminders. The constructor starts a BackgroundWorker that,
 * off the UI thread, syncs sistema_mensagem with today's birthdays from geral_relacionamento and
 * geral_funcionario. For each eligible person it adds one message per year, and it deletes that
 * message for people who no longer qualify. Progress text travels from the TarefaAtual setter
 * through TarefaAtualModificada and ReportProgress to the owner's StatusAtual. When the worker
 * completes, today's NOVA messages are loaded into MensagensTela and bound to the list box; if
 * there are none and fechaSeVazio is set, the window closes instead. The remaining handlers close
 * the window, send a birthday e-mail to the selected entry's address, store today's date in a
 * per-user parameter, and open a web site.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MouseKeyboardLibrary;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Lógica interna para AvisoAniversariantes.xaml
    /// </summary>
    public partial class AvisoAniversariantes : Window
    {
        /// <summary>
        /// Both worker callbacks cast Owner to Principal to set StatusAtual. Loading is
        /// asynchronous, so the constructor returns before the list is filled.
        /// </summary>
        public AvisoAniversariantes(Window Owner, bool fechaSeVazio)
        {
            InitializeComponent();

            // Captured once, so the whole sync pass uses the same day for the birthday filter, the
            // year in each message key and data_mensagem.
            DateTime hoje = DateTime.Now.Date;

            BackgroundWorker bKWorker = new BackgroundWorker();
            bKWorker.WorkerReportsProgress = true;
            bKWorker.DoWork += (o, args) =>
            {
                // Subscribed before TarefaAtual is set on the next line, so that assignment is
                // relayed. ReportProgress carries the text as UserState to ProgressChanged, which
                // runs on the thread that started the worker rather than this background thread.
                TarefaAtualModificada += (b, c) => bKWorker.ReportProgress(0, TarefaAtual);
                TarefaAtual = "Aguarde...Carregando mensagens.";
                using (TitaniumEntidades context = new TitaniumEntidades(Login.ConexaoStringTitanium))
                {

                    // Allows each command up to 480 seconds (eight minutes).
                    context.CommandTimeout = 480;
                    try
                    {
                        // Matches people whose birth day and month equal today's. Year > 1900
                        // excludes birth dates in or before 1900, and a leap-day birth date only
                        // matches in leap years. AsNoTracking suffices because these rows are only
                        // read.
                        List<geral_relacionamento> listaAniversariantesExternos = context.geral_relacionamento.AsNoTracking().Where(p => p.data_nascimento != null && p.data_nascimento.Value.Year > 1900 && (p.data_nascimento.Value.Day == hoje.Day && p.data_nascimento.Value.Month == hoje.Month)).ToList();
                        foreach (geral_relacionamento relacionamento in listaAniversariantesExternos)
                        {
                            // Key prefix for this person's message this year: code 42 gives
                            // "RELACIONAMENTO 42 ANO " plus the year. The " ANO " after the code
                            // keeps code 4 from matching code 42 under StartsWith, and the year
                            // lets a new message appear each year.
                            String stringMensagem = "RELACIONAMENTO " + relacionamento.codi_relacionamento
                                                           + " ANO " + hoje.Year;
                            // StartsWith ignores whatever follows the year, so a message whose
                            // status text is no longer NOVA still counts as existing and prevents
                            // a new one.
                            sistema_mensagem mensagem = context.sistema_mensagem.FirstOrDefault(p => p.acao_mensagem.StartsWith(stringMensagem));
                            // The delete and add conditions are complementary, so each person ends
                            // the pass with at most one message for the year. Someone inactive or
                            // with tipo_fisica_juridica "J" loses an existing one.
                            if ((!relacionamento.stat_ativo || relacionamento.tipo_fisica_juridica == "J")
                                  && mensagem != null)
                                context.sistema_mensagem.DeleteObject(mensagem);
                            if (relacionamento.stat_ativo && relacionamento.tipo_fisica_juridica != "J" && mensagem == null)
                            {
                                // Title example: nome_fantasia "X" with nome_razao_social "X Y"
                                // gives "X"; "Z" with "X Y" gives "Z (X Y)"; a null nome_fantasia
                                // gives " (X Y)". The phone text puts " / " between the two
                                // numbers only when both are non-empty.
                                sistema_mensagem msg = new sistema_mensagem
                                {
                                    text_titulo = relacionamento.nome_fantasia +
                                                  (relacionamento.nome_fantasia != null && relacionamento.nome_razao_social.Contains(relacionamento.nome_fantasia)
                                                      ? ""
                                                      : " (" + relacionamento.nome_razao_social + ")"),
                                    text_descricao = "Fone:" + TrataString.FormataTelefone(relacionamento.fone_celular) + (string.IsNullOrEmpty(relacionamento.fone_celular) || string.IsNullOrEmpty(relacionamento.fone_primario) ? "" : " / ") + TrataString.FormataTelefone(relacionamento.fone_primario),
                                    tipo_mensagem = "ANIVERSARIO_EXTERNO",
                                    data_mensagem = hoje,
                                    acao_mensagem = "RELACIONAMENTO " + relacionamento.codi_relacionamento +
                                                    " ANO " + hoje.Year + " STATUS NOVA"
                                };
                                // The e-mail goes last behind the marker "e-mail:", which
                                // EnviarEmailButton_OnClick searches for to prefill the recipient.
                                if (!string.IsNullOrEmpty(relacionamento.mail_relacionamento))
                                    msg.text_descricao += " e-mail:" + relacionamento.mail_relacionamento;
                                // Only queued here; the insert happens at the single SaveChanges
                                // below.
                                context.sistema_mensagem.AddObject(msg);
                            }
                        }

                        List<geral_funcionario> listaAniversariantesInternos = context.geral_funcionario.AsNoTracking().Where(p => p.data_nascimento != null && p.data_nascimento.Value.Year > 1900 && (p.data_nascimento.Value.Day == hoje.Day && p.data_nascimento.Value.Month == hoje.Month)).ToList();
                        foreach (geral_funcionario funcionario in listaAniversariantesInternos)
                        {
                            String stringMensagem = "FUNCIONARIO " + funcionario.codi_funcionario
                                                           + " ANO " + hoje.Year;
                            sistema_mensagem mensagem = context.sistema_mensagem.FirstOrDefault(p => p.acao_mensagem.StartsWith(stringMensagem));
                            // Status "D" removes this year's message; any other status creates one
                            // if missing. Employee messages share the ANIVERSARIO_EXTERNO type and
                            // differ by the FUNCIONARIO key and the " (Func.)" title suffix.
                            if (funcionario.stat_funcionario == "D" && mensagem != null)
                                context.sistema_mensagem.DeleteObject(mensagem);
                            if (funcionario.stat_funcionario != "D" && mensagem == null)
                            {
                                sistema_mensagem msg = new sistema_mensagem
                                {
                                    text_titulo = funcionario.nome_funcionario + " (Func.)",
                                    text_descricao = "Fone:" + TrataString.FormataTelefone(funcionario.fone_celular) + (string.IsNullOrEmpty(funcionario.fone_celular) || string.IsNullOrEmpty(funcionario.fone_primario) ? "" : " / ") + TrataString.FormataTelefone(funcionario.fone_primario),
                                    tipo_mensagem = "ANIVERSARIO_EXTERNO",
                                    data_mensagem = hoje,
                                    acao_mensagem = "FUNCIONARIO " + funcionario.codi_funcionario +
                                                    " ANO " + hoje.Year + " STATUS NOVA"
                                };
                                if (!string.IsNullOrEmpty(funcionario.mail_funcionario))
                                    msg.text_descricao += " e-mail:" + funcionario.mail_funcionario;
                                context.sistema_mensagem.AddObject(msg);
                            }
                        }
                        // One SaveChanges commits every queued insert and delete from both loops.
                        // If anything above throws, this line is skipped, nothing from the pass is
                        // stored, and the completion handler still runs.
                        context.SaveChanges();
                    }
                    catch (Exception e)
                    {

                    }
                }


            };
            bKWorker.ProgressChanged += (o, args) =>
            {
                (Owner as Principal).StatusAtual = args.UserState.ToString();
            };
            // Runs after DoWork on the thread that called RunWorkerAsync, so it may touch the list
            // box. It reads through a fresh context.
            bKWorker.RunWorkerCompleted += (o, args) =>
            {
                using (TitaniumEntidades context = new TitaniumEntidades(Login.ConexaoStringTitanium))
                {

                    context.CommandTimeout = 480;
                    // A new collection per load, filled before it is assigned as DataContext, so
                    // the binding sees the complete list.
                    MensagensTela = new ObservableCollection<MensagemTela>();
                        DateTime dataHoje = DateTime.Today.Date;
                        // Every tipo_mensagem is included, not only birthdays, as long as
                        // data_mensagem is today and acao_mensagem contains NOVA.
                        List<sistema_mensagem> mensagensHoje = context.sistema_mensagem.AsNoTracking()
                            .Where(p => p.data_mensagem == dataHoje && p.acao_mensagem.Contains("NOVA")).ToList();
                        foreach (sistema_mensagem mensagem in mensagensHoje)
                        {
                            MensagemTela msg = new MensagemTela();
                            if (mensagem.tipo_mensagem.Contains("ANIVERSARIO"))
                            {
                                msg.Imagem = new BitmapImage(new Uri("pack://application:,,,/Titanium;component/Images/aniversarioicone.png"));
                            }
                            // Titulo is the title, a newline, then the description. The e-mail
                            // button parses this text, so the e-mail must remain at its end.
                            msg.Titulo += mensagem.text_titulo + "\n";
                            msg.Titulo += mensagem.text_descricao;
                                MensagensTela.Add(msg);
                            }
                            mensagensListBox.DataContext = MensagensTela;
                            mensagensListBox.Focus();
                            // With messages, the list box gets focus and a simulated Tab press
                            // moves focus on from it. With none, the window closes only when
                            // fechaSeVazio is true; otherwise it stays open and empty.
                            if (mensagensHoje.Count >0)
                            KeyboardSimulator.KeyPress(Keys.Tab);
                            else
                                if (fechaSeVazio)
                                Close();
                        }

                        (Owner as Principal).StatusAtual = "";
            };
            // Started after all handlers are attached, so no progress or completion event is
            // missed.
            bKWorker.RunWorkerAsync();


        }

        public ObservableCollection<MensagemTela> MensagensTela
        {
            get;
            set;
        }

        private String tarefaAtual;

        /// <summary>
        /// Raised on every TarefaAtual assignment, even when the value is unchanged.
        /// </summary>
        public event EventHandler TarefaAtualModificada;

        public string TarefaAtual
        {
            get => tarefaAtual;
            set
            {
                tarefaAtual = value;
                TarefaAtualModificada?.Invoke(this, EventArgs.Empty);
            }
        }

        private void continuarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void JanelaMensagens_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Marking the key handled in this preview handler keeps Escape or Return from reaching
            // the focused control.
            if (e.Key == Key.Escape || e.Key == Key.Return)
            {
                e.Handled = true;
                Close();
            }
        }

        private void EnviarEmailButton_OnClick(object sender, RoutedEventArgs e)
        {
            MensagemTela mensagemTela = mensagensListBox.SelectedItem as MensagemTela;
            if (mensagemTela == null) return;
            int posicao = mensagemTela.Titulo.IndexOf("e-mail:", 0, StringComparison.Ordinal);
            string email = posicao < 0 ? "" : mensagemTela.Titulo.Substring(posicao + 7, mensagemTela.Titulo.Length - (posicao + 7));
            SelecaoEmailDestinatario sed = new SelecaoEmailDestinatario(email);
            sed.ShowDialog();
            string emailDestinatario = sed.EmailDestinatario;
            // An empty EmailDestinatario from the modal dialog ends the method before any status
            // is shown.
            if (string.IsNullOrEmpty(emailDestinatario)) return;
            MensagemStatus.ExibeStatus("Enviando e-mail", CorFundo.CINZA);
            if (string.IsNullOrEmpty(emailDestinatario))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário confirmar o e-mail do Destinatário.", CorFundo.CINZA);
                return;
            }
            if (!emailDestinatario.Contains(";")) emailDestinatario += ";";
            string[] emails = emailDestinatario.Split(';');
            foreach (string destinatario in emails)
            {
                // Stops at the first invalid entry, showing it, and sends nothing.
                if (!Preenchimento.ValidaEmail(destinatario.Trim()))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o e-mail informado\n" + destinatario + "\nNÃO É VÁLIDO.", CorFundo.AMARELO);
                    return;
                }

            }

            string assuntoEmail = "FELIZ ANIVERSÁRIO !!!";
            // The signature uses the registered company's nome_fantasia and the system name;
            // Split('d')[0] keeps the version text before its first 'd'.
            string conteudoEmail = "Nessa data tão importante,  queremos lhe parabenizar pelo seu aniversário."
                                   + "\nDesejamos muita SAÚDE, PAZ, ALEGRIA e SUCESSO !\n\nPARABÉNS !!! FELIZ ANIVERSÁRIO !!!"
                                   + "\n\nEquipe " + Login.EmpresaRegistrada.nome_fantasia + "\n\n\n\n\nEnviado por " + Login.NomeSistema + " Titanium " + Login.VersaoSistema.Split('d')[0] + " - Nova Software - www.novasoftware.example - (00)0000-0000\n\n";
            List<string> listaAnexos = new List<string>();
            // Sends with no attachments, to the same array that was validated.
            GerenciadorEmail.EnviarEmail(assuntoEmail, conteudoEmail, listaAnexos, emails);
        }

        private void ativaDesativaAvisoCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Stores today's date as a culture-formatted short date string in this user's
            // parameter; unchecking stores "". DefineParametro writes to the database and reloads
            // the cached parameters.
            GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR, DateTime.Today.ToShortDateString());
        }

        private void ativaDesativaAvisoCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR, "");
        }

        private void AbrirSite(object sender, MouseButtonEventArgs e)
        {
            ProcessStartInfo sInfo = new ProcessStartInfo("http://www.novasoftware.example");
            System.Diagnostics.Process.Start(sInfo);
        }

        /// <summary>
        /// Shows a hand cursor over the clickable element; the leave handler restores the arrow.
        /// </summary>
        private void UIElement_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Hand;
        }

        private void UIElement_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }
    }
}
