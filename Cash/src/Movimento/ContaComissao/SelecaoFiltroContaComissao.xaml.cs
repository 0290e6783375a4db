/*
 * Runs a WPF window where the user picks a Vendedor/Representante and, in Farm-S, a Safra, then
 * exposes the choice as a predicate over cash_conta_comissao rows. The two codes live in static
 * fields, so every instance of the window and every reopening sees the last values chosen. On the
 * first activation after each showing, the window preselects a Vendedor/Representante from recent
 * rows and loads the saved Safra parameter. Confirming validates, raises SelecaoSucesso and hides;
 * cancelling only hides, and callers read SelecionadoComSucesso to tell the two apart.
 */
using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

using Titanium;
using Titanium.Utilitarios;
using Titanium.Controles;
using KeyboardSimulator = MouseKeyboardLibrary.KeyboardSimulator;
using Keys = System.Windows.Forms.Keys;

namespace Cash.Movimento.ContaComissao
{
    public partial class SelecaoFiltroContaComissao : INotifyPropertyChanged, IPesquisaComposta
    {
        private readonly CashEntidades Contexto;

        /// <summary>
        /// Reset to false whenever the window becomes hidden, so the Activated handler's setup runs
        /// once per showing.
        /// </summary>
        private bool ativacaoInicialProcessada;

        /// <summary>
        /// Static, so the chosen codes survive hiding and are shared by all instances of this
        /// window.
        /// </summary>
        public static short CodigoVendedorRepresentanteAtual;

        public static short CodigoSafraAtual;
        
        public short CodigoVendedorRepresentante
        {
            get { return CodigoVendedorRepresentanteAtual; }
            set
            {
                CodigoVendedorRepresentanteAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoVendedorRepresentante"));
            }
        }

        public short CodigoSafra
        {
            get { return CodigoSafraAtual; }
            set
            {
                CodigoSafraAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoSafra"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A CodigoSafra of 0 matches any Safra, while the Vendedor/Representante must match
        /// exactly: with CodigoSafra 0 and code 5, every row of Vendedor/Representante 5 passes.
        /// The predicate reads the static codes each time it is called, not when Filtro is read.
        /// </summary>
        public Func<Object, Boolean> Filtro
        {
            get
            {
                return p => (CodigoSafra == 0 || ((cash_conta_comissao)p).codi_safra == CodigoSafra)
                            && ((cash_conta_comissao)p).codi_vendedor_representante == CodigoVendedorRepresentante;
            }
        }

        public bool SelecionadoComSucesso { get; private set; } 

        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroContaComissao(CashEntidades contexto)
        {
            // Clears any application-wide cursor override so the normal cursor shows over this
            // window.
            Mouse.OverrideCursor = null;
            Contexto = contexto;
            InitializeComponent();
            DataContext = this;
            // The Safra panel is visible only in Farm-S, matching the Safra check in
            // confirmarButton_Click.
            safraStackPanel.Visibility = Login.NomeSistema == "Farm-S" ? Visibility.Visible : Visibility.Collapsed;
            vendedorRepresanteComboBox.ItemsSource = new VendedoresRepresentantesItem(p => p.codi_vendedor_representante > 0, null).ListaItens;

            IsVisibleChanged += (sender, args) =>
            {
                if (!IsVisible) ativacaoInicialProcessada = false;
            };

            // Activated fires every time the window becomes active, not only the first time, so
            // this block is limited to the first activation after each showing.
            Activated += (sender, args) =>
            {
                if (ativacaoInicialProcessada) return;
                ativacaoInicialProcessada = true;

                // Se só houver um VendedorRepresentante, selecionar ele.
                if (vendedorRepresanteComboBox.Items.Count == 1)
                    KeyboardSimulator.KeyPress(Keys.Return);

                // Caso contrário, selecionar o vendedor/representante que aparece mais nas preações anteriores.
                else if (vendedorRepresanteComboBox.Items.Count > 1)
                {

                    // The Any check keeps First from throwing on an empty table; with no rows,
                    // nothing is preselected.
                    if (Contexto.cash_conta_comissao.Any())
                    {
                        // Takes the 30 rows with the highest codi_conta_comissao and picks the
                        // code that appears most often: if 18 of them belong to code 3 and 12 to
                        // code 7, code 3 is selected.
                        short? codiVendedorRepresentante = Contexto.cash_conta_comissao.OrderByDescending(p => p.codi_conta_comissao).Take(30).
                            GroupBy(p => p.codi_vendedor_representante).OrderByDescending(p => p.Count()).First().Key;
                        vendedorRepresanteComboBox.SelectedValue = codiVendedorRepresentante;
                    }
                }

                // Loaded only while no Safra is set; since the code is static, a Safra chosen
                // earlier is kept across showings.
                if (CodigoSafra == 0)
                {
                    short codigoSafraSalvo;
                    // If the stored value does not parse as a short, TryParse yields 0 and the
                    // Safra stays unset.
                    short.TryParse(GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.CDSAF), out codigoSafraSalvo);

                    CodigoSafra = codigoSafraSalvo;
                }

                // Dar foco na ComboBox
                vendedorRepresanteComboBox.Focus();
                
            };
        }
        
        /// <summary>
        /// Checks the Vendedor/Representante before the Safra, so only the first problem is
        /// reported and focused.
        /// </summary>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // Se nenhum vendedor/representante foi selecionado corretamente:
            if (vendedorRepresanteComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Vendedor/Representante não foi selecionado corretamente.");

                vendedorRepresanteComboBox.Focus();
            }

            // Se nenhuma safra foi selecionada no Farm-S:
            else if (CodigoSafra == 0 && Login.NomeSistema == "Farm-S")
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Safra não foi selecionada corretamente.");

                // Dar foco na ComboBox da Safra
                safraComboBox.Focus();
            }

            // Caso tudo esteja certo...
            else
            {
                // SelecionadoComSucesso is set before SelecaoSucesso fires so handlers can read
                // it; Hide instead of Close keeps the instance reusable and makes IsVisibleChanged
                // reset the activation flag.
                SelecionadoComSucesso = true;
                SelecaoSucesso(null, null);
                Hide();
            }
        }

        /// <summary>
        /// Handled in the preview phase so Escape and F9 act whichever control in the window has
        /// focus.
        /// </summary>
        private void SelecaoFiltroContaComissao_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }

            // F9
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling hides without raising SelecaoSucesso, so callers only see
            // SelecionadoComSucesso as false.
            SelecionadoComSucesso = false;
            Hide();
        }

        private void SelecaoFiltroContaComissao_OnClosing(object sender, CancelEventArgs e)
        {
            // Runs on Close but not on Hide, so the owner is set back to full opacity only when
            // the window is actually closed.
            if (Owner != null) Owner.Opacity = 1;
        }
    }
}
