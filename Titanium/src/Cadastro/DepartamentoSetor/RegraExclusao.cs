/*
 * Registers one rule with GerenciadorExclusao when constructed. The rule is asked about items
 * being deleted. For a cost center, it queries departments linked to that code through a new
 * context and names each one in the message. Any other item, or a cost center with no linked
 * department, yields "", which means no block.
 */
using System;
using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.DepartamentoSetor
{
   public class RegraExclusao : RegraExclusaoCreator
   {
      public RegraExclusao()
      {
         GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
         {
            // Items that are not cost centers are not this rule's concern, so it returns "" at
            // once.
            if (!(itemAVerificar is cash_centro_custo)) return "";
            var centroDeCustos = itemAVerificar as cash_centro_custo;

            var mensagemBloqueio = "";

            foreach (var item in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_departamento_setor.Where(p => p.codi_centro_custo == centroDeCustos.codi_centro_custo))
            {
               mensagemBloqueio += "Centro de Custos vinculado ao Departamento/Setor de Funcionários " +
                                          item.nome_departamento_setor;
            }

            return mensagemBloqueio;
         });
      }
   }
}
