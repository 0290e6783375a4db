/*
 * Edit form for one geral_transportador record. It also keeps a matching contact record in step
 * with it. The constructor binds the form to the context's geral_transportador set and keeps that
 * set's default view. View.CurrentItem is the record every handler reads and writes.
 * InicializaNovo adds and pre-fills a new record. AntesDeGravar runs ordered checks with prompts
 * and returns false to stop the save. DepoisDeGravar writes the saved record into a geral_contato
 * in the "TRANSPORTADORES" group. UfComboBox_OnLostFocus switches the municipality controls and
 * list to match the UF; Loaded, InicializaNovo and the CEP lookup call it directly with null
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.Transportadoras;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Transportadores
{
    /// <summary>
    /// Interação lógica para Transportadores.xaml
    /// </summary>

    public partial class GridDetalheTransportadores : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Per instance, so ViewAtual and all handlers read the view built by this instance.
        /// </summary>
        private BindingListCollectionView View;
        /// <summary>
        /// Context shared by the duplicate queries, the popups and DepoisDeGravar. Its
        /// geral_transportador set is also the DataContext, so the SaveChanges calls here commit
        /// whatever else is pending in it.
        /// </summary>
        private TitaniumEntidades Contexto;
        public Enum        PermissaoTela            {
            // Permission value the hosting screen reads for this form.
            get { return Permissoes.Titanium_Cadastro_TransportadoresTL; }
        }

        /// <summary>
        /// Created empty in the constructor and never filled by this class.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// Also the fallback focus target in UfComboBox_OnLostFocus.
        /// </summary>
        public UIElement   PrimeiroCampo {get { return nomeMotoristaTextBox; }}
        public BindingListCollectionView ViewAtual {get { return View;       }}
        public Panel  ContainerCampos {get { return camposGrid; }}

        public GridDetalheTransportadores(TitaniumEntidades contexto)
        {
            // The same object is passed to GetDefaultView below, so the XAML bindings and View
            // share one current item.
            DataContext = contexto.geral_transportador;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // The cast requires the default view of the entity set to be a
            // BindingListCollectionView; any other view type throws InvalidCastException here.
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(DataContext);

            // Deferred to Loaded so the combo boxes exist and the view already has a current item
            // when the UF is restored.
            Loaded += (b, c) =>
                      {
                          if (!View.IsAddingNew)
                          {
                              var item = View.CurrentItem as geral_transportador;
                              // A null or -1 municipality shows as "EXTERIOR", the same -1 that
                              // UfComboBox_OnLostFocus writes. Otherwise the UF comes from the
                              // related municipality, so that relation must load for a non-null
                              // code.
                              ufComboBox.SelectedValue = item.codi_municipio == null || item.codi_municipio == -1 ? "EXTERIOR" : item.sistema_municipio.esta_municipio;
                              // Rebuilds the municipality list and visibility for the UF just
                              // chosen.
                              UfComboBox_OnLostFocus(null, null);
                          }
                          else
                          {
                              // While adding, both notices are hidden; InicializaNovo sets the UF
                              // and refreshes the controls itself.
                              exteriorLabel.Visibility = Visibility.Hidden;
                              municipioSemUfLabel.Visibility = Visibility.Hidden;
                          }
                      };

            // Copies the motorista name and CPF into the owner fields only when the owner name is
            // empty. nomeMotoristaTextBox_LostFocus applies the same rule.
            if (String.IsNullOrEmpty(nomeProprietarioTextBox.Text))
            {
                nomeProprietarioTextBox.Text = nomeMotoristaTextBox.Text;
                numeroCpfProprietarioTextBox.Text = numeroCpfMotoristaTextBox.Text;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Replacing ItemsSource can lose the selection, so it is saved and put back
            // afterwards. With nothing selected it falls back to 0. The list holds only
            // codi_transportadora > 0, plus a "Nenhuma" entry.
            object transportadoraValor = transportadoraComboBox.SelectedValue ?? 0;
            transportadoraComboBox.ItemsSource     = new TransportadorasItem(p => p.codi_transportadora > 0, "Nenhuma").ListaItens;
            transportadoraComboBox.SelectedValue   = transportadoraValor;            
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new item current and puts the view in IsAddingNew. AntesDeGravar
            // later reads that flag to choose creation or change stamps.
            var item = ((geral_transportador)View.AddNew());
            item.codi_empresa       = Login.EmpresaRegistrada.codi_empresa;
            item.codi_transportadora = 0;
            item.tipo_carroceria_veiculo = "00";
            item.tipo_rodado_veiculo = "01";

            // The UF is set before the municipality so the refresh at the end loads that UF's
            // list.
            ufComboBox.SelectedValue = "MT";

            try
            {
                // Picks the municipality code used by the most records. Example: codes 10, 10, 20
                // give 10. On an empty set, First throws and the catch takes over; a failure at
                // the CEP line below lands there too.
                item.codi_municipio = Contexto.geral_transportador.GroupBy(p => p.codi_municipio).OrderByDescending(p => p.Count()).Select(p => p.Key).ToList().First();
                // The CEP is copied from the first record with that municipality.
                item.ende_cep = Contexto.geral_transportador.First(p => p.codi_municipio == item.codi_municipio).ende_cep;
            }
            catch
            {
                // Fallback to the company's municipality, used only when the company has a related
                // municipality; otherwise codi_municipio stays unset.
                if (Login.EmpresaRegistrada.sistema_municipio != null)
                    item.codi_municipio = Login.EmpresaRegistrada.codi_municipio.Value;
            }

            // Loads the municipality list for the preset UF.
            UfComboBox_OnLostFocus(null, null);
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure. A failure shows a
        /// message, usually focuses the field and returns false. Reaching the end stamps audit
        /// fields and returns true.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as geral_transportador;

            // When all three owner fields are empty, the motorista's CPF and name become the
            // owner's.
            if (String.IsNullOrEmpty(itemAtual.nume_cpf_proprietario) && 
                String.IsNullOrEmpty(itemAtual.nume_cnpj_proprietario) &&
                String.IsNullOrEmpty(itemAtual.nome_proprietario))
            {
                itemAtual.nume_cpf_proprietario = itemAtual.nume_cpf;
                itemAtual.nome_proprietario = itemAtual.nome_transportador;
            }

            // With no plate, the user confirms. Only NAO stops the save. Going on skips the plate
            // UF, body type and plate duplicate checks and continues at the CPF check.
            if (String.IsNullOrEmpty(itemAtual.plac_veiculo))
            {
                if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, você quer realmente cadastrar o Veículo sem placa ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    placaVeiculoTextBox.Focus();
                    return false;
                }
            }
            else
            {
                // Plate length rules: under 6 is rejected, exactly 6 needs confirmation, 7 or more
                // passes. Example: "ABC123" (6) prompts, "ABC1234" (7) passes.
                if (itemAtual.plac_veiculo.Length < 6)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a Placa do Veículo Transportador está incorreta.", CorFundo.LARANJA);
                    placaVeiculoTextBox.Focus();
                    return false;
                }

                if (itemAtual.plac_veiculo.Length == 6)
                {
                    // Blocks on anything but SIM, so closing the prompt also stops the save,
                    // unlike the no-plate prompt, which blocks only on NAO.
                    if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, a Placa do Veículo Transportador está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
                    {
                        placaVeiculoTextBox.Focus();
                        return false;
                    }
                }
                
                if (String.IsNullOrEmpty(itemAtual.plac_uf_veiculo))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a UF da Placa do Veículo transportador não foi informada.", CorFundo.LARANJA);
                    ufPlacaVeiculoTextBox.Focus();
                    return false;
                }
                
                // InicializaNovo sets "00", so a new record passes this unless the value is
                // cleared.
                if (String.IsNullOrEmpty(itemAtual.tipo_carroceria_veiculo))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, o Tipo da Carroceria do Veículo não foi informado.", CorFundo.LARANJA);
                    carroceriaCaminhaoComboBox.Focus();
                    return false;
                }

                // Same name and plate in another record blocks without a prompt. Comparing
                // codi_transportador keeps the record from matching itself on edit.
                geral_transportador outro = Contexto.geral_transportador.FirstOrDefault(p => p.codi_transportador != itemAtual.codi_transportador && p.nome_transportador == itemAtual.nome_transportador && p.plac_veiculo == itemAtual.plac_veiculo);
                if (outro != null)
                {                  
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, esse Motorista e Placa já estão Cadastrados.", CorFundo.LARANJA);
                    return false;
                }

                // The same plate under another name only warns, quoting that record's model and
                // name. The save continues unless the answer is NAO.
                outro = Contexto.geral_transportador.FirstOrDefault(p => p.codi_transportador != itemAtual.codi_transportador && p.plac_veiculo == itemAtual.plac_veiculo);
                if (outro != null)
                {
                    if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, essa Placa já está cadastrada no Caminhão\n{outro.mode_veiculo} Motorista {outro.nome_transportador}\nDeseja cadastrar a Placa para o Novo Motorista ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                        return false;
                }
            }

            {
                // The braces scope a second outro. This CPF check runs whether or not a plate was
                // given.
                geral_transportador outro = Contexto.geral_transportador.FirstOrDefault(p => p.codi_transportador != itemAtual.codi_transportador && p.nume_cpf == itemAtual.nume_cpf);
                if (outro != null)
                {
                    if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, o CPF desse Motorista já está cadastrado no Caminhão\n{outro.mode_veiculo} Placa {outro.plac_veiculo}\nDeseja cadastrá-lo com a nova Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                        return false;
                }
            }

            // Each trailer is checked only when its plate is filled. The order is UF, length, then
            // body type; for the vehicle, length comes before UF. Trailers get no duplicate check.
            if (!String.IsNullOrEmpty(itemAtual.plac_carreta1))
            {
                if (String.IsNullOrEmpty(itemAtual.plac_uf_carreta1))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a UF da Placa da Carreta 1 não foi informada.", CorFundo.LARANJA);
                    ufPlacaCarreta1ComboBox.Focus();
                    return false;
                }

                if (itemAtual.plac_carreta1.Length < 6)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a Placa da Carreta 1 está incorreta.", CorFundo.LARANJA);
                    placaCarreta1TextBox.Focus();
                    return false;
                }

                if (itemAtual.plac_carreta1.Length == 6)
                {
                    if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, a Placa da Carreta 1 está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
                    {
                        placaCarreta1TextBox.Focus();
                        return false;
                    }
                }


                if (String.IsNullOrEmpty(itemAtual.tipo_carroceria_carreta1))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, o Tipo da Carroceria da Carreta 1 não foi informado.", CorFundo.LARANJA);
                    carroceriaCarreta1ComboBox.Focus();
                    return false;
                }
            }

            // Same rules as trailer 1, applied to trailer 2.
            if (!String.IsNullOrEmpty(itemAtual.plac_carreta2))
            {
                if (String.IsNullOrEmpty(itemAtual.plac_uf_carreta2))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a UF da Placa da Carreta 2 não foi informada.", CorFundo.LARANJA);
                    ufPlacaCarreta2ComboBox.Focus();
                    return false;
                }

                if (itemAtual.plac_carreta2.Length < 6)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a Placa da Carreta 2 está incorreta.", CorFundo.LARANJA);
                    placaCarreta2TextBox.Focus();
                    return false;
                }

                if (itemAtual.plac_carreta2.Length == 6)
                {
                    if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, a Placa da Carreta 2 está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
                    {
                        placaCarreta2TextBox.Focus();
                        return false;
                    }
                }


                if (String.IsNullOrEmpty(itemAtual.tipo_carroceria_carreta2))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, o Tipo da Carroceria da Carreta 2 não foi informado.", CorFundo.LARANJA);
                    carroceriaCarreta2ComboBox.Focus();
                    return false;
                }
            }

            // Same rules as trailer 1, applied to trailer 3.
            if (!String.IsNullOrEmpty(itemAtual.plac_carreta3))
            {
                if (String.IsNullOrEmpty(itemAtual.plac_uf_carreta3))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a UF da Placa da Carreta 3 não foi informada.", CorFundo.LARANJA);
                    ufPlacaCarreta3ComboBox.Focus();
                    return false;
                }

                if (itemAtual.plac_carreta3.Length < 6)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a Placa da Carreta 3 está incorreta.", CorFundo.LARANJA);
                    placaCarreta3TextBox.Focus();
                    return false;
                }

                if (itemAtual.plac_carreta3.Length == 6)
                {
                    if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, a Placa da Carreta 3 está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
                    {
                        placaCarreta3TextBox.Focus();
                        return false;
                    }
                }


                if (String.IsNullOrEmpty(itemAtual.tipo_carroceria_carreta3))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, o Tipo da Carroceria da Carreta 3 não foi informado.", CorFundo.LARANJA);
                    carroceriaCarreta3ComboBox.Focus();
                    return false;
                }
            }

            // New records get creation stamps and edits get change stamps. The user name is cut by
            // Trunca to 25.
            if (View.IsAddingNew)
            {
                itemAtual.data_hora_cadastro   = DateTime.Now;
                itemAtual.nome_usuario_cadastro = Login.UsuarioRegistrado.nome_usuario.Trunca(25);
            }
            else {
                itemAtual.data_hora_alteracao   = DateTime.Now;
                itemAtual.nome_usuario_alteracao = Login.UsuarioRegistrado.nome_usuario.Trunca(25);
            }
            return true;
        }

        /// <summary>
        /// Makes sure the "TRANSPORTADORES" group exists, then creates or updates one contact
        /// linked to the saved record. Always returns true.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            // Loads every group and checks it in memory. The immediate SaveChanges lets the
            // database query on the group assignment find the group just added.
            if (!Contexto.geral_contato_grupo.ToList().Exists(p => p.nome_contato_grupo == "TRANSPORTADORES"))
            {
                Contexto.geral_contato_grupo.AddObject(new geral_contato_grupo {nome_contato_grupo = "TRANSPORTADORES", hexa_cor_grupo = "#FFFF4500"});
                Contexto.SaveChanges();
            }

            // Starts from a new contact and swaps in the existing one matched on tipo_pessoa "T"
            // and codi_pessoa. Each save therefore updates a single contact per transportador.
            geral_contato contato = new geral_contato();
            var transportador = item as geral_transportador;
            if (Contexto.geral_contato.ToList().Exists(p => p.tipo_pessoa == "T" && p.codi_pessoa == transportador.codi_transportador))
                contato = Contexto.geral_contato.First(p => p.tipo_pessoa == "T" && p.codi_pessoa == transportador.codi_transportador);

            contato.tipo_pessoa = "T";
            contato.codi_pessoa = (short)transportador.codi_transportador;
            contato.sistema_municipio = transportador.sistema_municipio;
            contato.obse_contato = transportador.obse_transportador;
            contato.fone_primario = transportador.fone_primario;
            contato.fone_secundario = transportador.fone_secundario;
            contato.fone_celular = transportador.fone_celular;
            contato.ende_contato = transportador.ende_transportador;
            // The contact name is cut by Trunca to 45.
            contato.nome_contato = transportador.nome_transportador.Trunca(45);
            contato.geral_contato_grupo = Contexto.geral_contato_grupo.First(p => p.nome_contato_grupo == "TRANSPORTADORES");
            // A codi_contato of 0 marks the new instance, which must be added; a contact found by
            // the query is already tracked.
            if (contato.codi_contato == 0)
                Contexto.geral_contato.AddObject(contato);
            // One SaveChanges commits the contact insert or update.
            Contexto.SaveChanges();


            return true;
        }

        /// <summary>
        /// These hooks never block cancelling or starting an edit.
        /// </summary>
        public bool AoCancelar()           {return true;}
        public bool AoAlterarOuIncluir()   {return true;}
        public void AlteracaoEncerrada() {}

        /// <summary>
        /// Opens the transportadora list as a modal popup that writes its choice back into
        /// transportadoraComboBox. The list is then reloaded so entries changed in the popup
        /// appear, and the selection is restored.
        /// </summary>
        private void transportadorasPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tela = new ListaTransportadoras(Contexto);

            tela.ListaBaseTela.AbertaComoPopup       = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa     = transportadoraComboBox;
            tela.ListaBaseTela.TipoComboBoxItem      = typeof(TransportadorasItem);
            new Popup(tela, Window.GetWindow(this)).ShowDialog();

            var transportadoraValor = transportadoraComboBox.SelectedValue;
            transportadoraComboBox.ItemsSource     = new TransportadorasItem(p => p.codi_transportadora > 0, "Nenhuma").ListaItens;
            transportadoraComboBox.SelectedValue   = transportadoraValor;
        }

        /// <summary>
        /// Three states: EXTERIOR writes -1 and hides the municipality controls. A chosen UF shows
        /// them and reloads the list. No UF hides them and shows municipioSemUfLabel. The UF is
        /// read from Text, not SelectedValue.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // The municipioComboBox check guards calls made before the control exists.
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                string uf = ufComboBox.Text;
                if (uf == "EXTERIOR")
                {
                    (View.CurrentItem as geral_transportador).codi_municipio = -1;
                    exteriorLabel.Visibility = Visibility.Visible;
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = municipioLabel.Visibility = Visibility.Hidden;
                    municipioSemUfLabel.Visibility = Visibility.Hidden;
                    // The municipality fields are skipped, so focus goes on to the observations
                    // box.
                    obeservacoesTextBox.Focus();
                }
                else
                {
                    municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
                    municipioSemUfLabel.Visibility = exteriorLabel.Visibility = Visibility.Hidden;

                    // The previous municipality is put back after the list swap; if it is not in
                    // the new UF's list, nothing matches.
                    object municipioValor = municipioComboBox.SelectedValue;
                    municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
                    municipioComboBox.SelectedValue = municipioValor;

                    // Focus returns to the first field unless the user is already in the
                    // municipality combo.
                    if (!municipioComboBox.IsFocused)
                        PrimeiroCampo.Focus();
                }
            }
            else
            {
                // With no UF selected, the municipality cannot be chosen, so its controls are
                // hidden and a notice is shown.
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                municipioSemUfLabel.Visibility = Visibility.Visible;
                exteriorLabel.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The search opens only when the UF text equals the texto of some UfItem entry; !All(!=)
        /// is the same as Any(==).
        /// </summary>
        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {        
            string uf = ufComboBox.Text;
            if (uf != null && !new UfItem().ListaItens.All(p => p.texto != uf))
            {
                var tela = new ListaMunicipios(uf);

                tela.ListaBaseTela.AbertaComoPopup   = true;
                tela.ListaBaseTela.ComboBoxRetornoPesquisa = municipioComboBox;
                tela.ListaBaseTela.TipoComboBoxItem  = typeof(MunicipiosItem);
                new Popup(tela, Window.GetWindow(this)).ShowDialog();
            }
        }

        /// <summary>
        /// Runs after the CEP binding updates the record. A null lookup leaves everything
        /// unchanged. Otherwise it fills street and bairro, sets the UF and refreshes the list. The
        /// municipality code is written after the refresh so the looked-up value is the one kept.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var retornoPesquisa = PesquisaWeb.CEP((View.CurrentItem as geral_transportador).ende_cep);
            if (retornoPesquisa == null)
                return;

            (View.CurrentItem as geral_transportador).ende_transportador = retornoPesquisa.Logradouro;
            (View.CurrentItem as geral_transportador).ende_bairro        = retornoPesquisa.Bairro;

            ufComboBox.SelectedValue = retornoPesquisa.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null, null);
            (View.CurrentItem as geral_transportador).codi_municipio     = retornoPesquisa.Municipio.codi_municipio;
        }

        /// <summary>
        /// Same copy rule as the constructor, applied once the name field loses focus.
        /// </summary>
        private void nomeMotoristaTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(nomeProprietarioTextBox.Text))
            {
                nomeProprietarioTextBox.Text = nomeMotoristaTextBox.Text;
                numeroCpfProprietarioTextBox.Text = numeroCpfMotoristaTextBox.Text;
            }
        }

        /// <summary>
        /// Tests the bound owner CPF rather than the text box, and copies only the CPF, even when
        /// an owner name is set.
        /// </summary>
        private void numeroCpfMotoristaTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty((View.CurrentItem as geral_transportador).nume_cpf_proprietario))
                numeroCpfProprietarioTextBox.Text = numeroCpfMotoristaTextBox.Text;
        }

        private void placaVeiculoTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }
    }
}
