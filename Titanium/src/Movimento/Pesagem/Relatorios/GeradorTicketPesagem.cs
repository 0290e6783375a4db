/*
 * Produces the copy of a weighing ticket. The first overload reads one frota_pesagem row and its
 * carrier from the database and turns every value into display text in a TicketPesagemItem. It
 * then passes that item to the second overload. The second overload wraps the item in a
 * one-element list and binds it as the local data source of an EspelhoTicketPesagem layout, with
 * parameters cleared, before handing it to Report. All weights and percentages are calculated,
 * formatted and padded here, so the report prints them exactly as given.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Movimento.Pesagem.Relatorios
{
    public class GeradorTicketPesagem
    {
        public static void GerarEspelhoTicketPesagem(int codigoPesagem)
        {
            var item = new TicketPesagemItem();

            // Recupera os dados da pesagem a partir do código na variável codigoPesagem.
            using (var ctx = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var pesagem = ctx.frota_pesagem.FirstOrDefault(p => p.codi_pesagem == codigoPesagem);
                // Codes are zero-padded to six digits, so 42 becomes "000042". Weights use n0 and
                // percentages n2, which group by the current culture and are right-aligned by
                // padding. With a gross weight of 30000, a tare of 12000 and discounts of 200, 100
                // and 300, the net load is 18000, the total discount is 600 and the dry net weight
                // is 17400.
                item = new TicketPesagemItem
                       {
                           CodigoPesagem = pesagem.codi_pesagem.ToString().PadLeft(6, '0'),
                           DataHoraEntrada = pesagem.data_hora_entrada.ToString(),
                           DataHoraSaida = pesagem.data_hora_saida.ToString(),
                           Operacao = pesagem.desc_operacao,
                           OrigemCarga = pesagem.orig_carga,
                           DestinoCarga = pesagem.dest_carga,
                           ProdutoCarga = pesagem.desc_produto,
                           Observacao = pesagem.obse_pesagem,
                           PesoBruto = string.Format("{0:n0}", (pesagem.peso_bruto_carga)).PadLeft(13, ' '),
                           PesoTaraVeiculo = string.Format("{0:n0}", (pesagem.peso_tara_veiculo)).PadLeft(13, ' '),
                           PesoLiquidoCarga = string.Format("{0:n0}", (pesagem.peso_bruto_carga - pesagem.peso_tara_veiculo)).PadLeft(13, ' '),
                           PercAvariado = string.Format("{0:n2}", (pesagem.perc_avariado)).PadLeft(5, ' '),
                           PercImpureza = string.Format("{0:n2}", (pesagem.perc_impureza)).PadLeft(5, ' '),
                           PercUmidade = string.Format("{0:n2}", (pesagem.perc_umidade)).PadLeft(5, ' '),
                           PesoDescontoAvariado = string.Format("{0:n0}", (pesagem.peso_desconto_avariado)).PadLeft(6, ' '),
                           PesoDescontoImpureza = string.Format("{0:n0}", (pesagem.peso_desconto_impureza)).PadLeft(6, ' '),
                           PesoDescontoUmidade = string.Format("{0:n0}", (pesagem.peso_desconto_umidade)).PadLeft(6, ' '),
                           PesoTotalDescontado = string
                                                 .Format("{0:n0}", (pesagem.peso_desconto_avariado + pesagem.peso_desconto_impureza + pesagem.peso_desconto_umidade))
                                                 .PadLeft(6, ' '),
                           PesoLiquidoSeco = string
                                             .Format("{0:n0}", (pesagem.peso_bruto_carga - pesagem.peso_tara_veiculo -
                                                                (pesagem.peso_desconto_avariado + pesagem.peso_desconto_impureza + pesagem.peso_desconto_umidade)))
                                             .PadLeft(13, ' ')
                       };

                // The carrier is optional; if none matches, every owner, driver, plate and address
                // field stays null.
                var transportador = ctx.geral_transportador.FirstOrDefault(p => p.codi_transportador == pesagem.codi_transportador);
                if (transportador != null)
                {
                    // The owner name falls back to the carrier's own name. The owner document is
                    // formatted as a CNPJ when one is present and otherwise as a CPF.
                    item.ProprietarioCaminhao = string.IsNullOrEmpty(transportador.nome_proprietario) ? transportador.nome_transportador : transportador.nome_proprietario;
                    item.ProprietarioCaminhaoCpf = !string.IsNullOrEmpty(transportador.nume_cnpj_proprietario)
                                                       ? transportador.nume_cnpj_proprietario.FormataCnpj()
                                                       : transportador.nume_cpf_proprietario.FormataCpf();

                    // A linked carrier company replaces the owner data taken above, using its CNPJ
                    // or, when that is empty, its CPF.
                    if (transportador.geral_transportadora != null)
                    {
                        item.ProprietarioCaminhao = transportador.geral_transportadora.nome_transportadora;
                        if (!string.IsNullOrEmpty(transportador.geral_transportadora.nume_cnpj))
                            item.ProprietarioCaminhaoCpf = transportador.geral_transportadora.nume_cnpj.FormataCnpj();
                        else
                            item.ProprietarioCaminhaoCpf = transportador.geral_transportadora.nume_cpf.FormataCpf();
                    }

                    // The driver details always come from the carrier row itself, even when a
                    // company owns the truck.
                    item.MotoristaNome = transportador.nome_transportador;
                    item.MotoristaCpf = transportador.nume_cpf.FormataCpf();
                    item.MotoristaRg = transportador.n_rg_transportador;
                    item.PlacaCaminhao = transportador.plac_veiculo.FormataPlacaVeiculo();

                    // The address is built as "street, number - district". The " - city/state"
                    // part is added only when the municipality code finds a row.
                    item.ProprietarioCaminhaoEndereco = $"{transportador.ende_transportador}, {transportador.ende_nume} - {transportador.ende_bairro}";
                    var municipio = ctx.sistema_municipio.FirstOrDefault(p => p.codi_municipio == transportador.codi_municipio);
                    if (municipio != null)
                        item.ProprietarioCaminhaoEndereco += $" - {municipio.nome_municipio}/{municipio.esta_municipio}";
                }
            }

            // The item is completed only after the context closes, so the report is bound to plain
            // strings and not to entities.
            GerarEspelhoTicketPesagem(item);
        }

        public static void GerarEspelhoTicketPesagem(TicketPesagemItem ticketPesagem)
        {
            // Marks the report as fed from a local data source, which is supplied just below
            // instead of through a query.
            var relatorio = new RelatorioBase("Ticket de Pesagem", "", new EspelhoTicketPesagem())
                            {
                                FonteDeDadosLocal = true
                            };

            var listaTicketsPesagem = new List<TicketPesagemItem> {ticketPesagem};

            // The parameter list is emptied so that only the bound ticket list feeds the layout.
            relatorio.Parametros.Clear();
            relatorio.ClasseRelatorio.SetDataSource(listaTicketsPesagem);

            // The Report object is not stored; its constructor receives the prepared report.
            new Report(relatorio, true, false);
        }
    }
}
