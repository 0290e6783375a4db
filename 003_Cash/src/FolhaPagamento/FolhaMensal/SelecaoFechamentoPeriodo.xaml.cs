using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal
{
    public partial class SelecaoFechamentoPeriodo : INotifyPropertyChanged
    {
        // ---------------------------------------------------------------------------------------

        public CashEntidades Contexto;

        // Propriedades -------------

        public ObservableCollection<ItemListaFechamento> Fechamentos { get; set; }

        /// <summary>
        /// One row per employee for the chosen month. Valor is never negative.
        /// </summary>
        public class ItemListaFechamento
        {
            public geral_funcionario Funcionario { get; set; }

            public decimal Valor { get; set; }

            public string Situacao { get; set; }
        }


        public DateTime Periodo { get; set; }

        public DateTime DataPagamento { get; set; }

        public DateTime DataFechamento { get; set; }

        public short CodigoHistoricoPadrao { get; set; }

        public string Descricao { get; set; }

        // Eventos -------------

        public event EventHandler SelecaoSucesso;

        public event PropertyChangedEventHandler PropertyChanged;

        // Códigos -------------

        public SelecaoFechamentoPeriodo()
        {
            // One context serves every query and save for the window's lifetime.
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            Fechamentos = new ObservableCollection<ItemListaFechamento>();

            InitializeComponent();

            periodoComboBox.SelectedValue = SelecaoFiltroFolhaPagamento.PeriodoFinalAtual;

            // If PeriodoFinalAtual is not among the items, the index is -1 and Periodo keeps its
            // default value.
            if (periodoComboBox.SelectedIndex >= 0)
                Periodo = (DateTime)((ItemCaixaCombinacao)periodoComboBox.Items[periodoComboBox.SelectedIndex]).chaveData;

            // This must run after InitializeComponent because the handler writes to the controls.
            periodoComboBox_SelectionChanged(null, null);

            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "Periodo")
                    periodoComboBox_SelectionChanged(null, null);
            };

            // Periodo raises no PropertyChanged by itself. This explicit call is the only way the
            // subscription above fires, and it reloads the list a second time.
            PropertyChanged(null, new PropertyChangedEventArgs("Periodo"));

            DataContext = this;
        }

        // ---------------------------------------------------------------------------------------

        // Ao confirmar os dados

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            const int sinalDebito = -1;

            // A closing needs at least one employee row.
            if (!Fechamentos.Any())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário que exista ao menos um funcionário para efetuar seu fechamento.", CorFundo.AMARELO);
                confirmarButton.Focus();
                return;
            }

            // This allows up to one month past today. If today is 15/03, a Periodo up to 15/04
            // passes.
            if (Periodo > DateTime.Today.AddMonths(1))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Por medidas de segurança, não é possível fechar um período posterior ao mês atual.", CorFundo.AMARELO);
                confirmarButton.Focus();
                return;
            }

            // Equal dates pass this check.
            if (DataFechamento > DataPagamento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a data de pagamento deve ser POSTERIOR à data do FECHAMENTO.", CorFundo.AMARELO);
                dataFechamentoTextBox.Focus();
                return;
            }

            var msg = "Posso concluir e gravar ";
            msg += Fechamentos.Count() > 1 ? "os Fechamentos selecionados" : "o Fechamento selecionado";

            var encerraFechamentoMessageBox = MessageBox.Show(msg + " ?", "Confirmação", MessageBoxButton.YesNo);

            if (encerraFechamentoMessageBox != MessageBoxResult.Yes)
            {
                confirmarButton.Focus();
                return;
            }

            foreach (var fechamento in Fechamentos)
            {
                var fechamentoPeriodo =
                        new cash_folha_pagamento_periodo
                        {
                            codi_funcionario = fechamento.Funcionario.codi_funcionario,
                            data_termino_periodo = Periodo,
                            valo_encerramento = fechamento.Valor
                        };

                // The payable and the debt transfer share this document number. The month
                // abbreviation follows the current culture and is uppercased.
                var nomeDocumento = "FPG-" + Periodo.ToString("MMM/yyyy").ToUpper();

                if (fechamento.Situacao == "A PAGAR AO FUNCIONÁRIO")
                {
                    fechamentoPeriodo.cash_conta_pagar = new cash_conta_pagar
                                                         {
                                                             codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                                                             codi_funcionario = fechamento.Funcionario.codi_funcionario,
                                                             data_vencimento = DataPagamento,
                                                             data_emissao = DataFechamento,
                                                             nume_parcela_atual = 1,
                                                             nume_parcela_total =  1,
                                                             valo_documento = fechamentoPeriodo.valo_encerramento,
                                                             nume_documento = nomeDocumento,
                                                             obse_documento = Descricao,
                                                             nome_favorecido = fechamento.Funcionario.nome_funcionario,
                                                             tipo_favorecido = "U",
                                                             situ_conta = "A PAGAR",
                                                             valo_aberto = fechamentoPeriodo.valo_encerramento,
                                                             valo_liquido = fechamentoPeriodo.valo_encerramento,
                                                             valo_liquidado = default(decimal)
                                                         };
                }
                else
                {
                    // Multiplica o valor por menos um para converter a receita em débito correspondente
                    // Se for positivo deixa negativo se for negativo deixa positivo
                    // caso contrário o valor será somado como receita para a transferência dos proventos e descontos
                    fechamentoPeriodo.valo_encerramento *= sinalDebito;

                    // First throws if no event with this exact name exists.
                    var eventoTransferenciaPeriodo = Contexto.cash_evento_folha_pagamento
                                                             .First(p => p.nome_evento == "TRANSFERÊNCIA DE SALDO DEVEDOR");

                    var transferenciaSaldo = new cash_folha_pagamento
                                                 {
                                                     codi_evento = eventoTransferenciaPeriodo.codi_evento,
                                                     codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                                                     codi_funcionario = fechamentoPeriodo.codi_funcionario.Value,
                                                     data_lancamento = Periodo.AddDays(1),
                                                     nume_documento = nomeDocumento,
                                                     hist_lancamento = "SALDO DEVEDOR TRANSFERIDO DO PERÍODO " + Periodo.ToString("MM/yy").ToUpper(),
                                                     valo_lancamento = Math.Abs((decimal)fechamentoPeriodo.valo_encerramento)
                                                 };

                    fechamentoPeriodo.codi_transferencia_saldo_devedor = transferenciaSaldo.codi_folha_pagamento;
                }

                var dataInicial = new DateTime(Periodo.Year, Periodo.Month, 1);

                // Entries from day 1 up to Periodo that are still unlinked are tied to this
                // closing, which keeps them out of later listings.
                var lancamentosFolha = Contexto.cash_folha_pagamento
                                               .Where(p => p.codi_folha_pagamento_periodo.EstaNuloOuZero() &&
                                                           p.data_lancamento >= dataInicial && p.data_lancamento <= Periodo &&
                                                           p.codi_funcionario == fechamento.Funcionario.codi_funcionario);

                foreach (var lancamentoFolha in lancamentosFolha)
                    lancamentoFolha.cash_folha_pagamento_periodo = fechamentoPeriodo;


                // Each employee is saved separately, so a failure partway through leaves the
                // employees before it already saved.
                Contexto.SaveChanges();
            }

            // Atualiza Listas...

            try
            {
                // The empty catch also absorbs the exception when nobody subscribed to
                // SelecaoSucesso.
                SelecaoSucesso(null, null);
            }
            catch
            {
            }

            Close();
        }

        // ---------------------------------------------------------------------------------------

        // Ao cancelar a tela

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // ---------------------------------------------------------------------------------------

        // Alerta os comandos universais de teclado para esta forma

        private void SelecaoChequesBaixar_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            #region Retirar da tela

            if (e.Key == Key.H && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (removerButton.Visibility == Visibility.Visible)
                    RemoverButton_OnClick(null, null);

                // Marked handled even when the button is hidden, so Ctrl+H never reaches the
                // focused control.
                e.Handled = true;
            }

            if (e.Key == Key.X && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (removerButton.Visibility == Visibility.Visible)
                    RemoverButton_OnClick(null, null);

                // Marked handled even when the button is hidden, so Ctrl+X never reaches the
                // focused control.
                e.Handled = true;
            }

            #endregion

            #region Aprova

            if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }

            #endregion

            #region Cancela

            if (e.Key == Key.Escape)
            {
                cancelarButton_OnClick(null, null);
                e.Handled = true;
            }

            #endregion
        }

        // ---------------------------------------------

        // Posiciona o foco na descrição ao carregar formulário

        private void SelecaoChequesBaixar_OnLoaded(object sender, RoutedEventArgs e)
        {
            descricaoTextBox.Focus();
        }

        // ---------------------------------------------

        // Remover fechamentos da lista

        private void RemoverButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (fechamentosDataGrid.SelectedItems == null)
            {
                MensagemAlerta.Exibe( Login.UsuarioRegistrado.nome_usuario + ", nenhum fechamento foi selecionado.", CorFundo.AMARELO);
                return;
            }

            // Refusing to remove the last row keeps the list from being emptied, which
            // confirmation would reject anyway.
            if (fechamentosDataGrid.Items.Count == 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", existe apenas um item na lista. Não é possível excluí-lo.", CorFundo.AMARELO);
                return;
            }

            // The selection is copied first because removing rows changes SelectedItems during the
            // loop. Rows are matched by Funcionario reference.
            foreach (var item in fechamentosDataGrid.SelectedItems.Cast<ItemListaFechamento>().ToList())
                Fechamentos.Remove(Fechamentos.First(p => p.Funcionario == item.Funcionario));

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Fechamentos removidos com sucesso.", CorFundo.VERDE);
            confirmarButton.Focus();
        }

        // ---------------------------------------------
        // ---------------------------------------------

        // Ao selecionar o período altera os dados da tela

        private void periodoComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only entries not yet linked to a closing count, so entries already closed drop out
            // of the list.
            var lancamentos = Contexto.cash_folha_pagamento.ToList()
                                      .Where(p => p.codi_folha_pagamento_periodo.EstaNuloOuZero() &&
                                                  p.data_lancamento.Value.Month == Periodo.Month &&
                                                  p.data_lancamento.Value.Year == Periodo.Year)
                                      .GroupBy(p => p.geral_funcionario);

            Fechamentos.Clear();
            foreach (var lancamento in lancamentos)
            {
                var subTotal = new ItemListaFechamento { Funcionario = lancamento.Key };

                // Proventos with codi_evento 0 are left out of the total, but descontos are summed
                // whatever their event.
                var totalProventos = lancamento.Where(p => p.codi_evento != 0 && p.tipo_provento_desconto == "P").Sum(p => p.valo_lancamento);
                var totalDescontos = lancamento.Where(p => p.tipo_provento_desconto == "D").Sum(p => p.valo_lancamento);

                subTotal.Valor = (decimal)(totalProventos - totalDescontos);

                // confirmarButton_OnClick compares against this exact text, so the two strings
                // must stay identical.
                subTotal.Situacao = subTotal.Valor > 0 ? "A PAGAR AO FUNCIONÁRIO" : "SALDO DEVEDOR PARA O PERÍODO SEGUINTE";
                // Valor keeps only the magnitude, and the direction lives in Situacao. For
                // example, proventos 1000 and descontos 1200 give -200, which is shown as 200 with
                // the debtor text. A zero total is not greater than 0, so it also counts as a
                // debt.
                subTotal.Valor = Math.Abs(subTotal.Valor);

                Fechamentos.Add(subTotal);
            }

            if (dataFechamentoTextBox != null)
                dataFechamentoTextBox.Text = Periodo.ToString("dd/MM/yyyy");

            if (dataPagamentoTextBox != null)
                dataPagamentoTextBox.Text = Periodo.AddDays(5).ToString("dd/MM/yyyy");

            // The period is assumed to start on day 1 of Periodo's month.
            descricaoTextBox.Text = "FECHAMENTO PERÍODO DE 01" + Periodo.ToString("/MM/yyyy") + " A " + Periodo.ToString("dd/MM/yyyy");
        }

    }
}
