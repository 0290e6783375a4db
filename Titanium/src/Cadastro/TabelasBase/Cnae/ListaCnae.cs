/*
 * CNAE list screen on its own TitaniumEntidades, sorted by description and showing a right-aligned
 * code column. The include, delete and report buttons are hidden, and unlike ListaCargos no delete
 * handler is attached. A row opens in DetalheCnae. AplicaPesquisa matches the search text against
 * both the description and the number.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Cadastro.TabelasBase.Cnae;

namespace Titanium.Cadastro.TabelasBase.Cnae
{
    public class ListaCnae : UserControl, ILista
    {
        private const string Titulo = "CNAE";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_CnaeTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<Object> Colecao
        {
            get
            {   
                var queryable = Contexto.fiscal_cnae.OrderBy(p => p.desc_cnae);
                // Colecao is read once in the constructor while Filtro is still null, so ListaBase
                // gets a materialised list. A later Filtro, being a Func, filters in memory over
                // the fetched rows.
                return this.Filtro == null ? queryable.ToList() : queryable.Where(this.Filtro);
            }
        }

      

        public Func<Object, bool> Filtro { get; set; }

        public ListaCnae()
        {
            this.Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            List<DataGridColumn> colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("nume_cnae"), 0.10, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Descrição", new Binding("desc_cnae"), 0.90, AlinhamentoColuna.ESQUERDA),
            };
            ListaBase lista = new ListaBase(Titulo, Contexto, Colecao, colunas);
            lista.OcultaBotaoExcluir = true;
            lista.OcultaBotaoIncluir = true;
            lista.OcultaBotaoRelatorio = true;
            lista.TipoTelaDetalhe = typeof(DetalheCnae);
            ListaBaseTela = lista;
            AddChild(ListaBaseTela);
        }

        public bool AplicaPesquisa(Object o)
        {

            string texto = TrataString.RemoveAcentos(this.ListaBaseTela.TextoPesquisa.Trim().ToUpper(), null);
            // Joining the description and the number lets one search box find a row by either. For
            // example, searching "6201" finds the row whose number contains it.
            string campos = ((fiscal_cnae)o).desc_cnae + ((fiscal_cnae)o).nume_cnae;

            // Both sides are upper-cased and then passed through the same RemoveAcentos call, so
            // whatever it normalises is normalised on both sides. A blank search matches every
            // row.
            return string.IsNullOrWhiteSpace(texto) || TrataString.RemoveAcentos(campos.ToUpper(), null).Contains(texto);
        }


        public void AbrePesquisaComposta()
        {
           
        }

    }
}
