/*
 * Lists employee-status choices keyed by one-letter codes in chaveCaractere, with ATIVO first and
 * DESLIGADO last.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class StatusFuncionarioItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public StatusFuncionarioItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();

            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "A", texto = "ATIVO" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "E", texto = "EXPERIÊNCIA" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "F", texto = "FÉRIAS" });
            // Codes are not always the label's initial: AFASTADO is S and AVISO PRÉVIO is V, as A
            // already belongs to ATIVO, which keeps every letter distinct so a stored code maps to
            // one status.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "S", texto = "AFASTADO" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "V", texto = "AVISO PRÉVIO" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "D", texto = "DESLIGADO" });

        }
    }
}
