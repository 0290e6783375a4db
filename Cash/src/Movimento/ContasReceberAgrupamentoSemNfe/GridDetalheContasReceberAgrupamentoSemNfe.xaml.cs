#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Movimento.ContasReceber;
using Cash.Movimento.ContasReceberAgrupamento;
using Cash.Movimento.ContasReceberAgrupamentoSemNfe.Relatorios;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;
using Keys = System.Windows.Forms.Keys;

#endregion

namespace Cash.Movimento.ContasReceberAgrupamentoSemNfe {
    public partial class GridDetalheContasReceberAgrupamentoSemNfe : UserControl, IDetalheGrid, INotifyPropertyChanged {
        public Enum PermissaoTela {
            get { return Permissoes.Cash_Movimento_AgrupamentoDeContasAReceberTL; }
        }

        public List<string> ErrosValidacao { get; set; }


        /// <summary>
        /// This field is static, so every instance of this screen shares the same view and current
        /// grouping.
        /// </summary>
        private static BindingListCollectionView View;
        public CashEntidades Contexto;


        public BindingListCollectionView ViewAtual {
            get { return View; }
        }

        public Panel ContainerCampos {
            get { return camposGrid; }
        }

        public UIElement PrimeiroCampo {
            get { return dataAgrupamentoTextBox; }
        }

        public static bool EstaInserindo
        {
            get; set;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public GridDetalheContasReceberAgrupamentoSemNfe(CashEntidades contexto) {
            InitializeComponent();

            ErrosValidacao = new List<string>();
            View = DetalheContasReceberAgrupamento.View;
            Contexto = contexto;
            DataContext = View.CurrentItem as cash_agrupamento_conta_receber;
            
            var listaCarteiraCobranca = new CarteiraCobrancaItem().ListaItens;
            // The "TODAS" entry has key 0. Grouping treats portfolio 0 as "no portfolio filter".
            listaCarteiraCobranca.Insert(0, new ItemCaixaCombinacao(null, 0, "TODAS"));
            // The current selection is read before the list is replaced and falls back to 0
            // ("TODAS").
            var indiceCarteiraCobranca = carteiraAgruparComboBox.SelectedValue ?? 0;
            carteiraAgruparComboBox.ItemsSource = listaCarteiraCobranca;
            carteiraAgruparComboBox.SelectedValue = indiceCarteiraCobranca;
        }


        private void GridDetalheVenda_OnLoaded(object sender, RoutedEventArgs e) {
            if (!View.IsAddingNew && View.CurrentItem != null) {
                var agrupamento = View.CurrentItem as cash_agrupamento_conta_receber;
               
                valorBrutoLabel.Content = $"{agrupamento.valo_documento:###,###,##0.00}";
                valorLiquidoLabel.Content = $"{agrupamento.valo_liquido:###,###,##0.00}";

                var valorRecebimento = agrupamento.cash_agrupamento_conta_receber_recebimento.Sum(p => p.valo_recebimento);

                valorPagoLabel.Content = $"{valorRecebimento:###,###,##0.00}";
                // "Troco" is shown when the amount paid reaches the liquid value. The difference
                // is shown as a positive number. Example: liquid 100.00 and paid 120.00 shows
                // Troco 20.00.
                tipoPagarTrocoLabel.Content = valorRecebimento >= agrupamento.valo_liquido ? "Troco" : "Valor a Receber";
                valorPagarTrocoLabel.Content =
                    $"{Math.Abs(agrupamento.valo_liquido - valorRecebimento):###,###,##0.00}";

                // The load recalculates totals. A save happens only when that recalculation
                // changed the status.
                var ultimaSituacao = agrupamento.situ_conta;
                AtualizaTotaisAgrupamento();
                if (ultimaSituacao != agrupamento.situ_conta)

                    Contexto.SaveChanges();
                
            }

            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "").ListaItens;
        }


