/*
 * Holds one row of report data as public auto-properties: grouping keys, product and client codes,
 * issue and due dates, a document reference, and value, quantity and unit-price figures. It has no
 * behaviour, so whatever fills or reads the properties must handle any grouping, ordering or
 * totals. The empty partial window class declared above it adds no members here.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Titanium;
using ExportOptions = CrystalDecisions.Shared.ExportOptions;
using CrystalDecisions.ReportSource;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Drawing.Printing;
using System.Timers;
using WpfAnimatedGif;

namespace Cash.Movimento.RelatoriosGerenciais
{
    public partial class RelatorioWindowAsync : Window, INotifyPropertyChanged
    {
    }

    public class BDRItem
    {
        public string balancoDre { get; set; }

        public string ativoPassivo { get; set; }

        /// <summary>
        /// grupo, subGrupo and item are short, so each holds only values from -32768 to 32767.
        /// </summary>
        public short grupo { get; set; }

        public short subGrupo { get; set; }

        public int codigoProduto { get; set; }

        public int codigoCliente { get; set; }

        public short item { get; set; }

        public string titulo { get; set; }

        public string descricaoItem { get; set; }

        public DateTime emissao { get; set; }

        public DateTime vencimento { get; set; }

        public string documento { get; set; }

        /// <summary>
        /// valor, quantidade and precoUnitario use decimal, so amounts are stored exactly in base
        /// ten and avoid binary floating-point rounding.
        /// </summary>
        public decimal valor { get; set; }

        public decimal quantidade { get; set; }

        public string unidadeMedida { get; set; }

        public decimal precoUnitario { get; set; }
    }
}
