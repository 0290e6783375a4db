/*
 * Field grid for editing one carrier, plugged into the generic detail frame through IDetalheGrid.
 * Every handler reads and writes View.CurrentItem: the current item of the default view of the
 * context's carrier set, which the detail screen positions. UfComboBox_OnLostFocus keeps the state
 * and municipality controls in step, and it runs on load, after new-record defaults and after a
 * postal-code lookup. Before a save the state registration is checked against the chosen state.
 * After a save a matching contact is created or updated in a carriers contact group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Transportadoras
{
    public partial class GridDetalheTransportadoras : IDetalheGrid
    {
        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_TransportadoresTL;

        /// <summary>
        /// Messages built from WPF validation errors in the field panel; CamposGridError adds them
        /// as errors appear and removes them as they clear.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }

        private System.Windows.Data.BindingListCollectionView View;
        private TitaniumEntidades Contexto;

        public UIElement PrimeiroCampo => nomeTransportadoraTextBox;
        public System.Windows.Data.BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;

        public GridDetalheTransportadoras(TitaniumEntidades contexto)
        {
            // The carrier set is the data context and View is its default view, so the XAML
            // bindings and View share the same current item.
            DataContext = contexto.geral_transportadora;
            Contexto = contexto;
            InitializeComponent();

            ErrosValidacao = new List<string>();
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(DataContext);

            // For an existing record, municipality code -1 selects EXTERIOR and any other code
            // selects that municipality's state, then the municipality controls are refreshed.
            // While adding, the abroad and no-state labels are both hidden.
            Loaded += (b, c) =>
            {
                if (!View.IsAddingNew)
                {
                    var detalheAtual = View.CurrentItem as geral_transportadora;
                    ufComboBox.SelectedValue = detalheAtual.codi_municipio == -1 ? "EXTERIOR" : detalheAtual.sistema_municipio.esta_municipio;
                    UfComboBox_OnLostFocus(null, null);
                }
                else
                {
                    exteriorLabel.Visibility = municipioSemUfLabel.Visibility = Visibility.Hidden;
                }
            };
        }

        /// <summary>
        /// Adds a new carrier to the view and fills defaults: the logged-in company, type J (the
        /// type combo is then locked), and the company's state.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var item = (geral_transportadora)View.AddNew();
            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            item.tipo_transportadora = "J";
            tipoTransportadoraComboBox.IsEnabled = false;
            ufComboBox.SelectedValue = Login.EmpresaRegistrada.sistema_municipio?.esta_municipio;

            try
            {
                // Picks the municipality code used by the most carriers and copies the postal code
                // of the first carrier in it. With codes 10, 10 and 20, code 10 is chosen. First
                // throws on an empty set, which sends control to the catch.
                item.codi_municipio = Contexto.geral_transportadora.GroupBy(p => p.codi_municipio).OrderByDescending(p => p.Count()).Select(p => p.Key).ToList().First();
                item.ende_cep = Contexto.geral_transportadora.First(p => p.codi_municipio == item.codi_municipio).ende_cep;
            }
            catch
            {
                // Reached when there are no carriers yet or the query fails; the company's
                // municipality is used when it has one.
                if (Login.EmpresaRegistrada.codi_municipio.HasValue)
                    item.codi_municipio = Login.EmpresaRegistrada.codi_municipio.Value;
            }

            // Loads the municipality list for the state selected above.
            UfComboBox_OnLostFocus(null, null);
        }

        /// <summary>
        /// Only a non-empty state registration is checked, using the rule for the state in the UF
        /// combo. A failure shows the message, focuses the state combo and returns false, which
        /// stops the save.
        /// </summary>
        public bool AntesDeGravar()
        {
            if (!string.IsNullOrEmpty((View.CurrentItem as geral_transportadora).nume_inscricao_estadual))
            {
                var uf = ufComboBox.SelectedValue.ToString();
                var validInscricaoEstadual = new ValidaInscricaoEstadual { AbreviacaoUf = uf };
                var valida = validInscricaoEstadual.Validate((View.CurrentItem as geral_transportadora).nume_inscricao_estadual, null);

                if (!valida.IsValid)
                {
                    MensagemAlerta.Exibe(valida.ErrorContent.ToString());
                    ufComboBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Makes sure the TRANSPORTADORAS group exists, saving it at once because the First lookup
        /// below queries stored groups. It then reuses the contact of type R whose person code
        /// equals this carrier's code, or starts a new one. Phones, address, municipality, notes
        /// and the name cut to 45 characters are copied before saving.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            if (!Contexto.geral_contato_grupo.ToList().Exists(p => p.nome_contato_grupo == "TRANSPORTADORAS"))
            {
                Contexto.geral_contato_grupo.AddObject(new geral_contato_grupo
                {
                    nome_contato_grupo = "TRANSPORTADORAS",
                    hexa_cor_grupo = "#FFFFFF00"
                });
                Contexto.SaveChanges();
            }

            var contato = new geral_contato();
            var transportadora = item as geral_transportadora;

            // ToList loads every contact and tests them in memory; on a match, the same filter is
            // queried again to load that contact.
            if (Contexto.geral_contato.ToList().Exists(p => p.tipo_pessoa == "R" && p.codi_pessoa == transportadora.codi_transportadora))
                contato = Contexto.geral_contato.First(p => p.tipo_pessoa == "R" && p.codi_pessoa == transportadora.codi_transportadora);

            contato.tipo_pessoa = "R";
            contato.codi_pessoa = (short)transportadora.codi_transportadora;
            contato.sistema_municipio = transportadora.sistema_municipio;
            contato.obse_contato = transportadora.obse_transportadora;
            contato.fone_primario = transportadora.fone_primario;
            contato.fone_secundario = transportadora.fone_secundario;
            contato.fone_celular = transportadora.fone_celular;
            contato.ende_contato = transportadora.ende_transportadora;
            contato.nome_contato = transportadora.nome_transportadora.Trunca(45);
            contato.geral_contato_grupo = Contexto.geral_contato_grupo.First(p => p.nome_contato_grupo == "TRANSPORTADORAS");

            // A code of 0 marks a contact created just above, which must be added to the set; a
            // loaded contact is already tracked and only needs SaveChanges.
            if (contato.codi_contato == 0)
                Contexto.geral_contato.AddObject(contato);

            Contexto.SaveChanges();

            return true;
        }

        /// <summary>
        /// Cancelling and starting an edit are always allowed, and ending an edit needs no extra
        /// work.
        /// </summary>
        public bool AoCancelar() => true;

        public bool AoAlterarOuIncluir() => true;

        public void AlteracaoEncerrada() { }

        /// <summary>
        /// Turns validation errors into messages that name the field. Each input is expected to
        /// follow its Label in the same panel, so the loop starts at index 1 and reads the previous
        /// child. A label "CEP" with error "inválido" gives "Campo CEP inválido". Removal rebuilds
        /// the same text so List.Remove drops that exact entry.
        /// </summary>
        private void CamposGridError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                var filhos = ((e.OriginalSource as Control).Parent as Panel).Children;
                for (var i = 1; i < filhos.Count; i++)
                    if (filhos[i] == e.OriginalSource)
                    {
                        if (ErrosValidacao == null) ErrosValidacao = new List<string>();
                        ErrosValidacao.Add($"Campo {(filhos[i - 1] as Label).Content} {e.Error.ErrorContent}");
                    }
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                var filhos = ((e.OriginalSource as Control).Parent as Panel).Children;
                for (var i = 1; i < filhos.Count; i++)
                    if (filhos[i] == e.OriginalSource)
                        ErrosValidacao.Remove($"Campo {(filhos[i - 1] as Label).Content} {e.Error.ErrorContent}");
            }
        }

        /// <summary>
        /// Index 0 shows the individual block and hides the company block; any other index does the
        /// reverse.
        /// </summary>
        private void TipoTransportadoraComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (tipoTransportadoraComboBox.SelectedIndex == 0)
                {
                    dadosTransportadoraJuridica.Visibility = Visibility.Hidden;
                    dadosTransportadoraFisica.Visibility = Visibility.Visible;
                }
                else
                {
                    dadosTransportadoraJuridica.Visibility = Visibility.Visible;
                    dadosTransportadoraFisica.Visibility = Visibility.Hidden;
                }
            }
            catch { }
        }

        /// <summary>
        /// On load, the panel visibility is set once for the current type selection.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e) => TipoTransportadoraComboBoxSelectionChanged(null, null);

        /// <summary>
        /// EXTERIOR sets municipality code -1, shows the abroad label, hides the municipality
        /// picker and moves focus to the notes. Any other state shows the picker and reloads its
        /// list. With no state selected the picker is hidden and the no-state label is shown.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                var uf = ufComboBox.Text;
                if (uf == "EXTERIOR")
                {
                    (View.CurrentItem as geral_transportadora).codi_municipio = -1;
                    exteriorLabel.Visibility = Visibility.Visible;
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                    municipioSemUfLabel.Visibility = Visibility.Hidden;
                    municipioLabel.Visibility = Visibility.Hidden;
                    observacoesTextBox.Focus();
                }
                else
                {
                    municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
                    municipioSemUfLabel.Visibility = Visibility.Hidden;
                    exteriorLabel.Visibility = Visibility.Hidden;

                    // The selection is kept across the reload only when the previous municipality
                    // is in the new state's list.
                    var municipioAtual = municipioComboBox.SelectedValue;
                    municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
                    municipioComboBox.SelectedValue = municipioAtual;

                    if (municipioComboBox == null)
                    {
                        KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Shift);
                        KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                        KeyboardSimulator.KeyUp(System.Windows.Forms.Keys.Shift);
                    }

                    // Focus goes back to the first field unless the municipality combo already has
                    // it.
                    if (!municipioComboBox.IsFocused) PrimeiroCampo.Focus();
                }
            }
            else
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                municipioSemUfLabel.Visibility = Visibility.Visible;
                exteriorLabel.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Does nothing unless the combo text is a known state. Otherwise the municipality list
        /// opens as a modal popup that returns its choice into municipioComboBox. Afterwards the
        /// list is reloaded from the database, keeping the current selection.
        /// </summary>
        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var uf = ufComboBox.Text;

            if (uf == null || new UfItem().ListaItens.All(p => p.texto != uf)) 
                return;

            var popup = new Popup(new Cadastro.TabelasBase.Municipios.ListaMunicipios(uf) 
                {ListaBaseTela = {AbertaComoPopup = true, ComboBoxRetornoPesquisa = municipioComboBox, TipoComboBoxItem = typeof(MunicipiosItem)}}, Window.GetWindow(this));
            popup.ShowDialog();

            var municipioAtual = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
            municipioComboBox.SelectedValue = municipioAtual;
        }

        /// <summary>
        /// Runs when the postal-code binding pushes a value. A null web result leaves the record
        /// unchanged; otherwise street, district and state are filled, the municipality list is
        /// refreshed for that state, and then the municipality code is set.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            var retorno = PesquisaWeb.CEP((View.CurrentItem as geral_transportadora).ende_cep);
            if (retorno == null) return;
            (View.CurrentItem as geral_transportadora).ende_transportadora = retorno.Logradouro;
            (View.CurrentItem as geral_transportadora).ende_bairro = retorno.Bairro;
            ufComboBox.SelectedValue = retorno.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null, null);
            (View.CurrentItem as geral_transportadora).codi_municipio = retorno.Municipio.codi_municipio;
        }

        /// <summary>
        /// Checking or unchecking clears the state registration; checking also focuses its field.
        /// The guards cover calls made before the text box exists or while no record is current.
        /// </summary>
        private void StatIcmsComboBox_OnChecked(object sender, RoutedEventArgs e)
        {
            if (inscricaoEstadualTextBox == null || View.CurrentItem == null) return;
            (View.CurrentItem as geral_transportadora).nume_inscricao_estadual = "";
            inscricaoEstadualTextBox.Focus();
        }

        private void StatIcmsComboBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (inscricaoEstadualTextBox == null || View.CurrentItem == null) return;
            (View.CurrentItem as geral_transportadora).nume_inscricao_estadual = "";
        }
    }
}
