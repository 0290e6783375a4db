/*
 * Lists every registered parameter for one cliente, empresa, ponto de acesso or usuário, adding
 * one ParametroItem row for each. The constructor takes the type letter and owner code from the
 * runtime type of its argument. MontaListaParametros then loads the stored rows or builds empty
 * placeholders. The search box filters the rows by title without regard to accents. Closing the
 * window refreshes button permissions on the Principal owner.
 */
using MouseKeyboardLibrary;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.DefineParametros
{
    public partial class SelecaoParametros
    {
        /// <summary>
        /// Type letter "C", "E", "P" or "U". It is also the prefix of the parameter names that
        /// belong to this type and the value of tipo_parametro.
        /// </summary>
        public string TipoParametro;
        public short CodigoEntidadeParametro;
        public sistema_usuario UsuarioParametros;
        public sistema_empresa EmpresaParametros;
        public sistema_clientepacto ClienteValrazoParametros;
        public sistema_ponto_de_acesso PontoDeAcessoParametros;

        public SelecaoParametros(object pessoaParametros)
        {
            MensagemStatus.ExibeStatus("Carregando os parâmetros...", CorFundo.CINZACLARO);

            InitializeComponent();

            // Matches the full runtime type name. Any other type leaves TipoParametro, the code
            // and the labels unset.
            switch (pessoaParametros.GetType().ToString())
            {
                case "Titanium.sistema_clientepacto":
                    TipoParametro = "C";
                    ClienteValrazoParametros = pessoaParametros as sistema_clientepacto;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros de Cliente Valrazo";
                    nomeEmpresaClienteUsuarioLabel.Content = $"{TrataString.FormataCnpj(ClienteValrazoParametros.nume_cnpj)} {ClienteValrazoParametros.nome_razao_social}";
                    CodigoEntidadeParametro = ClienteValrazoParametros.codi_clientepacto;
                    break;

                case "Titanium.sistema_empresa":
                    TipoParametro = "E";
                    EmpresaParametros = pessoaParametros as sistema_empresa;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros de Empresa";
                    nomeEmpresaClienteUsuarioLabel.Content = $"{TrataString.FormataCnpj(EmpresaParametros.nume_cnpj)} {EmpresaParametros.nome_razao_social}";
                    CodigoEntidadeParametro = EmpresaParametros.codi_empresa;
                    break;

                case "Titanium.sistema_ponto_de_acesso":
                    TipoParametro = "P";
                    PontoDeAcessoParametros = pessoaParametros as sistema_ponto_de_acesso;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros do Ponto de Acesso";
                    nomeEmpresaClienteUsuarioLabel.Content = $"{PontoDeAcessoParametros.nome_ponto_de_acesso}";
                    CodigoEntidadeParametro = PontoDeAcessoParametros.codi_ponto_de_acesso;
                    break;

                case "Titanium.sistema_usuario":
                    TipoParametro = "U";
                    UsuarioParametros = pessoaParametros as sistema_usuario;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros de Usuário";
                    nomeEmpresaClienteUsuarioLabel.Content = $"{UsuarioParametros.nome_usuario}";
                    CodigoEntidadeParametro = UsuarioParametros.codi_usuario;
                    break;
            }

            MontaListaParametros();

            pesquisaParametroTextBox.Focus();
        }

        private void MontaListaParametros()
        {
            using (TitaniumEntidades contextoTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Keeps only names whose prefix is this type's letter, e.g. names starting with
                // "E" for a company.
                foreach (string itemNome in Login.NomeParametrosRegistrados.Where(p => p.StartsWith(TipoParametro)).ToList())
                {
                    // Looks for the row with this name and type whose owner column, chosen by
                    // TipoParametro, equals the entity's code.
                    sistema_ambiente parametro = contextoTitanium.sistema_ambiente.FirstOrDefault(p =>
                        p.nome_parametro == itemNome
                        && p.tipo_parametro == TipoParametro
                        &&
                        (
                            (TipoParametro == "C" && p.codi_clientepacto == CodigoEntidadeParametro)
                            || (TipoParametro == "E" && p.codi_empresa == CodigoEntidadeParametro)
                            || (TipoParametro == "P" && p.codi_ponto_de_acesso == CodigoEntidadeParametro)
                            || (TipoParametro == "U" && p.codi_usuario == CodigoEntidadeParametro)
                        )
                    );

                    // A parameter with no stored row gets an unsaved placeholder with an empty
                    // value. ParametroItem's save then inserts it and sets its owner key.
                    if (parametro == null)
                    {
                        parametro = new sistema_ambiente();
                        parametro.nome_parametro = itemNome;
                        parametro.desc_parametro = "";
                        parametro.tipo_parametro = TipoParametro;
                    }

                    listaParametrosPanel.Children.Add(new ParametroItem(parametro, CodigoEntidadeParametro));
                }
            }
        }

        /// <summary>
        /// Escape closes the window. F10 arrives as Key.System with SystemKey F10 and jumps to the
        /// search box.
        /// </summary>
        private void DefineParametros_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                FecharButton_OnClick(null, null);
            }
            else if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                pesquisaParametroTextBox.Focus();
                e.Handled = true;
            }
        }

        private void PesquisaParametroTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // The search text is trimmed and stripped of accents but not upper-cased. Titles are
            // upper-cased and Contains is case-sensitive, so only upper-case search text matches.
            // An empty search matches every row.
            string textoPesquisa = TrataString.RemoveAcentos(pesquisaParametroTextBox.Text.Trim());

            // Relies on every child being a ParametroItem whose title label holds a TextBlock, as
            // MontaListaParametros and ParametroItem build them.
            foreach (ParametroItem item in listaParametrosPanel.Children)
                item.Visibility = TrataString.RemoveAcentos((item.tituloParametroLabel.Content as TextBlock).Text.ToUpper()).Contains(textoPesquisa) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void FecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Closes whichever window hosts this control; if none hosts it, nothing happens.
            GetWindow(this)?.Close();
        }

        private void SelecaoParametros_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Parameter values may have changed, so button permissions are refreshed on a
            // Principal found as the owner or the owner's owner.
            if (Owner is Principal) (Owner as Principal).AtualizaPermissoesBotoes();
            else if (Owner.Owner is Principal) (Owner.Owner as Principal).AtualizaPermissoesBotoes();
        }

        private void PesquisaParametroTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // The constructor focuses the search box last, so the loading message is cleared once
            // the list has been built.
            MensagemStatus.LimpaMensagemStatus();
        }
    }
}
