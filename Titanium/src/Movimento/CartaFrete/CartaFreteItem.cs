/*
 * Turns a freight-letter record and its linked customer and transporter records into
 * ready-to-print strings, all computed once in the constructor. Money values become right-aligned
 * currency text, and the net amount is also spelled out in words and padded with filler. CPF, CNPJ
 * and CEP are formatted through the TrataString helpers. Customer fields always come from
 * geral_relacionamento. Owner, driver and plate fields are filled only when a transporter is
 * linked, and otherwise stay null.
 */
using System;
using Titanium.Utilitarios;

namespace Titanium.Movimento.CartaFrete
{
    public class CartaFreteItem
    {
        public string CodigoCartaFrete;
        public string DataCartaFrete;
        public string NotaFiscal;
        public string NomeCliente;
        public string NumeCpfCnpj;
        public string NumeRgIe;
        public string TelefoneCliente;
        public string CelularCliente;
        public string EmailCliente;
        public string EnderecoCliente;
        public string BairroCliente;
        public string CidadeUfCliente;
        public string CepCliente;

        public string ProprietarioCaminhao;
        public string ProprietarioCaminhaoCpf;
        public string ProprietarioCaminhaoEndereco;
        public string MotoristaNome;
        public string MotoristaCpf;
        public string MotoristaRg;
        public string PlacaCaminhao;
        public string PlacaCarreta;
        public string MunicipioCaminhao;

        public string ValorFrete;
        public string ValorAdiantamento;
        public string ValorImpostosOutros;
        public string ValorLiquido;
        /// <summary>
        /// Only the cargo quantity stays numeric; every other value is stored as display text.
        /// </summary>
        public decimal QtdeCarga;
        public string UnidadeMedidaCarga;
        public string ProdutoCarga;
        public string ValorPorExtenso;

