/*
 * Shows the software licences of one relationship (geral_relacionamento) and the release
 * (liberacao) history of each licence. The constructor loads the licence rows for the relationship
 * and uses the user's permissions to unlock editing columns. Selecting a licence fills the release
 * grid, newest first, and LoadingRow greys every release except the most recent one. The include,
 * alter and transmit actions open SelecaoLicencaSoftwareItem, and on its SelecaoSucesso event new
 * release records are added and saved through the shared Contexto. Cell edits are validated,
 * saved, and some of them are logged as annotations on the relationship.
 */
using MouseKeyboardLibrary;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Cadastra.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using TextBox = System.Windows.Controls.TextBox;

namespace Titanium.Cadastro.Relacionamentos
{
    public partial class SelecaoSoftware : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every handler in the window, so each SaveChanges also persists anything added
        /// to RelacionamentoAtual's collections, such as the annotations written during cell edits.
        /// </summary>
        public TitaniumEntidades Contexto;
        public geral_relacionamento RelacionamentoAtual;
        public event PropertyChangedEventHandler PropertyChanged;

        public SelecaoSoftware(TitaniumEntidades contexto, geral_relacionamento relacionamento)
        {
            InitializeComponent();
            Contexto = contexto;
            RelacionamentoAtual = relacionamento;
            // The label shows two lines: the reduced code, a dash and the legal name, then the
            // trade name indented by eight spaces.
            nomeClienteLabel.Content = RelacionamentoAtual.nume_codigo_reduzido + "-" + RelacionamentoAtual.nome_razao_social + "\n" + "".PadLeft(8, ' ') + RelacionamentoAtual.nome_fantasia;
            // The grid is bound to a query filtered by codi_relacionamento, not to a list, so
            // assigning it again later runs the query again and picks up added or deleted rows.
            listaSoftwareDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
            // Activated fires again each time the window regains focus, including when a child
            // dialog closes. Each time, the grid takes focus and a simulated Tab keystroke is sent
            // to it.
            Activated += (sender, args) =>
                         {
                             listaSoftwareDataGrid.Focus();
                             KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                         };

            // Columns 3 to 8 become editable and column 9 becomes visible only with the
            // include-software permission. These indexes follow the XAML column order, so
            // reordering the columns breaks this.
            if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim, null, false, false))
            {
                listaSoftwareDataGrid.Columns[3].IsReadOnly = listaSoftwareDataGrid.Columns[4].IsReadOnly = listaSoftwareDataGrid.Columns[5].IsReadOnly = listaSoftwareDataGrid.Columns[6].IsReadOnly = listaSoftwareDataGrid.Columns[7].IsReadOnly = listaSoftwareDataGrid.Columns[8].IsReadOnly = false;
                listaSoftwareDataGrid.Columns[9].Visibility = Visibility.Visible;
            }

            // Column 5 of the release grid stays visible if the user has either extension
            // permission, the fifteen-day one or the unlimited one.
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN, TipoPermissao.Sim, null, false, false) && !GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarSemLimiteSN, TipoPermissao.Sim, null, false, false))
                liberacaoLicencaDataGrid.Columns[5].Visibility = Visibility.Collapsed;
        }

        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Insert must be tested before plain Insert, because the plain Insert branch
            // would also match Ctrl+Insert. Both handlers are called with null arguments and do
            // not read them.
            if (e.Key == Key.Insert && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                IncluirSoftwareButton_OnClick(null, null);
            }
            else if (e.Key == Key.Insert)
            {
                e.Handled = true;
                IncluirLiberacaoButton_OnClick(null, null);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void IncluirSoftwareButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The permission is checked again here because the keyboard shortcut reaches this
            // handler even when the button is not shown.
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim, null, false, false))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", você não tem permissão para incluir Software.", CorFundo.VERMELHO, 0);
                return;
            }
            // A null software and a null release tell the dialog to create a new licence.
            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, null, null);
            selecao.SelecaoSucesso += (b, c) =>
                                      {
                                          // On success the new licence is linked to the
                                          // relationship, and its first release is created with
                                          // the current user, the current time and the validity
                                          // chosen in the dialog. A single SaveChanges stores both
                                          // records.
                                          selecao.SoftwareAtual.codi_relacionamento = RelacionamentoAtual.codi_relacionamento;
                                          Contexto.sistema_licenca_software.AddObject(selecao.SoftwareAtual);
                                          var liberacao = new sistema_licenca_liberacao() {nome_usuario_emissao = Login.UsuarioRegistrado.nome_usuario, data_emissao_licenca = DateTime.Now, data_validade_licenca = selecao.ValidadeLicenca};
                                          selecao.SoftwareAtual.sistema_licenca_liberacao.Add(liberacao);
                                          Contexto.SaveChanges();
                                          // Reassigning the query makes the grid show the new row.
                                          listaSoftwareDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
                                          listaSoftwareDataGrid.Focus();
                                      };
            selecao.ShowDialog();
        }

        private void IncluirLiberacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            // With an empty grid this returns without showing a message.
            if (listaSoftwareDataGrid.Items.Count == 0) return;
            // DataGridCellInfo is a struct, so with no selected cell FirstOrDefault returns a
            // default value whose Item is null. The as cast then gives null, and the warning is
            // shown.
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Software que deseja emitir Licença", CorFundo.AMARELO, 0);
                listaSoftwareDataGrid.Focus();
                return;
            }
            // The selected licence is passed with no release, so the dialog issues a new release
            // for an existing licence.
            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, itemSelecionado, null);
            selecao.SelecaoSucesso += (b, c) =>
                                      {
                                          var liberacao = new sistema_licenca_liberacao() {nome_usuario_emissao = Login.UsuarioRegistrado.nome_usuario, data_emissao_licenca = DateTime.Now, data_validade_licenca = selecao.ValidadeLicenca};
                                          itemSelecionado.sistema_licenca_liberacao.Add(liberacao);
                                          Contexto.SaveChanges();
                                          // The release grid is rebound and sorted newest first,
                                          // which makes the new release show as the current one.
                                          liberacaoLicencaDataGrid.ItemsSource = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca);
                                      };
            selecao.ShowDialog();
        }

        private void AlterarLiberacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Software que deseja alterar Licença", CorFundo.AMARELO, 0);
                listaSoftwareDataGrid.Focus();
                return;
            }
            // Only the newest release, by emission date, may be altered. The check compares
            // codi_licenca_liberacao, so selecting an older row, selecting no row, or having no
            // releases all lead to the same warning.
            var liberacao = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
            var liberacaoSelecionada = liberacaoLicencaDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_liberacao;
            if (liberacao == null || liberacaoSelecionada == null || liberacao.codi_licenca_liberacao != liberacaoSelecionada.codi_licenca_liberacao)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", você não selecionou a Licença mais recente", CorFundo.AMARELO, 0);
                return;
            }
            // The clicked button's title decides the one-day flag passed to the dialog. This cast
            // depends on sender being a TitaniumButton.
            var umDia = (sender as TitaniumButton).Titulo.Contains("+1 Dia");
            // The default values are passed explicitly so that the one-day flag can be given as
            // the last argument.
            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, itemSelecionado, liberacaoSelecionada, false, default(DateTime), umDia);
            selecao.SelecaoSucesso += (b, c) =>
                                      {
                                          // The existing release is not changed. A new release
                                          // with the new validity is added instead, so the history
                                          // is kept and the new record becomes the most recent.
                                          var liberacao2 = new sistema_licenca_liberacao() {nome_usuario_emissao = Login.UsuarioRegistrado.nome_usuario, data_emissao_licenca = DateTime.Now, data_validade_licenca = selecao.ValidadeLicenca};
                                          itemSelecionado.sistema_licenca_liberacao.Add(liberacao2);
                                          Contexto.SaveChanges();
                                          liberacaoLicencaDataGrid.ItemsSource = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca);
                                      };
            selecao.ShowDialog();
        }

        private void TransmitirLiberacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Software que deseja TRANSMITIR a Licença", CorFundo.AMARELO, 0);
                listaSoftwareDataGrid.Focus();
                return;
            }
            var liberacao = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
            var liberacaoSelecionada = liberacaoLicencaDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_liberacao;
            // This uses the same newest-release rule as the alter action.
            if (liberacao == null || liberacaoSelecionada == null || liberacao.codi_licenca_liberacao != liberacaoSelecionada.codi_licenca_liberacao)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", você não selecionou a Licença mais recente", CorFundo.AMARELO, 0);
                return;
            }
            // The true argument opens the dialog for transmitting. The success handler is empty,
            // so nothing is added or saved here.
            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, itemSelecionado, liberacaoSelecionada, true);
            selecao.SelecaoSucesso += (b, c) =>
                                      {
                                      };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Runs as each release row is generated. It compares the row's codi_licenca_liberacao with
        /// that of the newest release: if the newest has code 12, the row with code 12 is drawn
        /// black and every other row dark gray.
        /// </summary>
        private void liberacaoLicencaDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            if (sender == null) return;
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (itemSelecionado == null) return;
            var liberacaoMaisRecente = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
            if (liberacaoMaisRecente == null) return;
            var itemNaLinha = e.Row.DataContext as sistema_licenca_liberacao;
            e.Row.Foreground = itemNaLinha != null && itemNaLinha.codi_licenca_liberacao == liberacaoMaisRecente.codi_licenca_liberacao ? Brushes.Black : Brushes.DarkGray;
        }

        private void ExcluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim, null, false, false))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", você não tem permissão para excluir Software.", CorFundo.VERMELHO, 0);
                return;
            }
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Software que deseja Excluir", CorFundo.AMARELO, 0);
                listaSoftwareDataGrid.Focus();
                return;
            }
            // ToList takes a snapshot of the releases, so the collection can shrink as each one is
            // deleted. The releases are removed before their licence, and one SaveChanges commits
            // all the deletions.
            itemSelecionado.sistema_licenca_liberacao.ToList().ForEach(Contexto.sistema_licenca_liberacao.DeleteObject);
            Contexto.sistema_licenca_software.DeleteObject(itemSelecionado);
            Contexto.SaveChanges();
            // Na linha a seguir, faça isso, senão, mesmo o método ".Refresh()" o datagrid não acompanha o Object Binding a tempo.
            listaSoftwareDataGrid.ItemsSource = null;
            listaSoftwareDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
            listaSoftwareDataGrid.Focus();
        }

        private void ListaSoftwareDataGrid_FinalizandoEdicao(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The edit is rejected if no licence row is selected, and an edit already cancelled
            // elsewhere stays cancelled.
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if ((itemSelecionado == null) || e.Cancel)
            {
                e.Cancel = true;
                return;
            }
            var colunaSendoEditada = e.Column.SortMemberPath;
            var novoTexto = ((TextBox)e.EditingElement).Text;
            short novoInteiro = 0;
            // When parsing fails, novoInteiro stays 0, which the next check rejects for date
            // columns. For example, "abc" in data_dia_renovacao gives 0, and 0 < 1 cancels the
            // edit.
            short.TryParse(((TextBox)e.EditingElement).Text, out novoInteiro);
            // The column is identified by its SortMemberPath. Day must be 1 to 30 and month 1 to
            // 12, so "31" as a day is cancelled. For tipo_licenca, any substring of "MSAFD"
            // passes, for example "A" or "SA".
            if ((colunaSendoEditada.Contains("data") && (novoInteiro < 1)) || (colunaSendoEditada == "data_dia_renovacao" && (novoInteiro > 30)) || (colunaSendoEditada == "data_mes_renovacao" && (novoInteiro > 12)) || (colunaSendoEditada == "tipo_licenca" && !"MSAFD".Contains(((TextBox)e.EditingElement).Text)))
            {
                e.Cancel = true;
                return;
            }
            // Changes to the concurrent-access limit and the multi-company limit are logged on the
            // relationship with the old and new values, and only when the value actually changes.
            // The user name is passed through Trunca(20).
            if (colunaSendoEditada == "maxi_acesso_simultaneo" && itemSelecionado.maxi_acesso_simultaneo != novoInteiro)
            {
                RelacionamentoAtual.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item {desc_anotacao = "Alterada a Quantidade de LICENÇAS Permitidas de " + itemSelecionado.maxi_acesso_simultaneo + " para " + novoInteiro, data_hora_anotacao = DateTime.Now, nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20)});
                itemSelecionado.maxi_acesso_simultaneo = novoInteiro;
            }
            else if (colunaSendoEditada == "maxi_multi_empresa" && itemSelecionado.maxi_multi_empresa != novoInteiro)
            {
                RelacionamentoAtual.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item {desc_anotacao = "Alterada a Quantidade de EMPRESAS Permitidas de " + itemSelecionado.maxi_multi_empresa + " para " + novoInteiro, data_hora_anotacao = DateTime.Now, nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20)});
                itemSelecionado.maxi_multi_empresa = novoInteiro;
            }
            else if (colunaSendoEditada == "data_dia_renovacao") itemSelecionado.data_dia_renovacao = Convert.ToSByte(novoInteiro);
            else if (colunaSendoEditada == "data_mes_renovacao") itemSelecionado.data_mes_renovacao = Convert.ToSByte(novoInteiro);
            else if (colunaSendoEditada == "tipo_licenca") itemSelecionado.tipo_licenca = novoTexto;
            // This saves the changed field together with any annotation added above.
            Contexto.SaveChanges();
        }

        private void listaSoftwareDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Without the Any guard, First would throw whenever the selection becomes empty, for
            // example after the grid's ItemsSource is reset.
            if (!listaSoftwareDataGrid.SelectedCells.Any()) return;
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (itemSelecionado == null) return;
            liberacaoLicencaDataGrid.ItemsSource = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca);
        }
    }
}
