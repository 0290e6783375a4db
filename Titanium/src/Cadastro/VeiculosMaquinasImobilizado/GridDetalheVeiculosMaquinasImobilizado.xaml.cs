/*
 * Supplies the field grid that the vehicle, machine and fixed-asset detail screen hosts, and
 * answers the IDetalheGrid hooks that the detail base calls around new records, saving and
 * cancelling. It works on the View it copies from DetalheVeiculosMaquinasImobilizado.View when it
 * is constructed, so that static must already be set, and every handler reads the record through
 * View.CurrentItem. The chosen category decides which of the fuel, marker, RENAVAM and operator
 * fields are enabled. AntesDeGravar then resets the values of disabled fields before saving. The
 * operator choices are narrowed to people whose activity period overlaps the record's
 * acquisition-to-write-off dates.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.VeiculosMaquinasImoveis;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VeiculosMaquinasImobilizado
{
    /// <summary>
    /// Interaction logic for GridDetalheVeiculosMaquinasImobilizado.xaml
    /// </summary>
    public partial class GridDetalheVeiculosMaquinasImobilizado : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Context passed in by the detail screen, used here only for the category lookups and the
        /// category search popup.
        /// </summary>
        private TitaniumEntidades Contexto;
        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_VeiculosMaquinasTL; }}

        /// <summary>
        /// Starts empty in the constructor.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo => nomeTextBox;
        /// <summary>
        /// This field copies DetalheVeiculosMaquinasImobilizado.View when this grid is constructed.
        /// Each instance of this grid keeps its own copy.
        /// </summary>
        private BindingListCollectionView View;
        /// <summary>
        /// Exposes this grid's own copy of the view, not the static field, so reassigning the
        /// static later does not affect this instance.
        /// </summary>
        public BindingListCollectionView ViewAtual => View;

        public Panel ContainerCampos => camposGrid;
        public GridDetalheVeiculosMaquinasImobilizado(TitaniumEntidades contexto)
        {
            InitializeComponent();
            Contexto = contexto;
            DataContext = contexto.geral_veiculo_maquina;
            ErrosValidacao = new List<string>();
            View = DetalheVeiculosMaquinasImobilizado.View;
        }

        /// <summary>
        /// The actions run in order because the harvester panel test on the last lines reads
        /// tipoCombustivelComboBox.IsEnabled after the category handler has set it.
        /// </summary>
        private void GridDetalheVeiculosMaquinasImobilizado_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Only categories whose code is greater than zero are offered.
            categoriaImobilizadoComboBox.ItemsSource = new CategoriaImobilizadoItem(p => p.codi_categoria_imobilizado > 0).ListaItens;
            // Applies the current record's category to the field enables; the handler ignores its
            // arguments, so nulls are passed.
            CategoriaImobilizadoComboBox_OnSourceUpdated(null, null);
            // The harvester panel is shown only when the system name, with hyphens removed and
            // uppercased, equals FARMS and the current category uses fuel; in every other case it
            // is collapsed.
            if (Login.NomeSistema.Replace("-", "").ToUpper() != "FARMS" || !tipoCombustivelComboBox.IsEnabled)
                colheideiraStackPanel.Visibility = Visibility.Collapsed;
            else colheideiraStackPanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// AddNew creates the record and makes it the view's current item, so the defaults below
        /// land on the record the bindings show.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var item = (geral_veiculo_maquina)View.AddNew();
            item.stat_veiculo_maquina = "D";
            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            item.tipo_marcador = "N";
            item.tipo_combustivel = "N";
            item.codi_motorista_operador = 0;
            // Rebuilds the operator list for the new record's still-unset dates, which takes the
            // filter branch for records with no write-off date.
            dataAquisicaoBaixa_SourceUpdate(null,null);
        }

        /// <summary>
        /// Returning false stops the save. The steps also normalise the record so its status and
        /// optional fields agree with the form.
        /// </summary>
        public bool AntesDeGravar()
        {
            var item = View.CurrentItem as geral_veiculo_maquina;
            // A record marked "B" must carry a write-off date; a null or minimum date counts as
            // missing, so the user is warned and sent to that field.
            if (item.stat_veiculo_maquina == "B" && GerenciadorObjetos.EstaNullOuMinValue(item.data_baixa))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe a data da BAIXA",CorFundo.LARANJA);
                dataBaixaTextBox.Focus();
                return false;
            }

            // The reverse case is corrected silently: any filled write-off date forces status "B".
            if (item.stat_veiculo_maquina != "B" && !GerenciadorObjetos.EstaNullOuMinValue(item.data_baixa))
                item.stat_veiculo_maquina = "B";

            // Fields disabled by the category are reset to their blank values, "N", an empty
            // string or 0, so values typed before a category change are not stored.
            item.tipo_combustivel = tipoCombustivelComboBox.IsEnabled ? item.tipo_combustivel : "N";
            item.tipo_marcador = tipoMarcadorComboBox.IsEnabled ? item.tipo_marcador : "N";
            item.nume_renavam = renavamTextBox.IsEnabled ? item.nume_renavam : "";
            item.codi_motorista_operador = motoristaOperadorStackPanel.IsEnabled ? item.codi_motorista_operador : 0;
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {

        }

        /// <summary>
        /// Opens the operator list as a modal popup that writes the chosen entry back into
        /// motoristaOperadorComboBox. The dates are read once, when the button is clicked.
        /// </summary>
        private void motoristaOperadorPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var dataAquisicao = (View.CurrentItem as geral_veiculo_maquina).data_aquisicao;
            var dataBaixa = (View.CurrentItem as geral_veiculo_maquina).data_baixa;
            var listaMotorista = new Cadastro.MotoristaOperador.ListaMotoristaOperador();
            listaMotorista.ListaBaseTela.AbertaComoPopup = true;
            listaMotorista.ListaBaseTela.ComboBoxRetornoPesquisa = motoristaOperadorComboBox;
            listaMotorista.ListaBaseTela.TipoComboBoxItem = typeof(MotoristaPilotoOperadorItem);
            // Same rule as the combo list in dataAquisicaoBaixa_SourceUpdate, applied to the popup
            // rows. With a write-off date, an operator qualifies if they started on or before that
            // date and either have no end date or ended on or after the acquisition date. Without
            // a write-off date only the end-date test applies. For example, an operator who ended
            // before the acquisition is rejected in both cases.
            listaMotorista.ListaBaseTela.FiltroComboBoxItem = p =>
            {
                if (!GerenciadorObjetos.EstaNullOuMinValue(dataBaixa) &&
                    (p as geral_motorista_operador).data_inicio_atividade <= dataBaixa &&
                    (GerenciadorObjetos.EstaNullOuMinValue((p as geral_motorista_operador).data_final_atividade) ||
                     (p as geral_motorista_operador).data_final_atividade >= dataAquisicao))
                    return true;

                if (GerenciadorObjetos.EstaNullOuMinValue(dataBaixa) &&
                    (GerenciadorObjetos.EstaNullOuMinValue((p as geral_motorista_operador).data_final_atividade) ||
                     (p as geral_motorista_operador).data_final_atividade >= dataAquisicao))
                    return true;

                return false;
            };
            Popup popup = new Popup(listaMotorista, Window.GetWindow(this));
            popup.ShowDialog();
        }
        /// <summary>
        /// Rebuilds the operator combo's items from the current record's dates each time this runs,
        /// so changing either date changes which operators can be picked.
        /// </summary>
        private void dataAquisicaoBaixa_SourceUpdate(object sender, DataTransferEventArgs e)
        {
            var dataAquisicao = (View.CurrentItem as geral_veiculo_maquina).data_aquisicao;
            var dataBaixa = (View.CurrentItem as geral_veiculo_maquina).data_baixa;
            motoristaOperadorComboBox.ItemsSource = new MotoristaPilotoOperadorItem(p =>
                    {
                        if (!GerenciadorObjetos.EstaNullOuMinValue(dataBaixa) &&
                            p.data_inicio_atividade <= dataBaixa &&
                            (GerenciadorObjetos.EstaNullOuMinValue(p.data_final_atividade) ||
                             p.data_final_atividade >= dataAquisicao))
                            return true;

                        if (GerenciadorObjetos.EstaNullOuMinValue(dataBaixa) &&
                            (GerenciadorObjetos.EstaNullOuMinValue(p.data_final_atividade) ||
                             p.data_final_atividade >= dataAquisicao))
                            return true;

                        return false;
                    }).ListaItens;
        }

        /// <summary>
        /// Opens the category list as a modal popup that returns the choice into
        /// categoriaImobilizadoComboBox.
        /// </summary>
        private void categoriaImobilizadoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var listaCategorias = new ListaCategoriaImobilizado(Contexto);
            listaCategorias.ListaBaseTela.AbertaComoPopup = true;
            listaCategorias.ListaBaseTela.ComboBoxRetornoPesquisa = categoriaImobilizadoComboBox;
            listaCategorias.ListaBaseTela.TipoComboBoxItem = typeof(CategoriaImobilizadoItem);
            Popup popup = new Popup(listaCategorias, Window.GetWindow(this));
            popup.ShowDialog();
            
        }

        private void CategoriaImobilizadoComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Guards the call made from the Loaded handler, which can run before the view has a
            // current record.
            if (View == null || View.CurrentItem == null) return;
            var itemAtual = View.CurrentItem as geral_veiculo_maquina;
            // Looks the category up by code. If none matches, for example on a new record whose
            // category code matches none, the current enable states are left unchanged.
            var categoriaImob = Contexto.geral_categoria_imobilizado.FirstOrDefault(p => p.codi_categoria_imobilizado == itemAtual.codi_categoria_imobilizado);
            if (categoriaImob != null)
            {
                tipoCombustivelComboBox.IsEnabled = categoriaImob.stat_utiliza_combustivel;
                tipoMarcadorComboBox.IsEnabled = categoriaImob.stat_utiliza_horimetro_hodometro;
                renavamTextBox.IsEnabled = categoriaImob.stat_utiliza_renavam;
                motoristaOperadorStackPanel.IsEnabled = categoriaImob.stat_utiliza_operador;
            }
        }
    }
}
