using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberBoleto
{
    /// <summary>
    /// Interaction logic for ContasReceberBoletos.xaml
    /// </summary>
    public partial class GridDetalheContasReceberBoletos : IDetalheGrid
    {
        /// <summary>
        /// This permission controls access to the panel, using the receivables screen permission.
        /// </summary>
        public System.Enum PermissaoTela => Permissoes.Cash_Movimento_ContasAReceberTL;

        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// This is the first field focused when editing starts.
        /// </summary>
        public UIElement PrimeiroCampo => data_emissaoTextBox;

        /// <summary>
        /// The view belongs to each instance and is the one passed to its constructor.
        /// ViewAtual returns that view.
        /// </summary>
        System.Windows.Data.BindingListCollectionView View;
        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }
        public System.Windows.Controls.Panel ContainerCampos => camposGrid;

        readonly CashEntidades Contexto;

        /// <summary>
        /// Construtor que recebe como parametro o contexto da tela, e a View utilizada para atualizar os valores alterados
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="view"></param>
        public GridDetalheContasReceberBoletos(CashEntidades contexto, System.Windows.Data.BindingListCollectionView view)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();

            InitializeComponent();

            View = view;
            // The panel binds to the whole boleto set of the shared context, so edits are tracked
            // by that context and saved with it.
            DataContext = Contexto.cash_boleto_cobranca;
        }

        /// <summary>
        /// Inicialização de novo item
        /// </summary>
        /// <param name="itemPrevio"></param>
        public void InicializaNovo(object itemPrevio)
        {
            // NÃO IMPLEMENTADO! Este método é executado sempre apenas uma vez, quando o painel de detalhe é chamado.
        }

        /// <summary>
        /// Validações que devem ser feitas antes de gravar um registro
        /// </summary>
        /// <returns></returns>
        public bool AntesDeGravar()
        {
            // NÃO IMPLEMENTADO! Este método executa antes de gravar
            return true;
        }

        /// <summary>
        /// Operações executadas depois da gravação do registro.
        /// </summary>
        /// <returns></returns>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            // Nothing runs after saving. Returning true lets the save flow continue.
            return true;
        }

        /// <summary>
        /// Executado quando a alteração ou inserção é concluída
        /// </summary>
        public void AlteracaoEncerrada()
        {
            // NÃO IMPLEMENTADO! Este método executa quando uma alteração ou inserção é concluída
        }

        /// <summary>
        /// Executado quando clica em cancelar
        /// </summary>
        /// <returns></returns>
        public bool AoCancelar()
        {
            // NÃO IMPLEMENTADO! Este método executa quando é desativada a edição do cadastro
            return true;
        }

        /// <summary>
        /// Executado quando uma alteração ou incluisão é disparada
        /// </summary>
        /// <returns></returns>
        public bool AoAlterarOuIncluir()
        {
            // NÃO IMPLEMENTADO! Este método é executado quando uma edição ou inclusão é chamada
            return true;
        }
    }
}
