/*
 * Builds the payee types for accounts payable. It always holds supplier "R" and employee "U", and
 * adds seller or representative "V" only when the system name or a company parameter allows it.
 */
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class TipoFavorecidoContaPagarItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public TipoFavorecidoContaPagarItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "R", texto = "FORNECEDOR" },
                new ItemCaixaCombinacao {  chaveCaractere = "U", texto = "FUNCIONÁRIO" }
            };
 
                // "V" is appended last when Login.NomeSistema equals the literal in the check, or
                // when the company's USA_VENDEDOR_MODULO_COMPRAS parameter is "S". The ||
                // short-circuits, so the parameter is not read when the name matches. Otherwise
                // Login.EmpresaRegistrada must be set for the lookup.
                if (Login.NomeSistema == "Farm-S" || GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.USA_VENDEDOR_MODULO_COMPRAS) == "S")
            this.ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "V", texto = "VENDEDOR/REP" });

        }

    }
}
