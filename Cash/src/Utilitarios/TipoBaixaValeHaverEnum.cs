/*
 * Names how a vale haver is settled, coded 1 through 3.
 */
namespace Cash.Utilitarios
{
    public enum TipoBaixaValeHaverEnum
    {
        RecebimentoVenda =1,
        Manual=2,
        RecebimentoConta=3
    }
}
