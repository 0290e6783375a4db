using Titanium;
using Titanium.Controles;
using System.Data.Entity;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class EmitenteChequeItem
    {
        /// <summary>
        /// Lists cheque issuers in the order the database returns them.
        /// </summary>
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public EmitenteChequeItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            // The context here is created without a using block, so it is not disposed when
            // enumeration ends. The list is unordered and has no leading entry.
            var registro = new CashEntidades(Login.ConexaoStringCash).cash_cheque_proprio_emitente;
            foreach (var i in registro)
            {
                this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_cheque_proprio_emitente, texto = i.nome_emitente });
            }
        }
    }
}
