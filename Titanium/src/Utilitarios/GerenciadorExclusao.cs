/*
 * Holds deletion rules as functions in a shared static list. SolicitarExclusao runs every rule on
 * an item and joins their non-blank messages under a heading, or returns empty when nothing blocks
 * deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Titanium.Utilitarios
{
    public static class GerenciadorExclusao
    {
        #region  REGRAS EXCLUSÃO
        public static List<Func<object, string>> RegrasExclusao = new List<Func<object, string>>();
        #endregion
        // ****************************************
        #region MÉTODOS AUXILIARES
        public static string SolicitarExclusao(object item)
        {
            string mensagemComRestricoes = "";

            foreach (var regra in RegrasExclusao)
            {
                var msg = regra(item);

                // Adding stops once the text reaches 65000 characters, but the message that
                // crosses that limit is still appended in full.
                if (!string.IsNullOrWhiteSpace(msg) &&
                    mensagemComRestricoes.Length < 65000)

                    mensagemComRestricoes += msg + "\n";
            }

            if (!string.IsNullOrWhiteSpace(mensagemComRestricoes))
            {
                // Drops the final "\n".
                mensagemComRestricoes = mensagemComRestricoes.Substring(0, mensagemComRestricoes.Count() - 1);
                mensagemComRestricoes = "As seguintes restrições impedem a exclusão do item:\n\n" + mensagemComRestricoes;
            }
            return mensagemComRestricoes;
        }
        #endregion
    }
}
