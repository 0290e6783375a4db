/*
 * Declares one public string field on the partial class Dados.
 */
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using MySql.Data.MySqlClient;

namespace Titanium
{
    public partial class Dados
    {
        /// <summary>
        /// Holds null until some code assigns it.
        /// </summary>
        public string TabelaAtual;
    }
}
