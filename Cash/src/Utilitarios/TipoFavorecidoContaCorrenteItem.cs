/*
 * Provides a fixed list of five current-account payee types for a combo box, keyed by one letter
 * each; nothing is read from the database.
 */
using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoFavorecidoContaCorrenteItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoFavorecidoContaCorrenteItem()
        {
            // The order N, R, U, A, T is not alphabetical. "U" means employee here, as in
            // TipoFavorecidoContaPagarItem, while "R" means relationship here but supplier there.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "N", texto = "Não Cadastrado" },
                new ItemCaixaCombinacao {  chaveCaractere = "R", texto = "Relacionamento" },
                new ItemCaixaCombinacao {  chaveCaractere = "U", texto = "Funcionário" },
                new ItemCaixaCombinacao { chaveCaractere = "A", texto = "Ajustes" },
                new ItemCaixaCombinacao { chaveCaractere = "T", texto = "Transferência entre Contas" }
            };

        }

    }
}
