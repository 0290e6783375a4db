/*
 * Fills and repairs the cash database's fixed reference data each time a Dados object is
 * constructed. The constructor opens one entity context and runs a fixed sequence of steps: card
 * brands, the daily cash register, billing portfolios, the chart of operational accounts, payment
 * methods, a raw SQL pass over payroll events, the payroll events themselves, and received-cheque
 * statuses. Several steps insert rows only when their table is empty, so running again leaves
 * those tables alone; the payroll-event step instead adds whichever listed events are missing.
 * When a seeding step fails, its message goes to EstruturaBase.ErroDadosFixos and the constructor
 * returns, skipping the rest; the cash-register step and the SQL pass swallow their errors and let
 * later steps run.
 */
using MySql.Data.MySqlClient;
using Titanium;
using Titanium.Utilitarios;
using System;
using System.Linq;
using System.Windows.Forms;
using static Cash.Enuns;
using System.Data;

namespace Cash
{
    /// <summary>
    /// Creating an instance is what runs the seeding: the constructor does all the database work,
    /// and the instance keeps none of the rows it reads or writes. Two instances built one after
    /// the other do the bulk seeding at most once, because the second finds the tables already
    /// filled; the brand-code fill and payroll-event checks still run each time but find nothing
    /// left to change.
    /// </summary>
    public class Dados
    {
        public String TabelaAtual;
        /// <summary>
        /// Runs the steps strictly in the order written, each inside its own try where one exists
        /// and each ending in its own SaveChanges, so a step's inserts are already in the database
        /// when the next step queries. A return from any catch leaves the using block and disposes
        /// the context, but the object is still constructed normally; the only trace of the failure
        /// is the text stored in EstruturaBase.ErroDadosFixos. Because the steps share one context,
        /// an entity that one step marks for insertion and fails to save stays tracked and is sent
        /// again by the next SaveChanges that runs.
        /// </summary>
        public Dados()
        {
            // The context is built from Login.ConexaoStringCash and lives for the whole
            // constructor. The using block disposes it on normal exit and also on each early
            // return from the catch blocks below, so no step needs its own cleanup. The raw MySQL
            // connection opened further down is separate and is not part of this context's saves.
            using (var Contexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // Card-brand step: first makes sure the table is not empty, then gives every brand
                // whose NFe code is still 0 a code chosen from its name. Both halves are written
                // together by the single SaveChanges at the end of this try, and a failure
                // anywhere in it ends the constructor before any other table is touched.
                try
                {
                    // Any() is true as soon as one brand exists, so the two defaults are inserted
                    // only into an empty table. A table holding only user-made brands gets no
                    // defaults, even when neither default name is present.
                    if (!Contexto.cash_bandeira_cartao.Any())
                    {
                        // The default brands carry their NFe code directly, cast from the
                        // e_bandeira_cartao enum to Int32, so they don't depend on the name
                        // matching in the loop below.
                        var BandeiraCartao = new System.Collections.Generic.List<cash_bandeira_cartao>();
                        // Default terms are 2 days for debit and 32 days for credit, the same for
                        // both brands; the payment methods seeded later use the same 2 and 32 as
                        // their first-instalment intervals.
                        BandeiraCartao.Add(new cash_bandeira_cartao() { nome_bandeira_cartao = "VISA", dias_prazo_debito = 2, dias_prazo_credito = 32 ,codi_bandeira_cartao_nfe=(Int32)e_bandeira_cartao.VISA});
                        BandeiraCartao.Add(new cash_bandeira_cartao() { nome_bandeira_cartao = "MASTERCARD", dias_prazo_debito = 2, dias_prazo_credito = 32, codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.MASTERCARD });
                        // AddObject only marks each brand for insertion in the context; nothing
                        // reaches the database until the SaveChanges after the matching loop, so
                        // if that save fails neither default is written.
                        foreach (var item in BandeiraCartao)
                            Contexto.cash_bandeira_cartao.AddObject(item);
                    }
                    // ToList runs the query and loads the matching rows before the loop starts, so
                    // setting codes inside the loop does not disturb the enumeration. Only rows
                    // whose code is still 0 are visited; once a brand has a non-zero code it is
                    // left alone on later constructions, even if its name is changed afterwards.
                    foreach (var item in Contexto.cash_bandeira_cartao.Where(p => p.codi_bandeira_cartao_nfe == 0).ToList())
                    {
                        // The name is upper-cased once so every Contains test below compares
                        // against upper-case tokens regardless of how the name was typed; a brand
                        // entered in lower case matches exactly as its capitalised form would. A
                        // null name makes ToUpper throw, which lands in the catch below and ends
                        // the constructor with the card-brand message.
                        var BandeiraCartao = item.nome_bandeira_cartao.ToUpper();
                        // The branches are plain substring tests taken in order, and the first
                        // match wins, so a name containing two tokens gets the code of the one
                        // tested earlier. Where a tested word is the start of a longer one, the
                        // longer word is tested first, so a name holding it is not caught by its
                        // shorter prefix. One test also rejects names containing a longer token
                        // that embeds its own, letting those names fall through to the later
                        // branch written for the longer token. A name matching none gets the
                        // OUTROS code from the final else, so every row visited is given some
                        // code.
                        if (BandeiraCartao.Contains("VISA"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.VISA;
                        else if (BandeiraCartao.Contains("MASTER"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.MASTERCARD;
                        else if (BandeiraCartao.Contains("AMERICAN"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.AMERICANEXPRESS;
                        else if (BandeiraCartao.Contains("SOROCRED"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.SOROCRED;
                        else if (BandeiraCartao.Contains("DINERS"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.DINERSCLUB;
                        else if (BandeiraCartao.Contains("ELO") && !BandeiraCartao.Contains("ALELO"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.ELO;
                        else if (BandeiraCartao.Contains("HIPERCARD"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.HIPERCARD;
                        else if (BandeiraCartao.Contains("AURA"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.AURA;
                        else if (BandeiraCartao.Contains("CABAL"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.CABAL;
                        else if (BandeiraCartao.Contains("ALELO"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.ALELO;
                        else if (BandeiraCartao.Contains("BANES"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.BANESCARD;
                        else if (BandeiraCartao.Contains("CALCARD"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.CALCARD;
                        else if (BandeiraCartao.Contains("CREDZ"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.CREDZ;
                        else if (BandeiraCartao.Contains("DISCOVER"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.DISCOVER;
                        else if (BandeiraCartao.Contains("GOODCAR"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.GOODCAR;
                        else if (BandeiraCartao.Contains("GREENCARD"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.GREENCAR;
                        else if (BandeiraCartao.Contains("HIPER"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.HIPER;
                        else if (BandeiraCartao.Contains("JCB"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.JCB;
                        else if (BandeiraCartao.Contains("MAIS"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.MAIS;
                        else if (BandeiraCartao.Contains("MAXVAN"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.MAXVAN;
                        else if (BandeiraCartao.Contains("POLICARD"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.POLICARD;
                        else if (BandeiraCartao.Contains("REDECOMPRAS"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.REDECOMPRAS;
                        else if (BandeiraCartao.Contains("SODEXO"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.SODEXO;
                        else if (BandeiraCartao.Contains("VALECARD"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.VALECARD;
                        else if (BandeiraCartao.Contains("VEROCHEQUE"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.VEROCHEQUE;
                        else if (BandeiraCartao.Contains("VR"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.VR;
                        else if (BandeiraCartao.Contains("TICKET"))
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.TICKETCARD;
                        else
                            item.codi_bandeira_cartao_nfe = (Int32)e_bandeira_cartao.OUTROS;

                    }
                    // One SaveChanges persists both the seeded defaults and every code filled in
                    // by the loop. The entity framework wraps the save in a single transaction, so
                    // if it fails none of these changes is written and the catch below ends the
                    // constructor.
                    Contexto.SaveChanges();

                }
                catch (Exception exc)
                {
                    // Only exc.InnerException is appended, not the outer exception's own message;
                    // when there is no inner exception, string concatenation treats the null as
                    // empty and just the prefix naming the table is stored. Every catch that
                    // writes this field also returns, so this constructor writes at most one such
                    // message per run.
                    EstruturaBase.ErroDadosFixos = "Dados Fixos em cash_bandeira_cartao :" + exc.InnerException;
                    // Leaving here skips every later step, including the cash register, chart of
                    // accounts and payroll events, and disposes the context through the using
                    // block.
                    return;
                }

                // Daily cash register step: makes sure one register is flagged with
                // stat_caixa_diario. Unlike the other steps, its catch is empty, so a failure
                // records nothing and the constructor carries on; any entity it left marked for
                // insertion is still tracked by the context and is attempted again by the next
                // SaveChanges that runs, such as the one in the payroll-event step.
                try
                {
                    // Without a registered company the step is skipped entirely, since a new
                    // register takes its codi_empresa from Login.EmpresaRegistrada.
                    if (Login.EmpresaRegistrada != null)
                    {
                        // When one or more registers are already flagged as daily cash, nothing is
                        // changed and nothing is saved here.
                        if (!Contexto.cash_banco_caixa.Any(p => p.stat_caixa_diario))
                        {
                            // An existing register whose name contains "CAIXA" is preferred: the
                            // first such row the database returns is flagged instead of creating a
                            // new one. Any and First run as two separate queries. Only when no
                            // name contains that word is a "CAIXA DIARIO" register of type "C"
                            // added for the registered company, included in the cash-flow and
                            // results reports and given the reduced code "CXD".
                            if (Contexto.cash_banco_caixa.Any(p => p.nome_banco_caixa.Contains("CAIXA")))
                                Contexto.cash_banco_caixa.First(p => p.nome_banco_caixa.Contains("CAIXA")).stat_caixa_diario = true;
                            else
                                Contexto.cash_banco_caixa.AddObject(new cash_banco_caixa()
                                {
                                    codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                                    impr_apuracao_resultado = true,
                                    impr_fluxo_caixa = true,
                                    nome_banco_caixa = "CAIXA DIARIO",
                                    stat_caixa_diario = true,
                                    tipo_banco_caixa = "C",
                                    nume_codigo_reduzido = "CXD"
                                });
                            // The save sits inside the branch, so it runs only when a register was
                            // flagged or added in this call.
                            Contexto.SaveChanges();
                        }
                    }
                }
                catch (Exception) { }
                // Billing-portfolio step: inserts two portfolios only when the table has no rows
                // at all; a failure records the table name and ends the constructor.
                try
                {
                    // Count() < 1 is the empty-table test; a single existing portfolio, even one
                    // created by a user, stops all seeding here.
                    if (Contexto.cash_carteira_cobranca.Count() < 1)
                    {
                        // No id is assigned to these entries, unlike the payment methods below,
                        // which set codi_forma_pagamento explicitly.
                        var CarteiraCobranca = new System.Collections.Generic.List<cash_carteira_cobranca>();
                        // Each portfolio is an abbreviation plus a description: "CS" for simple
                        // billing and "BOL" for a boleto.
                        CarteiraCobranca.Add(new cash_carteira_cobranca() { abre_carteira_cobranca = "CS", desc_carteira_cobranca = "COBRANCA SIMPLES" });
                        CarteiraCobranca.Add(new cash_carteira_cobranca() { abre_carteira_cobranca = "BOL", desc_carteira_cobranca = "BOLETO" });
                        foreach (var item in CarteiraCobranca)
                            Contexto.cash_carteira_cobranca.AddObject(item);
                        // Saved inside the if, so when the table already has rows nothing is
                        // written by this step.
                        Contexto.SaveChanges();
                    }
                }
                catch (Exception exc)
                {
                    EstruturaBase.ErroDadosFixos = "Dados Fixos em cash_carteira_cobranca :" + exc.InnerException;
                    return;
                }

                // Chart-of-accounts step: when the table is empty it inserts a default chart of
                // 118 accounts in one batch; then, on every run, it resets the default cost center
                // when every account holds 1. A failure in either part records the table name and
                // ends the constructor.
                try
                {
                    // As with the other seeded tables, one existing account is enough to skip the
                    // whole default chart, so a partly filled chart is never topped up with the
                    // missing defaults.
                    if (Contexto.cash_conta_operacional.Count() < 1)
                    {
                        // In each row, nume_codigo_extendido is a dotted code whose segments equal
                        // the four level fields, with 0 for levels the code doesn't reach:
                        // "2.3.01.0031" has levels 2, 3, 1, 31 and "2.2" has 2, 2, 0, 0. Accounts
                        // starting with 1 have nature "R" and those starting with 2 have nature
                        // "D". Every row is for company 1, active, not hidden from the operational
                        // report, with an empty reduced code and default cost center 0.
                        var ContaOperacional = new System.Collections.Generic.List<cash_conta_operacional>();

                        // Root of the revenue branch: code "1" with levels 1, 0, 0, 0.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1", nome_conta_operacional = "RECEITAS", nume_nivel_primeiro = 1, nume_nivel_segundo = 0, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // "1.1" and "1.1.01" are group rows; the revenue leaf under them is
                        // "1.1.01.0001".
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1.1", nome_conta_operacional = "RECEITAS OPERACIONAIS", nume_nivel_primeiro = 1, nume_nivel_segundo = 1, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1.1.01", nome_conta_operacional = "VENDAS ", nume_nivel_primeiro = 1, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 0, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1.1.01.0001", nome_conta_operacional = "VENDAS DE MERCADORIAS", nume_nivel_primeiro = 1, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 1, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // The list holds no rows for the codes "1.2" and "1.2.02" themselves;
                        // these three leaves with fourth levels 5, 6 and 7, and "1.2.04.0001"
                        // after them, are the only entries under second level 2.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1.2.02.0005", nome_conta_operacional = "ENTRADAS DE EMPRESTIMOS (CAPITAL DE GIRO - ADM)", nume_nivel_primeiro = 1, nume_nivel_segundo = 2, nume_nivel_terceiro = 2, nume_nivel_quarto = 5, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1.2.02.0006", nome_conta_operacional = "JUROS ATIVOS (CAPITAL DE GIRO - ADM)", nume_nivel_primeiro = 1, nume_nivel_segundo = 2, nume_nivel_terceiro = 2, nume_nivel_quarto = 6, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1.2.02.0007", nome_conta_operacional = "JUROS ATIVOS (SOBRE PATRIMONIO)", nume_nivel_primeiro = 1, nume_nivel_segundo = 2, nume_nivel_terceiro = 2, nume_nivel_quarto = 7, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "1.2.04.0001", nome_conta_operacional = "OUTRAS ENTRADAS NÃO OPERACIONAIS", nume_nivel_primeiro = 1, nume_nivel_segundo = 2, nume_nivel_terceiro = 4, nume_nivel_quarto = 1, tipo_natureza_conta = "R", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Root of the expense branch; from here to the end of the list each row
                        // has first level 2 and nature "D".
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2", nome_conta_operacional = "DESPESAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 0, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // "2.1" groups the sales taxes; its subgroup "2.1.01" is added much
                        // further down, after its nine leaves.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1", nome_conta_operacional = "IMPOSTOS SOBRE VENDAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // The fourth-level number is the last code segment read as a plain
                        // integer: "2.1.01.0001" through "2.1.01.0009" give levels 1 to 9, while
                        // the code keeps the four-digit zero padding.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0001", nome_conta_operacional = "SIMPLES NACIONAL", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0002", nome_conta_operacional = "ICMS DE TRANSPORTE", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0003", nome_conta_operacional = "IPI", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 3, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0004", nome_conta_operacional = "ISSQN", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 4, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0005", nome_conta_operacional = "PIS", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 5, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0006", nome_conta_operacional = "COFINS", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 6, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0007", nome_conta_operacional = "IRPJ", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 7, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0008", nome_conta_operacional = "CSOC - CSSLL", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 8, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01.0009", nome_conta_operacional = "OUTROS IMPOSTOS SOBRE VENDAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 9, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Second-level group "2.2"; its subgroups "2.2.01" and "2.2.02" appear at
                        // separate places in the list.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2", nome_conta_operacional = "GASTOS INDIRETOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // A row with fourth level 0 is the group for its third level; the leaves
                        // 0001 to 0006 of "2.2.01" follow right after it.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.01", nome_conta_operacional = "GASTO MANUTENÇÃO GERAL OPERACIONAL (DESPESAS COM MAQUINAS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 1, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.01.0001", nome_conta_operacional = "POSTO COMBUSTIVEL  (SETOR OFICINA)", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 1, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.01.0002", nome_conta_operacional = "SERVIÇOS TERCEIRIZADOS DIVERSOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 1, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.01.0003", nome_conta_operacional = "SERVIÇOS RETIFICAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 1, nume_nivel_quarto = 3, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.01.0004", nome_conta_operacional = "SERVIÇOS TORNEARIA", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 1, nume_nivel_quarto = 4, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.01.0005", nome_conta_operacional = "MANUTENÇAO DE VEICULOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 1, nume_nivel_quarto = 5, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.01.0006", nome_conta_operacional = "REFORMA OU MANUTENÇAO DE MAQUINAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 1, nume_nivel_quarto = 6, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // "2.3" is the largest group, with subgroups "2.3.01" to "2.3.04" whose
                        // leaves are spread across the list.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3", nome_conta_operacional = "GASTOS GERAIS ADMINISTRATIVOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01", nome_conta_operacional = "GASTOS ADMINISTRATIVOS E COMERCIAIS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Leaves of "2.3.01" run from 0001 to 0030 here and continue later with
                        // 0031 to 0037, so the highest fourth-level number seeded under this
                        // subgroup is 37.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0001", nome_conta_operacional = "AGUA - DAE", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0002", nome_conta_operacional = "AGUA - MINERAL", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0003", nome_conta_operacional = "ENERGIA - CEMAT", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 3, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0004", nome_conta_operacional = "TELEFONE CELULAR", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 4, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0005", nome_conta_operacional = "TELEFONE FIXO", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 5, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Rows whose name says they are available for registering are seeded as
                        // ordinary active accounts; nothing in this step treats them differently
                        // from the others.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0006", nome_conta_operacional = "-DISPONIVEL PARA CADASTRAR", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 6, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0007", nome_conta_operacional = "ALUGUEL", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 7, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0008", nome_conta_operacional = "MATERIAIS DE EXPEDIENTE, ESCRITORIOS E OUTROS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 8, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0009", nome_conta_operacional = "INTERNET E PROVEDORES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 9, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0010", nome_conta_operacional = "MATERIAIS DE LIMPEZA", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 10, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0011", nome_conta_operacional = "BRINDES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 11, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0012", nome_conta_operacional = "PROPAGANDA, PUBLICIDADE E ANUNCIOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 12, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0013", nome_conta_operacional = "UNIFORMES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 13, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0014", nome_conta_operacional = "MENSALIDADE  WEB SITE", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 14, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0015", nome_conta_operacional = "DESPESAS COM ANIMAIS (RAÇAO, VETERINARIO)", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 15, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0016", nome_conta_operacional = "DOAÇOES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 16, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0017", nome_conta_operacional = "EMBALAGENS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 17, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0018", nome_conta_operacional = "ENTRETENIMENTO", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 18, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0019", nome_conta_operacional = "SUPORTE INFORMÁTICA", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 19, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0020", nome_conta_operacional = "PROGRAMAS - SOFTWARES DIVERSOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 20, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0021", nome_conta_operacional = "CARTORIOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 21, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0022", nome_conta_operacional = "COMISSOES DE TERCEIROS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 22, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0023", nome_conta_operacional = "ASSOSSIAÇÃO ", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 23, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0024", nome_conta_operacional = "CORREIOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 24, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0025", nome_conta_operacional = "DESPESAS JUDICIAIS (ADVOGADOS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 25, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0026", nome_conta_operacional = "FRETES E CARRETOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 26, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0027", nome_conta_operacional = "REFORMA OU  MANUTENÇAO DE IMOVEIS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 27, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0028", nome_conta_operacional = "SEGUROS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 28, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0029", nome_conta_operacional = "VIAGENS DE TRABALHO OU NEGOCIOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 29, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0030", nome_conta_operacional = "OUTRAS GASTOS ADMINISTRATIVOS E COMERCIAIS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 30, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Group "2.3.02" with levels 2, 3, 2, 0; its leaves 0001 to 0014 follow,
                        // and 0015, 0016 and 0017 are appended near the end, making 17 the highest
                        // fourth level under it.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02", nome_conta_operacional = "GASTOS TRABALHISTAS E ENCARGOS SOCIAIS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0001", nome_conta_operacional = "ACIDENTES TRABALHO", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0002", nome_conta_operacional = "ASSISTENCIA, CONSULTAS E EXAMES MEDICOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0003", nome_conta_operacional = "DIARISTAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 3, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0004", nome_conta_operacional = "EDUCAÇAO, CURSOS E PALESTRAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 4, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0005", nome_conta_operacional = "FGTS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 5, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0006", nome_conta_operacional = "HORAS EXTRAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 6, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0007", nome_conta_operacional = "INSS - GPS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 7, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0008", nome_conta_operacional = "RESSISOES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 8, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0009", nome_conta_operacional = "SALARIOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 9, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0010", nome_conta_operacional = "SEGURO DE VIDA (FUNCIONARIOS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 10, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0011", nome_conta_operacional = "ALIMENTAÇÃO - REFEIÇÃO", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 11, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0012", nome_conta_operacional = "VALE TRANSPORTE", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 12, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0013", nome_conta_operacional = "OUTROS BENEFICIOS, GRATIFICAÇOES, BONUS E PREMIAÇOES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 13, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0014", nome_conta_operacional = "COMISSÃO DE VENDAS (FUNCIONARIO)", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 14, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Group "2.3.03"; leaves 0001 to 0007 follow here and 0008 is added near
                        // the end of the list.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03", nome_conta_operacional = "DESPESAS COM IMPOSTOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0001", nome_conta_operacional = "ALVARA", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0002", nome_conta_operacional = "FEDERAÇOES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0003", nome_conta_operacional = "IPTU", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 3, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0004", nome_conta_operacional = "IPVA, LICENCIAMENTO E SEGURO OBRIGATÓRIO - DPVAT", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 4, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0005", nome_conta_operacional = "ICMS DIFERENCIAL DE ALIQUOTA", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 5, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0006", nome_conta_operacional = "ICMS GARANTIDO INTEGRAL", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 6, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0007", nome_conta_operacional = "OUTROS IMPOSTOS (NÃO INCID S VENDAS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 7, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Group "2.3.04"; leaves 0001 to 0006 follow here and 0007 is appended
                        // later.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04", nome_conta_operacional = "DESPESAS FINANCEIRAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04.0001", nome_conta_operacional = "JUROS PASSIVOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04.0002", nome_conta_operacional = "TARIFAS BRADESCO", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04.0003", nome_conta_operacional = "TARIFAS BANCO DO BRASIL", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 3, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04.0004", nome_conta_operacional = "TARIFAS CARTAO CREDITO", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 4, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04.0005", nome_conta_operacional = "TARIFAS EMISSAO E BAIXA DE BOLETOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 5, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04.0006", nome_conta_operacional = "OUTRAS DESPESAS - SAIDAS DIVERSAS FINANCEIRAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 6, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Added after its own leaves "2.1.01.0001" to "2.1.01.0009", so the list
                        // order is not the code order; it shares its name with the "2.1" group,
                        // and only the code and level fields tell them apart.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.1.01", nome_conta_operacional = "IMPOSTOS SOBRE VENDAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 1, nume_nivel_terceiro = 1, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Second-level groups "2.4", "2.5" and "2.6" are added together here,
                        // while their subgroups come later in the list.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.4", nome_conta_operacional = "DESPESAS NÃO OPERACIONAIS (DESP. DE INVESTIMENTOS E OUTROS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 4, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.5", nome_conta_operacional = "INVESTIMENTOS / AQUISICOES", nume_nivel_primeiro = 2, nume_nivel_segundo = 5, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.6", nome_conta_operacional = "SAIDAS PARA TERCEIROS,FUNCIONARIOS E OUTROS", nume_nivel_primeiro = 2, nume_nivel_segundo = 6, nume_nivel_terceiro = 0, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // "2.6.01" has a single leaf, "2.6.01.0001", and no other rows exist under
                        // second level 6.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.6.01", nome_conta_operacional = "SAIDA PARA SOCIOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 6, nume_nivel_terceiro = 1, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.6.01.0001", nome_conta_operacional = "-- DISPONIVEL PARA CADASTRAR", nume_nivel_primeiro = 2, nume_nivel_segundo = 6, nume_nivel_terceiro = 1, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // From here the list appends accounts to groups already seeded above,
                        // continuing their numbering: 0031 under "2.3.01" here, then 0001 under
                        // "2.2.02" and the "2.5.01" entries.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0031", nome_conta_operacional = "CONTADOR HONORÁRIOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 31, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Group "2.2.02" with levels 2, 2, 2, 0, and the next row is its only
                        // leaf.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.02", nome_conta_operacional = "GASTOS INDIRETOS (SETOR A CADASTRAR)............", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 2, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.2.02.0001", nome_conta_operacional = "COMPRA DE MERCADORIAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 2, nume_nivel_terceiro = 2, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // "2.5.01" is the first subgroup under "2.5"; its leaves 0001 and 0002
                        // follow, and "2.5.02" and "2.5.03" come later.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.5.01", nome_conta_operacional = "SAIDA PARA INVESTIMENTO - TERRENOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 5, nume_nivel_terceiro = 1, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.5.01.0001", nome_conta_operacional = "SAIDA PARA INVESTIMENTOS DE VEICULOS , MAQUINAS , CAMINHOES", nume_nivel_primeiro = 2, nume_nivel_segundo = 5, nume_nivel_terceiro = 1, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.5.01.0002", nome_conta_operacional = "SAIDA PARA INVESTIMENTO TERRENO", nume_nivel_primeiro = 2, nume_nivel_segundo = 5, nume_nivel_terceiro = 1, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // Leaves 0032 to 0036 of "2.3.01" continue the numbering from 0031 above,
                        // giving fourth levels 32 to 36.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0032", nome_conta_operacional = "LAVA JATO ADM", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 32, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0033", nome_conta_operacional = "COMBUSTIVEL", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 33, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0034", nome_conta_operacional = "MULTAS DE TRANSITO", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 34, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0035", nome_conta_operacional = "PLANO DE SAUDE", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 35, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0036", nome_conta_operacional = "COMISSÕES SOBRE VENDAS", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 36, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // "2.4", "2.4.01" and "2.4.01.0001" all carry the same name, as do
                        // "2.5.03" and "2.5.03.0001" below; names are not unique in this seed, so
                        // anything matching accounts by name rather than code can meet several
                        // rows.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.4.01", nome_conta_operacional = "DESPESAS NÃO OPERACIONAIS (DESP. DE INVESTIMENTOS E OUTROS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 4, nume_nivel_terceiro = 1, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.4.01.0001", nome_conta_operacional = "DESPESAS NÃO OPERACIONAIS (DESP. DE INVESTIMENTOS E OUTROS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 4, nume_nivel_terceiro = 1, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.01.0037", nome_conta_operacional = "DISPONIVEL PARA CADASTRAR....", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 1, nume_nivel_quarto = 37, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // "2.5.02" is seeded with no leaves of its own.
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.5.02", nome_conta_operacional = "VEICULOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 5, nume_nivel_terceiro = 2, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.5.03", nome_conta_operacional = "SAIDA PARA EMPRESTIMOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 5, nume_nivel_terceiro = 3, nume_nivel_quarto = 0, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.5.03.0001", nome_conta_operacional = "SAIDA PARA EMPRESTIMOS", nume_nivel_primeiro = 2, nume_nivel_segundo = 5, nume_nivel_terceiro = 3, nume_nivel_quarto = 1, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // These last rows fill gaps in groups seeded earlier: "2.3.02.0015" to
                        // "0017", "2.3.03.0008", "2.3.04.0007" and "2.4.01.0002".
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0015", nome_conta_operacional = "COMISSÃO GERENTE", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 15, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.03.0008", nome_conta_operacional = "SINDICATO DOS TRABALHADORES", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 3, nume_nivel_quarto = 8, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0016", nome_conta_operacional = "IRPF", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 16, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.04.0007", nome_conta_operacional = "JUROS PASSIVOS (DESP. DE INVESTIMENTOS)", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 4, nume_nivel_quarto = 7, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.4.01.0002", nome_conta_operacional = "COMPRA DE EQUIPAMENTOS ", nume_nivel_primeiro = 2, nume_nivel_segundo = 4, nume_nivel_terceiro = 1, nume_nivel_quarto = 2, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        ContaOperacional.Add(new cash_conta_operacional() { codi_empresa = 1, nume_codigo_reduzido = "", nume_codigo_extendido = "2.3.02.0017", nome_conta_operacional = "CHAPAS - SERVIÇOS EMBARQUE", nume_nivel_primeiro = 2, nume_nivel_segundo = 3, nume_nivel_terceiro = 2, nume_nivel_quarto = 17, tipo_natureza_conta = "D", esta_inativo = false, codi_centro_custo_padrao = 0, stat_oculta_relatorio_operacional = false });
                        // All 118 accounts are only marked for insertion here and written by the
                        // single SaveChanges that follows, so the whole chart is saved or none of
                        // it is.
                        foreach (var item in ContaOperacional)
                        {
                            Contexto.cash_conta_operacional.AddObject(item);
                        }
                        // Inside the if, so an existing chart is never rewritten by this step.
                        Contexto.SaveChanges();
                    }
                    // All() is true only when every account has default cost center 1, and on an
                    // empty table it is trivially true, though the Where below then finds nothing.
                    // Accounts with values 1, 1 and 1 are all reset to 0; accounts with 1, 1 and 0
                    // are left as they are. A freshly seeded chart holds 0 everywhere, so this
                    // does nothing right after seeding; the test runs on every construction.
                    if (Contexto.cash_conta_operacional.All(p => p.codi_centro_custo_padrao == 1))
                    {
                        // ToList loads the matching accounts so ForEach can change the tracked
                        // entities in memory; the SaveChanges below writes the new values.
                        var Alteradas = Contexto.cash_conta_operacional.Where(p => p.codi_centro_custo_padrao == 1).ToList(); Alteradas.ForEach(p => p.codi_centro_custo_padrao = 0);
                        Contexto.SaveChanges();
                    }
                }
                catch (Exception exc)
                {
                    EstruturaBase.ErroDadosFixos = "Dados Fixos em cash_conta_operacional :" + exc.InnerException;
                    return;
                }
                // Payment-method step: inserts four methods with fixed ids 1 to 4 only when the
                // table is empty; since the ids are only used on an empty table, they cannot clash
                // with existing rows of this table.
                try
                {
                    if (Contexto.cash_forma_pagamento.Count() < 1)
                    {
                        var FormaPagamento = new System.Collections.Generic.List<cash_forma_pagamento>();
                        // Only "A VISTA" is marked as the default payment method for sales and has
                        // nume_preco_base and exig_entrada set; the other three leave those fields
                        // at the entity's defaults.
                        FormaPagamento.Add(new cash_forma_pagamento { codi_forma_pagamento = 1, desc_forma_pagamento = "A VISTA", codi_cliente_padrao = 1, codi_modalidade_venda = 1, dias_intervalo_primeira = 0, nume_parcelas = 1, exig_cliente_cadastrado = false, nume_preco_base = 1, exig_entrada = false, stat_forma_pagamento_padrao_venda = true });
                        // The first-instalment intervals of the debit and credit methods, 2 and 32
                        // days, equal the terms given to the default card brands above. The first
                        // three methods each point at a default customer id, while the 30-day
                        // method has codi_cliente_padrao 0 and instead requires a registered
                        // customer.
                        FormaPagamento.Add(new cash_forma_pagamento { codi_forma_pagamento = 2, desc_forma_pagamento = "CARTÃO DÉBITO", codi_cliente_padrao = 3, codi_modalidade_venda = 2, dias_intervalo_primeira = 2, nume_parcelas = 1, exig_cliente_cadastrado = false });
                        FormaPagamento.Add(new cash_forma_pagamento { codi_forma_pagamento = 3, desc_forma_pagamento = "CARTÃO CRÉDITO", codi_cliente_padrao = 2, codi_modalidade_venda = 3, dias_intervalo_primeira = 32, nume_parcelas = 1, exig_cliente_cadastrado = false });
                        FormaPagamento.Add(new cash_forma_pagamento { codi_forma_pagamento = 4, desc_forma_pagamento = "PRAZO 30 DIAS", codi_cliente_padrao = 0, codi_modalidade_venda = 6, dias_intervalo_primeira = 30, nume_parcelas = 1, exig_cliente_cadastrado = true });
                        foreach (var item in FormaPagamento)
                            Contexto.cash_forma_pagamento.AddObject(item);
                        // Saved once inside the if, so all four methods are written together or
                        // not at all.
                        Contexto.SaveChanges();
                    }
                }
                catch (Exception exc)
                {
                    EstruturaBase.ErroDadosFixos = "Dados Fixos em cash_forma_pagamento :" + exc.InnerException;
                    return;
                }
                // The configured database address is replaced by "LOCALHOST" when it equals this
                // computer's name after both are upper-cased and accents are stripped from the
                // computer name. With setting "caixa01" on a machine named "CAIXA01", both sides
                // read "CAIXA01" and the local address is used. Accents are removed only from the
                // computer name, not from the setting. This part sits outside any try, so an
                // exception here, such as a null setting, leaves the constructor.
                var Server = Settings.Default.enderecoBanco;
                if (Settings.Default.enderecoBanco.ToUpper() == TrataString.RemoveAcentos(SystemInformation.ComputerName).ToUpper())
                    Server = "LOCALHOST";
                // The connection string is built from the chosen server, the configured database
                // name and the user, password and port held by Login. The connection is separate
                // from the entity context and is disposed by the using block when the SQL pass
                // ends.
                using (MySqlConnection conn = new MySqlConnection("server=" + Server + ";database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer))
                {
                    // SQL pass: five UPDATEs, each turning NULL values of one payroll-event flag
                    // into 0. Each statement only touches rows that are still NULL, so running it
                    // again changes nothing. Any failure jumps to the catch, which closes the
                    // connection without recording a message, and the payroll-event step below
                    // still runs.
                    try
                    {
                        // Opening inside the try means an unreachable server or rejected login is
                        // swallowed like any other error in this pass.
                        conn.Open();
                        // The first flag backfilled is stat_agrupa_hollerith; the four statements
                        // after it follow the same pattern for other flags of the same table.
                        MySqlCommand cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_agrupa_hollerith = 0 WHERE stat_agrupa_hollerith is null;", conn);
                        cmd.CommandType = CommandType.Text;
                        // Each statement gets its own transaction, committed right after it runs
                        // and before the next one begins on the same connection; if the third
                        // UPDATE fails, the first two remain committed.
                        MySqlTransaction transaction = conn.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                        cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_salario_base = 0 WHERE stat_salario_base is null;", conn);
                        cmd.CommandType = CommandType.Text;
                        transaction = conn.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                        // stat_ocorrencia_unica_periodo and stat_salario_base, backfilled just
                        // above, are among the flags the payroll-event list below sets for its new
                        // events 1 and 2.
                        cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_ocorrencia_unica_periodo = 0 WHERE stat_ocorrencia_unica_periodo is null;", conn);
                        cmd.CommandType = CommandType.Text;
                        transaction = conn.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                        cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_evento_fixo = 0 WHERE stat_evento_fixo is null;", conn);
                        cmd.CommandType = CommandType.Text;
                        transaction = conn.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                        // stat_desconto_inss is the flag the next step forces to true on event 5;
                        // after this update a NULL there has become 0, so that step's == false
                        // test can find it.
                        cmd = new MySqlCommand("UPDATE cash_evento_folha_pagamento SET stat_desconto_inss = 0 WHERE stat_desconto_inss is null;", conn);
                        cmd.CommandType = CommandType.Text;
                        transaction = conn.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                        // The connection is closed both here and in the catch, and the using block
                        // disposes it in either case.
                        conn.Close();
                    }
                    catch (Exception) { conn.Close(); }
                }
                // Payroll-event step: unlike the empty-table checks above, it runs its lookups on
                // every construction, adding each listed event that is missing and making sure
                // event 5 carries the INSS discount flag. A failure records the table name and
                // ends the constructor before the cheque statuses.
                try
                {

                    // The list holds 13 events numbered 1 to 10 and 12 to 14; no event 11 is in
                    // it, so an event 11 is neither added nor changed here. Type "P" marks an
                    // earning and "D" a deduction.
                    var eventosFixosFolha = new System.Collections.Generic.List<cash_evento_folha_pagamento>();
                    // Only event 1 is flagged as the salary base, events 1 and 2 as once per
                    // period, and event 5 as the INSS discount; every flag not set in the list or
                    // in the chained assignment below stays at the entity's default.
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 1, nome_evento = "SALÁRIO BASE", tipo_provento_desconto = "P", stat_salario_base = true, stat_ocorrencia_unica_periodo = true }); 
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 2, nome_evento = "ADIANTAMENTO QUINZENAL", tipo_provento_desconto = "P", stat_ocorrencia_unica_periodo = true });  
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 3, nome_evento = "SALDO CREDOR MÊS ANTERIOR", tipo_provento_desconto = "P" });                 
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 4, nome_evento = "SALDO DEVEDOR MÊS ANTERIOR", tipo_provento_desconto = "D" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 5, nome_evento = "I.N.S.S.", tipo_provento_desconto = "D", stat_desconto_inss = true });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 6, nome_evento = "I.R.R.F.", tipo_provento_desconto = "D" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 7, nome_evento = "ADIANTAMENTO QUINZENAL (DESCONTO)", tipo_provento_desconto = "D" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 8, nome_evento = "DESCONTO ADIANTAMENTO PARCELADO", tipo_provento_desconto = "D" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 9, nome_evento = "FALTAS", tipo_provento_desconto = "D" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 10, nome_evento = "ADIANTAMENTO / VALE / REQUISIÇÃO", tipo_provento_desconto = "D" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 12, nome_evento = "13º SALÁRIO 1ª PARCELA", tipo_provento_desconto = "P" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 13, nome_evento = "13º SALÁRIO INTEGRAL", tipo_provento_desconto = "P" });
                    eventosFixosFolha.Add(new cash_evento_folha_pagamento { nume_evento = 14, nome_evento = "13º SALÁRIO - DESCONTO DA 1ª PARCELA", tipo_provento_desconto = "D" });
                    // Each listed event costs one lookup query, so the loop runs 13 queries before
                    // the single save.
                    foreach (var item in eventosFixosFolha)
                    {
                        // The lookup matches on nume_evento alone, not on company, and takes the
                        // first matching row. If the table already holds events 1 to 10, only 12,
                        // 13 and 14 are inserted.
                        var evento = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == item.nume_evento);
                        // When the event is missing, the instance from the list is itself filled
                        // in and added; no copy is made.
                        if (evento == null)
                        {
                            // This chained assignment sets the other flags to false; the flags given
                            // in the list above (salary base, single occurrence, INSS) keep their
                            // value. Only stat_interno_sistema is set true.
                            item.stat_evento_fixo =
                            item.stat_agrupa_hollerith =
                            item.stat_outros_proventos =
                            item.stat_pro_labore =
                            item.stat_salario_familia =
                            item.stat_ferias =
                            item.stat_decimo_terceiro =
                            item.stat_desconto_irrf = false;
                            // A new event also gets a fixed value of 0 and company 1, set here
                            // whatever company Login.EmpresaRegistrada holds.
                            item.valo_fixo = (Decimal)0;
                            item.stat_interno_sistema = true;
                            item.codi_empresa = 1;
                            // Only marked for insertion; every new event and the event-5 change
                            // below are written together by the SaveChanges after the loop.
                            Contexto.cash_evento_folha_pagamento.AddObject(item);
                        }
                        else if (evento.nume_evento == 5) //INSS
                        {
                            // Existing events other than 5 are not compared or updated, so changes
                            // users made to their names, types or flags remain. For event 5, a row
                            // whose flag is false is set to true and one already true is left as
                            // it is.
                            if (evento.stat_desconto_inss == false)
                                evento.stat_desconto_inss=true;
                        }
                    }
                    // One save covers all inserted events and the event-5 change, and it runs even
                    // when the loop changed nothing. Entities left pending by the cash-register
                    // step are sent again here too, and a failure from any of them is reported
                    // under this payroll-event message.
                    Contexto.SaveChanges();
                }
                catch (Exception exc)
                {
                    // Same pattern as the other steps: the inner exception is appended, and the
                    // return skips the cheque-status step that follows.
                    EstruturaBase.ErroDadosFixos = "Dados Fixos em cash_evento_folha_pagamento :" + exc.InnerException;
                    return;
                }
                // Cheque-status step: inserts four statuses for received cheques only when the
                // table is empty; it is the last step, so a failure here only records its message.
                try
                {
                    // As with the other seeded tables, a single existing status stops the whole
                    // insert, so missing defaults are not added to a non-empty table.
                    if (Contexto.cash_cheque_recebido_status.Count() < 1)
                    {
                        var StatusChequeRecebido = new System.Collections.Generic.List<cash_cheque_recebido_status>();
                        // The four statuses are pre-dated ("PRE"), cash ("VIS"), held in custody
                        // ("CUS") and returned ("DEV"), each stored as an abbreviation with a
                        // short description.
                        StatusChequeRecebido.Add(new cash_cheque_recebido_status { abre_cheque_status = "PRE", desc_cheque_status = "CH.PRÉ" });
                        StatusChequeRecebido.Add(new cash_cheque_recebido_status { abre_cheque_status = "VIS", desc_cheque_status = "CH.A VISTA" });
                        StatusChequeRecebido.Add(new cash_cheque_recebido_status { abre_cheque_status = "CUS", desc_cheque_status = "CH.EM CUSTÓDIA" });
                        StatusChequeRecebido.Add(new cash_cheque_recebido_status { abre_cheque_status = "DEV", desc_cheque_status = "CH.DEVOLVIDO" });
                        foreach (var item in StatusChequeRecebido)
                            Contexto.cash_cheque_recebido_status.AddObject(item);
                        // Saved inside the if, so nothing is written when statuses already exist.
                        Contexto.SaveChanges();
                    }
                }
                catch (Exception exc)
                {
                    // Recording the message still matters here, since ErroDadosFixos is the only
                    // sign left of the failure.
                    EstruturaBase.ErroDadosFixos = "Dados Fixos em cash_cheque_recebido_status :" + exc.InnerException;
                    // Nothing follows this step, so the return only leaves the using block a
                    // little earlier, disposing the context just as a normal exit would.
                    return;
                }
           
            }
        }
    }
}
