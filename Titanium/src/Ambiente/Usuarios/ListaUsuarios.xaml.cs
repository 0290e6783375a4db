/*
 * Lists users in a ListaBase grid, using a TitaniumEntidades context opened here, with a status
 * filter, text search, access to parameters and deletion. The Colecao getter builds the query from
 * the static SelecaoFiltroUsuario.StatusAtual and the Filtro delegate. The constructor hands that
 * collection to ListaBase. The composite search window's SelecaoSucesso event copies its Filtro
 * here, refreshes the list and rewrites the status label. Deletion goes through
 * GerenciadorExclusao, a confirmation dialog and SaveChanges on the list's context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    public sealed class ListaUsuarios : UserControl, ILista
    {
        private const string Titulo = "Usuários";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Gerencial_GerenciamentoDeUsuariosTL;
        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // With no Filtro set, the shared status is reset to "T", so a plain listing always
                // shows every user.
                if (Filtro == null)
                    SelecaoFiltroUsuario.StatusAtual = "T";
                // "T" keeps everyone. "D" keeps users whose termination date is neither null nor
                // DateTime.MinValue. "A" keeps users whose date is null or MinValue. The result is
                // ordered by name.
                var resultado = Contexto.sistema_usuario.Where(p => SelecaoFiltroUsuario.StatusAtual == "T" ||
                                                                    (SelecaoFiltroUsuario.StatusAtual == "D" && p.data_desligamento != null && p.data_desligamento != DateTime.MinValue) ||
                                                                    (SelecaoFiltroUsuario.StatusAtual == "A" && (p.data_desligamento == null || p.data_desligamento == DateTime.MinValue))).OrderBy(p => p.nome_usuario);
                // With no filter the query runs at once into a list. Otherwise the Func delegate
                // selects the in-memory Enumerable.Where, which filters lazily when the result is
                // enumerated.
                var grid = Filtro == null ? resultado.ToList() : resultado.Where(Filtro);
                return grid;
            }
        }

        #region Variaveis Para Tratamento Da Pesquisa

        public Func<Object, Boolean> Filtro { get; set; }

        #endregion

        public ListaUsuarios()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // The last argument of each column is its width share; the bindings name
            // sistema_usuario properties, including the responsible user's name through
            // navigation.
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Nome", new Binding {Path = new PropertyPath("nome_usuario")}, 0.45),
                new ColunaTexto("Login", new Binding {Path = new PropertyPath("logi_usuario")}, 0.2),
                new ColunaTexto("Data/Hora Cadastro", new Binding {Path = new PropertyPath("data_cadastro")}, 0.25),
                new ColunaTexto("Responsável pelo Cadastro",
                    new Binding {Path = new PropertyPath("sistema_usuario_responsavel.nome_usuario")}, 0.3),
                new ColunaTexto("Data/Hora Login", new Binding {Path = new PropertyPath("data_hora_login"), Converter = new ConversorDataNulo()}, 0.25),
                new ColunaTexto("Ponto de Acesso Login",
                    new Binding {Path = new PropertyPath("nome_ponto_de_acesso_login")}, 0.3),
                new ColunaTexto("Data/Hora Logout", new Binding{Path = new PropertyPath("data_hora_logout"), Converter = new ConversorDataNulo()}, 0.25),
                new ColunaTexto("Desligamento",
                    new Binding {Path = new PropertyPath("data_desligamento"), Converter = new ConversorDataNulo()},
                    0.25)
            };

            // The Colecao getter runs here, once, when its value is passed to ListaBase.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof(DetalheUsuarios),
                JanelaPesquisaComposta = new SelecaoFiltroUsuario(Contexto),                
                OcultaBotaoExcluir = Login.UsuarioRegistrado.logi_usuario != "TPS"
            };            

            // Once the search window reports success, its filter replaces Filtro, the list is
            // refreshed and the status label shows the new status.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (a, b) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
            };
            
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null) return;
                var usuario = args.Row.DataContext as sistema_usuario;
                
                // Se tem data de desligamento, exibe diferente
                args.Row.Foreground = (usuario != null && GerenciadorObjetos.EstaNullOuMinValue(usuario.data_desligamento)) ? Brushes.Black : Brushes.DarkGray;
            };

            ListaBaseTela.AdicionaNovoTituloFiltro("Status", null, Brushes.Black);            
            // An empty title added after "Status"; exibeFiltrosAtivos writes the status text into
            // the title at index 1.
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            
            ListaBaseTela.ExcluiSelecionado += (ListaBaseExcluiSelecionado);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Acessar Parâmetros", "Ctrl M", ParametrosButton_OnClick, ListaBase.AlinhamentoBotao.DIREITA);
            this.AddChild(ListaBaseTela);
            // Called here so the label shows the status before any search is made.
            exibeFiltrosAtivos();
        }

        private void exibeFiltrosAtivos()
        {
            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroUsuario.StatusAtual == "A" ? "ATIVOS" : (SelecaoFiltroUsuario.StatusAtual == "D" ? "DESLIGADOS" : "TODOS");
        }

        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Parameters belong to one user, so with no row selected the user is warned and focus
            // returns to the search box.
            if (ListaBaseTela.GridPesquisa.SelectedItem == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um usuário antes de prosseguir.", CorFundo.CINZA);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            
            var usuarioSelecionado = ListaBaseTela.GridPesquisa.SelectedItem as sistema_usuario;
            
            var selecaoParametros = new SelecaoParametros(usuarioSelecionado)
            {
                Owner = Window.GetWindow(this)
            };
            
            // Modal, and owned by this control's window, so it stays over the list until closed.
            selecaoParametros.ShowDialog();
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // A non-empty message is shown in red and stops the deletion before any confirmation
            // is asked.
            var msg = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (msg != "")
            {
                MensagemAlerta.Exibe(msg, CorFundo.VERMELHO);
                return;
            }
            
            // Delete o Item pelo objeto equivalente ao registro da lista

            if (MensagemAlerta.ConfirmaExclusao(
                "o usuário " + (ListaBaseTela.ItemSelecionado as sistema_usuario).nome_usuario))
            {
                ((TitaniumEntidades) ListaBaseTela.Contexto).sistema_usuario.DeleteObject(
                    (sistema_usuario) ListaBaseTela.ItemSelecionado);

                // The delete is sent to the database only after the user confirms; a refusal
                // leaves the context untouched.
                ListaBaseTela.Contexto.SaveChanges();

                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO);
            }
        }

        public bool AplicaPesquisa(object o)
        {
            // Filtro padrão                
            if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;

            var pesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            // The user's name is uppercased and stripped of accents, while the search text only
            // loses accents. Contains is case-sensitive, so for "JOSE" the name "José" becomes
            // "JOSE" and matches, but a search for "jose" does not.
            return TrataString.RemoveAcentos(((sistema_usuario) o).nome_usuario.ToUpper()).Contains(pesquisa);
        }
    }
}
