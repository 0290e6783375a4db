namespace Cash.Movimento.RelatoriosGerenciais
{
    /// <summary>
    /// An account and the value summed for it, as the cash-flow reports group the allocations.
    /// </summary>
    public class Par<TConta, TValor>
    {
        public TConta Conta { get; set; }
        public TValor Valor { get; set; }

        public Par(TConta conta, TValor valor)
        {
            Conta = conta;
            Valor = valor;
        }
    }
}
