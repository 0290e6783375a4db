/*
 * Window listing the software license rows of one relationship in an editable grid, with deletion
 * and inline editing of renewal day, renewal month and license type. The constructor binds the
 * grid to a query on the shared entity context filtered by the relationship's code. Deleting and
 * editing write straight to that context and call SaveChanges at once. Including, deleting and
 * editing columns all depend on the same software-include permission.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using TextBox = System.Windows.Controls.TextBox;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// Interaction logic for SelecaoRecorrencia.xaml
    /// </summary>
    public partial class SelecaoRecorrencia : INotifyPropertyChanged
    {
        #region Field and Properties

        /// <summary>
        /// Supplied by the caller and shared with it; every query and SaveChanges in this window
        /// goes through it.
        /// </summary>
        public TitaniumEntidades Contexto;

        /// <summary>
        /// Its codi_relacionamento filters the grid rows, both at start and after each delete.
        /// </summary>
        public geral_relacionamento RelacionamentoAtual;

        #endregion

        #region Constructors

        public SelecaoRecorrencia(TitaniumEntidades contexto, geral_relacionamento relacionamento)
        {
            Contexto = contexto;
            RelacionamentoAtual = relacionamento;

            InitializeComponent();

            // Shows "code-razão social" on the first line and the fantasia name on a second line
            // indented by eight spaces.
            nomeClienteLabel.Content = RelacionamentoAtual.nume_codigo_reduzido + "-" + RelacionamentoAtual.nome_razao_social + "\n" + "".PadLeft(8,' ') + RelacionamentoAtual.nome_fantasia;

            listaRecorrenciaDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);

            // On every activation the grid gets focus and a Tab key press is simulated through
            // MouseKeyboardLibrary.
            this.Activated += (sender, args) =>
            {
                listaRecorrenciaDataGrid.Focus();
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            };
            // Only users with the permission get columns 6, 7 and 8 made editable and column 9
            // shown; for others they keep their XAML settings.
            if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                listaRecorrenciaDataGrid.Columns[6].IsReadOnly = listaRecorrenciaDataGrid.Columns[7].IsReadOnly = listaRecorrenciaDataGrid.Columns[8].IsReadOnly = false;
                listaRecorrenciaDataGrid.Columns[9].Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Interceptar Teclas

        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Insert and plain Insert both lead to the same include handler.
            if (e.Key == Key.Insert && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                IncluirRecorrenciaButton_OnClick(null, null);
            }
            else if (e.Key == Key.Insert)
            {
                e.Handled = true;
                IncluirRecorrenciaButton_OnClick(null, null);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
        #endregion

        #region EventosButtons

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Here including consists only of the permission check and its red alert.
        /// </summary>
        private void IncluirRecorrenciaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não tem permissão para incluir Software.", CorFundo.VERMELHO);
                return;
            }
        }

        private void ExcluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não tem permissão para excluir Software.", CorFundo.VERMELHO);
                return;
            }
            
            // Takes the row of the first selected cell; if that is not a software row, a yellow
            // warning is shown and focus returns to the grid.
            sistema_licenca_software softwareEscolhido = listaRecorrenciaDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_software;
            if (softwareEscolhido == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, selecione o Software que deseja Excluir", CorFundo.AMARELO);
                listaRecorrenciaDataGrid.Focus();
                return;
            }

            // The related liberação rows are copied to a list before each is deleted, since
            // deleting them changes the collection being walked. They are marked before the
            // software row so one SaveChanges removes both.
            softwareEscolhido.sistema_licenca_liberacao.ToList().ForEach(Contexto.sistema_licenca_liberacao.DeleteObject);
            Contexto.sistema_licenca_software.DeleteObject(softwareEscolhido);
            Contexto.SaveChanges();

            // Clearing ItemsSource before assigning a new query makes the grid rebind and run the
            // query again, so the deleted row disappears.
            listaRecorrenciaDataGrid.ItemsSource = null;
            listaRecorrenciaDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
            listaRecorrenciaDataGrid.Focus();
        }
        #endregion

        #region EditarItens

       

        /// <summary>
        /// Runs as a cell edit ends. Setting e.Cancel keeps the grid in edit mode and nothing is
        /// saved.
        /// </summary>
        private void listaRecorrenciaDataGrid_FinalizandoEdicao(object sender, DataGridCellEditEndingEventArgs e)
        {
            sistema_licenca_software softwareEscolhido = listaRecorrenciaDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (softwareEscolhido == null)
            {
                e.Cancel = true;
                return;
            }
            
            string nomeColunaEditada = e.Column.SortMemberPath;
            sbyte bigint = 0;
            // The text is parsed as a signed byte; failure or values beyond -128..127 leave 0. For
            // example "200" gives 0, which any column with "data" in its name rejects as below 1.
            sbyte.TryParse((e.EditingElement as TextBox).Text, out bigint);
            // Day must be 1..30 and month 1..12: "31" for the day or "13" for the month is
            // rejected. The license type is accepted when its text occurs inside "MSAFD", such as
            // "M" or "AF".
            if ((nomeColunaEditada.Contains("data") && bigint < 1)
                || (nomeColunaEditada == "data_dia_renovacao" && bigint > 30)
                || (nomeColunaEditada == "data_mes_renovacao" && bigint > 12)
                || (nomeColunaEditada == "tipo_licenca" && !"MSAFD".Contains((e.EditingElement as TextBox).Text)))
            {
                e.Cancel = true;
                return;
            }

            // Only these three columns are copied to the entity; an edit to any other column that
            // passes the checks is not assigned here, though SaveChanges still runs.
            if (nomeColunaEditada == "data_dia_renovacao")
                softwareEscolhido.data_dia_renovacao = bigint;
            else if (nomeColunaEditada == "data_mes_renovacao")
                softwareEscolhido.data_mes_renovacao = bigint;
            else if (nomeColunaEditada == "tipo_licenca")
                softwareEscolhido.tipo_licenca = (e.EditingElement as TextBox).Text;

            // Salva as alterações feitas
            Contexto.SaveChanges();
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
