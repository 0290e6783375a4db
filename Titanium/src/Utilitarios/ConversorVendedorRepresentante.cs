using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Letra da tipo do vendedor/representante (geral_vendedor_representante.tipo_vendedor_representante) e o seu nome em TipoVendedorRepresentanteItem.
    /// </summary>
    public class ConversorVendedorRepresentante : ConversorItemCaractere
    {
        protected override List<Controles.ItemCaixaCombinacao> ListaItens => new TipoVendedorRepresentanteItem().ListaItens;
    }
}
