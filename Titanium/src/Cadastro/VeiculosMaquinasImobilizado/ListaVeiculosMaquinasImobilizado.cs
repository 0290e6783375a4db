/*
 * Builds the list screen for vehicles, machines and fixed assets. It opens its own context,
 * defines the grid columns and search parameters, and hands them to a ListaBase that is set up to
 * open the report window and the detail screen. The list answers free-text searches through
 * AplicaPesquisa. Deleting the selected row first asks GerenciadorExclusao for objections from
 * registered rules such as RegraExclusao, then asks the user to confirm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VeiculosMaquinasImobilizado
{
    /// <summary>
    /// Lógica interna para ListaVeiculosMaquinasImobilizado.xaml
    /// </summary>
    public class ListaVeiculosMaquinasImobilizado : UserControl, ILista
    {
        private const string Titulo = "Veículos, Máquinas e Imobilizado";
        /// <summary>
        /// A new context is created per list instance from the login connection string.
        /// </summary>
        public TitaniumEntidades Contexto;
        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_VeiculosMaquinasTL; } }
        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Loads every record from the database ordered by description, then applies Filtro in
        /// memory when one is set.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                var lista = Contexto.geral_veiculo_maquina.OrderBy(p => p.desc_veiculo_maquina).ToList();
                // Colecao is read once, when ListaBaseTela is constructed, so that call gets the
                // loaded list.
                return Filtro == null ? lista.ToList() : lista.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        /// <summary>
        /// An optional filter restricts which records the list shows, for example when the list is
        /// used as a lookup.
        /// </summary>
        public ListaVeiculosMaquinasImobilizado(Func<object, bool> filtro = null)
        {
            Filtro = filtro;
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var cols = new List<DataGridColumn>
            {
                new ColunaTexto("Descrição Veículo/Máquina/Imóvel", new Binding("desc_veiculo_maquina"), 0.5, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Placa/Identificação", new Binding("plac_veiculo"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Categoria", 
                    new Binding("codi_categoria_imobilizado")
                        {Converter=new ConversorCategoriaImobilizado()}, 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Cód.Patrimônio", new Binding("codi_patrimonio"), 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("No.Série / Chassi", new Binding("nume_serie"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Motorista/Operador", new Binding("geral_motorista_operador.nome_motorista_operador"), 0.3, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Status", 
                    new Binding("stat_veiculo_maquina")
                        {Converter=new ConversorStatusVeiculoMaquinaImobilizado()}, 0.2, AlinhamentoColuna.ESQUERDA),
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, cols)
            {
                TipoJanelaRelatorio = typeof(RelatorioWindow),
                TipoTelaDetalhe = typeof(DetalheVeiculosMaquinasImobilizado)
            };
            // Adds the search parameters that AplicaPesquisa tells apart by the selected index of
            // ParametroPesquisaComboBox: 2 for Cód.Patrimônio and 3 for Status.
            ListaBaseTela.AdicionaParametroPesquisa("Veículo/Máquina/Imobilizado", "desc_veiculo_maquina");
            ListaBaseTela.AdicionaParametroPesquisa("Placa/Identificação", "plac_veiculo", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Cód.Patrimônio", "codi_patrimonio", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Status", "stat_veiculo_maquina");
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }
        /// <summary>
        /// Rule messages come back as one string, and only an empty string lets the user go on to
        /// the confirmation.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var msg = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            if (msg != "")
                MensagemAlerta.Exibe(msg, CorFundo.VERMELHO);
            else if (MensagemAlerta.ConfirmaExclusao("o Veículo/Máquina/Imóvel selecionado "))
            {
                (ListaBaseTela.Contexto as TitaniumEntidades).geral_veiculo_maquina.DeleteObject((geral_veiculo_maquina)ListaBaseTela.ItemSelecionado);
                // The delete and save go through ListaBaseTela.Contexto.
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario 
                                     + ", Ok. Veículo/Máquina/Imóvel excluído com sucesso", CorFundo.ROXO);
            }
        }

        /// <summary>
        /// An empty or whitespace search accepts every row.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;
            var textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            var item = o as geral_veiculo_maquina;
            // By default the search text is matched against the code, description, plate and asset
            // number joined by underscores. For code 7, description "Trator", plate "ABC1234" and
            // asset number "P01" the text is "7_Trator_ABC1234_P01", so a search for "ABC1"
            // matches. Indexes other than 2 and 3 keep this combined text.
            string contem = item.codi_veiculo_maquina + "_" + item.desc_veiculo_maquina + "_"
                                                         + item.plac_veiculo + "_" + item.codi_patrimonio;

            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                // Patrimonio
                case 2:
                    contem = item.codi_patrimonio;
                    break;
                // Status
                case 3:
                    // Status is matched against its converted display text rather than the stored
                    // code.
                    contem = new ConversorStatusVeiculoMaquinaImobilizado().Convert(item.stat_veiculo_maquina, null, null, null).ToString();
                    break;
            }

            // Both sides have accents removed before the substring test.
            return TrataString.RemoveAcentos(contem).Contains(textoPesquisa);
        }
    }
}
