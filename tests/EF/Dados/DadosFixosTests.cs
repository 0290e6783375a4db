using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF
{
    /// <summary>
    /// The structure check with the fixed data as the login screen's Estrutura button runs it (LoginCashTitanium.EstruturaButton_Click):
    /// Titanium's + Cash's Estrutura tables, then Titanium.Dados and Cash.Dados, with the Login's connections on the test's database.
    /// </summary>
    public class DadosFixosTests : LoginTeste
    {
        static readonly string[] TabelasFixas = { "cash_bandeira_cartao", "cash_banco_caixa", "cash_carteira_cobranca", "cash_conta_operacional",
            "cash_forma_pagamento", "cash_evento_folha_pagamento", "cash_cheque_recebido_status" };

        public DadosFixosTests() => Servidor(); // what the program's start sets before the button

        string Sql(string sql)
        {
            using (var conexao = new MySqlConnection(Conexao(banco)))
            {
                conexao.Open();
                using (var leitor = new MySqlCommand(sql, conexao).ExecuteReader())
                {
                    var linhas = new List<string>();
                    while (leitor.Read())
                        linhas.Add(string.Join("|", Enumerable.Range(0, leitor.FieldCount).Select(i => leitor.GetValue(i).ToString())));
                    return string.Join("\n", linhas);
                }
            }
        }

        [Fact]
        public void Estrutura_carrega_os_dados_fixos_e_a_segunda_vez_nada_acrescenta_nem_muda()
        {
            Estrutura();

            Assert.Equal("", EstruturaBase.ErroDadosFixos);
            Assert.Equal("VISA|1\nMASTERCARD|2", Sql("SELECT nome_bandeira_cartao, codi_bandeira_cartao_nfe FROM cash_bandeira_cartao ORDER BY 1 DESC"));
            Assert.Equal("CAIXA DIARIO|1|True", Sql("SELECT nome_banco_caixa, codi_empresa, stat_caixa_diario FROM cash_banco_caixa"));
            Assert.Equal("CS\nBOL", Sql("SELECT abre_carteira_cobranca FROM cash_carteira_cobranca ORDER BY 1 DESC"));
            Assert.Equal("118", Sql("SELECT COUNT(*) FROM cash_conta_operacional WHERE codi_empresa = 1"));
            Assert.Equal("1|A VISTA\n2|CARTÃO DÉBITO\n3|CARTÃO CRÉDITO\n4|PRAZO 30 DIAS", Sql("SELECT codi_forma_pagamento, desc_forma_pagamento FROM cash_forma_pagamento ORDER BY 1"));
            Assert.Equal("13", Sql("SELECT COUNT(*) FROM cash_evento_folha_pagamento WHERE stat_interno_sistema AND codi_empresa = 1"));
            // the flags the list gives its events: 1 salary base and once a period, 2 once a period, 5 the INSS deduction
            Assert.Equal("1|True|True|False\n2|False|True|False\n5|False|False|True", Sql("SELECT nume_evento, stat_salario_base, stat_ocorrencia_unica_periodo, stat_desconto_inss FROM cash_evento_folha_pagamento " +
                "WHERE stat_salario_base OR stat_ocorrencia_unica_periodo OR stat_desconto_inss ORDER BY 1"));
            Assert.Equal("PRE\nVIS\nCUS\nDEV", Sql("SELECT abre_cheque_status FROM cash_cheque_recebido_status ORDER BY codi_cheque_recebido_status"));

            var antes = TabelasFixas.Select(t => Sql("SELECT * FROM " + t + " ORDER BY 1")).ToList();
            Estrutura();
            Assert.Equal("", EstruturaBase.ErroDadosFixos);
            Assert.Equal(antes, TabelasFixas.Select(t => Sql("SELECT * FROM " + t + " ORDER BY 1")).ToList());
        }
        [Fact]
        public void Bandeira_sem_codigo_da_nfe_recebe_o_do_primeiro_nome_contido_e_a_que_ja_tem_codigo_fica()
        {
            Sql("INSERT INTO cash_bandeira_cartao (nome_bandeira_cartao, codi_bandeira_cartao_nfe) VALUES ('alelo refeicao', 0), ('ELO', 0), " +
                "('HIPERCARD', 0), ('HIPER', 0), ('BANDEIRA DA CASA', 0), ('VISA', 3)");

            Estrutura();

            Assert.Equal("", EstruturaBase.ErroDadosFixos);
            Assert.Equal("alelo refeicao|10\nELO|6\nHIPERCARD|7\nHIPER|17\nBANDEIRA DA CASA|99\nVISA|3",
                Sql("SELECT nome_bandeira_cartao, codi_bandeira_cartao_nfe FROM cash_bandeira_cartao ORDER BY codi_bandeira_cartao"));
        }

        [Fact]
        public void Caixa_diario_marca_a_primeira_conta_caixa_existente_e_so_com_empresa_registrada()
        {
            Sql("INSERT INTO cash_banco_caixa (nome_banco_caixa, codi_empresa) VALUES ('BANCO DO BRASIL', 1), ('CAIXA GERAL', 1), ('CAIXA LOJA', 1)");
            Login.EmpresaRegistrada = null;
            Estrutura();
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM cash_banco_caixa WHERE stat_caixa_diario"));

            Login.EmpresaRegistrada = new sistema_empresa { codi_empresa = 1 };
            Estrutura();
            Assert.Equal("CAIXA GERAL", Sql("SELECT GROUP_CONCAT(nome_banco_caixa) FROM cash_banco_caixa WHERE stat_caixa_diario"));
            Assert.Equal("3", Sql("SELECT COUNT(*) FROM cash_banco_caixa"));
        }

        [Fact]
        public void Centro_de_custo_padrao_das_contas_operacionais_volta_a_zero_so_quando_todas_tem_um()
        {
            Sql("INSERT INTO cash_conta_operacional (codi_empresa, nume_codigo_extendido, nome_conta_operacional, codi_centro_custo_padrao) VALUES " +
                "(1, '1', 'RECEITAS', 1), (1, '2', 'DESPESAS', 2)");
            Estrutura();
            Assert.Equal("1\n2", Sql("SELECT codi_centro_custo_padrao FROM cash_conta_operacional ORDER BY 1"));

            Sql("UPDATE cash_conta_operacional SET codi_centro_custo_padrao = 1");
            Estrutura();
            Assert.Equal("", EstruturaBase.ErroDadosFixos);
            Assert.Equal("0\n0", Sql("SELECT codi_centro_custo_padrao FROM cash_conta_operacional"));
        }

        [Fact]
        public void Eventos_da_folha_existentes_ficam_os_nulos_de_um_banco_antigo_viram_falso_e_o_inss_passa_a_descontar()
        {
            // a database whose flag columns were made before they were NOT NULL: the structure check adds columns, never alters them
            Sql("ALTER TABLE cash_evento_folha_pagamento MODIFY stat_agrupa_hollerith bool NULL, MODIFY stat_desconto_inss bool NULL");
            Sql("INSERT INTO cash_evento_folha_pagamento (nume_evento, nome_evento, tipo_provento_desconto, stat_agrupa_hollerith, stat_desconto_inss) VALUES " +
                "(3, 'SALDO ANTERIOR', 'P', NULL, 0), (5, 'INSS', 'D', 0, NULL)");

            Estrutura();

            Assert.Equal("", EstruturaBase.ErroDadosFixos);
            Assert.Equal("3|SALDO ANTERIOR|False|False|False\n5|INSS|False|True|False", Sql("SELECT nume_evento, nome_evento, stat_agrupa_hollerith, stat_desconto_inss, stat_interno_sistema " +
                "FROM cash_evento_folha_pagamento WHERE nume_evento IN (3, 5) ORDER BY 1"));
            Assert.Equal("13", Sql("SELECT COUNT(*) FROM cash_evento_folha_pagamento"));
        }

        [Fact]
        public void Etapa_que_falha_grava_sua_tabela_em_ErroDadosFixos_e_as_seguintes_nao_correm()
        {
            Sql("INSERT INTO cash_bandeira_cartao (nome_bandeira_cartao) VALUES (NULL)");

            Estrutura();

            Assert.StartsWith("Dados Fixos em cash_bandeira_cartao :", EstruturaBase.ErroDadosFixos);
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM cash_carteira_cobranca"));
        }
    }
}
