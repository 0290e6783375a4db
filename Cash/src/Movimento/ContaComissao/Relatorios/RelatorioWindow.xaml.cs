/*
 * Report window for a vendor or representative's commission account statement. The constructor
 * registers the single report, shows the safra filter only in the "Farm-S" system and preselects
 * the filters from SelecaoFiltroContaComissao. The report button validates those choices and reads
 * the matching commission entries in date order. It turns them into ExtratoContaComissaoItem rows
 * with a running balance and hands the rows, plus two parameters, to Report.
 */
namespace Cash.Movimento.ContaComissao.Relatorios
{
   using System.Collections.Generic;
   using System.Data.Entity;
   using System.Linq;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Input;
   using Titanium;
   using Titanium.Controles;

   public partial class RelatorioWindow : Window
   {
      public List<RelatorioBase> Relatorios { get; set; }

      public RelatorioWindow()
      {
         InitializeComponent();
         safraStackPanel.Visibility = Login.NomeSistema == "Farm-S" ? Visibility.Visible : Visibility.Collapsed;
         Relatorios = new List<RelatorioBase>();
         Relatorios.Add(new RelatorioBase("Extrato de Comissões de Vendedores e Representantes", "Lista o Extrato de Movimentação das Contas de Comissões", new ExtratoContaComissao(), false));

         selecaoRelatorioListBox.ItemsSource = this.Relatorios;
         vendedorRepresanteComboBox.SelectedValue = SelecaoFiltroContaComissao.CodigoVendedorRepresentanteAtual;
         safraComboBox.SelectedValue = SelecaoFiltroContaComissao.CodigoSafraAtual;
      }

      private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // Only index 0 exists, because the constructor adds one report.
         switch (selecaoRelatorioListBox.SelectedIndex)
         {
            case 0:
               naoFiltrosLabel.Visibility = Visibility.Collapsed;
               break;
         }
      }

