using Titanium.Controles;

namespace Cash.Movimento.CaixaDiario
{
    public partial class GridDetalheCaixaDiario : IDetalheGrid
    {
    }
}
