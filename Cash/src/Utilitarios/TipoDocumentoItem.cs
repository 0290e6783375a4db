/*
 * Provides a fixed list of six document types for a combo box, keyed "1" to "6" and labelled from
 * "Nota Fiscal" to "Outros"; no data is read.
 */
using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoDocumentoItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoDocumentoItem()
        {
            // The keys are one-character strings held in chaveCaractere rather than numbers in
            // chaveNumerica. A selection therefore yields the text "1" to "6", and the list order
            // matches the key order.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao{ chaveCaractere="1",texto = "Nota Fiscal" },
                new ItemCaixaCombinacao{ chaveCaractere="2",texto = "Fatura" },
                new ItemCaixaCombinacao{ chaveCaractere="3",texto = "Recibo" },
                new ItemCaixaCombinacao{ chaveCaractere="4",texto = "Contrato" },
                new ItemCaixaCombinacao{ chaveCaractere="5",texto = "Folha de Pagamento" },
                new ItemCaixaCombinacao{ chaveCaractere="6",texto = "Outros" }
            };

        }

    }
}
