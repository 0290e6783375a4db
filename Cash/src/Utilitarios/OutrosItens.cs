/*
 * Builds fixed lookup lists for choice controls, each entry pairing a key with the text shown for
 * it. Every class follows one pattern: its constructor fills a new ListaItens, so each instance
 * owns a separate list. The key field differs by list: single letters in chaveCaractere, small
 * numbers in chaveSbyte, or numeric codes in chaveNumerica. Callers must read the field that their
 * list sets, since the other key fields are left unassigned.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Each of its five letters appears once. LOCATÁRIO is keyed "T", not its initial, because "L"
    /// already belongs to LOCADOR.
    /// </summary>
    public class TipoOrigemFavorecidoItem
    {
        /// <summary>
        /// The setter is public, so a caller can swap in another list. Edits affect only that
        /// instance, because each constructor call builds a new list.
        /// </summary>
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoOrigemFavorecidoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao() { chaveCaractere = "L", texto = "LOCADOR" },
                new ItemCaixaCombinacao() { chaveCaractere = "T", texto = "LOCATÁRIO" },
                new ItemCaixaCombinacao() { chaveCaractere = "F", texto = "FORNECEDOR" },
                new ItemCaixaCombinacao() { chaveCaractere = "C", texto = "CONTA CORRENTE" },
                new ItemCaixaCombinacao() { chaveCaractere = "N", texto = "NOME" }
            };
        }
    }

    /// <summary>
    /// The "F" key here means FÍSICA, while in TipoOrigemFavorecidoItem it means FORNECEDOR. A key
    /// has meaning only inside its own list.
    /// </summary>
    public class TipoFisicaJuridicaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoFisicaJuridicaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao() { chaveCaractere = "F", texto = "FÍSICA" },
                new ItemCaixaCombinacao() { chaveCaractere = "J", texto = "JURÍDICA" }
            };
        }
    }

    /// <summary>
    /// The entries are not in key order: 5, 4, 2, 6, 7, 8, 1, 3. List position therefore differs
    /// from the key. For example, index 0 holds key 5 ("Caixa Diário") and index 6 holds key 1.
    /// </summary>
    public class OrigemValeHaverItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public OrigemValeHaverItem()
        {
            // Entry order is the order the items appear in the list. Reordering them changes what
            // comes first, but it leaves each key paired with the same text.
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao() { chaveSbyte = 5, texto = "Caixa Diário" },
                new ItemCaixaCombinacao() { chaveSbyte = 4, texto = "Cheque Recebido" },
                new ItemCaixaCombinacao() { chaveSbyte = 2, texto = "Crédito em Banco/Caixa" },
                new ItemCaixaCombinacao() { chaveSbyte = 6, texto = "Cartão de Débito" },
                new ItemCaixaCombinacao() { chaveSbyte = 7, texto = "Cartão de Crédito" },
                new ItemCaixaCombinacao() { chaveSbyte = 8, texto = "Requisição / Crediário" },
                new ItemCaixaCombinacao() { chaveSbyte = 1, texto = "Troco de Venda" },
                new ItemCaixaCombinacao() { chaveSbyte = 3, texto = "Troco de Recebimento" }
            };
        }
    }

    /// <summary>
    /// The keys are ordered 2, 1, 3, so "Manual" (key 2) comes before "Venda" (key 1). Index and
    /// key match only for "Rec.Conta" (index 2 vs key 3 does not match, so none coincide beyond
    /// chance).
    /// </summary>
    public class TipoBaixaValeHaverItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public TipoBaixaValeHaverItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao() { chaveSbyte = 2, texto = "Manual" },
                new ItemCaixaCombinacao() { chaveSbyte = 1, texto = "Venda" },
                new ItemCaixaCombinacao() { chaveSbyte = 3, texto = "Rec.Conta" }
            };
        }
    }

    public class BandeiraCartaoNfeItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public BandeiraCartaoNfeItem()
        {
            // Literals such as 01 and 08 are plain decimal integers in C#, so the leading zero has
            // no effect. 08 and 09 are valid and equal 8 and 9. Keys run without gaps from 1 to
            // 27, then jump to 99 for OUTROS. Adding an entry between 27 and 99 keeps OUTROS last
            // only if it is inserted before that line.
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao() { chaveNumerica = 01, texto = "VISA"},
                new ItemCaixaCombinacao() { chaveNumerica = 02, texto = "MASTERCARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 03, texto = "AMERICANEXPRESS"},
                new ItemCaixaCombinacao() { chaveNumerica = 04, texto = "SOROCRED"},
                new ItemCaixaCombinacao() { chaveNumerica = 05, texto = "DINERSCLUB"},
                new ItemCaixaCombinacao() { chaveNumerica = 06, texto = "ELO"},
                new ItemCaixaCombinacao() { chaveNumerica = 07, texto = "HIPERCARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 08, texto = "AURA"},
                new ItemCaixaCombinacao() { chaveNumerica = 09, texto = "CABAL"},
                new ItemCaixaCombinacao() { chaveNumerica = 10, texto = "ALELO"},
                new ItemCaixaCombinacao() { chaveNumerica = 11, texto = "BANESCARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 12, texto = "CALCARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 13, texto = "CREDZ"},
                new ItemCaixaCombinacao() { chaveNumerica = 14, texto = "DISCOVER"},
                new ItemCaixaCombinacao() { chaveNumerica = 15, texto = "GOODCARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 16, texto = "GREENCARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 17, texto = "HIPER"},
                new ItemCaixaCombinacao() { chaveNumerica = 18, texto = "JCB"},
                new ItemCaixaCombinacao() { chaveNumerica = 19, texto = "MAIS"},
                new ItemCaixaCombinacao() { chaveNumerica = 20, texto = "MAXVAN"},
                new ItemCaixaCombinacao() { chaveNumerica = 21, texto = "POLICARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 22, texto = "REDECOMPRAS"},
                new ItemCaixaCombinacao() { chaveNumerica = 23, texto = "SODEXO"},
                new ItemCaixaCombinacao() { chaveNumerica = 24, texto = "VALECARD"},
                new ItemCaixaCombinacao() { chaveNumerica = 25, texto = "VEROCHEQUE"},
                new ItemCaixaCombinacao() { chaveNumerica = 26, texto = "VR"},
                new ItemCaixaCombinacao() { chaveNumerica = 27, texto = "TICKET"},
                new ItemCaixaCombinacao() { chaveNumerica = 99, texto = "OUTROS"}
            };
        }
    }

    /// <summary>
    /// This is the one list that gives key 0 its own entry ("Nenhum"). Keys run from 0 to 5 in
    /// order, so each item's index equals its key. For example, index 3 is "Telefone" with key 3.
    /// </summary>
    public class TipoChavePixItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public TipoChavePixItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao() { chaveSbyte = 0, texto = "Nenhum" },
                new ItemCaixaCombinacao() { chaveSbyte = 1, texto = "Cpf" },
                new ItemCaixaCombinacao() { chaveSbyte = 2, texto = "Cnpj" },
                new ItemCaixaCombinacao() { chaveSbyte = 3, texto = "Telefone" },
                new ItemCaixaCombinacao() { chaveSbyte = 4, texto = "Email" },
                new ItemCaixaCombinacao() { chaveSbyte = 5, texto = "Aleatória" }
            };
        }
    }
}
