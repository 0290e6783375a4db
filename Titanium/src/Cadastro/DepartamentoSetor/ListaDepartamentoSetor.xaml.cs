/*
 * Lists departments/sectors by name in a ListaBase with code and name columns. The list opens
 * DetalheDepartamentoSetor for details and RelatorioWindow for reports. A delete first asks
 * GerenciadorExclusao for blocking messages, then asks for confirmation, and only then removes the
 * record and saves through the list's context. A search matches the typed text against names,
 * ignoring accents and case.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using Titanium.Utilitarios;
using System;

namespace Titanium.Cadastro.DepartamentoSetor
{
   public class ListaDepartamentoSetor : UserControl, ILista
   {
      private const string Titulo = "Departamentos / Setores";
      public TitaniumEntidades Contexto;

      public Enum PermissaoTela
      {
         get { return Permissoes.Titanium_Cadastro_DepartamentoSetorTL; }
      }

      public ListaBase ListaBaseTela { get; private set; }
      
      public IEnumerable<object> Colecao
      {
         get
         {
            // Rows are ordered by name before any filter is applied.
            var colecao = Contexto.geral_departamento_setor.OrderBy(p => p.nome_departamento_setor);
            // Filtro is a delegate, so with a filter the rows are filtered in memory and the
            // result stays deferred until enumerated. Without one, the ordered rows are
            // materialized into a list.
            return Filtro != null ? colecao.Where(Filtro) : colecao.ToList();
         }
      }

      public Func<object, bool> Filtro { get; set; }

      public ListaDepartamentoSetor(TitaniumEntidades contexto)
      {
         // With no context passed in, the list opens its own context from the login connection
         // string.
         Contexto = contexto ?? new TitaniumEntidades(Login.ConexaoStringTitanium); 
         var colunas = new List<DataGridColumn>
                          {
                             new ColunaTexto("Código",  new Binding("codi_departamento_setor"),            0.2, AlinhamentoColuna.ESQUERDA),
                             new ColunaTexto("Departamento/Setor", new Binding("nome_departamento_setor"), 0.8, AlinhamentoColuna.ESQUERDA)
                          };

         // Colecao is read once here, and its result is what the list shows.
         ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
         {
            TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow),
            TipoTelaDetalhe = typeof(DetalheDepartamentoSetor)
         };
         ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
         AddChild(ListaBaseTela);

      }

      private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
      {
         // An empty string means no registered rule objects. Any other text is shown in red and
         // the delete is abandoned before the user is asked.
         var mensagemBloqueioExclusao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
         if( mensagemBloqueioExclusao != "" )
         {
            MensagemAlerta.Exibe(mensagemBloqueioExclusao, CorFundo.VERMELHO);
            return;
         }

         if (!MensagemAlerta.ConfirmaExclusao("o Departamento/Setor selecionado"))
            return;

         ((TitaniumEntidades)ListaBaseTela.Contexto).geral_departamento_setor.DeleteObject((geral_departamento_setor)ListaBaseTela.ItemSelecionado);
         // The delete and the save go through the same context, so the removal is persisted here.
         ListaBaseTela.Contexto.SaveChanges();
      
         MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO);
      }

      public bool AplicaPesquisa(object o)
      {
         // Accents are removed from both the search text and the name so accented and plain
         // spellings match; both are upper-cased.
         var textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa).Trim().ToUpper();
         // Example: the search "  saúde " becomes "SAUDE", and the name "Saúde Ocupacional"
         // becomes "SAUDE OCUPACIONAL", so it matches.
         var nomeDepartamentoSetor = TrataString.RemoveAcentos(((geral_departamento_setor)o).nome_departamento_setor).ToUpper();

         // Blank search text matches every row.
         return string.IsNullOrWhiteSpace(textoPesquisa) || nomeDepartamentoSetor.Contains(textoPesquisa);
      }

      public void AbrePesquisaComposta()
      {
      }
   }
}
