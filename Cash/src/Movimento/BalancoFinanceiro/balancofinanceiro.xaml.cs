using MySql.Data.MySqlClient;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;

namespace Cash.Movimento.BalancoFinanceiro
{
    public partial class GridDetalheBalancoFinanceiro : UserControl
    {
    }
}
