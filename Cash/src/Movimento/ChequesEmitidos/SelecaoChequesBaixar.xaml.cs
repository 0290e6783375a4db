/*
 * Records the clearing of a list of issued cheques that the caller supplies, all on one chosen
 * date. The constructor takes the list and an entity context, sets the date to today and binds the
 * window to itself. The grid shows ChequesBaixar, and the user may remove entries before
 * confirming. Confirming does three things for each cheque: it stamps the compensation date in the
 * shared context, adds a debit current-account movement and saves. It then raises SelecaoSucesso
 * and closes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Titanium;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace Cash.Movimento.ChequesEmitidos
{
    /// <summary>
    /// Interaction logic for SelecaoChequesBaixar.xaml
    /// </summary>
    public partial class SelecaoChequesBaixar
    {
        /// <summary>
        /// The caller supplies this context, and every lookup, insert and save in this window goes
        /// through it.
        /// </summary>
        public CashEntidades Contexto;
        public List<cash_cheque_proprio> ChequesBaixar { get; set; }
        public DateTime DataBaixa { get; set; }

        /// <summary>
        /// Evento que informa que o item foi selecionado com sucesso.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        public SelecaoChequesBaixar(List<cash_cheque_proprio> chequesBaixar, CashEntidades contexto)
        {
            Contexto = contexto;
            ChequesBaixar = chequesBaixar;
            // Date part only, so the default compensation date carries no time of day.
            DataBaixa = DateTime.Today.Date;
            InitializeComponent();
            DataContext = this;
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Rejects a null or minimum date before anything is written, and sends focus back to
            // the date box.
            if (GerenciadorObjetos.EstaNullOuMinValue(DataBaixa))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a data selecionada não é válida.",
                    CorFundo.VERMELHO);
                dataBaixaTextBox.Focus();
                return;
            }
            foreach (var cheque in ChequesBaixar)
            {
                // Reloads the cheque by its code so the date is set on the entity that Contexto
                // tracks. First throws if no row has that code.
                var chequeBaixar = Contexto.cash_cheque_proprio.First(p => p.codi_cheque_proprio == cheque.codi_cheque_proprio);
                chequeBaixar.data_compensacao = DataBaixa;
                var historico = "CHEQUE COMPENSADO " + cheque.desc_cheque_proprio;

                var gravaContaCorrente = new cash_conta_corrente();

                gravaContaCorrente.codi_empresa = EmpresaRegistrada.codi_empresa;
                gravaContaCorrente.codi_cheque_proprio = cheque.codi_cheque_proprio;
                gravaContaCorrente.data_movimento = cheque.data_compensacao;
                // The document number is "CH." plus the cheque number, so cheque 1234 gives
                // "CH.1234". Value throws when the number is null.
                gravaContaCorrente.nume_documento = "CH." + cheque.nume_cheque_proprio.Value.ToString();
                // Each cleared cheque is posted as a debit ("D") movement for the cheque's full
                // value.
                gravaContaCorrente.tipo_movimento = "D";
                // The payee name is cut to 45 characters and the history to 150 before the
                // movement is stored.
                gravaContaCorrente.nome_origem_favorecido = TrataString.Trunca(cheque.nome_favorecido, 45);
                gravaContaCorrente.hist_movimento = TrataString.Trunca(historico, 150);
                gravaContaCorrente.tipo_conta_origem = "H";
                gravaContaCorrente.codi_relacionamento = cheque.codi_relacionamento;
                gravaContaCorrente.codi_funcionario = cheque.codi_funcionario;
                gravaContaCorrente.tipo_origem_favorecido = cheque.tipo_favorecido;
                gravaContaCorrente.codi_banco_caixa = cheque.codi_banco_caixa;
                gravaContaCorrente.valo_movimento = cheque.valo_cheque_proprio;
                gravaContaCorrente.codi_conta_corrente_estorno = 0;
                Contexto.cash_conta_corrente.AddObject(gravaContaCorrente);
                // Saves once per cheque, so a failure partway through leaves the earlier cheques
                // already compensated and posted.
                Contexto.SaveChanges();
            }
            // From here on, every selection change in the grid is undone at render priority, which
            // clears the grid selection.
            chequesBaixarDataGrid.SelectionChanged += (obj, args) =>
                Dispatcher.BeginInvoke(DispatcherPriority.Render,
                    new Action(() => chequesBaixarDataGrid.UnselectAll()));

            try
            {
                // Raises SelecaoSucesso with no sender or args. Any exception is swallowed so that
                // Close still runs, including the NullReferenceException thrown when no handler is
                // attached.
                SelecaoSucesso.Invoke(null, null);
            }
            catch
            {
            }

            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoChequesBaixar_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+X removes the selected cheques only while the remove button is visible. The key
            // is consumed either way.
            if (e.Key == Key.X && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (removerButton.Visibility == Visibility.Visible)
                    RemoverButton_OnClick(null, null);
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }

            if (e.Key == Key.Escape)
            {
                cancelarButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void SelecaoChequesBaixar_OnLoaded(object sender, RoutedEventArgs e)
        {
            dataBaixaTextBox.Focus();
        }

        private void RemoverButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (chequesBaixarDataGrid.SelectedItems == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", nenhum cheque foi selecionado.",
                    CorFundo.VERMELHO);
                return;
            }

            // At least one cheque must remain, so a grid with a single row refuses removal.
            if (chequesBaixarDataGrid.Items.Count == 1)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", existe apenas um item na lista. Não é possível excluí-lo.",
                    CorFundo.VERMELHO);
                return;
            }

            foreach (cash_cheque_proprio item in chequesBaixarDataGrid.SelectedItems)
            {
                // Matches by cheque code rather than by reference, removing the first list entry
                // that has that code.
                ChequesBaixar.Remove(ChequesBaixar.First(p => p.codi_cheque_proprio == item.codi_cheque_proprio));
            }

            // List<T> raises no change notifications, so the source is cleared and reassigned to
            // make the grid redraw.
            chequesBaixarDataGrid.ItemsSource = null;
            chequesBaixarDataGrid.ItemsSource = ChequesBaixar;

            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Cheque removido com sucesso.",
                CorFundo.LARANJA);
        }
    }
}
