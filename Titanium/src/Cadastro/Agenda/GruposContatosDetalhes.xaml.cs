using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;
using StackPanel = System.Windows.Controls.StackPanel;

namespace Titanium.Cadastro.Agenda
{
    /// <summary>
    /// Interação lógica para GruposContatos.xaml
    /// </summary>
    public partial class GridDetalheGruposContatos : IDetalheGrid
    {
        /// <summary>
        /// Each instance keeps the view over its own group set.
        /// </summary>
        private BindingListCollectionView View;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_RelacionamentosTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public UIElement PrimeiroCampo
        {
            get { return nomeTextBox; }
        }

        public GridDetalheGruposContatos(TitaniumEntidades contexto)
        {
            // DataContext must be set before InitializeComponent so the field bindings resolve
            // against the group collection from the start.
            DataContext = contexto.geral_contato_grupo;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);

            // Item template built in code: a 20x20 square filled from the colour's Brush followed
            // by its Nome, so each option shows its colour swatch.
            DataTemplate template = new DataTemplate();
            FrameworkElementFactory root = new FrameworkElementFactory(typeof(StackPanel));
            root.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory retangulo = new FrameworkElementFactory(typeof(System.Windows.Shapes.Rectangle));
            retangulo.SetValue(System.Windows.Shapes.Rectangle.HeightProperty, 20.0);
            retangulo.SetValue(System.Windows.Shapes.Rectangle.WidthProperty, 20.0);
            retangulo.SetBinding(System.Windows.Shapes.Rectangle.FillProperty, new Binding("Brush"));

            root.AppendChild(retangulo);

            FrameworkElementFactory nome = new FrameworkElementFactory(typeof(Label));
            nome.SetBinding(Label.ContentProperty, new Binding("Nome"));

            root.AppendChild(nome);
            template.VisualTree = root;

            // SelectedValuePath is set to the literal path name, so "Codigo" is read from each
            // colour item.
            corComboBox.SelectedValuePath = "Codigo";
            corComboBox.ItemTemplate = template;
            List <Cor> cores = new GerenciadorCores().Cores;

            corComboBox.ItemsSource = cores;
        }

        /// <summary>
        /// Inicializa o novo registro de uma forma personalizada.
        /// Código atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            // The added record starts with default values; unlike the contact form, no field is
            // pre-filled here.
            View.AddNew();

        }

        /// <summary>
        /// Realiza validações personalizadas antes de gravar as alterações efetuadas no objeto selecionado.
        /// Código atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool AntesDeGravar() { return true; }

        /// <summary>
        /// Realiza procedimentos personalizados após gravar as alterações efetuadas no objeto selecionado.
        /// Código atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, Object item) { return true; }

        /// <summary>
        /// Realiza procedimentos personalizados após cancelar as alterações do usuário.
        /// Código atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool AoCancelar() { return true; }

        /// <summary>
        /// Realiza procedimentos personalizados após cancelar as alterações do usuário.
        /// Código atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public bool AoAlterarOuIncluir() { return true; }

        /// <summary>
        /// Habilitação de personalização antes da alteração de estados.
        /// Código atribuído ao controle ListaBase, através da interface IDetalheGrid.
        /// </summary>
        public void AlteracaoEncerrada() { }
    }

    public class DetalheGruposContatos : UserControl
    {
        private const string Titulo = "Grupo de Contatos";
        private GridDetalheGruposContatos detalhe;

        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheGruposContatos(TitaniumEntidades contexto, Object ItemEdicao)
        {
            // The same default view of geral_contato_grupo is shared with
            // GridDetalheGruposContatos, so positioning it here also positions the detail grid.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_contato_grupo);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheGruposContatos(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);

            // This handler and the one registered below both run on Loaded, in registration order,
            // so the second decides where focus finally lands.
            Loaded += (b, c) => { if(detalheBase.EstaEditando) detalhe.PrimeiroCampo.Focus(); else detalheBase.alterarButton.Focus(); };
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null ItemEdicao opens the form for insertion; otherwise the record is opened
            // read-only for viewing.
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
                else detalheBase.alterarButton.Focus();
            };
        }
    }
}
