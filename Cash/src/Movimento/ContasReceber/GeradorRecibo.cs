/*
 * Prints a payment receipt straight to a ticket printer, one text line at a time, for either a
 * single receivable or a grouping of receivables. The constructor used decides which of the two
 * records is stored, and Recibo80mmImpressaoDireta reads that record's customer, received
 * payments, status and dates to build the lines. The detected printer name decides whether
 * anything is printed at all. The login's 64-bit flag decides which of two printer-library
 * classes, MP2064 or MP2032, gets the same sequence of calls: logo, header, body, cut and close
 * port. The two branches repeat the same layout, so a change to the receipt must be made in both.
 */
using System;
using System.Globalization;
using Titanium;
using Utilitarios = Titanium.Utilitarios;
using Controles = Titanium.Controles;

namespace Cash.Movimento.ContasReceber
{
    using Utilitarios = Titanium.Utilitarios;
    /// <summary>
    /// Each instance describes one receipt. The constructor used leaves the other record field
    /// null, and the print method tests those fields for null to choose which record's columns to
    /// read.
    /// </summary>
    public class GeradorRecibo
    {
        /// <summary>
        /// Set only by the single-receivable constructor and null when the instance is built from a
        /// grouping.
        /// </summary>
        private readonly cash_conta_receber ContaReceberAtual;
        /// <summary>
        /// Set only by the grouping constructor and null when the instance is built from a single
        /// receivable. Printing assumes exactly one of the two is non-null. If a constructor is
        /// given null, both fields are null and the customer-name lookup at the start of printing
        /// throws NullReferenceException.
        /// </summary>
        private readonly cash_agrupamento_conta_receber AgrupamentoContaReceberAtual;
        private readonly CashEntidades Contexto;
        public string ResultadoGeracaoDanfce { get; set; }

        /// <summary>
        /// Use this overload to print a receipt for one receivable; its payments collection
        /// supplies the amounts.
        /// </summary>
        public GeradorRecibo(cash_conta_receber contaReceberAtual, CashEntidades contexto)
        {
            ContaReceberAtual = contaReceberAtual;
            Contexto = contexto;
        }
        /// <summary>
        /// Use this overload to print a receipt for a grouping; the grouping's own payments
        /// collection and status are read instead of a single receivable's.
        /// </summary>
        public GeradorRecibo(cash_agrupamento_conta_receber agrupamentoAtual, CashEntidades contexto)
        {
            AgrupamentoContaReceberAtual = agrupamentoAtual;
            Contexto = contexto;
        }

        /// <summary>
        /// Prints the whole receipt in one pass and returns nothing. Apart from the printout, the
        /// only result the caller can see is the orange alert shown when the printer is not a
        /// BEMATECH model. Inside each branch the logo and ticket header go first, every body line
        /// goes through FormataTX, and the cut and port close come last.
        /// </summary>
        public void Recibo80mmImpressaoDireta()
        {
            var ci = new CultureInfo("en-US");
            // The name returned for the "CaixaDiario" printer is tested only by substring, so any
            // name containing "BEMATECH" is accepted. The same string is passed on to
            // ImprimeCabecalhoTicket.
            var detectada = Utilitarios.GerenciadorImpressoras.AcionaImpressora("CaixaDiario");

            // Early exit: with any other printer only the alert appears and nothing is sent to a
            // printer. Because of this return, the BEMATECH test in both branch conditions below
            // is always true, and the choice between them depends on Login.Versao64Bits alone.
            if (!detectada.Contains("BEMATECH"))
            {
                Controles.MensagemAlerta.Exibe("A impressão Direta foi feita somente em conjunto com Impressora de TICKET BEMATECH", Controles.CorFundo.LARANJA);
                return;
            }

            // The logo parameter value for the registered company is read once and handed to
            // ImprimeBmpEspecial as the first call in either branch.
            var cnfg = Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.CaminhoXmlLogoMarcaFornecedor);

