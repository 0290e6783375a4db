namespace Cash.Movimento.CartaoPrePago
{
    using System.Linq;
    using Titanium;
    using Titanium.Utilitarios;

    /// <summary>
    /// Contém as regras de exclusão para relacionamentos que dependem do cartão pré-pago.
    /// </summary>
    public class RegraExclusao : RegraExclusaoCreator
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="RegraExclusao"/>.
        /// </summary>
        public RegraExclusao()
        {
            // REGRA PARA VERIFICAR SE O RELACIONAMENTO TEM CARTÃO PRÉ-PAGO, NESTE CASO NÃO DEVE SER EXCLUIDO.
            CashEntidades contexto = new CashEntidades(Login.ConexaoStringCash);
            // The rule is registered on every construction and keeps this context alive for all
            // later checks.
            GerenciadorExclusao.RegrasExclusao.Add(delegate(object itemAVerificar)
            {
                // Verifica se o objeto é do mesmo tipo que está será validado.
                if (!(itemAVerificar is geral_relacionamento))
                {
                    // Items of other types return an empty string, which adds no dependency for
                    // them.
                    return string.Empty;
                }

                geral_relacionamento itemExitstente = itemAVerificar as geral_relacionamento;

                // Monta a lista de depedencias.
                string retorno = string.Empty;
                var listaCartao = from p in contexto.cash_cartao_prepago
                                  where p.codi_relacionamento == itemExitstente.codi_relacionamento
                                  select p;

                foreach (var d in listaCartao)
                {
                    if (retorno == string.Empty)
                    {
                        retorno += "Relacionamento utilizado no Cartão Pré-Pago:";
                    }

                    // Each entry found adds a line with its code and date; a non-empty result
                    // lists why the customer cannot be deleted.
                    retorno += "Movimento " + d.codi_cartao_prepago.ToString() + " de " + d.data_movimento.ToString() + "\n";
                }

                return retorno;
            });
        }
    }
}
