/*
 * Static front end for modal MensagemAlertaWindow dialogs. Each entry point first closes any open
 * status or alert window, then creates a new window and blocks in ShowDialog. The chosen button
 * comes back through the shared static BotaoRetorno, which the window writes before it closes and
 * Pergunta reads after ShowDialog returns.
 */
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    public static class MensagemAlerta
    {
        /// <summary>
        /// Holds whatever the last dialog wrote; nothing here clears it before a new dialog opens.
        /// </summary>
        public static BotaoSelecao BotaoRetorno;

        public static void Exibe(string mensagem, CorFundo tipoJanela = CorFundo.AZUL, short tempoEspera = 0)
        {
            // This overload swallows every exception while building or showing the window. The
            // other entry points let exceptions reach the caller.
            try
            {
                FechaJanelaMensagemAberta();

                var mensagemWindow = new MensagemAlertaWindow(mensagem, tipoJanela, BotoesVisiveis.OK, tempoEspera);
                mensagemWindow.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        // Form used by ClienteValrazo: the buttons shown are chosen (NENHUM falls back to OK in the window).
        public static void Exibe(string mensagem, CorFundo tipoJanela, BotoesVisiveis botoes, short tempoEspera = 0)
        {
            FechaJanelaMensagemAberta();
            new MensagemAlertaWindow(mensagem, tipoJanela, botoes, tempoEspera).ShowDialog();
        }

        public static void ExibeTempoDecorrido(DateTime horaInicio)
        {
            FechaJanelaMensagemAberta();
            // The message text is "Executado em ", then the time from horaInicio to now as
            // formatted by GerenciadorTempo.TempoDecorridoHhMmSs, then ".".
            var mensagemWindow = new MensagemAlertaWindow("Executado em " + GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now) + ".", CorFundo.AZUL, BotoesVisiveis.OK);
            mensagemWindow.ShowDialog();
        }

        /// <summary>
        /// tempoEspera is in seconds. If the window times out, it sets BotaoRetorno to NENHUM
        /// before closing, so this returns NENHUM.
        /// </summary>
        public static BotaoSelecao Pergunta(string mensagem, CorFundo corFundoJanela, BotoesVisiveis botoes, int tempoEspera = 0)
        {
            FechaJanelaMensagemAberta();
            var mensagemWindow = new MensagemAlertaWindow(mensagem, corFundoJanela, botoes, tempoEspera);

            mensagemWindow.ShowDialog();
            return BotaoRetorno;
        }

        public static bool ConfirmaExclusao(string mensagem = "o item selecionado")
        {
            FechaJanelaMensagemAberta();
            // A purple yes/no prompt addressed by the logged-in user's name. It returns true only
            // for SIM, so Escape, which maps to NAO for this layout, gives false.
            return (Pergunta(Login.UsuarioRegistrado.nome_usuario + ", deseja excluir\n" + mensagem + " ?", CorFundo.ROXO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM);
        }

        /// <summary>
        /// Closes at most one window of each type, the first one found in
        /// Application.Current.Windows, with the status window closed before the alert window.
        /// </summary>
        public static void FechaJanelaMensagemAberta()
        {
            Window janelaAntiga = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x is MensagemStatusWindow);
            if (janelaAntiga != null)
            {
                janelaAntiga.Close();
            }

            janelaAntiga = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x is MensagemAlertaWindow);
            if (janelaAntiga != null)
                janelaAntiga.Close();
        }
    }
}