            // Customer name line. The ternary falls back to the grouping whenever the single
            // receivable is null.
            var caminhoEndereco = "Cliente " + (ContaReceberAtual != null ? ContaReceberAtual.geral_relacionamento.nome_razao_social : AgrupamentoContaReceberAtual.geral_relacionamento.nome_razao_social);

            // Any part the branches below do not fill stays an empty string and is concatenated
            // as-is into the address and phone lines.
            string descricaoLogradouro = "", descricaoBairro = "", descricaoNumero = "", telefoneCliente = "";

            if (ContaReceberAtual != null)
            {
                // A null street becomes "NÃO INFORMADO". A null neighbourhood or number still
                // prints its label, because concatenating null with a string yields the label
                // alone.
                descricaoLogradouro = ContaReceberAtual.geral_relacionamento.ende_logradouro ?? "NÃO INFORMADO";
                descricaoBairro = "Bairro: " + ContaReceberAtual.geral_relacionamento.ende_bairro;
                descricaoNumero = " Nº: " + ContaReceberAtual.geral_relacionamento.ende_nume;
                // Only an exactly empty primary phone switches to the mobile number. A null
                // primary phone is not equal to "" and prints as an empty phone.
                telefoneCliente = ContaReceberAtual.geral_relacionamento.fone_primario == "" ? ContaReceberAtual.geral_relacionamento.fone_celular : ContaReceberAtual.geral_relacionamento.fone_primario;
            }
            else if (AgrupamentoContaReceberAtual != null)
            {
                // The grouping path sets no neighbourhood, so descricaoBairro stays empty and the
                // second address line starts directly with " Nº: ".
                descricaoLogradouro = AgrupamentoContaReceberAtual.geral_relacionamento.ende_logradouro ?? "NÃO INFORMADO";
                descricaoNumero = " Nº: " + AgrupamentoContaReceberAtual.geral_relacionamento.ende_nume;
                telefoneCliente = AgrupamentoContaReceberAtual.geral_relacionamento.fone_primario == "" ? AgrupamentoContaReceberAtual.geral_relacionamento.fone_celular : AgrupamentoContaReceberAtual.geral_relacionamento.fone_primario;
            }

            // Builds a two-line address. For example, street "Rua A", neighbourhood "Centro" and
            // number "10" give "Rua A\nBairro: Centro Nº: 10". For a grouping the same data gives
            // "Rua A\n Nº: 10".
            var caminhoLogradouro = descricaoLogradouro + "\n" + descricaoBairro + descricaoNumero;

