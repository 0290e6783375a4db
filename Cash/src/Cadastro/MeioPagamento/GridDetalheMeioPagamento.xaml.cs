/*
 * Registers the electronic payment means of the logged-in company and, for each one, the financial
 * institutions and bank or cash accounts that manage it. ListaMeioPagamento lists the company's
 * records, first creating any missing record for a fixed set of modalities. Opening a record
 * builds DetalheMeioPagamento, which positions the default collection view on it and hosts
 * GridDetalheMeioPagamento inside a DetalheBase. The grid edits the record's
 * cash_meio_pagamento_item children in an inline panel and saves them through
 * DetalheBase.GravaRegistro. All of these share one CashEntidades context and one default view of
 * cash_meio_pagamento, whose current item the detail must set before the grid reads it on Loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Cash.Utilitarios;
using Titanium.Utilitarios;

namespace Cash.Cadastro.MeioPagamento
{
    /// <summary>
    /// Interaction logic for MeioPagamento.xaml
    /// </summary>
    public partial class GridDetalheMeioPagamento : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Per instance, so each detail keeps the view its constructor set.
        /// </summary>
        BindingListCollectionView View;
        /// <summary>
        /// Shared with DetalheMeioPagamento; additions, edits and deletions of items are made here
        /// and persisted when DetalheBase.GravaRegistro runs.
        /// </summary>
        CashEntidades Contexto;
        /// <summary>
        /// Editing state of the inline panel: null means the next save adds a new item, non-null
        /// means it updates this item; set by the include and alter buttons and read by
        /// GravarButton_OnClick.
        /// </summary>
        public cash_meio_pagamento_item ItemAtual;

        public Enum PermissaoTela => Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL;
        public List<string> ErrosValidacao { get; set; }
        public BindingListCollectionView ViewAtual => View;

        public Panel ContainerCampos => camposGrid;

        public UIElement PrimeiroCampo => instituicoesDataGrid;

        /// <summary>
        /// DataContext is assigned before InitializeComponent, and View is the default view of the
        /// same collection, so it shares the current item that DetalheMeioPagamento positioned.
        /// </summary>
        public GridDetalheMeioPagamento(CashEntidades contexto)
        {
            Contexto = contexto;
            DataContext = contexto.cash_meio_pagamento;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
        }

        /// <summary>
        /// The label text is taken from the current record's modality number through the
        /// description converter, and the editing panel starts hidden until include or alter is
        /// clicked.
        /// </summary>
        private void GridDetalheMeioPagamento_OnLoaded(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as cash_meio_pagamento;

            nomeMeioPagamentoLabel.Content =
                new ConversorMeioDePagamentoDescricao().Convert(item.nume_modalidade, null, null, null).ToString();
            instituicaoFinanceiraStackPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The IDetalheGrid hooks do no work here; the bool ones return true with no checks.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            
        }

        public bool AntesDeGravar()
        {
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
        /// ComboBoxRetornoPesquisa ties the popup list to the institution combo, and ShowDialog
        /// blocks until the popup closes.
        /// </summary>
        private void InstituicaoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new InstituicaoFinanceira.ListaInstituicaoFinanceira();
            
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = instituicaoFinanceiraComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(InstituicaoFinanceiraItem);
            
            new Titanium.Controles.Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        private void incluirInstituicaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A visible alter button on the enclosing DetalheBase means the record is only being
            // viewed, so inline changes are refused until edit mode is entered.
            var senderButton = TreeHelper.TryFindParent<DetalheBase>(this) as DetalheBase;
            if (senderButton.alterarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.Exibe(
                    "Opa! É necessario entrar no modo de Alteração para Incluir.",
                    CorFundo.AMARELO);
                return;
            }

            // Clearing ItemAtual makes the next save add a new item rather than overwrite the
            // previously altered one.
            ItemAtual = null;
            instituicaoFinanceiraStackPanel.Visibility = Visibility.Visible;
            instituicaoFinanceiraComboBox.Focus();
        }

        private void alterarInstituicaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var senderButton = TreeHelper.TryFindParent<DetalheBase>(this) as DetalheBase;
            if (senderButton.alterarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.Exibe(
                    "Opa! É necessario entrar no modo de Alteração para Incluir.",
                    CorFundo.AMARELO);
                return;
            }

            // Uses the grid's SelectedItem; with nothing selected the panel stays closed and a
            // warning is shown.
            ItemAtual = instituicoesDataGrid.SelectedItem as cash_meio_pagamento_item;
            if (ItemAtual == null)
            {
                MensagemAlerta.Exibe(
                    "Opa! É necessario selecionar a Instituição Financeira que deseja Alterar.",
                    CorFundo.AMARELO);
                return;
            }

            // Both combos are preloaded from the item's codes so the panel opens showing its
            // current values.
            instituicaoFinanceiraComboBox.SelectedValue = ItemAtual.codi_instituicao_financeira;
            bancoContaComboBox.SelectedValue = ItemAtual.codi_banco_caixa;

            instituicaoFinanceiraStackPanel.Visibility = Visibility.Visible;
            instituicaoFinanceiraComboBox.Focus();
        }

        private void excluirInstituicaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var senderButton = TreeHelper.TryFindParent<DetalheBase>(this) as DetalheBase;
            if (senderButton.alterarButton.Visibility == Visibility.Visible)
            {
                MensagemAlerta.Exibe(
                    "Opa! É necessario entrar no modo de Alteração para Excluir.",
                    CorFundo.AMARELO);
                return;
            }

            if (!instituicoesDataGrid.SelectedCells.Any())
            {
                MensagemAlerta.Exibe(
                    "Opa! É necessario selecionar a Instituição Financeira que deseja Excluir.",
                    CorFundo.AMARELO);
                return;
            }

            // The row is taken from the first selected cell; it is deleted from the context and
            // the whole record is saved at once, with no confirmation prompt.
            var itemSelecionado = instituicoesDataGrid.SelectedCells.First().Item as cash_meio_pagamento_item;
            Contexto.cash_meio_pagamento_item.DeleteObject(itemSelecionado);

            senderButton.GravaRegistro(true);
        }

        private void GravarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Validates the panel, then adds or updates an item on the current payment means and
            // saves the record.
            cash_meio_pagamento view = View.CurrentItem as cash_meio_pagamento;
            if (instituicaoFinanceiraComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + 
                    ", a Instituição Financeira não foi informada corretamente.",
                    CorFundo.VERMELHO);

                instituicaoFinanceiraComboBox.Focus();
                return;
            }

            if (bancoContaComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + 
                    ", o Banco não foi  informado corretamente.",
                    CorFundo.VERMELHO);

                bancoContaComboBox.Focus();
                return;
            }

            // SelectedValue is read through its string form and parsed as short, matching the
            // item's code fields.
            short codigoInstituicao = short.Parse(instituicaoFinanceiraComboBox.SelectedValue.ToString());

            // Rejects an institution already linked to this payment means, ignoring the item being
            // edited: with items for institutions 5 and 7, editing the item for 5 and keeping 5
            // passes, while choosing 7 is rejected.
            if(view.cash_meio_pagamento_item.Any(p =>
            (p.codi_instituicao_financeira ?? null) == codigoInstituicao && (ItemAtual == null || p.codi_meio_pagamento_item != ItemAtual.codi_meio_pagamento_item)))
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario +
                    ", esta Instituição Financeira já está cadastrada como gestora do " + nomeMeioPagamentoLabel.Content,
                    CorFundo.VERMELHO);

                instituicaoFinanceiraComboBox.Focus();
                return;
            }

            var codigoBanco = short.Parse(bancoContaComboBox.SelectedValue.ToString());

            if (ItemAtual == null)
            {
                // A new item is tied to the current record's codi_meio_pagamento and added to its
                // child collection.
                view.cash_meio_pagamento_item.Add(
                new cash_meio_pagamento_item
                {
                    codi_instituicao_financeira = codigoInstituicao,
                    codi_meio_pagamento = view.codi_meio_pagamento,
                    codi_banco_caixa = codigoBanco
                });
            }
            else
            {
                ItemAtual.codi_instituicao_financeira = codigoInstituicao;
                ItemAtual.codi_meio_pagamento = view.codi_meio_pagamento;
                ItemAtual.codi_banco_caixa = codigoBanco;
            }
            
            // Saving happens before the DetalheBase buttons are switched back to view mode, so a
            // save and the return to viewing happen together.
            var senderButton = TreeHelper.TryFindParent<DetalheBase>(this) as DetalheBase;
            senderButton.GravaRegistro(true);

            instituicaoFinanceiraStackPanel.Visibility = Visibility.Hidden;
            senderButton.gravarButton.Visibility = Visibility.Collapsed;
            senderButton.alterarButton.Visibility = Visibility.Visible;
            // Setting ItemsSource to null and then back to the collection makes the grid rebuild
            // its rows.
            instituicoesDataGrid.ItemsSource = null;
            instituicoesDataGrid.ItemsSource = view.cash_meio_pagamento_item;
            senderButton.cancelarButton.Focus();
        }

        /// <summary>
        /// Only hides the panel; ItemAtual and the combo selections stay as they were.
        /// </summary>
        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            var senderButton = TreeHelper.TryFindParent<DetalheBase>(this) as DetalheBase;
            senderButton.cancelarButton.Focus();
            instituicaoFinanceiraStackPanel.Visibility = Visibility.Hidden;
        }

        private void bancoContaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tipoTelaDestino = typeof(Cadastro.BancosCaixa.ListaBancosCaixa);

            var lista = (Cadastro.BancosCaixa.ListaBancosCaixa)Activator
                .CreateInstance(tipoTelaDestino);

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = bancoContaComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(BancoCaixaItem);
            // The popup list and the rebuilt combo list both exclude accounts whose
            // stat_caixa_diario flag is set.
            lista.Filtro = p => !(((cash_banco_caixa) p).stat_caixa_diario);

            lista.ListaBaseTela.AtualizaLista(false);
            new Titanium.Controles.Popup(lista, Window.GetWindow(this)).ShowDialog();

            // Captured after the popup closes, so it holds whatever the popup left selected; it is
            // reapplied once ItemsSource has been replaced with a freshly built list.
            var valorAnterir = bancoContaComboBox.SelectedValue;

            bancoContaComboBox.ItemsSource =
                new BancoCaixaItem(p => !p.stat_caixa_diario, null).ListaItens;

            bancoContaComboBox.SelectedValue = valorAnterir;
        }
    }

    /// <summary>
    /// Hosts the grid inside a DetalheBase and starts it in insert or view mode.
    /// </summary>
    public class DetalheMeioPagamento : UserControl
    {
        private const string Titulo = "Meio de Pagamento Eletrônico";
        GridDetalheMeioPagamento detalhe; 
        /// <summary>
        /// Static, so every instance of the detail writes to the same field; it refers to the
        /// collection's default view.
        /// </summary>
        public static BindingListCollectionView View;

        Titanium.Controles.DetalheBase detalheBase;

        public DetalheMeioPagamento(CashEntidades contexto, object ItemEdicao)
        {
            // The current item is moved before the grid is created, because the grid takes its
            // record from View.CurrentItem when it loads.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_meio_pagamento);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheMeioPagamento(contexto);

            detalheBase = new Titanium.Controles.DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            detalheBase.inicializaBanco(contexto, View);

            // A null item starts DetalheBase in insertion mode; otherwise the record is opened for
            // viewing.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }

    /// <summary>
    /// Lists the logged-in company's payment means and creates any missing ones for a fixed set of
    /// modalities.
    /// </summary>
    public class ListaMeioPagamento : UserControl, Titanium.Controles.ILista
    {
        private const string Titulo = "Meios de Pagamentos Eletrônicos";

        public CashEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // The query is limited to the logged-in company and ordered by modality number.
                var listaBase = Contexto.cash_meio_pagamento
                    .Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa)
                    .OrderBy(p => p.nume_modalidade);

                // Without a filter the query runs at once into a list; with one, Filtro (a Func,
                // not an expression) is applied in memory to the query results when enumerated.
                return (Filtro == null) ? listaBase.ToList() : listaBase.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { set; get; }

        public ListaMeioPagamento()
        {
            // The list opens its own context from the connection string, separate from any other
            // screen's context.
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            List<DataGridColumn> Colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Meio de Pagamento Eletrônico",
                    new Binding("nume_modalidade")
                    {
                        Converter = new ConversorMeioDePagamentoDescricao()
                    },
                    0.20, AlinhamentoColuna.ESQUERDA),

                new ColunaTexto("Instituição Financeira Gestora",
                    new Binding("codi_meio_pagamento")
                    {
                        Converter = new ConversorInstituicoesMeioPagamento()
                    },
                    0.80,AlinhamentoColuna.ESQUERDA)
            };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, Colunas)
            {
                TipoTelaDetalhe = typeof(DetalheMeioPagamento)
            };

            ListaBaseTela.OcultaBotaoIncluir = true;
            ListaBaseTela.OcultaBotaoIncluir = true;
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);

            // Each enum value is cast to int; only the nine listed modalities are considered, and
            // one record is added for each that the company lacks, so reopening the list adds no
            // duplicates.
            var meiosDePagamento = Enum.GetValues(typeof(TipoMeioDePagamento));
            foreach (int meioPagamento in meiosDePagamento)
            {
                if (meioPagamento == (int) TipoMeioDePagamento.TBeneficioPIX
                    || meioPagamento == (int) TipoMeioDePagamento.CPix
                    || meioPagamento == (int) TipoMeioDePagamento.ChequeCelo
                    || meioPagamento == (int) TipoMeioDePagamento.CartaoAlimentacao
                    || meioPagamento == (int) TipoMeioDePagamento.TransDealerWeb
                    || meioPagamento == (int) TipoMeioDePagamento.PagaGasFacil
                    || meioPagamento == (int) TipoMeioDePagamento.Abastece_Aqui
                    || meioPagamento == (int) TipoMeioDePagamento.CorPagGas
                    || meioPagamento == (int) TipoMeioDePagamento.AtendePagsPostoAlimenta)
                    if (!Contexto.cash_meio_pagamento.Any(p => p.nume_modalidade == meioPagamento
                                                               && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa))
                    {
                        Contexto.cash_meio_pagamento.AddObject(new cash_meio_pagamento
                        {
                            codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                            nume_modalidade = (short) meioPagamento
                        });
                    }
            }

            // One SaveChanges persists all seeded records before the list is refreshed to show
            // them.
            Contexto.SaveChanges();
            ListaBaseTela.AtualizaLista(false);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var itemSelecionado = (cash_meio_pagamento)ListaBaseTela.ItemSelecionado;

            // An empty string from GerenciadorExclusao allows the deletion; any other text is
            // shown as the reason it is refused.
            string mensagemErro = GerenciadorExclusao.SolicitarExclusao(itemSelecionado);
            if (mensagemErro != "")
            {
                MensagemAlerta.Exibe(mensagemErro, CorFundo.VERMELHO);
                return;
            }

            // The user must confirm before the record is deleted and saved through the list's own
            // context.
            if (!MensagemAlerta.ConfirmaExclusao("o Meio de Pagamento selecioonado")) return;

            (ListaBaseTela.Contexto as CashEntidades).cash_meio_pagamento
                .DeleteObject((cash_meio_pagamento)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(
                Login.UsuarioRegistrado.nome_usuario + ", o Meio de Pagamento foi excluído com sucesso", CorFundo.VERDE);
        }

        public bool AplicaPesquisa(object o)
        {
            // Matches the typed text against the modality number, not its description: typing "3"
            // matches modalities 3 and 13, and blank text matches every record.
            var pesquisaUpper = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            var meioPagamento = ((cash_meio_pagamento) o).nume_modalidade.ToString();

            return (string.IsNullOrWhiteSpace(pesquisaUpper) || meioPagamento.Contains(pesquisaUpper));
        }

        /// <summary>
        /// Composite search is not provided for this list.
        /// </summary>
        public void AbrePesquisaComposta()
        {
            
        }
    }

}
