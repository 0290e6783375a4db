#region

using System.Windows;
using Titanium;
using Titanium.Controles;

using System.Windows.Markup ;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.Net.Mail;
using Window = System.Windows.Window;
using MySql.Data.MySqlClient;
using System.Data.Entity.Infrastructure;

#endregion

namespace Cash.Movimento.RelatoriosGerenciais
{
}
