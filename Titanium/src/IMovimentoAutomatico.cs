/*
 * Declares one contract: run a movement and return a string.
 */
namespace Titanium
{
	public interface IMovimentoAutomatico
    {
        string ExecutaMovimento();
	}
}
