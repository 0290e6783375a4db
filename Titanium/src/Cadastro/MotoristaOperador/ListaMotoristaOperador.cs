/*
 * Lists drivers and machine operators and handles deleting them. The constructor opens its own
 * context and defines five columns, including start and end dates. It passes these and the
 * records, ordered by name, to ListaBase, with DetalheMotoristaOperadorExtracaoMadeira as the
 * detail screen. A delete request is checked by GerenciadorExclusao, confirmed by the user,
 * removed from the context and saved at once. AplicaPesquisa filters by name, ignoring case.
 */
namespace Titanium.Cadastro.MotoristaOperador
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;
    
    using Utilitarios;
    using Controles;

    public class ListaMotoristaOperador : UserControl, ILista
    {
        private const string Titulo = "Motoristas de Veículos e Operadores de Máquinas";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_Motorista_OperadorTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                var lista = Contexto.geral_motorista_operador.OrderBy(p => p.nome_motorista_operador);
                // With no Filtro, the query runs at once. With a Filtro, Where runs in memory over
                // a deferred sequence, which queries the database again on each enumeration.
                return Filtro == null ? lista.ToList() : lista.Where(Filtro);
            }
        }
        
        public Func<object, bool> Filtro { get; set; }

        public ListaMotoristaOperador()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // The two date columns go through ConversorDataNulo because data_inicio_atividade and
            // data_final_atividade are bound through it.
            var colunas = new List<DataGridColumn> { 
                new ColunaTexto("Codigo", new Binding("codi_motorista_operador"), 0.0, AlinhamentoColuna.DIREITA)
                , new ColunaTexto("Nome Motorista/Operador", new Binding("nome_motorista_operador"), 0.2, AlinhamentoColuna.ESQUERDA)
                , new ColunaTexto(" Início / Admissão ", new Binding("data_inicio_atividade"){Converter = new ConversorDataNulo()}, 0.0, AlinhamentoColuna.CENTRO)
                , new ColunaTexto(" Final  / Saída    ", new Binding("data_final_atividade"){Converter = new ConversorDataNulo()}, 0.0, AlinhamentoColuna.CENTRO)
                , new ColunaTexto("Observação do MotoristaOperador", new Binding("obse_motorista_operador"), 0.3, AlinhamentoColuna.ESQUERDA)
            };

            // Colecao is read here while Filtro is still null, so ListaBase gets the complete
            // ordered list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheMotoristaOperadorExtracaoMadeira);
            
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            this.AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // An empty string allows the deletion. Any other text is shown in red and stops it.
            string mensagemValidacao = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            if (mensagemValidacao != "")
            {
                MensagemAlerta.Exibe(mensagemValidacao, CorFundo.VERMELHO);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o Motorista/Operador de Tora selecionado"))
                return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_motorista_operador.DeleteObject((geral_motorista_operador)ListaBaseTela.ItemSelecionado);
            // The delete is saved straight away on ListaBaseTela's context. If SaveChanges throws,
            // the success message is skipped.
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Motorista/Operador excluído com sucesso", CorFundo.ROXO);

        }
        
        public bool AplicaPesquisa(object o)
        {
            // The search text is trimmed and upper-cased, and so is the name, so the match ignores
            // case. A null TextoPesquisa or null name would throw.
            string filtro = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            geral_motorista_operador motorista = (geral_motorista_operador)o;
            string nome = motorista.nome_motorista_operador;
            
            // Accents are kept. For example, "jo" becomes "JO" and matches "João", but "joao" does
            // not match "João".
            return (string.IsNullOrWhiteSpace(filtro) || (nome.ToUpper().Contains(filtro)));
        }

        public void AbrePesquisaComposta()
        { }
    }
}