      public void relatorioButton_Click(object sender, RoutedEventArgs e)
      {
         // The loading image is shown here, and every early return below collapses it again.
         carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;

         //... Controle selecionado para o tipo de relatório...
         RelatorioBase relatorioBase = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
         var classeRelatorio = relatorioBase == null ? null : relatorioBase.ClasseRelatorio;
         if (classeRelatorio == null)
         {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
            return;
         }

         if (safraComboBox.SelectedValue == null)
         {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione a Safra.", CorFundo.VERMELHO);
            safraComboBox.Focus();
            return;
         }

         if (vendedorRepresanteComboBox.SelectedValue == null)
         {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Vendedor/Representante.", CorFundo.VERMELHO);
            vendedorRepresanteComboBox.Focus();
            return;
         }

         relatorioBase.Parametros.Clear();
         List<ExtratoContaComissaoItem> extratoContaComissaoItens = new List<ExtratoContaComissaoItem>();

         decimal totalFinal = 0;
         var codigoSafraSelecionada = (short)0;
         // A value that does not parse leaves the code at zero, which the query treats as all
         // safras. The vendor code on the next line uses short.Parse instead and throws on such a
         // value.
         short.TryParse(safraComboBox.SelectedValue.ToString(), out codigoSafraSelecionada);
         short codigoVendedorRepSelecionado = short.Parse(vendedorRepresanteComboBox.SelectedValue.ToString());
         using (var Contexto = new CashEntidades(Login.ConexaoStringCash))
         {

            // A safra code of zero disables the safra filter. The entry code breaks ties on the
            // same date, so the running balance follows a fixed order.
            var lista = Contexto
               .cash_conta_comissao
               .AsNoTracking()
               .Where(p => (codigoSafraSelecionada == 0 || p.codi_safra == codigoSafraSelecionada)
                           && p.codi_vendedor_representante == codigoVendedorRepSelecionado)
               .OrderBy(p => p.data_movimento)
               .ThenBy(p => p.codi_conta_comissao)
               .ToList();

            // The balance starts at zero, so only the listed entries make up the statement.
            var valorSaldoInicial = (decimal)0;
            var nomeSafra = "";
            if(codigoSafraSelecionada > 0)
                nomeSafra = Contexto.farms_safra.First(p => p.codi_safra == codigoSafraSelecionada).nome_safra;

            // With no entries, one placeholder row dated today with zero balances is added, so a
            // statement still prints.
            if (!lista.Any())
            {
               var item = new ExtratoContaComissaoItem();
               item.dataMovimento = System.DateTime.Today;
               item.codigoSafra = codigoSafraSelecionada;
               item.historicoLancamento = "S E M    M O V I M E N T O";
               item.nomeSafra = nomeSafra;
               item.nomeVendedorRepresentante = vendedorRepresanteComboBox.Text;
               item.valorSaldoInicial = item.valorSaldoFinal = valorSaldoInicial;
               extratoContaComissaoItens.Add(item);
            }

            var saldoAtual = valorSaldoInicial;

            // Example: entries C 100 then D 30 give final balances of 100 and 70. Any
            // tipo_movimento other than "C" counts as a debit.
            foreach (var movimento in lista)
            {
               var item = new ExtratoContaComissaoItem();
               item.valorSaldoInicial = valorSaldoInicial;
               item.codigoSafra = codigoSafraSelecionada;
               item.nomeSafra = nomeSafra;
               item.nomeVendedorRepresentante = vendedorRepresanteComboBox.Text;

               item.codiLancamento = movimento.codi_conta_comissao;
               // Value throws for an entry with no movement date.
               item.dataMovimento = movimento.data_movimento.Value;
               // Example: document "123" with history "X" gives "123 - X", and no document with
               // history "X" gives " - X".
               item.historicoLancamento = string.IsNullOrEmpty(movimento.nume_documento) ? "" : movimento.nume_documento;
               if (!string.IsNullOrEmpty(movimento.hist_movimento))
                  item.historicoLancamento += " - " + movimento.hist_movimento;


               if (movimento.tipo_movimento == "C")
               {
                  item.valorCredito = movimento.valo_movimento;
                  saldoAtual += movimento.valo_movimento;
               }
               else
               {
                  item.valorDebito = movimento.valo_movimento;
                  saldoAtual -= movimento.valo_movimento;
               }

               item.valorSaldoFinal = saldoAtual;
               extratoContaComissaoItens.Add(item);
            }

            // This runs once after the loop, so the total equals the last running balance.
            totalFinal += saldoAtual;
         }

         if (!extratoContaComissaoItens.Any())
         {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.VERMELHO);
            return;
         }

         classeRelatorio.SetDataSource(extratoContaComissaoItens);


         relatorioBase.FonteDeDadosLocal = true;
         // Despite its name, this parameter carries the vendor name, followed by " - Safra :" and
         // the safra text when a safra is chosen.
         relatorioBase.DefineParametro("periodoRelatorio", vendedorRepresanteComboBox.Text + (codigoSafraSelecionada > 0 ? " - Safra :" + safraComboBox.Text : ""));
         relatorioBase.DefineParametro("totalSaldoFinal", totalFinal);

         new Report(relatorioBase, true);
         carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
      }

      private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
      {
         if (e.Key == Key.Escape)
         {
            // Escape hides the window instead of closing it, so the same instance can be shown
            // again. The exit button closes it.
            this.Hide();
            e.Handled = true;
         }

         if (e.Key == Key.F9)
         {
            relatorioButton_Click(null, null);
            e.Handled = true;
         }

      }

      private void sairButton_Click(object sender, RoutedEventArgs e)
      {
         this.Close();
      }

      private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
      {
         if (e.Key == Key.Return)
         {
            e.Handled = true;
            // Enter on the list sends a simulated Tab so focus moves to the next control.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
         }
      }
   }
}
