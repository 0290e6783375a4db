/*
 * Shows a status window with a given background color, first closing any message window
 * MensagemAlerta has open; a null or empty message only clears it.
 */
namespace Titanium.Controles
{
    public static class MensagemStatus
    {
        public static void ExibeStatus(string mensagem, CorFundo corFundoJanela)
        {
            MensagemAlerta.FechaJanelaMensagemAberta();
            if (string.IsNullOrEmpty(mensagem))
                return;
            new MensagemStatusWindow(mensagem, corFundoJanela).Show();
        }

        public static void LimpaMensagemStatus()
        {
            MensagemAlerta.FechaJanelaMensagemAberta();
        }
    }
}
