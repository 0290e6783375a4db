/*
 * Detail grid for one freight letter, driven by DetalheBase through the IDetalheGrid hooks. New
 * letters are added through the shared collection view, and the date is checked before saving. The
 * print button is off during an insert or edit and back on after a save or cancel. When the grid
 * loads it fills the client list, copies the chosen carrier's plates onto the current letter and
 * works out the net value. Printing looks the current letter up again by its code and passes a
 * one-item list to the EspelhoCartaFrete report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CrystalDecisions.CrystalReports.Engine;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Cadastro.Transportadores;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Movimento.CartaFrete.Relatorios;

namespace Titanium.Movimento.CartaFrete
{
    public partial class GridDetalheCartaFrete : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela => Permissoes.Titanium_Movimento_CartaFreteTL;
        public List<string> ErrosValidacao { get; set; }
        public static int OrdemCor;
        /// <summary>
        /// Held per instance; it is copied from DetalheCartaFrete.View in the constructor, so
        /// the list view must be set before this control is built.
        /// </summary>
        private BindingListCollectionView View;

        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;
        public UIElement PrimeiroCampo => dataCartaFreteTextBox;

        public static TitaniumEntidades Contexto;

        private readonly TitaniumEntidades contextoTela;

        /// <summary>
        /// The context is stored in a static field, which the last detail screen opened replaces;
        /// each instance also keeps its own copy for its work.
        /// </summary>
        public GridDetalheCartaFrete(TitaniumEntidades contexto)
        {
            Contexto = contexto;
            contextoTela = contexto;
            DataContext = Contexto.geral_carta_frete;
            // Next(0, 3) yields 0, 1 or 2, because the upper bound is exclusive; the value is
            // static, so every new grid replaces it.
            OrdemCor = new Random().Next(0, 3);
            ErrosValidacao = new List<string>();
            InitializeComponent();
            View = DetalheCartaFrete.View;
        }

        #region Comportamento Tela

        private void GridDetalhe_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Any relationship whose type text contains "C" and that is active qualifies, so a
            // type holding several letters still matches.
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "").ListaItens;
            // These two handlers ignore their sender and event arguments, so they can be called
            // here with nulls to set up the plates and the net value for the item already current.
            transportadorComboBox_SourceUpdated(null, null);
            atualizaValorLiquido_TextChanged(null, null);

        }
        public void InicializaNovo(object itemPrevio)
        {

            // AddNew adds an empty letter to the view's list and makes it the current item, so the
            // bindings point at it before the defaults are filled in.
            geral_carta_frete itemView = (geral_carta_frete)View.AddNew();
            itemView.data_carta_frete = DateTime.Today;
            itemView.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            itemView.data_carta_frete = DateTime.Today;

            // Each call adds one more handler; from then on the date field takes focus whenever
            // its visibility changes.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        public bool AntesDeGravar()
        {
            // Empty or unparsable text is refused, as are dates after today or before 2014.
            DateTime dataCartaFrete;
            // Parsing follows the current culture; because of the year check, a date in 2013 is
            // refused even when it is earlier than today.
            if (!DateTime.TryParse(((System.Windows.Controls.TextBox)dataCartaFreteTextBox).Text, out dataCartaFrete)
                || dataCartaFrete > DateTime.Today
                || dataCartaFrete.Year < 2014)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data da Produção RECUSADA !", CorFundo.VERMELHO, 0);
                ((System.Windows.Controls.TextBox)dataCartaFreteTextBox).Focus();
                return false;
            }

            return true;
        }


        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            if (isInsercao)
            {

            }
            impressaoButton.IsEnabled = true;
            return true;
        }

        public bool AoCancelar()
        {
            impressaoButton.IsEnabled = true;
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            // Printing stays off while an insert or edit is pending; DepoisDeGravar and AoCancelar
            // turn it back on.
            impressaoButton.IsEnabled = false;
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        #endregion

        #region Pesquisas
        private void transportadorPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var listaTransportadores = new ListaTransportadores(null);
            listaTransportadores.ListaBaseTela.AbertaComoPopup = true;
            listaTransportadores.ListaBaseTela.ComboBoxRetornoPesquisa = transportadorComboBox;
            listaTransportadores.ListaBaseTela.TipoComboBoxItem = typeof(TransportadoresItem);
            new Popup(listaTransportadores, Window.GetWindow(this)).ShowDialog();
            // StoreWins reloads the carrier set from the database, so carriers added or changed in
            // the popup show up in this screen's context.
            contextoTela.Refresh(System.Data.Objects.RefreshMode.StoreWins, contextoTela.geral_transportador);
        }
        #endregion
       
        private void imprimirCartaFreteButton_Click(object sender, RoutedEventArgs e)
        {
            var codigoCartaFreteAtual = (View.CurrentItem as geral_carta_frete).codi_carta_frete;
            // The letter is read by its code from this screen's context instead of being used
            // straight from the view.
            var itemCartaFreteAtual = contextoTela.geral_carta_frete.First(p => p.codi_carta_frete == codigoCartaFreteAtual);

            RelatorioBase relatorioBase = new RelatorioBase("Carta Frete", " ", new EspelhoCartaFrete(), false)
            {
                FonteDeDadosLocal = true
            };
         
            List<CartaFreteItem> romaneiosMaoObra = new List<CartaFreteItem>();
            romaneiosMaoObra.Add(new CartaFreteItem(itemCartaFreteAtual));
            
            // The report gets no parameters; all of its data comes from the one-item list given as
            // the data source.
            relatorioBase.Parametros.Clear();
            relatorioBase.ClasseRelatorio.SetDataSource(romaneiosMaoObra);
            new Report(relatorioBase, true);
        }

        private void clienteButton_Click(object sender, RoutedEventArgs e)
        {
            var ltb = new ListaRelacionamentos('C');
            ltb.ListaBaseTela.AbertaComoPopup = true;
            ltb.ListaBaseTela.ComboBoxRetornoPesquisa = clienteComboBox;
            ltb.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            new Popup(ltb, Window.GetWindow(this)).ShowDialog();
        }

        private void atualizaValorLiquido_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The handler also runs during loading and for every text change, so it does nothing
            // until the three boxes it checks exist.
            if (totalFreteTextBox != null && adtoFreteTextBox != null && valoLiqudoTextBox != null)
            {
                decimal total;
                // When TryParse fails it sets the value to 0, so empty or invalid text counts as
                // zero.
                decimal.TryParse(totalFreteTextBox.Text, out total);

                decimal adto;
                decimal.TryParse(adtoFreteTextBox.Text, out adto);

                decimal impostos;
                decimal.TryParse(impostosOutrosTextBox.Text, out impostos);

                // Net value = (total + taxes) - advance; for example, total 1000, taxes 50 and
                // advance 300 give 750, shown as currency with two decimals.
                valoLiqudoTextBox.Text = string.Format("{0:c2}", ((total + impostos) - adto)) ;
            }
        }

        private void transportadorComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_carta_frete;
            if (itemAtual != null)
            {

                if (!itemAtual.codi_transportador.EstaNuloOuZero())
                {
                    // The carrier is looked up in this screen's context, and its truck plate and
                    // three trailer plates overwrite the letter's.
                    var transportador = contextoTela.geral_transportador.First(p => p.codi_transportador == itemAtual.codi_transportador);

                    if (transportador != null)
                    {
                        itemAtual.plac_veiculo = transportador.plac_veiculo;
                        itemAtual.plac_carreta1 = transportador.plac_carreta1;
                        itemAtual.plac_carreta2 = transportador.plac_carreta2;
                        itemAtual.plac_carreta3 = transportador.plac_carreta3;
                    }
                }

                // The three trailer plates are joined with no separator, for example "AAA1111" and
                // "BBB2222" become "AAA1111BBB2222"; a null plate adds nothing.
                var placaCarreta = "";

                placaCarreta = itemAtual.plac_carreta1;
                placaCarreta += itemAtual.plac_carreta2;
                placaCarreta += itemAtual.plac_carreta3;

                placaCarretaTextBox.Text = placaCarreta;
            }

        }
    }

}
