/*
 * Builds the employee list screen and the deletion rules that guard records employees refer to.
 * ListaFuncionarios reads two company parameters, defines the grid columns, and hands its Colecao
 * query, detail type and report window to a ListaBase. The filter window's static status and
 * cost-center fields drive both the Colecao query and the filter labels, so confirming that window
 * re-runs the query and then refreshes the labels. Deletion asks GerenciadorExclusao for blocking
 * messages, which include those from the rules RegraExclusao registers, before deleting and
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;
using System.Windows.Media;
using Titanium.Utilitarios;
using System.Windows.Data;
using System.Drawing.Imaging;

namespace Titanium.Cadastro.Funcionarios
{
    public class ListaFuncionarios : UserControl, ILista
    {
        private const string Titulo = "Funcionários";
        public TitaniumEntidades Contexto;

        /// <summary>
        /// Static and reassigned by every constructor run; when true the CPF column is kept.
        /// </summary>
        public static bool UtilizaFichaCompletaDeFuncionario;

        public Enum PermissaoTela
        {
            get
            {
                return Permissoes.Titanium_Cadastro_FuncionariosTL;
            }
        }

        /// <summary>
        /// ListaBase da Tela
        /// </summary>
        public ListaBase ListaBaseTela { get; private set; }
        /// <summary>
        /// Re-queries the database on each read, ordered by name; the filter delegate itself is not
        /// applied here, only the static fields of SelecaoFiltroFuncionario.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                List<geral_funcionario> lista = new List<geral_funcionario>();

                // Before any filter has been confirmed, Filtro is null, so status is forced to "T"
                // and every status is listed even if the filter window shows another choice.
                if (Filtro == null)
                    SelecaoFiltroFuncionario.StatusAtual = "T";

                // Status "N" keeps every status except "D", "T" keeps all, any other code must
                // match exactly; cost center 0 means all. Example: status "N" and cost center 5
                // give employees not "D" whose department belongs to center 5, limited to the
                // logged company unless other companies are allowed.
                lista = new List<geral_funcionario>(Contexto.geral_funcionario.Where(p => (!separaPorEmpresa 
                || p.codi_empresa == Login.EmpresaRegistrada.codi_empresa) 
                && ((SelecaoFiltroFuncionario.StatusAtual == "N" && p.stat_funcionario != "D") 
                || SelecaoFiltroFuncionario.StatusAtual == "T" || p.stat_funcionario == SelecaoFiltroFuncionario.StatusAtual)
                && (SelecaoFiltroFuncionario.CentroDeCustosAtual == 0 || p.geral_departamento_setor.codi_centro_custo == SelecaoFiltroFuncionario.CentroDeCustosAtual)).OrderBy(p=>p.nome_funcionario));

                return lista;
            }
        }

        public Func<object, bool> Filtro { get; set; }
        
        /// <summary>
        /// True unless the parameter is "S"; when true, only employees of the logged company are
        /// listed.
        /// </summary>
        private readonly bool separaPorEmpresa = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S";

        public ListaFuncionarios()
        {
            UtilizaFichaCompletaDeFuncionario = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CADASTRO_COMPLETO_DE_FUNCIONARIO_SN) == "S";

            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var listaColunas = new List<DataGridColumn>()
            {
                new ColunaTexto("Código", new Binding("codi_funcionario"),0.1, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Nome do Funcionário", new Binding("nome_funcionario"),0.4, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("CPF", new Binding("nume_cpf"){Converter = new ConversorCpf()},0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Cargo / Função", new Binding("geral_cargo.desc_cargo"),0.3, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Departamento/Setor", new Binding("geral_departamento_setor.nome_departamento_setor"),0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Centro de Custos", new Binding("geral_departamento_setor.cash_centro_custo.nome_centro_custo"),0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto(" Admissão ", new Binding("data_admissao"){StringFormat = "{0:d}", Converter = new ConversorDataNulo()},0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Data Saída", new Binding("data_saida"){StringFormat = "{0:d}", Converter = new ConversorDataNulo()},0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Status", new Binding("stat_funcionario"){Converter = new ConversorStatusFuncionario()},0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Rfid", new Binding("nume_rfid_funcionario"),0.2, AlinhamentoColuna.ESQUERDA)

            };

            // Index 2 is the CPF column in the list above, so the removal depends on that column
            // order.
            if (!UtilizaFichaCompletaDeFuncionario)
                listaColunas.RemoveAt(2);

            // Colecao is read here while Filtro is still null, so the first load always uses
            // status "T".
            ListaBase listaBase = new ListaBase(Titulo, Contexto, Colecao, listaColunas);
            listaBase.TipoTelaDetalhe = typeof(DetalheFuncionarios);
            listaBase.TipoJanelaRelatorio = typeof(Titanium.Cadastro.Funcionarios.Relatorios.RelatorioWindow);

            listaBase.JanelaPesquisaComposta = new SelecaoFiltroFuncionario(Contexto);
            ListaBaseTela = listaBase;
            // Makes the list open the filter window before showing results.
            ListaBaseTela.AbrePrimeiroJanelaPesquisaComposta = true;

            // The window's Filtro always returns true; the real narrowing happens when
            // AtualizaLista rereads Colecao with the new static status and cost center.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += delegate
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
            };

            //Mudando a cor dos registros para cinza quando o funcionário está desligado            
            ListaBaseTela.GridPesquisa.LoadingRow += delegate (object o, DataGridRowEventArgs args)
            {
                if (args == null)
                    return;
                geral_funcionario obj = args.Row.DataContext as geral_funcionario;
                if (obj != null)
                {
                    // Set to black first so statuses with no color of their own, and rows without
                    // a listed status, end up black.
                    args.Row.Foreground = System.Windows.Media.Brushes.Black;
                    if (obj.stat_funcionario == "D") args.Row.Foreground = System.Windows.Media.Brushes.DarkGray;
                    else if (obj.stat_funcionario == "F") args.Row.Foreground = System.Windows.Media.Brushes.Blue;
                    else if (obj.stat_funcionario == "V") args.Row.Foreground = System.Windows.Media.Brushes.Orange;
                    else if (obj.stat_funcionario == "S") args.Row.Foreground = System.Windows.Media.Brushes.BurlyWood;
                    else if (obj.stat_funcionario == "E") args.Row.Foreground = System.Windows.Media.Brushes.LawnGreen;
                }
            };

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // Indexes 1 and 3 are the green value labels after each caption; exibeFiltrosAtivos
            // writes to those two indexes, so this order must hold.
            ListaBaseTela.AdicionaNovoTituloFiltro("Status", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Centro de Custos", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);

            this.AddChild(ListaBaseTela);
            exibeFiltrosAtivos();
        }

        /// <summary>
        /// Shows the current status text and cost-center name in the value labels, gray when the
        /// filter is "all" (status "T" or center 0) and green otherwise.
        /// </summary>
        public void exibeFiltrosAtivos()
        {
            ListaBaseTela.ObterTituloFiltro(1).Content = new ConversorStatusFuncionario().Convert(SelecaoFiltroFuncionario.StatusAtual, null, null, null);
            ListaBaseTela.ObterTituloFiltro(1).Foreground = SelecaoFiltroFuncionario.StatusAtual == "T" ? System.Windows.Media.Brushes.DarkGray : System.Windows.Media.Brushes.Green;

            // First requires a cost center with the chosen code to exist in the context; otherwise
            // the call throws.
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroFuncionario.CentroDeCustosAtual == 0 ? "TODOS" : Contexto.cash_centro_custo.First(p => p.codi_centro_custo == SelecaoFiltroFuncionario.CentroDeCustosAtual).nome_centro_custo;
            ListaBaseTela.ObterTituloFiltro(3).Foreground = SelecaoFiltroFuncionario.CentroDeCustosAtual == 0 ? System.Windows.Media.Brushes.DarkGray : System.Windows.Media.Brushes.Green;
        }

        /// <summary>
        /// Deletes the selected employee only when no deletion rule reports a conflict and the user
        /// confirms.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // An empty string means no registered rule objected; any other text is the conflict
            // message shown to the user.
            string msgRetorno = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (msgRetorno != "")
            {
                MensagemAlerta.Exibe(msgRetorno, CorFundo.VERMELHO);
            }
            else
            {
                if (!MensagemAlerta.ConfirmaExclusao("o Funcionário selecionado "))
                    return;

                ((TitaniumEntidades)ListaBaseTela.Contexto).geral_funcionario.DeleteObject((geral_funcionario)ListaBaseTela.ItemSelecionado);

                // Saving right after DeleteObject commits the removal to the database before the
                // success message appears.
                ListaBaseTela.Contexto.SaveChanges();

                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Funcionário foi excluído com sucesso", CorFundo.CINZA);
            }
        }

        /// <summary>
        /// Matches when the search text is blank, or when the accent-stripped text is a substring
        /// of "code_name_cpf". Example: employee 12 named "José" with CPF 123 gives "12_Jose_123",
        /// so "Jose" or "12_" match.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;
            else
            {
                string texto = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
                geral_funcionario obj = o as geral_funcionario;
                string comparar = obj.codi_funcionario.ToString() + "_" + TrataString.RemoveAcentos(obj.nome_funcionario);
                comparar += "_" + obj.nume_cpf;
                // string.Contains compares ordinally, so letter case must match.
                return comparar.Contains(texto);
            }
        }
    }

    /// <summary>
    /// Its constructor adds three rules to GerenciadorExclusao.RegrasExclusao that block deleting a
    /// cargo, department/setor or conta operacional still referenced by an employee; each rule
    /// returns "" for other types.
    /// </summary>
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            // Cargo
            GerenciadorExclusao.RegrasExclusao.Add(delegate (object itemAVerificar)
            {
                if (!(itemAVerificar is geral_cargo))
                    return "";
                else
                {
                    geral_cargo cargo = itemAVerificar as geral_cargo;
                    string erros = "";

                    // A new context per check reads current database rows; if several employees
                    // match, only the last one's number is kept in the message.
                    foreach (geral_funcionario item in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_funcionario.Where(p => p.codi_cargo == cargo.codi_cargo))
                    {
                        erros = "Cargo usado no Cadastro do Funcionário nº " + item.codi_funcionario;
                    }

                    return erros;
                }
            });

            // Departamento / Setor
            GerenciadorExclusao.RegrasExclusao.Add(delegate (object itemAVerificar) {
                if (!(itemAVerificar is geral_departamento_setor))
                    return "";
                else {
                    geral_departamento_setor departamentoSetor = itemAVerificar as geral_departamento_setor;
                    string erros = "";

                    foreach (geral_funcionario item in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_funcionario.Where(p => p.codi_departamento_setor == departamentoSetor.codi_departamento_setor)) {
                        erros = "Departamento/Setor usado no Cadastro do Funcionário nº " + item.codi_funcionario;
                    }

                    return erros;
                }
            });

            // Conta Operacional
            GerenciadorExclusao.RegrasExclusao.Add(delegate (object itemAVerificar) {
                if (!(itemAVerificar is cash_conta_operacional))
                    return "";
                else {
                    cash_conta_operacional contaOperacional = itemAVerificar as cash_conta_operacional;
                    string erros = "";

                    foreach (geral_funcionario item in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_funcionario.Where(p => p.codi_conta_operacional == contaOperacional.codi_conta_operacional)) {
                        erros = "Conta Operacional usado no Cadastro do Funcionário nº " + item.codi_funcionario;
                    }

                    return erros;
                }
            });
        }
    }
}
