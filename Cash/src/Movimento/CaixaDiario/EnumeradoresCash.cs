namespace Cash.Movimento.CaixaDiario
{
    /// <summary>
    /// The cash-book origins as ListaCaixaDiario's balance footer names them (an origin list of another version). Where this
    /// program has the same origin, the member holds its code in OrigemLancamentoCaixaDiarioEnum; the others are origins this
    /// program never writes, so they hold codes no entry carries.
    /// </summary>
    public static class EnumeradoresCash
    {
        public enum OrigemCaixaDiario
        {
            TrocoAberturaCaixa = (int)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoAbertura,
            NotaNaoProvisionada = (int)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.PagtoSemProvisao,
            RecebtoVenda = (int)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Venda,
            ConcorrentePosto = -1,
            ByPass = -2,
            PagtoNFPagar = -3,
            SaidaFolhaPagamento = -4
        }
    }
}
