/*
 * Fills ListaItens with ItemCaixaCombinacao entries, either from database tables or from fixed
 * literal pairs. The database-backed classes each open a TitaniumEntidades context on
 * Login.ConexaoStringTitanium inside their constructor and finish the list before disposing it, so
 * ListaItens is a snapshot taken at construction time. Table rows are keyed through chaveNumerica,
 * while the fixed code lists use chaveCaractere. Where a constructor takes a Func filter, that
 * filter runs in memory over loaded rows, whereas TalhaoItem composes its conditions on the query
 * so they run in the database.
 */
using Titanium.Controles;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Entries are keyed by codi_fazenda, and both the label and the sort order come from
    /// nome_fazenda.
    /// </summary>
    public class FazendaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public FazendaItem() : this(null, null)
        {
        }

        public FazendaItem(Func<farms_fazenda, bool> filtro, string primeiroItem)
        {
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var lista = principal.farms_fazenda.AsNoTracking().ToList();
                // A null filter keeps every farm; the Func runs over the already loaded list.
                var query = lista.Where(filtro ?? (_ => true));

                this.ListaItens = query.OrderBy(p => p.nome_fazenda).Select(k => new ItemCaixaCombinacao
                {
                    chaveNumerica = k.codi_fazenda,
                    texto = k.nome_fazenda
                }).ToList();

                // The leading label is added only when at least one farm remains, so an empty
                // result stays empty.
                if (!string.IsNullOrEmpty(primeiroItem) && ListaItens.Count > 0)
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }

    /// <summary>
    /// The key of each entry comes from one of the account's level columns, chosen by nivel, not
    /// from codi_conta_operacional.
    /// </summary>
    public class ItensContaOperacional
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ItensContaOperacional(Func<cash_conta_operacional, bool> filtro, short nivel)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // AsEnumerable pulls every row and the filter runs in memory; ordering compares
                // nume_codigo_extendido as strings, so "10" sorts before "2".
                var listaContaOperacional = (from p in principal.cash_conta_operacional.AsEnumerable()
                                             where filtro(p)
                                             orderby p.nume_codigo_extendido
                                             select p).ToList();

                foreach (cash_conta_operacional linha in listaContaOperacional)
                {
                    // Example: code "1.2" and name "Caixa" give "1.2. Caixa"; an empty code leaves
                    // just the name.
                    string nume = "";
                    if (!string.IsNullOrEmpty(linha.nume_codigo_extendido))
                        nume += linha.nume_codigo_extendido + ". ";
                    short chave = 0;
                    // Levels 1 to 3 read nullable columns with .Value, which throws
                    // InvalidOperationException when that level is null; level 4 is read directly,
                    // and any other nivel leaves the key at 0.
                    if (nivel == 1)
                        chave = linha.nume_nivel_primeiro.Value;
                    else if (nivel == 2)
                        chave = linha.nume_nivel_segundo.Value;
                    else if (nivel == 3)
                        chave = linha.nume_nivel_terceiro.Value;
                    else if (nivel == 4)
                        chave = linha.nume_nivel_quarto;

                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = chave,
                        texto = nume + linha.nome_conta_operacional
                    });
                }
            }
        }
    }

    public class CentroDeCustosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public CentroDeCustosItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // The sort by nume_codigo_reduzido runs in the database query; each label is code,
            // hyphen, name, so code 10 and name "Campo" give "10-Campo".
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                (from p in principal.cash_centro_custo.AsNoTracking() orderby p.nume_codigo_reduzido select p).ToList().ForEach(k => ListaItens.Add(new ItemCaixaCombinacao
                {
                    chaveNumerica = k.codi_centro_custo,
                    texto = k.nume_codigo_reduzido + "-" + k.nome_centro_custo
                }));
            }
        }

        public CentroDeCustosItem(Func<cash_centro_custo, bool> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // Here the whole table is loaded through AsEnumerable, and the filter and the sort run
            // in memory.
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                (from p in principal.cash_centro_custo.AsEnumerable() where filtro(p) orderby p.nume_codigo_reduzido select p).ToList().ForEach(k => ListaItens.Add(new ItemCaixaCombinacao
                {
                    chaveNumerica = k.codi_centro_custo,
                    texto = k.nume_codigo_reduzido + "-" + k.nome_centro_custo
                }));
                // The label is inserted even when no cost center matched the filter.
                if (!string.IsNullOrEmpty(primeiroItem))
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }

    /// <summary>
    /// Entries are keyed by codi_safra and sorted by nome_safra, with no filter and no leading
    /// entry.
    /// </summary>
    public class SafraItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public SafraItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The ordered query is enumerated directly, so rows are read while the context is
                // still open.
                foreach (farms_safra linha in principal.farms_safra.OrderBy(p => p.nome_safra))
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = linha.codi_safra,
                        texto = linha.nome_safra
                    });
            }
        }
    }

    public class EspecieItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public EspecieItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (farms_especie linha in principal.farms_especie.OrderBy(p => p.nome_especie))
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = linha.codi_especie,
                        texto = linha.nome_especie
                    });
            }
        }

        public EspecieItem(Func<farms_especie, bool> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // filtro is a Func, so Where binds to the Enumerable overload: every species row
                // is loaded, then filtered and sorted in memory.
                var especies = principal.farms_especie.Where(filtro).OrderBy(p => p.nome_especie);
                foreach (farms_especie linha in especies)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = linha.codi_especie,
                        texto = linha.nome_especie
                    });
            }
            // This runs after the context is disposed and touches only the finished list; the
            // label is added even if no species matched.
            if (!string.IsNullOrEmpty(primeiroItem))
                ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
        }
    }

    /// <summary>
    /// Lists plots sorted by nome_talhao and keyed by codi_talhao, optionally narrowed by harvest
    /// and variety, with no leading entry.
    /// </summary>
    public class TalhaoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public TalhaoItem() : this(null, null)
        {
        }

        /// <summary>
        /// The null second argument cannot bind to int, so this resolves to the private nullable
        /// constructor and filters by harvest only.
        /// </summary>
        public TalhaoItem(int codigoSafra) : this(codigoSafra, null)
        {
        }

        /// <summary>
        /// The casts send the call to the private nullable constructor instead of back into this
        /// one.
        /// </summary>
        public TalhaoItem(int codigoSafra, int codigoVariedade) : this((int?)codigoSafra, (int?)codigoVariedade)
        {
        }

        /// <summary>
        /// Each supplied value narrows the IQueryable, so filtering and sorting run in the
        /// database; a null value adds no condition.
        /// </summary>
        private TalhaoItem(int? codigoSafra, int? codigoVariedade)
        {
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var talhoes = principal.farms_talhao.AsNoTracking();
                if (codigoSafra.HasValue)
                    talhoes = talhoes.Where(p => p.codi_safra == codigoSafra);
                if (codigoVariedade.HasValue)
                    talhoes = talhoes.Where(p => p.codi_variedade == codigoVariedade);
                this.ListaItens = talhoes.OrderBy(p => p.nome_talhao).Select(k => new ItemCaixaCombinacao
                {
                    chaveNumerica = k.codi_talhao,
                    texto = k.nome_talhao
                }).ToList();
            }
        }
    }

    public class EmpresasItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public EmpresasItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var lista = principal.sistema_empresa.AsNoTracking().ToList();
                // The "code-" prefix is omitted only when the table holds at most one company and
                // its code is 1: a lone company 1 named "Alfa" / "Alfa Ltda" gives "Alfa / Alfa
                // Ltda", while with two companies it becomes "1-Alfa / Alfa Ltda". No ordering is
                // applied.
                foreach (sistema_empresa empresa in lista)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = empresa.codi_empresa,
                        texto = (lista.Count <= 1 && empresa.codi_empresa == 1 ? "" : empresa.codi_empresa.ToString() + "-") +
                            empresa.nome_fantasia + (empresa.nome_fantasia == empresa.nome_razao_social ? "" : " / " + empresa.nome_razao_social)
                    });
            }
        }
    }

    /// <summary>
    /// A fixed two-entry list keyed by "E" and "S" in chaveCaractere, built without database
    /// access.
    /// </summary>
    public class EntradaSaidaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public EntradaSaidaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "E",
                texto = "ENTRADA"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "S",
                texto = "SAÍDA"
            });
        }
    }

    /// <summary>
    /// A fixed two-entry list keyed by "D" and "C" in chaveCaractere.
    /// </summary>
    public class DebitoCreditoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public DebitoCreditoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "D",
                texto = "DÉBITO"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "C",
                texto = "CRÉDITO"
            });
        }
    }

    /// <summary>
    /// A fixed list keyed by "1" and "2" in chaveCaractere.
    /// </summary>
    public class ParcelaDecimoTerceiroItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ParcelaDecimoTerceiroItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "1",
                texto = "1ª Parcela"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "2",
                texto = "2ª Parcela"
            });
        }
    }

    /// <summary>
    /// Keys run "1" to "4" in chaveCaractere, in that order.
    /// </summary>
    public class RegimeTributarioItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public RegimeTributarioItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "1",
                texto = "SIMPLES NACIONAL"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "2",
                texto = "SIMPLES NACIONAL - Excesso de Sublimite de Receita Bruta"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "3",
                texto = "REGIME NORMAL"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "4",
                texto = "MEI - Micro Empreendedor Individual"
            });
        }
    }

    /// <summary>
    /// Keys start at "0" here, so a given key names a different entry than in RegimeTributarioItem;
    /// keys only have meaning within their own list.
    /// </summary>
    public class RegimeTributacaoLucroItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public RegimeTributacaoLucroItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "0",
                texto = "SIMPLES NACIONAL"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "1",
                texto = "LUCRO PRESUMIDO"
            });
            ListaItens.Add(new ItemCaixaCombinacao()
            {
                chaveCaractere = "2",
                texto = "LUCRO REAL"
            });
        }
    }

    public class RepresentantesTodosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public RepresentantesTodosItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The substring test against "AR" and the sort run in the database query; labels
                // are built as in the vendor lists: corporate name, then " / " and the trade name
                // when it is not blank and differs, then nume_ie when it is not blank.
                var lista = principal.geral_vendedor_representante.AsNoTracking().Where(p => "AR".Contains(p.tipo_vendedor_representante)).OrderBy(p => p.nome_razao_social).ToList();
                foreach (var linha in lista)
                {
                    string texto = linha.nome_razao_social;
                    if (!string.IsNullOrWhiteSpace(linha.nome_fantasia) && linha.nome_razao_social != linha.nome_fantasia)
                        texto += " / " + linha.nome_fantasia;
                    if (!string.IsNullOrWhiteSpace(linha.nume_ie))
                        texto += " " + linha.nume_ie;
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = linha.codi_vendedor_representante,
                        texto = texto
                    });
                }
            }
        }
    }

    /// <summary>
    /// Every geral_cargo row, sorted by desc_cargo and keyed by codi_cargo, with no filter and no
    /// leading entry.
    /// </summary>
    public class CargosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public CargosItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var lista = principal.geral_cargo.AsNoTracking().OrderBy(p => p.desc_cargo).ToList();
                foreach (var linha in lista)
                {
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = linha.codi_cargo,
                        texto = linha.desc_cargo
                    });
                }
            }
        }
    }

    /// <summary>
    /// Every geral_departamento_setor row, sorted by nome_departamento_setor and keyed by
    /// codi_departamento_setor, with no filter and no leading entry.
    /// </summary>
    public class DepartamentoSetorItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public DepartamentoSetorItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var lista = principal.geral_departamento_setor.AsNoTracking().OrderBy(p => p.nome_departamento_setor).ToList();
                foreach (var linha in lista)
                {
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = linha.codi_departamento_setor,
                        texto = linha.nome_departamento_setor
                    });
                }
            }
        }
    }
}
