/*
 * Adds, each time it is constructed, a rule to GerenciadorExclusao.RegrasExclusao that objects to
 * deleting an asset category still used by a vehicle, machine or asset record. The rule returns an
 * empty string for any other type of item, meaning no objection. For a category in use it returns
 * the prefix followed by each matching description and ", ", for example "…: Trator,
 * Colheitadeira, ". Each check queries through a fresh context.
 */
using System.Linq;
using Titanium.Cadastro.VeiculosMaquinasImoveis;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VeiculosMaquinasImobilizado
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
                {
                    if (!(itemAVerificar is geral_categoria_imobilizado))
                        return "";
                    var categoriaVerificar = itemAVerificar as geral_categoria_imobilizado;

                    var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

                    var msg = "";
                    foreach (var veiculo in contexto.geral_veiculo_maquina.Where(p => p.codi_categoria_imobilizado == categoriaVerificar.codi_categoria_imobilizado))
                    {
                        if (string.IsNullOrEmpty(msg))
                            msg = "Categoria usada no Cadastro do Veículo/Máquina/Imobilizado: ";
                        msg += veiculo.desc_veiculo_maquina + ", ";
                    }
                    return msg;
                });
        }
    }
}