        public void InicializaNovo(object itemPrevio) {
            var agrupamentoAdicionado = (cash_agrupamento_conta_receber)View.AddNew();
            DataContext = agrupamentoAdicionado;
            DetalheContasReceberAgrupamento.View.MoveCurrentTo(agrupamentoAdicionado);

            agrupamentoAdicionado.codi_empresa = EmpresaRegistrada.codi_empresa;

            agrupamentoAdicionado.data_vencimento = agrupamentoAdicionado.data_juros = agrupamentoAdicionado.data_agrupamento = DateTime.Today;
            agrupamentoAdicionado.valo_documento = agrupamentoAdicionado.valo_liquido = agrupamentoAdicionado.valo_liquidado = 0;
            agrupamentoAdicionado.situ_conta = "NOVA";
            agrupamentoAdicionado.obse_documento = "";


            agrupamentoAdicionado.codi_carteira_cobranca_agrupar = 0;

            // The portfolio is copied from the last grouping row returned by the query. The whole
            // table is loaded to find it, and no ordering is applied. With no groupings, the value
            // is 0.
            if (Contexto.cash_agrupamento_conta_receber.Any())
                agrupamentoAdicionado.codi_carteira_cobranca =
                    (Contexto.cash_agrupamento_conta_receber.ToList()).Last().codi_carteira_cobranca;
            else
                agrupamentoAdicionado.codi_carteira_cobranca = 0;


            decimal percTemp = 0;
            // The stored parameter uses "." as the decimal separator and is parsed after swapping
            // it for ",". Example: "2.5" becomes "2,5", which is 2.5 under a culture using "," as
            // its decimal separator. If parsing fails, the rate is 0.
            decimal.TryParse(GerenciadorParametros
                    .ObterParametro(EmpresaRegistrada, Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".",
                        ",")
                , out percTemp);


            agrupamentoAdicionado.perc_multa = percTemp;

            decimal percJurosTemp = 0;
            decimal.TryParse(GerenciadorParametros
                    .ObterParametro(EmpresaRegistrada, Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".",
                        ",")
                , out percJurosTemp);
            agrupamentoAdicionado.perc_juro_diario = percJurosTemp;


            // Offers only customers who have at least one bill that is not LIQUIDADA. Bills with
            // no linked customer are skipped below.
            var listaRelacionamentos =
                (Contexto.cash_conta_receber.Where(p => p.situ_conta != "LIQUIDADA").Select(p => p.geral_relacionamento)
                    .Distinct().OrderBy(q => q.nome_razao_social)).AsNoTracking().ToList();

            var listaCombo = new List<ItemCaixaCombinacao>();

            foreach (var entidade in listaRelacionamentos) {
                if (entidade == null)
                    continue;
                // The label is the company name, then " / trade name" only when that is filled in
                // and differs from the company name, then the state registration if present.
                listaCombo.Add(new ItemCaixaCombinacao {
                    chaveNumerica = entidade.codi_relacionamento,
                    texto = entidade.nome_razao_social + (string.IsNullOrWhiteSpace(entidade.nome_fantasia) ||
                                                          entidade.nome_razao_social == entidade.nome_fantasia
                                ? ""
                                : " / " + entidade.nome_fantasia) +
                            (string.IsNullOrWhiteSpace(entidade.nume_ie) ? "" : " " + entidade.nume_ie)
                });
            }

            clienteComboBox.ItemsSource = listaCombo;
            clienteComboBox.SelectedIndex = 0;

            EstaInserindo = true;
            clienteComboBox.defineEditavel(true);
            // This focuses the first field whenever it becomes visible.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        public bool AntesDeGravar() {
            var agrupamentoAdicionado = View.CurrentItem as cash_agrupamento_conta_receber;

            // The grouping date must not be in the future, and its year must be 2016 or later.
            if (agrupamentoAdicionado.data_agrupamento > DateTime.Today||Convert.ToDateTime(agrupamentoAdicionado.data_agrupamento).Year<2016) {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data do Agrupamento Recusada. Verifique !",
                        CorFundo.VERMELHO);
                    dataAgrupamentoTextBox.Focus();
                return false;
            }
  
            if (agrupamentoAdicionado.valo_liquido <= 0) {
                MensagemAlerta.Exibe(
                        UsuarioRegistrado.nome_usuario + ", O Agrupamento não pode ter valor igual ou menor que zero.",
                        CorFundo.VERMELHO);
                clienteComboBox.Focus();
                // After focus returns to the customer box, a Tab keypress is simulated to move
                // focus to the next field.
                KeyboardSimulator.KeyPress(Keys.Tab);
                return false;
            }

            if (agrupamentoAdicionado.codi_relacionamento.EstaNuloOuZero()) {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Cliente inválido.", CorFundo.VERMELHO);
                clienteComboBox.Focus();
                return false;
            }

            // A new grouping becomes A RECEBER on its first save.
            if (agrupamentoAdicionado.situ_conta == "NOVA")
            {
                agrupamentoAdicionado.situ_conta = "A RECEBER";
            }
            // The grouping's added amount ("S") and deducted amount ("U") are spread over its
            // bills in proportion to each bill's open value. Each share is rounded to 2 places.
            // The last item takes whatever remains, so the shares always add up to the grouping
            // total. Example: an added amount of 10.00 over bills open for 33.33, 33.33 and 33.34
            // (valo_documento 100.00) gives 3.33, 3.33 and 10.00 - 6.66 = 3.34.
            var itensTotal = agrupamentoAdicionado.cash_agrupamento_conta_receber_item.Count;
            var percentualValor = agrupamentoAdicionado.valo_acrescimo;
            var percentualValorDedu = agrupamentoAdicionado.valo_deducao;
            decimal valor = 0;

            // The counter is 1-based. It is compared with itensTotal to detect the last item,
            // which receives the remainder instead of a proportional share.
            var itensRealizado = 1;

            foreach (var item in agrupamentoAdicionado.cash_agrupamento_conta_receber_item.ToList()) {
                var contaReceber =
                    Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == item.codi_conta_receber);
                if (contaReceber == null)
                    continue;

