/*
 * Builds, in memory, the column layout of the cash and farm database tables as Titanium.Tabela
 * objects and makes them available through the public Tabelas list. All the work happens in the
 * constructor. Each block creates one Tabela, appends its Titanium.Campo entries in column order
 * and then adds the finished table to Tabelas, so the list keeps declaration order and the two
 * farms tables come last. Column types are passed as MySQL-style DDL fragments that carry
 * nullability and defaults. In every table only the first Campo gets true as its third argument,
 * and each new Estrutura rebuilds every table from scratch.
 */
using System;
using System.Collections.Generic;
using Titanium;

namespace Cash
{
    /// <summary>
    /// Holds no behaviour besides its constructor; everything a caller needs is in Tabelas once the
    /// object exists.
    /// </summary>
    public class Estrutura
    {
        /// <summary>
        /// Public and mutable, so every caller holding this Estrutura sees and can change the same
        /// list. Entries appear in the order the constructor adds them, which is the order anyone
        /// iterating the list meets the tables. The list is created empty by this initializer and
        /// is filled only inside the constructor body.
        /// </summary>
        public List<Titanium.Tabela> Tabelas = new List<Titanium.Tabela>();

        /// <summary>
        /// Every block here follows the same steps: a Tabela created with its SQL name, an empty
        /// second argument and false, then Campo entries in the exact column order, then
        /// Tabelas.Add. A column added to one table is not propagated anywhere else, so tables that
        /// share a shape, such as the rateio tables or the arquivo copies, have to be edited one by
        /// one.
        /// </summary>
        public Estrutura()
        {
            // Header row for grouping several receivables into one. Its int AUTO_INCREMENT key is
            // the value that the item and recebimento tables below carry in
            // codi_agrupamento_conta_receber. Being int, the ids can reach 2,147,483,647, while
            // the company, relationship and portfolio references in the next columns are smallint
            // and stop at 32,767.
            Titanium.Tabela CashAgrupamentoContaReceber = new Titanium.Tabela("cash_agrupamento_conta_receber", "", false);
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber", "int AUTO_INCREMENT", true));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            // Two portfolio columns of the same smallint type sit side by side here, one with the
            // _agrupar suffix and one without, and the same pair appears in
            // cash_conta_pagar_agrupamento.
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("codi_carteira_cobranca_agrupar", "smallint", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint", false));
            // These eight date columns are NOT NULL and declare no default, so every insert has to
            // supply a value for each of them; a row cannot be stored with only the grouping date
            // filled in.
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_agrupamento", "date not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_emissao_inicial", "date not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_emissao_final", "date not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_vencimento_inicial", "date not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_vencimento_final", "date not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_vencimento", "date not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_juros", "date not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("data_recebimento", "date not null", false));
            // Amounts here use decimal(10,2), so the largest storable value is 99,999,999.99. The
            // percentage columns next to them use decimal(6,2), which tops out at 9,999.99, while
            // perc_multa and perc_juro_diario further down use decimal(5,2) and stop at 999.99.
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("valo_documento", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("perc_acrescimo", "decimal(6,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("valo_acrescimo", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("perc_deducao", "decimal(6,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("valo_deducao", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("valo_liquido", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("valo_liquidado", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("valo_aberto", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("perc_multa", "decimal(5,2) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("perc_juro_diario", "decimal(5,2) not null", false));
            // Fixed-width char(13), also NOT NULL without a default, so a status must be given on
            // insert. The live receivable and payable tables store situ_conta as varchar(13)
            // instead, with the same 13-character limit.
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("situ_conta", "char(13) not null", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("obse_documento", "varchar(150)", false));
            // The four invoice columns are NOT NULL with default 0, so a grouping inserted without
            // any invoice link holds 0 in each of them rather than NULL.
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("codi_nfe", "int not null default 0", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("nume_nfe", "int not null default 0", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("codi_nfce", "int not null default 0", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("nume_nfce", "int not null default 0", false));
            // In MySQL boolean is stored as tinyint(1) and false is 0, so this flag reads back as
            // 0 until it is set.
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("stat_entra_cartao_deb_cred", "boolean not null default false", false));
            // varchar(12), the same width used for nume_boleto in cash_conta_receber and
            // cash_boleto_cobranca, so a value fits in all three places.
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("nume_boleto", "varchar(12)", false));
            CashAgrupamentoContaReceber.Campos.Add(new Titanium.Campo("info_adicional_boleto", "varchar(30)", false));
            Tabelas.Add(CashAgrupamentoContaReceber);

            // One row per receivable placed into a grouping: codi_agrupamento_conta_receber points
            // at the header above and codi_conta_receber at the grouped receivable. Both link
            // columns are nullable with no default, while the four amounts below are NOT NULL
            // without default and must always be supplied.
            Titanium.Tabela CashAgrupamentoContaReceberItem = new Titanium.Tabela("cash_agrupamento_conta_receber_item", "", false);
            CashAgrupamentoContaReceberItem.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_item", "int AUTO_INCREMENT", true));
            CashAgrupamentoContaReceberItem.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber", "int", false));
            CashAgrupamentoContaReceberItem.Campos.Add(new Titanium.Campo("codi_conta_receber", "int", false));
            CashAgrupamentoContaReceberItem.Campos.Add(new Titanium.Campo("valo_acrescimo", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceberItem.Campos.Add(new Titanium.Campo("valo_deducao", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceberItem.Campos.Add(new Titanium.Campo("valo_liquidado", "decimal(10,2) not null", false));
            CashAgrupamentoContaReceberItem.Campos.Add(new Titanium.Campo("valo_aberto", "decimal(10,2) not null", false));
            Tabelas.Add(CashAgrupamentoContaReceberItem);

            // Receipts recorded against a grouping rather than against a single receivable; the
            // second column links back to the header in cash_agrupamento_conta_receber. Its column
            // set closely follows cash_conta_receber_recebimento, with nume_modalidade declared
            // tinyint here (range -128 to 127) against smallint in that table.
            Titanium.Tabela CashAgrupamentoContaReceberRecebimento = new Titanium.Tabela("cash_agrupamento_conta_receber_recebimento", "", false);
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int AUTO_INCREMENT", true));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber", "int", false));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("data_recebimento", "date not null", false));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("nume_modalidade", "tinyint not null", false));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_instituicao_financeira", "smallint", false));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("valo_recebimento", "decimal(10,2) not null", false));
            // codi_banco_caixa and codi_cheque are NOT NULL with no default, so an insert must
            // name both; codi_caixa_diario_controle, by contrast, falls back to 0 when omitted.
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint not null", false));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_caixa_diario_controle", "int not null default 0", false));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_cheque", "int not null", false));
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            // varchar(12), the same width as nume_nsu_meio_eletronico in
            // cash_conta_receber_recebimento and its arquivo copy.
            CashAgrupamentoContaReceberRecebimento.Campos.Add(new Titanium.Campo("nume_nsu_meio_eletronico", "varchar(12)", false));
            Tabelas.Add(CashAgrupamentoContaReceberRecebimento);

            // Control header for a balance sheet run, keyed by an int AUTO_INCREMENT id that the
            // rows of cash_balanco_financeiro carry as codi_balanco_financeiro_controle. Opening
            // and closing are stored as Datetime, keeping the time of day, unlike the plain Date
            // columns used for movements elsewhere.
            Titanium.Tabela CashBalancoFinanceiroControle = new Titanium.Tabela("cash_balanco_financeiro_controle", "", false);
            CashBalancoFinanceiroControle.Campos.Add(new Titanium.Campo("codi_balanco_financeiro_controle", "int AUTO_INCREMENT", true));
            CashBalancoFinanceiroControle.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashBalancoFinanceiroControle.Campos.Add(new Titanium.Campo("data_hora_abertura", "Datetime", false));
            CashBalancoFinanceiroControle.Campos.Add(new Titanium.Campo("data_hora_fechamento", "Datetime", false));
            CashBalancoFinanceiroControle.Campos.Add(new Titanium.Campo("usua_abertura", "varchar(30)", false));
            CashBalancoFinanceiroControle.Campos.Add(new Titanium.Campo("usua_fechamento", "varchar(30)", false));
            Tabelas.Add(CashBalancoFinanceiroControle);

            // Lines of one balance sheet run. Group, subgroup and item are each a single
            // character, so each level can hold only one symbol; tota_grupo defaults to false. The
            // four saldo columns are nullable decimal(10,2), reaching at most 99,999,999.99, and
            // carry no default.
            Titanium.Tabela CashBalancoFinanceiro = new Titanium.Tabela("cash_balanco_financeiro", "", false);
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("codi_balanco_financeiro", "int AUTO_INCREMENT", true));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("codi_balanco_financeiro_controle", "int", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("nome_conta_patrimonial", "varchar(80)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("tipo_ativo_passivo", "char(1)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("grup_conta", "char(1)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("subg_conta", "char(1)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("item_conta", "char(1)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("tota_grupo", "boolean not null default false", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("sald_inicial_conta", "decimal(10,2)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("sald_final_conta", "decimal(10,2)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("sald_inicial_grupo", "decimal(10,2)", false));
            CashBalancoFinanceiro.Campos.Add(new Titanium.Campo("sald_final_grupo", "decimal(10,2)", false));
            Tabelas.Add(CashBalancoFinanceiro);

            // Card brand register. Its key is smallint AUTO_INCREMENT, so generated ids stop at
            // 32,767. Prazo columns are day counts in smallint, and each of debit and credit has
            // its own fee, destination bank or cash account and operational account for the fee.
            Titanium.Tabela CashBandeiraCartao = new Titanium.Tabela("cash_bandeira_cartao", "", false);
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_bandeira_cartao", "smallint AUTO_INCREMENT", true));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("nome_bandeira_cartao", "varchar(20)", false));
            // NOT NULL with default 0, so a brand created without this code holds 0 rather than
            // NULL.
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_bandeira_cartao_nfe", "smallint not null default 0", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("dias_prazo_debito", "smallint", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("dias_prazo_credito", "smallint", false));
            // decimal(10,2) keeps two decimals, so a fee entered as 2.375 is rounded by MySQL to
            // 2.38 on insert.
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("taxa_credito", "decimal(10,2)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("taxa_debito", "decimal(10,2)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_banco_caixa_destino_debito", "smallint", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_banco_caixa_destino_credito", "smallint", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_conta_operacional_taxa_credito", "smallint", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_conta_operacional_taxa_debito", "smallint", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("nome_razao_social", "varchar(45)", false));
            // Document numbers, phone and postal code are stored as text, so leading zeros
            // survive: a postal code of 01234567 keeps its first 0, which an integer column would
            // drop. Widths limit the digits: 14 for nume_cnpj and nume_telefone, 8 for ende_cep.
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("nume_cnpj", "varchar(14)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("nume_ie", "varchar(20)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("nume_telefone", "varchar(14)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("ende_logradouro", "varchar(150)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("ende_numero", "varchar(5)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("ende_complemento", "varchar(20)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("ende_cep", "varchar(8)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("ende_bairro", "varchar(45)", false));
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("codi_municipio", "smallint", false));
            // Defaults to 0 when not given; cash_instituicao_financeira declares the same column
            // the same way.
            CashBandeiraCartao.Campos.Add(new Titanium.Campo("indi_prioridade", "smallint not null default 0", false));
            Tabelas.Add(CashBandeiraCartao);

            // One row per bank slip. It holds the slip identifiers, the dates of remittance and
            // return files, the delivery timestamps, the amounts and the return status fields,
            // keyed by an int AUTO_INCREMENT id.
            Titanium.Tabela CashBoletoCobranca = new Titanium.Tabela("cash_boleto_cobranca", "", false);
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("codi_boleto_cobranca", "int AUTO_INCREMENT", true));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            // Both links are NOT NULL with default 0: a slip written for a single receivable and
            // not for a grouping holds 0 in codi_agrupamento_conta_receber, and the reverse case
            // holds 0 in codi_conta_receber.
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("codi_conta_receber", "int not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber", "int not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("nume_boleto", "varchar(12)", false));
            // varchar(18), wider than the 12 characters allowed for nume_boleto on the line above.
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("nosso_numero", "varchar(18)", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("data_emissao", "Date", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("data_remessa", "Date", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("data_retorno", "Date", false));
            // These eight DateTime columns are nullable and declare no default, so each stays NULL
            // until the code that records that delivery writes a timestamp into it.
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_area_do_cliente", "DateTime", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_enviado_whats", "DateTime", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_enviado_api_meta", "DateTime", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_enviado_email", "DateTime", false));
            // smallint, so the largest number this column can hold is 32,767.
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("nume_nfse", "smallint", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_enviado_nfse_area_do_cliente", "DateTime", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_enviado_nfse_whats", "DateTime", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_enviado_nfse_api_meta", "DateTime", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("hora_enviado_nfse_email", "DateTime", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("info_adicional", "varchar(35)", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("nome_arquivo_remessa", "varchar(35)", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("nome_arquivo_retorno", "varchar(35)", false));
            // The seven amount columns are NOT NULL with default 0, so a freshly inserted slip
            // reads 0.00 in any amount that was not given. Each tops out at 99,999,999.99.
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("valo_boleto", "Decimal(10,2) not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("valo_desconto", "Decimal(10,2) not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("valo_abatimento", "Decimal(10,2) not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("valo_juros", "Decimal(10,2) not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("valo_multa", "Decimal(10,2) not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("valo_recebido", "Decimal(10,2) not null default 0", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("valo_despesa_cobranca", "Decimal(10,2) not null default 0", false));
            // Return status is split over three text columns of widths 1, 2 and 10, followed by a
            // 50-character observation; all four are nullable.
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("situ_boleto", "char(1)", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("stat_retorno", "varchar(2)", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("stat_motivo", "varchar(10)", false));
            CashBoletoCobranca.Campos.Add(new Titanium.Campo("obse_retorno", "varchar(50)", false));
            Tabelas.Add(CashBoletoCobranca);

            // Daily cash movements. Each row belongs to an opening of the cash register through
            // codi_caixa_diario_controle, whose int key lives in cash_caixa_diario_controle.
            // Amounts use decimal(12,2), up to 9,999,999,999.99, wider than most amount columns in
            // this file.
            Titanium.Tabela CashCaixaDiario = new Titanium.Tabela("cash_caixa_diario", "", false);
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_caixa_diario", "int AUTO_INCREMENT", true));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_caixa_diario_controle", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("data_movimento", "Date", false));
            // A bare char in MySQL means char(1), so tipo_movimento holds a single character.
            CashCaixaDiario.Campos.Add(new Titanium.Campo("tipo_movimento", "char", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_modalidade", "smallint", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("tipo_origem_movimento", "smallint", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("valo_movimento", "decimal(12,2)", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("hist_movimento", "varchar(150)", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            // The origin links from here to codi_devolucao_venda are nullable ints with no
            // default, so a movement inserted without them holds NULL in each rather than 0.
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_conta_corrente", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_conta_pagar_pagamento", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_cheque_recebido", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_venda", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_atend_medico", "int", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_devolucao_venda", "int", false));
            // MySQL treats FALSE as 0, so these two integer reversal links default to 0 like the
            // reversal links in other tables that use 0 or '0'.
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_caixa_diario_estornado", "int not null default false", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_caixa_diario_estorno", "int not null default false", false));
            // Both flags are NOT NULL with default false, so they read 0 unless set on insert or
            // update.
            CashCaixaDiario.Campos.Add(new Titanium.Campo("stat_nao_altera_saldo", "boolean not null default false", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("stat_debita_ficha_funcionario", "boolean not null default false", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashCaixaDiario.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            Tabelas.Add(CashCaixaDiario);

            // One row per opening of a cash register. Its int key is the value carried as
            // codi_caixa_diario_controle by cash_caixa_diario, cash_caixa_diario_estoque_produto
            // and the two recebimento tables.
            Titanium.Tabela CashCaixaDiarioControle = new Titanium.Tabela("cash_caixa_diario_controle", "", false);
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("codi_caixa_diario_controle", "int AUTO_INCREMENT", true));
            // smallint unsigned runs from 0 to 65,535, twice the positive range of the signed
            // smallint used for most other numbers here; it defaults to 0.
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("nume_caixa_diario_controle", "smallint unsigned not null default 0", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("data_hora_abertura", "Datetime", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("data_movimento", "Date", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("data_hora_fechamento", "Datetime", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("usua_abertura", "varchar(30)", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("usua_fechamento", "varchar(30)", false));
            // Opening and closing balances are nullable decimal(10,2), so the largest balance
            // storable is 99,999,999.99 even though movements in cash_caixa_diario allow up to
            // 9,999,999,999.99.
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("saldo_inicial", "decimal(10,2)", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("saldo_final", "decimal(10,2)", false));
            CashCaixaDiarioControle.Campos.Add(new Titanium.Campo("stat_conferido", "boolean not null default false", false));
            Tabelas.Add(CashCaixaDiarioControle);

            // Per-product stock quantities tied to a cash register opening. qtde_estoque is
            // decimal(10,3), keeping three decimals with at most 9,999,999.999, so fractional
            // quantities such as 1.250 are kept exactly.
            Titanium.Tabela CashCaixaDiarioEstoqueProduto = new Titanium.Tabela("cash_caixa_diario_estoque_produto", "", false);
            CashCaixaDiarioEstoqueProduto.Campos.Add(new Titanium.Campo("codi_caixa_diario_estoque_produto", "int AUTO_INCREMENT", true));
            CashCaixaDiarioEstoqueProduto.Campos.Add(new Titanium.Campo("codi_caixa_diario_controle", "int", false));
            CashCaixaDiarioEstoqueProduto.Campos.Add(new Titanium.Campo("codi_produto", "int", false));
            CashCaixaDiarioEstoqueProduto.Campos.Add(new Titanium.Campo("codi_departamento_produto", "smallint", false));
            CashCaixaDiarioEstoqueProduto.Campos.Add(new Titanium.Campo("qtde_estoque", "decimal(10,3)", false));
            Tabelas.Add(CashCaixaDiarioEstoqueProduto);

            // Splits one cash movement over cost centres and accounts; codi_caixa_diario is the
            // movement it belongs to. The same column set, from codi_centro_custo to valo_rateio,
            // appears in the cheque and current account rateio tables and in
            // cash_conta_pagar_rateio.
            Titanium.Tabela CashCaixaDiarioRateio = new Titanium.Tabela("cash_caixa_diario_rateio", "", false);
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_caixa_diario_rateio", "int AUTO_INCREMENT", true));
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_caixa_diario", "int", false));
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            // The quoted '0' default is converted by MySQL to the integer 0, so this column
            // behaves as NOT NULL default 0.
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_debito", "smallint", false));
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_credito", "smallint", false));
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            // Has DEFAULT 0 but no NOT NULL, so an omitted value becomes 0 while an explicit NULL
            // is still accepted.
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("codi_safra", "smallint DEFAULT 0", false));
            CashCaixaDiarioRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashCaixaDiarioRateio);

            // Accounts used for manual splits of cash movements. Its key is named codi_conta and
            // is a smallint AUTO_INCREMENT, the same type as codi_conta_rateio in
            // cash_caixa_diario_manual_rateio; the two centre and account columns default to 0.
            Titanium.Tabela CashCaixaDiarioManualContaRateio = new Titanium.Tabela("cash_caixa_diario_manual_conta_rateio", "", false);
            CashCaixaDiarioManualContaRateio.Campos.Add(new Titanium.Campo("codi_conta", "smallint AUTO_INCREMENT", true));
            CashCaixaDiarioManualContaRateio.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            CashCaixaDiarioManualContaRateio.Campos.Add(new Titanium.Campo("nome_conta", "varchar(20)", false));
            CashCaixaDiarioManualContaRateio.Campos.Add(new Titanium.Campo("tipo_conta", "char(1)", false));
            CashCaixaDiarioManualContaRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint not null default 0", false));
            CashCaixaDiarioManualContaRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint not null default 0", false));
            Tabelas.Add(CashCaixaDiarioManualContaRateio);

            // Manual split lines: each row ties a cash movement to one manual account with an
            // amount, which defaults to 0 when not given.
            Titanium.Tabela CashCaixaDiarioManualRateio = new Titanium.Tabela("cash_caixa_diario_manual_rateio", "", false);
            CashCaixaDiarioManualRateio.Campos.Add(new Titanium.Campo("codi_caixa_diario_manual_rateio", "int AUTO_INCREMENT", true));
            CashCaixaDiarioManualRateio.Campos.Add(new Titanium.Campo("codi_caixa_diario", "int", false));
            CashCaixaDiarioManualRateio.Campos.Add(new Titanium.Campo("codi_conta_rateio", "smallint", false));
            CashCaixaDiarioManualRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2) not null default 0", false));
            Tabelas.Add(CashCaixaDiarioManualRateio);

            // Movement ledger for prepaid cards, one row per entry with date, single-character
            // type, decimal(12,2) amount and optional links to receipts and sale returns. The
            // reversal pair at the end defaults to '0', converted by MySQL to 0.
            Titanium.Tabela CashCartaoPrepago = new Titanium.Tabela("cash_cartao_prepago", "", false);
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("codi_cartao_prepago", "int AUTO_INCREMENT", true));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("data_movimento", "Date", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("tipo_movimento", "char", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("valo_movimento", "decimal(12,2)", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("hist_movimento", "varchar(150)", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("codi_devolucao_venda", "int", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("codi_cartao_prepago_estornado", "int not null default '0'", false));
            CashCartaoPrepago.Campos.Add(new Titanium.Campo("codi_cartao_prepago_estorno", "int not null default '0'", false));
            Tabelas.Add(CashCartaoPrepago);

            // Small lookup of collection portfolios, with a 20-character description and a
            // 3-character abbreviation; the exclusive cost centre link is nullable with no
            // default.
            Titanium.Tabela CashCarteiraCobranca = new Titanium.Tabela("cash_carteira_cobranca", "", false);
            CashCarteiraCobranca.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint AUTO_INCREMENT", true));
            CashCarteiraCobranca.Campos.Add(new Titanium.Campo("desc_carteira_cobranca", "varchar(20)", false));
            CashCarteiraCobranca.Campos.Add(new Titanium.Campo("abre_carteira_cobranca", "varchar(3)", false));
            CashCarteiraCobranca.Campos.Add(new Titanium.Campo("codi_centro_custo_exclusivo", "smallint", false));
            Tabelas.Add(CashCarteiraCobranca);

            // Cheques issued by the company. Besides dates, value and printing data it carries
            // optional links to a relationship, an employee, an issuer and a payable payment, all
            // nullable with no default.
            Titanium.Tabela CashChequeProprio = new Titanium.Tabela("cash_cheque_proprio", "", false);
            CashChequeProprio.Campos.Add(new Titanium.Campo("codi_cheque_proprio", "int AUTO_INCREMENT", true));
            CashChequeProprio.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("valo_cheque_proprio", "decimal(10,2)", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("data_emissao", "date", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("data_vencimento", "date", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("data_compensacao", "date", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("desc_cheque_proprio", "varchar(200)", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            // Number and booklet are int, while the series is text of up to 5 characters.
            CashChequeProprio.Campos.Add(new Titanium.Campo("nume_cheque_proprio", "int", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("seri_cheque_proprio", "varchar(5)", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("tala_cheque_proprio", "int", false));
            // Unlike most flags in this file, these two booleans are nullable with no default, so
            // a new cheque reads NULL in them until a value is written.
            CashChequeProprio.Campos.Add(new Titanium.Campo("stat_impresso", "boolean", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("stat_cancelado", "boolean", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("nome_favorecido", "varchar(120)", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("tipo_favorecido", "char(1)", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            // smallint, the same type as the key of cash_cheque_proprio_emitente below.
            CashChequeProprio.Campos.Add(new Titanium.Campo("codi_cheque_proprio_emitente", "smallint", false));
            CashChequeProprio.Campos.Add(new Titanium.Campo("codi_conta_pagar_pagamento", "int", false));
            Tabelas.Add(CashChequeProprio);

            Titanium.Tabela CashChequeProprioEmitente = new Titanium.Tabela("cash_cheque_proprio_emitente", "", false);
            CashChequeProprioEmitente.Campos.Add(new Titanium.Campo("codi_cheque_proprio_emitente", "smallint AUTO_INCREMENT", true));
            CashChequeProprioEmitente.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashChequeProprioEmitente.Campos.Add(new Titanium.Campo("nome_emitente", "varchar(60)", false));
            Tabelas.Add(CashChequeProprioEmitente);

            // Print layout for issued cheques. The key is smallint(2) without AUTO_INCREMENT, so
            // every insert must supply its own id. In MySQL the (2) is only a display width; each
            // of these columns still stores -32,768 to 32,767.
            Titanium.Tabela CashChequeProprioLayout = new Titanium.Tabela("cash_cheque_proprio_layout", "", false);
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("codi_cheque_proprio_layout", "smallint(2)", true));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nome_layout", "varchar(20)", false));
            // The nume_coluna_ columns hold horizontal positions of each printed element, and the
            // nume_linha_ columns further down hold their vertical positions.
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_valor", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_extenso_1", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_extenso_2", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_favorecido", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_cidade", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_dia", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_mes", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_ano", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_coluna_observacao", "smallint(2)", false));
            // Number of year digits to print, stored like every other layout value as smallint(2).
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("qtde_digito_ano", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_valor", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_extenso_1", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_extenso_2", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_favorecido", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_cidade_data", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_observacao", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_folha", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_linha_pagina", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("qtde_folha_pagina", "smallint(2)", false));
            CashChequeProprioLayout.Campos.Add(new Titanium.Campo("nume_digito_microajuste", "smallint(2)", false));
            Tabelas.Add(CashChequeProprioLayout);

            // Rateio lines for an issued cheque, with the same column set as
            // cash_caixa_diario_rateio. codi_cheque_proprio is int(11); the (11) is only a display
            // width, so the range equals plain int.
            Titanium.Tabela CashChequeProprioRateio = new Titanium.Tabela("cash_cheque_proprio_rateio", "", false);
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_cheque_proprio_rateio", "int AUTO_INCREMENT", true));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_cheque_proprio", "int(11)", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_debito", "smallint", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_credito", "smallint", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("codi_safra", "smallint DEFAULT 0", false));
            CashChequeProprioRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashChequeProprioRateio);

            // Received cheques. Agency, account and cheque numbers are varchar(10) text, so
            // leading zeros are kept; ncpf_emitente and cnpj_emitente hold up to 11 and 14
            // characters. The dates of issue, due, settlement, cancellation, return and status
            // change are all nullable.
            Titanium.Tabela CashChequeRecebido = new Titanium.Tabela("cash_cheque_recebido", "", false);
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_cheque_recebido", "int AUTO_INCREMENT", true));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("tipo_cheque", "char", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_sistema_banco", "smallint", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("nume_agencia", "VARCHAR(10)", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("nume_conta_corrente", "VARCHAR(10)", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("nume_cheque", "VARCHAR(10)", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("valo_cheque", "DECIMAL(10,2)", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("nome_emitente", "VARCHAR(60)", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("ncpf_emitente", "VARCHAR(11)", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("cnpj_emitente", "VARCHAR(14)", false));
            // NOT NULL default false, so a cheque entered without this flag reads 0.
            CashChequeRecebido.Campos.Add(new Titanium.Campo("stat_restricao_cpf_cnpj", "boolean not null default false", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("data_emissao", "DATE", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("data_vencimento", "DATE", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("data_baixa", "DATE", false));
            // Defaults to 0 when no settlement bank or cash account is given.
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_banco_caixa_baixa", "smallint not null default 0", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("data_cancelamento", "DATE", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("data_devolucao", "DATE", false));
            // smallint, matching the key type of cash_cheque_recebido_status below.
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_cheque_status", "smallint", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("data_status", "DATE", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("obse_cheque", "VARCHAR(150)", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashChequeRecebido.Campos.Add(new Titanium.Campo("codi_ixletia", "int", false));
            Tabelas.Add(CashChequeRecebido);

            // Rateio lines for a received cheque. Here codi_safra is plain smallint with no
            // default, so an omitted value stays NULL instead of becoming 0 as it does in
            // cash_caixa_diario_rateio.
            Titanium.Tabela CashChequeRecebidoRateio = new Titanium.Tabela("cash_cheque_recebido_rateio", "", false);
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_cheque_recebido_rateio", "int AUTO_INCREMENT", true));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_cheque_recebido", "int", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_debito", "smallint", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_credito", "smallint", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            CashChequeRecebidoRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashChequeRecebidoRateio);

            // Status lookup for received cheques: a 3-character abbreviation, a 20-character
            // description and a flag, false by default, governing visibility during sales.
            Titanium.Tabela CashChequeRecebidoStatus = new Titanium.Tabela("cash_cheque_recebido_status", "", false);
            CashChequeRecebidoStatus.Campos.Add(new Titanium.Campo("codi_cheque_recebido_status", "smallint AUTO_INCREMENT", true));
            CashChequeRecebidoStatus.Campos.Add(new Titanium.Campo("abre_cheque_status", "char(3)", false));
            CashChequeRecebidoStatus.Campos.Add(new Titanium.Campo("desc_cheque_status", "varchar(20)", false));
            CashChequeRecebidoStatus.Campos.Add(new Titanium.Campo("stat_visivel_venda", "boolean not null default false", false));
            Tabelas.Add(CashChequeRecebidoStatus);

            // TEF reconciliation rows per sale instalment. The three amounts are decimal(14,2), up
            // to 999,999,999,999.99, each NOT NULL default 0, and tipo_meio_pagamento is a tinyint
            // that defaults to 0.
            Titanium.Tabela CashConciliacaoTef = new Titanium.Tabela("cash_conciliacao_tef", "", false);
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("codi_conciliacao_tef", "int AUTO_INCREMENT", true));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("codi_venda_parcela", "int", false));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("tipo_meio_pagamento", "tinyint not null default 0", false));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("data_lancamento", "date", false));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("data_recebimento", "date", false));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("valo_bruto", "decimal(14,2) not null default 0", false));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("valo_taxa", "decimal(14,2) not null default 0", false));
            CashConciliacaoTef.Campos.Add(new Titanium.Campo("valo_recebido", "decimal(14,2) not null default 0", false));
            Tabelas.Add(CashConciliacaoTef);

            // Customer account ledger: each row stores the movement and the running valo_saldo
            // beside it, both decimal(12,2) NOT NULL default 0. The three single-character type
            // columns default to 'C', 'C' and 'D' when omitted.
            Titanium.Tabela CashContaCliente = new Titanium.Tabela("cash_conta_cliente", "", false);
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_conta_cliente", "int AUTO_INCREMENT", true));
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("data_movimento", "date", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("desc_movimento", "varchar(150)", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("valo_movimento", "decimal(12,2) not null default 0", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("valo_saldo", "decimal(12,2) not null default 0", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("tipo_movimento", "char default 'C'", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("tipo_origem_movimento", "char default 'C'", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("tipo_destino_movimento", "char default 'D'", false));
            // Five of the link columns are NOT NULL default 0, while codi_conta_pagar_pagamento
            // just below is nullable with no default.
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_banco_caixa_destino", "smallint not null default 0", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int not null default 0", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_conta_pagar_pagamento", "int", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_conta_corrente", "int not null default 0", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_caixa_diario", "int not null default 0", false));
            // Reversal pair, both defaulting to 0 when a movement is inserted without them.
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_conta_estornado", "int not null default 0", false));
            CashContaCliente.Campos.Add(new Titanium.Campo("codi_conta_estorno", "int not null default 0", false));
            Tabelas.Add(CashContaCliente);

            // Commission account ledger per salesperson and harvest. valo_movimento is
            // decimal(10,2), at most 99,999,999.99, while valo_saldo is decimal(15,2), up to
            // 9,999,999,999,999.99.
            Titanium.Tabela CashContaComissao = new Titanium.Tabela("cash_conta_comissao", "", false);
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_conta_comissao", "int AUTO_INCREMENT", true));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_vendedor_representante", "smallint", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("data_movimento", "DATE ", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("tipo_movimento", "char(1)", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("valo_movimento", "decimal(10,2) not null default 0", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("valo_saldo", "decimal(15,2) not null default 0", false));
            // The five origin links are NOT NULL default 0, so a commission entry holds 0 in every
            // link it was not given.
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_pedido_venda_recebimento", "int not null default 0", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_parcela_venda", "int not null default 0", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_conta_receber", "int not null default 0", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_conta_pagar", "int not null default 0", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_conta_pagar_pagamento", "int not null default 0", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("hist_movimento", "varchar(150) ", false));
            // hist_inclusao_edicao allows 100 characters, next to the 150 of hist_movimento above.
            CashContaComissao.Campos.Add(new Titanium.Campo("hist_inclusao_edicao", "varchar(100)", false));
            // Reversal pair, both defaulting to 0.
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_conta_comissao_estorno", "int not null default 0", false));
            CashContaComissao.Campos.Add(new Titanium.Campo("codi_conta_comissao_estornado", "int not null default 0", false));
            Tabelas.Add(CashContaComissao);

            // Bank and cash current account ledger. Movements and valo_saldo are decimal(15,2);
            // valo_saldo is NOT NULL default 0 while valo_movimento is nullable. The rows link to
            // payable and receivable payments, cheques and vouchers through nullable ints.
            Titanium.Tabela CashContaCorrente = new Titanium.Tabela("cash_conta_corrente", "", false);
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_conta_corrente", "int AUTO_INCREMENT", true));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("data_movimento", "date", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("tipo_movimento", "char", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("tipo_conta_origem", "char", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("tipo_origem_favorecido", "char", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("nome_origem_favorecido", "varchar(45)", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("valo_movimento", "decimal(15,2)", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("valo_saldo", "decimal(15,2) not null default 0", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("hist_movimento", "varchar(150)", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_conta_pagar_pagamento", "int", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_cheque", "int", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_cheque_proprio", "int", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_vale_haver", "int", false));
            // Reversal pair, both defaulting to 0; the conta_cliente and conta_comissao tables
            // declare their pairs the same way.
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_conta_corrente_estorno", "int not null default 0", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_conta_corrente_estornado", "int not null default 0", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("stat_debita_ficha_funcionario", "boolean not null default false", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("tipo_documento", "char(1)", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("codi_fazenda", "smallint", false));
            CashContaCorrente.Campos.Add(new Titanium.Campo("tipo_lancamento", "char(1)", false));
            Tabelas.Add(CashContaCorrente);

            // Closing balance per bank or cash account and closing date, keeping decimal(15,2)
            // like valo_saldo in cash_conta_corrente.
            Titanium.Tabela CashContaCorrenteSaldo = new Titanium.Tabela("cash_conta_corrente_saldo", "", false);
            CashContaCorrenteSaldo.Campos.Add(new Titanium.Campo("codi_conta_corrente_saldo", "int AUTO_INCREMENT", true));
            CashContaCorrenteSaldo.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            CashContaCorrenteSaldo.Campos.Add(new Titanium.Campo("data_fechamento", "DATE", false));
            CashContaCorrenteSaldo.Campos.Add(new Titanium.Campo("valo_saldo_caixa", "decimal(15,2)", false));
            Tabelas.Add(CashContaCorrenteSaldo);

            // Rateio lines for a current account movement, with the same column set and defaults
            // as cash_caixa_diario_rateio.
            Titanium.Tabela CashContaCorrenteRateio = new Titanium.Tabela("cash_conta_corrente_rateio", "", false);
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_conta_corrente_rateio", "int AUTO_INCREMENT", true));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_conta_corrente", "int", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_debito", "smallint", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_credito", "smallint", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("codi_safra", "smallint DEFAULT 0", false));
            CashContaCorrenteRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashContaCorrenteRateio);

            // Transfers between accounts, recorded as an origin side and a destination side. Each
            // side has a single-character type, links to a ledger row, a cash movement or a
            // cheque, and a bank or cash account. The amount is decimal(10,2), so one transfer
            // tops out at 99,999,999.99.
            Titanium.Tabela CashContaCorrenteTransferencia = new Titanium.Tabela("cash_conta_corrente_transferencia", "", false);
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_conta_corrente_transferencia", "int AUTO_INCREMENT", true));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("tipo_origem", "char", false));
            // The origin and destination link columns are nullable ints with no default, unlike
            // the reversal pair and accounting numbers further down, which default to 0.
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_conta_corrente_origem", "int", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_caixa_diario_origem", "int", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_cheque_proprio_origem", "int", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_banco_caixa_origem", "smallint", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("tipo_destino", "char", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_conta_corrente_destino", "int", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_caixa_diario_destino", "int", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_cheque_recebido_destino", "int", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_banco_caixa_destino", "smallint", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("data_movimento", "DATE", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("hist_movimento", "varchar(150)", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("valo_movimento", "decimal(10,2)", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_conta_corrente_transferencia_estornado", "int not null default 0", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_conta_corrente_transferencia_estorno", "int not null default 0", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("stat_debita_ficha_funcionario", "boolean not null default false", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            // Six accounting columns, branch plus debit and credit account for each side, all NOT
            // NULL with a quoted '0' default that MySQL turns into 0.
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("nume_filial_contabil_origem", "smallint not null default '0'", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("nume_conta_debito_origem", "int not null default '0'", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("nume_conta_credito_origem", "int not null default '0'", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("nume_filial_contabil_destino", "smallint not null default '0'", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("nume_conta_debito_destino", "int not null default '0'", false));
            CashContaCorrenteTransferencia.Campos.Add(new Titanium.Campo("nume_conta_credito_destino", "int not null default '0'", false));
            Tabelas.Add(CashContaCorrenteTransferencia);

            // Payables, one row per instalment as the current and total instalment columns suggest
            // by type. valo_documento is decimal(14,2) while the liquid, settled and open amounts
            // are decimal(10,2): a document of 150,000,000.00 fits the first column but is out of
            // range for the other three, whose maximum is 99,999,999.99.
            Titanium.Tabela CashContaPagar = new Titanium.Tabela("cash_conta_pagar", "", false);
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_conta_pagar", "int AUTO_INCREMENT", true));
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_agrupamento", "int", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_provisao", "int", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            // iden_parcela is text of up to 15 characters, while the current and total instalment
            // numbers are separate smallint columns.
            CashContaPagar.Campos.Add(new Titanium.Campo("iden_parcela", "varchar(15)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("nume_parcela_atual", "smallint", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("nume_parcela_total", "smallint", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("valo_documento", "decimal(14,2)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("obse_documento", "varchar(150)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("data_emissao", "date", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("data_vencimento", "date", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("data_pagamento", "date", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("data_despesa_dre", "date", false));
            // varchar(1), a single character, stored as text rather than as char.
            CashContaPagar.Campos.Add(new Titanium.Campo("tipo_favorecido", "varchar(1)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("nome_favorecido", "varchar(60)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("valo_liquido", "decimal(10,2)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("valo_liquidado", "decimal(10,2)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("valo_aberto", "decimal(10,2)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("situ_conta", "varchar(13)", false));
            // decimal(5,2), so each rate is at most 999.99.
            CashContaPagar.Campos.Add(new Titanium.Campo("perc_multa", "decimal(5,2)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("perc_juro_diario", "decimal(5,2)", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("codi_vendedor_representante", "smallint", false));
            // Both flags NOT NULL default false, so they read 0 unless set.
            CashContaPagar.Campos.Add(new Titanium.Campo("stat_debita_ficha_funcionario", "boolean not null default false", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("stat_debita_conta_comissao", "boolean not null default false", false));
            CashContaPagar.Campos.Add(new Titanium.Campo("tipo_documento", "char(1)", false));
            Tabelas.Add(CashContaPagar);

            // Grouping header for payables with the same amount, percentage and date columns as
            // cash_agrupamento_conta_receber, but with a 45-character title and data_pagamento in
            // place of data_recebimento, and without the invoice and slip columns. The dates and
            // amounts are NOT NULL without defaults, so an insert must supply them all.
            Titanium.Tabela CashContaPagarAgrupamento = new Titanium.Tabela("cash_conta_pagar_agrupamento", "", false);
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("codi_conta_pagar_agrupamento", "int AUTO_INCREMENT", true));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("titu_agrupamento", "varchar(45)", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("codi_carteira_cobranca_agrupar", "smallint", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_agrupamento", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_emissao_inicial", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_emissao_final", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_vencimento_inicial", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_vencimento_final", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_vencimento", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_juros", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("data_pagamento", "date not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("valo_documento", "decimal(10,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("perc_acrescimo", "decimal(6,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("valo_acrescimo", "decimal(10,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("perc_deducao", "decimal(6,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("valo_deducao", "decimal(10,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("valo_liquido", "decimal(10,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("valo_liquidado", "decimal(10,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("valo_aberto", "decimal(10,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("perc_multa", "decimal(5,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("perc_juro_diario", "decimal(5,2) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("situ_conta", "char(13) not null", false));
            CashContaPagarAgrupamento.Campos.Add(new Titanium.Campo("obse_documento", "varchar(150)", false));
            Tabelas.Add(CashContaPagarAgrupamento);

            // Items of a payable grouping: one row per grouped payable with four NOT NULL amounts
            // that have no default.
            Titanium.Tabela CashContaPagarAgrupamentoItem = new Titanium.Tabela("cash_conta_pagar_agrupamento_item", "", false);
            CashContaPagarAgrupamentoItem.Campos.Add(new Titanium.Campo("codi_conta_pagar_agrupamento_item", "int AUTO_INCREMENT", true));
            CashContaPagarAgrupamentoItem.Campos.Add(new Titanium.Campo("codi_conta_pagar_agrupamento", "int", false));
            CashContaPagarAgrupamentoItem.Campos.Add(new Titanium.Campo("codi_conta_pagar", "int", false));
            CashContaPagarAgrupamentoItem.Campos.Add(new Titanium.Campo("valo_acrescimo", "decimal(10,2) not null", false));
            CashContaPagarAgrupamentoItem.Campos.Add(new Titanium.Campo("valo_deducao", "decimal(10,2) not null", false));
            CashContaPagarAgrupamentoItem.Campos.Add(new Titanium.Campo("valo_liquidado", "decimal(10,2) not null", false));
            CashContaPagarAgrupamentoItem.Campos.Add(new Titanium.Campo("valo_aberto", "decimal(10,2) not null", false));
            Tabelas.Add(CashContaPagarAgrupamentoItem);

            // Payments of a payable grouping. Every column after the key except the grouping link
            // is NOT NULL without a default, including both cheque links, so each insert has to
            // supply values for all of them.
            Titanium.Tabela CashContaPagarAgrupamentoPagamento = new Titanium.Tabela("cash_conta_pagar_agrupamento_pagamento", "", false);
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("codi_conta_pagar_agrupamento_pagamento", "int AUTO_INCREMENT", true));
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("codi_conta_pagar_agrupamento", "int", false));
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("data_pagamento", "date not null", false));
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("nume_modalidade", "tinyint not null", false));
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("valo_pagamento", "decimal(10,2) not null", false));
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint not null", false));
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("codi_cheque", "int not null", false));
            CashContaPagarAgrupamentoPagamento.Campos.Add(new Titanium.Campo("codi_cheque_recebido", "int not null", false));
            Tabelas.Add(CashContaPagarAgrupamentoPagamento);

            // Deductions and additions on a payable: a single-character type, date, decimal(10,2)
            // amount, 150-character description, the user and an optional link to a rateio line.
            Titanium.Tabela CashContaPagarDeduAcres = new Titanium.Tabela("cash_conta_pagar_dedu_acres", "", false);
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("codi_conta_pagar_dedu_acres", "int AUTO_INCREMENT", true));
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("codi_conta_pagar", "int", false));
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("tipo_dedu_acres", "char", false));
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("data_dedu_acres", "date", false));
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("valo_dedu_acres", "decimal(10,2)", false));
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("desc_dedu_acres", "varchar(150)", false));
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("codi_conta_pagar_rateio", "int", false));
            CashContaPagarDeduAcres.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            Tabelas.Add(CashContaPagarDeduAcres);

            // Payments of a single payable, linking to a bank or cash account, an issued cheque or
            // a cash movement through nullable columns; tipo_pagamento is a single character.
            Titanium.Tabela CashContaPagarPagamento = new Titanium.Tabela("cash_conta_pagar_pagamento", "", false);
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("codi_conta_pagar_pagamento", "int AUTO_INCREMENT", true));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("codi_conta_pagar", "int", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("codi_agrupamento", "int", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("data_pagamento", "date", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("obse_pagamento", "VARCHAR(150)", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("valo_pagamento", "decimal(10,2)", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("codi_cheque_proprio", "int", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("codi_caixa_diario", "int", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("tipo_pagamento", "char", false));
            CashContaPagarPagamento.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            Tabelas.Add(CashContaPagarPagamento);

            // Payable provisions from which instalments can be planned: instalment count,
            // frequency type, day interval, first due date and total value in decimal(14,2), plus
            // the favoured party columns also found in cash_conta_pagar.
            Titanium.Tabela CashContaPagarProvisao = new Titanium.Tabela("cash_conta_pagar_provisao", "", false);
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("codi_conta_pagar_provisao", "int AUTO_INCREMENT", true));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("qtde_parcela", "smallint", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("tipo_frequencia_parcela", "smallint", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("dias_intervalo", "smallint", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("data_primeiro_vencimento", "date", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("valo_total", "decimal(14,2)", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("obse_documento", "varchar(150)", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("data_emissao", "date", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("tipo_favorecido", "varchar(1)", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("nome_favorecido", "varchar(60)", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashContaPagarProvisao.Campos.Add(new Titanium.Campo("stat_debita_ficha_funcionario", "boolean not null default false", false));
            Tabelas.Add(CashContaPagarProvisao);

            // Rateio lines for a provision. Unlike the other rateio tables it has no accounting
            // debit or credit columns, and its codi_safra has no default.
            Titanium.Tabela CashContaPagarProvisaoRateio = new Titanium.Tabela("cash_conta_pagar_provisao_rateio", "", false);
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("codi_conta_pagar_provisao_rateio", "int AUTO_INCREMENT", true));
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("codi_conta_pagar_provisao", "int", false));
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            CashContaPagarProvisaoRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashContaPagarProvisaoRateio);

            // Rateio lines for a payable, with the same column set and defaults as
            // cash_caixa_diario_rateio.
            Titanium.Tabela CashContaPagarRateio = new Titanium.Tabela("cash_conta_pagar_rateio", "", false);
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_conta_pagar_rateio", "int AUTO_INCREMENT", true));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_conta_pagar", "int", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_debito", "smallint", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_credito", "smallint", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("codi_safra", "smallint DEFAULT 0", false));
            CashContaPagarRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashContaPagarRateio);

            // Receivables. Beside the amounts and dates each row can point at several possible
            // origins, such as a grouping receipt, a provision, a recurring contract, a medical
            // service, a seed sale order or a grain sale. It uses valo_documento decimal(14,2)
            // against decimal(10,2) for the liquid, settled and open amounts.
            Titanium.Tabela CashContaReceber = new Titanium.Tabela("cash_conta_receber", "", false);
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_conta_receber", "int AUTO_INCREMENT", true));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            // DEFAULT 0 without NOT NULL, so an omitted grouping becomes 0 while an explicit NULL
            // is still stored.
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_agrupamento", "int DEFAULT 0", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_provisao", "int", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_contrato_recorrencia", "int", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_ixletia", "int", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_atend_medico", "int", false));
            // These three columns are NOT NULL default 0; codi_venda_grao_comercial is smallint,
            // the same type as the key of farms_venda_grao_comercial at the end of this list.
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_pedido_venda_semente", "int not null default 0", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_venda_grao_comercial", "smallint not null default 0", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("nume_nfe", "int not null default 0", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("tipo_origem", "char", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("nume_parcela_atual", "smallint", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("nume_parcela_total", "smallint", false));
            // tipo_documento here is text of up to 15 characters, whereas cash_conta_pagar uses
            // char(1) for a column of the same name.
            CashContaReceber.Campos.Add(new Titanium.Campo("tipo_documento", "varchar(15)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("obse_documento", "varchar(150)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("data_emissao", "date", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("data_vencimento", "date", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("data_recebimento", "date", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("valo_documento", "decimal(14,2)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("valo_liquido", "decimal(10,2)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("valo_liquidado", "decimal(10,2)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("valo_aberto", "decimal(10,2)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint", false));
            // The card brand link is smallint, matching the smallint key of cash_bandeira_cartao,
            // and tipo_operacao_cartao is a single character.
            CashContaReceber.Campos.Add(new Titanium.Campo("codi_bandeira_cartao", "smallint", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("tipo_operacao_cartao", "char", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("situ_conta", "varchar(13)", false));
            // varchar(12) here and in the archive table, so the value fits when it is copied there.
            CashContaReceber.Campos.Add(new Titanium.Campo("nume_fatura", "varchar(12)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("nume_ordem_duplicata", "varchar(12)", false));
            // valo_fatura is nullable with no default, while valo_duplicata right below is NOT
            // NULL default 0.
            CashContaReceber.Campos.Add(new Titanium.Campo("valo_fatura", "decimal(10,2)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("valo_duplicata", "decimal(10,2) not null default 0", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("prac_pagamento", "varchar(30)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("nume_boleto", "varchar(12)", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("info_adicional_boleto", "varchar(30)", false));
            // Both flags NOT NULL default false.
            CashContaReceber.Campos.Add(new Titanium.Campo("stat_perdida", "bool not null default false", false));
            CashContaReceber.Campos.Add(new Titanium.Campo("stat_marcada", "bool not null default false", false));
            Tabelas.Add(CashContaReceber);

            // Archive copy of cash_conta_receber. Its first column is plain int without
            // AUTO_INCREMENT, so a row keeps whatever id the writer supplies, such as the id the
            // row had in the live table.
            Titanium.Tabela CashContaReceberArquivo = new Titanium.Tabela("cash_conta_receber_arquivo", "", false);
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_conta_receber", "int", true));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            // The archive's column list mirrors cash_conta_receber, so a row can be copied column
            // by column.
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_agrupamento", "int DEFAULT 0", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_provisao", "int", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_contrato_recorrencia", "int", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_ixletia", "int", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_atend_medico", "int", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_pedido_venda_semente", "int not null default 0", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_venda_grao_comercial", "smallint not null default 0", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("nume_nfe", "int not null default 0", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("tipo_origem", "char", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("nume_parcela_atual", "smallint", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("nume_parcela_total", "smallint", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("tipo_documento", "varchar(15)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("obse_documento", "varchar(150)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("data_emissao", "date", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("data_vencimento", "date", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("data_recebimento", "date", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("valo_documento", "decimal(14,2)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("valo_liquido", "decimal(10,2)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("valo_liquidado", "decimal(10,2)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("valo_aberto", "decimal(10,2)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("codi_bandeira_cartao", "smallint", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("tipo_operacao_cartao", "char", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("situ_conta", "varchar(13)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("nume_fatura", "varchar(12)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("nume_ordem_duplicata", "varchar(12)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("valo_fatura", "decimal(10,2)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("valo_duplicata", "decimal(10,2) not null default 0", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("prac_pagamento", "varchar(30)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("nume_boleto", "varchar(12)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("info_adicional_boleto", "varchar(30)", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("stat_perdida", "bool not null default false", false));
            CashContaReceberArquivo.Campos.Add(new Titanium.Campo("stat_marcada", "bool not null default false", false));
            Tabelas.Add(CashContaReceberArquivo);

            // Deductions and additions on a receivable. The type, the three percentages, the
            // amount and the description are NOT NULL with no default, so every insert must supply
            // all six; the percentages are decimal(5,2), at most 999.99.
            Titanium.Tabela CashContaReceberDeduAcres = new Titanium.Tabela("cash_conta_receber_dedu_acres", "", false);
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("codi_conta_receber_dedu_acres", "int AUTO_INCREMENT", true));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("codi_conta_receber", "int", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("tipo_dedu_acres", "char not null", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("data_dedu_acres", "date", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("perc_multa", "decimal(5,2) not null", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("perc_juro_diario", "decimal(5,2) not null", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("perc_deducao", "decimal(5,2) not null", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("valo_dedu_acres", "decimal(10,2) not null", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("desc_dedu_acres", "varchar(150) not null", false));
            CashContaReceberDeduAcres.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            Tabelas.Add(CashContaReceberDeduAcres);

            // Rateio lines for a receivable. Here codi_safra comes right after codi_centro_custo
            // and has no default, a different position and default from cash_caixa_diario_rateio.
            Titanium.Tabela CashContaReceberRateio = new Titanium.Tabela("cash_conta_receber_rateio", "", false);
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_conta_receber_rateio", "int AUTO_INCREMENT", true));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_conta_receber", "int", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_debito", "smallint", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_conta_contabil_credito", "smallint", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            CashContaReceberRateio.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashContaReceberRateio);

            // Archive of receivable rateio lines. Its int key has no AUTO_INCREMENT, so ids come
            // from the writer, and its columns follow cash_conta_receber_rateio in the same order,
            // including codi_safra after codi_centro_custo.
            Titanium.Tabela CashContaReceberRateioArquivo = new Titanium.Tabela("cash_conta_receber_rateio_arquivo", "", false);
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_conta_receber_rateio", "int", true));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_conta_receber", "int", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_conta_radar", "int not null default '0'", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_conta_contabil_debito", "smallint", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_conta_contabil_credito", "smallint", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("codi_veiculo_maquina", "smallint", false));
            CashContaReceberRateioArquivo.Campos.Add(new Titanium.Campo("valo_rateio", "decimal(10,2)", false));
            Tabelas.Add(CashContaReceberRateioArquivo);

            // Receipts against a single receivable. codi_caixa_diario_controle and
            // codi_conta_receber_destino are NOT NULL default 0, and nume_modalidade is smallint
            // here against tinyint in cash_agrupamento_conta_receber_recebimento.
            Titanium.Tabela CashContaReceberRecebimento = new Titanium.Tabela("cash_conta_receber_recebimento", "", false);
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int AUTO_INCREMENT", true));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_conta_receber", "int", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("data_recebimento", "date", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("valo_recebimento", "decimal(10,2)", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_caixa_diario_controle", "int not null default 0", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_cheque", "int", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_conta_receber_destino", "int not null default 0", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("nume_modalidade", "smallint", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("codi_instituicao_financeira", "smallint", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            CashContaReceberRecebimento.Campos.Add(new Titanium.Campo("nume_nsu_meio_eletronico", "varchar(12)", false));
            Tabelas.Add(CashContaReceberRecebimento);

            Titanium.Tabela CashContaReceberRecebimentoArquivo = new Titanium.Tabela("cash_conta_receber_recebimento_arquivo", "", false);
            // Archived receipts. The id is supplied by the writer, and the column list matches the
            // live table.
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int", true));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_conta_receber", "int", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_agrupamento_conta_receber_recebimento", "int", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("data_recebimento", "date", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("valo_recebimento", "decimal(10,2)", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_caixa_diario_controle", "int not null default 0", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_cheque", "int", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_conta_receber_destino", "int not null default 0", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("nume_modalidade", "smallint", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("codi_instituicao_financeira", "smallint", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("usua_responsavel", "varchar(40)", false));
            CashContaReceberRecebimentoArquivo.Campos.Add(new Titanium.Campo("nume_nsu_meio_eletronico", "varchar(12)", false));
            Tabelas.Add(CashContaReceberRecebimentoArquivo);

            // Payroll event catalogue per company. perc_salario_base is decimal(6,2) NOT NULL
            // default 0, at most 9,999.99, while valo_fixo is nullable decimal(12,2).
            Titanium.Tabela CashEventoFolhaPagamento = new Titanium.Tabela("cash_evento_folha_pagamento", "", false);
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("codi_evento", "smallint AUTO_INCREMENT", true));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("nume_evento", "smallint not null default 0", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("nome_evento", "varchar(60)", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("tipo_provento_desconto", "char(1)", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("perc_salario_base", "decimal(6,2) not null default 0", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("valo_fixo", "decimal(12,2)", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("hist_padrao", "varchar(150)", false));
            // Fifteen flags from here to stat_decimo_terceiro, each bool NOT NULL default false,
            // so a new event reads 0 in every flag it was not given.
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_interno_sistema", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_ocorrencia_unica_periodo", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_evento_fixo", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_agrupa_hollerith", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_salario_base", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_pro_labore", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_outros_proventos", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_salario_familia", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_desconto_inss", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_desconto_irrf", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_desconto_sindical", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_desconto_falta", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_outros_eventos", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_ferias", "bool not null default false", false));
            CashEventoFolhaPagamento.Campos.Add(new Titanium.Campo("stat_decimo_terceiro", "bool not null default false", false));
            Tabelas.Add(CashEventoFolhaPagamento);

            // Payroll advances per employee. codi_evento is smallint, the same type as the key of
            // cash_evento_folha_pagamento, and the three classification columns are NOT NULL
            // default 0.
            Titanium.Tabela CashFolhaAdiantamento = new Titanium.Tabela("cash_folha_adiantamento", "", false);
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("codi_adiantamento", "int AUTO_INCREMENT", true));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("tipo_adiantamento", "char(1)", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("codi_evento", "smallint", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("tipo_provento_desconto", "char(1)", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("hist_lancamento", "varchar(150)", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("data_documento", "date", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("data_lancamento", "date", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("valo_lancamento", "decimal(12,2)", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("codi_centro_custo", "smallint not null  default 0", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("codi_departamento_setor", "smallint not null  default 0", false));
            CashFolhaAdiantamento.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint not null  default 0", false));
            Tabelas.Add(CashFolhaAdiantamento);

            // Payroll entries per employee and event, with optional links to origin and
            // destination payables, a ledger row, a cash movement, a transfer and a payroll
            // period. The expense account and receivable link default to a quoted '0', stored as
            // 0.
            Titanium.Tabela CashFolhaPagamento = new Titanium.Tabela("cash_folha_pagamento", "", false);
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_folha_pagamento", "int AUTO_INCREMENT", true));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("hist_lancamento", "varchar(150)", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("data_documento", "date", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("data_lancamento", "date", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_evento", "smallint", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("valo_lancamento", "decimal(12,2)", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_conta_pagar_origem", "int", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_conta_pagar_destino", "int", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_conta_corrente_origem", "int", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_caixa_diario_origem", "int", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_transferencia_origem", "int", false));
            // int, the type of the key of cash_folha_pagamento_periodo below.
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_folha_pagamento_periodo", "int", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("tipo_provento_desconto", "char(1)", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_departamento_setor", "smallint not null  default 0", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint not null  default 0", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("nume_conta_despesa", "int not null default '0'", false));
            CashFolhaPagamento.Campos.Add(new Titanium.Campo("codi_conta_receber", "int not null default '0'", false));
            Tabelas.Add(CashFolhaPagamento);

            // Thirteenth-salary entries, shaped like cash_folha_pagamento but with a
            // single-character parc_decimo_terceiro and without the origin and period links.
            Titanium.Tabela CashFolhaDecimoTerceiro = new Titanium.Tabela("cash_folha_decimo_terceiro", "", false);
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("codi_decimo_terceiro", "int AUTO_INCREMENT", true));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("parc_decimo_terceiro", "char(1)", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("hist_lancamento", "varchar(150)", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("data_documento", "date", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("data_lancamento", "date", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("codi_evento", "smallint", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("nume_documento", "varchar(20)", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("valo_lancamento", "decimal(12,2)", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("tipo_provento_desconto", "char(1)", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("codi_departamento_setor", "smallint not null  default 0", false));
            CashFolhaDecimoTerceiro.Campos.Add(new Titanium.Campo("codi_conta_operacional", "smallint not null  default 0", false));
            Tabelas.Add(CashFolhaDecimoTerceiro);

            // Payroll period closings per employee. This is the only key in the file declared with
            // an explicit NOT NULL, which does not change its behaviour since the key column is
            // also AUTO_INCREMENT.
            Titanium.Tabela CashFolhaPagamentoPeriodo = new Titanium.Tabela("cash_folha_pagamento_periodo", "", false);
            CashFolhaPagamentoPeriodo.Campos.Add(new Titanium.Campo("codi_folha_pagamento_periodo", "int NOT NULL AUTO_INCREMENT", true));
            CashFolhaPagamentoPeriodo.Campos.Add(new Titanium.Campo("codi_funcionario", "smallint", false));
            CashFolhaPagamentoPeriodo.Campos.Add(new Titanium.Campo("data_termino_periodo", "date", false));
            CashFolhaPagamentoPeriodo.Campos.Add(new Titanium.Campo("valo_encerramento", "decimal(12,2)", false));
            CashFolhaPagamentoPeriodo.Campos.Add(new Titanium.Campo("codi_conta_pagar_destino", "int", false));
            CashFolhaPagamentoPeriodo.Campos.Add(new Titanium.Campo("codi_transferencia_saldo_devedor", "int", false));
            Tabelas.Add(CashFolhaPagamentoPeriodo);

            // Payment terms: instalment count, up to three day intervals, price base, sale
            // modality, portfolio and cheque status links, automatic settlement settings and an
            // administration fee. perc_auto_acrescimo is decimal(5,2) NOT NULL default 0, at most
            // 999.99.
            Titanium.Tabela CashFormaPagamento = new Titanium.Tabela("cash_forma_pagamento", "", false);
            CashFormaPagamento.Campos.Add(new Titanium.Campo("codi_forma_pagamento", "smallint  AUTO_INCREMENT", true));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("desc_forma_pagamento", "varchar(150)", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("codi_cliente_padrao", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("exig_cliente_cadastrado", "boolean", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("dias_prazo_emissao_cobranca", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("exig_entrada", "boolean", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("exig_cheques", "boolean", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("nume_parcelas", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("dias_intervalo_primeira", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("dias_intervalo_prim_segunda", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("dias_intervalo_seg_terceira", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("nume_preco_base", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("perc_auto_acrescimo", "decimal(5,2) not null default 0", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("codi_modalidade_venda", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("codi_carteira_cobranca", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("codi_cheque_recebido_status", "smallint", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("codi_banco_caixa_baixa_automatica", "smallint not null default 0", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_baixa_automatica", "bool not null default false", false));
            // decimal(18,4) keeps four decimals, so a rate of 2.375 is stored as 2.3750, where a
            // decimal(5,2) column would round it to 2.38.
            CashFormaPagamento.Campos.Add(new Titanium.Campo("perc_taxa_adm", "decimal(18,4) not null default 0", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("codi_conta_operacional_taxa_adm", "smallint", false));
            // These two bools are nullable without a default, while the other flags of this table
            // are NOT NULL default false.
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_forma_pagamento_padrao_venda", "bool", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_emissao_nfce_auto", "bool", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_exclusivo_atacado", "bool not null default false", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_exclusivo_varejo", "bool not null default false", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_inativa", "bool not null default false", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_atend_medico", "bool not null default false", false));
            CashFormaPagamento.Campos.Add(new Titanium.Campo("stat_modalidade_venda_fixa", "bool not null default false", false));
            Tabelas.Add(CashFormaPagamento);

            // Financial institutions, with the same name, document, phone and address columns and
            // widths as cash_bandeira_cartao; the Campo entries are added to a variable named
            // CashInstituicaoFinaceira, while the SQL name is cash_instituicao_financeira.
            Titanium.Tabela CashInstituicaoFinaceira = new Titanium.Tabela("cash_instituicao_financeira", "", false);
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("codi_instituicao_financeira", "smallint AUTO_INCREMENT", true));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("nome_instituicao_financeira", "varchar(45)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("nome_razao_social", "varchar(45)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("nume_cnpj", "varchar(14)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("nume_ie", "varchar(20)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("nume_telefone", "varchar(14)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("ende_logradouro", "varchar(150)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("ende_numero", "varchar(5)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("ende_complemento", "varchar(20)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("ende_cep", "varchar(8)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("ende_bairro", "varchar(45)", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("codi_municipio", "smallint", false));
            CashInstituicaoFinaceira.Campos.Add(new Titanium.Campo("indi_prioridade", "smallint not null default 0", false));
            Tabelas.Add(CashInstituicaoFinaceira);

            // A payment means per company with a smallint modality that defaults to 0; its
            // smallint key is the type that cash_meio_pagamento_item uses for codi_meio_pagamento.
            Titanium.Tabela CashMeioPagamento = new Titanium.Tabela("cash_meio_pagamento", "", false);
            CashMeioPagamento.Campos.Add(new Titanium.Campo("codi_meio_pagamento", "smallint AUTO_INCREMENT", true));
            CashMeioPagamento.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashMeioPagamento.Campos.Add(new Titanium.Campo("nume_modalidade", "smallint not null default 0", false));
            Tabelas.Add(CashMeioPagamento);

            // Items of a payment means, each pairing a financial institution with a bank or cash
            // account through nullable smallint columns.
            Titanium.Tabela CashMeioPagamentoItem = new Titanium.Tabela("cash_meio_pagamento_item", "", false);
            CashMeioPagamentoItem.Campos.Add(new Titanium.Campo("codi_meio_pagamento_item", "smallint AUTO_INCREMENT", true));
            CashMeioPagamentoItem.Campos.Add(new Titanium.Campo("codi_meio_pagamento", "smallint", false));
            CashMeioPagamentoItem.Campos.Add(new Titanium.Campo("codi_instituicao_financeira", "smallint", false));
            CashMeioPagamentoItem.Campos.Add(new Titanium.Campo("codi_banco_caixa", "smallint", false));
            Tabelas.Add(CashMeioPagamentoItem);

            // Credit vouchers. Each row has an emission part, a set of origin links, a set of
            // settlement links and cancellation fields; every origin and settlement link is NOT
            // NULL with a quoted '0' default, so unused links read 0. hora_emissao is a separate
            // time column beside data_emissao.
            Titanium.Tabela CashValeHaver = new Titanium.Tabela("cash_vale_haver", "", false);
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_vale_haver", "int AUTO_INCREMENT", true));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_empresa", "smallint", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("data_emissao", "date", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("hora_emissao", "time", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("usua_emissao", "varchar(35)", false));
            // Both types are tinyint, so each holds -128 to 127, and both default to 0.
            CashValeHaver.Campos.Add(new Titanium.Campo("tipo_origem_vale_haver", "tinyint not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("tipo_baixa_vale_haver", "tinyint not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("valo_vale_haver", "decimal(10,2) not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("desc_equivalencia", "varchar(65)", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_venda_origem", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_conta_corrente_origem", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_conta_receber_origem", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_agrupamento_recebimento_origem", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_cheque_recebido_origem", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_caixa_diario_origem", "int not null default '0'", false));
            // data_baixa is nullable, so an unsettled voucher keeps NULL here while its settlement
            // links hold 0.
            CashValeHaver.Campos.Add(new Titanium.Campo("data_baixa", "date", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_venda_parcela_baixa", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_conta_corrente_baixa", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento_baixa", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_agrupamento_recebimento_baixa", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("codi_caixa_diario_baixa", "int not null default '0'", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("usua_baixa", "varchar(35)", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("hist_baixa", "varchar(100)", false));
            // stat_cancelado is NOT NULL default false, and the user and justification columns
            // next to it are nullable text.
            CashValeHaver.Campos.Add(new Titanium.Campo("stat_cancelado", "bool not null default false", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("usua_cancelado", "varchar(50)", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("just_cancelamento", "varchar(100)", false));
            CashValeHaver.Campos.Add(new Titanium.Campo("obse_vale_haver", "varchar(150)", false));
            Tabelas.Add(CashValeHaver);

            // Farm register, added to the same list as the cash tables. Address, ITR, CAEPF and
            // state registration numbers are text, so leading zeros are kept, and tipo_exploracao
            // is a single character.
            Titanium.Tabela FarmsFazenda = new Titanium.Tabela("farms_fazenda", "", false);
            FarmsFazenda.Campos.Add(new Titanium.Campo("codi_fazenda", "smallint AUTO_INCREMENT", true));
            FarmsFazenda.Campos.Add(new Titanium.Campo("nome_fazenda", "varchar(45)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("ende_cep", "varchar(8)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("ende_fazenda", "varchar(150)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("ende_nume", "varchar(5)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("ende_complemento", "varchar(20)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("ende_bairro", "varchar(45)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("codi_municipio", "smallint", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("nume_itr", "varchar(8)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("nume_caepf", "varchar(14)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("nume_ie", "varchar(20)", false));
            FarmsFazenda.Campos.Add(new Titanium.Campo("tipo_exploracao", "char(1)", false));
            Tabelas.Add(FarmsFazenda);

            // Commercial grain sales per harvest. Its key is smallint AUTO_INCREMENT, so generated
            // ids stop at 32,767, and it is the value cash_conta_receber carries as
            // codi_venda_grao_comercial.
            Titanium.Tabela FarmsVendaGraoComercial = new Titanium.Tabela("farms_venda_grao_comercial", "", false);
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("codi_venda_grao_comercial", "smallint AUTO_INCREMENT", true));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("codi_safra", "smallint", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("nume_venda_grao_comercial", "smallint", false));
            // Both text columns default to an empty string rather than NULL when omitted.
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("nume_contrato_venda", "varchar(10) default ''", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("data_venda_grao_comercial", "date", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("data_recebimento", "date", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("codi_armazem_externo", "smallint", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("codi_produtor", "smallint", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("codi_relacionamento", "smallint", false));
            // peso_kg_venda is decimal(12,0), whole kilograms only, up to 999,999,999,999;
            // peso_sc_venda is decimal(6,2), at most 9,999.99.
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("peso_kg_venda", "decimal(12,0)", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("peso_sc_venda", "decimal(6,2)", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("qtde_sc_venda", "decimal(10,2)", false));
            // Rate and unit prices keep four decimals in decimal(10,4), up to 999,999.9999, while
            // the totals in dollars and reais keep two in decimal(12,2).
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("valo_ptax_dolar", "decimal(10,4)", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("prec_sc_venda_dolar", "decimal(10,4)", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("valo_total_venda_dolar", "decimal(12,2)", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("prec_sc_venda_real", "decimal(10,4)", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("valo_total_venda_real", "decimal(12,2)", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("codi_conta_receber", "int not null default 0", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("obse_contrato_venda", "varchar(100) default ''", false));
            FarmsVendaGraoComercial.Campos.Add(new Titanium.Campo("situ_recebimento", "char(1)", false));
            Tabelas.Add(FarmsVendaGraoComercial);

            // Receipts for a grain sale, tied to farms_venda_grao_comercial by its smallint key.
            // Every quantity and value column is NOT NULL default 0, and peso_kg_recebido is
            // decimal(10,0), whole kilograms up to 9,999,999,999.
            Titanium.Tabela FarmsVendaGraoComercialRecebimento = new Titanium.Tabela("farms_venda_grao_comercial_recebimento", "", false);
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("codi_venda_grao_comercial_recebimento", "smallint AUTO_INCREMENT", true));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("codi_venda_grao_comercial", "smallint", false));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("data_recebimento", "date", false));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("peso_kg_recebido", "decimal(10,0) not null default 0", false));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("qtde_sc_recebido", "decimal(12,2)  not null default 0 ", false));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("valo_recebido_real", "decimal(12,2)  not null default 0", false));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("valo_ptax_dolar", "decimal(10,4)  not null default 0", false));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("valo_recebido_dolar", "decimal(12,2)  not null default 0", false));
            // NOT NULL default 0, so a grain receipt inserted without a link to a receivable
            // receipt holds 0.
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("codi_conta_receber_recebimento", "int not null default 0", false));
            FarmsVendaGraoComercialRecebimento.Campos.Add(new Titanium.Campo("obse_recebimento", "varchar(100)", false));
            Tabelas.Add(FarmsVendaGraoComercialRecebimento);

        }
    }
}
