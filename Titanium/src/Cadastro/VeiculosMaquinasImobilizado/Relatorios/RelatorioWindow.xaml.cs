/*
 * Runs a listing report of vehicles, machines and fixed assets. The constructor registers the
 * single report and fills the category combo with the categories used by registered assets, sorted
 * by name with an all-categories entry first. It then moves focus with a simulated Tab. The report
 * button, or F9, checks the selections and reads the assets from the database. It filters them by
 * category, status checkboxes and harvester flag, maps each into a VeiculoMaquinaImobilizadoItem
 * row, passes the rows to the report as a local data source, sets its parameters and hands it to
 * Report. Escape and the exit button hide the window rather than closing it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using Key = System.Windows.Input.Key;
using MessageBox = System.Windows.MessageBox;
using Window = System.Windows.Window;

namespace Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios
{
    /// <summary>
    /// Interação lógica para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        /// <summary>
        /// Reports offered in the list box; the click handler reads the selected entry's
        /// ClasseRelatorio and its parameter set from here.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }
        public RelatorioWindow()
        {
            InitializeComponent();

            Relatorios = new List<RelatorioBase>();

            // Only one report is registered, so selecting index 0 below always picks it.
            Relatorios.Add(new RelatorioBase("Lista de Veículos, Máquinas e Imobilizado", "Lista os veículos, máquinas e imobilizado, por ordem alfabética.", new VeiculosMaquinasImoveisSintetico(), false));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;

            List<ItemCaixaCombinacao> categorias = new List<ItemCaixaCombinacao>();

            using (var dados = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Distinct keeps each category code used by at least one asset to a single combo
                // entry; categories with no asset never appear.
                foreach (var itemCategoria in dados.geral_veiculo_maquina.Select(p => p.codi_categoria_imobilizado).Distinct().ToList())
                {
                    var categoriaImobilizado =
                        dados.geral_categoria_imobilizado.FirstOrDefault(p => p.codi_categoria_imobilizado == itemCategoria);

                    // Codes with no matching category row are skipped rather than shown with a
                    // blank name.
                    if (categoriaImobilizado == null) continue;
                    string nomeItem = categoriaImobilizado.nome_categoria_imobilizado;

                    // A null category code is stored as key 0 through GetValueOrDefault.
                    categorias.Add(new ItemCaixaCombinacao() { chaveNumerica = itemCategoria.GetValueOrDefault(), texto = nomeItem });
                }
            }

            //Ordena por nome
            categorias = new List<ItemCaixaCombinacao>(from s in categorias orderby s.texto select s);
            //Adiciona Todos
            categorias.Insert(0, new ItemCaixaCombinacao(null, 0, "TODAS"));

            // The all-categories entry inserted at index 0 is selected by default; the click
            // handler parses the selected value as an int and treats 0 as no category filter.
            categoriaImobilizadoComboBox.ItemsSource = categorias;
            categoriaImobilizadoComboBox.SelectedIndex = 0;

            // Simulated Tab key-down sent during construction; the Loaded handler sends another
            // one.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Also called from the F9 key handler with null sender and arguments, which this method
        /// never reads.
        /// </summary>
        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null when the entry is deselected; that case shows the warning below.
            var relatorioItem = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            var report = relatorioItem != null ? relatorioItem.ClasseRelatorio : null;
            if (report == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }
            // Guards the ToString and int.Parse below against a null selection.
            if (categoriaImobilizadoComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione a Categoria do Imobilizado corretamente.", CorFundo.CINZA);
                categoriaImobilizadoComboBox.Focus();
                return;
            }

            int codigoCategoriaSelecionada = int.Parse(categoriaImobilizadoComboBox.SelectedValue.ToString());

            List<VeiculoMaquinaImobilizadoItem> listaVeiculoMaquinaImobilizado = new List<VeiculoMaquinaImobilizadoItem>();

            using (var dados = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {

                // The category filter runs in the query: code 0 keeps every asset, and any other
                // code keeps only that category. ToList loads the rows before the in-memory checks
                // below.
                foreach (
                    var itemVeiculoMaquinaImobilizado in dados.geral_veiculo_maquina.Where(p => codigoCategoriaSelecionada == 0 ||p.codi_categoria_imobilizado == codigoCategoriaSelecionada).ToList())
                {
                    // When all four status boxes are checked, a row whose status is none of D, O,
                    // M or B is dropped. With any box unchecked, such a row passes all four checks
                    // that follow.
                    if (TrataBooleano.EhVerdadeiro(statusDisponivelCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "D" &&
                        TrataBooleano.EhVerdadeiro(statusOcupadoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "O" &&
                        TrataBooleano.EhVerdadeiro(statusManutencaoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "M" &&
                        TrataBooleano.EhVerdadeiro(statusBaixadoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina != "B")
                        continue;

                    // Each unchecked status box drops rows with that status code. For example,
                    // with only Baixado unchecked, a row with status B is skipped while D, O and M
                    // rows remain.
                    if (!TrataBooleano.EhVerdadeiro(statusDisponivelCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "D")
                        continue;
                    if (!TrataBooleano.EhVerdadeiro(statusOcupadoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "O")
                        continue;
                    if (!TrataBooleano.EhVerdadeiro(statusManutencaoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "M")
                        continue;
                    if (!TrataBooleano.EhVerdadeiro(statusBaixadoCheckBox.IsChecked) && itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "B")
                        continue;

                    // Keeps a row only when its harvester flag matches the checkbox: checked keeps
                    // only harvesters, and unchecked keeps only non-harvesters.
                    if ((!TrataBooleano.EhVerdadeiro(somenteColheitadeiraCheckBox.IsChecked) && TrataBooleano.EhVerdadeiro(itemVeiculoMaquinaImobilizado.stat_maquina_colheitadeira)) || (TrataBooleano.EhVerdadeiro(somenteColheitadeiraCheckBox.IsChecked) && !TrataBooleano.EhVerdadeiro(itemVeiculoMaquinaImobilizado.stat_maquina_colheitadeira))) continue;

                    // The value field becomes 0 when the acquisition value is null.
                    var auxVeiculoMaquinaImobilizado = new VeiculoMaquinaImobilizadoItem()
                    {
                        nomeVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.desc_veiculo_maquina,
                        placaVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.plac_veiculo,
                        modeloVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.mode_veiculo_maquina,
                        anoVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.afab_veiculo_maquina,
                        codigoPatrimonio = itemVeiculoMaquinaImobilizado.codi_patrimonio,
                        valorVeiculoMaquinaImobilizado = itemVeiculoMaquinaImobilizado.valo_aquisicao.GetValueOrDefault()
                    };

                    // Status codes map to display text; any other code leaves the status text
                    // null.
                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "D")
                        auxVeiculoMaquinaImobilizado.statusVeiculoMaquinaImobilizado = "DISPONIVEL";
                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "O")
                        auxVeiculoMaquinaImobilizado.statusVeiculoMaquinaImobilizado = "OCUPADO";
                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "M")
                        auxVeiculoMaquinaImobilizado.statusVeiculoMaquinaImobilizado = "MANUTENÇÃO";
                    if (itemVeiculoMaquinaImobilizado.stat_veiculo_maquina == "B")
                        auxVeiculoMaquinaImobilizado.statusVeiculoMaquinaImobilizado = "BAIXADO";

                    // One category lookup per row while the context is still open; a missing
                    // category is shown as four question marks.
                    var categoriaImobilizado =
                        dados.geral_categoria_imobilizado.FirstOrDefault(p => p.codi_categoria_imobilizado == itemVeiculoMaquinaImobilizado.codi_categoria_imobilizado);
                    auxVeiculoMaquinaImobilizado.categoriaImobilizado = categoriaImobilizado == null
                        ? "????"
                        : categoriaImobilizado.nome_categoria_imobilizado;

                    listaVeiculoMaquinaImobilizado.Add(auxVeiculoMaquinaImobilizado);
                }
            }

            // An empty result shows an alert and opens no report.
            if (!listaVeiculoMaquinaImobilizado.Any())
            {
                MensagemAlerta.Exibe("Sem lançamentos para imprimir !", CorFundo.CINZA);
                return;
            }

            // The filtered rows become the report's data source, and FonteDeDadosLocal marks the
            // entry as fed from local data.
            report.SetDataSource(listaVeiculoMaquinaImobilizado);
            relatorioItem.FonteDeDadosLocal = true;


            // The same RelatorioBase entry is reused on every click, so earlier parameter values
            // are cleared before they are defined again.
            relatorioItem.Parametros.Clear();
            string tituloFiltroRelatorio = "Categoria do Imobilizado:" + categoriaImobilizadoComboBox.Text + " - " + (TrataBooleano.EhVerdadeiro(somenteColheitadeiraCheckBox.IsChecked)?"Somente Colheitadeiras - ": "");
            // The status text starts with its prefix and appends each checked status, adding ", "
            // only once the text holds more than the prefix. Ocupado and Baixado checked gives
            // "Status :OCUPADO, BAIXADO"; adding Disponível gives "Status :DISPONÍVEL , OCUPADO,
            // BAIXADO".
            string statusSelecionadosRelatorio = "Status :" + (TrataBooleano.EhVerdadeiro(statusDisponivelCheckBox.IsChecked) ? "DISPONÍVEL " : "") ;

            if (TrataBooleano.EhVerdadeiro(statusOcupadoCheckBox.IsChecked))
            {
                if (statusSelecionadosRelatorio!="Status :")
                    statusSelecionadosRelatorio += ", ";
                statusSelecionadosRelatorio += "OCUPADO";
            }

            if (TrataBooleano.EhVerdadeiro(statusManutencaoCheckBox.IsChecked))
            {
                if (statusSelecionadosRelatorio != "Status :")
                    statusSelecionadosRelatorio += ", ";
                statusSelecionadosRelatorio += "MANUTENÇÃO";
            }

            if (TrataBooleano.EhVerdadeiro(statusBaixadoCheckBox.IsChecked))
            {
                if (statusSelecionadosRelatorio != "Status :")
                    statusSelecionadosRelatorio += ", ";
                statusSelecionadosRelatorio += "BAIXADO";
            }

            // The title joins the category combo text, the optional harvester note and the status
            // text.
            relatorioItem.DefineParametro("tituloFiltroRelatorio", tituloFiltroRelatorio + " "+ statusSelecionadosRelatorio);
            relatorioItem.DefineParametro("mostrarValorAquisicao", TrataBooleano.EhVerdadeiro(mostrarValorAquisicaoCheckBox.IsChecked));

            // Each filter flag is also passed on its own, alongside the combined title.
            relatorioItem.DefineParametro("statusDisponivel", TrataBooleano.EhVerdadeiro(statusDisponivelCheckBox.IsChecked));
            relatorioItem.DefineParametro("statusOcupado", TrataBooleano.EhVerdadeiro(statusOcupadoCheckBox.IsChecked));
            relatorioItem.DefineParametro("statusManutencao", TrataBooleano.EhVerdadeiro(statusManutencaoCheckBox.IsChecked));
            relatorioItem.DefineParametro("statusBaixado", TrataBooleano.EhVerdadeiro(statusBaixadoCheckBox.IsChecked));
            relatorioItem.DefineParametro("somenteColheitadeira", TrataBooleano.EhVerdadeiro(somenteColheitadeiraCheckBox.IsChecked));

            // Report receives the configured entry; the created instance is not kept.
            new Report(relatorioItem, true);

        }


        /// <summary>
        /// Escape hides the window and F9 runs the report; both mark the key handled so it is not
        /// routed further.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Hide();
                return;
            }

            if (e.Key != Key.F9) return;

            e.Handled = true;
            relatorioButton_OnClick(null, null);
        }

        /// <summary>
        /// Hides rather than closes, as Escape does.
        /// </summary>
        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            //Passa foco pra lista
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        /// Enter in the report list becomes a simulated Tab, so the list does not handle it and
        /// focus moves on.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return) return;
            e.Handled = true;
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }
    }

    /// <summary>
    /// Flat row type given to the report as its data source, one instance per asset that passes the
    /// filters.
    /// </summary>
    public class VeiculoMaquinaImobilizadoItem
    {
        public string nomeVeiculoMaquinaImobilizado { get; set; }
        public string placaVeiculoMaquinaImobilizado { get; set; }
        public string modeloVeiculoMaquinaImobilizado { get; set; }
        public string anoVeiculoMaquinaImobilizado { get; set; }
        public string categoriaImobilizado { get; set; }
        public string statusVeiculoMaquinaImobilizado { get; set; }
        public string codigoPatrimonio { get; set; }
        public decimal valorVeiculoMaquinaImobilizado { get; set; }
    }

}
