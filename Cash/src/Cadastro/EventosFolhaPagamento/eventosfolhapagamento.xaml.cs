/*
 * Shows and edits one payroll event record (a provento or desconto) for the logged-in company.
 * DetalheEventosFolhaPagamento builds a collection view filtered to one event code and stores it
 * in a static field. It then creates GridDetalheEventosFolhaPagamento, whose constructor reads
 * that static view, so the view must be assigned before the grid exists. The grid implements the
 * IDetalheGrid hooks: InicializaNovo fills defaults and the next event number, AntesDeGravar
 * checks the number, and AoAlterarOuIncluir locks events flagged as internal. Binding handlers
 * keep the salary percentage and the fixed value from both being set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using MySql.Data.MySqlClient;
using System.Linq;
using System.Data;

namespace Cash.Cadastro.EventosFolhaPagamento
{
    public partial class GridDetalheEventosFolhaPagamento : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Entity context shared with the host; the number queries below run over every event in
        /// it, not just the filtered view.
        /// </summary>
        CashEntidades Contexto;
        /// <summary>
        /// Held per instance, so each detail screen keeps the view it was constructed with.
        /// </summary>
        BindingListCollectionView View;
        /// <summary>
        /// Permission key for this screen, exposed through IDetalheGrid.
        /// </summary>
        public Enum PermissaoTela
        {
            get
            {
                return Titanium.Permissoes.Titanium_Cadastro_EventosFolhaDePagamentoTL;
            }
        }

        /// <summary>
        /// Starts as an empty list in the constructor; nothing in this class adds to it.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get
            {
                return descricaoEventoTextBox;
            }
        }

        public BindingListCollectionView ViewAtual
        {
            get
            {
                return View;
            }
        }

        public Panel ContainerCampos
        {
            get
            {
                return camposGrid;
            }
        }

        /// <summary>
        /// View is copied from the static field before InitializeComponent. For a new record the
        /// filtered view is empty, so DataContext starts null until InicializaNovo sets it.
        /// </summary>
        public GridDetalheEventosFolhaPagamento(CashEntidades contexto)
        {
            this.Contexto = contexto;
            ErrosValidacao = new List<string>();
            View = DetalheEventosFolhaPagamento.View;
            InitializeComponent();
            var Item = View.CurrentItem as cash_evento_folha_pagamento;
            this.DataContext = Item;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew appends the blank entity to the view; making it current keeps ViewAtual and
            // the bindings on the same object.
            cash_evento_folha_pagamento Item = (cash_evento_folha_pagamento)View.AddNew();
            this.DataContext = Item;
            View.MoveCurrentTo(Item);
            Item.valo_fixo = 0;
            Item.hist_padrao = "";

            // Every flag starts false, so a new event is neither internal nor tied to any salary
            // or tax category.
            Item.stat_interno_sistema = Item.stat_evento_fixo = Item.stat_agrupa_hollerith = Item.stat_ocorrencia_unica_periodo =
                Item.stat_salario_base = Item.stat_outros_proventos = Item.stat_pro_labore = Item.stat_salario_familia =
                Item.stat_ferias = Item.stat_decimo_terceiro = Item.stat_desconto_irrf = Item.stat_desconto_inss =
                Item.stat_desconto_falta = Item.stat_desconto_sindical = false;

            Item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            // Next number is the current maximum plus one, raised to at least 71: a maximum of 45
            // gives 46, then 71; a maximum of 80 gives 81.
            Item.nume_evento = (short)(Contexto.cash_evento_folha_pagamento.Max(p => p.nume_evento) + 1);
            if( Item.nume_evento < 71) Item.nume_evento = 71;
        }

        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_evento_folha_pagamento;
            // A number below 70 is rejected only if no event already has it. For example, 12 with
            // no event 12 is refused and the box gets maximum plus one. A number below 70 that
            // already exists falls through to the duplicate check.
            if( (itemAtual.nume_evento < 70) && (!Contexto.cash_evento_folha_pagamento.Any(p => p.nume_evento == itemAtual.nume_evento)) )
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", eventos de 1 a 70 são RESERVADOS PELO SISTEMA.", CorFundo.VERMELHO);
                nume_eventoTextBox.Text = (Contexto.cash_evento_folha_pagamento.Max(p => p.nume_evento) + 1).ToString();
                nume_eventoTextBox.Focus();
                return false;
            }
            else if( Contexto.cash_evento_folha_pagamento.Any(p => p.nume_evento == itemAtual.nume_evento && p.codi_evento != itemAtual.codi_evento))
            {
                // Reached when another event (different codi_evento) already uses this number. The
                // current record is excluded, so saving an unchanged event does not clash with
                // itself.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse Código de Evento JÁ ESTÁ CADASTRADO.", CorFundo.VERMELHO);
                nume_eventoTextBox.Focus();
                return false;
            }
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Returns true in every case, so editing always goes ahead. For an internal event every
        /// text, combo, masked, check and search control in camposGrid is locked first. Only after
        /// that are the three value fields unlocked, so the order of these steps matters.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            var Item = View.CurrentItem as cash_evento_folha_pagamento;
            if (Item == null)
                return true;
            if( Item.stat_interno_sistema == true)
            {
                foreach (Titanium.Controles.TextBox textBox in Titanium.Utilitarios.TreeHelper.FindChildren<Titanium.Controles.TextBox>(ContainerCampos))
                    textBox.defineEditavel(false);
                foreach (Titanium.Controles.ComboBox comboBox in Titanium.Utilitarios.TreeHelper.FindChildren<Titanium.Controles.ComboBox>(ContainerCampos))
                    comboBox.defineEditavel(false);
                foreach (TextBoxMascarada textBoxMascarada in Titanium.Utilitarios.TreeHelper.FindChildren<TextBoxMascarada>(ContainerCampos))
                    textBoxMascarada.defineEditavel(false);
                foreach (Titanium.Controles.CheckBox checkBox in Titanium.Utilitarios.TreeHelper.FindChildren<Titanium.Controles.CheckBox>(ContainerCampos))
                    checkBox.defineEditavel(false);
                foreach (PesquisaButton pesquisaButton in Titanium.Utilitarios.TreeHelper.FindChildren<PesquisaButton>(ContainerCampos))
                    pesquisaButton.defineEditavel(false);

                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse Evento é INTERNO DO SISTEMA. Alterações limitadas", CorFundo.AZUL);
                percSalarioBaseTextBox.defineEditavel(true);
                valorFixoTextBox.defineEditavel(true);
                historico_padraoTextBox.defineEditavel(true);
                percSalarioBaseTextBox.Focus();
            }
            return true;
        }

        /// <summary>
        /// Any of the four salary-type flags forces the type to "P". If the event is also internal,
        /// its fixed value and percentage are reset to 0.
        /// </summary>
        void SalarioCheckBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var Item = View.CurrentItem as cash_evento_folha_pagamento;
            if ( Item.stat_salario_base || Item.stat_pro_labore || Item.stat_outros_proventos || Item.stat_salario_familia )
            {
                Item.tipo_provento_desconto = "P";
                if (Item.stat_interno_sistema == true)
                {
                    Item.valo_fixo = 0;
                    Item.perc_salario_base = 0;
                    historico_padraoTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Reruns the same check on focus loss; the handler never reads its arguments, so passing
        /// nulls is harmless.
        /// </summary>
        void salarioBaseCheckBox_LostFocus(object sender, RoutedEventArgs e)
        {
            SalarioCheckBox_SourceUpdated(null, null);
        }


        /// <summary>
        /// Keeps percentage and fixed value exclusive. A percentage of 10 clears valo_fixo,
        /// disables the fixed-value box and moves focus to the history field. A percentage of 0
        /// enables the box and focuses it.
        /// </summary>
        void percSalarioBaseTextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var Item = View.CurrentItem as cash_evento_folha_pagamento;
            valorFixoTextBox.IsEnabled = Item.perc_salario_base == 0;
            if (Item.perc_salario_base > 0)
            {
                Item.valo_fixo = 0;
                historico_padraoTextBox.Focus();
            }
            else
            {
                valorFixoTextBox.Focus();
            }
        }

        /// <summary>
        /// valo_fixo is nullable; only a positive value clears the percentage, so null or 0 leaves
        /// it unchanged.
        /// </summary>
        void valorFixoTextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var Item = View.CurrentItem as cash_evento_folha_pagamento;
            if( Item.valo_fixo != null && Item.valo_fixo > 0)
                Item.perc_salario_base = 0;
        }
    }

    /// <summary>
    /// Host control that builds the view, places the grid inside DetalheBase and opens it in insert
    /// or view mode.
    /// </summary>
    public class DetalheEventosFolhaPagamento : UserControl
    {
        const string Titulo = "Eventos - Proventos e Descontos";
        GridDetalheEventosFolhaPagamento detalhe;
        /// <summary>
        /// Static, so every instance shares it; building another detail control replaces the view
        /// that later-built grids read.
        /// </summary>
        public static BindingListCollectionView View;
        DetalheBase detalheBase;

        public DetalheEventosFolhaPagamento(CashEntidades contexto, object itemEdicao)
        {
            if (itemEdicao != null)
            {
                var codigoItemEdicao = (itemEdicao as cash_evento_folha_pagamento).codi_evento;
                // Narrows the query to the single event being edited, then makes that item current
                // so the grid's constructor binds to it.
                View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_evento_folha_pagamento.Where(p => p.codi_evento == codigoItemEdicao));
                View.MoveCurrentTo(itemEdicao);
            }
            else
                View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_evento_folha_pagamento.Where(p => p.codi_evento == 0));

            // Must follow the View assignment, because the grid's constructor reads the static
            // View.
            detalhe = new GridDetalheEventosFolhaPagamento(contexto);
            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            // No item means a new record; otherwise the chosen event opens in view mode.
            if (itemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(itemEdicao);
        }
    }
}
