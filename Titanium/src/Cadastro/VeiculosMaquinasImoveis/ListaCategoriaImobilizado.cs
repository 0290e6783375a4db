/*
 * Lists asset categories and handles deleting them. It uses the context it is given, or opens a
 * new one when given null, and shows a single name column. The name is also registered as a search
 * parameter in ListaBase, and DetalheCategoriaImobilizado is set as the detail screen. A delete
 * request is validated, confirmed, removed and saved at once. AplicaPesquisa matches names
 * accent-insensitively.
 */
namespace Titanium.Cadastro.VeiculosMaquinasImoveis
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

    public class ListaCategoriaImobilizado : UserControl, ILista
    {
        private const string Titulo = "Categorias do Imobilizado";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_CategoriaImobilizadoTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // ToList runs the query here, so Filtro is always applied to an in-memory copy and
                // no second query is made later.
                var lista = Contexto.geral_categoria_imobilizado.OrderBy(p => p.nome_categoria_imobilizado).ToList();
                return Filtro == null ? lista.ToList() : lista.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaCategoriaImobilizado(TitaniumEntidades contexto)
        {
            // A caller-supplied context is shared, so deletions saved through this screen go
            // through that caller's context.
            this.Contexto = contexto == null ? new TitaniumEntidades(Login.ConexaoStringTitanium) : contexto;

            var colunas = new List<DataGridColumn> { 
                new ColunaTexto("Nome Categoria", new Binding("nome_categoria_imobilizado"), 0.4, AlinhamentoColuna.ESQUERDA)
            };

            // Filtro is still null at this point, so ListaBase receives the full ordered list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheCategoriaImobilizado);

            // This registers nome_categoria_imobilizado under the label "Nome Categoria" as a
            // search parameter.
            ListaBaseTela.AdicionaParametroPesquisa("Nome Categoria", "nome_categoria_imobilizado");
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            this.AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // An empty string allows deletion. Any other text explains the refusal and is shown in
            // red.
            string mensagemValidacao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (mensagemValidacao != "")
            {
                MensagemAlerta.Exibe(mensagemValidacao, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("da Categoria selecionada "))
                return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_categoria_imobilizado.DeleteObject((geral_categoria_imobilizado)ListaBaseTela.ItemSelecionado);
            // The delete is committed at once. If SaveChanges throws, the success message is not
            // shown.
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Categoria excluída com sucesso", CorFundo.ROXO);

        }
        public bool AplicaPesquisa(object o)
        {
            // Blank search text matches every category before any cast or accent handling.
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;

            var filtro = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            var categoria = o as geral_categoria_imobilizado;
            var nome = categoria.nome_categoria_imobilizado;
            
            // Both sides have accents removed before the Contains test, which stays
            // case-sensitive.
            return TrataString.RemoveAcentos(nome).Contains(filtro);
        }
    }
}
