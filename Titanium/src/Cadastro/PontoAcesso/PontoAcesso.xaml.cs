/*
 * Edits one access-point record in a WPF detail panel. The constructor binds the panel to the
 * context's sistema_ponto_de_acesso set and keeps that set's default collection view, and every
 * handler reads and writes the view's current item. Loaded fills the combo boxes, sets defaults
 * for the scale fields and shows or hides sections from company parameters and this machine's
 * environment. The SourceUpdated handlers keep each printer's port combo, network path box and
 * search button in step with its model and port. The multi-bank checkboxes write a user
 * environment variable and set VariavelDeAmbienteAlterada, which AlteracaoEncerrada reads to
 * decide whether to shut the application down.
 */
namespace Titanium.Cadastro.PontoAcesso
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Security;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Titanium.Ambiente.DefineParametros;
    using Titanium.Controles;
    using Titanium.Utilitarios;
    using MouseKeyboardLibrary;
    using System.IO;
    using System.Linq.Expressions;
    using System.Windows.Media;


    public partial class GridDetalhePontoAcesso : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Per instance, so ViewAtual and all handlers read the view built by this instance.
        /// </summary>
        private BindingListCollectionView View;
        /// <summary>
        /// Entity context passed to the constructor; AntesDeGravar queries its
        /// sistema_ponto_de_acesso set to find duplicate names.
        /// </summary>
        private TitaniumEntidades Contexto;
        /// <summary>
        /// Set to true only after a multi-bank handler writes the environment variable, reset to
        /// false in AoAlterarOuIncluir, and read in AlteracaoEncerrada to decide on shutdown.
        /// </summary>
        private bool VariavelDeAmbienteAlterada;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Ambiente_PontoDeAcessoTL; }
        }

        /// <summary>
        /// The constructor sets this to an empty list; nothing in this class adds to it.
        /// </summary>
        public List<string> ErrosValidacao
        {
            get;
            set;
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        /// <summary>
        /// The caixa diário combo is the control reported as the first field.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get
            {
                return caixaDiarioComboBox;
            }
        }

        /// <summary>
        /// DataContext is set before InitializeComponent so the XAML bindings resolve against the
        /// entity set from the start. View is taken afterwards from the same DataContext, so
        /// handlers that fire during InitializeComponent still see View as null.
        /// </summary>
        public GridDetalhePontoAcesso(TitaniumEntidades contexto)
        {
            this.DataContext = contexto.sistema_ponto_de_acesso;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // The explicit cast throws InvalidCastException if the default view of the set is not
            // a BindingListCollectionView.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(this.DataContext);
        }

        /// <summary>
        /// Before each ItemsSource is replaced, the current selection is saved and then put back,
        /// so the value the binding already showed survives the new list. This method reads
        /// View.CurrentItem without a null check, so a current item must exist when the panel
        /// loads.
        /// </summary>
        public void GridDetalhePontoAcesso_Loaded(object sender, RoutedEventArgs e)
        {
            object empresaComboBoxTemp = empresaComboBox.SelectedValue;
            List<ItemCaixaCombinacao> listaEmpresas = new EmpresasItem().ListaItens;
            // Two extra entries go at the end of the company list: key -1 "NENHUMA" and key 0
            // "TODAS". A record can therefore store no company or all companies as well as a real
            // one.
            listaEmpresas.Add(new Controles.ItemCaixaCombinacao()
            {
                chaveNumerica = -1,
                texto = "NENHUMA"
            });
            listaEmpresas.Add(new Controles.ItemCaixaCombinacao()
            {
                chaveNumerica = 0,
                texto = "TODAS"
            });
            empresaComboBox.ItemsSource = listaEmpresas;
            empresaComboBox.SelectedValue = empresaComboBoxTemp;

            object caixaDiarioComboBoxTemp = caixaDiarioComboBox.SelectedValue;
            // Lists only the BancoCaixaItem entries whose stat_caixa_diario is true, with a
            // "NENHUM" entry. If the saved value is not in the new list, SelectedValue stays null
            // and index 0 is selected.
            caixaDiarioComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario, "NENHUM").ListaItens;
            caixaDiarioComboBox.SelectedValue = caixaDiarioComboBoxTemp;
            if (caixaDiarioComboBox.SelectedValue == null)
                caixaDiarioComboBox.SelectedIndex = 0;

            object bancoCaixaContaComboBoxTemp = bancoCaixaContaComboBox.SelectedValue;
            // Uses the opposite filter, entries with stat_caixa_diario false. Unlike the combo
            // above, a null selection here is left as it is.
            bancoCaixaContaComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario == false, "NENHUM").ListaItens;
            bancoCaixaContaComboBox.SelectedValue = bancoCaixaContaComboBoxTemp;

            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            // Empty scale model or port becomes "NENHUMA", so the combos show an explicit choice
            // instead of a blank one.
            if (String.IsNullOrEmpty(itemAtual.mode_balanca_checkout))
                itemAtual.mode_balanca_checkout = "NENHUMA";
            if (String.IsNullOrEmpty(itemAtual.port_balanca_checkout))
                itemAtual.port_balanca_checkout = "NENHUMA";

            // The multi-bank checkbox writes an environment variable for the current Windows user,
            // so it is hidden unless the record's computer name equals COMPUTERNAME on this
            // machine.
            if (nomeComputadorTextBox.Text != Environment.GetEnvironmentVariable("COMPUTERNAME"))
            {
                multiBancoStackPanel.Visibility = Visibility.Collapsed;
            }

            // Called with null arguments only to set the initial ticket controls; none of the
            // SourceUpdated handlers read sender or e.
            modeloImpressoraTicketComboBox_SourceUpdated(null,null);

            String multiBanco = Environment.GetEnvironmentVariable("MULTI_BANCO_TITANIUM");
            // Checked only when the variable is exactly "S"; any other value, or no variable,
            // leaves it unchecked.
            multiBancoCheckBox.IsChecked = multiBanco == "S";

            // Each optional section is hidden unless its parameter reads exactly "S".
            // Login.EmpresaRegistrada is passed for the two restaurant printers and
            // Login.ClienteValrazo for the DF-e manifestation option.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_PEDIDO_DE_BEBIDA_NO_BAR_DO_RESTAURANTE_SN) != "S")
                impressoraBebidaStackPanel.Visibility = Visibility.Collapsed;
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_PEDIDO_DE_PRATO_NA_COZINHA_DO_RESTAURANTE_SN) != "S")
                impressoraCozinhaStackPanel.Visibility = Visibility.Collapsed;
            if (GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_UTILIZA_MANIFESTACAO_DESTINATARIO_DFE_SN) != "S")
                manifestacaoDfeAutoStackPanel.Visibility = Visibility.Collapsed;

            // These port handlers run after the ticket model handler, so the path visibility set
            // there is reapplied by the port rule. The NFC-e, caixa diário and TEF model handlers,
            // and the kitchen and drink handlers, are not called here.
            portaImpressoraTicketComboBox_SourceUpdated(null, null);
            portaImpressoraNfceComboBox_SourceUpdated(null, null);
            portaImpressoraCaixaDiarioComboBox_SourceUpdated(null, null);
            portaImpressoraTefComboBox_SourceUpdated(null, null);
        }

        /// <summary>
        /// Does nothing for a new record; itemPrevio is ignored.
        /// </summary>
        public void InicializaNovo(Object itemPrevio)
        {
        }

        /// <summary>
        /// Returns false to block the save either when the name duplicates another active record or
        /// when the Toledo scale file cannot be written. Otherwise it clears printer paths that do
        /// not apply and returns true.
        /// </summary>
        public Boolean AntesDeGravar()
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            Boolean retorno;

            // Example: the current record is active, code 5, name "CAIXA1", and the set holds an
            // active record with code 2 and the same name, so the save is blocked. An inactive
            // current record never triggers this check. Any on the DbSet is translated into a
            // database query, so rows added but not yet saved are not compared.
            if (TrataBooleano.EhVerdadeiro(itemAtual.stat_ativo) &&
                Contexto.sistema_ponto_de_acesso.Any(p => p.nome_ponto_de_acesso == itemAtual.nome_ponto_de_acesso &&
                                                          p.codi_ponto_de_acesso != itemAtual.codi_ponto_de_acesso &&
                                                          p.stat_ativo == true))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este PONTO DE ACESSO já foi CADASTRADO.", CorFundo.VERMELHO);
                nomeComputadorTextBox.Focus();
                retorno = false;
            }
            else
            {
                // A hidden path box means the model and port do not use a named printer, so the
                // path is emptied rather than saved as a leftover.
                if (caminhoRedeTicketTextBox.Visibility != Visibility.Visible)
                    itemAtual.path_impressora_ticket = "";

                // Both combos must have a selection here, or ToString on a null SelectedValue
                // throws. The test passes for port "3" or for a model string that is a substring
                // of "47", such as "4" or "7". When it fails, the else branch empties the ticket
                // path.
                if (portaImpressoraTicketComboBox.SelectedValue.ToString() == "3" ||
                    "47".Contains(modeloImpressoraTicketComboBox.SelectedValue.ToString()))
                {
                    // Only a yellow warning; an empty path does not stop the save.
                    if (String.IsNullOrEmpty(caminhoRedeTicketTextBox.Text))
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", se você não informar o nome da IMPRESSORA para imprimir AUTOMATICAMENTE, o Ticket será exibido na Tela e o usuário que direcionará para a impressora.",
                                             CorFundo.AMARELO);
                    }
                }
                else
                    itemAtual.path_impressora_ticket = "";

                // Only the ticket and NFC-e paths are cleared here; the drink, kitchen, caixa
                // diário and TEF paths are saved as they are.
                if (caminhoRedeNfceTextBox.Visibility != Visibility.Visible)
                    itemAtual.path_impressora_nfce = "";

                // For this scale model a text file is written under a fixed subfolder of
                // PROGRAMDATA on the local machine. Example: port "COM3" gives the content
                // "PORTA:COM3".
                if (itemAtual.mode_balanca_checkout == "TOLEDO 8217")
                {
                    String pastaProgramData = System.IO.Path.Combine(Environment.GetEnvironmentVariable("PROGRAMDATA"), "SupraPdv");
                    try
                    {
                        // A failure to create the folder is swallowed here; the write that follows
                        // then fails, which shows the red message and blocks the save.
                        if (!Directory.Exists(pastaProgramData))
                            Directory.CreateDirectory(pastaProgramData);
                    }
                    catch (Exception)
                    {
                    }
                    String nomeArquivo = System.IO.Path.Combine(pastaProgramData, "TOLEDO8217.INI");
                    String conteudo = "PORTA:" + itemAtual.port_balanca_checkout;
                    if (!GerenciadorArquivos.GravarArquivoTxt(conteudo, nomeArquivo))
                    {
                        MensagemAlerta.Exibe("Não foi possível gravar a configuração da balança em:\n" + nomeArquivo, CorFundo.VERMELHO);
                        return false;
                    }

                    // Shown after a successful write; the blue message tells the user the file
                    // only affects this machine.
                    MensagemAlerta.Exibe("A configuração da balança TOLEDO 8217 é VÁLIDA SOMENTE para o PONTO DE ACESSO LOCAL. Foi gravada em:\n" + nomeArquivo, CorFundo.AZUL);
                }

                retorno = true;
            }

            return retorno;
        }

        /// <summary>
        /// The isInsercao and item arguments are ignored, and the record is read from View instead.
        /// If it is the access point the session logged in with, Login.PontoDeAcesso is replaced so
        /// the session uses the saved values.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            if (itemAtual.codi_ponto_de_acesso == Login.PontoDeAcesso.codi_ponto_de_acesso)
                Login.PontoDeAcesso = itemAtual;

            return true;
        }

        /// <summary>
        /// Always allows the cancel and does no work.
        /// </summary>
        public Boolean AoCancelar()
        {

            return true;
        }

        /// <summary>
        /// Clears the environment flag at the start of each edit. If the record is inactive and the
        /// login is anything but "TPS", an Escape keypress is simulated through the keyboard
        /// library. The method returns true in every case.
        /// </summary>
        public Boolean AoAlterarOuIncluir()
        {
            VariavelDeAmbienteAlterada = false;
            if (!TrataBooleano.EhVerdadeiro((View.CurrentItem as sistema_ponto_de_acesso).stat_ativo) && Login.UsuarioRegistrado.logi_usuario != "TPS")
            {
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
            }

            return true;
        }

        /// <summary>
        /// If a multi-bank handler changed the environment variable during this edit, shows a
        /// purple notice and calls Application.Current.Shutdown, ending the application.
        /// </summary>
        public void AlteracaoEncerrada()
        {
            if (VariavelDeAmbienteAlterada)
            {
                MensagemAlerta.Exibe("O Registro do Windows foi atualizado. É necessário sair do " + Login.NomeSistema + " Titanium  e entrar novamente para aplicar as alterações.",
                                     CorFundo.ROXO);
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The guard is needed because Checked can fire during InitializeComponent, before the
        /// constructor assigns View. Reactivating the record clears the date and user that marked
        /// its deactivation.
        /// </summary>
        private void statAtivoCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (View == null || View.CurrentItem == null)
                return;

            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            itemAtual.data_final_atividade = null;
            itemAtual.nome_usuario_final_atividade = null;
        }

        /// <summary>
        /// Deactivating the record stamps the current time and the logged-in user's name. The same
        /// guard as in the Checked handler applies.
        /// </summary>
        private void statAtivoCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (View == null || View.CurrentItem == null)
                return;

            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            itemAtual.data_final_atividade = DateTime.Now;
            itemAtual.nome_usuario_final_atividade = Login.UsuarioRegistrado.nome_usuario;
        }

        /// <summary>
        /// One handler serves every printer search button. It picks the field to fill by a
        /// substring of the sender's Name, and the first match wins. Example:
        /// "PesquisaImpressoraCaixaDiarioButton" matches only "CaixaDiario". The sender must be a
        /// PesquisaButton, or Name is read on null. Cancelling the dialog leaves every path
        /// unchanged.
        /// </summary>
        private void PesquisaImpressoraButton_Click(object sender, RoutedEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
            printDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();

            if (System.Windows.Forms.DialogResult.OK != printDialog.ShowDialog())
                return;

            if ((sender as PesquisaButton).Name.Contains("Ticket"))
                itemAtual.path_impressora_ticket = printDialog.PrinterSettings.PrinterName;
            else if ((sender as PesquisaButton).Name.Contains("Nfce"))
                itemAtual.path_impressora_nfce = printDialog.PrinterSettings.PrinterName;
            else if ((sender as PesquisaButton).Name.Contains("Bebida"))
                itemAtual.path_impressora_bebida = printDialog.PrinterSettings.PrinterName;
            else if ((sender as PesquisaButton).Name.Contains("Cozinha"))
                itemAtual.path_impressora_cozinha = printDialog.PrinterSettings.PrinterName;
            else if ((sender as PesquisaButton).Name.Contains("CaixaDiario"))
                itemAtual.path_impressora_caixa_diario = printDialog.PrinterSettings.PrinterName;
            else if ((sender as PesquisaButton).Name.Contains("Tef"))
                itemAtual.path_impressora_tef = printDialog.PrinterSettings.PrinterName;
        }

        /// <summary>
        /// Writes the chosen folder into the text box only; cancelling leaves the box untouched.
        /// </summary>
        private void PesquisaCaminhoBackupPontoAcessoButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderDialog.ShowNewFolderButton = true;
            System.Windows.Forms.DialogResult result = folderDialog.ShowDialog();
            if (result != System.Windows.Forms.DialogResult.OK)
                return;
            caminhoBackupPontoAcessoTextBox.Text = folderDialog.SelectedPath;
        }

        /// <summary>
        /// When the ticket model is installed in Windows or text-only, the port is forced to 0, the
        /// port combo is disabled, and the path box and search button are shown. Any other model
        /// enables the port combo and hides the path controls.
        /// </summary>
        private void modeloImpressoraTicketComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_ticket == (int)ModeloImpressora.Instalada_no_Windows || itemAtual.mode_impressora_ticket == (int)ModeloImpressora.Somente_texto)
            {
                itemAtual.port_impressora_ticket = 0;
                portaImpressoraTicketComboBox.IsEnabled = false;
                caminhoRedeTicketTextBox.Visibility = PesquisaImpressoraTicketButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraTicketComboBox.IsEnabled = true;
                caminhoRedeTicketTextBox.Visibility = PesquisaImpressoraTicketButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The path controls show for port 0 or 3 and hide for any other port. The model handler
        /// sets port 0, so after it runs both rules agree that the path is visible.
        /// </summary>
        private void portaImpressoraTicketComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeTicketTextBox.Visibility = PesquisaImpressoraTicketButton.Visibility = (itemAtual.port_impressora_ticket == 0 || itemAtual.port_impressora_ticket == 3) ? Visibility.Visible :
                                                                                                                                      Visibility.Collapsed;
        }

        /// <summary>
        /// Same model rule as the ticket printer, applied to the NFC-e fields and controls.
        /// </summary>
        private void modeloImpressoraNfceComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            if (itemAtual.mode_impressora_nfce == (int)ModeloImpressora.Instalada_no_Windows || itemAtual.mode_impressora_nfce == (int)ModeloImpressora.Somente_texto)
            {
                itemAtual.port_impressora_nfce = 0;
                portaImpressoraNfceComboBox.IsEnabled = false;
                caminhoRedeNfceTextBox.Visibility = PesquisaImpressoraNfceButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraNfceComboBox.IsEnabled = true;
                caminhoRedeNfceTextBox.Visibility = PesquisaImpressoraNfceButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Same port rule as the ticket printer: NFC-e port 0 or 3 shows the path controls.
        /// </summary>
        private void portaImpressoraNfceComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeNfceTextBox.Visibility = PesquisaImpressoraNfceButton.Visibility = (itemAtual.port_impressora_nfce == 0 || itemAtual.port_impressora_nfce == 3) ? Visibility.Visible :
                                                                                                                                      Visibility.Collapsed;
        }

        /// <summary>
        /// Same model rule, applied to the caixa diário printer.
        /// </summary>
        private void modeloImpressoraCaixaDiarioComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            if (itemAtual.mode_impressora_caixa_diario == (int)ModeloImpressora.Instalada_no_Windows || itemAtual.mode_impressora_caixa_diario == (int)ModeloImpressora.Somente_texto)
            {
                itemAtual.port_impressora_caixa_diario = 0;
                portaImpressoraCaixaDiarioComboBox.IsEnabled = false;
                caminhoRedeCaixaDiarioTextBox.Visibility = PesquisaImpressoraCaixaDiarioButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraCaixaDiarioComboBox.IsEnabled = true;
                caminhoRedeCaixaDiarioTextBox.Visibility = PesquisaImpressoraCaixaDiarioButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Caixa diário port 0 or 3 shows the path box and search button.
        /// </summary>
        private void portaImpressoraCaixaDiarioComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeCaixaDiarioTextBox.Visibility = PesquisaImpressoraCaixaDiarioButton.Visibility = (itemAtual.port_impressora_caixa_diario == 0 || itemAtual.port_impressora_caixa_diario == 3) ? Visibility.Visible :
                                                                                                                                      Visibility.Collapsed;
        }

        /// <summary>
        /// Same model rule, applied to the TEF printer.
        /// </summary>
        private void modeloImpressoraTefComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            if (itemAtual.mode_impressora_tef == (int)ModeloImpressora.Instalada_no_Windows || itemAtual.mode_impressora_tef == (int)ModeloImpressora.Somente_texto)
            {
                itemAtual.port_impressora_tef = 0;
                portaImpressoraTefComboBox.IsEnabled = false;
                caminhoRedeTefTextBox.Visibility = PesquisaImpressoraTefButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraTefComboBox.IsEnabled = true;
                caminhoRedeTefTextBox.Visibility = PesquisaImpressoraTefButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// TEF port 0 or 3 shows the path box and search button.
        /// </summary>
        private void portaImpressoraTefComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeTefTextBox.Visibility = PesquisaImpressoraTefButton.Visibility = (itemAtual.port_impressora_tef == 0 || itemAtual.port_impressora_tef == 3) ? Visibility.Visible :
                                                                                                                                      Visibility.Collapsed;
        }

        /// <summary>
        /// If the variable is already "S", the handler returns without writing and without setting
        /// the flag. Otherwise it writes "S" at user level. On a SecurityException it shows the
        /// message and leaves the flag false, so no shutdown follows.
        /// </summary>
        private void multiBancoLoginCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Environment.GetEnvironmentVariable("MULTI_BANCO_TITANIUM") == "S")
            {
                return;
            }

            try
            {
                Environment.SetEnvironmentVariable("MULTI_BANCO_TITANIUM", "S", EnvironmentVariableTarget.User);
                VariavelDeAmbienteAlterada = true;
            }
            catch (SecurityException)
            {
                MessageBox.Show("Você não tem permissão para realizar esta operação.\nExecute o programa como Administrador");
                return;
            }
        }

        /// <summary>
        /// Writing an empty string deletes the user-level variable. Unlike the Checked handler,
        /// there is no early return, so the flag is set even when the variable was already absent.
        /// </summary>
        private void multiBancoLoginCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                Environment.SetEnvironmentVariable("MULTI_BANCO_TITANIUM", "", EnvironmentVariableTarget.User);
                VariavelDeAmbienteAlterada = true;
            }
            catch (SecurityException)
            {
                MessageBox.Show("Você não tem permissão para realizar esta operação.\nExecute o programa como Administrador");
                return;
            }
        }

        /// <summary>
        /// Unlike the ticket, NFC-e, caixa diário and TEF printers, the kitchen port combo is
        /// hidden instead of disabled for Windows-installed or text-only models; the port is still
        /// forced to 0.
        /// </summary>
        private void modeloImpressoraCozinhaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_cozinha == (int)ModeloImpressora.Instalada_no_Windows || itemAtual.mode_impressora_cozinha == (int)ModeloImpressora.Somente_texto)
            {
                itemAtual.port_impressora_cozinha = 0;
                portaImpressoraCozinhaComboBox.Visibility = Visibility.Collapsed;
                caminhoRedeCozinhaTextBox.Visibility = PesquisaImpressoraCozinhaButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraCozinhaComboBox.Visibility = Visibility.Visible;
                caminhoRedeCozinhaTextBox.Visibility = PesquisaImpressoraCozinhaButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Drink printer version of the kitchen rule: it hides the port combo and shows the path
        /// controls for Windows-installed or text-only models.
        /// </summary>
        private void modeloImpressoraBebidaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_bebida == (int)ModeloImpressora.Instalada_no_Windows || itemAtual.mode_impressora_bebida == (int)ModeloImpressora.Somente_texto)
            {
                itemAtual.port_impressora_bebida = 0;
                portaImpressoraBebidaComboBox.Visibility = Visibility.Collapsed;
                caminhoRedeBebidaTextBox.Visibility = PesquisaImpressoraBebidaButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraBebidaComboBox.Visibility = Visibility.Visible;
                caminhoRedeBebidaTextBox.Visibility = PesquisaImpressoraBebidaButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Kitchen port 0 or 3 shows the path box and search button; any other port hides them.
        /// </summary>
        private void portaImpressoraCozinhaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.port_impressora_cozinha == 0 || itemAtual.port_impressora_cozinha == 3)
            {
                caminhoRedeCozinhaTextBox.Visibility = PesquisaImpressoraCozinhaButton.Visibility = Visibility.Visible;
            }
            else
            {
                caminhoRedeCozinhaTextBox.Visibility = PesquisaImpressoraCozinhaButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Drink port 0 or 3 shows the path box and search button; any other port hides them.
        /// </summary>
        private void portaImpressoraBebidaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            sistema_ponto_de_acesso itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.port_impressora_bebida == 0 || itemAtual.port_impressora_bebida == 3)
            {
                caminhoRedeBebidaTextBox.Visibility = PesquisaImpressoraBebidaButton.Visibility = Visibility.Visible;
            }
            else
            {
                caminhoRedeBebidaTextBox.Visibility = PesquisaImpressoraBebidaButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Opens the parameter selection window modally with the current record, owned by the
        /// window that hosts this panel.
        /// </summary>
        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_ponto_de_acesso pontoAcesso = View.CurrentItem as sistema_ponto_de_acesso;
            SelecaoParametros selecaoParametros = new SelecaoParametros(pontoAcesso);
            selecaoParametros.Owner = Window.GetWindow(this);
            selecaoParametros.ShowDialog();
        }

        /// <summary>
        /// The null checks are needed because SelectionChanged can fire while InitializeComponent
        /// is still connecting named elements. Index 0 hides the TEF printer panel, and any later
        /// index shows it.
        /// </summary>
        private void ProvedorTefComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (impressoraTefStackPanel != null && ProvedorTefComboBox != null)
                impressoraTefStackPanel.Visibility = ProvedorTefComboBox.SelectedIndex > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
