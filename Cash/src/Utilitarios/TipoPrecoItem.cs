using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoPrecoItem
    {
        /// <summary>
        /// These fixed price tiers map keys 1 to 3 to the labels "PREÇO 1" to "PREÇO 3". Callers
        /// and stored values depend on these numbers, not on the order of the list.
        /// </summary>
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoPrecoItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveNumerica = 1, texto = "PREÇO 1" },
                new ItemCaixaCombinacao {  chaveNumerica = 2, texto = "PREÇO 2" },
                new ItemCaixaCombinacao {  chaveNumerica = 3, texto = "PREÇO 3" }
            };

        }
    }
}
