/*
 * Builds a cash-flow report for one vehicle or machine over a date range, optionally limited to
 * one safra, as a list of pipe-separated LinhaRelatorio lines. ColecaoDFCPorMaquina loads
 * current-account and daily-cash postings and their allocations to that machine, leaving out
 * postings whose two reversal codes are not 0. It caps each allocation at its posting's amount,
 * sums the allocations per operational account, and adds each sum to the account's parent groups
 * at levels 3, 2 and 1. It then writes an ENTRADAS section for first-level group 1 and a SAÍDAS
 * section for group 2, listing the postings of each leaf account when the analytic option is on. A
 * result line follows, plus per-hectare and per-sack figures when a specific safra is chosen. As a
 * side effect it sets the window's TextoFiltro.
 */
using System; 
using System.Collections.Generic; 
using System.Windows; 
using System.Windows.Controls; 
using System.Linq; 
using System.Windows.Input;
using Titanium.Utilitarios;
using Titanium.Controles;
using Titanium;
using System.Data.Odbc;
using Microsoft.Win32;
using Titanium.Cadastro.ContaOperacional;
using System.Windows.Threading;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Cash.Movimento.RelatoriosGerenciais
{
    public partial class RelatorioWindowAsync : Window
    {
        /// <summary>
        /// Returns the report lines in display order. A codigoSafra of 0 matches every safra.
        /// diaInicial and diaFinal are both inclusive bounds on data_movimento.
        /// </summary>
        private IEnumerable<LinhaRelatorio> ColecaoDFCPorMaquina(short codigoSafra, Int16 codigoMaquina, DateTime diaInicial, DateTime diaFinal, bool relatorioAnalitico)
        {            
            var colecaoResposta = new List<LinhaRelatorio>();
            List<cash_conta_corrente_rateio> _cash_conta_corrente_rateioConsulta;
            // Date text for the filter header, in the form "DE dd/MM/yyyy  ATÉ dd/MM/yyyy"; the
            // two concatenated pieces leave a double space before ATÉ.
            string retorno = "";
            retorno = "DE " + diaInicial.ToString("dd/MM/yyyy") + " ";
            retorno += " ATÉ " + diaFinal.ToString("dd/MM/yyyy");

            // Gathers allocations from both sources as new cash_conta_corrente_rateio objects that
            // carry only the account and the capped value, so daily-cash and current-account
            // amounts are summed together.
            List<cash_conta_corrente_rateio> contaCorrenteRateioConsulta = new List<cash_conta_corrente_rateio>();
            geral_veiculo_maquina _Veiculo_Maquina;
            // All the work stays inside this context, because the analytic lines read related
            // records such as allocations, cash control and bank account through entities loaded
            // by these queries.
            using (var con = new CashEntidades(Login.ConexaoStringCash))
            {             
                //- Filtro
                _Veiculo_Maquina = con.geral_veiculo_maquina.FirstOrDefault(p => p.codi_veiculo_maquina == codigoMaquina);                    
                // TextoFiltro is a member of the window and becomes the report's filter header.
                // The machine code must match a geral_veiculo_maquina row, because its description
                // and codi_patrimonio are read from the lookup result.
                TextoFiltro = "VEÍCULO/MÁQUINA: " + codigoMaquina + ". " + _Veiculo_Maquina.desc_veiculo_maquina + " " + _Veiculo_Maquina.codi_patrimonio + "\n";
                TextoFiltro += " Pagamento: " + retorno + "\n";

                // A longer command timeout, 480 seconds, for the four queries below, which filter
                // through related allocation rows.
                con.CommandTimeout = 480;

                //- Conta Corrente
                var _consultaContaCorrente = 
                    from p in con.cash_conta_corrente
                    where p.data_movimento >= diaInicial && p.data_movimento <= diaFinal 
                    && p.codi_conta_corrente_estornado == 0 && p.codi_conta_corrente_estorno == 0
                    && p.cash_conta_corrente_rateio.Any(q => q.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || q.codi_safra == codigoSafra))
                    select p;

                // Current-account postings in the range whose two reversal codes are 0 and that
                // have at least one allocation to this machine, and to this safra when one is
                // given. These are used only by the analytic listings.
                var _cash_conta_correnteConsulta = _consultaContaCorrente.ToList();
                
                //- Conta Corrente                
                var _consultaContaCorrenteRateio =
                    from p in con.cash_conta_corrente_rateio
                    where 
                    p.cash_conta_corrente != null &&
                    p.codi_veiculo_maquina == codigoMaquina
                    && p.cash_conta_corrente.codi_conta_corrente_estornado == 0 && p.cash_conta_corrente.codi_conta_corrente_estorno == 0
                    && (codigoSafra == 0 || p.codi_safra == codigoSafra)
                    && p.cash_conta_corrente.data_movimento >= diaInicial && p.cash_conta_corrente.data_movimento <= diaFinal
                    select p;
                // The allocation rows themselves, filtered through their posting. These rows feed
                // the per-account totals, so an allocation to another machine on the same posting
                // is not counted.
                _cash_conta_corrente_rateioConsulta = _consultaContaCorrenteRateio.ToList();

                //- Caixa Diario
                var _consultaCaixaDiario = from p in con.cash_caixa_diario where p.data_movimento >= diaInicial && p.data_movimento <= diaFinal && p.codi_caixa_diario_estornado == 0 && p.codi_caixa_diario_estorno == 0 && p.cash_caixa_diario_rateio.Any(q => q.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || q.codi_safra == codigoSafra)) select p;
                // Daily-cash postings, chosen by the same rules as the current-account postings
                // and likewise used only by the analytic listings.
                var _cash_caixa_diarioConsulta = _consultaCaixaDiario.ToList();

                //- Caixa Diario Rateio
                var _consultaCaixaDiarioRateio =
                    from p in con.cash_caixa_diario_rateio
                    where
                    p.cash_caixa_diario != null &&
                    p.codi_veiculo_maquina == codigoMaquina
                    && p.cash_caixa_diario.codi_caixa_diario_estornado == 0 && p.cash_caixa_diario.codi_caixa_diario_estorno == 0
                    && (codigoSafra == 0 || p.codi_safra == codigoSafra)
                    && p.cash_caixa_diario.data_movimento >= diaInicial && p.cash_caixa_diario.data_movimento <= diaFinal
                    select p;
                // Daily-cash allocation rows for this machine and safra, which feed the totals
                // together with the current-account allocations.
                var _cash_caixa_diarioRateioConsulta = _consultaCaixaDiarioRateio.ToList();

                // Limita os valores Rateios Utilizados no CCorrente ou Caixa ao valor do lançamento, só neste relatório
                foreach (cash_conta_corrente_rateio _cash_conta_corrente_rateio in _cash_conta_corrente_rateioConsulta)
                {
                    cash_conta_corrente_rateio _cash_conta_corrente_rateio_pai = new cash_conta_corrente_rateio();
                    _cash_conta_corrente_rateio_pai.cash_conta_operacional = _cash_conta_corrente_rateio.cash_conta_operacional;
                    // Clamps each allocation to its posting's own amount in this report only;
                    // nothing is saved, so an allocation of 150 on a posting of 100 is reported as
                    // 100 and stays 150.
                    if (_cash_conta_corrente_rateio.valo_rateio > _cash_conta_corrente_rateio.cash_conta_corrente.valo_movimento)
                    {
                        // The cap is written onto the loaded allocation. Reading that allocation
                        // again from this context, as the analytic lines do through each posting,
                        // therefore gives the capped amount.
                        _cash_conta_corrente_rateio.valo_rateio = _cash_conta_corrente_rateio.cash_conta_corrente.valo_movimento;
                    }
                    _cash_conta_corrente_rateio_pai.valo_rateio = _cash_conta_corrente_rateio.valo_rateio;
                    contaCorrenteRateioConsulta.Add(_cash_conta_corrente_rateio_pai);
                }

                foreach (cash_caixa_diario_rateio _caixa_diario_rateio in _cash_caixa_diarioRateioConsulta)
                {
                    cash_conta_corrente_rateio _cash_conta_corrente_rateio_pai = new cash_conta_corrente_rateio();
                    _cash_conta_corrente_rateio_pai.cash_conta_operacional = _caixa_diario_rateio.cash_conta_operacional;
                    // The same cap applies to daily-cash allocations, each measured against the
                    // valo_movimento of its own daily-cash posting.
                    if (_caixa_diario_rateio.valo_rateio > _caixa_diario_rateio.cash_caixa_diario.valo_movimento)
                    {
                        _caixa_diario_rateio.valo_rateio = _caixa_diario_rateio.cash_caixa_diario.valo_movimento;
                    }
                    _cash_conta_corrente_rateio_pai.valo_rateio = _caixa_diario_rateio.valo_rateio;
                    contaCorrenteRateioConsulta.Add(_cash_conta_corrente_rateio_pai);
                }

                // Sums the capped values per account object, keeping the accounts in order of
                // first appearance. Sum reads valo_rateio.Value, so an allocation with no value
                // throws InvalidOperationException. Example: allocations of 100 and 40 to one
                // account give a single pair holding 140.
                var colecaoSaida = contaCorrenteRateioConsulta.GroupBy(p => p.cash_conta_operacional).Select(y => new Par<cash_conta_operacional, decimal>(y.Key, y.Sum(n => n.valo_rateio.Value))).ToList();

                GerenciadorContaOperacional _GerenciadorContaOperacional = new GerenciadorContaOperacional();
                // Parallel lists: _listaValores[i] is the running total for _listaContas[i].
                // Entries are found with == and IndexOf and then increased in place.
                var _listaContas = new List<cash_conta_operacional>();
                var _listaValores = new List<decimal>();
                foreach (var registro in colecaoSaida)
                {
                    // An allocation with no account is left out of every total, including those of
                    // the parent groups.
                    if (registro.Conta == null) continue;
                    // An account already in the list was added as the parent of an earlier
                    // account, so its own value goes to the slot it already has.
                    if (_listaContas.Any(p => p == registro.Conta))
                        _listaValores[_listaContas.IndexOf(registro.Conta)] = _listaValores[_listaContas.IndexOf(registro.Conta)] + registro.Valor;
                    else
                    {
                        _listaContas.Add(registro.Conta);
                        _listaValores.Add(registro.Valor);
                    }
                    // The account is reloaded from Titanium.Login.ContextoTitanium, a separate
                    // context, and ObterPai receives that copy. The parents it returns are then
                    // matched back into con by code.
                    var _cash_conta_operacional = Titanium.Login.ContextoTitanium.cash_conta_operacional.First(p => p.codi_conta_operacional == registro.Conta.codi_conta_operacional);
                    // Adds the account's value to its ancestors at levels 3, 2 and 1, in that
                    // order. Example: a leaf with 100 whose parents are groups A, B and C adds 100
                    // to each of them, creating an entry for any group not yet in the list.
                    short _nivel = 3;
                    while (_nivel > 0)
                    {
                        var contaPai = _GerenciadorContaOperacional.ObterPai(_cash_conta_operacional, _nivel);
                        // The parent is fetched from con so that it can match, with ==, the
                        // accounts already in the list. The name and nume_nivel_quarto from
                        // ObterPai's result are then copied onto that object for display.
                        var pai = con.cash_conta_operacional.First(p => p.codi_conta_operacional == contaPai.codi_conta_operacional);
                        pai.nome_conta_operacional = contaPai.nome_conta_operacional;
                        pai.nume_nivel_quarto = contaPai.nume_nivel_quarto;
                        if (_listaContas.Any(p => p == pai))
                        {
                            // A group account with its own allocations is its own parent at its
                            // level, and already holds its value.
                            if (pai != registro.Conta) _listaValores[_listaContas.IndexOf(pai)] = _listaValores[_listaContas.IndexOf(pai)] + registro.Valor;
                        }
                        else
                        {
                            _listaContas.Add(pai);
                            _listaValores.Add(registro.Valor);
                        }
                        _nivel--;
                    }
                }

                // Dictionary keyed by account. Add throws on a repeated key, but the
                // add-or-increase steps above keep each account in the list only once.
                var _contas = new Dictionary<cash_conta_operacional, decimal>();
                for (var j = 0; j < _listaContas.Count; j++)
                {
                    _contas.Add(_listaContas[j], _listaValores[j]);
                }

                decimal totalEntrada = 0;
                // The section total is the value of the first-level group itself
                // (nume_nivel_primeiro 1, nume_nivel_segundo null or zero), which already holds
                // all rolled-up children. When no such key exists, FirstOrDefault returns a pair
                // with a null Key and the total stays 0.
                if (_contas.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 1 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Key != null)
                {
                    totalEntrada = _contas.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 1 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Value;
                }

                // Columns are separated by |, and the trailing @ tokens are passed on as written.
                // The amount pattern always shows at least 0.00 and uses the current culture's
                // separators.
                colecaoResposta.Add(new LinhaRelatorio(" |ENTRADAS|" + string.Format("{0:###,###,###,##0.00}", totalEntrada) + "|@negrito@sublinhado@12|", ""));
                // Lists the group-1 accounts that have a nume_nivel_segundo, sorted by
                // nume_codigo_extendido.
                foreach (var conta in _contas.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 1).OrderBy(p => p.nume_codigo_extendido))
                {
                    var contaPaiDescricao = conta.nome_conta_operacional;
                    // Indents 10 spaces when the account has a third level and 10 more when
                    // nume_nivel_quarto is not 0. Accounts with nume_nivel_quarto 0 get @negrito;
                    // the others are the leaves that receive the analytic listing.
                    if (conta.nume_nivel_terceiro != null) contaPaiDescricao = "          " + contaPaiDescricao;                    
                    if (conta.nume_nivel_quarto != 0) contaPaiDescricao = "          " + contaPaiDescricao;                    
                    colecaoResposta.Add(new LinhaRelatorio(conta.nume_codigo_extendido + "|" + contaPaiDescricao + "|" + string.Format("{0:###,###,##0.00}", _contas[conta]) + "|" + (conta.nume_nivel_quarto == 0 ? "@negrito" : ""), ""));

                    //*** Analitico de entradas
                    if (relatorioAnalitico && conta.nume_nivel_quarto != 0)
                    {
                        List<LanctosRateio> _LanctosRateio = new List<LanctosRateio>();
                        // The Sum > 0 test drops postings whose allocations total zero or less.
                        // Null allocation values are ignored by Sum.
                        foreach (cash_caixa_diario P in _cash_caixa_diarioConsulta.Where(p => p.cash_caixa_diario_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_caixa_diario_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_caixa_diario_rateio.Any(q => q.codi_conta_operacional == conta.codi_conta_operacional && q.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || q.codi_safra == codigoSafra))))
                        {
                            // Example: a posting with allocations of 30 and 20 to this account and
                            // machine, plus 70 to another account, shows 50.00.
                            decimal? valoRateioConsulta = P.cash_caixa_diario_rateio.Where(p => p.codi_conta_operacional == conta.codi_conta_operacional && p.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);
                            LanctosRateio itemRateio = new LanctosRateio();
                            itemRateio.dataMovimento = P.data_movimento.Value;
                            // Line text: the date, then the bank code and control number when the
                            // posting has a cash control, then the posting number, document and
                            // history, then the amount and @8.
                            itemRateio.historicoLancamento = (P.data_movimento.Value).ToShortDateString() + "|"
                                                           + (P.cash_caixa_diario_controle != null ? "" + P.cash_caixa_diario_controle.cash_banco_caixa.nume_codigo_reduzido
                                                           + P.cash_caixa_diario_controle.codi_caixa_diario_controle : "") + " Lançto "
                                                           + P.codi_caixa_diario + " Doc. "                                                                      
                                                           + P.nume_documento + " " + P.hist_movimento
                                                           + "|" + string.Format("{0:###,###,##0.00}", valoRateioConsulta) + "|@8";
                            _LanctosRateio.Add(itemRateio);
                        }

                        foreach (cash_conta_corrente P in _cash_conta_correnteConsulta.Where(p => p.cash_conta_corrente_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_conta_corrente_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_conta_corrente_rateio.Any(q => q.codi_conta_operacional == conta.codi_conta_operacional && q.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || q.codi_safra == codigoSafra))))
                        {
                            decimal? valoRateioConsulta = P.cash_conta_corrente_rateio.Where(p => p.codi_conta_operacional == conta.codi_conta_operacional && p.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);
                            // A current-account posting with no bank/cash code raises a yellow
                            // alert and gets no line. The alert repeats for each leaf account in
                            // either section that the posting is allocated to.
                            if (P.codi_banco_caixa.GetValueOrDefault() == 0)
                            {
                                Titanium.Controles.MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", atenção !!! O Conta Corrente nº " + P.codi_conta_corrente
                                                                    + " de " + P.data_movimento.Value.ToShortDateString() + " está sem a Conta Caixa/Banco.",
                                                                    CorFundo.AMARELO, 0);
                                continue;
                            }
                            LanctosRateio itemRateio = new LanctosRateio();
                            itemRateio.dataMovimento = P.data_movimento.Value;
                            // " C/C " marks bank accounts (tipo_banco_caixa "B"); every other type
                            // gets " CX  " with two trailing spaces.
                            itemRateio.historicoLancamento = (P.data_movimento.Value).ToShortDateString() + "|"
                                                           + (P.cash_banco_caixa.tipo_banco_caixa == "B" ? " C/C " : " CX  ")
                                                           + P.cash_banco_caixa.nume_codigo_reduzido
                                                           + " Lançto." + P.codi_conta_corrente + " Doc. "
                                                           + P.nume_documento + " " + P.hist_movimento
                                                           + "|" + string.Format("{0:###,###,##0.00}", valoRateioConsulta) + "|@8";
                            _LanctosRateio.Add(itemRateio);
                        }
                        // Both sources are merged and ordered by date. OrderBy is stable, so on
                        // the same day daily-cash lines stay ahead of current-account lines. Each
                        // listing ends with an @emBranco line.
                        foreach (LanctosRateio rateio in _LanctosRateio.OrderBy(P => P.dataMovimento))
                            colecaoResposta.Add(new LinhaRelatorio("     " + rateio.historicoLancamento, ""));
                        colecaoResposta.Add(new LinhaRelatorio("@emBranco", ""));
                    }
                    //*** Fim analitico entradas
                }
                colecaoResposta.Add(new LinhaRelatorio("@emBranco", ""));

                // Same rule as totalEntrada, applied to first-level group 2.
                decimal totalSaida = 0;
                if (_contas.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 2 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Key != null) 
                {
                    totalSaida = _contas.FirstOrDefault(p => p.Key.nume_nivel_primeiro == 2 && GerenciadorObjetos.EstaNuloOuZero(p.Key.nume_nivel_segundo)).Value;
                }

                colecaoResposta.Add(new LinhaRelatorio(" |SAÍDAS|" + string.Format("{0:###,###,###,##0.00}", totalSaida) + "|@negrito@sublinhado@12|", ""));
                // Same listing, indent and @negrito rules as the ENTRADAS section, applied to
                // group-2 accounts.
                foreach (var conta in _contas.Keys.Where(p => p.nume_nivel_segundo != null && p.nume_nivel_primeiro == 2).OrderBy(p => p.nume_codigo_extendido))
                {
                    var contaPaiDescricao = conta.nome_conta_operacional;
                    if (conta.nume_nivel_terceiro != null) contaPaiDescricao = "          " + contaPaiDescricao;
                    if (conta.nume_nivel_quarto != 0) contaPaiDescricao = "          " + contaPaiDescricao;
                    colecaoResposta.Add(new LinhaRelatorio(conta.nume_codigo_extendido + "|" + contaPaiDescricao + "|" + string.Format("{0:###,###,##0.00}", _contas[conta]) + "|" + (conta.nume_nivel_quarto == 0 ? "@negrito" : ""), ""));

                    //*** Analitico de saidas
                    if (relatorioAnalitico && conta.nume_nivel_quarto != 0)
                    {
                        List<LanctosRateio> _LanctosRateio = new List<LanctosRateio>();
                        foreach (cash_caixa_diario P in _cash_caixa_diarioConsulta.Where(p => p.cash_caixa_diario_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_caixa_diario_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_caixa_diario_rateio.Any(q => q.codi_conta_operacional == conta.codi_conta_operacional && q.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || q.codi_safra == codigoSafra))))
                        {
                            decimal? valoRateioConsulta = P.cash_caixa_diario_rateio.Where(p => p.codi_conta_operacional == conta.codi_conta_operacional && p.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);

                            // Built step by step, but produces the same text as the daily-cash
                            // lines in ENTRADAS.
                            string contaCaixaBanco = "";
                            contaCaixaBanco = "" + P.data_movimento.Value.ToShortDateString() + "|";
                            if (P.cash_caixa_diario_controle != null)
                            {
                                // Controle por Caixa/Bancos
                                contaCaixaBanco = contaCaixaBanco + P.cash_caixa_diario_controle.cash_banco_caixa.nume_codigo_reduzido + P.cash_caixa_diario_controle.codi_caixa_diario_controle;
                            }
                            contaCaixaBanco = contaCaixaBanco + " Lançto " + P.codi_caixa_diario
                                            + " Doc. " + P.nume_documento + " " + P.hist_movimento
                                            + "|" + string.Format("{0:###,###,##0.00}", valoRateioConsulta) + "|@8";                                   
                            LanctosRateio itemRateio = new LanctosRateio()
                            {
                                dataMovimento = P.data_movimento.Value,
                                historicoLancamento = contaCaixaBanco
                            };
                            _LanctosRateio.Add(itemRateio);
                        }
                        
                        foreach (cash_conta_corrente P in _cash_conta_correnteConsulta.Where(p => p.cash_conta_corrente_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_conta_corrente_rateio.Sum(q => q.valo_rateio) > 0 && p.cash_conta_corrente_rateio.Any(q => q.codi_conta_operacional == conta.codi_conta_operacional && q.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || q.codi_safra == codigoSafra))))
                        {
                            decimal? valoRateioConsulta = P.cash_conta_corrente_rateio.Where(p => p.codi_conta_operacional == conta.codi_conta_operacional && p.codi_veiculo_maquina == codigoMaquina && (codigoSafra == 0 || p.codi_safra == codigoSafra)).Sum(p => p.valo_rateio);
                            if (P.codi_banco_caixa.GetValueOrDefault() == 0)
                            {
                                Titanium.Controles.MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", atenção !!! O Conta Corrente nº " + P.codi_conta_corrente + " de " + P.data_movimento.Value.ToShortDateString() + " está sem a Conta Caixa/Banco.", CorFundo.AMARELO, 0);
                                continue;
                            }
                            LanctosRateio itemRateio = new LanctosRateio();
                            itemRateio.dataMovimento = P.data_movimento.Value;
                            // Here " CX " has one trailing space, against two in ENTRADAS, so
                            // these lines can be one character shorter.
                            itemRateio.historicoLancamento = (P.data_movimento.Value).ToShortDateString() + "|"
                                                           + (P.cash_banco_caixa.tipo_banco_caixa == "B" ? " C/C " : " CX ")
                                                           + P.cash_banco_caixa.nume_codigo_reduzido
                                                           + " Lançto." + P.codi_conta_corrente + " Doc. "                                                           
                                                           + P.nume_documento + " " + P.hist_movimento
                                                           + "|" + string.Format("{0:###,###,##0.00}", valoRateioConsulta) + "|@8";
                            _LanctosRateio.Add(itemRateio);
                        }
                        foreach (LanctosRateio rateio in _LanctosRateio.OrderBy(P => P.dataMovimento))
                            colecaoResposta.Add(new LinhaRelatorio("     " + rateio.historicoLancamento, ""));
                        colecaoResposta.Add(new LinhaRelatorio("@emBranco", ""));
                    }
                    //*** Fim analitico saida 
                }
                colecaoResposta.Add(new LinhaRelatorio("@emBranco", ""));
                colecaoResposta.Add(new LinhaRelatorio("@emBranco", ""));
                colecaoResposta.Add(new LinhaRelatorio("@emBranco", ""));
                // A rule of three cells, each a | followed by dashes up to 79 characters,
                // separating the sections from the result.
                colecaoResposta.Add(new LinhaRelatorio("|".PadRight(79, '─') + "|".PadRight(79, '─') + " |".PadRight(79, '─'), ""));
                
                // The result is totalEntrada minus totalSaida. For example, 1,500.00 in and 900.00
                // out prints 600.00, and a larger outflow prints a negative amount.
                colecaoResposta.Add(new LinhaRelatorio(" |                    RESULTADO DO VEÍCULO/MÁQUINA (R$):|"
                                                    + string.Format("{0:###,###,###,##0.00}", totalEntrada - totalSaida) + "|@negrito@12", ""));
                                
                //- verifica se filtro não esta Geral e mostra Custos/Id Convencional
                if (codigoSafra > 0)
                {
                    var consultaSafra = from p in con.farms_safra where p.codi_safra == codigoSafra select p;

                    // Runs only for a specific safra. First throws InvalidOperationException when
                    // codigoSafra has no farms_safra row.
                    var _farms_safra = consultaSafra.First(p => p.codi_safra == codigoSafra);
                    // A missing or zero area or sack count becomes 1, so the ratio then shows the
                    // plain total.
                    var areaPlantada = _farms_safra.area_total_plantada.GetValueOrDefault() != 0 ? _farms_safra.area_total_plantada.GetValueOrDefault() : 1;
                    var sacosColhidos = _farms_safra.saco_total_colhido.GetValueOrDefault() != 0 ? _farms_safra.saco_total_colhido.GetValueOrDefault() : 1;
                    var sacosSemente = _farms_safra.saco_total_semente_produzida.GetValueOrDefault() != 0 ? _farms_safra.saco_total_semente_produzida.GetValueOrDefault() : 1;
                    // Example: inflow 10,000, outflow 6,000 and an area of 200 give a cost of
                    // 30.00 and a profit of 20.00 per hectare. With no sacks recorded the sack
                    // divisor is 1, so cost per sack prints 6,000.00.
                    var custoPorHa = totalSaida / areaPlantada;
                    var lucroPorHa = (totalEntrada - totalSaida) / areaPlantada;
                    var custoPorSc = totalSaida / sacosColhidos;
                    var lucroPorSc = (totalEntrada - totalSaida) / sacosColhidos;
                    var custoPorScSemente = totalSaida / sacosSemente;
                    var lucroPorScSemente = (totalEntrada - totalSaida) / sacosSemente;

                    // {0:n0} rounds the area to a whole number in the text, while the per-hectare
                    // ratios use the unrounded value.
                    colecaoResposta.Add(new LinhaRelatorio(" |Area Plantada: " + string.Format("{0:n0}", areaPlantada) + " Ha.   Custo por Ha: " + string.Format("{0:n2}", custoPorHa) + " Lucro por Ha."
                        + string.Format("{0:n2}", lucroPorHa) + "| |@negrito@12", ""));

                    colecaoResposta.Add(new LinhaRelatorio(" |Sc Colhidos (60kg): " + string.Format("{0:n0}", sacosColhidos) + " Sc   Custo por Sc: " + string.Format("{0:n2}", custoPorSc)
                        + " Lucro por Sc" + string.Format("{0:n2}", lucroPorSc) + "| |@negrito@12", ""));

                    colecaoResposta.Add(new LinhaRelatorio(" |Sc Semente (40kg): "+ string.Format("{0:n0}", sacosSemente) + " Sc   Custo por Sc: " + string.Format("{0:n2}", custoPorScSemente)
                        + " Lucro por Sc." + string.Format("{0:n2}", lucroPorScSemente) + "| |@negrito@12", ""));
                }
            }
            // The list is filled completely inside the using block, so no line reads from con
            // after it is disposed.
            return colecaoResposta;
        }        
    }
}
