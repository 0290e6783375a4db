/*
 * Builds ordered lists of ItemCaixaCombinacao entries from the geral_vendedor_representante table,
 * each keyed by codi_vendedor_representante and labelled with the corporate name, trade name and
 * nume_ie. Each constructor opens its own TitaniumEntidades context on
 * Login.ConexaoStringTitanium, reads the whole table untracked into memory, applies the optional
 * filter and sorts by nome_razao_social. It fills ListaItens before the context is disposed. The
 * two classes run the same logic and differ only in their parameterless defaults.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class VendedoresRepresentantesItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public VendedoresRepresentantesItem() : this(null, null)
        {
        }

        public VendedoresRepresentantesItem(Func<geral_vendedor_representante, bool> filtro, string primeiroItem)
        {
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var lista = principal.geral_vendedor_representante.AsNoTracking().ToList();
                // A null filter keeps every row; the filter is a Func, so it runs over the loaded
                // list, not in the database.
                var query = lista.Where(filtro ?? (_ => true));

                this.ListaItens = query.OrderBy(p => p.nome_razao_social).Select(k => new ItemCaixaCombinacao
                {
                    chaveNumerica = k.codi_vendedor_representante,
                    texto = MontarTexto(k.nome_razao_social, k.nome_fantasia, k.nume_ie)
                }).ToList();

                // The leading label is added only when one is given and at least one row survived,
                // so an empty result stays empty.
                if (!string.IsNullOrEmpty(primeiroItem) && ListaItens.Count > 0)
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }

        /// <summary>
        /// Example: razao "Silva Ltda", fantasia "Silva" and ie "123" give "Silva Ltda / Silva
        /// 123"; a blank trade name, or one equal to the corporate name, is left out.
        /// </summary>
        private static string MontarTexto(string razao, string fantasia, string ie)
        {
            string texto = razao;
            if (!string.IsNullOrWhiteSpace(fantasia) && razao != fantasia)
                texto += " / " + fantasia;
            if (!string.IsNullOrWhiteSpace(ie))
                texto += " " + ie;
            return texto;
        }
    }

    public class VendedoresTodosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public VendedoresTodosItem() : this(p => "AV".Contains(p.tipo_vendedor_representante), "TODOS")
        {
        }

        public VendedoresTodosItem(Func<geral_vendedor_representante, bool> filtro, string primeiroItem)
        {
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var lista = principal.geral_vendedor_representante.AsNoTracking().ToList();
                var query = lista.Where(filtro ?? (_ => true));

                this.ListaItens = query.OrderBy(p => p.nome_razao_social).Select(k => new ItemCaixaCombinacao
                {
                    chaveNumerica = k.codi_vendedor_representante,
                    texto = MontarTexto(k.nome_razao_social, k.nome_fantasia, k.nume_ie)
                }).ToList();

                if (!string.IsNullOrEmpty(primeiroItem) && ListaItens.Count > 0)
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }

        private static string MontarTexto(string razao, string fantasia, string ie)
        {
            string texto = razao;
            if (!string.IsNullOrWhiteSpace(fantasia) && razao != fantasia)
                texto += " / " + fantasia;
            if (!string.IsNullOrWhiteSpace(ie))
                texto += " " + ie;
            return texto;
        }
    }
}
