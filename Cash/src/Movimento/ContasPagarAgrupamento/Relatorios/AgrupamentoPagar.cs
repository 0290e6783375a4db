using System.Collections.Generic;
using Titanium.Utilitarios;

// The rows of the EspelhoAgrupamentoPagar report (table 0: the grouping, table 1: its bills), written from the grouping
// screen's espelhoButton_OnClick as AgrupamentoReceber is for the receivables' grouping.
namespace Cash.Movimento.ContasPagar.Relatorios
{
    public class AgrupamentoPagar
    {
        public string CodigoAgrupamento;
        public string DataAgrupamento;
        public string emissaoInicial;
        public string emissaoFinal;
        public string vencimentoInicial;
        public string vencimentoFinal;
        public string dataJuros;
        public string vencimentoAgrupamento;
        public string NomeFornecedor;
        public string NumeCpfCnpj;
        public string NumeRgIe;
        public string Endereco;
        public string telefone;
        public string Observacao;
        public string ValorBruto;
        public string ValorDesconto;
        public string ValorAcrescimo;
        public string ValorLiquido;

        public List<AgrupamentoPagarItem> AgrupamentoPagarItemLista;

        public AgrupamentoPagar(cash_conta_pagar_agrupamento agrupamento)
        {
            CodigoAgrupamento = agrupamento.codi_conta_pagar_agrupamento.ToString();
            DataAgrupamento = agrupamento.data_agrupamento.ToShortDateString();
            emissaoInicial = agrupamento.data_emissao_inicial.ToShortDateString();
            emissaoFinal = agrupamento.data_emissao_final.ToShortDateString();
            vencimentoInicial = GerenciadorObjetos.EstaNullOuMinValue(agrupamento.data_vencimento_inicial) ? "" : agrupamento.data_vencimento_inicial.ToShortDateString();
            vencimentoFinal = GerenciadorObjetos.EstaNullOuMinValue(agrupamento.data_vencimento_final) ? "" : agrupamento.data_vencimento_final.ToShortDateString();
            dataJuros = agrupamento.data_juros.ToShortDateString();
            vencimentoAgrupamento = agrupamento.data_vencimento.ToShortDateString();

            var fornecedor = agrupamento.geral_relacionamento;
            NomeFornecedor = (fornecedor.codi_relacionamento > 0 ? fornecedor.codi_relacionamento + "-" : "") + fornecedor.nome_razao_social;
            if (fornecedor.tipo_fisica_juridica == "F")
            {
                NumeCpfCnpj = fornecedor.nume_cpf != null ? TrataString.FormataCpf(fornecedor.nume_cpf, false) : "";
                NumeRgIe = (fornecedor.nume_rg ?? "");
            }
            if (fornecedor.tipo_fisica_juridica == "J")
            {
                NumeCpfCnpj = fornecedor.nume_cnpj != null ? TrataString.FormataCnpj(fornecedor.nume_cnpj, false) : "";
                NumeRgIe = (fornecedor.nume_ie ?? "");
            }

            Endereco = fornecedor.ende_logradouro ?? "";
            Endereco += ", " + (string.IsNullOrEmpty(fornecedor.ende_nume) ? " S/N" : fornecedor.ende_nume);
            Endereco += string.IsNullOrEmpty(fornecedor.ende_bairro) ? " " : " - " + fornecedor.ende_bairro + " - ";
            if (fornecedor.sistema_municipio != null)
            {
                Endereco += fornecedor.sistema_municipio.nome_municipio;
                Endereco += " / " + fornecedor.sistema_municipio.esta_municipio;
            }
            if (!string.IsNullOrEmpty(fornecedor.ende_cep))
                Endereco += "  Cep " + TrataString.FormataCep(fornecedor.ende_cep);

            telefone = fornecedor.fone_primario ?? "";
            telefone += " " + fornecedor.fone_celular;
            telefone += " " + fornecedor.fone_secundario;
            Observacao = string.IsNullOrEmpty(agrupamento.obse_documento) ? "." : agrupamento.obse_documento;
            ValorBruto = $"{agrupamento.valo_documento:n2}";
            ValorLiquido = $"{agrupamento.valo_liquido:c}";
            ValorDesconto = $"{agrupamento.valo_deducao:c}";
            ValorAcrescimo = $"{agrupamento.valo_acrescimo:c}";

            AgrupamentoPagarItemLista = new List<AgrupamentoPagarItem>();
            foreach (var x in agrupamento.cash_conta_pagar_agrupamento_item)
            {
                AgrupamentoPagarItemLista.Add(new AgrupamentoPagarItem
                {
                    numeroContasPagar = x.cash_conta_pagar.codi_conta_pagar.ToString(),
                    dataEmissao = x.cash_conta_pagar.data_emissao.Value.ToShortDateString(),
                    nomeFornecedor = x.cash_conta_pagar.geral_relacionamento != null ? x.cash_conta_pagar.geral_relacionamento.nome_razao_social : x.cash_conta_pagar.nome_favorecido,
                    numeroDocumento = x.cash_conta_pagar.nume_documento,
                    valorDocumento = x.cash_conta_pagar.valo_documento.GetValueOrDefault(),
                    dataVencimento = x.cash_conta_pagar.data_vencimento.Value.ToShortDateString(),
                    valorAcrescimos = x.valo_acrescimo,
                    valorDeducoes = x.valo_deducao,
                    valorPagParciais = x.valo_liquidado,
                    valorTotalLiquido = x.valo_aberto
                });
            }
        }
    }

    public class AgrupamentoPagarItem
    {
        public string numeroContasPagar { get; set; }
        public string dataEmissao { get; set; }
        public string nomeFornecedor { get; set; }
        public string numeroDocumento { get; set; }
        public string dataVencimento { get; set; }
        public decimal valorDocumento { get; set; }
        public decimal valorAcrescimos { get; set; }
        public decimal valorDeducoes { get; set; }
        public decimal valorPagParciais { get; set; }
        public decimal valorTotalLiquido { get; set; }
    }
}
