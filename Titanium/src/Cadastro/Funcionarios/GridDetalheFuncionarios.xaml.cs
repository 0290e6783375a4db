using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Funcionarios
{
    /// <summary>
    /// Campos do funcionário na tela de detalhe (DetalheFuncionarios): dados pessoais, departamento/setor,
    /// cargo, admissão/saída, status, salário, endereço e contatos.
    /// </summary>
    public partial class GridDetalheFuncionarios : UserControl, IDetalheGrid
    {
        private static BindingListCollectionView View;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_FuncionariosTL;

        public List<string> ErrosValidacao { get; set; }

        public BindingListCollectionView ViewAtual => View;

        public Panel ContainerCampos => camposGrid;

        public UIElement PrimeiroCampo => nomeTextBox;

        public GridDetalheFuncionarios(TitaniumEntidades contexto)
        {
            DataContext = contexto.geral_funcionario;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);

            estadoCivilComboBox.ItemsSource = new EstadoCivilItem().ListaItens;
            departamentoSetorComboBox.ItemsSource = new DepartamentoSetorItem().ListaItens;
            cargoComboBox.ItemsSource = new CargosItem().ListaItens;
            statusComboBox.ItemsSource = new StatusFuncionarioItem().ListaItens;
        }

        /// <summary>
        /// O novo funcionário nasce na empresa registrada e ATIVO, como a lista de funcionários o procura.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var funcionario = (geral_funcionario)View.AddNew();
            funcionario.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            funcionario.stat_funcionario = "A";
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
    }
}
