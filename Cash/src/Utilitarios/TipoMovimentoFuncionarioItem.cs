/*
 * Provides a fixed list of four employee movement types for a combo box, keyed by letter: "P"
 * payment, "Q" its reversal, "D" discount and "E" its reversal. No data is read.
 */
using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoMovimentoFuncionarioItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoMovimentoFuncionarioItem()
        {
            // Each reversal follows the movement it undoes, and the keys are one-character strings
            // in chaveCaractere.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "P", texto = "PAGAMENTO" },
                new ItemCaixaCombinacao {  chaveCaractere = "Q", texto = "ESTORNO DE PAGAMENTO" },
                new ItemCaixaCombinacao {  chaveCaractere = "D", texto = "DESCONTO" },
                new ItemCaixaCombinacao { chaveCaractere = "E", texto = "ESTORNO DE DESCONTO" }
            };

        }
    }
}
