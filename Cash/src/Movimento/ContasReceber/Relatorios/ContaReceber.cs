/*
 * Holds the data rows printed by accounts-receivable reports and builds the printable text of a
 * payment receipt. The first four classes only carry values. ReciboContaReceber does all the work
 * in its constructors. Each constructor takes one payment record, either for a single receivable
 * or for a grouping of receivables. It follows the record's navigation properties to the customer,
 * the receivable and the linked cash, cheque or bank entry. From these it fills string and decimal
 * fields ready for printing, and decides whether the payment settled the whole amount ("TOTAL") or
 * only part of it ("PARCIAL").
 */
using System;
using System.Linq;

namespace Cash.Movimento.ContasReceber.Relatorios
{
    /// <summary>
    /// One receivable row for a report listing; it holds the issue, due and full-settlement dates,
    /// the document, paid and open amounts, and the additions and deductions that apply to it.
    /// </summary>
    public class ContaReceber
    {
        public int CodigoContaReceber { get; set; }
        public string NumeroDocumento { get; set; }
        public string NumeroNotaFiscal { get; set; }
        public string NomeCliente { get; set; }
        public string BancoCaixaRecebimento { get; set; }
        public string situacaoConta { get; set; }
        public string historicoLancto { get; set; }

        public System.DateTime DataEmissao { get; set; }
        public System.DateTime DataVencimento { get; set; }
        public System.DateTime DataBaixaTotal { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal ValorLiquidado { get; set; }
        public decimal ValorAberto { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal DeducaoDesconto { get; set; }
    }

    /// <summary>
    /// Carries the issuer, payer, invoice and amount fields of a commercial duplicate; the amount
    /// in words is stored as ready-made text and not computed here.
    /// </summary>
    public class DadosDuplicataMercantil
    {
        public int CodigoContaReceber { get; set; }
        public string RazaoSocialEmitente { get; set; }
        public string CnpjEmitente { get; set; }
        public string InscEstadualEmitente { get; set; }
        public System.DateTime DataEmissao { get; set; }
        public System.DateTime DataVencimento { get; set; }
        public string NumeroOrdemDuplicata { get; set; }
        public string NumeroFatura { get; set; }
        public string NomeSacado { get; set; }
        public string EnderecoSacado { get; set; }
        public string MunicipioSacado { get; set; }
        public string UfSacado { get; set; }
        public string CepSacado { get; set; }
        public string FoneSacado { get; set; }
        public string CnpjCpfSacado { get; set; }
        public string InscEstadualSacado { get; set; }
        public string PracaPagamento { get; set; }
        public decimal ValorDuplicata { get; set; }
        public decimal ValorFatura { get; set; }
        public string ValorPorExtenso { get; set; }
        public decimal ValorTotalVenda { get; set; }
    }

    /// <summary>
    /// One row of a receivable control report; ValorRateio sits beside the cost-centre and account
    /// names so that each row can carry an allocated share.
    /// </summary>
    public class DadosControleContaReceber
    {
        public string TituloCCR { get; set; }
        public string Cliente { get; set; }
        public string NumeroDocumento { get; set; }
        public string ParcelaDocumento { get; set; }
        public string CarteiraCobranca { get; set; }

        public System.DateTime DataEmissao { get; set; }
        public System.DateTime DataVencimento { get; set; }
        public decimal ValorOriginal { get; set; }
        public decimal ValorJurosAcrescimos { get; set; }
        public decimal ValorDeducoes { get; set; }
        public decimal ValorLiquido { get; set; }
        public string Historico { get; set; }
        public string CentroDeCustoss { get; set; }
        public string ContaOperacional { get; set; }
        public string ContaContabil { get; set; }
        public decimal ValorRateio { get; set; }
    }

    /// <summary>
    /// One addition or deduction entry of a receivable; it uses public fields rather than
    /// properties, and a row can carry an addition value and a deduction value side by side.
    /// </summary>
    public class AcrescimoDeducoes
    {
        public int CodigoContaReceber;
        public System.DateTime DataAcrescimoDeducao;
        public string TipoAcrescimoDeducao;
        public decimal ValorAcrescimo;
        public decimal ValorDeducao;
    }

    /// <summary>
    /// Receipt data built from one payment; both constructors fill the same fields, so a report can
    /// bind to a receipt without knowing whether it came from a single receivable or a grouping.
    /// </summary>
    public class ReciboContaReceber
    {
        /// <summary>
        /// Holds a prefixed label such as "LCR Nº 42" or "AGR.Nº 42" rather than the bare number,
        /// and that label is reused inside historico.
        /// </summary>
        public string codigoContaReceber;
        public string dataContaReceber;
        public string nomeCliente;
        public string numeCpfCnpj;
        public string numeRgIe;
        public string endereco;
        public string telefone;
        public decimal valorOriginal;
        public decimal valorDeducoes;
        public decimal valorAcrescimos;
        /// <summary>
        /// Always equals valorOriginal + valorAcrescimos - valorDeducoes, computed in the
        /// constructor; it is the figure spelled out in words when the payment is total.
        /// </summary>
        public decimal valorTotalLiquido;
        public decimal valorRecebido;
        public System.DateTime dataVencimento;
        public System.DateTime dataRecebimento;
        public string historico;
        /// <summary>
        /// Stays null when the payment method matches no branch or when the linked cash, cheque or
        /// bank entry is absent.
        /// </summary>
        public string autenticacao;
        public string formaDoRecebimento;
        public string numeroDocumento;
        /// <summary>
        /// Either "BAIXA TOTAL" or "BAIXA PARCIAL", with " DE AGRUPAMENTO" appended for a grouping.
        /// </summary>
        public string baixaTotalParcial;
        /// <summary>
        /// Wrapped in "****(" and ")****" so that nothing can be added before or after the printed
        /// words.
        /// </summary>
        public string valorPorExtenso;

        /// <summary>
        /// Cria um recibo de acordo com o igual à um cash_conta_receber_recebimento
        /// </summary>
        /// <param name="recebimentoContaReceber">Recebimento da Conta</param>
        public ReciboContaReceber(Cash.cash_conta_receber_recebimento recebimentoContaReceber)
        {
            // Every later step reads from this receivable and its customer (geral_relacionamento),
            // so the payment must come loaded with both navigation properties.
            cash_conta_receber contaReceber = recebimentoContaReceber.cash_conta_receber;

            // For a receivable whose code is 42, this gives "LCR Nº 42".
            codigoContaReceber = "LCR Nº " + contaReceber.codi_conta_receber.ToString().Trim();
            numeroDocumento = contaReceber.nume_documento;
            nomeCliente = contaReceber.geral_relacionamento.nome_razao_social;

            // The "F" and "J" checks are separate ifs; a customer with any other type leaves
            // numeCpfCnpj and numeRgIe null.
            if (contaReceber.geral_relacionamento.tipo_fisica_juridica == "F")
            {
                numeCpfCnpj = contaReceber.geral_relacionamento.nume_cpf != null ? Titanium.Utilitarios.TrataString.FormataCpf(contaReceber.geral_relacionamento.nume_cpf, false) : "";
                numeRgIe = contaReceber.geral_relacionamento.nume_rg ?? "";
            }

            if (contaReceber.geral_relacionamento.tipo_fisica_juridica == "J")
            {
                numeCpfCnpj = contaReceber.geral_relacionamento.nume_cnpj != null ? Titanium.Utilitarios.TrataString.FormataCnpj(contaReceber.geral_relacionamento.nume_cnpj, false) : "";
                numeRgIe = contaReceber.geral_relacionamento.nume_ie ?? "";
            }

            // Address example: street "Rua A", empty number and district "Centro" give "Rua A,
            // S/N - Centro - ", then the city name and " / " state are added if a municipality is
            // linked, and the formatted CEP last if present.
            endereco = contaReceber.geral_relacionamento.ende_logradouro ?? "";
            endereco = endereco + ", " + (string.IsNullOrEmpty(contaReceber.geral_relacionamento.ende_nume) ? " S/N" : contaReceber.geral_relacionamento.ende_nume);
            endereco = endereco + (string.IsNullOrEmpty(contaReceber.geral_relacionamento.ende_bairro) ? " " : " - " + contaReceber.geral_relacionamento.ende_bairro + " - ");

            if (contaReceber.geral_relacionamento.sistema_municipio != null)
            {
                endereco = endereco + contaReceber.geral_relacionamento.sistema_municipio.nome_municipio;
                endereco = endereco + " / " + contaReceber.geral_relacionamento.sistema_municipio.esta_municipio;
            }

            if (!string.IsNullOrEmpty(contaReceber.geral_relacionamento.ende_cep))
                endereco = endereco + "  Cep " + Titanium.Utilitarios.TrataString.FormataCep(contaReceber.geral_relacionamento.ende_cep);

            // A null mobile or secondary phone concatenates as empty text, so the single-space
            // separators stay; a customer with only a mobile number gets " " + mobile + " ".
            telefone = contaReceber.geral_relacionamento.fone_primario ?? "";
            telefone = telefone + " " + contaReceber.geral_relacionamento.fone_celular;
            telefone = telefone + " " + contaReceber.geral_relacionamento.fone_secundario;

            // The cast needs data_recebimento to have a value; a null throws
            // InvalidOperationException.
            dataRecebimento = (DateTime)recebimentoContaReceber.data_recebimento;
            dataVencimento = (DateTime)contaReceber.data_vencimento;

            // Starts as "PARCIAL" and each branch switches it to "TOTAL" only when the amount
            // received is at least the receivable's net value, e.g. 105 received against 105 net
            // gives TOTAL, 60 gives PARCIAL.
            string quitacao = "PARCIAL";

            // Modality codes decide the method label and where the authentication text comes from;
            // a code matching no branch leaves formaDoRecebimento null, valorRecebido at zero and
            // quitacao at "PARCIAL" unless the net value is zero or less.
            if (recebimentoContaReceber.nume_modalidade == 1)
            {
                formaDoRecebimento = "EM DINHEIRO";
                valorRecebido = recebimentoContaReceber.valo_recebimento.Value;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                // Only the first linked cash-register entry is used; its control number and entry
                // number form the authentication text.
                cash_caixa_diario ccd = recebimentoContaReceber.cash_caixa_diario.FirstOrDefault();
                if (ccd != null)
                    autenticacao = "Caixa Diário Nº " + ccd.codi_caixa_diario_controle + " Lançto " + ccd.codi_caixa_diario;
            }

            else
                if (recebimentoContaReceber.nume_modalidade == 5 || recebimentoContaReceber.nume_modalidade == 4)
            {
                formaDoRecebimento = "EM CHEQUE";
                valorRecebido = recebimentoContaReceber.valo_recebimento.Value;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                // The cheque's due date is read with .Value, so a linked cheque with no due date
                // throws.
                cash_cheque_recebido ccr = recebimentoContaReceber.cash_cheque_recebido.FirstOrDefault();
                if (ccr != null)
                    autenticacao = "Cheque Nº " + ccr.nume_cheque + " bom para " + ccr.data_vencimento.Value.ToShortDateString();
            }

            else
                    if (recebimentoContaReceber.nume_modalidade == 13 || recebimentoContaReceber.nume_modalidade == 15 || recebimentoContaReceber.nume_modalidade == 21 || recebimentoContaReceber.nume_modalidade == 17)
            {
                formaDoRecebimento = "DE CRÉDITO EM CONTA";
                // The label is first set to the bank-credit text and then overwritten for 15 and
                // 21 (PIX) and 17 (bank slip), so the order of these assignments matters.
                if (recebimentoContaReceber.nume_modalidade == 15 || recebimentoContaReceber.nume_modalidade == 21)
                    formaDoRecebimento = "DE PIX";

                if (recebimentoContaReceber.nume_modalidade == 17)
                    formaDoRecebimento = "DE LIQUIDAÇÃO DE BOLETO";
                valorRecebido = recebimentoContaReceber.valo_recebimento.Value;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                // The first linked bank entry supplies the authentication; its cash_banco_caixa
                // must be loaded, because its name is read without a null check.
                cash_conta_corrente ccc = recebimentoContaReceber.cash_conta_corrente.FirstOrDefault();
                if (ccc != null)
                    autenticacao = ccc.cash_banco_caixa.nome_banco_caixa + " Lançto " + ccc.codi_conta_corrente;
            }

            else
                        if (recebimentoContaReceber.nume_modalidade == 2 || recebimentoContaReceber.nume_modalidade == 19)
            {
                formaDoRecebimento = "DE CARTÃO DE DÉBITO";
                valorRecebido = recebimentoContaReceber.valo_recebimento.Value;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                // For cards the authentication points back to this same receivable, since no card
                // entry is looked up.
                cash_conta_receber ccp = recebimentoContaReceber.cash_conta_receber;
                if (ccp != null)
                    autenticacao = " Lançto Conta Receber " + ccp.codi_conta_receber;
            }

            else
                            if (recebimentoContaReceber.nume_modalidade == 3 || recebimentoContaReceber.nume_modalidade == 20)
            {
                formaDoRecebimento = "DE CARTÃO DE CRÉDITO";
                valorRecebido = recebimentoContaReceber.valo_recebimento.Value;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                cash_conta_receber ccp = recebimentoContaReceber.cash_conta_receber;
                if (ccp != null)
                    autenticacao = " Lançto Conta Receber " + ccp.codi_conta_receber;
            }

            dataRecebimento = (DateTime)recebimentoContaReceber.data_recebimento;

            // A null document value counts as zero here.
            valorOriginal = contaReceber.valo_documento.GetValueOrDefault();

            // Codes "A", "J", "M" and "S" are summed as additions and "D" and "U" below as
            // deductions; other codes are ignored, and a receivable with no entries gets zero for
            // both sums.
            valorAcrescimos = contaReceber.cash_conta_receber_dedu_acres
                                .Where(p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "M" || p.tipo_dedu_acres == "S")
                                .Sum(q => q.valo_dedu_acres);

            valorDeducoes = contaReceber.cash_conta_receber_dedu_acres
                                .Where(p => p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U")
                                .Sum(q => q.valo_dedu_acres);

            // Example: value 100, additions 6 ("J") and 4 ("M"), deduction 5 ("D") give 100 + 10 -
            // 5 = 105.
            valorTotalLiquido = valorOriginal + valorAcrescimos - valorDeducoes;

            // The total in this text is formatted as currency with the current culture, and a null
            // observation simply adds nothing after "Obs./Histórico:".
            historico = "Referente ao PAGAMENTO " + quitacao + " DO LANÇAMENTO DE CONTAS A RECEBER " + codigoContaReceber + " de  " + contaReceber.data_emissao.Value.ToShortDateString() +
                            " com VENCIMENTO em " + contaReceber.data_vencimento.Value.ToShortDateString() + ", cujo valor Total é de  " + string.Format("{0:c}", contaReceber.valo_liquido) +
                                 ".\nObs./Histórico:" + contaReceber.obse_documento;

            // A missing observation is treated as empty text here. The NF number is appended only
            // when the observation text does not already contain it, so it is not printed twice.
            if (contaReceber.nume_nfe > 0 && !(contaReceber.obse_documento ?? "").Contains(contaReceber.nume_nfe.ToString()))
            { historico = historico + " NF " + contaReceber.nume_nfe.ToString(); }

            baixaTotalParcial = "BAIXA " + quitacao;
            // The amount in words is the full net total when the payment is TOTAL and the amount
            // actually received otherwise; with the numbers above, a 60 payment spells 60 and a
            // 105 payment spells 105.
            valorPorExtenso = "****(" + Titanium.Utilitarios.ConverteValorPorExtenso.MoedaPorExtenso(quitacao == "TOTAL" ? valorTotalLiquido : valorRecebido) + ")****";
        }

        /// <summary>
        /// Cria um recibo de acordo com o igual à um cash_agrupamento_conta_receber_recebimento
        /// </summary>
        /// <param name="recebimentoAgrupContaReceber">Recebimento da Agrupação de Contas</param>
        public ReciboContaReceber(Cash.cash_agrupamento_conta_receber_recebimento recebimentoAgrupContaReceber)
        {
            // This constructor mirrors the first one but reads a grouping of receivables; totals
            // come from stored fields on the grouping rather than from summing entries.
            cash_agrupamento_conta_receber contaReceber = recebimentoAgrupContaReceber.cash_agrupamento_conta_receber;

            codigoContaReceber = "AGR.Nº " + contaReceber.codi_agrupamento_conta_receber.ToString().Trim();
            // Built from the label, so a grouping with code 42 gets "AGR-AGR.Nº 42".
            numeroDocumento = "AGR-" + codigoContaReceber;
            nomeCliente = contaReceber.geral_relacionamento.nome_razao_social;

            if (contaReceber.geral_relacionamento.tipo_fisica_juridica == "F")
            {
                numeCpfCnpj = contaReceber.geral_relacionamento.nume_cpf != null ? Titanium.Utilitarios.TrataString.FormataCpf(contaReceber.geral_relacionamento.nume_cpf, false) : "";
                numeRgIe = contaReceber.geral_relacionamento.nume_rg ?? "";
            }

            if (contaReceber.geral_relacionamento.tipo_fisica_juridica == "J")
            {
                numeCpfCnpj = contaReceber.geral_relacionamento.nume_cnpj != null ? Titanium.Utilitarios.TrataString.FormataCnpj(contaReceber.geral_relacionamento.nume_cnpj, false) : "";
                numeRgIe = contaReceber.geral_relacionamento.nume_ie ?? "";
            }

            endereco = contaReceber.geral_relacionamento.ende_logradouro ?? "";
            endereco = endereco + ", " + (string.IsNullOrEmpty(contaReceber.geral_relacionamento.ende_nume) ? " S/N" : contaReceber.geral_relacionamento.ende_nume);
            endereco = endereco + (string.IsNullOrEmpty(contaReceber.geral_relacionamento.ende_bairro) ? " " : " - " + contaReceber.geral_relacionamento.ende_bairro + " - ");

            if (contaReceber.geral_relacionamento.sistema_municipio != null)
            {
                endereco = endereco + contaReceber.geral_relacionamento.sistema_municipio.nome_municipio;
                endereco = endereco + " / " + contaReceber.geral_relacionamento.sistema_municipio.esta_municipio;
            }

            if (!string.IsNullOrEmpty(contaReceber.geral_relacionamento.ende_cep))
                endereco = endereco + "  Cep " + Titanium.Utilitarios.TrataString.FormataCep(contaReceber.geral_relacionamento.ende_cep);

            telefone = contaReceber.geral_relacionamento.fone_primario ?? "";
            telefone = telefone + " " + contaReceber.geral_relacionamento.fone_celular;
            telefone = telefone + " " + contaReceber.geral_relacionamento.fone_secundario;

            dataRecebimento = (DateTime)recebimentoAgrupContaReceber.data_recebimento;
            dataVencimento = (DateTime)contaReceber.data_vencimento;

            string quitacao = "PARCIAL";

            if (recebimentoAgrupContaReceber.nume_modalidade == 1)
            {
                formaDoRecebimento = "EM DINHEIRO";
                // Here valo_recebimento is read directly, with no .Value, so the payment amount is
                // not nullable on a grouping payment.
                valorRecebido = recebimentoAgrupContaReceber.valo_recebimento;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                cash_caixa_diario ccd = recebimentoAgrupContaReceber.cash_caixa_diario.FirstOrDefault();
                if (ccd != null)
                    autenticacao = "Caixa Diário Nº " + ccd.codi_caixa_diario_controle + " Lançto " + ccd.codi_caixa_diario;
            }

            else
                if (recebimentoAgrupContaReceber.nume_modalidade == 5 || recebimentoAgrupContaReceber.nume_modalidade == 4)
            {
                formaDoRecebimento = "EM CHEQUE";
                valorRecebido = recebimentoAgrupContaReceber.valo_recebimento;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                cash_cheque_recebido ccr = recebimentoAgrupContaReceber.cash_cheque_recebido.FirstOrDefault();
                if (ccr != null)
                    autenticacao = "Cheque Nº " + ccr.nume_cheque + " bom para " + ccr.data_vencimento.Value.ToShortDateString();
            }

            else
                    if (recebimentoAgrupContaReceber.nume_modalidade == 13 || recebimentoAgrupContaReceber.nume_modalidade == 15 || recebimentoAgrupContaReceber.nume_modalidade == 21 || recebimentoAgrupContaReceber.nume_modalidade == 17)
            {
                formaDoRecebimento = "DE CRÉDITO EM CONTA";
                if (recebimentoAgrupContaReceber.nume_modalidade == 15 || recebimentoAgrupContaReceber.nume_modalidade == 21)
                    formaDoRecebimento = "DE PIX";

                if (recebimentoAgrupContaReceber.nume_modalidade == 17)
                    formaDoRecebimento = "DE LIQUIDAÇÃO DE BOLETO";

                valorRecebido = recebimentoAgrupContaReceber.valo_recebimento;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                cash_conta_corrente ccc = recebimentoAgrupContaReceber.cash_conta_corrente.FirstOrDefault();
                if (ccc != null)
                    autenticacao = ccc.cash_banco_caixa.nome_banco_caixa + " Lançto " + ccc.codi_conta_corrente;
            }

            else
                        if (recebimentoAgrupContaReceber.nume_modalidade == 2 || recebimentoAgrupContaReceber.nume_modalidade == 19)
            {
                formaDoRecebimento = "DE CARTÃO DE DÉBITO";
                valorRecebido = recebimentoAgrupContaReceber.valo_recebimento;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                // Unlike the single-receivable case, the receivables are a collection here; the
                // null and Any() checks keep First() from throwing when none are linked.
                if (recebimentoAgrupContaReceber.cash_conta_receber != null &&
                    recebimentoAgrupContaReceber.cash_conta_receber.Any())
                {
                    cash_conta_receber ccp = recebimentoAgrupContaReceber.cash_conta_receber.First();

                    autenticacao = " Lançto Conta Receber " + ccp.codi_conta_receber;
                }
            }

            else
                            if (recebimentoAgrupContaReceber.nume_modalidade == 3 || recebimentoAgrupContaReceber.nume_modalidade == 20)
            {
                formaDoRecebimento = "DE CARTÃO DE CRÉDITO";
                valorRecebido = recebimentoAgrupContaReceber.valo_recebimento;
                if (valorRecebido >= contaReceber.valo_liquido)
                    quitacao = "TOTAL";
                if (recebimentoAgrupContaReceber.cash_conta_receber != null &&
                    recebimentoAgrupContaReceber.cash_conta_receber.Any())
                {
                    cash_conta_receber ccp = recebimentoAgrupContaReceber.cash_conta_receber.First();

                    autenticacao = " Lançto Conta Receber " + ccp.codi_conta_receber;
                }
            }


            // The grouping's receipt date is assigned with no cast, so it cannot be null.
            dataRecebimento = recebimentoAgrupContaReceber.data_recebimento;

            // Additions and deductions are taken as stored on the grouping, so valorTotalLiquido
            // depends on those stored fields having been kept up to date elsewhere.
            valorOriginal = contaReceber.valo_documento;
            valorAcrescimos = contaReceber.valo_acrescimo;
            valorDeducoes = contaReceber.valo_deducao;
            valorTotalLiquido = valorOriginal + valorAcrescimos - valorDeducoes;

            // Unlike the single receivable, the grouping's history carries no observation and no
            // NF number, and uses the grouping date in place of an issue date.
            historico = "Referente ao PAGAMENTO " + quitacao + " DO AGRUPAMENTO DE CONTAS A RECEBER " + codigoContaReceber + " de  " + contaReceber.data_agrupamento.ToShortDateString() +
                            " com VENCIMENTO em " + contaReceber.data_vencimento.ToShortDateString() + ", cujo valor Total é de  " + string.Format("{0:c}", contaReceber.valo_liquido);

            // The extra " DE AGRUPAMENTO" lets a printed receipt show that the settlement covered
            // a grouping.
            baixaTotalParcial = "BAIXA " + quitacao + " DE AGRUPAMENTO";
            valorPorExtenso = "****(" + Titanium.Utilitarios.ConverteValorPorExtenso.MoedaPorExtenso(quitacao == "TOTAL" ? valorTotalLiquido : valorRecebido) + ")****";
        }
    }
}