                var valorBaseConta = contaReceber.valo_aberto
                    - contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "S").Sum(p => p.valo_dedu_acres)
                    + contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "U").Sum(p => p.valo_dedu_acres);

                for (var tipoDeducaoAcrescimo = 1; tipoDeducaoAcrescimo <= 2; tipoDeducaoAcrescimo++) {

                    valor = tipoDeducaoAcrescimo == 1
                            ? agrupamentoAdicionado.valo_acrescimo
                            : agrupamentoAdicionado.valo_deducao;

                    var tipoDeducaoAcr = tipoDeducaoAcrescimo == 1 ? "S" : "U";

                    var descricaoAcrescimoOuDedução =
                        (tipoDeducaoAcrescimo == 1 ? "ACRÉSCIMO" : "DEDUÇÃO") +
                        " DO AGRUPAMENTO Nº " +
                        agrupamentoAdicionado.codi_agrupamento_conta_receber;

                    // When the amount is zero or less, the bill's existing entry of this type is
                    // deleted and no new share is created. Only the first matching entry is
                    // removed.
                    if (valor <= 0) {
                        if (contaReceber.cash_conta_receber_dedu_acres.Any(
                            p => p.tipo_dedu_acres == tipoDeducaoAcr))
                            Contexto.cash_conta_receber_dedu_acres.DeleteObject(
                                contaReceber.cash_conta_receber_dedu_acres.First(p => p.tipo_dedu_acres == tipoDeducaoAcr));
                        continue;
                    }

                    decimal novoValor;

                    if (
                        contaReceber.cash_conta_receber_dedu_acres.All(
                            p => p.tipo_dedu_acres != tipoDeducaoAcr)) {

                        if (itensRealizado != itensTotal)
                            novoValor =
                                Math.Round(
                                    ((decimal) (contaReceber.valo_aberto/agrupamentoAdicionado.valo_documento))*
                                    valor, 2);
                        else
                            novoValor = tipoDeducaoAcrescimo == 1 ? percentualValor : percentualValorDedu;

                        var dedu = new cash_conta_receber_dedu_acres {
                            tipo_dedu_acres = tipoDeducaoAcr,
                            data_dedu_acres = agrupamentoAdicionado.data_agrupamento,
                            codi_conta_receber = item.codi_conta_receber,
                            desc_dedu_acres = descricaoAcrescimoOuDedução,
                            valo_dedu_acres = novoValor
                        };
                        contaReceber.cash_conta_receber_dedu_acres.Add(dedu);
                    }
                    else {
                        var dedu =
                            contaReceber.cash_conta_receber_dedu_acres.First(
                                p => p.tipo_dedu_acres == tipoDeducaoAcr);

                        // When a share of this type already exists, the base is the bill's open
                        // value with its recorded "S" and "U" shares taken back out, as read
                        // before this save changed them. The entry is then updated in place, so
                        // a second save does not add a second "S" or "U" entry.
                        if (itensRealizado != itensTotal)
                            novoValor =
                                Math.Round(
                                    (decimal) ((valorBaseConta/
                                     agrupamentoAdicionado.valo_documento)*
                                    valor), 2);
                        else
                            novoValor = tipoDeducaoAcrescimo == 1 ? percentualValor : percentualValorDedu;
                      
                        dedu.valo_dedu_acres = novoValor;
           
                    }

                    // Keeps the remainder left for the last item. Each share given out is
                    // subtracted from the running total of its own type.
                    if (tipoDeducaoAcrescimo == 1)
                        percentualValor -= novoValor;
                    else
                        percentualValorDedu -= novoValor;
                }
               
                // Balance rule shared with the item removal and with AtualizaTotaisAgrupamento.
                // "A" and "S" are additions, "D" and "U" are deductions, "M" is fine and "J" is
                // interest. Liquid = document + M + J + additions - deductions. Open = liquid -
                // received.
                var valorAcrescimo = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "S").Sum(p => p.valo_dedu_acres);
                var valorDeducao = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U").Sum(p => p.valo_dedu_acres);

                var valorMulta = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "M").Sum(p => p.valo_dedu_acres);
                var valorJuros = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J").Sum(p => p.valo_dedu_acres);

                contaReceber.valo_liquido =
                    contaReceber.valo_documento
                    + valorMulta
                    + valorJuros
                    + valorAcrescimo
                    - valorDeducao;
                contaReceber.valo_liquidado =
                    contaReceber.cash_conta_receber_recebimento
                        .Sum(p => p.valo_recebimento);
             
                contaReceber.valo_aberto = contaReceber.valo_liquido - contaReceber.valo_liquidado;

                // Keeps the bill's split entries (rateio) summing to the new liquid value. Each
                // entry is scaled by its weight in the old sum. Example: liquid goes from 100 to
                // 110 with entries 60 and 40; 60 + 10*60/100 = 66 and 40 + 10*40/100 = 44. Any
                // residue left by the division is added to the last entry.
                var lista = contaReceber.cash_conta_receber_rateio;
                var soma = lista.Sum(p => p.valo_rateio);
                // This unbraced if governs the whole inner block. Nothing is adjusted when the
                // split list is empty.
                if (contaReceber.valo_liquido != soma)
                   
                    if (lista.Count() != 0)
                    {
                        var difDestribuicaoLiquido = (decimal?) contaReceber.valo_liquido - soma;
                    
                        decimal? correcao;
                        foreach (var rateio in lista)
                        {
                            var valo_rateio = rateio.valo_rateio;
                            correcao = difDestribuicaoLiquido * rateio.valo_rateio;
                            rateio.valo_rateio = (valo_rateio + (correcao / soma));
                        }
                            var somaNova = lista.Sum(p => p.valo_rateio);
                        var diferenca = contaReceber.valo_liquido - somaNova;
                        if (diferenca!=0)
                        {
                            var lastlista = lista.ElementAt(lista.Count() - 1);
                            lastlista.valo_rateio +=  diferenca;

                        }
                    }
                   
                itensRealizado++;
            }
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item) {
            // After a save, the customer's credit limit is reprocessed. A null or zero customer is
            // skipped.
            var codigoCliente = (View.CurrentItem as cash_agrupamento_conta_receber).codi_relacionamento;
            if (!codigoCliente.EstaNuloOuZero())
                new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes(codigoCliente.Value);
            return true;
        }

        public bool AoCancelar() {
            return true;
        }

        public bool AoAlterarOuIncluir() {
            clienteComboBox.defineEditavel(false);
            return true;
        }


        public void AlteracaoEncerrada() {
        }

        private void clienteButton_Click(object sender, RoutedEventArgs e) {
            // After the search popup closes, the customer list is reloaded and the previous
            // selection restored.
            var historicoPadraoPesquisa = new ListaRelacionamentos('C');
            historicoPadraoPesquisa.ListaBaseTela.AbertaComoPopup = true;
            historicoPadraoPesquisa.ListaBaseTela.ComboBoxRetornoPesquisa = clienteComboBox;

            historicoPadraoPesquisa.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            var popup = new Popup(historicoPadraoPesquisa, Window.GetWindow(this));
            popup.ShowDialog();

            var itemSelecionado = clienteComboBox.SelectedValue;
            clienteComboBox.ItemsSource =
                new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "").ListaItens;
            clienteComboBox.SelectedValue = itemSelecionado;
        }

        private void CarteiraPesquisaButton_OnClick(object sender, RoutedEventArgs e) {
            var relacionamentoAPesquisar = new ListaCarteiraCobranca();
            relacionamentoAPesquisar.ListaBaseTela.AbertaComoPopup = true;
            relacionamentoAPesquisar.ListaBaseTela.ComboBoxRetornoPesquisa = carteiraComboBox;

            relacionamentoAPesquisar.ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);
            var popup = new Popup(relacionamentoAPesquisar, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void GridDetalheVenda_OnPreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key != Key.Insert)
                return;
            e.Handled = true;

            incluirItemButton_OnClick(null, null);
        }

        private void excluirItemButton_OnClick(object sender, RoutedEventArgs e) {
            // A visible edit button means the screen is not in edit mode, so no removal is
            // allowed.
            if ((TreeHelper.TryFindParent<DetalheBase>(this)).alterarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", é necessário entrar em modo de edição para alterar dados da venda.", CorFundo.LARANJA);
                return;
            }

            var agrupamento = View.CurrentItem as cash_agrupamento_conta_receber;

            // A grouping must keep at least one item.
            if (agrupamento.cash_agrupamento_conta_receber_item.Count == 1)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não é permitido o Agrupamento sem Lançamentos.",
                    CorFundo.LARANJA);
                return;
            }

            var contaReceber =
                (itensVendaDataGrid.SelectedCells.First().Item as cash_agrupamento_conta_receber_item);
           
            // The item is refused when its open value is equal to or greater than the grouping's
            // open value.
            if (contaReceber.valo_aberto >= agrupamento.valo_aberto)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O valor do Lançamento é MAIOR que o VALOR ABERTO.", CorFundo.LARANJA);
                return;
            }

            // Once any payment is recorded on the grouping, items can no longer be removed.
            if (agrupamento.cash_agrupamento_conta_receber_recebimento.Any())
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", não é permitido excluir Lançamento quando já há baixa Parcial ou Total.",
                    CorFundo.LARANJA);
                return;
            }

            try {

                // The value 0 unlinks the bill. Grouping selection treats null and 0 alike as "not
                // grouped".
                contaReceber.cash_conta_receber.codi_agrupamento = 0;

                var contaRecBanco = Contexto.cash_conta_receber
                    .FirstOrDefault(p => p.codi_conta_receber == contaReceber.codi_conta_receber);

                if (contaRecBanco != null) {
                    // The "S" and "U" entries came from this grouping. They are deleted before the
                    // bill's balances are recalculated with the shared rule.
                    var acrescimo =
                        contaRecBanco.cash_conta_receber_dedu_acres.FirstOrDefault(p => p.tipo_dedu_acres == "S");
                    if (acrescimo != null) Contexto.cash_conta_receber_dedu_acres.DeleteObject(acrescimo);

                    var deducao =
                        contaRecBanco.cash_conta_receber_dedu_acres.FirstOrDefault(p => p.tipo_dedu_acres == "U");
                    if (deducao != null) Contexto.cash_conta_receber_dedu_acres.DeleteObject(deducao);

                    var somaacres =
                        contaRecBanco.cash_conta_receber_dedu_acres.Where(
                            p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "S")
                            .Sum(p => p.valo_dedu_acres);
                    var somadedu =
                        contaRecBanco.cash_conta_receber_dedu_acres.Where(
                            p => p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U")
                            .Sum(p => p.valo_dedu_acres);
                    var somaMultas =
                        contaRecBanco.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "M")
                            .Sum(p => p.valo_dedu_acres);
                    var somaJuros =
                        contaRecBanco.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J")
                            .Sum(p => p.valo_dedu_acres);

                    contaRecBanco.valo_liquido = contaRecBanco.valo_documento + somaMultas + somaJuros + somaacres -
                                                 somadedu;
                    contaRecBanco.valo_liquidado =
                        contaRecBanco.cash_conta_receber_recebimento.Sum(
                            p => p.valo_recebimento);
                    contaRecBanco.valo_aberto = contaRecBanco.valo_liquido - contaRecBanco.valo_liquidado;
               var     lista = contaRecBanco.cash_conta_receber_rateio;
                                var soma = lista.Sum(p => p.valo_rateio);
                        if(contaRecBanco.valo_liquido != soma)
                      
                            if (lista.Count() != 0)
                            {
                                var difDestribuicaoLiquido = (decimal?)contaRecBanco.valo_liquido - soma;

                                decimal? correcao;
                                foreach (var rateio in lista)
                                {
                                    var valo_rateio = rateio.valo_rateio;
                                    
                                    correcao = difDestribuicaoLiquido * rateio.valo_rateio;
                                    rateio.valo_rateio = (valo_rateio + (correcao / soma));
                                }
                                var somaNova = lista.Sum(p => p.valo_rateio);
                                var diferenca = contaRecBanco.valo_liquido - somaNova;
                                if (diferenca != 0)
                                {
                                    var lastlista = lista.ElementAt(lista.Count() - 1);
                                    lastlista.valo_rateio += diferenca;

                                }
                            }

                    }

                // The item is taken out of the grouping's collection and also deleted from the
                // context, so the save removes the row.
                agrupamento.cash_agrupamento_conta_receber_item.Remove(contaReceber);
                Contexto.cash_agrupamento_conta_receber_item.DeleteObject(contaReceber);

                AtualizaTotaisAgrupamento();
                TreeHelper.TryFindParent<DetalheBase>(this)
                    .GravaRegistro(true);
                var codigoCliente = agrupamento.codi_relacionamento;
                if (!codigoCliente.EstaNuloOuZero())
                    new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes(codigoCliente.Value);
            }
            catch (Exception ex) {
                MessageBox.Show("Erro no TryFind<DetalheBase> exclusão do Lançamento Agrupado:" + ex.Message);
            }
            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", exclusão efetuada com sucesso.", CorFundo.VERDE, 0);
            confirmarPeriodoButton.Focus();
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        private void ItensVendaDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Delete) {
                e.Handled = true;
                // The Delete key removes the item only when the current cell is not being edited.
                // The key is consumed in either case.
                if (!itensVendaDataGrid.CelulaSelecionada.IsEditing) {
                    excluirItemButton_OnClick(null, null);
                }
            }
        }

        private void RecebimentosDataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (recebimentosBaixaButton.IsEnabled)
                recebimentosBaixaButton_OnClick(null, null);
        }

        private void incluirItemButton_OnClick(object sender, RoutedEventArgs e) {
            var itemAtual = (View.CurrentItem as cash_agrupamento_conta_receber);
            if (itemAtual.situ_conta =="LIQUIDADA")
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não é permitido incluir Lançamento em Agrupamento LIQUIDADO.",
               CorFundo.LARANJA);

                // In a LIQUIDADA grouping, only one specific login may go on, and only after
                // answering Sim.
                if (UsuarioRegistrado.logi_usuario != "BELLENO" || MensagemAlerta.Pergunta("Posso incluir assim mesmo ?",CorFundo.AMARELO,
                        BotoesVisiveis.SIM_NAO, 0) == BotaoSelecao.NAO)
                    return;
                
            }
                
            var selecaoLancamento = new SelecaoAgrupamentoItem(itemAtual, Contexto);
            selecaoLancamento.Owner = Window.GetWindow(this);

            // The grouping's document value is rebuilt from the items' open values. The record is
            // then saved and the totals recalculated.
            selecaoLancamento.SelecaoSucesso += (o, args) => {
                itemAtual.cash_agrupamento_conta_receber_item.Add(selecaoLancamento.ItemAtual);
                itemAtual.valo_documento =
                    itemAtual.cash_agrupamento_conta_receber_item.Sum(q => q.valo_aberto);
                TreeHelper.TryFindParent<DetalheBase>(this)
                    .GravaRegistro(true);
                AtualizaTotaisAgrupamento();
            };

            selecaoLancamento.ShowDialog();                 
           
        }

        private void recebimentosBaixaButton_OnClick(object sender, RoutedEventArgs e) {
            cash_agrupamento_conta_receber itemAtual = (View.CurrentItem as cash_agrupamento_conta_receber);

            var selecaoLancamento = new SelecaoRecebimentoAgrupamento(itemAtual, Contexto);
            selecaoLancamento.RecebimentoGravado += (o, args) => {
               
                AtualizaTotaisAgrupamento();
                TreeHelper.TryFindParent<DetalheBase>(this)
                    .GravaRegistro(true);

                var codigoCliente = itemAtual.codi_relacionamento;
                if (!codigoCliente.EstaNuloOuZero())
                    new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes(codigoCliente.Value);
            };
            selecaoLancamento.Owner = Window.GetWindow(this);
            selecaoLancamento.ShowDialog();
        }


        private void RecebimentosDataGrid_OnLoadingRow(object sender, DataGridRowEventArgs e) {
            // The row headers show 1-based row numbers.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// Editing a payment row in the grid recalculates the totals and saves at once. This relies
        /// on NotifyOnSourceUpdated on the bound columns.
        /// </summary>
        private void RecebimentosDataGrid_OnSourceUpdated(object sender, DataTransferEventArgs e) {
            AtualizaTotaisAgrupamento();
            TreeHelper.TryFindParent<DetalheBase>(this).GravaRegistro(true);
        }

        private void barraRolagemItemFinal() {
            // The grid scrolls to the last item only when it has at least 8 items.
            if (itensVendaDataGrid.Items.Count < 8)
                return;
            itensVendaDataGrid.ScrollIntoView(itensVendaDataGrid.Items.GetItemAt(itensVendaDataGrid.Items.Count - 1));
            itensVendaDataGrid.UpdateLayout();
        }

        private void ItensDataGridCell_GotFocus(object sender, RoutedEventArgs e) {
            (sender as DataGridCell).BorderThickness = new Thickness(1);
            (sender as DataGridCell).BorderBrush = System.Windows.Media.Brushes.Red;
            // A white cell gets black and yellow colors while focused. The lost-focus handler
            // turns black back into white.
            if ((sender as DataGridCell).Background == System.Windows.Media.Brushes.White) {
                (sender as DataGridCell).BorderBrush = System.Windows.Media.Brushes.GreenYellow;
                (sender as DataGridCell).Background = System.Windows.Media.Brushes.Black;
                (sender as DataGridCell).Foreground = System.Windows.Media.Brushes.Yellow;
            }
            else {
                ((sender as DataGridCell).Foreground) = System.Windows.Media.Brushes.Black;

                (sender as DataGridCell).Background = System.Windows.Media.Brushes.LightBlue;
            }
        }

        private void ItensDataGridCell_LostFocus(object sender, RoutedEventArgs e) {
            (sender as DataGridCell).BorderThickness = new Thickness(1);
            (sender as DataGridCell).BorderBrush = System.Windows.Media.Brushes.White;
            (sender as DataGridCell).Foreground = System.Windows.Media.Brushes.Blue;
            if ((sender as DataGridCell).Background == System.Windows.Media.Brushes.Black) {
                (sender as DataGridCell).Background = System.Windows.Media.Brushes.White;
            }
            else {
                (sender as DataGridCell).Background = System.Windows.Media.Brushes.MediumSpringGreen;
            }
        }

        private void confirmarPeriodoButton_Click(object sender, RoutedEventArgs e) {
            if (!TreeHelper.TryFindParent<DetalheBase>(this).VerificaValidade()) {
                clienteComboBox.Focus();
                return;
            }
            var itemAtual = (View.CurrentItem as cash_agrupamento_conta_receber);

            if (itemAtual.data_agrupamento > DateTime.Today || Convert.ToDateTime(itemAtual.data_agrupamento).Year < 2016)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data do Agrupamento Recusada. Verifique !",
                        CorFundo.VERMELHO);
                dataAgrupamentoTextBox.Focus();
                return;
            }

            MensagemStatus.ExibeStatus("Agrupando os lançamentos...", CorFundo.VERDE);

            var codigoCarteiraCob = itemAtual.codi_carteira_cobranca_agrupar;
            var codigoCliente = itemAtual.codi_relacionamento;

            DateTime emissaoInicial;
            // TryParse leaves DateTime.MinValue when a field is blank or invalid. A blank start
            // date therefore sets no lower bound. A blank end date matches no bill at all.
            DateTime.TryParse(emissaoInicialTextBox.Text, out emissaoInicial);

            DateTime emissaoFinal;
            DateTime.TryParse(emissaoFinalTextBox.Text, out emissaoFinal);

            DateTime vctoInicial;
            DateTime.TryParse(vctoInicialTextBox.Text, out vctoInicial);

            DateTime vctoFinal;
            DateTime.TryParse(vctoFinalTextBox.Text, out vctoFinal);

            DateTime dataJuros;
            DateTime.TryParse(dataJurosTextBox.Text, out dataJuros);

            // Títulos selecionados
            var contaRecString =  Contexto.cash_conta_receber.Where(
                    p =>
                        p.codi_relacionamento == codigoCliente &&
                        p.situ_conta != "LIQUIDADA" &&
                        p.data_emissao >= emissaoInicial &&
                        p.data_emissao <= emissaoFinal &&
                        p.data_vencimento >= vctoInicial &&
                        p.data_vencimento <= vctoFinal &&
                        (p.codi_agrupamento == null || p.codi_agrupamento == 0) &&
                        (codigoCarteiraCob == 0 || p.codi_carteira_cobranca == codigoCarteiraCob)
                ).ToList();

            // The second condition looks at grouping items in the whole context, not only this
            // grouping's items.
            if (!contaRecString.Any() && !Contexto.cash_agrupamento_conta_receber_item.Any())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", sem lançamentos para agrupar.", CorFundo.LARANJA);
                clienteComboBox.Focus();
                return;
            }
           
            // When no new bill matches, the bills already in this grouping are used again. Their
            // fines and interest are then recalculated with the current rates and date.
            if (!contaRecString.Any())
            {
                foreach (var conta in Contexto.cash_agrupamento_conta_receber_item.Where(p => p.codi_agrupamento_conta_receber == itemAtual.codi_agrupamento_conta_receber).ToList())
                {
                    contaRecString.Add(conta.cash_conta_receber);
                }
            }

            var percentualValor = decimal.Zero;
            // Removing "." lets a value shown with group separators, such as 1.234,56, parse as
            // 1234,56 under a culture whose decimal separator is ",".
            decimal.TryParse(percMultaAtrasoTextBox.Text.Replace(".", ""), out percentualValor);
            var percentualJuro = decimal.Zero;
            decimal.TryParse(percJurosAtrasoTextBox.Text.Replace(".", ""), out percentualJuro);

            // The date passed on to the fine and interest routines is one day after the date
            // typed. Example: 10/05 becomes 11/05.
            dataJuros = dataJuros.AddDays(1);


            foreach (var contaReceber in contaRecString) {

                var novoItem = new cash_agrupamento_conta_receber_item {
                    codi_conta_receber = contaReceber.codi_conta_receber
                };
                // The bill is linked to this grouping and moved to the grouping's own portfolio,
                // not to the portfolio used as a filter.
                contaReceber.codi_agrupamento = itemAtual.codi_agrupamento_conta_receber;
                contaReceber.codi_carteira_cobranca = itemAtual.codi_carteira_cobranca;
                GerenciadorContasReceber.AtualizaMultaIndividual(contaReceber, percentualValor, dataJuros);
                GerenciadorContasReceber.AtualizaJurosIndividual(contaReceber, percentualJuro, dataJuros);
                
                // The item's added column counts only interest, fines and the bill's own additions
                // ("J", "A", "M"). Its deducted column counts only "D". The grouping's "S" and "U"
                // shares are left out of both.
                novoItem.valo_acrescimo =
                    contaReceber.cash_conta_receber_dedu_acres
                        .Where(p => (p.tipo_dedu_acres == "J") || (p.tipo_dedu_acres == "A")
                        || p.tipo_dedu_acres == "M"
                        ).Sum(q => q.valo_dedu_acres);
                novoItem.valo_deducao = contaReceber.cash_conta_receber_dedu_acres
                    .Where(p => p.tipo_dedu_acres == "D").Sum(q => q.valo_dedu_acres);

                novoItem.valo_liquidado =
                    contaReceber.cash_conta_receber_recebimento.Sum(
                        q => q.valo_recebimento.HasValue ? q.valo_recebimento.Value : 0);

                // valorDedu holds the "S" total and valorAcres holds the "U" total. The item's
                // open value is the bill's open value with this grouping's own share taken back
                // out. Example: a bill open for 95.00 after a "U" share of 5.00 is listed as
                // 100.00. This keeps valo_documento from including its own spread.
                var valorDedu = contaReceber.cash_conta_receber_dedu_acres
                    .Where(p => p.tipo_dedu_acres == "S").Sum(q => q.valo_dedu_acres);
                var valorAcres = contaReceber.cash_conta_receber_dedu_acres
                    .Where(p => p.tipo_dedu_acres == "U").Sum(q => q.valo_dedu_acres);
                novoItem.valo_aberto = (contaReceber.valo_aberto.Value - valorDedu)
                                       + valorAcres;

                // A bill already in the grouping has its values refreshed in place, so it never
                // appears twice.
                if (itemAtual.cash_agrupamento_conta_receber_item.Any(
                    p => p.codi_conta_receber == novoItem.codi_conta_receber)) {
                    var itemModificar = itemAtual.cash_agrupamento_conta_receber_item.First(
                        p => p.codi_conta_receber == novoItem.codi_conta_receber);
                    itemModificar.valo_acrescimo = novoItem.valo_acrescimo;
                    itemModificar.valo_deducao = novoItem.valo_deducao;
                    itemModificar.valo_aberto = novoItem.valo_aberto;
                    itemModificar.valo_liquidado = novoItem.valo_liquidado;
                    continue;
                }
                itemAtual.cash_agrupamento_conta_receber_item.Add(novoItem);
            }

            // The save runs first so that the grouping has its key. The loop below reapplies that
            // key to the bills, because when inserting, the key copied earlier may not yet have
            // been generated.
            TreeHelper.TryFindParent<DetalheBase>(this).GravaRegistro(true);
            if (EstaInserindo)
            {
                foreach (var conta in itemAtual.cash_agrupamento_conta_receber_item.Select(p => Contexto.cash_conta_receber.FirstOrDefault(q => q.codi_conta_receber == p.codi_conta_receber)).Where(r => r != null))
                {
                    conta.codi_agrupamento = itemAtual.codi_agrupamento_conta_receber;
                }
            }
            AtualizaTotaisAgrupamento();
            Contexto.SaveChanges();
            if (!codigoCliente.EstaNuloOuZero())
                new Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes(codigoCliente.Value);
        }

        private void observacaoTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // An F9 keypress is simulated when focus leaves the observation field for a button.
            if (e.NewFocus is TitaniumButton)
                KeyboardSimulator.KeyPress(Keys.F9);
        }

        private void espelhoButton_OnClick(object sender, RoutedEventArgs e) {

            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;

            var relatorio = new RelatorioBase("Espelho de Agrupamento", "",
                new EspelhoAgrupamentoReceber(), false) {FonteDeDadosLocal = true};

            var fonte = new List<Cash.Movimento.ContasReceberAgrupamento.Relatorios.AgrupamentoReceber>();

            fonte.Add(new Cash.Movimento.ContasReceberAgrupamento.Relatorios.AgrupamentoReceber(View.CurrentItem as cash_agrupamento_conta_receber
                ));

            // Table 0 receives the grouping header and table 1 receives its items. This order must
            // match the report's tables.
            relatorio.ClasseRelatorio.Database.Tables[0].SetDataSource(fonte);
            relatorio.ClasseRelatorio.Database.Tables[1].SetDataSource(fonte[0].AgrupamentoReceberItemLista);
           

           

            // Report errors are discarded, so the busy image is always hidden afterwards.
            try {
                new Report(relatorio, true);
            }
            catch (Exception) {
            }

            carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
        }

        private void clienteComboBox_SourceUpdate(object sender, RoutedEventArgs e) {
            var agrupamento = (View.CurrentItem as cash_agrupamento_conta_receber);
            // The date ranges are filled only for a NOVA grouping. They span the customer's bills
            // that are not LIQUIDADA.
            if (agrupamento.situ_conta != "NOVA") return;
            var codigoCliente = agrupamento.codi_relacionamento;
            var contasReceberCliente = Contexto.cash_conta_receber.Where(p => p.codi_relacionamento == codigoCliente && p.situ_conta != "LIQUIDADA");
            if (!contasReceberCliente.Any()) return;
            var menorEmissao = contasReceberCliente.Min(p => p.data_emissao).Value;
            var maiorEmissao = contasReceberCliente.Max(p => p.data_emissao).Value;
            var menorVencimento = contasReceberCliente.Min(p => p.data_vencimento).Value;
            var maiorVencimento = contasReceberCliente.Max(p => p.data_vencimento).Value;
            emissaoInicialTextBox.Text = menorEmissao.ToShortDateString();
            emissaoFinalTextBox.Text = maiorEmissao.ToShortDateString();
            vctoInicialTextBox.Text = menorVencimento.ToShortDateString();
            vctoFinalTextBox.Text = maiorVencimento.ToShortDateString();
        }

        private void CarteiraAgruparPesquisaButton_OnClick(object sender, RoutedEventArgs e) {
            var carteiraAPesquisar = new ListaCarteiraCobranca();
            carteiraAPesquisar.ListaBaseTela.AbertaComoPopup = true;
            carteiraAPesquisar.ListaBaseTela.ComboBoxRetornoPesquisa = carteiraAgruparComboBox;
            carteiraAPesquisar.ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);
            var popup = new Popup(carteiraAPesquisar, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Recomputes the grouping totals from its items and payments and updates the labels. It
        /// then sets the status of the grouping and of each bill in it. Liquid = document + added -
        /// deducted. Open = liquid - received.
        /// </summary>
        public void AtualizaTotaisAgrupamento() {
            MensagemStatus.LimpaMensagemStatus();
            var agrupamento = (View.CurrentItem as cash_agrupamento_conta_receber);

            agrupamento.valo_documento =
                agrupamento.cash_agrupamento_conta_receber_item
                    .Sum(q => q.valo_aberto);
            agrupamento.valo_liquido =
                agrupamento.valo_documento
                + agrupamento.valo_acrescimo
                - agrupamento.valo_deducao;
            agrupamento.valo_liquidado =
                agrupamento.cash_agrupamento_conta_receber_recebimento
                    .Sum(
                        p => p.valo_recebimento);
            agrupamento.valo_aberto =
                agrupamento.valo_liquido
                - agrupamento.valo_liquidado;

            valorBrutoLabel.Content = $"{agrupamento.valo_documento:###,###,##0.00}";
            valorLiquidoLabel.Content = $"{agrupamento.valo_liquido:###,###,##0.00}";
            valorPagoLabel.Content = $"{agrupamento.valo_liquidado:###,###,##0.00}";

            tipoPagarTrocoLabel.Content = agrupamento.valo_liquidado >= agrupamento.valo_liquido ? "Troco" : "Valor a Receber";
            valorPagarTrocoLabel.Content =
                $"{Math.Abs(agrupamento.valo_liquido - agrupamento.valo_liquidado):###,###,##0.00}";

            // The status follows the balances. LIQUIDADA is set only when nothing is open, no
            // receipt date is recorded yet and at least one payment exists; the date of the last
            // payment is then copied. REC.PARCIAL is set when part is paid, and A RECEBER when
            // nothing is paid. When the open value is below zero, or is zero but a date is already
            // set, the status and date are left unchanged.
            if (agrupamento.valo_aberto == 0 &&
                agrupamento.data_recebimento.EstaNullOuMinValue() && agrupamento.cash_agrupamento_conta_receber_recebimento.Any()) {
               
                    agrupamento.data_recebimento =
                agrupamento.cash_agrupamento_conta_receber_recebimento.Last().data_recebimento;
                agrupamento.situ_conta = "LIQUIDADA";
            }
            else if (agrupamento.valo_aberto > 0 && agrupamento.valo_liquidado > 0) {
                agrupamento.data_recebimento = DateTime.MinValue;
                agrupamento.situ_conta = "REC.PARCIAL";
            }
            else if (agrupamento.valo_liquidado == 0)
            {
                agrupamento.data_recebimento = DateTime.MinValue;
                agrupamento.situ_conta = "A RECEBER";
            }

            // Only when the screen is not in edit mode, the edit button is shown for A RECEBER
            // groupings and hidden for any other status.
            if (TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility != Visibility.Visible)
                TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility =
                    agrupamento.situ_conta == "A RECEBER" ? Visibility.Visible : Visibility.Collapsed;

            // Each bill is recalculated with the same rule as at save time. Bills whose row no
            // longer exists are skipped.
            foreach (var contaReceber in agrupamento.cash_agrupamento_conta_receber_item.Select(
                p => Contexto.cash_conta_receber.FirstOrDefault(q => q.codi_conta_receber == p.codi_conta_receber)).Where(r => r != null)) {

                var somasDedu_acres = contaReceber.cash_conta_receber_dedu_acres.Where(p => (p.tipo_dedu_acres == "A") ||
                        (p.tipo_dedu_acres == "M")
                         || (p.tipo_dedu_acres == "J")
                         || (p.tipo_dedu_acres == "S")
                    ).Sum(p => p.valo_dedu_acres);
                var somasDedu = contaReceber.cash_conta_receber_dedu_acres.Where(
                        p => p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U").Sum(p => p.valo_dedu_acres);
               
                contaReceber.valo_liquido = contaReceber.valo_documento + somasDedu_acres - somasDedu;
                contaReceber.valo_liquidado = contaReceber.cash_conta_receber_recebimento.Sum(
                    p => p.valo_recebimento);
                contaReceber.valo_aberto = contaReceber.valo_liquido - contaReceber.valo_liquidado;

                if (contaReceber.valo_aberto == 0 && contaReceber.cash_conta_receber_recebimento.Any()) {
                    contaReceber.data_recebimento =
                        contaReceber.cash_conta_receber_recebimento.Last().data_recebimento;
                    contaReceber.situ_conta = "LIQUIDADA";
                }
                else if (contaReceber.valo_aberto > 0 && contaReceber.valo_liquidado > 0) {
                    contaReceber.data_recebimento = DateTime.MinValue;
                    contaReceber.situ_conta = "REC.PARCIAL";
                }
                else if (contaReceber.valo_liquidado == 0) {
                    contaReceber.data_recebimento = DateTime.MinValue;
                    contaReceber.situ_conta = "A RECEBER";
                }
            }
        }

        private void percDeducaoTextBox_OnLostFocus(object sender, RoutedEventArgs e) {
            var agrupamento = (View.CurrentItem as cash_agrupamento_conta_receber);
            decimal perc = 0;
            if (decimal.TryParse(percDeducaoTextBox.Text, out perc)) {
                // The percentage is applied to the document value and rounded to 2 places.
                // Example: 2.5% of 1,000.00 gives 25.00.
                agrupamento.valo_deducao = Math.Round(agrupamento.valo_documento *
                                                      perc/100, 2);
                AtualizaTotaisAgrupamento();
            }
        }

        private void valorDeducaoTextBox_LostFocus(object sender, RoutedEventArgs e) {
            var agrupamento = (View.CurrentItem as cash_agrupamento_conta_receber);
            decimal valor = 0;
            if (decimal.TryParse(valorDeducaoTextBox.Text, out valor))
                if (valor > agrupamento.valo_documento) {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O valor da Dedução NÃO PODE ser MAIOR que o Valor A RECEBER", CorFundo.VERMELHO);
                    valorDeducaoTextBox.Focus();
                }
                else {
                    agrupamento.perc_deducao = agrupamento.valo_documento == 0 ? 0 :
                        Math.Round((valor/agrupamento.valo_documento*100),2);
                    agrupamento.valo_deducao = valor;
                    AtualizaTotaisAgrupamento();
                }
        }

        private void percAcrescimoTextBox_OnLostFocus(object sender, RoutedEventArgs e) {
            var agrupamento = (View.CurrentItem as cash_agrupamento_conta_receber);
            decimal perc = 0;
            if (decimal.TryParse(percAcrescimoTextBox.Text, out perc)) {
                agrupamento.valo_acrescimo = Math.Round(agrupamento.valo_documento *
                                                        perc/100, 2);
                AtualizaTotaisAgrupamento();
            }
        }

        private void valorAcrescimoTextBox_LostFocus(object sender, RoutedEventArgs e) {
            var agrupamento = (View.CurrentItem as cash_agrupamento_conta_receber);
            decimal valor = 0;
            if (decimal.TryParse(valorAcrescimoTextBox.Text, out valor)) {
                // Unlike the deducted amount, the added amount has no upper limit. Its percentage
                // is 0 when the document value is 0.
                agrupamento.perc_acrescimo = agrupamento.valo_documento == 0 ? 0 : Math.Round((valor/agrupamento.valo_documento)*100,2);
                agrupamento.valo_acrescimo = valor;
                AtualizaTotaisAgrupamento();
            }
        }


    }
}
