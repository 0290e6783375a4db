using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Transportadores
{
    /// <summary>
    /// Lista dos transportadores (motoristas), pela ordem do nome; o filtro, quando informado, limita os
    /// transportadores mostrados.
    /// </summary>
    public class ListaTransportadores : UserControl, ILista
    {
        private const string Titulo = "Transportadores";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_TransportadoresTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<Object> Colecao
        {
            get
            {
                var queryable = Contexto.geral_transportador.OrderBy(p => p.nome_transportador);
                return Filtro == null ? queryable.ToList() : queryable.Where(Filtro);
            }
        }

        public Func<Object, bool> Filtro { get; set; }

        public ListaTransportadores(Func<Object, bool> filtro = null)
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            Filtro = filtro;

            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Transportador", new Binding("nome_transportador"), 0.5, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("CPF", new Binding("nume_cpf") { Converter = new ConversorCpf() }, 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Placa", new Binding("plac_veiculo"), 0.1, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone", new Binding("fone_primario"), 0.15, AlinhamentoColuna.ESQUERDA),
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoTelaDetalhe = typeof(DetalheTransportadores) };
            AddChild(ListaBaseTela);
        }

        /// <summary>Pesquisa pelo texto digitado no nome, no CPF ou na placa, sem considerar acentos.</summary>
        public bool AplicaPesquisa(Object o)
        {
            string texto = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa.Trim().ToUpper(), null);
            string campos = ((geral_transportador)o).nome_transportador + ((geral_transportador)o).nume_cpf + ((geral_transportador)o).plac_veiculo;
            return string.IsNullOrWhiteSpace(texto) || TrataString.RemoveAcentos(campos.ToUpper(), null).Contains(texto);
        }
    }
}
