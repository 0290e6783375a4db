using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoEventosFolhaPagamentoItem
    {
        /// <summary>
        /// Event-kind keys "P" and "D" are the values stored in tipo_provento_desconto. The event
        /// lists treat only "P" as Provento.
        /// </summary>
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoEventosFolhaPagamentoItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "P", texto = "PROVENTO" },
                new ItemCaixaCombinacao {  chaveCaractere = "D", texto = "DESCONTO" }
            };

        }
    }
}
