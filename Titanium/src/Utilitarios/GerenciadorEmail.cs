/*
 * Sends one message per recipient through the company's SMTP settings from
 * Login.EmpresaRegistrada, using a BackgroundWorker so the caller returns at once. DoWork sends
 * the messages and stores either true or the caught exception in args.Result. RunWorkerCompleted
 * reads that result to show a success alert or an error dialog. The captured emailDestinatario
 * string is shared by both handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using Titanium.Controles;

namespace Titanium.Utilitarios {
    public class GerenciadorEmail {

        public static void EnviarEmail(string tituloEmail, string textoEmail, List<string> listaAnexos, string[] listaDestinatarios) {
            string nomeEmitente;
            string emailDestinatario = "";
            string smtpEmitente = Login.EmpresaRegistrada.mail_smtp_server;
            string contaEmitente = Login.EmpresaRegistrada.mail_login_usuario;
            string senhaEmitente = Login.EmpresaRegistrada.mail_senha_usuario;
            // Server, login and password must all be set. If any one is empty, no worker is
            // started and nothing is sent.
            if (String.IsNullOrEmpty(smtpEmitente) || String.IsNullOrEmpty(contaEmitente) || String.IsNullOrEmpty(senhaEmitente)) {
                MensagemAlerta.Exibe("O Servidor de em-mail não está configurado no Cadastro da Empresa." + emailDestinatario, CorFundo.VERMELHO);
                return;
            }
            nomeEmitente = Login.EmpresaRegistrada.nome_fantasia + " <" + contaEmitente + ">";

            BackgroundWorker bgWorker = new BackgroundWorker() { WorkerReportsProgress = true };
            bgWorker.DoWork += delegate (object o, DoWorkEventArgs args) {
                try {
                    // Forçar uso do TLS 1.2
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Sending stops at the first failure, so earlier recipients have already
                    // received the message and later ones are skipped.
                    foreach (string destinatario in listaDestinatarios) {
                        if (String.IsNullOrEmpty(destinatario))
                            continue;
                        // Collects the addresses tried, e.g. "a@x, b@y, ", for the success alert
                        // shown after the worker finishes.
                        emailDestinatario += destinatario + ", ";
                        var msg = new MailMessage(nomeEmitente, destinatario.Trim(), tituloEmail, textoEmail);
                        msg.Priority = MailPriority.High;
                        // Every file in listaAnexos is attached to each recipient's own message.
                        foreach (var file in listaAnexos)
                            msg.Attachments.Add(new Attachment(file));
                        // A configured port of zero or less falls back to 587.
                        var client = new SmtpClient(smtpEmitente) {
                            UseDefaultCredentials = false,
                            Port = Login.EmpresaRegistrada.port_smtp_server > 0 ? Login.EmpresaRegistrada.port_smtp_server : 587,
                            EnableSsl = Login.EmpresaRegistrada.prot_smtp_ssl_tls,
                            DeliveryMethod = SmtpDeliveryMethod.Network,
                            Credentials = new NetworkCredential(contaEmitente, senhaEmitente)
                        };
                        client.Send(msg);
                    }
                    args.Result = true;

                } catch (Exception e) {
                    args.Result = e;
                }
            };
            bgWorker.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs args) {
                // Only success stores a Boolean; any other result is the exception caught in
                // DoWork, cast back for the error dialog.
                if (args.Result is Boolean) {
                    MensagemAlerta.Exibe("E-mail enviado com sucesso para \n" + emailDestinatario, CorFundo.VERDE);
                } else {
                    MensagemStatus.LimpaMensagemStatus();
                    ExcecaoValrazo.mostrarMensagem("Erro ao enviar o e-mail", new List<string>() {
                        "Verifique se o e-mail do Destinatário está correto.",
                        "Verifique as Configurações do Servidor de e-mails da empresa"
                    }, (Exception)args.Result);
                }
            };
            bgWorker.RunWorkerAsync();
        }
    }

}
