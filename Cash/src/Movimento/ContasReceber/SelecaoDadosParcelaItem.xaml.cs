/*
 * Collects the payment details for one receivable installment in a modal window whose visible
 * sections depend on the payment modality passed in. The constructor dims the owner window, then
 * either loads and shows the card brand and financial institution section, the cheque section or
 * the collection portfolio section, hiding the others. Confirm validates only the sections still
 * visible, in a fixed order, and sets SelecionadoComSucesso before closing. Cancel, Escape and the
 * closing handler leave that flag false and restore the owner's opacity.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Cadastro.BandeiraCartao;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Cadastro.Financeiro.StatusCheque;
using Cash.Cadastro.InstituicaoFinanceira;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;

namespace Cash.Movimento.ContasReceber
{
    public partial class SelecaoDadosParcelaItem : Window
    {
        /// <summary>
        /// Modality code from the constructor; the switch below uses it to decide which sections
        /// and lists the window shows.
        /// </summary>
        public short Modalidade;
        /// <summary>
        /// Becomes true only when every check in confirmarButton_Click passes. Cancel, Escape or
        /// closing the window another way leaves it false.
        /// </summary>
        public bool SelecionadoComSucesso = false;


        /// <summary>
        /// exigeCarteiraCobranca loads the collection portfolio list up front and, for the card
        /// modalities, makes its section visible. For modality 6 the list is loaded anyway.
        /// </summary>
        public SelecaoDadosParcelaItem(short modalidade, Window owner, bool exigeCarteiraCobranca = false)
        {
            // The owner is dimmed to 40% opacity while this window is open, and
            // SelecaoDadosParcelaItem_OnClosing brings it back to 1.
            Owner = owner;
            Owner.OpacityMask = Brushes.Black;
            Owner.Opacity = 0.4;
            Modalidade = modalidade;
            Mouse.OverrideCursor = null;
            // DataContext is set before InitializeComponent, so any bindings in the markup resolve
            // against this window from the start.
            DataContext = this;
            InitializeComponent();
            if (exigeCarteiraCobranca)
                carteiraComboBox.ItemsSource = new CarteiraCobrancaItem().ListaItens;
            
            // Modalities not listed here get no section hidden and no list loaded, except the
            // portfolio list when exigeCarteiraCobranca is true. The title then keeps its markup
            // text with no suffix.
            switch (modalidade)
            {
                case 2:
                case 19:
                    dadosChequeStackPanel.Visibility = Visibility.Collapsed;
                    carteiraCobrancaStackPanel.Visibility = exigeCarteiraCobranca ? Visibility.Visible : Visibility.Collapsed;
                    tituloLabel.Content += " do Cartão de Débito";
                    bandeiraComboBox.ItemsSource = new BandeirasCartaoItem().ListaItens;

                    // The institution list is loaded only when the company parameter is "S". It is
                    // filtered by the same modality number (2) and the logged-in company.
                    if (GerenciadorParametros
                            .ObterParametro(Login.EmpresaRegistrada, Parametros.E_VINCULA_MEIO_DE_PAGAMENTO_COM_INSTITUICAO_FINANCEIRA_SN) == "S")
                        instituicaoFinanceiraComboBox.ItemsSource =
                            new InstituicaoFinanceiraItem(p => p.nume_modalidade == 2 && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa).ListaItens;
                    // Selecting index 0 and then hiding the panel when fewer than two items exist
                    // means a lone institution is chosen without the user seeing it. With no
                    // items, the panel is hidden as well.
                    instituicaoFinanceiraComboBox.SelectedIndex = 0;
                    if (instituicaoFinanceiraComboBox.Items.Count < 2)
                    {
                        instituicaoFinanceiraStackPanel.Visibility = Visibility.Collapsed;
                    }
                    break;
                case 3:
                case 20:
                    dadosChequeStackPanel.Visibility = Visibility.Collapsed;
                    carteiraCobrancaStackPanel.Visibility = exigeCarteiraCobranca ? Visibility.Visible : Visibility.Collapsed;
                    tituloLabel.Content += " do Cartão de Crédito";
                    bandeiraComboBox.ItemsSource = new BandeirasCartaoItem().ListaItens;

                    // Same as the debit branch, but institutions are filtered by modality 3.
                    if (GerenciadorParametros
                            .ObterParametro(Login.EmpresaRegistrada, Parametros.E_VINCULA_MEIO_DE_PAGAMENTO_COM_INSTITUICAO_FINANCEIRA_SN) == "S")
                        instituicaoFinanceiraComboBox.ItemsSource =
                            new InstituicaoFinanceiraItem(p => p.nume_modalidade == 3 && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa).ListaItens;
                    instituicaoFinanceiraComboBox.SelectedIndex = 0;
                    if (instituicaoFinanceiraComboBox.Items.Count < 2)
                    {
                        instituicaoFinanceiraStackPanel.Visibility = Visibility.Collapsed;
                    }
                    break;
                case 4:
                case 5:
                    tituloLabel.Content += " do Cheque Recebido";
                    // Card brand, institution and portfolio panels are collapsed here, so
                    // confirmarButton_Click applies only the cheque checks for these modalities.
                    bandeiraCartaoStackPanel.Visibility = instituicaoFinanceiraStackPanel.Visibility = carteiraCobrancaStackPanel.Visibility = Visibility.Collapsed;

                    // Selecting the first issuer type raises
                    // TipoEmitenteComboBox_OnSelectionChanged, which sets the CPF or CNPJ field's
                    // visibility before the window appears.
                    tipoEmitenteComboBox.SelectedIndex = 0;
                    // Only cheque statuses with stat_visivel_venda set are offered, and the first
                    // one is preselected.
                    statusChequeComboBox.ItemsSource =
                        new StatusChequeItem(p => p.stat_visivel_venda, "").ListaItens;
                    statusChequeComboBox.SelectedIndex = 0;
                    break;
                case 6:
                    // Only the portfolio panel stays visible here, and its list is loaded whether
                    // or not exigeCarteiraCobranca was passed.
                    bandeiraCartaoStackPanel.Visibility = instituicaoFinanceiraStackPanel.Visibility = dadosChequeStackPanel.Visibility = Visibility.Collapsed;
                    tituloLabel.Content += " da Conta a Receber";
                    carteiraComboBox.ItemsSource = new CarteiraCobrancaItem().ListaItens;
                    break;
            }

            // Three simulated Tab presses move keyboard focus forward when they are processed. The
            // tab order in the markup decides which field ends up focused.
            KeyboardSimulator.KeyPress(Keys.Tab);
            KeyboardSimulator.KeyPress(Keys.Tab);
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        /// <summary>
        /// Escape behaves like Cancel and F9 like Confirm. Both handlers ignore their arguments, so
        /// passing null is harmless.
        /// </summary>
        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closes without setting SelecionadoComSucesso, so it stays false.
        /// </summary>
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Restores only Opacity. The OpacityMask set in the constructor is left as it is.
        /// </summary>
        private void SelecaoDadosParcelaItem_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }


        /// <summary>
        /// Checks run section by section in a fixed order. The first failure shows an orange alert
        /// addressed to the logged-in user, focuses the offending control and returns without
        /// closing. Hidden sections are skipped entirely.
        /// </summary>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            if (bandeiraCartaoStackPanel.Visibility == Visibility.Visible)
            {
                if (bandeiraComboBox.SelectedIndex < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor informe corretamente a Bandeira do Cartão.", CorFundo.LARANJA);
                    bandeiraComboBox.Focus();
                    return;
                }
            }
            if (carteiraCobrancaStackPanel.Visibility == Visibility.Visible)
            {
                if (carteiraComboBox.SelectedIndex < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor informe corretamente a Carteira de Cobrança.", CorFundo.LARANJA);
                    carteiraComboBox.Focus();
                    return;
                }
            }

            if (dadosChequeStackPanel.Visibility == Visibility.Visible)
            {
                if (bancoComboBox.SelectedIndex < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor informe corretamente o Banco.", CorFundo.LARANJA);
                    bancoComboBox.Focus();
                    return;
                }
                if (string.IsNullOrWhiteSpace(agenciaTextBox.Text))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a agência deve ser preenchida.", CorFundo.LARANJA);
                    agenciaTextBox.Focus();
                    return;
                }
                if (string.IsNullOrWhiteSpace(contaCorrenteTextBox.Text))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a conta corrente deve ser preenchida.", CorFundo.LARANJA);
                    contaCorrenteTextBox.Focus();
                    return;
                }
                if (string.IsNullOrWhiteSpace(numeroChequeTextBox.Text))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O número do cheque deve ser preenchido.", CorFundo.LARANJA);
                    numeroChequeTextBox.Focus();
                    return;
                }
                // Only the document field for the current issuer type is visible, so only that one
                // is required.
                if (cnpjTextBox.Visibility == Visibility.Visible && string.IsNullOrWhiteSpace(cnpjTextBox.Text))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O CNPJ deve ser preenchido.", CorFundo.LARANJA);
                    cnpjTextBox.Focus();
                    return;
                }
                if (cpfTextBox.Visibility == Visibility.Visible && string.IsNullOrWhiteSpace(cpfTextBox.Text))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O CPF deve ser preenchido.", CorFundo.LARANJA);
                    cpfTextBox.Focus();
                    return;
                }

                // Punctuation is stripped before validation; for example, "00.000.000/0000-00"
                // becomes a 14-character string. A hidden field was emptied on the issuer type
                // switch, so it is skipped here.
                var cnpj = cnpjTextBox.Text.Replace(".", "").Replace("/", "").Replace("-", "");
                if (!string.IsNullOrWhiteSpace(cnpj))
                {
                    var valida = new ValidaCNPJ();
                    if (valida.Validate(cnpj, CultureInfo.CurrentCulture) != ValidationResult.ValidResult)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", CNPJ inválido.", CorFundo.LARANJA);
                        cnpjTextBox.Focus();
                        return;
                    }
                }

                // The CPF loses its dots and dash before validation, the same way the CNPJ is
                // handled above.
                var cpf = cpfTextBox.Text.Replace(".", "").Replace("-", "");
                if (!string.IsNullOrWhiteSpace(cpf))
                {
                    var valida = new ValidaCPF();
                    if (valida.Validate(cpf, CultureInfo.CurrentCulture) != ValidationResult.ValidResult)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", CPF inválido.", CorFundo.LARANJA);
                        cpfTextBox.Focus();
                        return;
                    }
                }

                // The status check applies only while the status panel is visible inside the
                // cheque section.
                if (statusChequeStackPanel.Visibility == Visibility.Visible)
                {
                    if (statusChequeComboBox.SelectedIndex < 0)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", status de cheque inválido.", CorFundo.LARANJA);
                        statusChequeComboBox.Focus();
                        return;
                    }
                }
            }

            // The flag is set only after every visible section has passed its checks.
            SelecionadoComSucesso = true;
            Close();
        }

        /// <summary>
        /// "F" shows the CPF field and "J" the CNPJ field. The other field is cleared as it is
        /// hidden, so stale digits are not validated on confirm. Any other value leaves the fields
        /// unchanged.
        /// </summary>
        private void TipoEmitenteComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tipoEmitenteComboBox.SelectedValue == null)
                return;
            switch (tipoEmitenteComboBox.SelectedValue.ToString())
            {
                case "F":

                    cnpjTextBox.Text = "";

                    cpfTextBox.Visibility = cpfLabel.Visibility = Visibility.Visible;
                    cnpjTextBox.Visibility = cnpjLabel.Visibility = Visibility.Collapsed;
                    break;
                case "J":

                    cpfTextBox.Text = "";

                    cpfTextBox.Visibility = cpfLabel.Visibility = Visibility.Collapsed;
                    cnpjTextBox.Visibility = cnpjLabel.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Opens the cheque status list as a modal popup over this window. The popup is given
        /// statusChequeComboBox and the StatusChequeItem type as its target for the result.
        /// </summary>
        private void StatusPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tela = new ListaStatusCheque
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = statusChequeComboBox,
                    TipoComboBoxItem = typeof(StatusChequeItem)
                }
            };
            new Popup(tela, GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Opens the collection portfolio list as a modal popup, with carteiraComboBox and
        /// CarteiraCobrancaItem as its target for the result.
        /// </summary>
        private void CarteiraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tela = new ListaCarteiraCobranca
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = carteiraComboBox,
                    TipoComboBoxItem = typeof(CarteiraCobrancaItem)
                }
            };
            new Popup(tela, GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Opens the card brand list as a modal popup, with bandeiraComboBox and
        /// BandeirasCartaoItem as its target for the result.
        /// </summary>
        private void BandeiraCartaoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var tela = new ListaBandeiraCartao
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = bandeiraComboBox,
                    TipoComboBoxItem = typeof(BandeirasCartaoItem)
                }
            };
            new Popup(tela, GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Reapplies the issuer type layout whenever the bank field gets focus. The handler reads
        /// tipoEmitenteComboBox directly, so the null arguments do no harm.
        /// </summary>
        private void bancoComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TipoEmitenteComboBox_OnSelectionChanged(null, null);
        }

        /// <summary>
        /// Opens the financial institution list as a modal popup, with
        /// instituicaoFinanceiraComboBox and InstituicaoFinanceiraItem as its target for the
        /// result.
        /// </summary>
        private void instituicaoFinanceiraPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var tela = new ListaInstituicaoFinanceira
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = instituicaoFinanceiraComboBox,
                    TipoComboBoxItem = typeof(InstituicaoFinanceiraItem)
                }
            };
            new Popup(tela, GetWindow(this)).ShowDialog();
        }
    }
}
