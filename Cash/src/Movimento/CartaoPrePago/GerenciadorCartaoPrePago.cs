/*
 * Builds and saves a reversal for a prepaid card entry. The new entry copies the customer,
 * document and amount, flips the type between D and C, is dated now, and points back to the
 * original through codi_cartao_prepago_estornado. Its history is the prefixed original history,
 * cut to 150 characters.
 */
namespace Cash.Movimento.CartaoPrePago
{
    using System;
    using Titanium;
    using Titanium.Utilitarios;

    /// <summary>
    /// Gera estorno do cartão pré-pago.
    /// </summary>
    public class GerenciadorCartaoPrePago
    {
        public static bool GeraEstorno(CashEntidades contexto, cash_cartao_prepago lancamentoEstornado)
        {
            // Cria o lançamento estornado na conta atual.
            string historico = "ESTORNO LANCTO " + lancamentoEstornado.codi_cartao_prepago.ToString() + ": " + lancamentoEstornado.hist_movimento;
            var novoLancamento = new cash_cartao_prepago
            {
                codi_relacionamento = lancamentoEstornado.codi_relacionamento,
                data_movimento = DateTime.Now,
                nume_documento = lancamentoEstornado.nume_documento,
                tipo_movimento = lancamentoEstornado.tipo_movimento == "D" ? "C" : "D",
                hist_movimento = TrataString.Trunca(historico, 150),
                valo_movimento = lancamentoEstornado.valo_movimento,
                codi_cartao_prepago_estornado = lancamentoEstornado.codi_cartao_prepago,
            };

            try
            {
                // The new entry's key is read only after SaveChanges, so the back link on the
                // original is set after saving. Keeping it depends on a later save by the caller.
                contexto.cash_cartao_prepago.AddObject(novoLancamento);
                contexto.SaveChanges();

                // Estorna o lancamento.
                lancamentoEstornado.codi_cartao_prepago_estorno = novoLancamento.codi_cartao_prepago;
            }
            catch (Exception)
            {
                // Any exception while adding or saving becomes false, and the original's back link
                // is then not set.
                return false;
            }

            return true;
        }
    }
}
