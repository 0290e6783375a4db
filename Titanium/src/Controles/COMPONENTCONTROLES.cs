using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Controles
{
    #region Enum: BotaoSelecao

    /// <summary>
    ///     - Enumerador utilizado para especificar qual botão o usuário selecionou na janela Sw_MensagemFrm
    /// </summary>
    public enum BotaoSelecao
    {
        /// <summary>
        /// Numbering is positional, so OK is 0 and is also the default value of this type. NENHUM
        /// comes last, at 7.
        /// </summary>
        OK,
        SIM,
        NAO,
        CONTINUAR,
        CANCELAR,
        VISUALIZAR,
        IMPRIMIR,
        NENHUM
    }

    #endregion


    #region Enum: BotoesVisiveis

    /// <summary>
    ///     - Enumerador utilizado para especificar quais botões ficarão visíveis na janela Sw_MensagemFrm
    /// </summary>
    public enum BotoesVisiveis
    {
        /// <summary>
        /// Each member names a set of buttons that appear together, not a single button. The
        /// positional numbering makes OK the default value.
        /// </summary>
        OK,
        SIM_NAO,
        CONTINUAR_CANCELAR,
        VISUALIZAR_IMPRIMIR,
        VISUALIZAR_IMPRIMIR_SAIR,
        NENHUM
    }

    #endregion


    #region Enum: CorFundo

    /// <summary>
    ///     - Enumerador utilizado para especificar qual a cor que a mensagem será exibida na Sw_MensagemFrm
    /// </summary>
    public enum CorFundo
    {
        /// <summary>
        /// This enum and TitaniumCorFundo are separate types with different members and different
        /// numbering. A value of one cannot be used in place of the other.
        /// </summary>
        AMARELO,
        BORDO,
        CINZA,
        CINZACLARO,
        LARANJA,
        VERMELHO,
        VERDE,
        VERDECLARO,
        AZUL,
        ROXO,
        TRANSPARENTE
    }

    #endregion


    #region Interface IControleValrazo

    /// <summary>
    ///     - Interface que será implementada em todos os controles personalizados que precisem de validação,
    ///     não aceite nulos, etc
    /// </summary>
    public interface IControleValrazo
    {
        /// <summary>
        /// Returns the text that explains why getValid() failed.
        /// </summary>
        string getMensagemErro();

        /// <summary>
        ///     - Método que modifica a borda do controle, verificando se a validação é necessária
        ///     no controle e atualizando a borda do controle conforme o retorno do método getValid()
        /// </summary>
        /// <param name="sender">- Referência ao controle que disparou o evento</param>
        /// <param name="e">- Evento que disparou o método</param>
        void ModificaBordas(object sender, RoutedEventArgs e);


        /// <summary>
        ///     - Método que retorna se o conteúdo do controle é válido, essa validação deve ser implementada
        ///     na classe filha de acordo com a precisa
        /// </summary>
        /// <returns></returns>
        bool getValid();


        /// <summary>
        ///     - Método que habilita/desabilita o controle para edição de acordo com
        ///     o parâmetro único passado como parâmetro
        /// </summary>
        /// <param name="b"></param>
        void defineEditavel(bool b);
    }

    #endregion


    #region Interface IDetalheGrid

    /// <summary>
    /// - Interface que deve ser implementada em todas as telas que contenham um grid na tela (a primeira opção escolhida na
    /// comboBox de pesquisa deve ser 'Todos'), filtrando apenas pelo nome desse grid específico
    /// </summary>
    public interface IDetalheGrid
    {
        /// <summary>
        /// Propriedade que guarda a permissão da tela atual
        /// </summary>
        Enum PermissaoTela { get; }

        /// <summary>
        /// Propriedade que deve armazena a lista de mensagens de erro de validação de campos obrigatórios 
        /// </summary>
        List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// Propriedade que armazena o BindingListCollectionView exibido no datagrid na tela de lista da tela atual
        /// </summary>
        BindingListCollectionView ViewAtual { get; }

        /// <summary>
        /// - Deve retornar o controle que contém o foco pela primeira vez ao exibir a tela detalhe
        /// </summary>
        UIElement PrimeiroCampo { get; }

        /// <summary>
        /// Propriedade que retorna o 'Panel' que contém os controles da validação de campos 
        /// </summary>
        Panel ContainerCampos { get; }

        /// <summary>
        /// - Chama a implementação do controle específico para cada objeto que o implemente desde que
        /// tenha a declaração dessa interface
        /// </summary>
        /// <param name="itemPrevio">objeto instanciado que nasce preenchido, passado por parâmetro</param>
        void InicializaNovo(object itemPrevio);

        /// <summary>
        /// - Método que chama o método da tela detalhe informando que a alteração foi salva com sucesso no servidor
        /// </summary>
        void AlteracaoEncerrada();

        /// <summary>
        /// - Deve chamar a implementação do controle específico depois da gravação no servidor
        /// - Esse método pode ser usao para a implementação das seguintes ações posteriores à gravação dos dados:
        /// * Desistir de sair da tela detalhe
        /// * Alterações da seleção da linha no datagrid
        /// * Etc
        /// </summary>
        /// <param name="isInsercao">- passar True caso seja uma inserção de um novo objeto e false caso seja uma alteração</param>
        /// <param name="item">- objeto original</param>
        /// <returns>retornar False caso cancele alguma ação para que a tela detalhe seja sobreescrita e True caso contrário</returns>
        bool DepoisDeGravar(bool isInsercao, object item);

        /// <summary>
        /// - Deve chamar a implementação específica do controle antes da gravação no servidor
        /// </summary>
        /// <returns>True caso todas as validações estejam aprovadas e False caso contrário</returns>
        bool AntesDeGravar();

        /// <summary>
        /// - Método que chama a implementação do controle específico de cada controle para verificar se o botão 
        /// "Novo" da janela detalhe deve estar habilitado ou desabilitado
        /// </summary>
        /// <returns> True caso deva habilitar e False caso deva desabilitar</returns>
        bool AoAlterarOuIncluir();

        /// <summary>
        /// - Método que chama a implementação do controle específico de cada controle para verificar se o botão 
        /// "Novo" da janela detalhe deve estar habilitado ou desabilitado
        /// </summary>
        /// <returns> True caso deva habilitar e False caso deva desabilitar</returns>
        bool AoCancelar();
    }

    #endregion


    #region Interface IDetalheNavegacaoGrid: IDetalheGrid + PermiteAcessarItem

    /// <summary>
    ///     - Interface que será implementada por telas detalhe que queiram repetir o comportamento de um grid
    ///     Para navegação entre os itens dentro dessa tela
    /// </summary>
    internal interface IDetalheNavegacaoGrid : IDetalheGrid
    {
        /// <summary>
        ///     - Método que é chamado pelo controle principal antes que o objeto seja carregado para alteração
        /// </summary>
        /// <param name="item"> - Item que seria carregado</param>
        /// <returns> - True caso o controle permita o acesso ao item e False caso contrário</returns>
        bool PermiteAcessarItem(object item);
    }

    #endregion


    #region Interface ILista

    /// <summary>
    /// Interface que dever ser declarada de toda janela de lista que deseje validar a ExibirTelaLista
    /// </summary>
    public interface ILista
    {
        /// <summary>
        /// Declared as Enum rather than Permissoes, so a screen can hand back a value from any enum
        /// type.
        /// </summary>
        Enum PermissaoTela { get; }

        // Deve retornar ListaBase
        ListaBase ListaBaseTela { get; }

        /// <summary>
        /// Atributo IEnumerable preenchido com a coleção que será exibida na tela
        /// </summary>
        IEnumerable<object> Colecao { get; }

        /// <summary>
        /// Atributo Func de filtro que é criado de acordo com os parâmetros informados na tela de pesquisa
        /// </summary>
        Func<object, bool> Filtro { get; set; }

        /// <summary>
        /// Método que aplica as regras de pesquisa de acordo com o Func da janela de lista
        /// </summary>
        bool AplicaPesquisa(object o);
    }

    #endregion


    #region Interface IPesquisaComposta

    /// <summary>
    ///     - Interface que deverá ser implementada por todas as janelas com tabela de pesquisa composta
    /// </summary>
    public interface IPesquisaComposta
    {
        /// <summary>
        ///     - Filtro que será setado na lista e utilizado para selecionar o elemento
        /// </summary>
        Func<object, bool> Filtro { get; }

        /// <summary>
        ///     - Evento responsável por indicar que o usuário conseguiu selecionar com sucesso o item desejado
        /// </summary>
        event EventHandler SelecaoSucesso;
    }

    #endregion
}
