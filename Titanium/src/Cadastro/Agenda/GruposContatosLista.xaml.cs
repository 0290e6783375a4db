/*
 * Lists contact groups in a ListaBase screen. It builds three columns (colour swatch, name and
 * contact count) and hands ListaBase the name-ordered group set along with the detail screen and
 * report window types. It also handles deletion of the selected group. The list owns one entity
 * context, and ListaBase works on that same context. Two converters turn the stored hex colour
 * into a brush and a group code into the number of contacts that carry it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Agenda
{
    public class ListaGruposContatos : UserControl, ILista
    {
        const string Titulo = "Grupos de Contatos";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_RelacionamentosTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // Groups are ordered by name. With no Filtro the query is materialised into a
                // list; otherwise the filter is applied to the ordered query and returned
                // unevaluated.
                var lista = Contexto.geral_contato_grupo.OrderBy(p => p.nome_contato_grupo);
                if (this.Filtro == null)
                {
                    return lista.ToList<object>();
                }
                else return lista.Where(this.Filtro);
            }

        }
        public Func<object, bool> Filtro { get; set; }

        public ListaGruposContatos()
        {
            // The context is opened from the login connection string and passed to ListaBase, so
            // the delete handler reaches it again through ListaBaseTela.Contexto.
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // The colour column has an empty header and paints its background through
            // ConversorGrupoCor. The count column binds the group code and lets
            // ConversorNumeroContatosGrupo replace it with a contact count.
            List<DataGridColumn> colunas = new List<DataGridColumn>
            {
                new ColunaComposta("", "hexa_cor_grupo", 0.2, AlinhamentoColuna.ESQUERDA)
                {
                    BindingFundo = new Binding("hexa_cor_grupo") { Converter = new ConversorGrupoCor() }
                },
                new ColunaTexto("Título do Grupo", new Binding("nome_contato_grupo"), 0.6, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Número de Contatos", new Binding("codi_contato_grupo") { Converter = new ConversorNumeroContatosGrupo() }, 0.2, AlinhamentoColuna.DIREITA),
            };

            // ListaBase opens DetalheGruposContatos for detail editing and the agenda
            // RelatorioWindow for reports.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoJanelaRelatorio = typeof(Cadastro.Agenda.Relatorios.RelatorioWindow), TipoTelaDetalhe = typeof(DetalheGruposContatos) };

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var contexto = ListaBaseTela.Contexto as TitaniumEntidades;
            // The selected group is removed and saved in one step, so the deletion reaches the
            // database immediately.
            contexto.geral_contato_grupo.DeleteObject((geral_contato_grupo)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
        }

        public bool AplicaPesquisa(object o)
        {
            // The search text and the name are both upper-cased, so the match ignores case.
            string pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            geral_contato_grupo gcg = o as geral_contato_grupo;
            string nome = gcg.nome_contato_grupo;
            // A blank search matches every group. For example, " fam " becomes "FAM", which is
            // found in "FAMÍLIA".
            bool resultado = string.IsNullOrWhiteSpace(pesquisa) || nome.ToUpper().Contains(pesquisa);

            return resultado;
        }

        public void AbrePesquisaComposta() { }
    }

    [ValueConversion(typeof(string), typeof(System.Windows.Media.Brush))]
    class ConversorGrupoCor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Parses text such as "#FF0000" with BrushConverter. A null or unparsable value
                // falls back to white.
                return new System.Windows.Media.BrushConverter().ConvertFromString(value.ToString()) as System.Windows.Media.Brush;
            }
            catch (Exception)
            {
                return System.Windows.Media.Brushes.White;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    [ValueConversion(typeof(int), typeof(int))]
    class ConversorNumeroContatosGrupo : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Parses the bound group code, loads every contact into memory and counts those
                // whose codi_contato_grupo equals it. Any failure, including a null value, yields
                // 0.
                int codiGrupo = int.Parse(value.ToString());

                return new TitaniumEntidades(Login.ConexaoStringTitanium).geral_contato.ToList().Count(p => p.codi_contato_grupo == codiGrupo);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
