using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Windows.Controls;
using MySql.Data.MySqlClient;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    ///     Classe criada para lidar com Excecoes na aplicacao
    /// </summary>
    public class ExcecaoValrazo
    {
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if ((e.ExceptionObject as Exception).Message == "The underlying provider failed on Open.")
            {
                MessageBox.Show("A conexão com o banco de dados no servidor foi perdida. Será necessário carregar o Sistema novamente." +
                                               "\n\n\nPor favor, verifique sua conexão de rede e efetue novo Login. Em caso de dúvidas, por favor entre em contato com o Suporte Técnico Valrazo Sistemas através do telefone (00) 0000 0000.");
                System.Windows.Application.Current.Shutdown();
            }
            else
            {
                // Ignoro se foi um erro do Crystal Reports.
                if ((e.ExceptionObject as Exception).StackTrace.Contains("SAPBusinessObjects")) return;
                var mensagemFalha = "Ocorreu uma falha de execução. Lamentamos, mas o " + Settings.Default.Sistema + " será finalizado.";
                mostrarMensagem(mensagemFalha, null, e.ExceptionObject as Exception);
            }
        }

        public static void mostrarMensagem(string mensagemUsuario, List<string> mensagemMedidas, Exception ex, bool gerarMensagemOculta = false)
        {
            if (ex == null) return;
            if (ex.Message.Contains("A operação foi concluída com êxito")) return;
            try
            {
                // INTERROMPENDO UM POSSíVEL SHOW-MODAL na TELA:
                System.Windows.Input.Mouse.OverrideCursor = null;
                // Encontro se é o Erro de MENSAGEM:
                var janelaAlerta = System.Windows.Application.Current.Windows.Cast<System.Windows.Window>().FirstOrDefault(x => x is MensagemAlertaWindow);
                if (janelaAlerta != null) janelaAlerta.Close();

                var textoExcecaoInterna = ex.InnerException == null ? "" : ex.InnerException?.ToString() + ex.InnerException.Message;
                textoExcecaoInterna += (ex.InnerException != null && ex.InnerException.InnerException != null) ? ex.InnerException.InnerException.ToString() : "";
                var mensagem = "Atenção !!! Houve uma pausa inesperada no sistema.";
                if (!String.IsNullOrEmpty(mensagemUsuario)) mensagem = mensagemUsuario;
                if (Login.UsuarioRegistrado != null && Login.UsuarioRegistrado.logi_usuario != "SUP")
                    mensagem += "\nSe necessário, acione o Suporte Técnico pelos telefones: (00)0000-0000, (00)90000-0000(Whats) ou (00)90000-0001 (Plantão)\n";
                if (textoExcecaoInterna.ToUpper().Contains("UNKNOWN COLUMN"))
                    mensagem += "\nPossível solução: ATUALIZAR ESTRUTURAS na Tela de LOGIN.\n";
                else
                if (textoExcecaoInterna.ToUpper().Contains("DATA TOO LONG"))
                {
                    mensagem += "\nO campo ";
                    if (ex.InnerException.Message.Contains("'")) mensagem += ex.InnerException.Message.Split('\'')[1].ToUpper();
                    else mensagem += "acima ";
                    mensagem += " foi preechido com conteúdo MAIOR do que suporta.";
                }
                else
                if (ex.InnerException != null && ex.InnerException.Message == "The underlying provider failed on Open.")
                    mensagem += "\n\nPERDA DE CONEXÃO com o Banco de Dados.";
                else
                if (ex.InnerException != null && (textoExcecaoInterna.ToUpper().Contains("UNKNOWN DATABASE") || ex.InnerException.Message.Contains("Unable to connect")))
                {
                    mensagem = "Não foi possível estabelecer a Conexão com o Banco de Dados:\n    " + Settings.Default.nomeBanco.ToUpper() + " no Servidor " + Settings.Default.enderecoBanco.ToUpper();
                    mensagem += "\nNesse caso, verifique: ";
                    mensagem += "\n- Se ATUALIZOU o " + Login.NomeSistema + " Titanium RECENTEMENTE, deve reiniciá-lo;";
                    mensagem += "\n- Verique se o nome do SERVIDOR e do BANCO DE DADOS estão CORRETOS;";
                    mensagem += "\n- Certifique-se de que as CONEXÕES DE REDE estão OK.";
                }
                mensagem += "\nExceção Disparada: " + (ex.InnerException == null ? ex.Message : ex.InnerException.Message + "\n" + ex.InnerException?.ToString());
                var tTrace = new StackTrace(true);
                var sfr = tTrace.GetFrame(tTrace.FrameCount - 1);
                if (ex.StackTrace != null) mensagem += "\nLocal da Exceção: " + FormataPilhaChamada(ex.StackTrace);
                if (ex.Source != null) mensagem += "\nOrigem da Exceção:" + ex.Source;
                if (mensagemMedidas != null)
                {
                    mensagem += "\nMEDIDAS POSSÍVEIS:";
                    var i = 'a';
                    foreach (var medida in mensagemMedidas)
                    {
                        mensagem += "\n" + i + ") " + medida;
                        i++;
                    }
                }
                if (!gerarMensagemOculta)
                    MessageBox.Show(mensagem, "Exceção em  " + DateTime.Now + " - " + Login.NomeSistema + " Titanium - " + Login.VersaoSistema + " Win" + (Login.Versao64Bits ? "64" : "32") + " bits");
            }
            catch (Exception excc)
            {
                if (excc.InnerException != null)
                    if (excc.InnerException.ToString().ToUpper().Contains("UNKNOWN COLUMN"))
                        MessageBox.Show("Ausência de uma coluna na Estrutura.\n" + excc.InnerException?.ToString(), "Acompanhamento TÉCNICO de interrupções do Sistema...");
                    else
                        MessageBox.Show(excc.InnerException.ToString(), "Acompanhamento TÉCNICO de interrupções do Sistema...");
            }
            GerenciadorMemoria.ColetaLixo();
        }

        public static string FormataPilhaChamada(string pilhaChamada)
        {
            var chamada = "";

            // Trato em Inglês
            var posiInicial = pilhaChamada.IndexOf(" in ", StringComparison.InvariantCulture);
            if (posiInicial >= 0)
            {
                chamada = pilhaChamada.Substring(posiInicial + 4);
                var posiFim = chamada.IndexOf(" at ", StringComparison.InvariantCulture);
                if (posiFim >= 0) chamada = chamada.Substring(0, posiFim);
                return chamada.Replace("line", "linha");
            }
            // Trato em Português
            posiInicial = pilhaChamada.IndexOf(" na ", StringComparison.InvariantCulture);
            if (posiInicial >= 0)
            {
                chamada = pilhaChamada.Substring(posiInicial + 4);
                var posiFim = chamada.IndexOf(" em ", StringComparison.InvariantCulture);
                if (posiFim >= 0) chamada = chamada.Substring(0, posiFim);
            }
            return string.IsNullOrEmpty(chamada) ? pilhaChamada : chamada;
        }

        public static bool IsDebug()
        {
#if DEBUG
            return true;
#else
            return false;
#endif
        }
    }
}
