using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cash.Movimento.ScoreFinanceiroCliente;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.ScoreFinanceiroCliente
{
    /// <summary>
    /// Lógica interna para ScoreFinanceiroCliente.xaml
    /// </summary>
    public partial class ScoreFinanceiroCliente
    {
        //Controle de sincronização
        public BackgroundWorker ScoreWorker;

        //DataContext
        public CashEntidades Contexto;

        //Construtor
        public ScoreFinanceiroCliente()
        {
            //Desliga ampulheta
            Mouse.OverrideCursor = null;
            // The window binds to itself, so bindings in the XAML resolve against this instance's
            // public members.
            DataContext = this;

            //Cria novo contexto
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            // The context is created before InitializeComponent and lives as long as the window;
            // the background score job uses this same instance.
            InitializeComponent();

            //Esconde barra de Progresso
            progressoStackPanel.Visibility = Visibility.Hidden;

            //Preenche clientes
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C"), "").ListaItens;
            // Selects the first client so that Confirmar always has a SelectedValue to cast.
            clienteComboBox.SelectedIndex = 0;
        }

        //Cancela tela
        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            //Traz opacidade normal
            if (Owner != null) Owner.Opacity = 0.5;

            //Fecha tela
            Close();
        }

        //Altera opacidade form Pai
        private void Window_Activated(object sender, EventArgs e)
        {
            //Traz opacidade
            if (Owner != null) Owner.Opacity = 0.5;

            //Foca combobox
            clienteComboBox.Focus();
        }

        //Trava de letra
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Cancela
            if (e.Key == Key.Escape)
            {
                // Marks Escape as handled so no control inside the window also reacts to it.
                e.Handled = true;
                // Passes null sender and args; the cancel handler uses neither.
                CancelarButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Only moves focus to the client combo box; the selection itself is made there.
        /// </summary>
        private void ClienteButton_OnClick(object sender, RoutedEventArgs e)
        {
            //Foca combobox
            clienteComboBox.Focus();
        }

        /// <summary>
        /// The search popup writes its result straight into clienteComboBox through
        /// ComboBoxRetornoPesquisa.
        /// </summary>
        private void ClientePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            //Cria nova tela
            var popupPesquisa = new ListaRelacionamentos('C')
            {
                ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = clienteComboBox, TipoComboBoxItem = typeof(RelacionamentosItem) }
            };
            // ShowDialog blocks until the search closes, so the combo box is updated before focus
            // returns here.
            var popup = new Popup(popupPesquisa, GetWindow(this));
            popup.ShowDialog();
        }
            
        //Gerar Score Financeiro do Cliente
        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            //Ignora se geração já em andamento
            if (ScoreWorker != null && ScoreWorker.IsBusy) return;

            //Pega codigo Cliente
            var codigoCliente = (short) clienteComboBox.SelectedValue;
            

            //Altera opacidade
            this.Owner.Opacity = 0.3;

            //Mostra barra de progresso
            progressoStackPanel.Visibility = Visibility.Visible;

            //Guarda horario de inicio
            DateTime horaInicio = DateTime.Now;

            //Gerador de estatísticas
            var geradorScore = new GeradorScoreFinanceiroCliente();

            //Cria e processa evento em thread secundaria
            ScoreWorker = new BackgroundWorker {WorkerReportsProgress = true};
            // Runs on a pool thread. Any handler raised from here must reach the UI only through
            // ReportProgress.
            ScoreWorker.DoWork += (o, args) =>
            {
                //Indica que deve setar propriedade quando mudar TarefaAtual
                geradorScore.TarefaAtualModificada += (c, p) => { ScoreWorker.ReportProgress(geradorScore.PercentualProgresso, geradorScore.TarefaAtual); };

                //Executa geração de estatísticas               
                string retorno = geradorScore.ExecutaGeracaoScore(DateTime.MinValue, DateTime.Today, Contexto, codigoCliente);

                //verifica retorno da procedure para chegar erro
                if (retorno == "Sucesso") args.Result = true;
                else
                {
                    // A recorded error from the generator wins over the returned text. Completed
                    // then receives an Exception, a string or true.
                    args.Result = geradorScore.ErroOcorrido ?? retorno;
                    geradorScore.ProcessoEmAndamento = false;
                }
            };

            // UserState must hold "status|time". Text without a '|' makes index 1 throw on the UI
            // thread.
            ScoreWorker.ProgressChanged += (o, args) =>
            {
                //Mostra status atual
                statusAtualLabel.Content = args.UserState.ToString().Split(new[] { '|' })[0];

                //Tempo
                tempoDecorridoLabel.Content = args.UserState.ToString().Split(new[] { '|' })[1];

                //Texto
                progressoLabel.Content = args.ProgressPercentage + "%";

                //Progresso
                progressoProgressBar.Value = args.ProgressPercentage;
            };

            //Ao Terminar
            ScoreWorker.RunWorkerCompleted += (o, args) =>
            {
                //Caso Erro
                if (args.Result is Exception)
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao calcular Score do Cliente.", null, args.Result as Exception);
                //Caso Certo
                else if (args.Result is bool)
                {
                    //Esconde barra de Progresso
                    progressoStackPanel.Visibility = Visibility.Hidden;

                    //Mostra Tempo Decorrido
                    MensagemAlerta.ExibeTempoDecorrido(horaInicio);
                }
                //Caso tenha retornado erro da procedure
                else if (args.Result is string)
                {
                    //Mostra tela certa
                    MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.Vermelha);
                }
                else
                {
                    // Reached when Result is null or of another type, so the exception passed on
                    // is null.
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao calcular Score do Cliente.", null, args.Result as Exception);
                }
                // Runs after every result, success or error.
                GerenciadorMemoria.LimpaLixo();

            };

            //Inicia thread secundaria
            ScoreWorker.RunWorkerAsync();
        }
    }
}
