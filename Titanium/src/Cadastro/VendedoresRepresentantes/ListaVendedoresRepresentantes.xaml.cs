/*
 * Builds the list screen of sellers and representatives. It opens its own context, defines the
 * grid columns, and gives a ListaBase the title, context, collection and columns, together with
 * the report window and detail screen types. Deletion runs through ListaBaseExcluiSelecionado,
 * which checks blocking rules and an employee commission flag before asking for confirmation and
 * saving. AplicaPesquisa matches records by name against the search text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Titanium.Cadastro.VendedoresRepresentantes.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VendedoresRepresentantes
{
    public class ListaVendedoresRepresentantes : UserControl, ILista
    {
        public TitaniumEntidades Contexto;
        const string Titulo = "Vendedores, Representantes, Gerentes";

        public List<TitaniumButton> BotoesOperacoesLista { get; set; }
        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_VendedorRepresentantesTL;
        public Object ObterListaBase => ListaBaseTela;
        public IEnumerable<Object> Colecao
        {
            get
            {
                // Sorted by name. With Filtro set, Where takes a Func, so filtering runs in memory
                // over the enumerated query and is evaluated again each time the result is
                // enumerated.
                var lista = Contexto.geral_vendedor_representante.OrderBy(p => p.nome_razao_social);
                return Filtro == null ? lista.ToList() as IEnumerable<object> : lista.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }
        public ListaBase ListaBaseTela { get; set; }

        public ListaVendedoresRepresentantes()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // The city column binds through the sistema_municipio navigation; the type column
            // shows tipo_vendedor_representante through ConversorVendedorRepresentante.
            List<DataGridColumn> colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Nome", new Binding("nome_razao_social"), 0.3, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Vendedor/Representante", new Binding("tipo_vendedor_representante"){ Converter = new ConversorVendedorRepresentante() }, 0.1, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("e-mail", new Binding("mail_vendedor_representante"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Cidade", new Binding("sistema_municipio.nome_municipio"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Fone 1", new Binding("fone_primario"), 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Fone 2", new Binding("fone_secundario"), 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Celular", new Binding("fone_celular"), 0.15, AlinhamentoColuna.ESQUERDA)
                };

            // Colecao is read here while Filtro is still null, so ListaBase receives a
            // materialized list sorted by name.
            ListaBase tela = new ListaBase(Titulo, Contexto, Colecao, colunas);

            tela.TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow);
            tela.TipoTelaDetalhe = typeof(DetalheVendedoresRepresentantes);
            ListaBaseTela = tela;
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            this.AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            
            // The selected item is used without a null check by both the block check and the
            // employee query.
            var item = ListaBaseTela.ItemSelecionado as geral_vendedor_representante;

            // A non-empty message blocks the deletion and is shown on a red background.
            var mensagemBloqueioExclusao = GerenciadorExclusao.SolicitarExclusao(item);
            if (mensagemBloqueioExclusao != "")
            {
                MensagemAlerta.Exibe(mensagemBloqueioExclusao, CorFundo.VERMELHO);
                return;
            }

            // Deletion is also blocked when a geral_funcionario with the same codi_funcionario has
            // stat_conta_comissao set.
            var temFuncionario = Contexto.geral_funcionario.Any(p => p.codi_funcionario == item.codi_funcionario && p.stat_conta_comissao);
            if (temFuncionario)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este Vendedor/Representante está cadastrado como FUNCIONÁRIO. Antes de excluí-lo, é necessário remover a marcação 'Utilizar Conta Corrente de Comissões'", CorFundo.AMARELO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o Vendedor/Representante selecionado "))
                return;
            
            // Deletion goes through ListaBaseTela.Contexto and is saved at once, after
            // confirmation.
            var contexto = ListaBaseTela.Contexto as TitaniumEntidades;

            contexto.geral_vendedor_representante.DeleteObject(ListaBaseTela.ItemSelecionado as geral_vendedor_representante);
            ListaBaseTela.Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Vendedor/Representante excluído com sucesso", CorFundo.ROXO);
        }

        public bool AplicaPesquisa(dynamic o)
        {
            // The search text also goes through RemoveAcentos, before the trimming and
            // upper-casing below.
            var filtro = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            // An empty or blank search matches everything. The search text is trimmed and
            // upper-cased, and the name has its accents removed and is upper-cased too, so the
            // match ignores case.
            return string.IsNullOrWhiteSpace(filtro) ||
                   TrataString.RemoveAcentos(o.nome_razao_social).ToUpper().Contains(filtro.Trim().ToUpper()) 
                   ;
        }
    }
}
