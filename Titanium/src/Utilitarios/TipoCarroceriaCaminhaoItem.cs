/*
 * Lists truck body types keyed by two-digit zero-padded strings in chaveCaractere, from "00" for
 * not applicable up to "05".
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    public class TipoCarroceriaCaminhaoItem
    {
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoCarroceriaCaminhaoItem()
        {
            ListaItens = new List<Controles.ItemCaixaCombinacao>();
            // Keys are strings, not numbers, so the leading zero is part of the key and a lookup
            // must match "01", not "1"; "00" is the not-applicable choice.
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "00", texto = "Não Aplicável" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "01", texto = "Aberta" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "02", texto = "Fechada/Baú" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "03", texto = "Graneleira" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "04", texto = "Porta Container" });
            ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveCaractere = "05", texto = "Sider" });
        }
    }
}
