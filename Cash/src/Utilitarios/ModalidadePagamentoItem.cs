/*
 * Offers a fixed two-item list of payment modalities, cash and vale haver, each with an icon.
 */
using System;
using System.Collections.Generic;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Utilitarios
{
    public class ModalidadePagamentoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ModalidadePagamentoItem()
        {
            // Each item gets a BitmapImage built from a pack URI into the Titanium assembly's
            // Images folder, and ValeHaver is labelled "Vale Crédito" here.
            ListaItens = new List<ItemCaixaCombinacao>() {
                                                            new ItemCaixaCombinacao() { chaveNumerica=(short)TipoMeioDePagamento.Dinheiro, 
                                                                                        texto="Dinheiro do Caixa Diário",
                                                                                        figura = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Titanium;component/Images/dinheiro_icone.png"))
                                                                                      },
                                                            new ItemCaixaCombinacao() { chaveNumerica=(short)TipoMeioDePagamento.ValeHaver, 
                                                                                        texto="Vale Crédito",
                                                                                        figura = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Titanium;component/Images/troco_icone.png"))
                                                                                      }
                                                         };
        }
    }
}