        /// <summary>
        /// Precondition: data_carta_frete must have a value, because .Value throws
        /// InvalidOperationException when it is null. geral_relacionamento is read without a null
        /// check, while geral_transportador is optional.
        /// </summary>
        public CartaFreteItem(Titanium.geral_carta_frete cartaFrete)
        {
            CodigoCartaFrete = cartaFrete.codi_carta_frete.ToString();
            NotaFiscal = cartaFrete.nume_nota_fiscal;
            DataCartaFrete = cartaFrete.data_carta_frete.Value.ToShortDateString();
            // c2 formats the value as currency with two decimals in the current culture. PadLeft
            // right-aligns it to 13 characters, and longer strings are left unchanged.
            ValorFrete = string.Format("{0:c2}", cartaFrete.valo_total_frete).PadLeft(13, ' ');
            ValorAdiantamento = string.Format("{0:c2}", cartaFrete.valo_adiantamento).PadLeft(13, ' ');
            ValorImpostosOutros = string.Format("{0:c2}", cartaFrete.valo_impostos_outros).PadLeft(13, ' ');
            // The net amount is the total plus taxes and other charges, minus the advance: 1000 +
            // 50 - 300 gives 750.
            ValorLiquido =
                string.Format("{0:c2}",
                    cartaFrete.valo_total_frete + cartaFrete.valo_impostos_outros - cartaFrete.valo_adiantamento)
                    .PadLeft(13, ' ');
            ValorPorExtenso = "(" + ConverteValorPorExtenso.MoedaPorExtenso(cartaFrete.valo_total_frete + cartaFrete.valo_impostos_outros - cartaFrete.valo_adiantamento) + ")";
            // Appends " ***" until the text reaches at least 139 characters. Each pass resets i to
            // the new length and the loop's i++ adds one, so it stops once length + 1 reaches 140.
            // Text starting at 50 characters ends at 142 after 23 appends. Text already 140 or
            // longer gets no filler.
            for (int i = ValorPorExtenso.Length; i < 140; i++)
            {
                ValorPorExtenso = ValorPorExtenso + " ***";
                i = ValorPorExtenso.Length;
            }

            QtdeCarga = cartaFrete.qtde_carga;
            UnidadeMedidaCarga = cartaFrete.unid_medida;
            ProdutoCarga = cartaFrete.desc_produto;

            var relacionamento = cartaFrete.geral_relacionamento;
            NomeCliente = relacionamento.nome_razao_social;
            // The document fields follow the person type: F takes a formatted CPF and the RG, and
            // J takes a formatted CNPJ and the IE. Any other type, or a null number, leaves the
            // field null.
            if (relacionamento.tipo_fisica_juridica == "F" && relacionamento.nume_cpf != null)
                NumeCpfCnpj = TrataString.FormataCpf(relacionamento.nume_cpf, false);
            if (relacionamento.tipo_fisica_juridica == "F" && relacionamento.nume_rg != null)
                NumeRgIe = relacionamento.nume_rg;
            if (relacionamento.tipo_fisica_juridica == "J" && relacionamento.nume_cnpj != null)
                NumeCpfCnpj = TrataString.FormataCnpj(relacionamento.nume_cnpj, false);
            if (relacionamento.tipo_fisica_juridica == "J" && relacionamento.nume_ie != null)
                NumeRgIe = relacionamento.nume_ie;

            // Primary and secondary phones share one field, separated by a space. Both missing
            // gives an empty string, and the mobile number keeps a trailing space.
            TelefoneCliente = relacionamento.fone_primario != null ? relacionamento.fone_primario.Trim() + " " : "";
            TelefoneCliente += relacionamento.fone_secundario != null ? relacionamento.fone_secundario.Trim() : "";
            CelularCliente = relacionamento.fone_celular != null ? relacionamento.fone_celular.Trim() + " " : "";

            EmailCliente = relacionamento.mail_relacionamento;

            EnderecoCliente = relacionamento.ende_logradouro;
            // " Nº n " is inserted only when the house number is present; otherwise a single space
            // separates street and complement.
            EnderecoCliente += !string.IsNullOrEmpty(relacionamento.ende_nume) ? " Nº " + relacionamento.ende_nume + " " : " ";
            EnderecoCliente += relacionamento.ende_complemento;

            BairroCliente = relacionamento.ende_bairro;
            // City and state are read from sistema_municipio only when the municipality code is
            // not null or zero; otherwise CidadeUfCliente stays null.
            if (!GerenciadorObjetos.EstaNuloOuZero(relacionamento.codi_municipio))
            {
                CidadeUfCliente = relacionamento.sistema_municipio.nome_municipio.Trim().ToUpper() + " / " +
                                  relacionamento.sistema_municipio.esta_municipio;
            }
            CepCliente = TrataString.FormataCep(relacionamento.ende_cep);

            if (cartaFrete.geral_transportador != null)
            {
                //Dados do proprietário
                ProprietarioCaminhao = cartaFrete.geral_transportador.nome_proprietario;
                // A non-empty owner CNPJ takes precedence, and the CPF is used otherwise.
                if(!string.IsNullOrEmpty(cartaFrete.geral_transportador.nume_cnpj_proprietario))
                    ProprietarioCaminhaoCpf = TrataString.FormataCnpj(cartaFrete.geral_transportador.nume_cnpj_proprietario, false);
                else
                    ProprietarioCaminhaoCpf = TrataString.FormataCpf(cartaFrete.geral_transportador.nume_cpf_proprietario, false);
                // The result is "street, number - district" followed by city and "/state". This
                // line needs the transporter's sistema_municipio to be present.
                ProprietarioCaminhaoEndereco = cartaFrete.geral_transportador.ende_transportador + ", " + cartaFrete.geral_transportador.ende_nume + " - " + cartaFrete.geral_transportador.ende_bairro;
                ProprietarioCaminhaoEndereco += cartaFrete.geral_transportador.sistema_municipio.nome_municipio;
                ProprietarioCaminhaoEndereco += "/" + cartaFrete.geral_transportador.sistema_municipio.esta_municipio;

                //Dados do Motorista
                MotoristaNome = cartaFrete.geral_transportador.nome_transportador;
                MotoristaCpf = TrataString.FormataCpf(cartaFrete.geral_transportador.nume_cpf, false);
                MotoristaRg = cartaFrete.geral_transportador.n_rg_transportador;

                //Veiculo
                PlacaCaminhao = cartaFrete.plac_veiculo;
                PlacaCarreta = "";

                // Trailer plates are joined with " / " only when the first plate is set, so the
                // first and third plates give "ABC1D23 / XYZ9E87". Without a first plate the field
                // stays empty, even if later plates exist.
                if (!string.IsNullOrEmpty(cartaFrete.plac_carreta1))
                {
                    if (!string.IsNullOrEmpty(cartaFrete.plac_carreta1))
                        PlacaCarreta = cartaFrete.plac_carreta1;
                    if (!string.IsNullOrEmpty(cartaFrete.plac_carreta2))
                        PlacaCarreta = PlacaCarreta + " / " + cartaFrete.plac_carreta2;
                    if (!string.IsNullOrEmpty(cartaFrete.plac_carreta3))
                        PlacaCarreta = PlacaCarreta + " / " + cartaFrete.plac_carreta3;
                }
            }
        }
    }
}
