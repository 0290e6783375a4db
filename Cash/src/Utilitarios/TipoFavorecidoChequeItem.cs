/*
 * Provides a fixed list of four cheque payee types for a combo box, keyed by one letter each: "A"
 * for a name typed in by hand, "F", "L" and "P". No data is read.
 */
using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoFavorecidoChequeItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoFavorecidoChequeItem()
        {
            // Keys are one-character strings in chaveCaractere. Only "A" asks for a typed name in
            // its label, and list order is the order in which the types are shown.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "A", texto = "Avulso (Inserir Nome)" },
                new ItemCaixaCombinacao {  chaveCaractere = "F", texto = "Fornecedor" },
                new ItemCaixaCombinacao {  chaveCaractere = "L", texto = "Locador" },
                new ItemCaixaCombinacao { chaveCaractere = "P", texto = "Ao Portador" }
            };

        }

    }
}