            // When the login reports a 64-bit process, the MP2064 class drives the printer;
            // otherwise the branch below uses MP2032.
            if (detectada.Contains("BEMATECH") && Login.Versao64Bits) // COM GUILHOTINA E BMP ESPECIAL
            {
                // The logo is sent before the ticket header, so it prints at the very top of the
                // ticket.
                Utilitarios.Impressoras.MP2064.ImprimeBmpEspecial(cnfg, -1, 100);

                Utilitarios.GerenciadorImpressoras.ImprimeCabecalhoTicket(detectada);

                Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                // The receipt number is the record's code left-padded with zeros to seven digits,
                // so 42 becomes "RECIBO 0000042". Codes longer than seven digits print in full and
                // are not truncated.
                if (ContaReceberAtual != null)
                    Utilitarios.Impressoras.MP2064.FormataTX("                RECIBO " + ContaReceberAtual.codi_conta_receber.ToString().PadLeft(7, '0') + "\n", 3, 0, 0, 0, 1);
                else if (AgrupamentoContaReceberAtual != null)
                    Utilitarios.Impressoras.MP2064.FormataTX("                RECIBO " + AgrupamentoContaReceberAtual.codi_agrupamento_conta_receber.ToString().PadLeft(7, '0') + "\n", 3, 0, 0, 0, 1);

                Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX(caminhoEndereco + "\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("Endereço: " + caminhoLogradouro + "\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("Fone: " + telefoneCliente + "\n", 1, 0, 0, 0, 0);

                Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("           RECEBEMOS OS VALORES ABAIXO   \n\n", 3, 0, 0, 0, 1);

                // One running total per printed payment kind. They start at zero, so a record with
                // no payments prints 0.00 on every amount line.
                decimal valorEmDinheiro = 0;
                decimal valorEmCheque = 0;
                decimal valorEmCC = 0;

                // A single space, so the "Recebido em" line shows a blank date unless a partial or
                // liquidated status fills it in below.
                string dataRecebimento = " ";

                if (ContaReceberAtual != null)
                {
                    // For a single receivable, valo_recebimento is nullable. Its .Value throws
                    // InvalidOperationException for any payment whose amount is null.
                    foreach (var item in ContaReceberAtual.cash_conta_receber_recebimento)
                    {
                        // Modalities 1 and 2 accumulate into the cash amount, and cheque (5) and
                        // current account (13) accumulate with +=. Any other
                        // modality is left out of the printed amounts and out of the total.
                        if (item.nume_modalidade == 1 || item.nume_modalidade == 2) //DINHEIRO + CARTAO DE CREDITO
                            valorEmDinheiro += item.valo_recebimento.Value;

                        else if (item.nume_modalidade == 5) //CHEQUE
                            valorEmCheque += item.valo_recebimento.Value;

                        else if (item.nume_modalidade == 13) //CONTA CORRENTE
                            valorEmCC += item.valo_recebimento.Value;

                        // For a partial receipt the date is overwritten on every payment. The
                        // printed date is therefore the one from the last payment in the
                        // collection's enumeration order.
                        if (ContaReceberAtual.situ_conta == "REC.PARCIAL")
                            dataRecebimento = String.Format("{0:d}", item.data_recebimento);
                    }

                }

                // Grouping payments are sorted into the same modality buckets, but their amount is
                // non-nullable and is added directly.
                if (AgrupamentoContaReceberAtual != null)
                    foreach (var item in AgrupamentoContaReceberAtual.cash_agrupamento_conta_receber_recebimento)
                    {
                        if (item.nume_modalidade == 1 || item.nume_modalidade == 2) //DINHEIRO 
                            valorEmDinheiro += item.valo_recebimento;

                        else if (item.nume_modalidade == 5) //CHEQUE
                            valorEmCheque += item.valo_recebimento;

                        else if (item.nume_modalidade == 13) //CONTA CORRENTE
                            valorEmCC += item.valo_recebimento;

                        if (AgrupamentoContaReceberAtual.situ_conta == "REC.PARCIAL")
                            dataRecebimento = String.Format("{0:d}", item.data_recebimento);
                    }

                // The total is only the sum of the three buckets. For example, 100.00 cash + 50.00
                // cheque + 0 account gives 150.00, whatever the document value is.
                var total = valorEmDinheiro + valorEmCheque + valorEmCC;

                // Each label plus its dotted padding is 35 characters wide, so all amounts start
                // in the same column. "VALOR EM DINHEIRO" has 17 characters, and "R$ ".PadLeft(18)
                // adds 15 dots plus "R$ " for 18 more. The cheque and account labels are 16 + 19,
                // and the total label is 5 + 30. Amounts use the current thread culture's
                // separators; under en-US, 1234.5 prints as 1,234.50.
                Utilitarios.Impressoras.MP2064.FormataTX("VALOR EM DINHEIRO" + "R$ ".PadLeft(18, '.') + String.Format("{0:###,###,##0.00}", valorEmDinheiro) + "\n", 3, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("VALOR EM CHEQUES" + "R$ ".PadLeft(19, '.') + String.Format("{0:###,###,##0.00}", valorEmCheque) + "\n", 3, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("CREDITO EM CONTA" + "R$ ".PadLeft(19, '.') + String.Format("{0:###,###,##0.00}", valorEmCC) + "\n", 3, 0, 0, 0, 1);

                Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("TOTAL" + "R$ ".PadLeft(30, '.') + String.Format("{0:###,###,##0.00}", total) + "\n", 3, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);

                // "LIQUIDADA" prints a settlement line with the document number. It also replaces
                // the date with the record's own receipt date, overriding any date taken from the
                // loop. "REC.PARCIAL" prints a partial-payment line with the document value. Any
                // other status prints no reference line.
                if (ContaReceberAtual != null)
                {
                    if (ContaReceberAtual.situ_conta == "LIQUIDADA")
                    {
                        // The date is assigned after the payment loop has run, which is why the
                        // liquidated date wins over any payment date.
                        Utilitarios.Impressoras.MP2064.FormataTX("Referente a QUITAÇÃO DA PARCELA " + ContaReceberAtual.nume_documento + "\n", 1, 0, 0, 0, 0);
                        dataRecebimento = String.Format("{0:d}", ContaReceberAtual.data_recebimento);
                    }
                    else if (ContaReceberAtual.situ_conta == "REC.PARCIAL")
                        Utilitarios.Impressoras.MP2064.FormataTX("Referente ao PAGAMENTO PARCIAL DA PARCELA " + ContaReceberAtual.nume_documento + " de valor " +
                            ContaReceberAtual.valo_documento.ToString() + "\n", 1, 0, 0, 0, 0);
                }

                // The grouping follows the same status rules, but it is referenced by its code
                // where a single receivable is referenced by nume_documento. The document value in
                // the partial line uses default ToString formatting, not the two-decimal pattern
                // of the amount lines.
                if (AgrupamentoContaReceberAtual != null)
                {
                    if (AgrupamentoContaReceberAtual.situ_conta == "LIQUIDADA")
                    {
                        Utilitarios.Impressoras.MP2064.FormataTX("Referente a QUITAÇÃO DO AGRUPAMENTO " + AgrupamentoContaReceberAtual.codi_agrupamento_conta_receber + "\n", 1, 0, 0, 0, 0);
                        dataRecebimento = String.Format("{0:d}", AgrupamentoContaReceberAtual.data_recebimento);
                    }
                    else if (AgrupamentoContaReceberAtual.situ_conta == "REC.PARCIAL")
                        Utilitarios.Impressoras.MP2064.FormataTX("Referente ao PAGAMENTO PARCIAL DO AGRUPAMENTO " + AgrupamentoContaReceberAtual.codi_agrupamento_conta_receber +
                            " de valor " + AgrupamentoContaReceberAtual.valo_documento.ToString() + "\n", 1, 0, 0, 0, 0);
                }

                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                // The observation text has no line break of its own; the following FormataTX call
                // supplies it. A null observation prints only the label.
                Utilitarios.Impressoras.MP2064.FormataTX("Observação: " + (ContaReceberAtual != null ? ContaReceberAtual.obse_documento : AgrupamentoContaReceberAtual.obse_documento), 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                // The due date, like the receipt date, uses the current culture's "d" short-date
                // pattern.
                Utilitarios.Impressoras.MP2064.FormataTX("DATA DO VENCIMENTO " + String.Format("{0:d}", (ContaReceberAtual != null ? ContaReceberAtual.data_vencimento : AgrupamentoContaReceberAtual.data_vencimento)) + "\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                // At this point dataRecebimento holds the liquidated date, the last partial
                // payment's date, or the initial blank.
                Utilitarios.Impressoras.MP2064.FormataTX("           Recebido em " + dataRecebimento + " por \n", 2, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                // The signature line is followed by four blank lines before the cut.
                Utilitarios.Impressoras.MP2064.FormataTX("             _______________________________________", 1, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2064.FormataTX("\n", 1, 0, 0, 0, 0);

                // The cut and the port close end the ticket; nothing else is printed in this
                // branch after them.
                Utilitarios.Impressoras.MP2064.AcionaGuilhotina(0);
                Utilitarios.Impressoras.MP2064.FechaPorta();

            }
            else if (detectada.Contains("BEMATECH") && !Login.Versao64Bits) // COM GUILHOTINA E BMP ESPECIAL
            {
                // Same receipt layout as the 64-bit branch, sent through the MP2032 class instead.
                Utilitarios.Impressoras.MP2032.ImprimeBmpEspecial(cnfg, -1, 100);

                Utilitarios.GerenciadorImpressoras.ImprimeCabecalhoTicket(detectada);

                Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                // This branch uses two independent ifs where the 64-bit branch uses else if. With
                // exactly one record set, both print a single receipt number.
                if (ContaReceberAtual != null)
                    Utilitarios.Impressoras.MP2032.FormataTX("                RECIBO " + ContaReceberAtual.codi_conta_receber.ToString().PadLeft(7, '0') + "\n", 3, 0, 0, 0, 1);
                if (AgrupamentoContaReceberAtual != null)
                    Utilitarios.Impressoras.MP2032.FormataTX("                RECIBO " + AgrupamentoContaReceberAtual.codi_agrupamento_conta_receber.ToString().PadLeft(7, '0') + "\n", 3, 0, 0, 0, 1);

                Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX(caminhoEndereco + "\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("Endereço: " + caminhoLogradouro + "\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("Fone: " + telefoneCliente + "\n", 1, 0, 0, 0, 0);

                Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("           RECEBEMOS OS VALORES ABAIXO   \n\n", 3, 0, 0, 0, 1);

                decimal valorEmDinheiro = 0;
                decimal valorEmCheque = 0;
                decimal valorEmCC = 0;

                string dataRecebimento = " ";

                if (ContaReceberAtual != null)
                {
                    // Same bucket and nullable-amount rules as the single-receivable loop in the
                    // 64-bit branch.
                    foreach (var item in ContaReceberAtual.cash_conta_receber_recebimento)
                    {
                        // Same modality rules as in the 64-bit path: every cash or
                        // card payment counts.
                        if (item.nume_modalidade == 1 || item.nume_modalidade == 2) //DINHEIRO + CARTAO DE CREDITO
                            valorEmDinheiro += item.valo_recebimento.Value;

                        else if (item.nume_modalidade == 5) //CHEQUE
                            valorEmCheque += item.valo_recebimento.Value;

                        else if (item.nume_modalidade == 13) //CONTA CORRENTE
                            valorEmCC += item.valo_recebimento.Value;

                        // As in the other branch, the last enumerated payment decides the printed
                        // date for a partial receipt.
                        if (ContaReceberAtual.situ_conta == "REC.PARCIAL")
                            dataRecebimento = String.Format("{0:d}", item.data_recebimento);
                    }

                }

                // The grouping loop adds its non-nullable amounts into the same three buckets.
                if (AgrupamentoContaReceberAtual != null)
                    foreach (var item in AgrupamentoContaReceberAtual.cash_agrupamento_conta_receber_recebimento)
                    {
                        if (item.nume_modalidade == 1 || item.nume_modalidade == 2) //DINHEIRO 
                            valorEmDinheiro += item.valo_recebimento;

                        else if (item.nume_modalidade == 5) //CHEQUE
                            valorEmCheque += item.valo_recebimento;

                        else if (item.nume_modalidade == 13) //CONTA CORRENTE
                            valorEmCC += item.valo_recebimento;

                        if (AgrupamentoContaReceberAtual.situ_conta == "REC.PARCIAL")
                            dataRecebimento = String.Format("{0:d}", item.data_recebimento);
                    }

                // Sum of the three buckets only; any other modality is absent from the total.
                var total = valorEmDinheiro + valorEmCheque + valorEmCC;

                // Same 35-character label-plus-padding alignment and culture-based number format
                // as in the 64-bit branch.
                Utilitarios.Impressoras.MP2032.FormataTX("VALOR EM DINHEIRO" + "R$ ".PadLeft(18, '.') + String.Format("{0:###,###,##0.00}", valorEmDinheiro) + "\n", 3, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("VALOR EM CHEQUES" + "R$ ".PadLeft(19, '.') + String.Format("{0:###,###,##0.00}", valorEmCheque) + "\n", 3, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("CREDITO EM CONTA" + "R$ ".PadLeft(19, '.') + String.Format("{0:###,###,##0.00}", valorEmCC) + "\n", 3, 0, 0, 0, 1);

                Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("TOTAL" + "R$ ".PadLeft(30, '.') + String.Format("{0:###,###,##0.00}", total) + "\n", 3, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);

                // Same status rules: a liquidated record overrides the date, a partial record
                // prints its document value, and other statuses print no reference line.
                if (ContaReceberAtual != null)
                {
                    if (ContaReceberAtual.situ_conta == "LIQUIDADA")
                    {
                        Utilitarios.Impressoras.MP2032.FormataTX("Referente a QUITAÇÃO DA PARCELA " + ContaReceberAtual.nume_documento + "\n", 1, 0, 0, 0, 0);
                        dataRecebimento = String.Format("{0:d}", ContaReceberAtual.data_recebimento);
                    }
                    else if (ContaReceberAtual.situ_conta == "REC.PARCIAL")
                        Utilitarios.Impressoras.MP2032.FormataTX("Referente ao PAGAMENTO PARCIAL DA PARCELA " + ContaReceberAtual.nume_documento + " de valor " +
                            ContaReceberAtual.valo_documento.ToString() + "\n", 1, 0, 0, 0, 0);
                }

                if (AgrupamentoContaReceberAtual != null)
                {
                    if (AgrupamentoContaReceberAtual.situ_conta == "LIQUIDADA")
                    {
                        Utilitarios.Impressoras.MP2032.FormataTX("Referente a QUITAÇÃO DO AGRUPAMENTO " + AgrupamentoContaReceberAtual.codi_agrupamento_conta_receber + "\n", 1, 0, 0, 0, 0);
                        // The grouping's own receipt date replaces whatever the payment loop left
                        // in dataRecebimento.
                        dataRecebimento = String.Format("{0:d}", AgrupamentoContaReceberAtual.data_recebimento);
                    }
                    else if (AgrupamentoContaReceberAtual.situ_conta == "REC.PARCIAL")
                        Utilitarios.Impressoras.MP2032.FormataTX("Referente ao PAGAMENTO PARCIAL DO AGRUPAMENTO " + AgrupamentoContaReceberAtual.codi_agrupamento_conta_receber +
                            " de valor " + AgrupamentoContaReceberAtual.valo_documento.ToString() + "\n", 1, 0, 0, 0, 0);
                }

                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                // Observation line with no trailing break; the following call ends the line.
                Utilitarios.Impressoras.MP2032.FormataTX("Observação: " + (ContaReceberAtual != null ? ContaReceberAtual.obse_documento : AgrupamentoContaReceberAtual.obse_documento), 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("DATA DO VENCIMENTO " + String.Format("{0:d}", (ContaReceberAtual != null ? ContaReceberAtual.data_vencimento : AgrupamentoContaReceberAtual.data_vencimento)) + "\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                // Prints the date settled above, or a blank if neither status matched.
                Utilitarios.Impressoras.MP2032.FormataTX("           Recebido em " + dataRecebimento + " por \n", 2, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("             _______________________________________", 1, 0, 0, 0, 1);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);
                Utilitarios.Impressoras.MP2032.FormataTX("\n", 1, 0, 0, 0, 0);

                // The cut and port close come last, after the blank feed lines, and end this
                // branch.
                Utilitarios.Impressoras.MP2032.AcionaGuilhotina(0);
                Utilitarios.Impressoras.MP2032.FechaPorta();

            }
        }
    }
}
