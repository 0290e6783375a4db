/*
 * Builds combo box entries for daily cash controls, each keyed by its integer code and shown as a
 * text with the number, the optional movement date, and the opening and closing times. The
 * usaCaixaDiaUnico field is set before either constructor body runs and decides whether the
 * movement date appears. The parameterless constructor lists the registered company's controls.
 * The other constructor takes a caller filter, adds user names and a checked marker, and can
 * prepend a first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Utilitarios
{
    public class CaixaDiarioControleItem 
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// True only when the company parameter is exactly "S". Field initializers run before
        /// constructor bodies, so both constructors see it set, and it is read again for each new
        /// instance.
        /// </summary>
        public bool usaCaixaDiaUnico = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S";

        public CaixaDiarioControleItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // Only rows of the logged-in company are listed, with no orderby, so entries keep
                // the order the database returns.
                var listaCaixaDiarioControle = from p in dbContexto.cash_caixa_diario_controle
                                               where p.codi_empresa == Login.EmpresaRegistrada.codi_empresa
                                               select p;

                foreach (var caixaDiarioControle in listaCaixaDiarioControle)
                {
                    String itemNomeExibicao;
                    // With the single-day option, a row numbered 7 with no movement date and no
                    // opening becomes "7 de ?  Abertura:PENDENTE ". The closing part is appended
                    // only when data_hora_fechamento has a value.
                    if (usaCaixaDiaUnico)
                        itemNomeExibicao = caixaDiarioControle.nume_caixa_diario_controle + (GerenciadorObjetos.EstaNullOuMinValue(caixaDiarioControle.data_movimento) ? " de ? " : " de " + caixaDiarioControle.data_movimento.Value.ToShortDateString()) + " Abertura:" + (caixaDiarioControle.data_hora_abertura.HasValue ? caixaDiarioControle.data_hora_abertura.ToString() : "PENDENTE ") + (caixaDiarioControle.data_hora_fechamento.HasValue ? "  Fechamento:" + caixaDiarioControle.data_hora_fechamento.ToString() : "");
                    else
                        itemNomeExibicao = caixaDiarioControle.nume_caixa_diario_controle + " Abertura:" + (caixaDiarioControle.data_hora_abertura.HasValue ? caixaDiarioControle.data_hora_abertura.ToString() : "PENDENTE ") + (caixaDiarioControle.data_hora_fechamento.HasValue ? "  Fechamento:" + caixaDiarioControle.data_hora_fechamento.ToString() : "");
                    
                    ListaItens.Add(new ItemCaixaCombinacao { chaveInteira = caixaDiarioControle.codi_caixa_diario_controle, texto = itemNomeExibicao });
                }
            }
        }

        /// <summary>
        /// Because the filter is a Func, Where binds to the in-memory operator: every row is read,
        /// then filtered and ordered by code on the client. No company restriction is added here.
        /// </summary>
        public CaixaDiarioControleItem(Func<cash_caixa_diario_controle, bool> filtro, String primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                var listaCaixaDiarioControle = from p in dbContexto.cash_caixa_diario_controle.Where(filtro)
                                               orderby p.codi_caixa_diario_controle
                                               select p;

                foreach (var caixaDiarioControle in listaCaixaDiarioControle)
                {
                    String itemNomeExibicao;
                    // Same layout as the parameterless constructor, plus the opening and closing
                    // users, each wrapped in spaces when not null, and a trailing marker character
                    // when stat_conferido is true.
                    if (usaCaixaDiaUnico)
                        itemNomeExibicao = caixaDiarioControle.nume_caixa_diario_controle + (GerenciadorObjetos.EstaNullOuMinValue(caixaDiarioControle.data_movimento) ? " de ? " : " de " + caixaDiarioControle.data_movimento.Value.ToShortDateString()) + 
                                           " Abertura:" + (caixaDiarioControle.data_hora_abertura.HasValue ? caixaDiarioControle.data_hora_abertura.ToString() : "PENDENTE ") +
                                           (caixaDiarioControle.usua_abertura == null ? "" : " " + caixaDiarioControle.usua_abertura + " ") +
                                           (caixaDiarioControle.data_hora_fechamento.HasValue ? "  Fechamento:" + caixaDiarioControle.data_hora_fechamento.ToString() : "") +
                                           (caixaDiarioControle.usua_fechamento == null ? "" : " " + caixaDiarioControle.usua_fechamento + " ") +
                                           (caixaDiarioControle.stat_conferido ? "☻" : "");
                    else
                        itemNomeExibicao = caixaDiarioControle.nume_caixa_diario_controle + " Abertura:" + (caixaDiarioControle.data_hora_abertura.HasValue ? caixaDiarioControle.data_hora_abertura.ToString() : "PENDENTE ") +
                                           (caixaDiarioControle.usua_abertura == null ? "" : " " + caixaDiarioControle.usua_abertura + " ") +
                                           (caixaDiarioControle.data_hora_fechamento.HasValue ? "  Fechamento:" + caixaDiarioControle.data_hora_fechamento.ToString() : "") +
                                           (caixaDiarioControle.usua_fechamento == null ? "" : " " + caixaDiarioControle.usua_fechamento + " ") +
                                           (caixaDiarioControle.stat_conferido ? "☻" : "");

                    ListaItens.Add(new ItemCaixaCombinacao { chaveInteira = caixaDiarioControle.codi_caixa_diario_controle, texto = itemNomeExibicao });
                }

                // A non-empty primeiroItem goes to index 0 only when there are at least two rows
                // or its text contains "NENHUM" in any case. With one row, "Selecione" is skipped
                // but "Nenhum" is still added.
                if (!String.IsNullOrEmpty(primeiroItem) && (ListaItens.Count > 1 || primeiroItem.ToUpper().Contains("NENHUM"))) ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }
}
