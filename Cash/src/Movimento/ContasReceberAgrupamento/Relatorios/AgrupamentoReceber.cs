/*
 * Flattens a receivables grouping entity into display strings for a report. Dates become short
 * date strings, client identity, documents, address and phones become formatted text, and the
 * header amounts become number or currency text in the current culture. The constructor reads the
 * grouping and its related client and municipality, then builds one AgrupamentoReceberItem for
 * each grouped item from that item's receivable. Item amounts stay decimal, unlike the header
 * amounts.
 */
using System.Collections.Generic;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberAgrupamento.Relatorios
{
    /// <summary>
    /// Every field is filled once, by the constructor, from a single grouping entity.
    /// </summary>
    public class AgrupamentoReceber
    {
        public string CodigoAgrupamento;
        public string DataAgrupamento;
        public string emissaoInicial;
        public string emissaoFinal;
        public string vencimentoInicial;
        public string vencimentoFinal;
        public string dataJuros;
        public string vencimentoAgrupamento;
        public string NomeCliente;
        public string NumeCpfCnpj;
        public string NumeRgIe;
        public string Endereco;
        public string telefone;
        public string Observacao;
        /// <summary>
        /// ValorBruto is formatted with n2, so it has no currency symbol, while the other three
        /// amounts use the currency format.
        /// </summary>
        public string ValorBruto;
        public string ValorDesconto;
        public string ValorAcrescimo;
        public string ValorLiquido;

        public List<AgrupamentoReceberItem> AgrupamentoReceberItemLista;

        /// <summary>
        /// agrupamento.geral_relacionamento is dereferenced without a null check, so the grouping
        /// must arrive with its client loaded.
        /// </summary>
        public AgrupamentoReceber(cash_agrupamento_conta_receber agrupamento)
        {
            CodigoAgrupamento = agrupamento.codi_agrupamento_conta_receber.ToString();
            DataAgrupamento = agrupamento.data_agrupamento.ToShortDateString();
            emissaoInicial = agrupamento.data_emissao_inicial.ToShortDateString();
            emissaoFinal = agrupamento.data_emissao_final.ToShortDateString();
            // Only the two due-date bounds may be null or the minimum date, and they become empty
            // strings; the other dates are formatted directly.
            vencimentoInicial = GerenciadorObjetos.EstaNullOuMinValue(agrupamento.data_vencimento_inicial) ? "" : agrupamento.data_vencimento_inicial.ToShortDateString();
            vencimentoFinal = GerenciadorObjetos.EstaNullOuMinValue(agrupamento.data_vencimento_final) ? "" : agrupamento.data_vencimento_final.ToShortDateString();
            dataJuros = agrupamento.data_juros.ToShortDateString();
            vencimentoAgrupamento = agrupamento.data_vencimento.ToShortDateString();
            // Code 15 and name ACME give "15-ACME"; a code of zero or less gives just the name.
            NomeCliente = (agrupamento.geral_relacionamento.codi_relacionamento > 0 ? agrupamento.geral_relacionamento.codi_relacionamento + "-" : "") + agrupamento.geral_relacionamento.nome_razao_social;
            // A type other than F or J leaves NumeCpfCnpj and NumeRgIe null rather than empty.
            if (agrupamento.geral_relacionamento.tipo_fisica_juridica == "F")
            {
                NumeCpfCnpj = agrupamento.geral_relacionamento.nume_cpf != null ? TrataString.FormataCpf(agrupamento.geral_relacionamento.nume_cpf, false) : "";
                NumeRgIe = (agrupamento.geral_relacionamento.nume_rg ?? "");
            }
            if (agrupamento.geral_relacionamento.tipo_fisica_juridica == "J")
            {
                NumeCpfCnpj = agrupamento.geral_relacionamento.nume_cnpj != null ? TrataString.FormataCnpj(agrupamento.geral_relacionamento.nume_cnpj, false) : "";
                NumeRgIe = (agrupamento.geral_relacionamento.nume_ie ?? "");
            }

            Endereco = agrupamento.geral_relacionamento.ende_logradouro ?? "";
            // With street "Rua A", no number and district "Centro", the text so far is "Rua A,
            // S/N - Centro - ", with two spaces before S/N.
            Endereco += ", " + (string.IsNullOrEmpty(agrupamento.geral_relacionamento.ende_nume) ? " S/N" : agrupamento.geral_relacionamento.ende_nume);
            // An empty district adds a single space, so the city follows the number directly after
            // it.
            Endereco += string.IsNullOrEmpty(agrupamento.geral_relacionamento.ende_bairro) ? " " : " - " + agrupamento.geral_relacionamento.ende_bairro + " - ";
            if (agrupamento.geral_relacionamento.sistema_municipio != null)
            {
                Endereco += agrupamento.geral_relacionamento.sistema_municipio.nome_municipio;
                Endereco += " / " + agrupamento.geral_relacionamento.sistema_municipio.esta_municipio;
            }
            // The CEP is appended only when present, after two spaces.
            if (!string.IsNullOrEmpty(agrupamento.geral_relacionamento.ende_cep))
                Endereco += "  Cep " + TrataString.FormataCep(agrupamento.geral_relacionamento.ende_cep);

            // The three phones are joined with single spaces, and null ones add nothing, so
            // missing numbers leave extra spaces.
            telefone = agrupamento.geral_relacionamento.fone_primario ?? "";
            telefone += " " + agrupamento.geral_relacionamento.fone_celular;
            telefone += " " + agrupamento.geral_relacionamento.fone_secundario;
            // An empty observation is replaced by a single period.
            Observacao = string.IsNullOrEmpty(agrupamento.obse_documento) ? "." : agrupamento.obse_documento;
            ValorBruto = $"{agrupamento.valo_documento:n2}";
            ValorLiquido = $"{agrupamento.valo_liquido:c}";
            ValorDesconto = $"{agrupamento.valo_deducao:c}";
            ValorAcrescimo = $"{agrupamento.valo_acrescimo:c}";

            AgrupamentoReceberItemLista = new List<AgrupamentoReceberItem>();
            foreach (var x in agrupamento.cash_agrupamento_conta_receber_item)
            {
                // Emission and due dates are read through .Value, so a receivable with either date
                // null throws. A null document value becomes 0. Partial receipts come from
                // valo_liquidado and the net total from valo_aberto.
                AgrupamentoReceberItemLista.Add(new AgrupamentoReceberItem
                {
                    numeroContasReceber = x.cash_conta_receber.codi_conta_receber.ToString(),
                    dataEmissao = x.cash_conta_receber.data_emissao.Value.ToShortDateString(),
                    nomeCliente = x.cash_conta_receber.geral_relacionamento.nome_razao_social,
                    numeroDocumento = x.cash_conta_receber.nume_documento,
                    valorDocumento = x.cash_conta_receber.valo_documento.GetValueOrDefault(),
                    dataVencimento = x.cash_conta_receber.data_vencimento.Value.ToShortDateString(),
                    valorAcrescimos = x.valo_acrescimo,
                    valorDeducoes = x.valo_deducao,
                    valorRecParciais = x.valo_liquidado,
                    valorTotalLiquido = x.valo_aberto

                });
            }

        }
    }

    /// <summary>
    /// One report row per grouped receivable; amounts are left as decimals for the report to
    /// format.
    /// </summary>
    public class AgrupamentoReceberItem
    {
        public string numeroContasReceber { get; set; }
        public string dataEmissao { get; set; }
        public string nomeCliente { get; set; }
        public string numeroDocumento { get; set; }
        public string dataVencimento { get; set; }
        public decimal valorDocumento { get; set; }
        public decimal valorAcrescimos { get; set; }
        public decimal valorDeducoes { get; set; }
        public decimal valorRecParciais { get; set; }
        public decimal valorTotalLiquido { get; set; }
    }
}
