/*
 * Builds lists of Controles.ItemCaixaCombinacao for combo boxes from TitaniumEntidades tables.
 * Each list is filled once, inside its constructor, and is exposed through ListaItens.
 * ListaItemCaixaBase runs a fixed sequence from its constructor: it creates a context, takes the
 * table, applies the optional filter, loads the rows without tracking, projects them, sorts by
 * text and may prepend a placeholder. The other classes follow the same steps inline, each with
 * its own sorting and text formatting. Only the base class catches query errors; the others let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Titanium.Utilitarios
{
    // Classe base para listas populadas a partir de banco (ex.: Marcas/Fabricantes, Unidades de Medida)
    public abstract class ListaItemCaixaBase<TEntidade, TContexto>
        where TEntidade : class
        where TContexto : IDisposable
    {
        /// <summary>
        /// Set only by the base constructor. On a query failure it becomes an empty list rather
        /// than null.
        /// </summary>
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; protected set; }
        /// <summary>
        /// These three hooks are called from the base constructor before any derived constructor
        /// body runs, so overrides must not rely on state that a derived constructor sets. The
        /// shown overrides use none.
        /// </summary>
        protected abstract TContexto CriarContexto();
        protected abstract IQueryable<TEntidade> ObterDbSet(TContexto contexto);
        protected abstract Expression<Func<TEntidade, Controles.ItemCaixaCombinacao>> ExpressaoProjecao();

        protected ListaItemCaixaBase()
            : this(null, null)
        {
        }

        /// <summary>
        /// The filter is an expression, so it is applied in the database. A null or empty
        /// primeiroItem skips the placeholder.
        /// </summary>
        protected ListaItemCaixaBase(Expression<Func<TEntidade, bool>> filtro, string primeiroItem)
        {
            using (var entidade = CriarContexto())
            {
                try
                {
                    // AsNoTracking means the context does not track the rows, so the list is a
                    // read-only snapshot.
                    var dados = ObterDbSet(entidade).AsNoTracking();
                    if (filtro != null)
                        dados = dados.Where(filtro);

                    // All matching rows are materialised first. The projection is then compiled
                    // and run in memory, so calls such as Convert.ToInt16 and string concatenation
                    // in overrides run in .NET rather than SQL. Sorting by texto happens after
                    // projection with the default string comparer.
                    var resultado = dados
                        .ToList()
                        .Select(ExpressaoProjecao().Compile())
                        .OrderBy(item => item.texto)
                        .ToList();

                    ListaItens = resultado;

                    // The placeholder is inserted after sorting so it stays at index 0. It is
                    // built with null and 0 as its first two arguments.
                    if (!String.IsNullOrEmpty(primeiroItem))
                        ListaItens.Insert(0, new Controles.ItemCaixaCombinacao(null, 0, primeiroItem));
                }
                catch (Exception excecao)
                {
                    // Only failures inside the try are caught. Exceptions from CriarContexto at
                    // the using line are not caught. After the message is shown, callers get an
                    // empty list.
                    ExcecaoValrazo.mostrarMensagem(null, null, excecao);
                    ListaItens = new List<Controles.ItemCaixaCombinacao>();
                }
            }
        }
    }

    // CADASTRO DE MARCAS OU FABRICANTES
    public class MarcasFabricantesItem : ListaItemCaixaBase<geral_marca_fabricante, TitaniumEntidades>
    {
        public MarcasFabricantesItem()
            : base(null, null)
        {
        }

        public MarcasFabricantesItem(Expression<Func<geral_marca_fabricante, bool>> filtro, string primeiroItem)
            : base(filtro, primeiroItem)
        {
        }

        protected override TitaniumEntidades CriarContexto()
        {
            // Each list opens its own context, and the base class's using block disposes it.
            return new TitaniumEntidades(Login.ConexaoStringTitanium);
        }

        protected override IQueryable<geral_marca_fabricante> ObterDbSet(TitaniumEntidades contexto)
        {
            return contexto.geral_marca_fabricante;
        }

        protected override Expression<Func<geral_marca_fabricante, Controles.ItemCaixaCombinacao>> ExpressaoProjecao()
        {
            // Maps the record code to chaveNumerica and the name to texto, and no other fields.
            return x => new Controles.ItemCaixaCombinacao
                        {
                            chaveNumerica = x.codi_marca_fabricante,
                            texto = x.nome_marca_fabricante
                        };
        }
    }

    // CADASTRO DE UNIDADE DE MEDIDA
    public class UnidadeMedidaItem : ListaItemCaixaBase<geral_unidade_medida, TitaniumEntidades>
    {
        public UnidadeMedidaItem()
            : base(null, null)
        {
        }

        public UnidadeMedidaItem(Expression<Func<geral_unidade_medida, bool>> filtro,
                                 string primeiroItem)
            : base(filtro, primeiroItem)
        {
        }

        protected override TitaniumEntidades CriarContexto()
        {
            return new TitaniumEntidades(Login.ConexaoStringTitanium);
        }

        protected override IQueryable<geral_unidade_medida> ObterDbSet(TitaniumEntidades contexto)
        {
            return contexto.geral_unidade_medida;
        }

        protected override Expression<Func<geral_unidade_medida, Controles.ItemCaixaCombinacao>> ExpressaoProjecao()
        {
            // Convert.ToInt16 runs in memory and throws OverflowException for codes outside the
            // short range, which the base catch turns into an empty list. As an example,
            // unid_medida "KG" with description "Quilograma" gives the text "KG-Quilograma".
            return x => new Controles.ItemCaixaCombinacao
            {
                chaveNumerica = Convert.ToInt16(x.codi_unidade_medida),
                texto = x.unid_medida + "-" + x.desc_unidade_medida
            };
        }
    }

    // LISTA RELACIONAMENTOS PARA ORDENACAO NOME / RAZAO SOCIAL
    public class RelacionamentosItem
    {
        // Lista itens
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; private set; }

        public RelacionamentosItem() : this(null, null) { }
        /// <summary>
        /// There is no try/catch here, so query errors propagate to the caller.
        /// </summary>
        public RelacionamentosItem(Expression<Func<geral_relacionamento, bool>> filtro, string primeiroItem)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                IQueryable<geral_relacionamento> relacionamentos = entidade.geral_relacionamento.AsNoTracking();
                if (filtro != null) relacionamentos = relacionamentos.Where(filtro);

                // Sorting by nome_razao_social is done in the database, before the text is
                // formatted.
                var ordenado = relacionamentos.OrderBy(p => p.nome_razao_social);

                // Only six columns are fetched in SQL. The display text is then built in memory
                // from the anonymous objects.
                ListaItens = ordenado
                    .Select(p => new
                    {
                        codi_relacionamento = p.codi_relacionamento,
                        nome_razao_social = p.nome_razao_social,
                        nome_fantasia = p.nome_fantasia,
                        nume_ie = p.nume_ie,
                        stat_restricao = p.stat_restricao,
                        stat_ativo = p.stat_ativo
                    })
                    .ToList()
                    .Select(k => {
                        string texto = k.nome_razao_social;
                        if (!k.stat_ativo) texto += " *INATIVO*";
                        // The fantasy name is appended only if it is not contained in the
                        // corporate name once both have passed through TrataString.RemoveAcentos.
                        // string.Contains compares case-sensitively. As an example, an active
                        // record "Silva Ltda" with fantasy name "Padaria Sol", IE "123" and a
                        // restriction gives "Silva Ltda / Padaria Sol 123 (C.R.)".
                        if (!string.IsNullOrWhiteSpace(k.nome_fantasia) && !TrataString.RemoveAcentos(k.nome_razao_social).Contains(TrataString.RemoveAcentos(k.nome_fantasia))) texto += " / " + k.nome_fantasia;
                        if (!string.IsNullOrWhiteSpace(k.nume_ie)) texto += " " + k.nume_ie;
                        if (k.stat_restricao) texto += " (C.R.)";
                        return new Titanium.Controles.ItemCaixaCombinacao { chaveNumerica = k.codi_relacionamento, texto = texto };
                    })
                    .ToList();

                // The placeholder goes in front of the already sorted entries.
                if (!String.IsNullOrEmpty(primeiroItem))
                    ListaItens.Insert(0, new Controles.ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }

    // LISTA DE MUNICÍPIOS PARA CAIXA DE ITEMS
    public class MunicipiosItem
    {
        // Lista itens
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; private set; }

        public MunicipiosItem() : this(null) { }
        public MunicipiosItem(string uf)
        {
            // "**" is treated like an empty UF, meaning no state filter, so every municipality is
            // listed.
            if (!string.IsNullOrEmpty(uf) && uf == "**") uf = "";

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                IQueryable<sistema_municipio> municipios = entidade.sistema_municipio.AsNoTracking();
                // The filter is an equality test on esta_municipio, done in the database.
                if (!string.IsNullOrEmpty(uf))
                    municipios = municipios.Where(p => p.esta_municipio == uf);

                // With a UF, full entities are loaded and sorted in memory with a case-insensitive
                // pt-BR comparer. The text is the uppercased name, and chaveObjeto is the loaded
                // entity itself.
                if (!string.IsNullOrEmpty(uf))
                {
                    ListaItens = municipios
                        .ToList()
                        .OrderBy(p => p.nome_municipio, StringComparer.Create(new System.Globalization.CultureInfo("pt-BR"), ignoreCase: true))
                        .Select(p => new Controles.ItemCaixaCombinacao { chaveNumerica = p.codi_municipio, texto = p.nome_municipio.ToUpper(), chaveObjeto = p })
                        .ToList();
                }
                else
                {
                    // Without a UF, sorting happens in the database and only three columns are
                    // fetched. The text is "NAME - UF", and chaveObjeto is a new sistema_municipio
                    // carrying only those three fields.
                    ListaItens = municipios
                        .OrderBy(p => p.nome_municipio)
                        .Select(p => new
                        {
                            codi_municipio = p.codi_municipio,
                            nome_municipio = p.nome_municipio,
                            esta_municipio = p.esta_municipio
                        })
                        .ToList()
                        .Select(p => new Controles.ItemCaixaCombinacao
                        {
                            chaveNumerica = p.codi_municipio,
                            texto = p.nome_municipio.ToUpper() + " - " + p.esta_municipio,
                            // for "chaveObjeto", do "sistema municipio" object is required...
                            // ...because of a condition in "BuscaGenerica.xaml.cs"
                            chaveObjeto = new sistema_municipio
                            {
                                codi_municipio = p.codi_municipio,
                                nome_municipio = p.nome_municipio,
                                esta_municipio = p.esta_municipio
                            }
                        })
                        .ToList();
                };
            };
        }
    };

    // LISTA BOMBAS DE COMBUSTIVEL CADASTRADOS NO BANCO DE DADOS
    public class BombaCombustivelItem
    {
        // Lista itens
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; private set; }

        public BombaCombustivelItem() : this(null, null) { }
        /// <summary>
        /// The filter is a Func rather than an Expression, so every pump row is loaded first and
        /// filtered in memory.
        /// </summary>
        public BombaCombustivelItem(Func<frota_bomba_combustivel, bool> filtro, String primeiroItem)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Obtém a lista de bombas de combustível como ListaNormal
                var bombasCombustivel = entidade.frota_bomba_combustivel.AsNoTracking().ToList();

                // Obtém a lista de bombas de combustível
                Func<frota_bomba_combustivel, bool> filtroFinal = filtro ?? (_ => true);

                // Filtering and sorting by name both run in memory on the loaded list.
                var listaBombaCombustivel = bombasCombustivel
                    .Where(filtroFinal)
                    .OrderBy(p => p.nome_bomba_combustivel)
                    .Select(k => new Controles.ItemCaixaCombinacao
                    {
                        chaveNumerica = k.codi_bomba_combustivel,
                        texto = k.nome_bomba_combustivel
                    }).ToList();

                ListaItens = listaBombaCombustivel;
                // Unlike the other lists, the placeholder is added only when at least one pump
                // remains after filtering.
                if (!String.IsNullOrEmpty(primeiroItem) && ListaItens.Count > 0)
                    ListaItens.Insert(0, new Controles.ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }


    // LISTA CONTAS BANCARIAS CADASTRADOS NO BANCO DE DADOS
    public class BancoCaixaItem
    {
        // Lista itens
        public List<Controles.ItemCaixaCombinacao> ListaItens { get; private set; }

        /// <summary>
        /// All three public constructors funnel into the private one, with null for any part they
        /// do not use.
        /// </summary>
        public BancoCaixaItem() : this(null, null, null) { }
        public BancoCaixaItem(Expression<Func<cash_banco_caixa, bool>> filtro, String primeiroItem)
            : this(filtro, primeiroItem, null) { }
        public BancoCaixaItem(short? excetoConta) : this(null, null, excetoConta) { }

        /// <summary>
        /// excetoConta, when given, removes that one account, for example to keep an account from
        /// being offered as its own counterpart.
        /// </summary>
        private BancoCaixaItem(
    Expression<Func<cash_banco_caixa, bool>> filtro,
    string primeiroItem,
    short? excetoConta)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                IQueryable<cash_banco_caixa> q = entidade.cash_banco_caixa.AsNoTracking();

                if (filtro != null)
                    q = q.Where(filtro);

                // Applied in addition to filtro, so both conditions must hold.
                if (excetoConta.HasValue)
                    q = q.Where(p => p.codi_banco_caixa != excetoConta.Value);

                // Ordering and text building are translated to SQL. A null reduced code yields
                // only the account name, and code "12" with name "Caixa" yields "12 - Caixa".
                ListaItens = q
                    .OrderBy(p => p.nume_codigo_reduzido)
                    .Select(k => new Controles.ItemCaixaCombinacao
                    {
                        chaveNumerica = k.codi_banco_caixa,
                        texto = (k.nume_codigo_reduzido == null ? "" : k.nume_codigo_reduzido + " - ")
                                + k.nome_banco_caixa
                    })
                    .ToList();

                // The placeholder is prepended after the database ordering, so it stays first.
                if (!string.IsNullOrEmpty(primeiroItem))
                    ListaItens.Insert(0, new Controles.ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }

    }
}
