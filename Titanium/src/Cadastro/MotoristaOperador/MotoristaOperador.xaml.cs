/*
 * Supplies the fields for a driver or operator record inside DetalheBase, through the IDetalheGrid
 * hooks. It uses the static View already set and positioned by
 * DetalheMotoristaOperadorExtracaoMadeira, so that screen must be built first. New records come
 * from AddNew on that view. Before a save, a name already held by a record with a different code
 * is rejected, and focus goes back to the name box.
 */
namespace Titanium.Cadastro.MotoristaOperador
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Utilitarios;
    using Controles;
    
    public partial class GridDetalheMotoristaOperador : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_Motorista_OperadorTL; }
        }

        private static BindingListCollectionView View;
        public List<string> ErrosValidacao { get; set; }
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return this.camposGrid; } }
        public UIElement PrimeiroCampo { get { return this.nomeMotoristaOperadorTextBox; } }

        private TitaniumEntidades Contexto;

        public GridDetalheMotoristaOperador(TitaniumEntidades contexto)
        {
            this.DataContext = contexto.geral_motorista_operador;
            this.Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // This copies the view at construction time, so it holds whatever the detail screen
            // assigned just before.
            View = DetalheMotoristaOperadorExtracaoMadeira.View;
        }

        #region IDetalheGrid
        
        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new record the current item, which AntesDeGravar checks later.
            View.AddNew();
        }

        public bool AntesDeGravar()
        {
            geral_motorista_operador motoristaAtual = View.CurrentItem as geral_motorista_operador;
            int codigoAtual = 0;

            // The code goes through ToString and int.TryParse. For example, 12 becomes "12" and
            // then 12. When parsing fails, the duplicate check is skipped and the save is allowed.
            if (int.TryParse(motoristaAtual.codi_motorista_operador.ToString(), out codigoAtual))
            {
                // The check rejects a save only when the same name exists under a different code.
                if (Contexto.geral_motorista_operador.Any(p => p.nome_motorista_operador == motoristaAtual.nome_motorista_operador && p.codi_motorista_operador != codigoAtual))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", eSSE MOTORISTA/OPERADOR JÁ FOI CADASTRADO.", CorFundo.VERMELHO);
                    // Focus returns to the name field, which is the one causing the rejection.
                    this.nomeMotoristaOperadorTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The other hooks let each step go ahead unchanged.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item) { return true; }
        public bool AoCancelar() { return true; }
        public bool AoAlterarOuIncluir() { return true; }
        public void AlteracaoEncerrada() { }
        #endregion
    }
}
