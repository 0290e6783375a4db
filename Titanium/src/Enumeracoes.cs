/*
 * Three enumerations shared across the program: Parametros, a long list of parameter names;
 * Permissoes, permission codes; and Tipo, a set of data type names. Parametros and Tipo are
 * numbered by position. Permissoes fixes every value explicitly. None of them carries logic, so
 * what matters to a maintainer is how their integer values are formed, since any code that stores,
 * casts or compares those integers depends on it.
 */
namespace Titanium
{
    /// <summary>
    /// No member has an explicit value, so each one takes its position counting from 0. For
    /// example, C_BLOQUEAR_ATUALIZACAO_AUTOMATICA_SN is 0, C_BLOQUEAR_BACKUP_AUTOMATICO_SN is 1,
    /// and so on down to UtilizaFuncionarioIxleTia_SN at 84. Inserting, removing or reordering a
    /// member shifts every value after it, which changes what a stored or cast integer refers to.
    /// ToString() names are unaffected by position.
    /// </summary>
    public enum Parametros
    {
        C_BLOQUEAR_ATUALIZACAO_AUTOMATICA_SN,
        C_BLOQUEAR_BACKUP_AUTOMATICO_SN,
        C_DIAS_SEM_MOVIMENTO_PARA_INATIVAR_CLIENTE,
        C_OCULTAR_MENSAGEM_PROPAGANDA_DA_TELA_PRINCIPAL_SN,
        C_PASTA_ARQUIVOS_COMUNS_VALRAZO,
        C_PORTA_PARA_ENVIAR_BACKUP_E_LOG_DO_CLIENTE_VALRAZO,
        C_TOKEN_AUTORIZACAO_PERMANENTE_API_META_WHATSAPP,
        C_TOKEN_AUTORIZACAO_TEMPORARIO_API_META_WHATSAPP,
        /// <summary>
        /// This member and E_UTILIZA_ALMOXARIFADO_E_MAQUINARIO_SN differ only in prefix but are
        /// separate members, valued 8 and 48. The bomba combustivel pair (9 and 49) and the
        /// defensivos pair (10 and 55) work the same way.
        /// </summary>
        C_UTILIZA_ALMOXARIFADO_E_MAQUINARIO_SN,
        C_UTILIZA_BOMBA_COMBUSTIVEL_SN,
        C_UTILIZA_CONTROLE_DE_DEFENSIVOS_E_FERTILIZANTES_SN,
        C_UTILIZA_GERACAO_E_REMESSA_DE_BOLETO_BANCARIO_SN,
        C_UTILIZA_LIVRO_CAIXA_DE_PRODUTOR_RURAL_LCDPR_SN,
        C_UTILIZA_MANIFESTO_ELETRONICO_DE_DOC_FISCAL_MDFE_SN,
        C_UTILIZA_MANIFESTACAO_DESTINATARIO_DFE_SN,
        C_UTILIZA_CONHECIMENTO_DE_TRANSPORTE_ELETRONICO_CTE_SN,
        C_PAUSA_EM_SEGUNDOS_PARA_USUARIO_LER_MENSAGEM_DE_RETORNO_DO_TEF,
        C_VALIDADE_TOKEN_AUTORIZACAO_API_META_WHATSAPP,
        C_VERSAO_DA_TABELA_NCM_ATIVA,
        E_ACESSA_CONTAS_A_PAGAR_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN,
        E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN,
        E_ACESSA_VENDEDORES_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN,
        E_AMBIENTE_DE_TESTE_SN,
        E_CAMINHO_IMAGEM_ASSINATURA_PROPRIETARIO,
        E_CAMINHO_IMAGEM_LOGOTIPO,
        E_CAMINHO_IMAGEM_LOGOTIPO_OS_ANAC,
        E_CAMINHO_IMAGEM_MAPA_LOTEAMENTO_TARUMA_1,
        E_CAMINHO_IMAGEM_NFCE,
        E_CAMINHO_IMAGEM_TICKET,
        E_CAMINHO_IMAGEM_FUNDO_TELA_DE_VENDAS,
        E_GERA_ARQUIVOS_DE_LANCAMENTOS_PARA_SISTEMA_CONTABIL_SN,
        E_GERA_TXT_DE_RECEBIMENTOS_PARA_O_SISTEMA_CONTABIL_DOMINIO_SN,
        E_IMPRIMIR_CNPJ_E_INSCRICAO_ESTADUAL_NO_CABECALHO_DOS_RELATORIOS_SN,
        E_MOSTRAR_DEBITO_DO_CLIENTE_NAS_VENDAS_A_PRAZO_SN,        
        E_NOME_EMPRESA_CAPA_OS_ANAC,
        E_NUMERO_NIVEIS_CONTA_OPERACIONAL,
        E_NUMERO_ULTIMO_LIVRO_INVENTARIO,
        E_NUMERO_ULTIMO_LIVRO_LMC,
        E_NUMERO_ULTIMO_LIVRO_LMP,
        E_OMITIR_DADOS_DA_EMPRESA_NOS_RELATORIOS_SN,
        E_PADRAO_PESQUISA_CLIENTE,
        E_PASTA_ARQUIVOS_TXT_PARA_IMPORTACAO_NFE_NFCE,
        E_PASTA_ARQUIVOS_XML_NFE_NFCE,
        E_RAMO_DE_ATIVIDADE_ATACADISTA_OU_DISTRIBUIDOR_SN,
        E_RAMO_DE_ATIVIDADE_EMPLACAMENTO_DE_VEICULOS_SN,
        E_RAMO_DE_ATIVIDADE_IMOBILIARIA_COMPRA_E_VENDA_SN,
        E_RAMO_DE_ATIVIDADE_POSTO_DE_COMBUSTIVEL_SN,
        E_RAMO_DE_ATIVIDADE_PRESTADOR_DE_SERVICO_DE_FRETE_SN,
        E_UTILIZA_ALMOXARIFADO_E_MAQUINARIO_SN,
        E_UTILIZA_BOMBA_COMBUSTIVEL_SN,
        E_UTILIZA_CADASTRO_COMPLETO_DE_FUNCIONARIO_SN,
        E_UTILIZA_CENTRO_DE_CUSTOS_NO_CADASTRO_DE_RELACIONAMENTOS_SN,
        E_UTILIZA_CONCILIACAO_DO_TEF_SN,
        E_UTILIZA_CONTA_CORRENTE_DE_COMISSAO_VENDEDORES_E_REPRESENTANTES_SN,
        E_UTILIZA_CONTROLE_PNEUS_SN,
        E_UTILIZA_CONTROLE_DE_DEFENSIVOS_E_FERTILIZANTES_SN,
        E_UTILIZA_DOCUMENTACAO_VEICULOS_SN,
        E_UTILIZA_ESTETICA_E_DEPILACAO_SN,
        E_UTILIZA_ETIQUETA_DE_TEXTO_LIVRE_SN,
        E_UTILIZA_FROTA_VEICULOS_SN,
        E_UTILIZA_LIMITE_PARA_VENDAS_A_PRAZO_SN,        
        E_UTILIZA_LIMITE_CARTAO_PRE_PAGO_SN,
        E_UTILIZA_LINK_RVS_TITANIUM_SN,
        E_UTILIZA_MVA_MARGEM_DE_VALOR_AGREGADO_PARA_GERAR_CREDITO_OUTORGADO_SUBST_TRIB_SN,
        E_UTILIZA_PEDIDO_DE_BEBIDA_NO_BAR_DO_RESTAURANTE_SN,
        E_UTILIZA_PEDIDO_DE_PRATO_NA_COZINHA_DO_RESTAURANTE_SN,
        E_UTILIZA_PET_OU_VET_SN,
        E_UTILIZA_SCANC_CTB_SN,
        E_UTILIZA_SIMP_ANP_SN,
        I_PROXIMO_CODIGO_REDUZIDO_CONTA_OPERACIONAL,
        I_ULTIMA_TELA_ABERTA,
        P_ABRE_PRIMEIRO_A_JANELA_DE_PESQUISA_COMPOSTA_ANTES_DA_EXIBICAO_DA_LISTA_SN,
        P_QUANTIDADE_DE_LINHAS_EXIBIR_NA_TELA_DE_LANCAMENTOS,
        U_PASTA_PADRAO_BACKUP_LOCAL,
        U_ULTIMA_ABA_PANORAMA,
        U_ULTIMA_EMPRESA_ACESSADA,
        U_ULTIMA_SAFRA_SELECIONADA,
        U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR,
        // read by Cash's receivables (Movimento/ContasReceber) under these names
        Cash_C_E_FORNECE_BOLETO_VIA_CHAMADA_EDI,
        P_RECEBE_PAGAMENTOS_POR_BOLETO_BANCARIO,
        // Read by Cash's payables, provisions and cheque screens as Titanium.Parametros.
        E_DEBITA_CONTA_COMISSAO_SN,
        EXIBIR_FUNCIONARIOS_DEMITIDOS_SN,
        V_EXIBIR_APENAS_FUNCIONARIOS_ATIVOS_SN,
        // Read by Cash's cash book and bank accounts (Movimento/CaixaDiario, ContaCorrente) as Titanium.Parametros.
        E_EXIBE_CODIGO_FUNCIONARIO_NAS_LISTAGENS,
        UtilizaFuncionarioIxleTia_SN
    }


