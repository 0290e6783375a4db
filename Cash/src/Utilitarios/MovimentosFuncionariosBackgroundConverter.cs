namespace Cash.Utilitarios
{
    /// <summary>
    /// Cor do valor nas listas da folha (mensal, 13º, adiantamentos) pelo tipo do evento: "D" (desconto) em vermelho,
    /// "P" (provento) em azul, como ConversorTipoDebitoCreditoCor.
    /// </summary>
    public class MovimentosFuncionariosBackgroundConverter : ConversorTipoDebitoCreditoCor
    {
    }
}
