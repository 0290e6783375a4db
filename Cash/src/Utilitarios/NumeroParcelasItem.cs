using Titanium.Controles;
using System.Linq.Expressions;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class NumeroParcelasItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public NumeroParcelasItem()
        {
            // Builds instalment counts 1 to 12. The key and the text are the same number, so the
            // selected key is the count itself.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();

            for (short i = 1; i <= 12; ++i)
            {
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i, texto = i.ToString() });
            }
        }
    }
}
