/*
 * Provides fixed launch-type lists for combo boxes, keyed "0" to "3". One constructor gives the
 * full list of four. The other gives a debit or credit subset. Key "0", labelled as not entering
 * the cash book, is the last entry in every list.
 */
using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoLancamentoLCDPRItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoLancamentoLCDPRItem()
        {

            // The full list keeps keys in the order 1, 2, 3, 0, so "0" comes last rather than
            // first.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "1", texto = "Receita da Atividade Rural" },
                new ItemCaixaCombinacao { chaveCaractere = "2", texto = "Despesa de Custeios e Investimentos" } ,
                new ItemCaixaCombinacao {  chaveCaractere = "3", texto = "Receita Referente a Adiantamentos" } ,
                new ItemCaixaCombinacao {  chaveCaractere = "0", texto = "Nenhuma(NÃO ENTRA no Livro Caixa)" }
            };
        }
        /// <summary>
        /// Only exactly "D" gives the debit list, keys "2" and "0". Any other value, including "C",
        /// null or lowercase "d", falls to the else branch and gives the credit list, keys "1", "3"
        /// and "0".
        /// </summary>
        public TipoLancamentoLCDPRItem( string debitoOuCredito)
        {
            if (debitoOuCredito == "D")
            {
                this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
                {
              new ItemCaixaCombinacao { chaveCaractere = "2", texto = "Despesa de Custeios de Inventimentos" } ,
                new ItemCaixaCombinacao {  chaveCaractere = "0", texto = "Nenhuma(NÃO ENTRA no Livro Caixa)" }
                };
            }
            else
            {
                // Each branch assigns ListaItens, so the property is never null after this
                // constructor.
                this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
                {
                    new ItemCaixaCombinacao { chaveCaractere = "1", texto = "Receita da Atividade Rural" },
                new ItemCaixaCombinacao {  chaveCaractere = "3", texto = "Receita Referente a Adiantamentos" } ,
                new ItemCaixaCombinacao {  chaveCaractere = "0", texto = "Nenhuma(NÃO ENTRA no Livro Caixa)" }
                };
            }

        }
    }
}
