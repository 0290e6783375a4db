#region

using System.Windows;
using Cash.Properties;
using Titanium;
using Titanium.Controles;
using Titanium.Mensagens;

using System.Windows.Markup ;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using Cash.Cadastros.PlanoConta;
using System.Net.Mail;
using Cash.Cadastros.Usuarios;
using Cash.Externals.AnaliseFinanceira;
using static Cash.Financeiro.LancamentosParcelas.LancamentosParcelasCtoReceber;
using Cash.Financeiro.BancoCaixaExtratos;
using Window = System.Windows.Window;
using Titanium.PagarReceber;
using Titanium.Payments;
using MySql.Data.MySqlClient;
using System.Data.Entity.Infrastructure;

#endregion

namespace Cash.Movimento.RelatoriosGerenciais
{
}
