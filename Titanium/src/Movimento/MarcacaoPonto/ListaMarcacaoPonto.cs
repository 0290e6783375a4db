/*
 * Browsing screen that lists time-clock records through the generic ListaBase. It opens its own
 * context, builds the columns and hands ListaBase the record collection along with the detail and
 * report screen types. It also sets up a single date search and deletes the selected record after
 * confirmation. Colecao re-queries the database on each read, ordering by employee name and then
 * date, and applies the optional Filtro in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Movimento.MarcacaoPonto;
using Titanium.Movimento.MarcacaoPonto.Relatorios;

namespace Titanium.Movimento.MarcacaoPonto
{
    public class ListaMarcacaoPonto : UserControl, ILista
    {
        private const string Titulo = "Marcações de Ponto";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Movimento_MarcacaoPontoTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // ToList runs the ordered query on the database before Filtro, a plain delegate,
                // is applied to the loaded records.
                var todos =(from l in Contexto.geral_marcacao_ponto
                           orderby l.geral_funcionario.nome_funcionario, l.data_ponto
                           select l).ToList();
                return Filtro == null ? todos.ToList() : todos.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaMarcacaoPonto(Func<object, bool> filtro = null)
        {
            Filtro = filtro;
            // The list creates and holds this context, and it is what the collection is read from
            // and what ListaBase is given.
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var colunas = new List<DataGridColumn>()
                              {
                                  new ColunaTexto("Funcionário", new Binding("codi_funcionario") { Converter = new ConversorFuncionarioCodigoNome() }, 0.4, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Data", new Binding("data_ponto"){ StringFormat = "{0:d}"}, 0.2, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Entrada", new Binding("hora_entrada"), 0.15, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Almoço", new Binding("hora_saida_almoco"), 0.15, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Retorno Almoço", new Binding("hora_retorno_almoco"), 0.15, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Saida", new Binding("hora_saida"), 0.1, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Observações", new Binding("obse_marcacao"), 0.45, AlinhamentoColuna.ESQUERDA),
                              };

            // Colecao is read once here, so ListaBase receives the records as they were loaded
            // when the screen was built.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoJanelaRelatorio = typeof(RelatorioWindow), TipoTelaDetalhe = typeof(DetalheMarcacaoPonto) };
            ListaBaseTela.OcultaBotaoFiltrar = true;
            ListaBaseTela.AdicionaParametroPesquisa("Data do Registro", "data_ponto", null);
            // Selects the only search parameter, the record date, so it is active without a user
            // choice.
            ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex = 0;
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Deletes the selected record only after the user confirms, saves at once, then shows a
        /// success message with the logged-in user's name; declining leaves everything untouched.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, System.EventArgs e)
        {
            if (!MensagemAlerta.ConfirmaExclusao("a Marcação selecionada "))
                return;
            ((TitaniumEntidades)ListaBaseTela.Contexto).geral_marcacao_ponto.DeleteObject((geral_marcacao_ponto)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO);
        }

        public bool AplicaPesquisa(object o)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa;
            // Empty or blank text matches every record. Otherwise the text is trimmed and
            // upper-cased and must appear inside the date's ToString text, so a partial entry such
            // as just the day digits also matches.
            return string.IsNullOrWhiteSpace(textoPesquisa) || ((geral_marcacao_ponto)o).data_ponto.ToString().Contains(textoPesquisa.Trim().ToUpper());
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
