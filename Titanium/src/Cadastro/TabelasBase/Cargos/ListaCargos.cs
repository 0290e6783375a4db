/*
 * Shows the job-title list screen on its own TitaniumEntidades, opened with the login connection
 * string. It hosts a ListaBase with code and description columns, and that ListaBase opens
 * DetalheCargos for a row and RelatorioWindow for reports. Deletion is handled here:
 * GerenciadorExclusao checks the selected row, the user confirms, and the row is deleted and
 * saved. AplicaPesquisa decides whether one row matches the search box.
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
using Titanium.Cadastro.TabelasBase.Cargos;

namespace Titanium.Cadastro.TabelasBase.Cargos
{
    public class ListaCargos : UserControl, ILista
    {
        private const string Titulo = "Cargos";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_CargosTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<Object> Colecao
        {
            get
            {   
                // Colecao is read once in the constructor when it is passed to ListaBase. Filtro
                // is still null at that point, so that call gets a materialised list sorted by
                // description.
                var queryable = Contexto.geral_cargo.OrderBy(p => p.desc_cargo);
                // Filtro is a Func, not an expression. The Where therefore runs in memory over
                // rows already fetched in description order, and the result is re-evaluated each
                // time it is enumerated.
                return this.Filtro == null ? queryable.ToList() : queryable.Where(this.Filtro);
            }
        }

      

        public Func<Object, bool> Filtro { get; set; }

        public ListaCargos()
        {
            this.Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // Bindings use the entity property names codi_cargo and desc_cargo, so renaming those
            // properties breaks these columns.
            List<DataGridColumn> colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("codi_cargo"), 0.13, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Descrição do Cargo", new Binding("desc_cargo"), 0.10, AlinhamentoColuna.ESQUERDA),
            };
            ListaBase lista = new ListaBase(Titulo, Contexto, Colecao, colunas);

            lista.TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow);
            lista.TipoTelaDetalhe = typeof(DetalheCargos);
            ListaBaseTela = lista;
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
            
        }
        private void ListaBaseExcluiSelecionado(object sender, System.EventArgs e)
        {
            // Any message other than the empty string blocks the deletion, and that message is
            // shown in red instead.
            string mensagemBloqueioExclusao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            //se existir movimentação para esse caso não pode ser excluído
            if (mensagemBloqueioExclusao != "")
            {
                MensagemAlerta.Exibe(mensagemBloqueioExclusao, CorFundo.VERMELHO, 0);
            }
            else
            {
                // If the user declines, the handler returns and nothing is deleted.
                if (!MensagemAlerta.ConfirmaExclusao("o item selecionado "))
                {
                    return;
                }

                (this.ListaBaseTela.Contexto as TitaniumEntidades).geral_cargo.DeleteObject((geral_cargo)ListaBaseTela.ItemSelecionado);

                // The delete reaches the database only here. If SaveChanges throws, the success
                // message is not shown.
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO, 0);
            }
        }
        /// <summary>
        /// Search text and description are both upper-cased, so matching ignores case;
        /// blank text matches all.
        /// </summary>
        public bool AplicaPesquisa(Object o)
        {

            string texto = this.ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            string campos = (((geral_cargo)o).desc_cargo ?? "").ToUpper();

            // Only the search text is trimmed. For example, " ger " becomes "GER" and matches
            // "Gerente". A null description counts as empty, so it matches only a blank search.
            return string.IsNullOrWhiteSpace(texto) || campos.Contains(texto);
        }


        public void AbrePesquisaComposta()
        {
           
        }

    }
}
