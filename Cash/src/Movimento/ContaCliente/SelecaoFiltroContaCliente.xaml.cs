/*
 * A WPF window that lets the user pick a date range and a client relationship code for client
 * account entries, and exposes that choice as the predicate Filtro. On the first activation after
 * each showing, it loads entries and deletes those with no relationship code. It then derives
 * default dates from the loaded entries and creates placeholder relationship records for codes
 * that have none. Last, it fills the client combo box. Confirm validates the dates and raises
 * SelecaoSucesso, while cancel only hides the window; both reset dadosCarregados, so the next
 * showing reloads everything. The dates and the code live in static fields, so every instance
 * shares them and they keep their values between showings.
 */
using Titanium;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MySql.Data.MySqlClient;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.ContaCliente
{
    public partial class SelecaoFiltroContaCliente : INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// Context passed in by the caller; the activation handler reads, deletes, inserts and
        /// saves through it.
        /// </summary>
        public CashEntidades Contexto;

        /// <summary>
        /// Set on the first activation and cleared by confirm or cancel; it makes the loading work
        /// run once per showing.
        /// </summary>
        private bool dadosCarregados;

        #region Propriedades=========================================================================

        /// <summary>
        /// Static backing field, shared by all instances of the window. The property setter raises
        /// PropertyChanged without a null check, which relies on the empty handler the constructor
        /// subscribes.
        /// </summary>
        public static DateTime DataInicialAtual;

        public DateTime DataInicial
        {
            get { return DataInicialAtual; }
            set
            {
                DataInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            }
        }

        public static DateTime DataFinalAtual;

        public DateTime DataFinal
        {
            get { return DataFinalAtual; }
            set
            {
                DataFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }

        public static short CodigoRelacionamentoAtual;

        public short CodigoRelacionamento
        {
            get { return CodigoRelacionamentoAtual; }
            set
            {
                CodigoRelacionamentoAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoRelacionamento"));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        #endregion===================================================================================

        /// <summary>
        /// Builds a new predicate on every read, but the lambda reads DataInicial, DataFinal and
        /// CodigoRelacionamento each time it runs, not when the getter was called. With code 0 only
        /// the inclusive date range applies; otherwise the entry's codi_relacionamento must also
        /// equal the code. Example: 01/03 to 31/03 with code 5 keeps an entry dated 10/03 with code
        /// 5 and drops one with code 7. An entry with a null data_movimento fails, because a lifted
        /// comparison with null is false.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                return p =>
                    (CodigoRelacionamento != 0) ?
                    // FILTRO SELECIONADO
                    (
                    (p as cash_conta_cliente).data_movimento >= DataInicial &&
                    (p as cash_conta_cliente).data_movimento <= DataFinal &&
                    ((CodigoRelacionamento != 0) ? (short?)(p as cash_conta_cliente).codi_relacionamento == CodigoRelacionamento : 1 == 1)) :
                    // TODOS
                    (
                    (p as cash_conta_cliente).data_movimento >= DataInicial &&
                    (p as cash_conta_cliente).data_movimento <= DataFinal);
            }
        }

        public bool SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroContaCliente(CashEntidades contexto)
        {

            // Clears any cursor override so the pointer is back to normal while this window is in
            // use.
            Mouse.OverrideCursor = null;
            InitializeComponent();

            Contexto = contexto;


            // Gives the combo box an empty source until the first activation fills it.
            relacionamentoComboBox.ItemsSource = new List<ItemCaixaCombinacao>();

            // Bindings in the window's markup resolve against this instance's properties.
            this.DataContext = this;

            // Activated fires each time the window gains activation, not only the first time. The
            // cleanup, the repair and the reset of DataInicial run only on the first activation
            // after each showing.
            Activated += ((sender, args) =>
                          {
                              if (dadosCarregados)
                                  return;
                              dadosCarregados = true;
                              // Loads entries whose codi_conta_estornado and codi_conta_estorno
                              // are both 0, sorted by relationship name. AsNoTracking keeps these
                              // objects detached from the context, so they cannot be deleted
                              // directly.
                              var contas =
                                  Contexto.cash_conta_cliente.Where(p => p.codi_conta_estornado == 0 && p.codi_conta_estorno == 0).OrderBy(q => q.geral_relacionamento.nome_razao_social).AsNoTracking().ToList();

                              //--------------------------------------

                              if (contas.Any(p => GerenciadorObjetos.EstaNuloOuZero(p.codi_relacionamento)))
                              {
                                  // Deletes through a fresh, tracked query because contas is
                                  // untracked. The in-memory contas list still holds the deleted
                                  // rows, so their dates still count in the Min and Max below.
                                  Contexto.cash_conta_cliente.Where(p => p.codi_relacionamento == null || p.codi_relacionamento == 0).ToList().ForEach(Contexto.cash_conta_cliente.DeleteObject);
                                  Contexto.SaveChanges();
                              }

                              //--------------------------------------

                              DataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                              // Because the field is static, DataFinal keeps the value from an
                              // earlier showing; only the very first time, when it is still
                              // MinValue, does it become today.
                              DataFinal = DataFinal == DateTime.MinValue ? DateTime.Today : DataFinal;

                              if (contas.Any())
                              {
                                  // The earliest entry date replaces the month-start default, so
                                  // the first day of the month survives only when there are no
                                  // entries.
                                  DataInicial = contas.Min(p => p.data_movimento).Value;
                                  var dataMaisNova = contas.Max(p => p.data_movimento).Value;

                                  // DataFinal can only move forward here: a previous 10/05 with a
                                  // newest entry on 20/05 becomes 20/05, and a newest entry on
                                  // 01/05 leaves it at 10/05.
                                  if (dataMaisNova > DataFinal)
                                      DataFinal = dataMaisNova;

                                  List<ItemCaixaCombinacao> lista = new List<ItemCaixaCombinacao>();

                                  // Distinct codes can include null or 0; those are skipped below.
                                  List<short?> codigosRelacionamentos = contas.Select(p => p.codi_relacionamento).Distinct().ToList();

                                  if (codigosRelacionamentos.Count > 0)
                                      foreach (var item in codigosRelacionamentos)
                                      {
                                          if (!GerenciadorObjetos.EstaNuloOuZero(item))
                                          {
                                              // One database lookup is made for each distinct
                                              // code.
                                              var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == item.Value);

                                              // When no relationship exists for the code, a
                                              // placeholder client record is built with a warning
                                              // name. If a sale has that code as its client, the
                                              // name is taken from the sale's consumer, truncated
                                              // to 60 characters, and the company from the sale.
                                              if (relacionamento == null)
                                              {
                                                  relacionamento = new geral_relacionamento();
                                                  relacionamento.nome_razao_social = "? CORRIGIR CADASTRO INCONSISTENTE";
                                                  relacionamento.nome_fantasia = "? CORRIGIR CADASTRO INCONSISTENTE";
                                                  relacionamento.esta_civil = "N";
                                                  relacionamento.codi_empresa = EmpresaRegistrada.codi_empresa;
                                                  relacionamento.nume_codigo_reduzido = item.Value;
                                                  relacionamento.stat_ativo = true;

                                                  var venda = Contexto.supra_venda.FirstOrDefault(p => p.codi_relacionamento_cliente == item.Value);
                                                  if (venda != null)
                                                  {
                                                      relacionamento.nome_razao_social = TrataString.Trunca("? CORRIGIR CADASTRO:" + venda.nome_consumidor, 60);
                                                      relacionamento.nome_fantasia = TrataString.Trunca("? CORRIGIR CADASTRO:" + venda.nome_consumidor, 60);
                                                      relacionamento.codi_empresa = venda.codi_empresa;
                                                  }

                                                  relacionamento.tipo_relacionamento = "C";
                                                  relacionamento.tipo_fisica_juridica = "F";

                                                  Contexto.geral_relacionamento.AddObject(relacionamento);
                                                  // Saving assigns a new generated key, which is read
                                                  // into codigoGerado. The raw UPDATE then renumbers
                                                  // that row to the missing code so the existing
                                                  // entries point at it again. Example: item 42 and
                                                  // generated key 57 turn row 57 into row 42.
                                                  Contexto.SaveChanges();

                                                  short codigoGerado = relacionamento.codi_relacionamento;

                                                  try
                                                  {
                                                      // A separate MySQL connection built from the
                                                      // settings and login values; this update happens
                                                      // outside the entity context.
                                                      var conexao = new MySqlConnection("server=" + Titanium.Settings.Default.enderecoBanco +
                                                                                        ";database=" + Titanium.Settings.Default.nomeBanco +
                                                                                        "; uid=" + UserBanco +
                                                                                        "; password=" + PasswordBanco +
                                                                                        "; port=" + PortaMySqlServer);
                                                      conexao.Open();

                                                      var comando = new MySqlCommand("UPDATE geral_relacionamento SET codi_relacionamento = @codigoNovo WHERE codi_relacionamento = @codigoGerado;", conexao);
                                                      comando.CommandType = CommandType.Text;
                                                      comando.Parameters.AddWithValue("@codigoNovo", item.Value);
                                                      comando.Parameters.AddWithValue("@codigoGerado", codigoGerado);

                                                      var transacao = conexao.BeginTransaction();
                                                      comando.ExecuteNonQuery();
                                                      transacao.Commit();

                                                      conexao.Close();
                                                  }
                                                  catch (Exception)
                                                  {
                                                      // On any failure the placeholder is deleted and the
                                                      // user is alerted. The combo item added below still
                                                      // shows the placeholder's name.
                                                      Contexto.geral_relacionamento.DeleteObject(relacionamento);
                                                      Contexto.SaveChanges();
                                                      MensagemAlerta.Exibe(
                                                          UsuarioRegistrado.nome_usuario + ", cadastro do cliente " + item.Value + " inconsistente.", CorFundo.VERMELHO);
                                                  }

                                                  // Reloads the relationship set from the database so
                                                  // the context sees the renumbered key instead of
                                                  // codigoGerado.
                                                  Contexto.Refresh(RefreshMode.StoreWins, Contexto.geral_relacionamento);
                                              }

                                              // The combo item's key is the relationship code and
                                              // its text is the relationship name.
                                              lista.Add(new ItemCaixaCombinacao
                                              {
                                                  chaveNumerica = item.Value,
                                                  texto = relacionamento.nome_razao_social
                                              });
                                          }

                                      }

                                  lista.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));

                                  relacionamentoComboBox.ItemsSource =
                                      lista;

                                  relacionamentoComboBox.SelectedIndex = 0;
                                  CodigoRelacionamento = (short)relacionamentoComboBox.SelectedValue;

                              }


                              // Repeated outside the branch so the selection and code are also
                              // reset when there are no entries; in that case SelectedValue is
                              // null and the code becomes 0.
                              relacionamentoComboBox.SelectedIndex = 0;
                              CodigoRelacionamento = relacionamentoComboBox.SelectedValue != null ? (short)relacionamentoComboBox.SelectedValue : (short)0;
                              // The text boxes are filled directly, and confirm parses their text
                              // back into the properties.
                              dataInicialTextBox.Text = DataInicial.ToShortDateString();
                              dataFinalTextBox.Text = DataFinal.ToShortDateString();

                              relacionamentoComboBox.Focus();
                          });

            // This empty subscription keeps PropertyChanged non-null, so the property setters can
            // raise it without failing.
            PropertyChanged += ((sender, args) =>
                               {
                               });



        }

        /// <summary>
        /// The checks run in order: client selection, start date (only when its box is visible),
        /// end date, then the order of the two dates. The first failure shows an alert, focuses the
        /// field and returns with the window still open.
        /// </summary>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            if (relacionamentoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(
                   UsuarioRegistrado.nome_usuario + ", O Cliente não foi selecionado corretamente.", CorFundo.VERMELHO
              );
                relacionamentoComboBox.Focus();

                return;

            }


            DateTime dataConvertida;

            // When the start-date box is hidden, DataInicial keeps the value set during
            // activation.
            if (dataInicialTextBox.Visibility == Visibility.Visible)
            {
                if (DateTime.TryParse(dataInicialTextBox.Text, out dataConvertida))
                    DataInicial = dataConvertida;
                else
                {
                    MensagemAlerta.Exibe(
                        UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataInicialTextBox.Text + ".", CorFundo.BORDO);
                    dataInicialTextBox.Focus();
                    return;
                }
            }

            if (DateTime.TryParse(dataFinalTextBox.Text, out dataConvertida))
                DataFinal = dataConvertida;
            else
            {
                MensagemAlerta.Exibe(
                  UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataFinalTextBox.Text + ".", CorFundo.BORDO);
                dataFinalTextBox.Focus();
                return;
            }

            // Example: a start of 10/05 and an end of 01/05 is rejected, and focus goes back to
            // the start date.
            if (DataFinal < DataInicial)
            {
                MensagemAlerta.Exibe(
                UsuarioRegistrado.nome_usuario + ", a Data Final NÃO PODE SER ANTERIOR a Data Inicial.", CorFundo.VERMELHO);
                dataInicialTextBox.Focus();
                return;
            }

            SelecionadoComSucesso = true;
            // The event is raised with no null check, so a caller has to subscribe before the user
            // can confirm.
            SelecaoSucesso(null, null);


            // The window is hidden, not closed, so the same instance is shown again later;
            // clearing the flag makes that next showing reload.
            dadosCarregados = false;
            Hide();
        }

        /// <summary>
        /// Escape acts as cancel and F9 as confirm; Handled stops the key from being processed any
        /// further.
        /// </summary>
        private void SelecaoFiltroRelacionamento_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }

        }

        /// <summary>
        /// Leaves the static dates and code as they were, so a later Filtro still uses the previous
        /// values.
        /// </summary>
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            dadosCarregados = false;
            Hide();
        }

        /// <summary>
        /// Hide does not raise Closing, so the owner's opacity is restored only when the window
        /// really closes.
        /// </summary>
        private void SelecaoFiltroRelacionamento_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        private void todosClientesButton_Click(object sender, RoutedEventArgs e)
        {
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "TODOS").ListaItens;
            relacionamentoComboBox.SelectedIndex = 0;
            relacionamentoComboBox.Focus();
        }
    }
}
