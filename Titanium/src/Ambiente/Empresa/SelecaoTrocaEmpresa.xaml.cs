/*
 * Window for switching the active company. It lists every company except the current one, marking
 * inactive ones, or shows a single placeholder when no other company exists. Choosing an item
 * makes the matching tracked company the registered one and runs
 * GerenciadorAtualizacao.ChecarArquivosComuns. On "Ok" it raises SelecaoSucesso and closes. Escape
 * closes without any change, and the panel dims while the window is inactive.
 */
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Keys = System.Windows.Forms.Keys;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;

namespace Titanium.Ambiente.Empresa
{
    /// <summary>
    /// Janela de seleção da empresa/filial;
    /// </summary>
    public partial class SelecaoTrocaEmpresa : Window
    {
        /// <summary>
        /// Evento disparado quando a janela fecha com sucesso;
        /// </summary>
        public System.EventHandler SelecaoSucesso;

        /// <summary>
        /// Código da empresa selecionada
        /// </summary>
        public short CodigoEmpresa;

        public SelecaoTrocaEmpresa(short? codigoEmpresaAtual)
        {
            InitializeComponent();

            // AsNoTracking suits these display-only rows. The company that becomes active is
            // fetched again, with tracking, in ExecutaAcao.
            var EmpresasDisponiveis = Login.ContextoTitanium.sistema_empresa.AsNoTracking().Where(p => p.codi_empresa != codigoEmpresaAtual).ToList();

            foreach (var Empresa in EmpresasDisponiveis)
            {
                // Example: an inactive company with fantasy name Loja and code 3 gives Nome "Loja
                // (INATIVA)" and CodigoEmpresa "3-".
                empresasListBox.Items.Add(new SelecaoEmpresaItem() { Empresa = Empresa, Nome = Empresa.nome_fantasia + (Empresa.stat_ativa?"":" (INATIVA)"), CodigoEmpresa = Empresa.codi_empresa + "-", Dados = "Razão Social: " + Empresa.nome_razao_social + " - CNPJ: " + Titanium.Utilitarios.TrataString.FormataCnpj(Empresa.nume_cnpj, false) });
            }
            if (empresasListBox.Items.Count == 0)
            {
                // The placeholder has Empresa null, so choosing it just closes the window.
                empresasListBox.Items.Add(new SelecaoEmpresaItem() { Empresa = null, CodigoEmpresa = "", Nome = "NÃO EXISTEM OUTRAS EMPRESAS/FILIAIS CADASTRADAS", Dados = Login.EmpresaRegistrada.nome_razao_social + " é a única empresa cadastrada." });
            }
            empresasListBox.SelectedIndex = 0;

            // Two Tab presses move focus away from the first control.
            KeyboardSimulator.KeyPress(Keys.Tab);
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        private void fecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExecutaAcao();
        }

        private void ExecutaAcao()
        {
            if (empresasListBox.SelectedItem == null) return;
            var itemSelecionado = empresasListBox.SelectedItem as SelecaoEmpresaItem;

            if (itemSelecionado != null)
            {
                if (itemSelecionado.Empresa != null)
                {
                    var EmpresaAnterior = Login.EmpresaRegistrada;
                    // If the code is no longer found, the current company stays registered.
                    Login.EmpresaRegistrada = Login.ContextoTitanium.sistema_empresa.FirstOrDefault(p => p.codi_empresa == itemSelecionado.Empresa.codi_empresa) ?? Login.EmpresaRegistrada;

                    var Critica = GerenciadorAtualizacao.ChecarArquivosComuns();
                    // Any text other than "Ok" is an error message; the window stays open,
                    // SelecaoSucesso is not raised and the previous company is made active again.
                    if (Critica != "Ok")
                    {
                        Login.EmpresaRegistrada = EmpresaAnterior;
                        MensagemAlerta.Exibe(Critica, CorFundo.VERMELHO);
                        return;
                    }

                   SelecaoSucesso.Invoke(null, null);
                   
                }
                // Reached after a successful switch, or when the placeholder is chosen.
                Close();
            }
        }

        private void SelecaoEmpresa_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if (e.Key == Key.Return)
            {
                e.Handled = true;
                ExecutaAcao();
            }
        }

        private void SelecaoEmpresa_OnDeactivated(object sender, System.EventArgs e)
        {
            // The panel drops to half opacity while another window has focus, and is restored on
            // activation.
            painelGeral.Opacity = 0.5;
        }

        private void SelecaoEmpresa_OnActivated(object sender, System.EventArgs e)
        {
            painelGeral.Opacity = 1;
        }
    }

    /// <summary>
    /// One row of the selection list. Empresa is null only for the placeholder row.
    /// </summary>
    public class SelecaoEmpresaItem
    {
        public sistema_empresa Empresa { get; set; }
        public string CaminhoImagem { get; set; }
        public string CodigoEmpresa { get; set; }
        public string Nome { get; set; }
        public string Dados { get; set; }
    }
}
