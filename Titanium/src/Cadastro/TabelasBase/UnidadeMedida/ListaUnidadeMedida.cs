/*
 * List screen for units of measure. It opens its own entity context and defines three columns for
 * code, unit and description. It passes these and the unit collection to a ListaBase, which shows
 * the rows and uses DetalheUnidadeMedida as its detail screen. Deletion goes through
 * ListaBaseExcluiSelecionado: GerenciadorExclusao is asked for a blocking message, the user
 * confirms, then the row is deleted and saved. AplicaPesquisa is the per-row test that matches the
 * typed text against the unit name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.UnidadeMedida
{

    public class ListaUnidadeMedida : UserControl, ILista
    {
        private const string Titulo = "Unidade de Medida";


        public TitaniumEntidades Contexto;



        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Ambiente_TabelasBasicasTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // Ordering happens in the query. With no filter the rows are loaded at once by
                // ToList. With a filter, Where takes a Func<object, bool>, so the filter runs in
                // memory and lazily, each time the result is enumerated.
                var unidadesMedida = Contexto.geral_unidade_medida.OrderBy(p => p.unid_medida);

                // Aplicando o filtro desejado
                return Filtro == null ? unidadesMedida.ToList() : (IEnumerable<geral_unidade_medida>)unidadesMedida.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }



        public ListaUnidadeMedida()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            List<DataGridColumn> definicaoColunas = new List<DataGridColumn>
                                                        {
                                                        new ColunaTexto("Código",       new Binding("codi_unidade_medida"),   0.13,AlinhamentoColuna.ESQUERDA),
                                                        new ColunaTexto("Unidade",      new Binding("unid_medida"),           0.4 , AlinhamentoColuna.ESQUERDA),
                                                        new ColunaTexto("Descrição",    new Binding("desc_unidade_medida"),   0.4 , AlinhamentoColuna.ESQUERDA)
                                                        };

            // Colecao is read here while Filtro is still null, so ListaBase receives a loaded list
            // ordered by unit.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, definicaoColunas) { TipoTelaDetalhe = typeof(DetalheUnidadeMedida) };

            // atribui o evento para ser chamado quando do click no botão Excluir Selecionado, responsavel pela validação e exclusão.
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// The order is fixed: first the dependency check, then user confirmation, and only then
        /// the delete and SaveChanges. Stopping at either of the first two steps leaves the context
        /// untouched.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            //Valida se pode excluir e tras o texto de aviso em caso de incosistencia.
            string mensagem = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            // Any non-empty text from GerenciadorExclusao blocks the deletion and is shown in red.
            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("a Unidade de Medida selecionada"))
                return;

            ((TitaniumEntidades) ListaBaseTela.Contexto).geral_unidade_medida.DeleteObject(
                (geral_unidade_medida) ListaBaseTela.ItemSelecionado);

            // Without this call the row would only be marked deleted in the context and not
            // removed from the database.
            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Unidade de Medida excluída com sucesso", CorFundo.ROXO);
        }

        /// <summary>
        /// Trimming and upper-casing the search text lets, for example, the search "kg " match the
        /// unit "Kg". A row whose unid_medida is null throws when search text is present.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            // Search text and unit name are both upper-cased, so the match ignores case; empty or
            // blank text matches every row.
            string textoTemp = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            string unidadeAtual = ((geral_unidade_medida)o).unid_medida;

            return (string.IsNullOrWhiteSpace(textoTemp) || unidadeAtual.ToUpper().Contains(textoTemp));
        }

        public void AbrePesquisaComposta()
        {

        }
        
    }
}
