/*
 * Plain data record for one sold item line: product code and name, quantity sold and net value,
 * tagged with a movement number.
 */
namespace Cash.Movimento.CaixaDiario.Relatorios
{
    public class TicketVendaItem
    {
        public string BalcaoOuDelivery { get; set; }
        public string NumeroMovimento { get; set; }

        public int CodigoProduto { get; set; }
        public string NomeProduto { get; set; }
        public decimal QuantidadeItemVendido { get; set; }
        public decimal ValorLiquido { get; set; }
    }
}
