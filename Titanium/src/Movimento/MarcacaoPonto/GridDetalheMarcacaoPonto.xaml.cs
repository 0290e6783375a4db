/*
 * Field grid for a single time-clock record, plugged into the generic detail frame through
 * IDetalheGrid. The constructor binds the grid to the context's marcacao ponto set, fills the
 * employee combo box and caches that set's default collection view, which the frame reads through
 * ViewAtual. Every lifecycle hook accepts without extra work, and a search button lets the user
 * pick the employee from the employee list.
 */
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System;
using System.Windows.Data;
using Titanium.Cadastro.Funcionarios;

namespace Titanium.Movimento.MarcacaoPonto
{
    public partial class GridDetalheMarcacaoPonto : UserControl, IDetalheGrid
    {
        private static BindingListCollectionView View;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Movimento_MarcacaoPontoTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return funcionarioComboBox; }
        }

        public BindingListCollectionView ViewAtual
        {
           get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public GridDetalheMarcacaoPonto(TitaniumEntidades contexto)
        {
            // DataContext is set before InitializeComponent so the bindings created there find it
            // already in place.
            this.DataContext = contexto.geral_marcacao_ponto;
            InitializeComponent();
            // Lists only employees with a positive code; the last argument is true unless the
            // company parameter for accessing employees of other companies and branches is "S".
            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario > 0, "", GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S").ListaItens;
            ErrosValidacao = new List<string>();
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(this.DataContext);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew adds a new record to the view and makes it the current item, which the bound
            // fields then edit.
            geral_marcacao_ponto novo = (geral_marcacao_ponto) View.AddNew();
        }

        public bool AntesDeGravar()
        {
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        public void ExecutaKeyDown(object sender, KeyEventArgs e)
        {
        }

        private void codiFuncionarioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the employee list as a modal popup with funcionarioComboBox set as its return
            // combo box.
            var listaFuncionario = new ListaFuncionarios()
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = funcionarioComboBox,
                    TipoComboBoxItem = typeof(FuncionariosItem),
                },
            };
            new Titanium.Controles.Popup(listaFuncionario, Window.GetWindow(this)).ShowDialog();
        }
    }
}
