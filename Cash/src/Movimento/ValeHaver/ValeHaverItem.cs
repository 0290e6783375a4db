namespace Cash.Movimento.ValeHaver
{
    /// <summary>
    /// One row of the vale-haver voucher and ticket reports (written: the row class was missing), with the fields
    /// GerenciadorValeHaver fills.
    /// </summary>
    public class ValeHaverItem
    {
        public string CodigoValeHaver { get; set; }
        public string DataHoraEmissao { get; set; }
        public string Historico { get; set; }
        public string Equivalencia { get; set; }
        public decimal Valor { get; set; }
        public string ValorPorExtenso { get; set; }
        public string NomeCliente { get; set; }
        public string CpfCnpjCliente { get; set; }
        public string RgInscEstCliente { get; set; }
        public string enderecoCliente { get; set; }
    }
}
