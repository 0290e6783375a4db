/*
 * Shows the list of brands and manufacturers and handles deleting them. The constructor opens its
 * own context and defines a code column and a name column. It hands these and the ordered records
 * to ListaBase, and registers DetalheMarcasFabricantes as the screen for one record. Deleting runs
 * through the ExcluiSelecionado event: validation, confirmation, DeleteObject, then an immediate
 * SaveChanges. AplicaPesquisa matches the search text against the name.
 */
namespace Titanium.Cadastro.MarcasFabricantes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Utilitarios;
    using Controles;

    public class ListaMarcasFabricantes : UserControl, ILista
    {
        private const string Titulo = "Marca / Fabricante"; 
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_MarcaFabricanteTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                var lista = Contexto.geral_marca_fabricante.OrderBy(p => p.nome_marca_fabricante);
                // With no Filtro, the query runs at once and yields a fixed list. With a Filtro,
                // the Func cannot become SQL, so Where runs in memory, and the database is queried
                // again each time the result is enumerated.
                return Filtro == null ? lista.ToList() : lista.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaMarcasFabricantes()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var colunas = new List<DataGridColumn> { 
                new ColunaTexto("Código", new Binding("codi_marca_fabricante"), 0.13, AlinhamentoColuna.ESQUERDA)
                , new ColunaTexto("Nome da Marca ou Fabricante", new Binding("nome_marca_fabricante"), 0.3, AlinhamentoColuna.ESQUERDA)
            };

            // Colecao is read once here, before any Filtro can be set, so ListaBase receives the
            // full list ordered by name.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            // The detail type's constructor takes the context and the item to edit, or null for a
            // new one.
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheMarcasFabricantes);

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            this.AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // An empty string means the record may be deleted. Any other text is the reason it may
            // not, and it is shown in red.
            string mensagemValidacao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (mensagemValidacao != "")
            {
                MensagemAlerta.Exibe(mensagemValidacao, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("a Marca selecionada "))
                return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_marca_fabricante.DeleteObject((geral_marca_fabricante)ListaBaseTela.ItemSelecionado);
            // Removal and save happen together with no separate commit step. If SaveChanges
            // throws, no success message is shown.
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Marca excluída com sucesso", CorFundo.ROXO);
        }

        public bool AplicaPesquisa(object o)
        {
            // Search text and name both pass through RemoveAcentos before the Contains test.
            // Contains is case-sensitive, and blank search text matches every record.
            var filtro = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            geral_marca_fabricante marca = (geral_marca_fabricante)o;
            string nome = marca.nome_marca_fabricante;
            
            return (string.IsNullOrWhiteSpace(filtro) || (TrataString.RemoveAcentos(nome).Contains(filtro)));
        }

        public void AbrePesquisaComposta()
        { }
    }
}
