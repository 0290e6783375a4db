/*
 * Lists access-point records with the latest login first, in a grid that shows inactive points in
 * gray. It also offers a Parameters dialog and a delete path for the selected record. The
 * constructor opens its own TitaniumEntidades context, builds the columns, and passes the context,
 * the Colecao result and the columns to ListaBase, which then holds the grid and search text.
 * Colecao reads Filtro each time it is evaluated, and AplicaPesquisa matches rows by name against
 * ListaBase's search text. Deletion first asks GerenciadorExclusao, then the user, and then saves
 * through ListaBase's context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.PontoAcesso
{
    public class ListaPontoAcesso : UserControl, ILista
    {
        private const string Titulo = "Cadastros de Pontos de Acesso";

        public System.Enum PermissaoTela => Permissoes.Titanium_Ambiente_PontoDeAcessoTL;

        public TitaniumEntidades Contexto;

        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Each read runs a new query ordered by data_hora_login descending. Without a filter the
        /// rows are copied to a list; with one, Filtro is applied in memory to a lazy sequence that
        /// re-runs the query each time it is enumerated.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                IOrderedQueryable<sistema_ponto_de_acesso> pontosAcesso =
                    Contexto.sistema_ponto_de_acesso.OrderByDescending(p => p.data_hora_login);

                return Filtro == null ? pontosAcesso.ToList<object>() : pontosAcesso.Where<object>(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaPontoAcesso()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // Widths are relative weights passed to ColunaTexto; only the inactivation date
            // carries a format, {0:d}, which shows the short date.
            List<DataGridColumn> colunasGrid = new List<DataGridColumn>
            {
                new ColunaTexto("Ponto de Acesso/Pdv", new Binding("nome_ponto_de_acesso"), 0.3D,
                    AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Data/Hora Cadastro", new Binding("data_cadastro"), 0.25D, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Pasta Backup Automatico", new Binding("path_backup_ponto_acesso"), 0.3D,
                    AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Data/Hora Login", new Binding("data_hora_login"), 0.25D, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Usuário Login", new Binding("nome_usuario_login"), 0.4D, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Data/Hora Logout", new Binding("data_hora_logout"), 0.25D, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Inativação", new Binding("data_final_atividade") {StringFormat = "{0:d}"}, 0.12D, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Hora Inativ.", new Binding("hora_final_atividade"), 0.12D, AlinhamentoColuna.ESQUERDA),
            };

            // Colecao is read here while Filtro is still null, so the grid starts with the full
            // ordered list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunasGrid) {TipoTelaDetalhe = typeof(DetalhePontoAcesso)};

            ListaBaseTela.AdicionaNovoBotaoOperacao("Parâmetros", "Ctrl R", ParametrosButton_OnClick, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.AdicionaParametroPesquisa("Login", "data_hora_login", null);
            ListaBaseTela.AdicionaParametroPesquisa("Ponto de Acesso", "nome_ponto_de_acesso", null);

            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null) return;
                var pontoAcesso = args.Row.DataContext as sistema_ponto_de_acesso;
                // Rows whose stat_ativo counts as true per TrataBooleano are black; inactive rows,
                // and rows whose data is not an access point, are dark gray.
                args.Row.Foreground = (pontoAcesso != null && TrataBooleano.EhVerdadeiro(pontoAcesso.stat_ativo)) ? Brushes.Black : Brushes.DarkGray;
            };

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            ListaBaseTela.OcultaBotaoIncluir = true;
            ListaBaseTela.OcultaBotaoExcluir = true;
            AddChild(ListaBaseTela);
        }

        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Without a selected row the dialog would have no record to open, so the user is
            // warned and nothing opens.
            if (ListaBaseTela.GridPesquisa.SelectedItem == null)
            {
                MensagemAlerta.Exibe("Selecione o Ponto de Acesso que deseja acessar os parâmetros.", CorFundo.CINZA);
                return;
            }

            sistema_ponto_de_acesso pontoAcesso = ListaBaseTela.GridPesquisa.SelectedItem as sistema_ponto_de_acesso;
            SelecaoParametros selecaoParametros = new SelecaoParametros(pontoAcesso) {Owner = Window.GetWindow(this)};
            selecaoParametros.ShowDialog();
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            string mensagemRetorno = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            // An empty string from GerenciadorExclusao means the record may be deleted; any other
            // text explains why not and is shown in red.
            if (mensagemRetorno != "")
                MensagemAlerta.Exibe(mensagemRetorno, CorFundo.VERMELHO);
            else
            {
                sistema_ponto_de_acesso pontoAcesso = (sistema_ponto_de_acesso)ListaBaseTela.ItemSelecionado;

                if (!MensagemAlerta.ConfirmaExclusao("o Ponto de Acesso nº " + pontoAcesso.codi_ponto_de_acesso))
                    return;

                ((TitaniumEntidades) ListaBaseTela.Contexto).sistema_ponto_de_acesso.DeleteObject((sistema_ponto_de_acesso) ListaBaseTela.ItemSelecionado);
                // DeleteObject only marks the record; SaveChanges on the list's context writes the
                // deletion.
                ListaBaseTela.Contexto.SaveChanges();

                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Ok! Ponto de Acesso {pontoAcesso.nome_ponto_de_acesso} excluído com sucesso", CorFundo.ROXO);
            }
        }

        /// <summary>
        /// Search text and name are both upper-cased, so the match ignores case; blank text
        /// matches every row.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            string busca = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            string nomePontoAcesso = ((sistema_ponto_de_acesso) o).nome_ponto_de_acesso;
            return string.IsNullOrWhiteSpace(busca) || nomePontoAcesso.ToUpper().Contains(busca);
        }
    }
}
