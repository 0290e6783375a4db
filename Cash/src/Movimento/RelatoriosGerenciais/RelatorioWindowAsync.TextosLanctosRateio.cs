/*
 * Adds to the report window two static text fields, shared by every instance, and a nested record
 * type for one apportionment entry.
 */
#region

using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Windows;
using MessageBox = System.Windows.MessageBox;
using Color = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;
using MySql.Data.MySqlClient;
using Titanium;
using System.Data.Entity.Infrastructure;

#endregion

namespace Cash.Movimento.RelatoriosGerenciais
{
    public partial class RelatorioWindowAsync : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so all windows share one value; it starts empty rather than null, so it can be
        /// appended to without a null check.
        /// </summary>
        public static string TextoFiltro = "";
        public static string TextoInconsistencia = "";

        /// <summary>
        ///     Representa o objeto de rateio em conta corrente para ramos não contábeis
        /// </summary>
        public class LanctosRateio
        {
            public Int32 codigoLancamento { get; set; }
            public Int16 codigoContaOperacional { get; set; }
            public DateTime dataMovimento { get; set; }
            /// <summary>
            /// Decimal keeps the apportioned amount exact in base ten, without binary
            /// floating-point rounding.
            /// </summary>
            public Decimal valorRateio { get; set; }
            public String historicoLancamento { get; set; }
        }
    }
}
