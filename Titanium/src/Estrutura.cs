/*
 * Builds an in-memory catalogue of database tables: every table is a Tabela holding an ordered
 * list of Campo entries, and each Campo pairs a column name with a MySQL column definition string
 * such as "varchar(45)" or "int not null default 0". All the work happens in the Estrutura
 * constructor. For each table it creates the Tabela, appends the columns in the order written, and
 * then appends the table to the Tabelas list, so the list follows the order of the statements. No
 * SQL runs here. Each table's first column is its AUTO_INCREMENT key, and that is the only Campo
 * in the table given true as a third argument.
 */
using Titanium;
using System.Collections.Generic;

namespace Titanium
{
    /// <summary>
    /// Estrutura's only behaviour is its constructor, so each new instance rebuilds the same
    /// forty-one tables from scratch and keeps them in its own list. Tables are related only by
    /// sharing column names, such as codi_empresa or codi_usuario. None of the definition strings
    /// below contains a foreign key or index clause, so those relations are a naming convention
    /// rather than constraints declared in this catalogue.
    /// </summary>
    public class Estrutura
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the list already exists when
        /// the first Tabelas.Add call runs. The field is public and mutable, so callers can add or
        /// remove tables after construction. A List does not reject two tables with the same name,
        /// and finding a table by name means scanning the list in insertion order.
        /// </summary>
        public List<Tabela> Tabelas = new List<Tabela>();

