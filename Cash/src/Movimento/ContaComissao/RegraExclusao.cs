/*
 * Registers, when constructed, a deletion check with GerenciadorExclusao for salespeople. The
 * check returns one message line for each commission entry linked to the salesperson. It returns
 * an empty string when the item is not a salesperson or has no linked entries.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaComissao
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_vendedor_representante))
                    return "";

                var cadastroVerificar = itemAVerificar as geral_vendedor_representante;

                var _contexto = new CashEntidades(Login.ConexaoStringCash);

                // The Aggregate starts from "" and appends one line per entry, giving the entry's
                // number and short date, so no matches yields the empty string.
                var _comissoesVinculados = (from p in _contexto.cash_conta_comissao
                                            where p.codi_vendedor_representante == cadastroVerificar.codi_vendedor_representante
                                            select p).ToList().Aggregate("", (current, lanctoVinculado) => current +
                                                                    "Este Vendedor/Representante está vinculado ao lançamento de Comissão de Vendedores nº " +
                                                                    lanctoVinculado.codi_conta_comissao.ToString() + " de " +
                                                                    lanctoVinculado.data_movimento.Value.ToShortDateString() + ".\n");

                return _comissoesVinculados;
            });
        }
    }
}
