/*
 * Names where an issued vale haver came from, coded 1 through 8, with no zero member.
 */
namespace Cash.Utilitarios
{
    public enum OrigemValeHaverEmitidoEnum
    {
        TrocoDeVenda =1,
        CreditoBancoCaixa =2,
        TrocoRecebimentoConta =3,
        ChequeRecebido =4,
        EntradaDinheiroCaixaDiario = 5,
        CartaoDebito=6,
        CartaoCredito=7,
        RequisicaoCrediario = 8
    }
}