        /// <summary>
        /// Every table follows the same three steps: create the Tabela, add its columns, then add
        /// the Tabela to Tabelas. If the final Tabelas.Add for a table is missing, that table is
        /// left out of the catalogue even though its columns were built. The // comments group
        /// tables by name prefix. The SISTEMA group is split in two, so it is not contiguous in the
        /// list.
        /// </summary>
        public Estrutura()
        {
            //CASH
            Tabela tCash_banco_caixa = new Tabela("cash_banco_caixa", "");
            // "smallint AUTO_INCREMENT" gives a signed MySQL smallint key, so generated ids stop
            // at 32,767. Tables declared with "int AUTO_INCREMENT", such as frota_pesagem, can
            // reach 2,147,483,647. As in every table here, this key column is added first and is
            // the only one passed true.
            tCash_banco_caixa.Campos.Add(new Campo("codi_banco_caixa", "smallint AUTO_INCREMENT", true));
            // codi_empresa carries the same name and smallint type as the key of sistema_empresa,
            // declared further down. Most cash, geral and sistema tables repeat this column, and
            // it is the shared name that links their rows to a company.
            tCash_banco_caixa.Campos.Add(new Campo("codi_empresa", "smallint"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_codigo_reduzido", "varchar(4)"));
            tCash_banco_caixa.Campos.Add(new Campo("nome_banco_caixa", "varchar(45)"));
            tCash_banco_caixa.Campos.Add(new Campo("tipo_banco_caixa", "varchar(1)"));
            // In MySQL, BOOLEAN is a synonym for tinyint(1), so "boolean not null default false"
            // stores 0 when an insert leaves the column out. Because of "not null", an explicit
            // NULL is refused instead of stored.
            tCash_banco_caixa.Campos.Add(new Campo("stat_caixa_diario", "boolean not null default false"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_banco", "smallint"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_banco_agencia", "varchar(10)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_banco_operacao", "varchar(10)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_banco_conta_corrente", "varchar(13)"));
            tCash_banco_caixa.Campos.Add(new Campo("nome_titular", "varchar(60)"));
            tCash_banco_caixa.Campos.Add(new Campo("cnpj_cpf_titular", "varchar(14)"));
            // In decimal(10,2), two of the ten digits are after the point, which leaves eight
            // before it. The largest value is therefore 99,999,999.99. The same definition is used
            // for salaries, limits and acquisition values elsewhere in this constructor.
            tCash_banco_caixa.Campos.Add(new Campo("valo_limite_conta", "decimal(10,2)"));
            // The (8) in int(8) is only a MySQL display width. The column keeps the full signed
            // int range, so nume_cheque_inicial and nume_cheque_proximo can both hold values above
            // 99,999,999. smallint(2) on codi_layout_cheque works the same way.
            tCash_banco_caixa.Campos.Add(new Campo("nume_cheque_inicial", "int(8)"));
            tCash_banco_caixa.Campos.Add(new Campo("qtde_cheque_talao", "smallint"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_cheque_proximo", "int(8)"));
            tCash_banco_caixa.Campos.Add(new Campo("codi_layout_cheque", "smallint(2)"));
            // These tinyint(1) flags are written without "not null", so unlike the boolean columns
            // above, which are declared "not null default false", they accept NULL and default to
            // NULL when an insert leaves them out.
            tCash_banco_caixa.Campos.Add(new Campo("impr_apuracao_resultado", "tinyint(1)"));
            tCash_banco_caixa.Campos.Add(new Campo("impr_fluxo_caixa", "tinyint(1)"));
            tCash_banco_caixa.Campos.Add(new Campo("exig_mapa_de_bomba", "tinyint(1)"));
            tCash_banco_caixa.Campos.Add(new Campo("exig_debito_funcionario", "tinyint(1)"));
            tCash_banco_caixa.Campos.Add(new Campo("seri_cheque", "varchar(6)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_talao_atual", "int(11)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_carteira", "varchar(3)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_variacao_carteira", "varchar(3)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_proximo_boleto", "varchar(7)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_proxima_remessa", "varchar(6)"));
            tCash_banco_caixa.Campos.Add(new Campo("nume_convenio_cobranca", "varchar(12)"));
            tCash_banco_caixa.Campos.Add(new Campo("text_instrucao_boleto", "varchar(120)"));
            tCash_banco_caixa.Campos.Add(new Campo("tipo_especie_documento_boleto", "varchar(2)"));
            // The default is written as the quoted string '0' on an int column. MySQL converts it
            // to the number 0, which gives the same result as the unquoted "default 0" used
            // elsewhere, for example on nume_nivel_quarto in cash_conta_operacional.
            tCash_banco_caixa.Campos.Add(new Campo("codi_conta_radar", "int not null default '0'"));
            tCash_banco_caixa.Campos.Add(new Campo("codi_empresa_radar", "smallint not null default '0'"));
            tCash_banco_caixa.Campos.Add(new Campo("stat_caixa_manual", "boolean not null default false"));
            tCash_banco_caixa.Campos.Add(new Campo("exig_rateio_entrada_caixa_manual", "boolean not null default false"));
            tCash_banco_caixa.Campos.Add(new Campo("desc_rateio_entrada_caixa_manual", "varchar (20)"));
            tCash_banco_caixa.Campos.Add(new Campo("stat_caixa_diario_multi_data", "boolean not null default false"));
            tCash_banco_caixa.Campos.Add(new Campo("codi_conta_operacional_despesa_cobranca", "smallint"));
            // A signed tinyint holds -128 to 127. Because of "not null default '0'", a row
            // inserted without this column gets 0, not NULL.
            tCash_banco_caixa.Campos.Add(new Campo("tipo_chave_pix", "tinyint not null default '0'"));
            tCash_banco_caixa.Campos.Add(new Campo("chav_pix", "varchar(32)"));
            tCash_banco_caixa.Campos.Add(new Campo("oaut_client_id", "varchar(32)"));
            tCash_banco_caixa.Campos.Add(new Campo("oaut_client_secret", "varchar(100)"));
            tCash_banco_caixa.Campos.Add(new Campo("codi_instituicao_financeira", "smallint"));
            tCash_banco_caixa.Campos.Add(new Campo("nome_razao_social_cedente", "varchar(45)"));
            // varchar(14) fits exactly the 14 digits of a CNPJ written without punctuation. The
            // formatted form, with dots, slash and hyphen, is 18 characters and would not fit. The
            // cedente address block that follows uses ende_numero, whereas geral_relacionamento
            // and others use ende_nume for the same kind of field.
            tCash_banco_caixa.Campos.Add(new Campo("nume_cnpj_cedente", "varchar(14)"));
            tCash_banco_caixa.Campos.Add(new Campo("ende_logradouro_cedente", "varchar(64)"));
            tCash_banco_caixa.Campos.Add(new Campo("ende_numero_cedente", "varchar(5)"));
            tCash_banco_caixa.Campos.Add(new Campo("ende_complemento_cedente", "varchar(20)"));
            tCash_banco_caixa.Campos.Add(new Campo("ende_bairro_cedente", "varchar(45)"));
            tCash_banco_caixa.Campos.Add(new Campo("codi_municipio_cedente", "smallint"));
            // varchar(8) fits an 8-digit CEP without its hyphen. Every ende_cep column in this
            // catalogue uses the same length, so a value copied between these tables always fits.
            tCash_banco_caixa.Campos.Add(new Campo("ende_cep_cedente", "varchar(8)"));
            // The table is added to Tabelas only after all its columns are in Campos. Everything
            // that reads the catalogue therefore sees each table with its full column list, and
            // cash_banco_caixa comes first in the list.
            Tabelas.Add(tCash_banco_caixa);

            // A small table of five columns. Its codi_empresa_radar has the same definition as the
            // column of that name in cash_banco_caixa and cash_conta_operacional, so the three
            // tables store that value the same way.
            Tabela tCash_centro_custo = new Tabela("cash_centro_custo", "");
            tCash_centro_custo.Campos.Add(new Campo("codi_centro_custo", "smallint AUTO_INCREMENT", true));
            tCash_centro_custo.Campos.Add(new Campo("codi_empresa", "smallint"));
            tCash_centro_custo.Campos.Add(new Campo("nume_codigo_reduzido", "varchar(4)"));
            tCash_centro_custo.Campos.Add(new Campo("nome_centro_custo", "varchar(35)"));
            tCash_centro_custo.Campos.Add(new Campo("codi_empresa_radar", "smallint not null default '0'"));
            Tabelas.Add(tCash_centro_custo);

            Tabela tCash_conta_operacional = new Tabela("cash_conta_operacional", "");
            // The four nume_nivel_* columns hold the levels of an account code. Only
            // nume_nivel_quarto has "not null default 0". The first three are plain smallint, so
            // they accept NULL and default to it.
            tCash_conta_operacional.Campos.Add(new Campo("codi_conta_operacional", "smallint AUTO_INCREMENT", true));
            tCash_conta_operacional.Campos.Add(new Campo("codi_empresa", "smallint"));
            tCash_conta_operacional.Campos.Add(new Campo("nome_conta_operacional", "varchar(60)"));
            tCash_conta_operacional.Campos.Add(new Campo("nume_nivel_primeiro", "smallint"));
            tCash_conta_operacional.Campos.Add(new Campo("nume_nivel_segundo", "smallint"));
            tCash_conta_operacional.Campos.Add(new Campo("nume_nivel_terceiro", "smallint"));
            tCash_conta_operacional.Campos.Add(new Campo("nume_nivel_quarto", "smallint not null default 0"));
            // nume_codigo_reduzido is varchar(5) here, while cash_banco_caixa and
            // cash_centro_custo declare a column of the same name as varchar(4). A five-character
            // value from this table would not fit in those two.
            tCash_conta_operacional.Campos.Add(new Campo("nume_codigo_reduzido", "varchar(5)"));
            tCash_conta_operacional.Campos.Add(new Campo("nume_codigo_extendido", "varchar(15)"));
            // char(1) is fixed-length. A single-letter code is stored as exactly one character,
            // and an empty string comes back as empty because MySQL drops trailing pad spaces when
            // reading CHAR values.
            tCash_conta_operacional.Campos.Add(new Campo("tipo_fixa_variavel", "char(1)"));
            tCash_conta_operacional.Campos.Add(new Campo("tipo_natureza_conta", "char(1)"));
            // bool, boolean and Boolean, all used in this constructor, are the same MySQL type,
            // since type keywords are case-insensitive and all three are synonyms for tinyint(1).
            tCash_conta_operacional.Campos.Add(new Campo("esta_inativo", "bool not null default false"));
            tCash_conta_operacional.Campos.Add(new Campo("stat_oculta_relatorio_operacional", "bool not null default false"));
            tCash_conta_operacional.Campos.Add(new Campo("codi_centro_custo_padrao", "smallint not null default 0"));
            tCash_conta_operacional.Campos.Add(new Campo("codi_conta_radar", "int not null default '0'"));
            tCash_conta_operacional.Campos.Add(new Campo("codi_empresa_radar", "smallint not null default '0'"));
            tCash_conta_operacional.Campos.Add(new Campo("stat_nao_contabiliza", "bool not null default false"));
            Tabelas.Add(tCash_conta_operacional);

            //FARMS
            Tabela tFarms_especie = new Tabela("farms_especie", "");
            // farms_especie is the first of three FARMS tables. Its key codi_especie is repeated
            // by name in farms_safra and frota_pesagem.
            tFarms_especie.Campos.Add(new Campo("codi_especie", "smallint AUTO_INCREMENT", true));
            tFarms_especie.Campos.Add(new Campo("nome_especie", "varchar(45)"));
            tFarms_especie.Campos.Add(new Campo("nome_cientifico", "varchar(45)"));
            // decimal(6,2) allows values up to 9,999.99. The default of 60 is not paired with "not
            // null", so rows inserted without this column get 60, but an explicit NULL is still
            // accepted. MySQL ignores the doubled space before "default".
            tFarms_especie.Campos.Add(new Campo("peso_padrao_sc_grao_comercial", "decimal(6,2)  default 60"));
            tFarms_especie.Campos.Add(new Campo("peso_padrao_sc_semente", "decimal(6,2) default 40"));
            Tabelas.Add(tFarms_especie);

            Tabela tFarms_safra = new Tabela("farms_safra", "");
            // A safra row points to its species through codi_especie. Nothing in these definition
            // strings ties that value to an existing farms_especie row.
            tFarms_safra.Campos.Add(new Campo("codi_safra", "smallint AUTO_INCREMENT", true));
            tFarms_safra.Campos.Add(new Campo("nome_safra", "varchar(45)"));
            tFarms_safra.Campos.Add(new Campo("codi_especie", "smallint"));
            tFarms_safra.Campos.Add(new Campo("nome_registro_mapa", "varchar(20)"));
            tFarms_safra.Campos.Add(new Campo("area_total_plantada", "decimal(10,2)"));
            // saco_total_colhido is a whole-number int, while saco_total_semente_produzida is
            // decimal(10,2) with default 0. Only the second accepts fractions such as 12.50.
            tFarms_safra.Campos.Add(new Campo("saco_total_colhido", "int"));
            tFarms_safra.Campos.Add(new Campo("saco_total_semente_produzida", "decimal(10,2) default 0"));
            Tabelas.Add(tFarms_safra);

            Tabela tFarms_talhao = new Tabela("farms_talhao", "");
            // farms_talhao links to farms_safra through codi_safra, the key declared just above.
            // The other codi_* columns here, such as codi_fazenda, codi_variedade and
            // codi_categoria_semente, name no table declared in this constructor.
            tFarms_talhao.Campos.Add(new Campo("codi_talhao", "smallint AUTO_INCREMENT", true));
            tFarms_talhao.Campos.Add(new Campo("nome_talhao", "varchar(45)"));
            tFarms_talhao.Campos.Add(new Campo("codi_fazenda", "smallint"));
            tFarms_talhao.Campos.Add(new Campo("codi_safra", "smallint"));
            tFarms_talhao.Campos.Add(new Campo("codi_variedade", "smallint"));
            tFarms_talhao.Campos.Add(new Campo("codi_categoria_semente", "smallint"));
            // decimal(10,3) keeps three fractional digits, so areas go up to 9,999,999.999.
            // farms_safra.area_total_plantada uses decimal(10,2) and therefore rounds to two
            // places.
            tFarms_talhao.Campos.Add(new Campo("area_total", "decimal(10,3)"));
            tFarms_talhao.Campos.Add(new Campo("area_plantada", "decimal(10,3)"));
            // decimal(9,0) has no fractional part and holds whole numbers up to 999,999,999. The
            // decimal(7,0) quantity columns below stop at 9,999,999.
            tFarms_talhao.Campos.Add(new Campo("qtde_kg_adubo", "decimal(9,0)"));
            tFarms_talhao.Campos.Add(new Campo("data_inicio_plantio", "date"));
            tFarms_talhao.Campos.Add(new Campo("data_final_plantio", "date"));
            tFarms_talhao.Campos.Add(new Campo("qtde_saco_plantado", "decimal(7,0)"));
            tFarms_talhao.Campos.Add(new Campo("data_inicio_colheita", "date"));
            tFarms_talhao.Campos.Add(new Campo("data_final_colheita", "date "));
            tFarms_talhao.Campos.Add(new Campo("qtde_kg_colhido", "decimal(7,0)"));
            Tabelas.Add(tFarms_talhao);

            // FROTA
            Tabela tFrota_pesagem = new Tabela("frota_pesagem", "");
            // frota_pesagem uses an int key, so its ids can go well past smallint's 32,767.
            // codi_transportador and codi_especie match the names of the keys of
            // geral_transportador and farms_especie.
            tFrota_pesagem.Campos.Add(new Campo("codi_pesagem", "int AUTO_INCREMENT", true));
            tFrota_pesagem.Campos.Add(new Campo("codi_empresa", "smallint"));
            tFrota_pesagem.Campos.Add(new Campo("codi_transportador", "smallint"));
            tFrota_pesagem.Campos.Add(new Campo("codi_especie", "smallint"));
            tFrota_pesagem.Campos.Add(new Campo("nome_usuario", "varchar(20)"));
            tFrota_pesagem.Campos.Add(new Campo("desc_operacao", "varchar(30)"));
            tFrota_pesagem.Campos.Add(new Campo("orig_carga", "varchar(60)"));
            tFrota_pesagem.Campos.Add(new Campo("dest_carga", "varchar(60)"));
            tFrota_pesagem.Campos.Add(new Campo("desc_produto", "varchar(30)"));
            tFrota_pesagem.Campos.Add(new Campo("data_hora_entrada", "datetime"));
            tFrota_pesagem.Campos.Add(new Campo("data_hora_saida", "datetime"));
            // The weight columns are int "not null default 0", so a weighing row always has
            // numeric weights even if an insert leaves some out. For example, an entry-only insert
            // stores 0 for peso_tara_veiculo rather than NULL.
            tFrota_pesagem.Campos.Add(new Campo("peso_bruto_carga", "int not null default 0"));
            tFrota_pesagem.Campos.Add(new Campo("peso_tara_veiculo", "int not null default 0"));
            // decimal(5,2) holds percentages from -999.99 to 999.99, so a value like 13.50 fits.
            // Each perc_* column is followed by an int peso_desconto_* column, keeping every
            // percentage next to its weight deduction.
            tFrota_pesagem.Campos.Add(new Campo("perc_umidade", "decimal(5,2) not null default 0"));
            tFrota_pesagem.Campos.Add(new Campo("peso_desconto_umidade", "int not null default 0"));
            tFrota_pesagem.Campos.Add(new Campo("perc_impureza", "decimal(5,2) not null default 0"));
            tFrota_pesagem.Campos.Add(new Campo("peso_desconto_impureza", "int not null default 0"));
            tFrota_pesagem.Campos.Add(new Campo("perc_avariado", "decimal(5,2) not null default 0"));
            tFrota_pesagem.Campos.Add(new Campo("peso_desconto_avariado", "int not null default 0"));
            tFrota_pesagem.Campos.Add(new Campo("obse_pesagem", "varchar(150)"));
            // stat_exclusao is "bool not null default false", so every new weighing row starts
            // with 0 unless the insert sets it.
            tFrota_pesagem.Campos.Add(new Campo("stat_exclusao", "bool not null default false"));
            Tabelas.Add(tFrota_pesagem);

            //GERAL
            Tabela tGeral_cargo = new Tabela("geral_cargo", "");
            // geral_cargo has only a key and a 20-character description. geral_funcionario refers
            // to it by the matching codi_cargo column name.
            tGeral_cargo.Campos.Add(new Campo("codi_cargo", "smallint AUTO_INCREMENT", true));
            tGeral_cargo.Campos.Add(new Campo("desc_cargo", "varchar(20)"));
            Tabelas.Add(tGeral_cargo);

            Tabela tGeral_carta_frete = new Tabela("geral_carta_frete", "");
            // Each plac_* column is varchar(7), which fits a Brazilian plate written without a
            // hyphen, in either the old ABC1234 layout or the Mercosul ABC1D23 layout.
            // geral_transportador uses the same plate columns and lengths.
            tGeral_carta_frete.Campos.Add(new Campo("codi_carta_frete", "int AUTO_INCREMENT", true));
            tGeral_carta_frete.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_carta_frete.Campos.Add(new Campo("data_carta_frete", "date"));
            tGeral_carta_frete.Campos.Add(new Campo("codi_transportador", "smallint"));
            tGeral_carta_frete.Campos.Add(new Campo("plac_veiculo", "varchar(7)"));
            tGeral_carta_frete.Campos.Add(new Campo("plac_carreta1", "varchar(7)"));
            tGeral_carta_frete.Campos.Add(new Campo("plac_carreta2", "varchar(7)"));
            tGeral_carta_frete.Campos.Add(new Campo("plac_carreta3", "varchar(7)"));
            tGeral_carta_frete.Campos.Add(new Campo("codi_relacionamento", "smallint"));
            // decimal(8,2) caps freight values at 999,999.99. The three money columns and
            // qtde_carga are all "not null default 0", so arithmetic over a row never meets NULL
            // in them.
            tGeral_carta_frete.Campos.Add(new Campo("valo_total_frete", "decimal(8,2) not null default 0"));
            tGeral_carta_frete.Campos.Add(new Campo("valo_adiantamento", "decimal(8,2) not null default 0"));
            tGeral_carta_frete.Campos.Add(new Campo("valo_impostos_outros", "decimal(8,2) not null default 0"));
            tGeral_carta_frete.Campos.Add(new Campo("qtde_carga", "decimal(10,3) not null default 0"));
            tGeral_carta_frete.Campos.Add(new Campo("unid_medida", "varchar(15)"));
            tGeral_carta_frete.Campos.Add(new Campo("desc_produto", "varchar(20)"));
            // The type is written "varchar (7)", with a space before the length, in the same way
            // as "varchar (20)" in cash_banco_caixa and "decimal (6,3)" in geral_transportador.
            // The text is passed to Campo exactly as written.
            tGeral_carta_frete.Campos.Add(new Campo("nume_nota_fiscal", "varchar (7)"));
            Tabelas.Add(tGeral_carta_frete);

            Tabela tGeral_categoria_imobilizado = new Tabela("geral_categoria_imobilizado", "");
            // The four stat_utiliza_* flags are all "boolean not null default false". A newly
            // inserted category therefore has every flag at 0 until it is set explicitly.
            tGeral_categoria_imobilizado.Campos.Add(new Campo("codi_categoria_imobilizado", "smallint AUTO_INCREMENT", true));
            tGeral_categoria_imobilizado.Campos.Add(new Campo("nome_categoria_imobilizado", "varchar(20)"));
            tGeral_categoria_imobilizado.Campos.Add(new Campo("stat_utiliza_combustivel", "boolean not null default false"));
            tGeral_categoria_imobilizado.Campos.Add(new Campo("stat_utiliza_horimetro_hodometro", "boolean not null default false"));
            tGeral_categoria_imobilizado.Campos.Add(new Campo("stat_utiliza_operador", "boolean not null default false"));
            tGeral_categoria_imobilizado.Campos.Add(new Campo("stat_utiliza_renavam", "boolean not null default false"));
            Tabelas.Add(tGeral_categoria_imobilizado);

            Tabela tGeral_contato = new Tabela("geral_contato", "");
            // geral_contato links to geral_contato_grupo through codi_contato_grupo, and to a
            // municipality through codi_municipio, the key of sistema_municipio.
            tGeral_contato.Campos.Add(new Campo("codi_contato", "smallint AUTO_INCREMENT", true));
            tGeral_contato.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_contato.Campos.Add(new Campo("nome_contato", "varchar(45)"));
            tGeral_contato.Campos.Add(new Campo("nome_pessoa_contato", "varchar(45)"));
            tGeral_contato.Campos.Add(new Campo("codi_contato_grupo", "smallint"));
            tGeral_contato.Campos.Add(new Campo("ende_contato", "varchar(150)"));
            tGeral_contato.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tGeral_contato.Campos.Add(new Campo("codi_municipio", "smallint"));
            tGeral_contato.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tGeral_contato.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tGeral_contato.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tGeral_contato.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tGeral_contato.Campos.Add(new Campo("mail_contato", "varchar(45)"));
            // DATE in upper case is the same MySQL type as the lower-case date used elsewhere,
            // because type names are not case-sensitive.
            tGeral_contato.Campos.Add(new Campo("data_nascimento", "DATE"));
            tGeral_contato.Campos.Add(new Campo("obse_contato", "varchar(150)"));
            // A bare char with no length is char(1) in MySQL. tipo_pessoa and the other bare char
            // columns therefore hold one character each.
            tGeral_contato.Campos.Add(new Campo("tipo_pessoa", "char"));
            tGeral_contato.Campos.Add(new Campo("codi_pessoa", "smallint"));
            Tabelas.Add(tGeral_contato);

            Tabela tGeral_contato_grupo = new Tabela("geral_contato_grupo", "");
            // geral_contato_grupo has just three columns. hexa_cor_grupo is varchar(10), the same
            // length as the hexa_cor_* columns in sistema_usuario.
            tGeral_contato_grupo.Campos.Add(new Campo("codi_contato_grupo", "smallint AUTO_INCREMENT", true));
            tGeral_contato_grupo.Campos.Add(new Campo("nome_contato_grupo", "varchar(45)"));
            tGeral_contato_grupo.Campos.Add(new Campo("hexa_cor_grupo", "varchar(10)"));
            Tabelas.Add(tGeral_contato_grupo);

            Tabela tGeral_departamento_setor = new Tabela("geral_departamento_setor", "");
            // geral_departamento_setor links a department to cash_conta_operacional and
            // cash_centro_custo through codi_conta_operacional and codi_centro_custo. Its
            // nume_conta_* columns all default to 0 and reject NULL.
            tGeral_departamento_setor.Campos.Add(new Campo("codi_departamento_setor", "smallint AUTO_INCREMENT", true));
            tGeral_departamento_setor.Campos.Add(new Campo("nome_departamento_setor", "varchar(25)"));
            tGeral_departamento_setor.Campos.Add(new Campo("codi_conta_operacional", "smallint"));
            tGeral_departamento_setor.Campos.Add(new Campo("codi_centro_custo", "smallint"));
            tGeral_departamento_setor.Campos.Add(new Campo("nume_conta_salario_base", "int not null default '0'"));
            tGeral_departamento_setor.Campos.Add(new Campo("nume_conta_outros_proventos", "int not null default '0'"));
            tGeral_departamento_setor.Campos.Add(new Campo("nume_conta_salario_familia", "int not null default '0'"));
            // nume_conta_pro_labore is smallint, with a maximum of 32,767, while the other
            // nume_conta_* columns in this table are int, with a maximum of 2,147,483,647.
            tGeral_departamento_setor.Campos.Add(new Campo("nume_conta_pro_labore", "smallint not null default '0'"));
            tGeral_departamento_setor.Campos.Add(new Campo("nume_conta_ferias", "int not null default '0'"));
            tGeral_departamento_setor.Campos.Add(new Campo("nume_conta_decimo_terceiro", "int not null default '0'"));
            Tabelas.Add(tGeral_departamento_setor);

            Tabela tGeral_funcionario = new Tabela("geral_funcionario", "");
            // geral_funcionario is the widest table in the GERAL group. It links to geral_cargo,
            // geral_departamento_setor, cash_conta_operacional, geral_veiculo_maquina and
            // sistema_usuario through the codi_* columns of matching names.
            tGeral_funcionario.Campos.Add(new Campo("codi_funcionario", "smallint AUTO_INCREMENT", true));
            tGeral_funcionario.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_funcionario.Campos.Add(new Campo("nome_funcionario", "varchar(45)"));
            tGeral_funcionario.Campos.Add(new Campo("stat_funcionario", "char"));
            tGeral_funcionario.Campos.Add(new Campo("nume_rfid_funcionario", "varchar(16)"));
            tGeral_funcionario.Campos.Add(new Campo("data_nascimento", "date"));
            tGeral_funcionario.Campos.Add(new Campo("nome_pai", "varchar(45)"));
            tGeral_funcionario.Campos.Add(new Campo("nome_mae", "varchar(45)"));
            // varchar(11) fits the 11 digits of a CPF, and nume_pis below the 11 digits of a PIS
            // number, both without punctuation. A formatted CPF such as 000.000.000-00 has 14
            // characters and would not fit.
            tGeral_funcionario.Campos.Add(new Campo("nume_cpf", "varchar(11)"));
            tGeral_funcionario.Campos.Add(new Campo("nume_rg", "varchar(20)"));
            tGeral_funcionario.Campos.Add(new Campo("nume_pis", "varchar(11)"));
            tGeral_funcionario.Campos.Add(new Campo("nume_reservista", "varchar(15)"));
            tGeral_funcionario.Campos.Add(new Campo("nume_cnh", "varchar(15)"));
            tGeral_funcionario.Campos.Add(new Campo("vali_cnh", "date"));
            tGeral_funcionario.Campos.Add(new Campo("ctps_numero", "varchar(7)"));
            tGeral_funcionario.Campos.Add(new Campo("ctps_serie", "varchar(5)"));
            tGeral_funcionario.Campos.Add(new Campo("ctps_emissao", "date"));
            tGeral_funcionario.Campos.Add(new Campo("ctps_uf", "varchar(2)"));
            tGeral_funcionario.Campos.Add(new Campo("codi_nacionalidade", "smallint"));
            tGeral_funcionario.Campos.Add(new Campo("data_chegada_brasil", "date"));
            tGeral_funcionario.Campos.Add(new Campo("sexo_masc_fem", "char"));
            tGeral_funcionario.Campos.Add(new Campo("esta_civil", "char"));
            tGeral_funcionario.Campos.Add(new Campo("ende_logradouro", "varchar(75)"));
            tGeral_funcionario.Campos.Add(new Campo("ende_nume", "varchar(5)"));
            tGeral_funcionario.Campos.Add(new Campo("ende_complemento", "varchar(20)"));
            tGeral_funcionario.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tGeral_funcionario.Campos.Add(new Campo("codi_municipio", "smallint"));
            tGeral_funcionario.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tGeral_funcionario.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tGeral_funcionario.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tGeral_funcionario.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tGeral_funcionario.Campos.Add(new Campo("mail_funcionario", "varchar(45)"));
            tGeral_funcionario.Campos.Add(new Campo("data_admissao", "DATE"));
            tGeral_funcionario.Campos.Add(new Campo("data_aviso_previo", "DATE"));
            tGeral_funcionario.Campos.Add(new Campo("data_afastamento", "DATE"));
            tGeral_funcionario.Campos.Add(new Campo("data_saida", "DATE"));
            tGeral_funcionario.Campos.Add(new Campo("data_desligamento", "DATE"));
            tGeral_funcionario.Campos.Add(new Campo("tipo_demissao", "char"));
            tGeral_funcionario.Campos.Add(new Campo("codi_usuario_desligamento", "smallint"));
            tGeral_funcionario.Campos.Add(new Campo("obse_funcionario", "varchar(250)"));
            tGeral_funcionario.Campos.Add(new Campo("sala_inicial", "decimal(10,2)"));
            tGeral_funcionario.Campos.Add(new Campo("sala_quinzenal", "decimal(10,2)"));
            tGeral_funcionario.Campos.Add(new Campo("sala_adicional", "decimal(10,2)"));
            tGeral_funcionario.Campos.Add(new Campo("sala_fixo", "decimal(10,2)"));
            tGeral_funcionario.Campos.Add(new Campo("codi_cargo", "smallint"));
            tGeral_funcionario.Campos.Add(new Campo("grau_instrucao", "char"));
            tGeral_funcionario.Campos.Add(new Campo("tipo_remuneracao", "char"));
            tGeral_funcionario.Campos.Add(new Campo("turn_trabalho", "char"));
            // The work hours are kept as text rather than as time. hora_entrada and hora_saida are
            // varchar(4), so a four-character value like 0730 fits, but 07:30 has five characters
            // and does not. geral_marcacao_ponto, by contrast, uses real time columns.
            tGeral_funcionario.Campos.Add(new Campo("hora_semanal", "varchar(2)"));
            tGeral_funcionario.Campos.Add(new Campo("hora_entrada", "varchar(4)"));
            tGeral_funcionario.Campos.Add(new Campo("peri_intervalo", "varchar(8)"));
            tGeral_funcionario.Campos.Add(new Campo("hora_saida", "varchar(4)"));
            tGeral_funcionario.Campos.Add(new Campo("peri_descanso", "varchar(7)"));
            tGeral_funcionario.Campos.Add(new Campo("nume_dep_irr", "smallint"));
            tGeral_funcionario.Campos.Add(new Campo("nume_dep_salario_familia", "smallint"));
            // Because of "not null default 0", an employee with no department or account stores 0
            // here rather than NULL. MySQL ignores the doubled space in the definition.
            tGeral_funcionario.Campos.Add(new Campo("codi_departamento_setor", "smallint not null  default 0"));
            tGeral_funcionario.Campos.Add(new Campo("codi_conta_operacional", "smallint not null  default 0"));
            tGeral_funcionario.Campos.Add(new Campo("codi_veiculo_maquina", "smallint"));
            tGeral_funcionario.Campos.Add(new Campo("codi_usuario", "smallint"));
            // stat_auxilio_energia and stat_vendedor are plain bool with no "not null", so they
            // can hold NULL as well as 0 and 1. stat_atend_clinico and stat_conta_comissao, just
            // below, always hold 0 or 1.
            tGeral_funcionario.Campos.Add(new Campo("stat_auxilio_energia", "bool"));
            tGeral_funcionario.Campos.Add(new Campo("stat_vendedor", "bool"));
            tGeral_funcionario.Campos.Add(new Campo("stat_atend_clinico", "bool not null default false"));
            tGeral_funcionario.Campos.Add(new Campo("stat_conta_comissao", "bool not null default false"));
            Tabelas.Add(tGeral_funcionario);

            Tabela tGeral_marcacao_ponto = new Tabela("geral_marcacao_ponto", "");
            // geral_marcacao_ponto has an int key. It stores one date and up to four time values
            // per row, and links each row to geral_funcionario through codi_funcionario.
            tGeral_marcacao_ponto.Campos.Add(new Campo("codi_marcacao_ponto", "int AUTO_INCREMENT", true));
            tGeral_marcacao_ponto.Campos.Add(new Campo("codi_funcionario", "smallint"));
            tGeral_marcacao_ponto.Campos.Add(new Campo("data_ponto", "date"));
            tGeral_marcacao_ponto.Campos.Add(new Campo("hora_entrada", "time"));
            tGeral_marcacao_ponto.Campos.Add(new Campo("hora_saida_almoco", "time"));
            tGeral_marcacao_ponto.Campos.Add(new Campo("hora_retorno_almoco", "time"));
            tGeral_marcacao_ponto.Campos.Add(new Campo("hora_saida", "time"));
            tGeral_marcacao_ponto.Campos.Add(new Campo("obse_marcacao", "varchar(200)"));
            Tabelas.Add(tGeral_marcacao_ponto);

            Tabela tGeral_marca_fabricante = new Tabela("geral_marca_fabricante", "");
            // geral_marca_fabricante is a two-column lookup table with a smallint key and a
            // 45-character name.
            tGeral_marca_fabricante.Campos.Add(new Campo("codi_marca_fabricante", "smallint AUTO_INCREMENT", true));
            tGeral_marca_fabricante.Campos.Add(new Campo("nome_marca_fabricante", "varchar(45)"));
            Tabelas.Add(tGeral_marca_fabricante);

            Tabela tGeral_motorista_operador = new Tabela("geral_motorista_operador", "");
            // data_inicio_atividade and data_final_atividade are plain date columns that accept
            // NULL, so an operator with no end date can be stored. geral_veiculo_maquina refers to
            // this table through codi_motorista_operador.
            tGeral_motorista_operador.Campos.Add(new Campo("codi_motorista_operador", "smallint AUTO_INCREMENT", true));
            tGeral_motorista_operador.Campos.Add(new Campo("nome_motorista_operador", "varchar(45)"));
            tGeral_motorista_operador.Campos.Add(new Campo("data_inicio_atividade", "date"));
            tGeral_motorista_operador.Campos.Add(new Campo("data_final_atividade", "date"));
            tGeral_motorista_operador.Campos.Add(new Campo("obse_motorista_operador", "varchar(150)"));
            Tabelas.Add(tGeral_motorista_operador);

            Tabela tGeral_relacionamento = new Tabela("geral_relacionamento", "");
            // geral_relacionamento has both nume_cnpj, varchar(14), and nume_cpf, varchar(11),
            // next to tipo_fisica_juridica. These lengths fit the unformatted CNPJ and CPF
            // respectively.
            tGeral_relacionamento.Campos.Add(new Campo("codi_relacionamento", "smallint AUTO_INCREMENT", true));
            tGeral_relacionamento.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("tipo_fisica_juridica", "char(1)"));
            tGeral_relacionamento.Campos.Add(new Campo("tipo_relacionamento", "varchar(3)"));
            tGeral_relacionamento.Campos.Add(new Campo("tipo_contrato", "char(1)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_razao_social", "varchar(60)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_fantasia", "varchar(60)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_codigo_reduzido", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_cnpj", "varchar(14)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_cpf", "varchar(11)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_ie", "varchar(14)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_rg", "varchar(20)"));
            // esta_civil is char(1) "not null DEFAULT 'N'". Omitting it on insert stores N, and an
            // explicit NULL is refused.
            tGeral_relacionamento.Campos.Add(new Campo("esta_civil", "char(1) not null DEFAULT 'N'"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_filiacao", "varchar(50)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_conjuge", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_contato", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("func_contato", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("ende_logradouro", "varchar(75)"));
            tGeral_relacionamento.Campos.Add(new Campo("ende_nume", "varchar(5)"));
            tGeral_relacionamento.Campos.Add(new Campo("ende_complemento", "varchar(20)"));
            tGeral_relacionamento.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_municipio", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_pais_exterior", "varchar(35)"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_pais_exterior", "varchar(4)"));
            tGeral_relacionamento.Campos.Add(new Campo("esta_uf_exterior", "varchar(4)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_cidade_exterior", "varchar(35)"));
            tGeral_relacionamento.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tGeral_relacionamento.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tGeral_relacionamento.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tGeral_relacionamento.Campos.Add(new Campo("mail_relacionamento", "varchar(256)"));
            // The four limi_* columns are decimal(10,2) with DEFAULT 0 but no "not null". A row
            // inserted without them starts at 0.00, yet an explicit NULL is still stored, so sums
            // over these columns can meet NULL.
            tGeral_relacionamento.Campos.Add(new Campo("limi_total_cliente", "decimal(10,2) DEFAULT 0"));
            tGeral_relacionamento.Campos.Add(new Campo("limi_usado", "decimal(10,2) DEFAULT 0"));
            tGeral_relacionamento.Campos.Add(new Campo("limi_disponivel", "decimal(10,2) DEFAULT 0"));
            tGeral_relacionamento.Campos.Add(new Campo("limi_pre_pago", "decimal(10,2) DEFAULT 0"));
            tGeral_relacionamento.Campos.Add(new Campo("obse_relacionamento", "varchar(60)"));
            tGeral_relacionamento.Campos.Add(new Campo("obse_adicionais", "varchar(300)"));
            // Bank details come in three numbered slots. Entry n is made of codi_bancon,
            // nume_agencian and nume_contan, so slot 2 is codi_banco2 with nume_agencia2 and
            // nume_conta2. The refe_comercial and refe_pessoal columns follow the same numbering.
            tGeral_relacionamento.Campos.Add(new Campo("codi_banco1", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_banco2", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_banco3", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_agencia1", "varchar(8)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_agencia2", "varchar(8)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_agencia3", "varchar(8)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_conta1", "varchar(10)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_conta2", "varchar(10)"));
            tGeral_relacionamento.Campos.Add(new Campo("nume_conta3", "varchar(10)"));
            tGeral_relacionamento.Campos.Add(new Campo("refe_comercial1", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("refe_comercial2", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("refe_comercial3", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("refe_pessoal1", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("refe_pessoal2", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("refe_pessoal3", "varchar(30)"));
            tGeral_relacionamento.Campos.Add(new Campo("data_cadastro", "datetime"));
            tGeral_relacionamento.Campos.Add(new Campo("data_nascimento", "date"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_conta_operacional", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_conta_contabil", "smallint"));
            // codi_conta_radar is int "not null default 0", the same definition as in
            // cash_banco_caixa and cash_conta_operacional.
            tGeral_relacionamento.Campos.Add(new Campo("codi_conta_radar", "int not null default 0"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_centro_custo", "smallint"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_veiculo_maquina", "smallint"));
            // stat_ativo and stat_checar_debito_online default to true, which MySQL stores as 1.
            // New rows therefore start active and checked, while the three flags after them start
            // at 0.
            tGeral_relacionamento.Campos.Add(new Campo("stat_ativo", "boolean not null default true"));
            tGeral_relacionamento.Campos.Add(new Campo("stat_checar_debito_online", "boolean not null default true"));
            tGeral_relacionamento.Campos.Add(new Campo("stat_restricao", "boolean not null default false"));
            tGeral_relacionamento.Campos.Add(new Campo("stat_nf_consumo", "boolean not null default false"));
            tGeral_relacionamento.Campos.Add(new Campo("stat_usa_credito_outorgado_mt", "boolean not null default false"));
            tGeral_relacionamento.Campos.Add(new Campo("codi_id_detran_mt", "varchar(10)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_autorizado1", "varchar(15)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_autorizado2", "varchar(15)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_autorizado3", "varchar(15)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_autorizado4", "varchar(15)"));
            tGeral_relacionamento.Campos.Add(new Campo("nome_autorizado5", "varchar(15)"));
            // codi_cnae is int "not null default 0", so it can hold a seven-digit code such as
            // 1234567, since int reaches 2,147,483,647. Rows without a code store 0.
            tGeral_relacionamento.Campos.Add(new Campo("codi_cnae", "int not null default 0"));
            Tabelas.Add(tGeral_relacionamento);

            Tabela tGeral_relacionamento_anotacao_item = new Tabela("geral_relacionamento_anotacao_item", "");
            // The note table uses an int key, so the number of notes is not tied to smallint's
            // 32,767. Each note points to geral_relacionamento through the smallint
            // codi_relacionamento, which matches the type of that table's key.
            tGeral_relacionamento_anotacao_item.Campos.Add(new Campo("codi_relacionamento_anotacao_item", "int AUTO_INCREMENT", true));
            tGeral_relacionamento_anotacao_item.Campos.Add(new Campo("codi_relacionamento", "smallint"));
            tGeral_relacionamento_anotacao_item.Campos.Add(new Campo("data_hora_anotacao", "datetime"));
            tGeral_relacionamento_anotacao_item.Campos.Add(new Campo("nome_usuario", "varchar(20)"));
            tGeral_relacionamento_anotacao_item.Campos.Add(new Campo("desc_anotacao", "varchar(300)"));
            Tabelas.Add(tGeral_relacionamento_anotacao_item);

            Tabela tGeral_transportador = new Tabela("geral_transportador", "");
            // geral_transportador has its own key codi_transportador and also a
            // codi_transportadora column, whose name matches the key of geral_transportadora
            // declared below. The column order in this constructor does not depend on the order
            // the tables are added.
            tGeral_transportador.Campos.Add(new Campo("codi_transportador", "smallint AUTO_INCREMENT", true));
            tGeral_transportador.Campos.Add(new Campo("codi_transportadora", "smallint"));
            tGeral_transportador.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_transportador.Campos.Add(new Campo("nome_transportador", "varchar(45)"));
            tGeral_transportador.Campos.Add(new Campo("nume_cpf", "varchar(11)"));
            tGeral_transportador.Campos.Add(new Campo("n_rg_transportador", "varchar(16)"));
            tGeral_transportador.Campos.Add(new Campo("ende_transportador", "varchar(80)"));
            tGeral_transportador.Campos.Add(new Campo("ende_nume", "varchar(5)"));
            tGeral_transportador.Campos.Add(new Campo("ende_complemento", "varchar(20)"));
            tGeral_transportador.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tGeral_transportador.Campos.Add(new Campo("codi_municipio", "smallint"));
            tGeral_transportador.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tGeral_transportador.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tGeral_transportador.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tGeral_transportador.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tGeral_transportador.Campos.Add(new Campo("obse_transportador", "varchar(200)"));
            tGeral_transportador.Campos.Add(new Campo("nome_proprietario", "varchar(45)"));
            tGeral_transportador.Campos.Add(new Campo("nume_cpf_proprietario", "varchar(11)"));
            tGeral_transportador.Campos.Add(new Campo("nume_cnpj_proprietario", "varchar(14)"));
            tGeral_transportador.Campos.Add(new Campo("mode_veiculo", "varchar(30)"));
            tGeral_transportador.Campos.Add(new Campo("plac_veiculo", "varchar(7)"));
            tGeral_transportador.Campos.Add(new Campo("plac_uf_veiculo", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("nume_rntrc_veiculo", "varchar(8)"));
            tGeral_transportador.Campos.Add(new Campo("nume_renavam_veiculo", "varchar(11)"));
            tGeral_transportador.Campos.Add(new Campo("tipo_carroceria_veiculo", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("tipo_rodado_veiculo", "varchar(2)"));
            // The vehicle and each of carreta1, carreta2 and carreta3 repeat the same group of
            // columns: plate, UF, body type, RNTRC and RENAVAM numbers, tare, kg capacity and m3
            // capacity. The definitions are identical across the four groups.
            tGeral_transportador.Campos.Add(new Campo("tara_veiculo", "int not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("capa_carga_kg_veiculo", "int not null default 0"));
            // decimal(6,3) allows volumes up to 999.999 m3. The kg capacity and tare columns are
            // int "not null default 0".
            tGeral_transportador.Campos.Add(new Campo("capa_carga_m3_veiculo", "decimal (6,3) not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("plac_carreta1", "varchar(7)"));
            tGeral_transportador.Campos.Add(new Campo("plac_uf_carreta1", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("tipo_carroceria_carreta1", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("nume_rntrc_carreta1", "varchar(8)"));
            tGeral_transportador.Campos.Add(new Campo("nume_renavam_carreta1", "varchar(11)"));
            tGeral_transportador.Campos.Add(new Campo("tara_carreta1", "int not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("capa_carga_kg_carreta1", "int not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("capa_carga_m3_carreta1", "decimal (6,3) not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("plac_carreta2", "varchar(7)"));
            tGeral_transportador.Campos.Add(new Campo("plac_uf_carreta2", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("tipo_carroceria_carreta2", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("nume_rntrc_carreta2", "varchar(8)"));
            tGeral_transportador.Campos.Add(new Campo("nume_renavam_carreta2", "varchar(11)"));
            tGeral_transportador.Campos.Add(new Campo("tara_carreta2", "int not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("capa_carga_kg_carreta2", "int not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("capa_carga_m3_carreta2", "decimal (6,3) not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("plac_carreta3", "varchar(7)"));
            tGeral_transportador.Campos.Add(new Campo("plac_uf_carreta3", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("tipo_carroceria_carreta3", "varchar(2)"));
            tGeral_transportador.Campos.Add(new Campo("nume_rntrc_carreta3", "varchar(8)"));
            tGeral_transportador.Campos.Add(new Campo("nume_renavam_carreta3", "varchar(11)"));
            tGeral_transportador.Campos.Add(new Campo("tara_carreta3", "int not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("capa_carga_kg_carreta3", "int not null default 0"));
            tGeral_transportador.Campos.Add(new Campo("capa_carga_m3_carreta3", "decimal (6,3) not null default 0"));
            // The last four columns record who created or last changed the row, and when.
            // nome_usuario_cadastro and nome_usuario_alteracao are varchar(25), the same length as
            // the nome_usuario_* columns in sistema_empresa and sistema_ponto_de_acesso.
            tGeral_transportador.Campos.Add(new Campo("data_hora_cadastro", "datetime"));
            tGeral_transportador.Campos.Add(new Campo("nome_usuario_cadastro", "varchar(25)"));
            tGeral_transportador.Campos.Add(new Campo("data_hora_alteracao", "datetime"));
            tGeral_transportador.Campos.Add(new Campo("nome_usuario_alteracao", "varchar(25)"));
            Tabelas.Add(tGeral_transportador);

            Tabela tGeral_transportadora = new Tabela("geral_transportadora", "");
            // geral_transportadora mirrors much of geral_transportador's address block, and adds
            // nume_cnpj and a state-tax flag. tipo_transportadora is a bare char, so it holds one
            // character.
            tGeral_transportadora.Campos.Add(new Campo("codi_transportadora", "smallint AUTO_INCREMENT", true));
            tGeral_transportadora.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_transportadora.Campos.Add(new Campo("nome_transportadora", "varchar(60)"));
            tGeral_transportadora.Campos.Add(new Campo("tipo_transportadora", "char"));
            tGeral_transportadora.Campos.Add(new Campo("nume_cpf", "varchar(11)"));
            tGeral_transportadora.Campos.Add(new Campo("nume_cnpj", "varchar(14)"));
            tGeral_transportadora.Campos.Add(new Campo("ende_transportadora", "varchar(80)"));
            tGeral_transportadora.Campos.Add(new Campo("ende_nume", "varchar(5)"));
            tGeral_transportadora.Campos.Add(new Campo("ende_complemento", "varchar(20)"));
            tGeral_transportadora.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tGeral_transportadora.Campos.Add(new Campo("codi_municipio", "smallint"));
            tGeral_transportadora.Campos.Add(new Campo("stat_contribuinte_icms", "bool"));
            // char(14) is fixed-length. MySQL pads shorter values with spaces when storing them
            // and drops trailing spaces when reading them back.
            tGeral_transportadora.Campos.Add(new Campo("nume_inscricao_estadual", "char(14)"));
            tGeral_transportadora.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tGeral_transportadora.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tGeral_transportadora.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tGeral_transportadora.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tGeral_transportadora.Campos.Add(new Campo("obse_transportadora", "varchar(200)"));
            Tabelas.Add(tGeral_transportadora);

            Tabela tGeral_unidade_medida = new Tabela("geral_unidade_medida", "");
            // unid_medida is varchar(4) here. The column of the same name in geral_carta_frete is
            // varchar(15), so any unit from this table fits there.
            tGeral_unidade_medida.Campos.Add(new Campo("codi_unidade_medida", "smallint AUTO_INCREMENT", true));
            tGeral_unidade_medida.Campos.Add(new Campo("unid_medida", "varchar(4)"));
            tGeral_unidade_medida.Campos.Add(new Campo("desc_unidade_medida", "varchar(20)"));
            Tabelas.Add(tGeral_unidade_medida);

            Tabela tGeral_veiculo_maquina = new Tabela("geral_veiculo_maquina", "");
            // geral_veiculo_maquina is referred to from geral_funcionario and geral_relacionamento
            // through codi_veiculo_maquina. It links in turn to geral_motorista_operador and
            // geral_categoria_imobilizado through the last two columns.
            tGeral_veiculo_maquina.Campos.Add(new Campo("codi_veiculo_maquina", "smallint AUTO_INCREMENT", true));
            tGeral_veiculo_maquina.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("desc_veiculo_maquina", "varchar(45)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("afab_veiculo_maquina", "varchar(9)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("mode_veiculo_maquina", "varchar(25)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("nume_serie", "varchar(17)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("nume_renavam", "varchar(17)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("codi_patrimonio", "varchar(7)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("tipo_veiculo_maquina", "char"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("tipo_combustivel", "char"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("tipo_marcador", "char"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("obse_veiculo_maquina", "varchar(250)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("plac_veiculo", "varchar(15)"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("stat_veiculo_maquina", "char"));
            // Boolean is written with a capital B and, being a plain Boolean, accepts NULL. MySQL
            // treats it as tinyint(1), the same as the other boolean columns.
            tGeral_veiculo_maquina.Campos.Add(new Campo("stat_maquina_colheitadeira", "Boolean"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("stat_aeronave", "Boolean"));
            // decimal(10,2) holds a current reading of up to 99,999,999.99 hours or kilometres.
            tGeral_veiculo_maquina.Campos.Add(new Campo("hora_km_atual", "decimal(10,2)"));
            // codi_centro_custo_padrao is "smallint not null default 0", the same definition as in
            // cash_conta_operacional, so a vehicle with no default cost centre stores 0.
            tGeral_veiculo_maquina.Campos.Add(new Campo("codi_centro_custo_padrao", "smallint not null default 0"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("data_aquisicao", "Date"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("valo_aquisicao", "decimal(10,2)"));
            // vida_util_meses is smallint, so it can be at most 32,767 months. With valo_aquisicao
            // and data_aquisicao it keeps the acquisition data of each asset.
            tGeral_veiculo_maquina.Campos.Add(new Campo("vida_util_meses", "smallint"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("data_baixa", "Date"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("codi_motorista_operador", "smallint"));
            tGeral_veiculo_maquina.Campos.Add(new Campo("codi_categoria_imobilizado", "smallint"));
            Tabelas.Add(tGeral_veiculo_maquina);

            Tabela tGeral_vendedor_representante = new Tabela("geral_vendedor_representante", "");
            // geral_vendedor_representante declares both a CNPJ and a CPF column, and three role
            // flags. All three flags are "boolean not null default false", so a new row has no
            // role set.
            tGeral_vendedor_representante.Campos.Add(new Campo("codi_vendedor_representante", "smallint AUTO_INCREMENT", true));
            tGeral_vendedor_representante.Campos.Add(new Campo("tipo_fisica_juridica", "varchar(1)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("tipo_vendedor_representante", "varchar(1)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("nume_cnpj", "varchar(14)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("nume_ie", "varchar(20)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("nome_razao_social", "varchar(45)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("nome_fantasia", "varchar(45)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("ende_vendedor_representante", "varchar(150)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("ende_nume", "varchar(5)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("codi_municipio", "smallint"));
            tGeral_vendedor_representante.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("mail_vendedor_representante", "varchar(45)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("n_rg_vendedor_representante", "varchar(20)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("nome_contato", "varchar(45)"));
            tGeral_vendedor_representante.Campos.Add(new Campo("data_cadastro", "date"));
            tGeral_vendedor_representante.Campos.Add(new Campo("nume_cpf", "varchar(11)"));
            // longtext is the only unbounded text column in this catalogue; MySQL lets it hold up
            // to 4 GB. Every other observation column is a varchar of at most 300 characters.
            tGeral_vendedor_representante.Campos.Add(new Campo("obse_vendedor_representante", "longtext"));
            tGeral_vendedor_representante.Campos.Add(new Campo("codi_empresa", "smallint"));
            tGeral_vendedor_representante.Campos.Add(new Campo("ende_complemento", "varchar(20)"));
            // perc_comissao is decimal(10,2) "not null default 0", so commission is stored as 0.00
            // when the insert does not give a value.
            tGeral_vendedor_representante.Campos.Add(new Campo("perc_comissao", "decimal(10,2) not null default 0"));
            tGeral_vendedor_representante.Campos.Add(new Campo("codi_funcionario", "smallint not null default 0"));
            tGeral_vendedor_representante.Campos.Add(new Campo("stat_representante", "boolean not null default false"));
            tGeral_vendedor_representante.Campos.Add(new Campo("stat_vendedor", "boolean not null default false"));
            tGeral_vendedor_representante.Campos.Add(new Campo("stat_gerente", "boolean not null default false"));
            Tabelas.Add(tGeral_vendedor_representante);

            // SISTEMA
            Tabela tSistema_ambiente = new Tabela("sistema_ambiente", "");
            // The key of sistema_ambiente is named codi_parametro, not codi_ambiente as the
            // pattern of most other tables would suggest. The codi_empresa, codi_usuario,
            // codi_clientepacto and codi_ponto_de_acesso columns each match the key of another
            // sistema table.
            tSistema_ambiente.Campos.Add(new Campo("codi_parametro", "smallint AUTO_INCREMENT", true));
            tSistema_ambiente.Campos.Add(new Campo("codi_empresa", "smallint"));
            tSistema_ambiente.Campos.Add(new Campo("codi_usuario", "smallint"));
            tSistema_ambiente.Campos.Add(new Campo("codi_clientepacto", "smallint"));
            tSistema_ambiente.Campos.Add(new Campo("codi_ponto_de_acesso", "smallint"));
            // tipo_parametro is char(1) and tipo_sistema is a bare char. Both are the same
            // one-character type in MySQL.
            tSistema_ambiente.Campos.Add(new Campo("tipo_parametro", "char(1)"));
            tSistema_ambiente.Campos.Add(new Campo("nome_parametro", "varchar(200)"));
            tSistema_ambiente.Campos.Add(new Campo("tipo_sistema", "char"));
            tSistema_ambiente.Campos.Add(new Campo("desc_parametro", "varchar(254)"));
            Tabelas.Add(tSistema_ambiente);

            Tabela tSistema_banco = new Tabela("sistema_banco", "");
            // The (3) in smallint(3) is only a display width, so the key can still reach 32,767.
            // nume_codigo_compensacao is varchar(3), which fits a three-digit bank clearing code
            // such as 001 with its leading zeros kept.
            tSistema_banco.Campos.Add(new Campo("codi_banco", "smallint(3) AUTO_INCREMENT", true));
            tSistema_banco.Campos.Add(new Campo("nume_codigo_compensacao", "varchar(3)"));
            tSistema_banco.Campos.Add(new Campo("nome_banco", "varchar(60)"));
            Tabelas.Add(tSistema_banco);

            Tabela tSistema_clientepacto = new Tabela("sistema_clientepacto", "");
            // sistema_clientepacto is the table whose key sistema_ambiente and sistema_empresa
            // repeat as codi_clientepacto.
            tSistema_clientepacto.Campos.Add(new Campo("codi_clientepacto", "smallint AUTO_INCREMENT", true));
            tSistema_clientepacto.Campos.Add(new Campo("nume_cnpj", "varchar(14)"));
            tSistema_clientepacto.Campos.Add(new Campo("nume_ie", "varchar(20)"));
            tSistema_clientepacto.Campos.Add(new Campo("nome_razao_social", "varchar(45)"));
            tSistema_clientepacto.Campos.Add(new Campo("nome_fantasia", "varchar(45)"));
            tSistema_clientepacto.Campos.Add(new Campo("ende_logradouro", "varchar(75)"));
            tSistema_clientepacto.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tSistema_clientepacto.Campos.Add(new Campo("codi_municipio", "smallint"));
            tSistema_clientepacto.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tSistema_clientepacto.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tSistema_clientepacto.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tSistema_clientepacto.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tSistema_clientepacto.Campos.Add(new Campo("mail_clientepacto", "varchar(45)"));
            tSistema_clientepacto.Campos.Add(new Campo("nome_contato", "varchar(45)"));
            tSistema_clientepacto.Campos.Add(new Campo("data_cadastro", "datetime"));
            tSistema_clientepacto.Campos.Add(new Campo("data_periodo_ativo", "date"));
            // tinyint(2) has the normal signed tinyint range of -128 to 127. The (2) affects only
            // display width, so counts up to 127 can be stored.
            tSistema_clientepacto.Campos.Add(new Campo("qtde_empresa_contratada", "tinyint(2)"));
            tSistema_clientepacto.Campos.Add(new Campo("qtde_licenca_contratada", "tinyint(2)"));
            tSistema_clientepacto.Campos.Add(new Campo("ende_nume", "varchar(5)"));
            tSistema_clientepacto.Campos.Add(new Campo("ende_complemento", "varchar(20)"));
            tSistema_clientepacto.Campos.Add(new Campo("obse_empresa", "varchar(60)"));
            tSistema_clientepacto.Campos.Add(new Campo("nume_versao_instalada", "varchar(10)"));
            tSistema_clientepacto.Campos.Add(new Campo("nume_versao_contacerta", "varchar(10)"));
            tSistema_clientepacto.Campos.Add(new Campo("nume_versao_personal", "varchar(10)"));
            tSistema_clientepacto.Campos.Add(new Campo("nume_versao_gdoc", "varchar(10)"));
            tSistema_clientepacto.Campos.Add(new Campo("nume_versao_gourmet", "varchar(10)"));
            // Each vali_licenca_* column is varchar(48) "not null DEFAULT ''". A row created
            // without these values stores empty strings rather than NULL, and an explicit NULL is
            // refused.
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_supra", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_suprapdv", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_gourmet", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_frota", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_cash", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_farms", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_sawer", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_gdoc", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_multitaxi", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_personal", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_epark", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_contacerta", "varchar(48) not null DEFAULT ''"));
            tSistema_clientepacto.Campos.Add(new Campo("vali_licenca_hospedare", "varchar(48) not null DEFAULT ''"));
            Tabelas.Add(tSistema_clientepacto);

            Tabela tSistema_empresa = new Tabela("sistema_empresa", "");
            // codi_empresa, the key of sistema_empresa, is repeated by name in many cash, geral
            // and sistema tables. codi_clientepacto ties each company to a row of
            // sistema_clientepacto.
            tSistema_empresa.Campos.Add(new Campo("codi_empresa", "smallint AUTO_INCREMENT", true));
            tSistema_empresa.Campos.Add(new Campo("codi_clientepacto", "smallint"));
            tSistema_empresa.Campos.Add(new Campo("nome_razao_social", "varchar(45)"));
            tSistema_empresa.Campos.Add(new Campo("nome_fantasia", "varchar(45)"));
            tSistema_empresa.Campos.Add(new Campo("nume_cnpj", "varchar(14)"));
            tSistema_empresa.Campos.Add(new Campo("nume_cpf", "varchar(11)"));
            // nume_inscricao_estadual and nume_junta_comercial are "not null default ''", so a
            // company row always has a string here, even an empty one.
            tSistema_empresa.Campos.Add(new Campo("nume_inscricao_estadual", "varchar(14) not null default ''"));
            tSistema_empresa.Campos.Add(new Campo("nume_junta_comercial", "varchar(15) not null default ''"));
            tSistema_empresa.Campos.Add(new Campo("codi_cnae", "smallint not null default 0"));
            tSistema_empresa.Campos.Add(new Campo("codi_regime_tributario", "char(1)"));
            // The default is a single space in a char(1) column. Because MySQL drops trailing
            // spaces when it reads CHAR values, by default an untouched row reads back as an empty
            // string rather than as a space.
            tSistema_empresa.Campos.Add(new Campo("tipo_tributacao_lucro", "char(1) not null default ' '"));
            tSistema_empresa.Campos.Add(new Campo("ende_logradouro", "varchar(64)"));
            tSistema_empresa.Campos.Add(new Campo("ende_numero", "varchar(5)"));
            tSistema_empresa.Campos.Add(new Campo("ende_complemento", "varchar(20)"));
            tSistema_empresa.Campos.Add(new Campo("ende_bairro", "varchar(45)"));
            tSistema_empresa.Campos.Add(new Campo("codi_municipio", "smallint"));
            tSistema_empresa.Campos.Add(new Campo("ende_cep", "varchar(8)"));
            tSistema_empresa.Campos.Add(new Campo("fone_primario", "varchar(14)"));
            tSistema_empresa.Campos.Add(new Campo("fone_secundario", "varchar(14)"));
            tSistema_empresa.Campos.Add(new Campo("fone_celular", "varchar(14)"));
            tSistema_empresa.Campos.Add(new Campo("mail_empresa", "varchar(45)"));
            tSistema_empresa.Campos.Add(new Campo("obse_empresa", "varchar(150)"));
            tSistema_empresa.Campos.Add(new Campo("nome_contato", "varchar(45)"));
            tSistema_empresa.Campos.Add(new Campo("data_inicio", "datetime"));
            tSistema_empresa.Campos.Add(new Campo("stat_ativa", "boolean not null default true"));
            tSistema_empresa.Campos.Add(new Campo("data_final_atividade", "date"));
            tSistema_empresa.Campos.Add(new Campo("hora_final_atividade", "time"));
            tSistema_empresa.Campos.Add(new Campo("nome_usuario_final_atividade", "varchar(25)"));
            // nume_ultNSU and nume_maxNSU mix upper- and lower-case letters. MySQL column names
            // are not case-sensitive, so nume_ultnsu refers to the same column.
            tSistema_empresa.Campos.Add(new Campo("nume_ultNSU", "varchar(15) not null default ''"));
            tSistema_empresa.Campos.Add(new Campo("nume_maxNSU", "varchar(20) not null default ''"));
            tSistema_empresa.Campos.Add(new Campo("mail_login_usuario", "varchar(45)"));
            tSistema_empresa.Campos.Add(new Campo("mail_senha_usuario", "varchar(20)"));
            tSistema_empresa.Campos.Add(new Campo("mail_smtp_server", "varchar(45)"));
            // port_smtp_server is signed smallint with a maximum of 32,767, so ports such as 25,
            // 465 and 587 fit. prot_smtp_ssl_tls, just below, defaults to true and therefore
            // starts at 1.
            tSistema_empresa.Campos.Add(new Campo("port_smtp_server", "smallint not null default 0"));
            tSistema_empresa.Campos.Add(new Campo("prot_smtp_ssl_tls", "boolean not null default true"));
            tSistema_empresa.Campos.Add(new Campo("nome_razao_social_emitente", "varchar(60)"));
            tSistema_empresa.Campos.Add(new Campo("nome_fantasia_emitente", "varchar(60)"));
            tSistema_empresa.Campos.Add(new Campo("nume_codigo_agente_simp", "varchar(11)"));
            tSistema_empresa.Campos.Add(new Campo("nume_codigo_instalacao_simp", "varchar(7)"));

            // This Add follows a blank line after the last column. Like every other table,
            // sistema_empresa enters Tabelas only once its Campos list is complete.
            Tabelas.Add(tSistema_empresa);

            Tabela tSistema_licenca_liberacao = new Tabela("sistema_licenca_liberacao", "");
            // Each liberacao row refers to a sistema_licenca_software row through
            // codi_licenca_software. data_emissao_licenca and data_validade_licenca are datetime,
            // so they store a time as well as a date.
            tSistema_licenca_liberacao.Campos.Add(new Campo("codi_licenca_liberacao", "smallint AUTO_INCREMENT", true));
            tSistema_licenca_liberacao.Campos.Add(new Campo("codi_licenca_software", "smallint"));
            tSistema_licenca_liberacao.Campos.Add(new Campo("data_emissao_licenca", "datetime"));
            tSistema_licenca_liberacao.Campos.Add(new Campo("nome_usuario_emissao", "varchar(25)"));
            tSistema_licenca_liberacao.Campos.Add(new Campo("data_validade_licenca", "datetime"));
            Tabelas.Add(tSistema_licenca_liberacao);

            Tabela tSistema_licenca_software = new Tabela("sistema_licenca_software", "");
            // maxi_acesso_simultaneo and maxi_multi_empresa default to 1. The renewal day, renewal
            // month and tolerance days are signed tinyint with default 0, so the range of -128 to
            // 127 covers days 1 to 31 and months 1 to 12.
            tSistema_licenca_software.Campos.Add(new Campo("codi_licenca_software", "smallint AUTO_INCREMENT", true));
            tSistema_licenca_software.Campos.Add(new Campo("codi_relacionamento", "smallint"));
            tSistema_licenca_software.Campos.Add(new Campo("codi_software", "smallint"));
            tSistema_licenca_software.Campos.Add(new Campo("info_local_instalacao", "varchar(45)"));
            tSistema_licenca_software.Campos.Add(new Campo("data_instalacao", "Date"));
            tSistema_licenca_software.Campos.Add(new Campo("nome_banco_atual", "varchar(45)"));
            tSistema_licenca_software.Campos.Add(new Campo("tipo_licenca", "char(1)"));
            tSistema_licenca_software.Campos.Add(new Campo("maxi_acesso_simultaneo", "smallint not null default 1"));
            tSistema_licenca_software.Campos.Add(new Campo("maxi_multi_empresa", "smallint not null default 1"));
            tSistema_licenca_software.Campos.Add(new Campo("data_dia_renovacao", "tinyint not null default 0"));
            tSistema_licenca_software.Campos.Add(new Campo("data_mes_renovacao", "tinyint not null default 0"));
            tSistema_licenca_software.Campos.Add(new Campo("qtde_dias_tolerancia", "tinyint not null default 0"));
            Tabelas.Add(tSistema_licenca_software);

            Tabela tSistema_log_edicao = new Tabela("sistema_log_edicao", "");
            // sistema_log_edicao uses an int key. Each row records one changed column: the table,
            // the column, the row id as int and the new value. text_valor_novo is varchar(50), so
            // a new value longer than 50 characters does not fit in one entry.
            tSistema_log_edicao.Campos.Add(new Campo("codi_log_edicao", "int AUTO_INCREMENT", true));
            tSistema_log_edicao.Campos.Add(new Campo("data_hora_edicao", "datetime"));
            tSistema_log_edicao.Campos.Add(new Campo("codi_usuario", "smallint"));
            tSistema_log_edicao.Campos.Add(new Campo("codi_ponto_acesso", "smallint"));
            tSistema_log_edicao.Campos.Add(new Campo("codi_registro_alterado", "int"));
            tSistema_log_edicao.Campos.Add(new Campo("orig_operacao", "varchar(25)"));
            tSistema_log_edicao.Campos.Add(new Campo("nome_tabela_alterada", "varchar(30)"));
            tSistema_log_edicao.Campos.Add(new Campo("nome_campo_alterado", "varchar(45)"));
            tSistema_log_edicao.Campos.Add(new Campo("text_valor_novo", "varchar(50)"));
            Tabelas.Add(tSistema_log_edicao);

            Tabela tSistema_mensagem = new Tabela("sistema_mensagem", "");
            // sistema_mensagem stores its four text columns as varchar(150), including
            // tipo_mensagem and acao_mensagem. data_mensagem is DATETIME in upper case, which is
            // the same type as datetime.
            tSistema_mensagem.Campos.Add(new Campo("codi_mensagem", "smallint AUTO_INCREMENT", true));
            tSistema_mensagem.Campos.Add(new Campo("text_titulo", "varchar(150)"));
            tSistema_mensagem.Campos.Add(new Campo("text_descricao", "varchar(150)"));
            tSistema_mensagem.Campos.Add(new Campo("tipo_mensagem", "varchar(150)"));
            tSistema_mensagem.Campos.Add(new Campo("acao_mensagem", "varchar(150)"));
            tSistema_mensagem.Campos.Add(new Campo("data_mensagem", "DATETIME"));
            Tabelas.Add(tSistema_mensagem);

            Tabela tSistema_mensagem_leitura = new Tabela("sistema_mensagem_leitura", "");
            tSistema_mensagem_leitura.Campos.Add(new Campo("codi_mensagem_leitura", "smallint AUTO_INCREMENT", true));
            // SMALLINT(6) is written in upper case with display width 6. It is the same signed
            // smallint as the smallint keys it refers to, codi_mensagem and codi_usuario, so any
            // key value fits.
            tSistema_mensagem_leitura.Campos.Add(new Campo("codi_mensagem", "SMALLINT(6)"));
            tSistema_mensagem_leitura.Campos.Add(new Campo("codi_usuario", "SMALLINT(6)"));
            tSistema_mensagem_leitura.Campos.Add(new Campo("esta_leitura", "varchar(10)"));
            Tabelas.Add(tSistema_mensagem_leitura);

            Tabela tSistema_municipio = new Tabela("sistema_municipio", "");
            // codi_ibge is char(7), which fits the seven-digit IBGE municipality code.
            // esta_municipio is char(2) for the state abbreviation. Brazil has about 5,570
            // municipalities, well under the smallint key limit of 32,767.
            tSistema_municipio.Campos.Add(new Campo("codi_municipio", "smallint AUTO_INCREMENT", true));
            tSistema_municipio.Campos.Add(new Campo("codi_ibge", "char(7)"));
            tSistema_municipio.Campos.Add(new Campo("nome_municipio", "varchar(50)"));
            tSistema_municipio.Campos.Add(new Campo("esta_municipio", "char(2)"));
            Tabelas.Add(tSistema_municipio);

            Tabela tSistema_permissao = new Tabela("sistema_permissao", "");
            // There is one permission row per user, company and system name. The permissions
            // themselves sit in a single varchar(400) text column, so their layout is decided by
            // whatever reads and writes it.
            tSistema_permissao.Campos.Add(new Campo("codi_permissao", "smallint AUTO_INCREMENT", true));
            tSistema_permissao.Campos.Add(new Campo("codi_usuario", "smallint"));
            tSistema_permissao.Campos.Add(new Campo("codi_empresa", "smallint"));
            tSistema_permissao.Campos.Add(new Campo("nome_sistema", "varchar(20)"));
            tSistema_permissao.Campos.Add(new Campo("matriz_permissoes", "varchar(400)"));
            Tabelas.Add(tSistema_permissao);

            Tabela tSistema_ponto_de_acesso = new Tabela("sistema_ponto_de_acesso", "");
            tSistema_ponto_de_acesso.Campos.Add(new Campo("codi_ponto_de_acesso", "smallint AUTO_INCREMENT", true));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("nome_ponto_de_acesso", "varchar(45)"));
            // Six printer groups follow: ticket, nfce, cozinha, bebida, tef and caixa_diario. Each
            // has three columns in the same order, mode_impressora_*, port_impressora_* and
            // path_impressora_*. mode and port are "smallint not null default 0" and path is
            // varchar(75).
            tSistema_ponto_de_acesso.Campos.Add(new Campo("mode_impressora_ticket", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("port_impressora_ticket", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("path_impressora_ticket", "varchar(75)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("layo_recibo", "smallint"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("layo_ticket", "smallint"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("layo_danfce", "smallint"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("mode_impressora_nfce", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("port_impressora_nfce", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("path_impressora_nfce", "varchar(75)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("mode_impressora_cozinha", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("port_impressora_cozinha", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("path_impressora_cozinha", "varchar(75)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("mode_impressora_bebida", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("port_impressora_bebida", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("path_impressora_bebida", "varchar(75)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("mode_impressora_tef", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("port_impressora_tef", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("path_impressora_tef", "varchar(75)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("mode_impressora_caixa_diario", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("port_impressora_caixa_diario", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("path_impressora_caixa_diario", "varchar(75)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("mode_balanca_checkout", "varchar(15)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("port_balanca_checkout", "varchar(7)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("nome_usuario_cadastro", "varchar(25)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("path_backup_ponto_acesso", "varchar(200)"));
            // The label layout and left-margin columns are "smallint not null default 0", so a new
            // access point starts with 0 for every label setting.
            tSistema_ponto_de_acesso.Campos.Add(new Campo("layo_etiqueta_cod_barras", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("marg_esquerda_etiqueta_cod_barras", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("layo_etiqueta_joias", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("layo_etiqueta_gondola", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("marg_esquerda_etiqueta_gondola", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("layo_etiqueta_embalagem", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("data_cadastro", "datetime"));
            // stat_ativo here is plain boolean with no default or "not null", so a row inserted
            // without it stores NULL. The neighbouring stat_* columns store 0 in that case.
            tSistema_ponto_de_acesso.Campos.Add(new Campo("stat_ativo", "boolean"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("stat_exclusivo_pdv", "boolean not null default false"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("stat_clinica_medica", "boolean not null default false"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("data_final_atividade", "datetime"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("nome_usuario_final_atividade", "varchar(25)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("codi_caixa_diario", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("codi_banco_caixa_conta", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("codi_empresa_venda", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("data_hora_login", "datetime"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("nome_usuario_login", "varchar(25)"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("stat_desativa_backup_auto_webpacto", "boolean not null default false"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("stat_manifestacao_dfe_auto", "boolean not null default false"));
            // perc_escala_botao_menu defaults to 100, while all the other numeric settings in this
            // table default to 0.
            tSistema_ponto_de_acesso.Campos.Add(new Campo("perc_escala_botao_menu", "smallint not null default 100"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("prov_tef", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("inte_pix", "smallint not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("nume_ponto_captura_tef", "int not null default 0"));
            tSistema_ponto_de_acesso.Campos.Add(new Campo("nume_mac_address", "varchar(256)"));
            Tabelas.Add(tSistema_ponto_de_acesso);

            // TRADEBOT
            Tabela tTradebot_cotacao = new Tabela("tradebot_cotacao", "");
            // tradebot_cotacao uses an int key. Most of its columns are "not null" without a
            // default, so in MySQL strict mode an insert that leaves any of them out fails;
            // outside strict mode MySQL fills in the implicit default of 0.
            tTradebot_cotacao.Campos.Add(new Campo("codi_cotacao", "int AUTO_INCREMENT", true));
            tTradebot_cotacao.Campos.Add(new Campo("data_hora_cotacao", "datetime not null"));
            tTradebot_cotacao.Campos.Add(new Campo("nome_ativo", "varchar(15) not null"));
            // decimal(20,13) keeps 13 fractional digits, which leaves 7 before the point. The
            // range is therefore up to 9,999,999.9999999999999, and a price like 0.0000123456789
            // is stored without rounding.
            tTradebot_cotacao.Campos.Add(new Campo("valo_compra", "decimal(20,13) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("valo_venda", "decimal(20,13) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("perc_spread", "decimal(10,2) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("perc_variacao_compra", "decimal(10,2) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("indi_liquidez", "decimal(10,2) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("valo_ultimo_preco", "decimal(20,13) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("menor_preco_24hr", "decimal(20,13) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("maior_preco_24hr", "decimal(20,13) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("prec_abertura_24hr", "decimal(20,13) not null"));
            // volume_24hr is decimal(20,2), so it has 18 integer digits and only 2 fractional
            // ones. Volumes finer than 0.01 are rounded, unlike the price columns.
            tTradebot_cotacao.Campos.Add(new Campo("volume_24hr", " decimal(20,2) not null"));
            tTradebot_cotacao.Campos.Add(new Campo("orig_trade", "varchar(15)"));
            tTradebot_cotacao.Campos.Add(new Campo("stat_comprar", "boolean not null default false"));
            tTradebot_cotacao.Campos.Add(new Campo("emit_alerta", "boolean not null default false"));
            tTradebot_cotacao.Campos.Add(new Campo("stat_trade", " varchar(45)"));
            Tabelas.Add(tTradebot_cotacao);

            Tabela tTradebot_operacao = new Tabela("tradebot_operacao", "");
            // tradebot_operacao repeats many tradebot_cotacao columns with identical definitions.
            // It adds order and position columns such as orde_id, ulti_preco_na_compra,
            // valo_preco_anterior and qtde_moeda.
            tTradebot_operacao.Campos.Add(new Campo("codi_operacao", "int AUTO_INCREMENT", true));
            tTradebot_operacao.Campos.Add(new Campo("nome_ativo", "varchar(15) not null"));
            tTradebot_operacao.Campos.Add(new Campo("valo_compra", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("valo_venda", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("perc_spread", "decimal(10,2) not null"));
            tTradebot_operacao.Campos.Add(new Campo("perc_variacao_compra", "decimal(10,2) not null"));
            tTradebot_operacao.Campos.Add(new Campo("valo_ultimo_preco", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("data_hora_cotacao", " datetime not null"));
            tTradebot_operacao.Campos.Add(new Campo("menor_preco_24hr", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("maior_preco_24hr", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("maior_preco_trade", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("ulti_preco_na_compra", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("prec_abertura_24hr", "decimal(20,13) not null"));
            tTradebot_operacao.Campos.Add(new Campo("volume_24hr", " decimal(20,2) not null"));
            tTradebot_operacao.Campos.Add(new Campo("stat_trade", " varchar(45)"));
            tTradebot_operacao.Campos.Add(new Campo("orde_id", "varchar(45)"));
            tTradebot_operacao.Campos.Add(new Campo("valo_preco_anterior", "decimal(20,13) not null"));
            // qtde_moeda is decimal(30,12), with 18 integer and 12 fractional digits. A quantity
            // such as 0.000000012345 therefore fits exactly.
            tTradebot_operacao.Campos.Add(new Campo("qtde_moeda", "decimal(30,12) not null"));
            tTradebot_operacao.Campos.Add(new Campo("stat_stop_loss", "boolean not null default false"));
            tTradebot_operacao.Campos.Add(new Campo("orig_trade", "varchar(15)"));
            Tabelas.Add(tTradebot_operacao);

            // SISTEMA (continuação)
            Tabela tSistema_trava = new Tabela("sistema_trava", "");
            // sistema_trava is declared after the TRADEBOT tables, so in Tabelas it comes after
            // tradebot_operacao. Code that walks the list cannot assume all sistema_* tables are
            // next to each other. Each row names a user, an item name and an int record number.
            tSistema_trava.Campos.Add(new Campo("codi_trava", "int AUTO_INCREMENT", true));
            tSistema_trava.Campos.Add(new Campo("codi_usuario", "smallint"));
            tSistema_trava.Campos.Add(new Campo("nome_item", "varchar(45)"));
            tSistema_trava.Campos.Add(new Campo("nume_registro", "int"));
            tSistema_trava.Campos.Add(new Campo("hora_trava", "datetime"));
            Tabelas.Add(tSistema_trava);

            Tabela tSistema_usuario = new Tabela("sistema_usuario", "");
            // The codi_usuario key of sistema_usuario is repeated by name in sistema_ambiente,
            // sistema_log_edicao, sistema_mensagem_leitura, sistema_permissao, sistema_trava,
            // geral_funcionario and the permission table that follows.
            tSistema_usuario.Campos.Add(new Campo("codi_usuario", "smallint AUTO_INCREMENT", true));
            tSistema_usuario.Campos.Add(new Campo("nome_usuario", "varchar(45)"));
            tSistema_usuario.Campos.Add(new Campo("senh_usuario", "varchar(48)"));
            tSistema_usuario.Campos.Add(new Campo("logi_usuario", "varchar(15)"));
            tSistema_usuario.Campos.Add(new Campo("data_cadastro", "datetime"));
            tSistema_usuario.Campos.Add(new Campo("codi_sistema_usuario_responsavel", "smallint"));
            tSistema_usuario.Campos.Add(new Campo("data_desligamento", "datetime"));
            tSistema_usuario.Campos.Add(new Campo("codi_usuario_desligamento", "smallint"));
            tSistema_usuario.Campos.Add(new Campo("stat_usuario_registrado", "bool"));
            tSistema_usuario.Campos.Add(new Campo("path_imagem", "varchar(200)"));
            tSistema_usuario.Campos.Add(new Campo("path_fundo", "varchar(200)"));
            tSistema_usuario.Campos.Add(new Campo("hexa_cor_cabecalho_menu", "varchar(10)"));
            tSistema_usuario.Campos.Add(new Campo("hexa_cor_botao", "varchar(10)"));
            tSistema_usuario.Campos.Add(new Campo("perc_desconto_maximo_venda", "decimal(6,2)"));
            tSistema_usuario.Campos.Add(new Campo("codi_fornecedor_linkrvs", "smallint"));
            tSistema_usuario.Campos.Add(new Campo("senh_supervisor_caixa", "varchar(48)"));
            tSistema_usuario.Campos.Add(new Campo("data_hora_login", "datetime"));
            tSistema_usuario.Campos.Add(new Campo("nome_ponto_de_acesso_login", "varchar(30)"));
            tSistema_usuario.Campos.Add(new Campo("data_hora_logout", "datetime"));
            Tabelas.Add(tSistema_usuario);

            Tabela tSistema_usuario_banco_caixa_permissao = new Tabela("sistema_usuario_banco_caixa_permissao", "");
            // Each row pairs one sistema_usuario key with one cash_banco_caixa key. Both columns
            // are smallint, the same type as the keys they name.
            tSistema_usuario_banco_caixa_permissao.Campos.Add(new Campo("codi_usuario_banco_caixa_permissao", "smallint AUTO_INCREMENT", true));
            tSistema_usuario_banco_caixa_permissao.Campos.Add(new Campo("codi_usuario", "smallint"));
            tSistema_usuario_banco_caixa_permissao.Campos.Add(new Campo("codi_banco_caixa", "smallint"));
            // This is the last table added. Once the constructor returns, Tabelas holds all
            // forty-one tables in the order they were declared, ending with
            // sistema_usuario_banco_caixa_permissao.
            Tabelas.Add(tSistema_usuario_banco_caixa_permissao);
        }
    }
}