    /// <summary>
    /// Every member has an explicit value, and across all 38 members the numbers 1 through 38 each
    /// appear exactly once. Moving lines therefore never changes a value. default(Permissoes) is 0,
    /// which matches no member. The compiler accepts a repeated number without complaint, and
    /// ToString() on a repeated value would return only one of the names that share it.
    /// </summary>
    public enum Permissoes
    {
        Titanium_Ambiente_ImpressorasTL = 1,
        Titanium_Ambiente_EmpresasTL = 18,
        Titanium_Ambiente_PontoDeAcessoTL = 20,
        /// <summary>
        /// Declared among the Ambiente entries but valued 2, so position in this list says nothing
        /// about the number. The identifier contains an accented letter and must be written exactly
        /// that way wherever it is referenced.
        /// </summary>
        Titanium_Ambiente_SaídasDeDadosTL = 2,
        Titanium_Ambiente_TabelasBasicasTL = 3,
        Titanium_Cadastro_Altera_Restricao_ClienteTL = 22,
        Titanium_Cadastro_CategoriaImobilizadoTL = 36,
        Titanium_Cadastro_CnaeTL = 27,
        Titanium_Cadastro_CargosTL = 15,
        Titanium_Cadastro_CentroDeCustosTL = 30,
        Titanium_Cadastro_ContaOperacionalTL = 28,
        Titanium_Cadastro_DepartamentoSetorTL = 29,
        Titanium_Cadastro_EventosFolhaDePagamentoTL = 31,        
        Titanium_Cadastro_FuncionariosTL = 11,
        Titanium_Cadastro_MarcaFabricanteTL = 16,
        Titanium_Cadastro_MunicipiosTL = 9,        
        Titanium_Cadastro_Motorista_OperadorTL = 19,
        Titanium_Cadastro_RelacionamentosTL = 4,
        Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN = 14,
        Titanium_Cadastro_Relacionamentos_Licenca_MonitorarAcessoDeClienteValrazoSN = 35,
        Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarUmDiaOuReduzirSN = 34,
        Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN = 17,
        Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarSemLimiteSN = 33,
        Titanium_Cadastro_Relacionamentos_FichaFinanceiraTL = 24,        
        Titanium_Cadastro_Safras_Especies_SementesTL = 37,
        Titanium_Cadastro_TransportadoresTL = 7,
        Titanium_Cadastro_VeiculosMaquinasTL = 8,
        Titanium_Cadastro_VendedorRepresentantesTL = 12,        
        Titanium_Ferramentas_AcessarBoletoValrazoSN = 38,
        Titanium_Movimento_CartaFreteTL = 32,
        Titanium_Movimento_MarcacaoPontoTL = 13,
        Titanium_Movimento_PesagemTL = 10,
        Titanium_Movimento_MarcacaoPonto_Utiliza_horario2_SN = 21,
        Titanium_Movimento_VendaPdv_PermitirDigitacaoDoCodigoDeBarrasSN = 26,
        Titanium_Movimento_VisualizarFichaDeProdutoNaListaAcionadaPeloF10SN = 25,
        Titanium_Gerencial_ReiniciaSenhaUsuariosSN = 5,
        Titanium_Gerencial_GerenciamentoDeUsuariosTL = 6,
        /// <summary>
        /// 38 is the highest number in use. Number 38 itself belongs to AcessarBoletoValrazoSN.
        /// </summary>
        Titanium_TrocaEmpresaAtivaSN = 23
    }


    /// <summary>
    /// Implicit numbering again, from INT at 0 to BLOB at 8, so the same position rule as
    /// Parametros applies to any stored integer.
    /// </summary>
    public enum Tipo
    {
        INT,
        SMALLINT,
        BIGINT,
        CHAR,
        VARCHAR,
        BOOLEAN,
        DATE,
        DATETIME,
        BLOB
    }
}
