/*
 * Each class fills its ListaItens in its constructor with ItemCaixaCombinacao entries. An entry
 * pairs either a numeric key (chaveNumerica) or a one-letter key (chaveCaractere) with display
 * text. All lists are fixed except the one built by ModeloEtiquetaItem, which reads label-layout
 * settings from Login.PontoDeAcesso and offers only the label models configured there. In several
 * lists a key does not equal its entry's position, so code reading a selection must use the key,
 * not the index.
 */
using System.Collections.Generic;
using Titanium.Controles;
using System.Data.Entity;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Entries are added in a fixed order: gondola (key 1), barcode (key 0), jewelry (key 2),
    /// packaging (key 3). Any of them may be missing, so list positions shift with the
    /// configuration.
    /// </summary>
    public class ModeloEtiquetaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Reads Login.PontoDeAcesso, so that must be set before any instance is constructed.
        /// </summary>
        public ModeloEtiquetaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // Gondola labels are offered only when the configured layout number is positive; zero
            // or negative means none.
            if (Login.PontoDeAcesso.layo_etiqueta_gondola > 0) ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 1, texto = "Identificação em Gôndola (IDG)" });
            var cod = Login.PontoDeAcesso.layo_etiqueta_cod_barras;
            var codBarras = "";
            // The barcode layout number picks a detailed description; codes 1 to 13 match the keys
            // in LayoutEtiquetaBarrasItem. For example, cod 5 adds the entry {0, "2 Col x 40 mm x
            // 70mm CONFECÇÕES(40x70)"}. A positive code above 13 still adds an entry, but with
            // empty text.
            if (cod > 0)
            {
                if (cod == 1) codBarras = "3 Col x 33 mm x 21mm Padrão (3x33)";
                else if (cod == 2) codBarras = "3 Col x 33 mm x 21mm CM.Mod.O1(3x33)";
                else if (cod == 3) codBarras = "3 Col x 33 mm x 21mm CM.Mod.O2(3x33)";
                else if (cod == 4) codBarras = "3 Col x 33 mm x 21mm SEM BARRAS(3x33)";
                else if (cod == 5) codBarras = "2 Col x 40 mm x 70mm CONFECÇÕES(40x70)";
                else if (cod == 6) codBarras = "5 Col x 26 mm x 15mm ATM.LX300(5x26)";
                else if (cod == 7) codBarras = "3 Col x 33 mm x 21mm YAN (3x33)";
                else if (cod == 8) codBarras = "3 Col x 33 mm x 21mm ATM.Stripe(3x33)";
                else if (cod == 9) codBarras = "3 Col x 70 mm x 30mm PAPEL A4(70x30)";
                else if (cod == 10) codBarras = "6 Col x 31 mm x 17mm PIMACO Mod.348 A4";
                else if (cod == 11) codBarras = "3 Col x 33 mm x 21mm ATM.21mm(3x33)";
                else if (cod == 12) codBarras = "3 Col x 33 mm x 15mm LIS.15mm(3x33)";
                else if (cod == 13) codBarras = "3 Col x 33 mm x 21mm SEM CÓDIGO(3x33)";
                // The barcode entry always has key 0 whichever layout was chosen, so the key says
                // only "barcode label", not which layout.
                ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = codBarras });
            }
            // Jewelry and packaging entries depend only on their own settings being positive,
            // independently of the barcode and gondola settings.
            if (Login.PontoDeAcesso.layo_etiqueta_joias > 0) ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 2, texto = "1 Col X 50mm X ~10mm p/ Jóias (1x50)" });
            if (Login.PontoDeAcesso.layo_etiqueta_embalagem > 0) ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 3, texto = "1 Col x 80 mm x ~35mm (1x80)" });
            // The fallback uses key 0 like the barcode entry. It is added only when the list is
            // empty, so both never appear together.
            if (ListaItens.Count == 0) ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Ponto de Acesso NÃO CONFIGURADO" });
        }
    }

    /// <summary>
    /// Options for the barcode label layout setting: key 0 means none, and keys 1 to 13 follow list
    /// position, matching the codes decoded in ModeloEtiquetaItem.
    /// </summary>
    public class LayoutEtiquetaBarrasItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public LayoutEtiquetaBarrasItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 1, texto = "3x33x~21 Padrão" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 2, texto = "3x33x~21 CM.Mod.O1" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 3, texto = "3x33x~21 CM.Mod.O2" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 4, texto = "3x33x~21 SEM BARRAS" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 5, texto = "2x40x~70 CONFECÇÕES" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 6, texto = "5x26x~15 ATM.Lx300" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 7, texto = "3x33x~21 YAN" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 8, texto = "3x33x~21 ATM.Z-Stripe" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 9, texto = "3x70x~30 PAPEL A4" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 10, texto = "6x31x17 PIMACO 348 A4" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 11, texto = "3x33x~21 ATM.21mm" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 12, texto = "3x33x~15 LIS.15mm" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 13, texto = "3x33x~21 SEM CÓDIGO" });
        }
    }

    /// <summary>
    /// Jewelry layout options: 0 is none and 1 is the single available layout.
    /// </summary>
    public class LayoutEtiquetaJoiasItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public LayoutEtiquetaJoiasItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 1, texto = "1x50x~10 Padrão" });
        }
    }
    /// <summary>
    /// Gondola layout options, with the same none/default pair as the other single-layout lists.
    /// </summary>
    public class LayoutEtiquetaGondolaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public LayoutEtiquetaGondolaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 1, texto = "1x90x~28 Padrão" });
        }
    }
    /// <summary>
    /// Packaging layout options; 0 disables the label and 1 selects the only layout.
    /// </summary>
    public class LayoutEtiquetaEmbalagemItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public LayoutEtiquetaEmbalagemItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 1, texto = "1x80x~35 Padrão" });
        }
    }
    /// <summary>
    /// Receipt layouts, keyed 0 to 2 in list order; the two 80mm roll options differ in how
    /// printing is done.
    /// </summary>
    public class LayoutReciboItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public LayoutReciboItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Papel A4" },
                new ItemCaixaCombinacao { chaveNumerica = 1, texto = "Bobina 80mm Impressão Direta" },
                new ItemCaixaCombinacao { chaveNumerica = 2, texto = "Bobina 80mm Crystal/Windows" }
            };
        }
    }
    /// <summary>
    /// Ticket layouts: A4 paper (0) or 80mm roll (1).
    /// </summary>
    public class LayoutTicketItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public LayoutTicketItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Papel A4" },
                new ItemCaixaCombinacao { chaveNumerica = 1, texto = "Bobina 80mm"}
            };
        }
    }
    /// <summary>
    /// TEF provider choice: 0 for none, 1 for the single listed provider.
    /// </summary>
    public class ProvedorTefItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public ProvedorTefItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhum" },
                new ItemCaixaCombinacao { chaveNumerica = 1, texto = "TEF Elgin" }
            };
        }
    }

    /// <summary>
    /// Key 1 is not used here, so the roll entry has key 2 while sitting at position 1.
    /// </summary>
    public class LayoutDanfceItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public LayoutDanfceItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Papel A4" },
                new ItemCaixaCombinacao { chaveNumerica = 2, texto = "Bobina 80mm" }
            };
        }
    }
    /// <summary>
    /// Software product list. Keys do not follow list order: 13 comes before 12, and 17 is absent,
    /// so entries must be matched by chaveNumerica.
    /// </summary>
    public class SoftwareValrazoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public SoftwareValrazoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveNumerica = 1, texto = "Supra Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 2, texto = "Supra PDV Titanium        " },   // Não remover os ESPAÇOS
                new ItemCaixaCombinacao { chaveNumerica = 3, texto = "Sawer Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 4, texto = "G-Doc Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 5, texto = "Cash Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 6, texto = "Gourmet Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 7, texto = "Farm-S Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 8, texto = "Personal Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 9, texto = "MultiTaxi Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 10, texto = "Frota Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 11, texto = "TEF" },
                new ItemCaixaCombinacao { chaveNumerica = 13, texto = "Sawer DOS" },
                new ItemCaixaCombinacao { chaveNumerica = 12, texto = "Cash DOS" },
                new ItemCaixaCombinacao { chaveNumerica = 14, texto = "Personal DOS" },
                new ItemCaixaCombinacao { chaveNumerica = 15, texto = "e-Park Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 16, texto = "ContaCerta Titanium" },
                new ItemCaixaCombinacao { chaveNumerica = 18, texto = "GpsFacil" }
            };
        }
    }

    /// <summary>
    /// License types keyed by one uppercase letter in chaveCaractere; the list order is not
    /// alphabetical by key.
    /// </summary>
    public class TipoLicencaSoftwareItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public TipoLicencaSoftwareItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "M", texto = "Mensal" },
                new ItemCaixaCombinacao { chaveCaractere = "A", texto = "Anual" },
                new ItemCaixaCombinacao { chaveCaractere = "F", texto = "Flutuante30" },
                new ItemCaixaCombinacao { chaveCaractere = "S", texto = "Semestral" },
                new ItemCaixaCombinacao { chaveCaractere = "D", texto = "Definitiva" }
            };
        }
    }

    /// <summary>
    /// Recurrence types use the same letters M and A as the monthly and annual entries of the
    /// license type list.
    /// </summary>
    public class TipoRecorrenciaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public TipoRecorrenciaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "M", texto = "Mensal" },
                new ItemCaixaCombinacao { chaveCaractere = "A", texto = "Anual" },
            };
        }
    }

    /// <summary>
    /// Purchase-order statuses keyed by single letters. The letters are not always the initials of
    /// the text (G, Z, A), so map status codes only through this table.
    /// </summary>
    public class StatusPedidoCompraItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public StatusPedidoCompraItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>
            {
                new ItemCaixaCombinacao { chaveCaractere = "D", texto = "Em DIGITAÇÃO" },
                new ItemCaixaCombinacao { chaveCaractere = "G", texto = "AGUARDANDO AUTORIZAÇÃO" },
                new ItemCaixaCombinacao { chaveCaractere = "Z", texto = "COMPRA AUTORIZADA" },
                new ItemCaixaCombinacao { chaveCaractere = "A", texto = "AGUARDANDO ENTREGA" },
                new ItemCaixaCombinacao { chaveCaractere = "F", texto = "FINALIZADO" },
                new ItemCaixaCombinacao { chaveCaractere = "P", texto = "ENTREGA PARCIAL" },
                new ItemCaixaCombinacao { chaveCaractere = "C", texto = "CANCELADO" }
            };
        }
    }


    // Classe para ser fonte da chave composta de conta operacional e centro de custos na tela de rateio
    public class ChaveCompostaRateio
    {
        /// <summary>
        /// Public fields, not properties, both starting at zero; being short, each code is limited
        /// to the range -32768 to 32767.
        /// </summary>
        public short CodigoContaOperacional = 0;
        public short CodigoCentroDeCustos = 0;
    }
}
