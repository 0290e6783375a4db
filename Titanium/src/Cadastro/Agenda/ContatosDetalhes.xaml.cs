using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Cadastro.Agenda
{
    public partial class GridDetalheAgenda : IDetalheGrid
    {
        BindingListCollectionView View;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_RelacionamentosTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return nomeTextBox; }
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        TitaniumEntidades Contexto;

        public GridDetalheAgenda(TitaniumEntidades contexto)
        {
            // The collection is set as DataContext before InitializeComponent so the bindings
            // resolve against it.
            DataContext = contexto.geral_contato;
            Contexto = contexto;
            InitializeComponent();

            ErrosValidacao = new List<string>();
            // Same view as DetalheAgenda.View, since both take the default view of the same
            // collection; each instance keeps the one of its own context.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
        }

        /// <summary>
        /// Inicializa o novo registro de uma forma personalizada.
        /// Atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public void InicializaNovo(Object itemPrevio)
        {
            // New contacts inherit the registered company's municipality, when the company has one.
            var item = (geral_contato)View.AddNew();
            if (Login.EmpresaRegistrada.codi_municipio.HasValue)
                item.codi_municipio = Login.EmpresaRegistrada.codi_municipio.Value;
        }

        /// <summary>
        /// Realiza validações personalizadas antes de gravar as alterações efetuadas no objeto selecionado.
        /// Atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool AntesDeGravar() {
            (View.CurrentItem as geral_contato).tipo_pessoa = "A";
            return true;
        }

        /// <summary>
        /// Realiza procedimentos personalizados após gravar as alterações efetuadas no objeto selecionado.
        /// Atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, Object item) { return true; }

        /// <summary>
        /// Realiza procedimentos personalizados após cancelar as alterações do usuário.
        /// Atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool AoCancelar() { return true; }

        /// <summary>
        /// Realiza procedimentos personalizados após cancelar as alterações do usuário.
        /// Atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool AoAlterarOuIncluir() { return true; }

        /// <summary>
        /// Habilitação de personalização antes da alteração de estados.
        /// Atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public void AlteracaoEncerrada() { }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the group list as a modal popup that writes the chosen group back into
        /// grupoComboBox as GrupoContatoItem entries.
        /// </summary>
        private void grupoButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaGruposContatos listaGrupos = new ListaGruposContatos() { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = grupoComboBox, TipoComboBoxItem = typeof(GrupoContatoItem) } };
            Popup popup = new Popup(listaGrupos, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void GrupoComboBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Insert opens the group lookup in the same way as clicking the button.
            if (e.Key == Key.Insert)
            {
                grupoButton_OnClick(null, null);
                e.Handled = true;
            }
        }
    }

    public class DetalheAgenda : UserControl
    {
        private const string Titulo = "Contato";
        GridDetalheAgenda detalhe;

        public static BindingListCollectionView View;

        DetalheBase detalheBase;

        public DetalheAgenda(TitaniumEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_contato);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheAgenda(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);

            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
                detalhe.PrimeiroCampo.Focus();
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                detalheBase.alterarButton.Focus();
            }

            Loaded += (b, c) =>
            {
                if (ItemEdicao == null) detalhe.PrimeiroCampo.Focus();
                else
                {
                    // Only records of tipo_pessoa "A" can be edited here; for any other type the
                    // edit button is removed and focus goes to cancel.
                    if ((ItemEdicao as geral_contato).tipo_pessoa == "A") detalheBase.alterarButton.Focus();
                    else
                    {
                        detalheBase.GridAcoes.Children.Remove(detalheBase.alterarButton);
                        detalheBase.cancelarButton.Focus();
                    }
                        
                }
                    
            };
        }
    }

    public class GrupoContatoItem
    {
        public List<ItemCorCaixaCombinacao> ListaItens { get; set; }

        /// <summary>
        /// Any failure, including an unparsable colour, is swallowed, leaving ListaItens with only
        /// the items added before the error.
        /// </summary>
        public GrupoContatoItem()
        {
            try
            {
                ListaItens = new List<ItemCorCaixaCombinacao>();
                var lista = new TitaniumEntidades(Login.ConexaoStringTitanium).geral_contato_grupo.OrderBy(p => p.nome_contato_grupo);
                foreach(var item in lista) ListaItens.Add(new ItemCorCaixaCombinacao() { chaveNumerica = item.codi_contato_grupo, nomeGrupo = item.nome_contato_grupo, corGrupo = new System.Windows.Media.BrushConverter().ConvertFromString(item.hexa_cor_grupo) as System.Windows.Media.Brush});

            }
            catch { }
        }
    }

    public class ItemCorCaixaCombinacao
    {
        public Int16 chaveNumerica { get; set; }
        public string nomeGrupo { get; set; }
        public System.Windows.Media.Brush corGrupo { get; set; }
    }
}
