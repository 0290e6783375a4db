/*
 * Builds and opens one of two Crystal Reports listings of business relationships (customers,
 * suppliers or both) from a WPF window. The constructor reads the static
 * ListaRelacionamentos.FiltroRelacionamentoTipo to title the reports and fill only the matching
 * search combo box, and the list box selection handler shows the panels the chosen report uses.
 * relatorioButton_OnClick, also run by F9, checks an optional day/month period, loads
 * geral_relacionamento rows through Entity Framework, filters and maps them into
 * relatorioRelacionamento rows, then hands them to the report with its parameters. Escape and the
 * exit button hide the window instead of closing it, so it keeps its state and can be shown again.
 */
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Key = System.Windows.Input.Key;

namespace Titanium.Cadastro.Relacionamentos.Relatorios
{
    public partial class RelatorioWindow
    {
        #region [+] Propriedades

        /// <summary>
        /// Report choices bound to the list box. Their order matters because
        /// selecaoRelatorioListBox_SelectionChanged switches on the selected index: 0 is the
        /// RelatorioSintetico listing and 1 is the RelatorioAnalitico one.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        #endregion



        #region [+] Construtor

        public RelatorioWindow()
        {
            // Must run before anything else, so the named controls exist before their ItemsSource
            // and SelectedIndex are set below.
            InitializeComponent();

            //Nomes dos relatórios serão adicionados manualmente
            Relatorios = new List<RelatorioBase>();

            //Determina o tipo de entidade a pesquisar
            var tipoDescricao = ListaRelacionamentos.FiltroRelacionamentoTipo == 'F' ? "Fornecedores" : ListaRelacionamentos.FiltroRelacionamentoTipo == 'C' ? "Clientes" : "Relacionamentos";

            //Lista dos relatórios disponíveis
            
            Relatorios.Add(new RelatorioBase(tipoDescricao + " - Lista Nome,Aniversário e Telefones", "Lista os nomes e telefones dos " + tipoDescricao + ", por ordem alfabética.",new RelatorioSintetico(),false));
            // Titles are built from tipoDescricao. With filter 'F' this one reads "Fornecedores -
            // Dados Cadastrais". Any filter other than 'F' or 'C' yields the word
            // "Relacionamentos".
            Relatorios.Add(new RelatorioBase(tipoDescricao + " - Dados Cadastrais","Lista o nome e detalhes dos "+ tipoDescricao +", por ordem alfabética.",new RelatorioAnalitico(), false));
           
            

            //Liga lista
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            // Preselects the name-and-phone listing, so relatorioButton_OnClick has a report to
            // run even if the user never touches the list.
            selecaoRelatorioListBox.SelectedIndex = 0;


            //Combos de pesquisa
            if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
                clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo,"TODOS").ListaItens;
            else if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'F')
                fornecedorComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("F") && p.stat_ativo, "TODOS").ListaItens;
            else
                relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.codi_relacionamento > 0, "TODOS").ListaItens;

            //Centro de Custos
            centroDeCustosComboBox.ItemsSource = new CentroDeCustosItem(p => p.codi_centro_custo > 0, "TODOS").ListaItens;
        }

        #endregion

        #region [+] Eventos

        /// <summary>
        /// Collapses the period panel, then shows only what the chosen index needs. Index 0 uses
        /// the birthday period. Index 1 uses a single relationship combo chosen by the filter
        /// letter. The period panel's visibility later decides whether relatorioButton_OnClick
        /// reads the dates at all.
        /// </summary>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Período
            periodoStackPanel.Visibility = Visibility.Collapsed;

            //Listagem indexada pelo Array fixado no construtor
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0: //Aniversariantes
                    // Only the name-and-phone listing offers the birthday period.
                    periodoStackPanel.Visibility = Visibility.Visible;
                    break;

            case 1: //Dados Cadastrais
                    // Exactly one of these three panels becomes visible, the one matching the
                    // filter letter. The relationship panel is tied to 'T' specifically.
                    fornecedorStackPanel.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo == 'F' ? Visibility.Visible : Visibility.Collapsed;
                    clienteStackPanel.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo == 'C' ? Visibility.Visible : Visibility.Collapsed;
                    relacionamentoStackPanel.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo == 'T' ? Visibility.Visible : Visibility.Collapsed;

                    // Moves every combo off index -1, so relatorioButton_OnClick parses its
                    // SelectedValue instead of falling back to 0.
                    clienteComboBox.SelectedIndex=0;
                    fornecedorComboBox.SelectedIndex=0;
                    relacionamentoComboBox.SelectedIndex=0;
                    break;
            }
        }

        /// <summary>
        /// Public, and also called from Window_PreviewKeyDown with null sender and arguments, which
        /// the method never reads.
        /// </summary>
        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Zero means "no filter" for both the relationship and the cost centre in the database
            // query.
            var clienteSelecionado = 0;
            var centroDeCustosSelecionado = 0;
            // DateTime.MinValue marks "no period". EstaNullOuMinValue tests for it, and the record
            // filter, the caption and the final sort all branch on it.
            DateTime dataInicial = DateTime.MinValue;
            DateTime dataFinal = DateTime.MinValue;

            //Valida datas do período
            if (periodoStackPanel.Visibility == Visibility.Visible)
            {
                // A blank box is no period; a filled one is day/month (TryParse takes the current year).
                Func<string, bool> periodoValido = texto => texto.Trim(' ', '_', '/') == "" || TrataString.EhDataValida(texto.Trim(' ', '_'));
                // Slashes are stripped too, so an empty masked box such as "__/__" trims to "" and
                // passes. A box like "15/03" goes to EhDataValida with only spaces and underscores
                // removed.
                if (!periodoValido(dataInicialTextBox.Text) || !periodoValido(dataFinalTextBox.Text))
                {
                    // Every alert in this window starts with the logged-in user's name from
                    // Login.UsuarioRegistrado.
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe um período válido");
                    dataInicialTextBox.Focus();
                    return;
                }

                // A blank box fails TryParse, which leaves the out value at DateTime.MinValue, so
                // "no period" survives this step.
                DateTime.TryParse(dataInicialTextBox.Text, out dataInicial);
                DateTime.TryParse(dataFinalTextBox.Text, out dataFinal);

                // With only one side filled, the other copies it, making a one-day period. For
                // example, a start of 15/03 alone gives 15/03 to 15/03.
                if (!dataInicial.EstaNullOuMinValue() && dataFinal.EstaNullOuMinValue())
                    dataFinal = dataInicial;

                if (dataInicial.EstaNullOuMinValue() && !dataFinal.EstaNullOuMinValue())
                    dataInicial = dataFinal;

                // Both dates carry the year TryParse supplies, so a range that wraps the year end,
                // such as 20/12 to 05/01, is rejected here.
                if(dataInicial>dataFinal)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a data final");
                    dataInicialTextBox.Focus();
                    return;
                }
            }


            //Valida relatorio selecionado
            RelatorioBase relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // No selection gives a null item and thus a null class, which ends in the alert below.
            ReportClass classeRelatorio = relatorio != null ? relatorio.ClasseRelatorio : null;
            if (classeRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.");
                return;
            }

            //Valida Cliente
            if (!(classeRelatorio is RelatorioSintetico))
            {
                // Skipped for the synthetic listing, so clienteSelecionado stays 0 and the query
                // is not narrowed to one relationship. The combo's SelectedValue text must parse
                // as an integer code, or int.Parse throws.
                if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
                    clienteSelecionado = clienteComboBox.SelectedIndex < 0 ? 0 : int.Parse(clienteComboBox.SelectedValue.ToString());
                else if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'F')
                    clienteSelecionado = fornecedorComboBox.SelectedIndex < 0 ? 0 : int.Parse(fornecedorComboBox.SelectedValue.ToString());
                else
                    clienteSelecionado = relacionamentoComboBox.SelectedIndex < 0 ? 0 : int.Parse(relacionamentoComboBox.SelectedValue.ToString());
            }
            
            //Centro de Custos
            centroDeCustosSelecionado=centroDeCustosComboBox.SelectedIndex >= 0? short.Parse(centroDeCustosComboBox.SelectedValue.ToString()):0;

            //Monta filtro escrito
            string filtroEscrito = ListaRelacionamentos.FiltroRelacionamentoTipo == 'T'
                ? "CLIENTES e FORNECEDORES"
                : ListaRelacionamentos.FiltroRelacionamentoTipo == 'C'
                    ? "CLIENTES"
                    : "FORNECEDORES";

            #region [+] Dados pesquisados/filtrados
            // Rows that become the report's data source. Both report types fill the same row
            // class.
            var listaGravacoes = new List<relatorioRelacionamento>();
            // The relationship and cost-centre conditions run in the database, and each drops out
            // when its value is 0. Rows come back ordered by name, untracked and fully loaded by
            // ToList before the context is disposed. Type, activity and birthday filtering then
            // happen in memory.
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                //Filtro da consulta
                var consultaRelacionamentoDados = contexto.geral_relacionamento.Where(p => (clienteSelecionado == 0 || p.codi_relacionamento == clienteSelecionado)
                                                                                           && (centroDeCustosSelecionado == 0 || p.codi_centro_custo == centroDeCustosSelecionado))
                                                                            .OrderBy(q => q.nome_razao_social).AsNoTracking().ToList();

                
                //Relatório Sintético
                if (classeRelatorio is RelatorioSintetico)
                {
                    #region [-]  Cria uma listagem agrupada por relacionamento
                    // A row is skipped when it is inactive, when nume_codigo_reduzido is below 11,
                    // or when its type lacks the filter letter. With a period set, it is also
                    // skipped when it has no birth date, is a legal entity ("J"), or falls outside
                    // the day/month range.
                    foreach (var relacionamento in consultaRelacionamentoDados)
                    {
                        //Regras para ignorar o registro 
                            if (!relacionamento.stat_ativo || relacionamento.nume_codigo_reduzido < 11)
                                continue;

                            #region Auxiliar Dependedo do Filtro
                            // tipo_relacionamento is a string of type letters, so a row holding
                            // both "C" and "F" passes both the 'C' and the 'F' filters. Under 'T',
                            // no type check is made.
                            if (ListaRelacionamentos.FiltroRelacionamentoTipo != 'T') //não é T
                                if(relacionamento.tipo_relacionamento.Contains(ListaRelacionamentos.FiltroRelacionamentoTipo) == false)
                                    continue;
                            #endregion Auxiliar Dependedo do Filtro

                            //Filtro período Aniversariantes
                            if (!dataInicial.EstaNullOuMinValue())
                            {
                                // Legal entities never appear in the birthday listing, even when
                                // they have a birth date stored.
                                if (relacionamento.data_nascimento.EstaNullOuMinValue() || relacionamento.tipo_fisica_juridica == "J")
                                    continue;
                                
                                //Mês e Dia variando de 0101 a 1231
                                DateTime nascimento = relacionamento.data_nascimento.Value;
                                // Encodes month and day as month*100+day through zero-padded text.
                                // For example, 7 March becomes "03"+"07", which is 307. The values
                                // run from 101 to 1231.
                                var nascimentoNormalizado=short.Parse(nascimento.Month.ToString().PadLeft(2,'0')+nascimento.Day.ToString().PadLeft(2,'0'));

                                // The year is dropped on both ends, so only the calendar day
                                // counts. With a period of 01/03 to 15/03 the range is 301 to 315.
                                // Someone born 07/03/1980 (307) is kept, and someone born 20/03
                                // (320) is skipped.
                                var dataInicialNormalizado = short.Parse(dataInicial.Month.ToString().PadLeft(2, '0') + dataInicial.Day.ToString().PadLeft(2, '0'));
                                var dataFinalNormalizado = short.Parse(dataFinal.Month.ToString().PadLeft(2, '0') + dataFinal.Day.ToString().PadLeft(2, '0'));

                                //Ignora Registros fora do filtro
                                if(nascimentoNormalizado < dataInicialNormalizado || nascimentoNormalizado > dataFinalNormalizado)
                                    continue;
                            }

                            //Prepara o registro
                            var relatorioRegistro = new relatorioRelacionamento();
                            // Only the fields this listing prints are filled. The others keep
                            // their defaults.
                            relatorioRegistro.codigoRelacionamento = relacionamento.codi_relacionamento;
                            relatorioRegistro.nomeRazaoSocial = relacionamento.nome_razao_social;
                            relatorioRegistro.nomeFantasia = relacionamento.nome_fantasia;
                            relatorioRegistro.numeroTelefone = TrataString.FormataTelefone(relacionamento.fone_primario);
                            relatorioRegistro.numeroCelular = TrataString.FormataTelefone(relacionamento.fone_celular);
                            // Null birth dates become DateTime.MinValue. This can only happen when
                            // no period is set, because the period filter already skips them.
                            relatorioRegistro.dataNascimento = relacionamento.data_nascimento ?? DateTime.MinValue;
                            // Contract codes other than F, L, R or A leave tipoContrato null.
                            if (relacionamento.tipo_contrato == "F") relatorioRegistro.tipoContrato = "Full";
                            else if (relacionamento.tipo_contrato == "L") relatorioRegistro.tipoContrato = "Local";
                            else if (relacionamento.tipo_contrato == "R") relatorioRegistro.tipoContrato = "Remoto";
                            else if (relacionamento.tipo_contrato == "A") relatorioRegistro.tipoContrato = "Avulso";


                        //Adiciona a lista para impressão
                        listaGravacoes.Add(relatorioRegistro);
                    }
                    #endregion
                   

                    //Filtro
                    filtroEscrito += " - Lista de Nomes e Telefones";
                    // With a period of 05/03 to 10/03 this appends "\nAniversariantes de 05/03 a
                    // 10/03" to the caption.
                    if (!dataInicial.EstaNullOuMinValue()) filtroEscrito += "\nAniversariantes de " + dataInicial.Day.ToString().PadLeft(2, '0') + "/" + dataInicial.Month.ToString().PadLeft(2, '0');
                    // Without a period, both dates are MinValue and equal, so nothing is added. A
                    // one-day period shows just its single date.
                    if (dataInicial != dataFinal) filtroEscrito += " a " + dataFinal.Day.ToString().PadLeft(2, '0') + "/" + dataFinal.Month.ToString().PadLeft(2, '0');
                }

                //Relatório Analítico
                if (classeRelatorio is RelatorioAnalitico)
                {
                    #region [-] Cria uma listagem agrupada por relacionamento
                    // Unlike the synthetic loop, inactive rows and low nume_codigo_reduzido values
                    // are kept. Only the type letter filters rows here, and activity is printed as
                    // SIM or NÃO.
                    foreach (var relacionamento in consultaRelacionamentoDados)
                    {
                        #region Auxiliar Dependedo do Filtro
                        if (ListaRelacionamentos.FiltroRelacionamentoTipo != 'T') //não é T
                            if (relacionamento.tipo_relacionamento.Contains(ListaRelacionamentos.FiltroRelacionamentoTipo) == false)
                                continue;
                        #endregion Auxiliar Dependedo do Filtro

                        var relatorioRegistro = new relatorioRelacionamento();
                        relatorioRegistro.codigoRelacionamento = relacionamento.codi_relacionamento;
                        relatorioRegistro.nomeRazaoSocial = relacionamento.nome_razao_social;
                        relatorioRegistro.nomeFantasia = relacionamento.nome_fantasia;

                        // The label follows the screen's filter letter, not the row's own
                        // tipo_relacionamento.
                        if(ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
                            relatorioRegistro.tipoRelacionamento = "Cliente";
                        else if (ListaRelacionamentos.FiltroRelacionamentoTipo == 'F')
                            relatorioRegistro.tipoRelacionamento = "Fornecedor";
                        else
                            relatorioRegistro.tipoRelacionamento = "Cliente/Fornecedor ";

                        // Any value other than "F" is treated as a legal entity, which takes the
                        // CNPJ and IE numbers instead of CPF and RG.
                        relatorioRegistro.tipoPessoa = relacionamento.tipo_fisica_juridica == "F" ? "FÍSICA" : "JURÍDICA";
                        if (relacionamento.tipo_fisica_juridica == "F") relatorioRegistro.numeroCpfCnpj = relacionamento.nume_cpf; else relatorioRegistro.numeroCpfCnpj = relacionamento.nume_cnpj;
                        if (relacionamento.tipo_fisica_juridica == "F") relatorioRegistro.numeroRgIe =relacionamento.nume_rg; else relatorioRegistro.numeroRgIe = relacionamento.nume_ie;

                        
                        // data_cadastro is parsed from its own text form. If that fails, the value
                        // stays at the default DateTime.
                        var dataCadastro = new DateTime();
                        DateTime.TryParse(relacionamento.data_cadastro.ToString(), out dataCadastro);  
                        // Missing credit limits print as zero.
                        relatorioRegistro.limiteTotal = relacionamento.limi_total_cliente.GetValueOrDefault();
                        relatorioRegistro.limiteUsado = relacionamento.limi_usado.GetValueOrDefault();
                        relatorioRegistro.dataCadastro = dataCadastro;

                        relatorioRegistro.nomeContato =  relacionamento.nome_contato;
                        relatorioRegistro.emailContato=relacionamento.mail_relacionamento;
                        relatorioRegistro.numeroTelefone = TrataString.FormataTelefone(relacionamento.fone_primario);
                        relatorioRegistro.numeroTelefone2 = TrataString.FormataTelefone(relacionamento.fone_secundario);
                        relatorioRegistro.numeroCelular = TrataString.FormataTelefone(relacionamento.fone_celular);

                        relatorioRegistro.endeLogradouro = relacionamento.ende_logradouro;
                        relatorioRegistro.endeNumero = relacionamento.ende_nume;
                        relatorioRegistro.endeBairro = relacionamento.ende_bairro;
                        // Calls the binding converter directly, with null target type, parameter
                        // and culture, to turn the municipality code into a name.
                        relatorioRegistro.nomeMunicipio = new ConversorMunicipioCodigoNome().Convert(relacionamento.codi_municipio, null, null, null).ToString();
                        relatorioRegistro.endeCep = relacionamento.ende_cep;

                        // Missing bank details print as "NÃO INFORMADO". The operation fields
                        // always get that text, and the bank code and name fields are left unset.
                        relatorioRegistro.numeAgencia1 = relacionamento.nume_agencia1 ?? "NÃO INFORMADO";
                        relatorioRegistro.numeConta1 = relacionamento.nume_conta1 ?? "NÃO INFORMADO";
                        relatorioRegistro.numeOperacao1 ="NÃO INFORMADO";

                        relatorioRegistro.numeAgencia2 = relacionamento.nume_agencia2 ?? "NÃO INFORMADO";
                        relatorioRegistro.numeConta2 = relacionamento.nume_conta2 ?? "NÃO INFORMADO";
                        relatorioRegistro.numeOperacao2 = "NÃO INFORMADO";

                        relatorioRegistro.statAtivo = relacionamento.stat_ativo ? "SIM" : "NÃO";
                        relatorioRegistro.observacao = relacionamento.obse_relacionamento;
                        
                        //Adiciona a lista para impressão
                        listaGravacoes.Add(relatorioRegistro);
                    }
                    #endregion

                    //Filtro
                    filtroEscrito += " - Dados Cadastrais";
                }
            }
            #endregion

            //Filtro centro de custo
            filtroEscrito += " - Centro de Custos: " + centroDeCustosComboBox.Text;

            //Validação da impressão
            if (!listaGravacoes.Any())
            {
                // Stops here, before the report gets a data source or parameters, when every row
                // was filtered out.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.");
                return;
            }

            //Ordenação por mês e dia
            if (dataInicial.EstaNullOuMinValue()) classeRelatorio.SetDataSource(listaGravacoes.OrderBy(p => p.nomeRazaoSocial));
            else classeRelatorio.SetDataSource(listaGravacoes.OrderBy(p => p.dataNascimento.Month).ThenBy(q => q.dataNascimento.Day));

            //Define params do Report
            relatorio.Parametros.Clear();
            // The rows were just sorted by name, or with a period by birth month then day, so
            // birthdays read in calendar order. Parameters are cleared first so values from a
            // previous run on the same report object are not carried over.
            relatorio.DefineParametro("tipoRelacionamento", ListaRelacionamentos.FiltroRelacionamentoTipo.ToString());
            // Only the analytic report gets codiRelacionamento. It takes the raw SelectedValue of
            // the combo matching the filter letter, or 0 when nothing is selected.
            if (relatorio.ClasseRelatorio is RelatorioAnalitico && ListaRelacionamentos.FiltroRelacionamentoTipo == 'F')relatorio.DefineParametro("codiRelacionamento", fornecedorComboBox.SelectedIndex!=-1?fornecedorComboBox.SelectedValue:0);
            if (relatorio.ClasseRelatorio is RelatorioAnalitico && ListaRelacionamentos.FiltroRelacionamentoTipo == 'C') relatorio.DefineParametro("codiRelacionamento", clienteComboBox.SelectedIndex!=-1?clienteComboBox.SelectedValue:0);
            if (relatorio.ClasseRelatorio is RelatorioAnalitico && ListaRelacionamentos.FiltroRelacionamentoTipo == 'T') relatorio.DefineParametro("codiRelacionamento", relacionamentoComboBox.SelectedIndex!=-1?relacionamentoComboBox.SelectedValue:0);
            // The caption now combines the type, the report name, any birthday period and the cost
            // centre text shown in its combo.
            relatorio.DefineParametro("FiltroRelatorio", filtroEscrito);
            relatorio.FonteDeDadosLocal = true;
            new Report(relatorio, true, false, "", false, "", 1);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the window rather than closing it. Marking the key handled stops
            // further processing of it.
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }

            // F9 runs the same validation and printing path as the report button.
            if(e.Key==Key.F9)
            {
                relatorioButton_OnClick(null,null);
                e.Handled = true;
            }
        }

        #endregion

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Hides instead of closing, so the same window can be shown again with its selections
            // kept.
            Hide();
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the report list is swallowed and replaced by a simulated Tab key-down
            // through KeyboardSimulator, moving focus onward instead of starting the report.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        #region [+] Pesquisa

        private void FornecedorPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens a supplier-only ListaRelacionamentos as a modal popup owned by this window.
            // ComboBoxRetornoPesquisa points the search at fornecedorComboBox, so a chosen
            // supplier comes back there.
            Popup popup =
       new Popup(new ListaRelacionamentos('F')
       {
           ListaBaseTela =
           {
               AbertaComoPopup = true,
               ComboBoxRetornoPesquisa = fornecedorComboBox,
               TipoComboBoxItem = typeof(RelacionamentosItem)
           }
       }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void ClientePesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Same modal search limited to customers, returning the choice into clienteComboBox.
            Popup popup =
                new Popup(new ListaRelacionamentos('C')
                {
                    ListaBaseTela =
                    {
                        AbertaComoPopup = true,
                        ComboBoxRetornoPesquisa = clienteComboBox,
                        TipoComboBoxItem = typeof(RelacionamentosItem)
                    }
                }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void RelacionamentoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Same modal search over all relationships ('T'), returning the choice into
            // relacionamentoComboBox.
            Popup popup =
                new Popup(new ListaRelacionamentos('T')
                {
                    ListaBaseTela =
                    {
                        AbertaComoPopup = true,
                        ComboBoxRetornoPesquisa = relacionamentoComboBox,
                        TipoComboBoxItem = typeof(RelacionamentosItem)
                    }
                }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        #endregion

        private void Window_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, including a return from a search popup or the report
            // viewer, so focus always lands in the start date box.
            dataInicialTextBox.Focus();
        }
    }

    #region [+] Classe relacionamento

    /// <summary>
    /// Flat row type set as the data source of both reports. Each loop fills only the fields its
    /// report prints, and the rest stay null or default.
    /// </summary>
    public class relatorioRelacionamento
    {
        public int codigoRelacionamento { get; set; }
        public string nomeRazaoSocial { get; set; }
        public string nomeFantasia { get; set; }
        public string numeroCpfCnpj { get; set; }
        public string numeroRgIe { get; set; }
        public decimal limiteTotal { get; set; }
        public decimal limiteUsado { get; set; }
        public DateTime dataCadastro { get; set; }
        /// <summary>
        /// Holds DateTime.MinValue when the relationship has no birth date. The birthday sort uses
        /// its month and day.
        /// </summary>
        public DateTime dataNascimento { get; set; }

        public string nomeContato { get; set; }
        public string emailContato { get; set; }
        public string numeroTelefone { get; set; }
        public string numeroTelefone2 { get; set; }
        public string numeroCelular { get; set; }

        public string endeLogradouro { get; set; }
        public string endeNumero { get; set; }
        public string endeBairro { get; set; }
        public string nomeMunicipio { get; set; }
        public string endeCep { get; set; }

        public string codiBanco1 { get; set; }
        public string nomeBanco1 { get; set; }
        public string numeAgencia1 { get; set; }
        public string numeConta1 { get; set; }
        public string numeOperacao1 { get; set; }
        
        public string codiBanco2 { get; set; }
        public string nomeBanco2 { get; set; }
        public string numeAgencia2 { get; set; }
        public string numeConta2 { get; set; }
        public string numeOperacao2 { get; set; }

        /// <summary>
        /// Holds the text "SIM" or "NÃO", not a boolean.
        /// </summary>
        public string statAtivo { get; set; }
        public string possuiRestricao { get; set; }
        public string observacao { get; set; }

        public string tipoRelacionamento { get; set; }
        /// <summary>
        /// Holds "FÍSICA" or "JURÍDICA", which decides whether the CPF/RG or the CNPJ/IE numbers
        /// are shown.
        /// </summary>
        public string tipoPessoa { get; set; }
        public string tipoContrato { get; set; }
    }

    #endregion
}
