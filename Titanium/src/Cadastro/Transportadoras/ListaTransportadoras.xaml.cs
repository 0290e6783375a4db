/*
 * Carrier list screen. It builds the generic list with five text columns over the context's
 * carrier set, links the report window and the detail screen type, and handles deletion and quick
 * search. Colecao is read when the list is built: the whole set, or the filtered subset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.Transportadoras.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Transportadoras
{
    public class ListaTransportadoras : UserControl, ILista
    {
        private const string Titulo = "Transportadoras";

        public Enum PermissaoTela { get; } = Permissoes.Titanium_Cadastro_TransportadoresTL;
        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                var lista = Contexto.geral_transportadora;
                // Without a filter the set is loaded into a list; with one, Where takes a Func, so
                // the filter runs in memory as the set is enumerated.
                return Filtro == null ? lista.ToList() : lista.Where(Filtro);
            }
        }

        public TitaniumEntidades Contexto;
        public Func<object, bool> Filtro { get; set; }

        public ListaTransportadoras(TitaniumEntidades contexto)
        {
            // A null context is replaced by a new one built from the logged-in connection string.
            Contexto = contexto ?? new TitaniumEntidades(Login.ConexaoStringTitanium);

            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("codi_transportadora"), 0.13, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Nome da Transportadora", new Binding("nome_transportadora"), 0.35, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone Primário", new Binding("fone_primario"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone Secundario", new Binding("fone_secundario"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone Celular", new Binding("fone_celular"), 0.2, AlinhamentoColuna.ESQUERDA)
            };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoJanelaRelatorio = typeof(RelatorioWindow),
                TipoTelaDetalhe = typeof(DetalheTransportadoras)
            };
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// The exclusion manager is asked first: any non-empty reply explains why the carrier
        /// cannot be removed and is shown instead. Only after the user confirms is the carrier
        /// deleted and saved through the list's own context.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var resposta = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (resposta != "")
            {
                MensagemAlerta.Exibe($"{resposta}");
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao()) 
                return;

            ((TitaniumEntidades)ListaBaseTela.Contexto).geral_transportadora.DeleteObject((geral_transportadora)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO);
        }

        public void AbrePesquisaComposta() { }

        /// <summary>
        /// Trim applies only to the search text, so leading or trailing spaces in the query are
        /// ignored while the name is compared as stored.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            var filtro = ListaBaseTela.TextoPesquisa;

            // Search text and name are both upper-cased, so the match ignores case; blank text
            // matches every carrier.
            return string.IsNullOrWhiteSpace(filtro) || ((geral_transportadora) o).nome_transportadora.ToUpper().Contains(filtro.Trim().ToUpper());
        }
    }
}
