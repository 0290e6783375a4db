/*
 * Shows the company/branch list inside a ListaBase frame. The frame gets its own database context,
 * the collection ordered by code, the column layout and the detail and report screen types. Rows
 * of inactive companies are drawn in dark gray. A deletion is checked by GerenciadorExclusao,
 * confirmed and then saved. The Parâmetros button opens a modal parameter dialog for the selected
 * company, after which three Login flags are reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using MySql.Data.MySqlClient;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Empresa
{
    public class ListaEmpresas : UserControl, ILista
    {
        private const string Titulo = "Empresas/Filiais";
        /// <summary>
        /// Created in the constructor and handed to ListaBase. The delete handler casts
        /// ListaBaseTela.Contexto back to TitaniumEntidades, so the frame must keep this same type
        /// of context.
        /// </summary>
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Ambiente_EmpresasTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<Object> Colecao
        {
            get
            {
                var colecao = Contexto.sistema_empresa.OrderBy(p => p.codi_empresa);
                // Without a filter the query runs at once into a list. With one, Where receives a
                // Func, so the filter runs in memory over the ordered companies and only when the
                // result is enumerated.
                return Filtro == null ? colecao.ToList() : colecao.Where(Filtro);
            }
        }

        public Func<Object, bool> Filtro { get; set; }

        public ListaEmpresas()
        {

            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            // CommandTimeout is in seconds, so queries on this context may run for up to 8
            // minutes.
            Contexto.CommandTimeout = 480;

            // Widths are relative figures passed to ColunaTexto. CPF and CNPJ are shown through
            // converters, and the inactivation date uses the short date format {0:d}.
            List<DataGridColumn> Colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Cód", new Binding("codi_empresa"), 0.05, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Razão Social", new Binding("nome_razao_social"), 0.8, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Nome de Fantasia", new Binding("nome_fantasia"), 0.8, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Inscr.Estadual", new Binding("nume_inscricao_estadual"), 0.5, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("CPF", new Binding("nume_cpf"){Converter = new ConversorCpf()}, 0.3, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("CNPJ", new Binding("nume_cnpj"){Converter = new ConversorCnpj()}, 0.4, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Inativação", new Binding("data_final_atividade") { StringFormat = "{0:d}" }, 0.25, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Hora Inativ.", new Binding("hora_final_atividade"),  0.25, AlinhamentoColuna.ESQUERDA)
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, Colunas);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheEmpresa);
            ListaBaseTela.TipoJanelaRelatorio = typeof(Titanium.Ambiente.Empresa.Relatorios.RelatorioWindow);
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) => //altera a cor da linha conforme a empresa esteja ativa ou inativa
                {
                    if (args == null) return;
                    var Item = args.Row.DataContext as sistema_empresa;
                    // Colour is set as each row loads. Anything that is not an active
                    // sistema_empresa, including a null item, is drawn gray.
                    args.Row.Foreground = (Item != null && Item.stat_ativa) ? Brushes.Black : Brushes.DarkGray;
                };
            ListaBaseTela.ForcaExibirBotaoIncluir = true;
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            ListaBaseTela.AdicionaNovoBotaoOperacao("Parâmetros", "Ctrl R", ParametrosButton_OnClick, ListaBase.AlinhamentoBotao.DIREITA);
            AddChild(ListaBaseTela);
            ListaBaseTela.AtualizaLista(false);
        }

        private void ParametrosButton_OnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // With no selection an alert is shown and no dialog opens.
            if (ListaBaseTela.GridPesquisa.SelectedItem == null)
            {
                MensagemAlerta.Exibe("Selecione a Empresa que deseja acessar os parâmetros.", CorFundo.CINZA);
                return;
            }

            sistema_empresa EmpresaSelecionada = ListaBaseTela.GridPesquisa.SelectedItem as sistema_empresa;
            SelecaoParametros ListaParametrosBaseTela = new SelecaoParametros(EmpresaSelecionada);
            ListaParametrosBaseTela.Owner = Window.GetWindow(this);
            ListaParametrosBaseTela.ShowDialog();

            // The flags are read from Login.EmpresaRegistrada, not from the company just edited,
            // after the modal dialog closes. Each flag is true only when the stored value is
            // exactly "S".
            Login.AtividadePostoCombustivel = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN) == "S";
            Login.AtividadeAtacadistaDistribuidor = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_ATACADISTA_OU_DISTRIBUIDOR_SN) == "S";
            Login.UtilizaContabilidade = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_GERA_ARQUIVOS_DE_LANCAMENTOS_PARA_SISTEMA_CONTABIL_SN) == "S";
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // An empty string means deletion is allowed. Any other text is shown in red and
            // nothing is deleted.
            string Critica = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            if (Critica != "")
            {
                MensagemAlerta.Exibe(Critica, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o item selecionado")) return;
            ((TitaniumEntidades)ListaBaseTela.Contexto).sistema_empresa.DeleteObject((sistema_empresa)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso");
        }

        public bool AplicaPesquisa(Object o)
        {
            string Pesquisa = ListaBaseTela.TextoPesquisa;
            // The search text is trimmed, and it and the names are upper-cased, so matching ignores
            // case. An empty or blank search matches every company.
            return
                string.IsNullOrWhiteSpace(Pesquisa) || (((sistema_empresa)o).nome_razao_social + ((sistema_empresa)o).nome_fantasia).ToUpper().Contains(Pesquisa.Trim().ToUpper());
        }

        /// <summary>
        /// Left empty: this list has no composite search.
        /// </summary>
        public void AbrePesquisaComposta()
        {
        }
    }
}
