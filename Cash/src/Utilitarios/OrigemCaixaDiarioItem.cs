/*
 * Supplies fixed lists of cash-journal entry origins for a combo box, each keyed by a numeric code
 * with a Portuguese label; nothing is read from the database. The parameterless constructor
 * returns the full catalogue. The other returns only the origins offered for an entry ("E") or
 * exit ("S") movement. A given origin carries the same key in every list. Key 19 is labelled
 * "Baixa de Vale Haver" in the full catalogue but "Vale Haver - Venda" in the entry list.
 */
using Titanium.Controles;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class OrigemCaixaDiarioItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public OrigemCaixaDiarioItem()
        {
            // The full list has 22 entries. Key 21 is absent, and key 23 sits between 9 and 10, so
            // list order is not key order. Keys 20 and 22 appear only here, in neither movement
            // list.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveNumerica = 1, texto = "Troco/Abertura de Caixa" },
                new ItemCaixaCombinacao { chaveNumerica = 2, texto = "Sangria de Caixa" },
                new ItemCaixaCombinacao { chaveNumerica = 3, texto = "Pagamento SEM PROVISÃO" },
                new ItemCaixaCombinacao { chaveNumerica = 4, texto = "Venda" },
                new ItemCaixaCombinacao { chaveNumerica = 5, texto = "Troco de Venda" },
                new ItemCaixaCombinacao { chaveNumerica = 6, texto = "Devolução de Venda" },
                new ItemCaixaCombinacao { chaveNumerica = 7, texto = "Diferença de Troca" },
                new ItemCaixaCombinacao { chaveNumerica = 8, texto = "Recebimento Parcial de Conta" },
                new ItemCaixaCombinacao { chaveNumerica = 9, texto = "Recebimento Total de Conta" },
                new ItemCaixaCombinacao { chaveNumerica = 23, texto = "Outras Entradas/Lcto.Manual" },
                new ItemCaixaCombinacao {  chaveNumerica = 10, texto = "Troco de Recebto.de Conta" },
                new ItemCaixaCombinacao {  chaveNumerica = 11, texto = "Pagamento Parcial de Conta" },
                new ItemCaixaCombinacao {  chaveNumerica = 12, texto = "Pagamento Total de Conta " },
                new ItemCaixaCombinacao {  chaveNumerica = 13, texto = "Transferência Financeira" },
                new ItemCaixaCombinacao {  chaveNumerica = 14, texto = "Estorno de Lançto do Caixa" },
                new ItemCaixaCombinacao { chaveNumerica = 15, texto = "Suprimento de Caixa" },
                new ItemCaixaCombinacao { chaveNumerica = 16, texto = "Crédito de Cliente" },
                new ItemCaixaCombinacao { chaveNumerica = 17, texto = "Redução/Baixa Créd.de Cliente" },
                new ItemCaixaCombinacao {  chaveNumerica = 18, texto = "Baixa de Cheque Recebido" },
                new ItemCaixaCombinacao {  chaveNumerica = 19, texto = "Baixa de Vale Haver" } ,
                new ItemCaixaCombinacao {  chaveNumerica = 20, texto = "Emissão de Vale Haver" } ,
                new ItemCaixaCombinacao { chaveNumerica = 22, texto = "Baixa Manual de Vale Haver" }
            };

        }
        /// <summary>
        /// Construtor com o filtro para preenchimento do combobox
        /// </summary>
        public OrigemCaixaDiarioItem(string tipoMovimento)
        {
            // The list starts empty. Any value other than exactly "E" or "S", including null or
            // lowercase letters, leaves it empty, because the comparison is ordinal and
            // case-sensitive.
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            // Entry movements get 12 origins: keys 1, 4, 7, 8, 9, 13, 14, 15, 16, 18, 19 and 23,
            // in that order.
            if (tipoMovimento == "E")
            {

                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 1, texto = "Troco/Abertura de Caixa" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 4, texto = "Venda" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 7, texto = "Diferença de Troca" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 8, texto = "Recebimento Parcial de Conta" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 9, texto = "Recebimento Total de Conta" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 13, texto = "Transferência Financeira" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 14, texto = "Estorno de Lançto do Caixa" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 15, texto = "Suprimento de Caixa" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 16, texto = "Crédito de Cliente" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 18, texto = "Baixa de Cheque Recebido" });
                // The same key 19 carries a different label here than in the full catalogue.
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 19, texto = "Vale Haver - Venda" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 23, texto = "Outras Entradas/Lcto.Manual" });
            }
            // This check is independent of the one above, but both cannot match the same string,
            // so at most one block runs. Exit movements get 11 origins. Keys 7, 13 and 14 appear
            // in both the entry and exit lists.
            if (tipoMovimento == "S")
            {
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 2, texto = "Sangria de Caixa" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 3, texto = "Pagamento SEM PROVISÃO" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 5, texto = "Troco de Venda" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 6, texto = "Devolução de Venda" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 7, texto = "Diferença de Troca" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 10, texto = "Troco de Recebto.de Conta" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 11, texto = "Pagamento Parcial de Conta" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 12, texto = "Pagamento Total de Conta " });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 13, texto = "Transferência Financeira" });
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 14, texto = "Estorno de Lançto do Caixa" });
                // Key 17 closes the exit list. Credit origin 16 appears only in the entry list.
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 17, texto = "Redução/Baixa Créd.de Cliente" });
            }
        }
    }
}
