using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Titanium
{
    #region Entidades

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="cash_centro_custo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_centro_custo : EntityObject
    {
        #region Fábrica de método

        /// <summary>
        /// Criar um novo objeto cash_centro_custo.
        /// </summary>
        /// <param name="codi_centro_custo">Valor inicial da propriedade codi_centro_custo.</param>
        /// <param name="codi_empresa_radar">Valor inicial da propriedade codi_empresa_radar.</param>
        public static cash_centro_custo Createcash_centro_custo(global::System.Int16 codi_centro_custo, global::System.Int16 codi_empresa_radar)
        {
            cash_centro_custo cash_centro_custo = new cash_centro_custo();
            cash_centro_custo.codi_centro_custo = codi_centro_custo;
            cash_centro_custo.codi_empresa_radar = codi_empresa_radar;
            return cash_centro_custo;
        }

        #endregion

        #region Propriedades primitivas

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                if (_codi_centro_custo != value)
                {
                    ReportPropertyChanging("codi_centro_custo");
                    _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                    ReportPropertyChanged("codi_centro_custo");
                }
            }
        }
        private global::System.Int16 _codi_centro_custo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_empresa;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_codigo_reduzido
        {
            get
            {
                return _nume_codigo_reduzido;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_reduzido");
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, true, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
            }
        }
        private global::System.String _nume_codigo_reduzido;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_centro_custo
        {
            get
            {
                return _nome_centro_custo;
            }
            set
            {
                ReportPropertyChanging("nome_centro_custo");
                _nome_centro_custo = StructuralObject.SetValidValue(value, true, "nome_centro_custo");
                ReportPropertyChanged("nome_centro_custo");
            }
        }
        private global::System.String _nome_centro_custo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_empresa_radar
        {
            get
            {
                return _codi_empresa_radar;
            }
            set
            {
                ReportPropertyChanging("codi_empresa_radar");
                _codi_empresa_radar = StructuralObject.SetValidValue(value, "codi_empresa_radar");
                ReportPropertyChanged("codi_empresa_radar");
            }
        }
        private global::System.Int16 _codi_empresa_radar;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="cash_conta_operacional")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_conta_operacional : EntityObject
    {
        #region Fábrica de método

        /// <summary>
        /// Criar um novo objeto cash_conta_operacional.
        /// </summary>
        /// <param name="codi_conta_operacional">Valor inicial da propriedade codi_conta_operacional.</param>
        /// <param name="nume_nivel_quarto">Valor inicial da propriedade nume_nivel_quarto.</param>
        /// <param name="esta_inativo">Valor inicial da propriedade esta_inativo.</param>
        /// <param name="stat_oculta_relatorio_operacional">Valor inicial da propriedade stat_oculta_relatorio_operacional.</param>
        /// <param name="codi_centro_custo_padrao">Valor inicial da propriedade codi_centro_custo_padrao.</param>
        /// <param name="codi_conta_radar">Valor inicial da propriedade codi_conta_radar.</param>
        /// <param name="codi_empresa_radar">Valor inicial da propriedade codi_empresa_radar.</param>
        /// <param name="stat_nao_contabiliza">Valor inicial da propriedade stat_nao_contabiliza.</param>
        public static cash_conta_operacional Createcash_conta_operacional(global::System.Int16 codi_conta_operacional, global::System.Int16 nume_nivel_quarto, global::System.Boolean esta_inativo, global::System.Boolean stat_oculta_relatorio_operacional, global::System.Int16 codi_centro_custo_padrao, global::System.Int32 codi_conta_radar, global::System.Int16 codi_empresa_radar, global::System.Boolean stat_nao_contabiliza)
        {
            cash_conta_operacional cash_conta_operacional = new cash_conta_operacional();
            cash_conta_operacional.codi_conta_operacional = codi_conta_operacional;
            cash_conta_operacional.nume_nivel_quarto = nume_nivel_quarto;
            cash_conta_operacional.esta_inativo = esta_inativo;
            cash_conta_operacional.stat_oculta_relatorio_operacional = stat_oculta_relatorio_operacional;
            cash_conta_operacional.codi_centro_custo_padrao = codi_centro_custo_padrao;
            cash_conta_operacional.codi_conta_radar = codi_conta_radar;
            cash_conta_operacional.codi_empresa_radar = codi_empresa_radar;
            cash_conta_operacional.stat_nao_contabiliza = stat_nao_contabiliza;
            return cash_conta_operacional;
        }

        #endregion

        #region Propriedades primitivas

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                if (_codi_conta_operacional != value)
                {
                    ReportPropertyChanging("codi_conta_operacional");
                    _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                    ReportPropertyChanged("codi_conta_operacional");
                }
            }
        }
        private global::System.Int16 _codi_conta_operacional;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_empresa;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_conta_operacional
        {
            get
            {
                return _nome_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("nome_conta_operacional");
                _nome_conta_operacional = StructuralObject.SetValidValue(value, true, "nome_conta_operacional");
                ReportPropertyChanged("nome_conta_operacional");
            }
        }
        private global::System.String _nome_conta_operacional;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> nume_nivel_primeiro
        {
            get
            {
                return _nume_nivel_primeiro;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_primeiro");
                _nume_nivel_primeiro = StructuralObject.SetValidValue(value, "nume_nivel_primeiro");
                ReportPropertyChanged("nume_nivel_primeiro");
            }
        }
        private global::System.Nullable<global::System.Int16> _nume_nivel_primeiro;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> nume_nivel_segundo
        {
            get
            {
                return _nume_nivel_segundo;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_segundo");
                _nume_nivel_segundo = StructuralObject.SetValidValue(value, "nume_nivel_segundo");
                ReportPropertyChanged("nume_nivel_segundo");
            }
        }
        private global::System.Nullable<global::System.Int16> _nume_nivel_segundo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> nume_nivel_terceiro
        {
            get
            {
                return _nume_nivel_terceiro;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_terceiro");
                _nume_nivel_terceiro = StructuralObject.SetValidValue(value, "nume_nivel_terceiro");
                ReportPropertyChanged("nume_nivel_terceiro");
            }
        }
        private global::System.Nullable<global::System.Int16> _nume_nivel_terceiro;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 nume_nivel_quarto
        {
            get
            {
                return _nume_nivel_quarto;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_quarto");
                _nume_nivel_quarto = StructuralObject.SetValidValue(value, "nume_nivel_quarto");
                ReportPropertyChanged("nume_nivel_quarto");
            }
        }
        private global::System.Int16 _nume_nivel_quarto;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_codigo_reduzido
        {
            get
            {
                return _nume_codigo_reduzido;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_reduzido");
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, true, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
            }
        }
        private global::System.String _nume_codigo_reduzido;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_codigo_extendido
        {
            get
            {
                return _nume_codigo_extendido;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_extendido");
                _nume_codigo_extendido = StructuralObject.SetValidValue(value, true, "nume_codigo_extendido");
                ReportPropertyChanged("nume_codigo_extendido");
            }
        }
        private global::System.String _nume_codigo_extendido;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_natureza_conta
        {
            get
            {
                return _tipo_natureza_conta;
            }
            set
            {
                ReportPropertyChanging("tipo_natureza_conta");
                _tipo_natureza_conta = StructuralObject.SetValidValue(value, true, "tipo_natureza_conta");
                ReportPropertyChanged("tipo_natureza_conta");
            }
        }
        private global::System.String _tipo_natureza_conta;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean esta_inativo
        {
            get
            {
                return _esta_inativo;
            }
            set
            {
                ReportPropertyChanging("esta_inativo");
                _esta_inativo = StructuralObject.SetValidValue(value, "esta_inativo");
                ReportPropertyChanged("esta_inativo");
            }
        }
        private global::System.Boolean _esta_inativo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_oculta_relatorio_operacional
        {
            get
            {
                return _stat_oculta_relatorio_operacional;
            }
            set
            {
                ReportPropertyChanging("stat_oculta_relatorio_operacional");
                _stat_oculta_relatorio_operacional = StructuralObject.SetValidValue(value, "stat_oculta_relatorio_operacional");
                ReportPropertyChanged("stat_oculta_relatorio_operacional");
            }
        }
        private global::System.Boolean _stat_oculta_relatorio_operacional;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_centro_custo_padrao
        {
            get
            {
                return _codi_centro_custo_padrao;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo_padrao");
                _codi_centro_custo_padrao = StructuralObject.SetValidValue(value, "codi_centro_custo_padrao");
                ReportPropertyChanged("codi_centro_custo_padrao");
            }
        }
        private global::System.Int16 _codi_centro_custo_padrao;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_radar
        {
            get
            {
                return _codi_conta_radar;
            }
            set
            {
                ReportPropertyChanging("codi_conta_radar");
                _codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
                ReportPropertyChanged("codi_conta_radar");
            }
        }
        private global::System.Int32 _codi_conta_radar;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_empresa_radar
        {
            get
            {
                return _codi_empresa_radar;
            }
            set
            {
                ReportPropertyChanging("codi_empresa_radar");
                _codi_empresa_radar = StructuralObject.SetValidValue(value, "codi_empresa_radar");
                ReportPropertyChanged("codi_empresa_radar");
            }
        }
        private global::System.Int16 _codi_empresa_radar;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_nao_contabiliza
        {
            get
            {
                return _stat_nao_contabiliza;
            }
            set
            {
                ReportPropertyChanging("stat_nao_contabiliza");
                _stat_nao_contabiliza = StructuralObject.SetValidValue(value, "stat_nao_contabiliza");
                ReportPropertyChanged("stat_nao_contabiliza");
            }
        }
        private global::System.Boolean _stat_nao_contabiliza;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_fixa_variavel
        {
            get
            {
                return _tipo_fixa_variavel;
            }
            set
            {
                ReportPropertyChanging("tipo_fixa_variavel");
                _tipo_fixa_variavel = StructuralObject.SetValidValue(value, true, "tipo_fixa_variavel");
                ReportPropertyChanged("tipo_fixa_variavel");
            }
        }
        private global::System.String _tipo_fixa_variavel;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_especie")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class farms_especie : EntityObject
    {
        #region Fábrica de método

        /// <summary>
        /// Criar um novo objeto farms_especie.
        /// </summary>
        /// <param name="codi_especie">Valor inicial da propriedade codi_especie.</param>
        public static farms_especie Createfarms_especie(global::System.Int16 codi_especie)
        {
            farms_especie farms_especie = new farms_especie();
            farms_especie.codi_especie = codi_especie;
            return farms_especie;
        }

        #endregion

        #region Propriedades primitivas

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_especie
        {
            get
            {
                return _codi_especie;
            }
            set
            {
                if (_codi_especie != value)
                {
                    ReportPropertyChanging("codi_especie");
                    _codi_especie = StructuralObject.SetValidValue(value, "codi_especie");
                    ReportPropertyChanged("codi_especie");
                }
            }
        }
        private global::System.Int16 _codi_especie;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_especie
        {
            get
            {
                return _nome_especie;
            }
            set
            {
                ReportPropertyChanging("nome_especie");
                _nome_especie = StructuralObject.SetValidValue(value, true, "nome_especie");
                ReportPropertyChanged("nome_especie");
            }
        }
        private global::System.String _nome_especie;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_cientifico
        {
            get
            {
                return _nome_cientifico;
            }
            set
            {
                ReportPropertyChanging("nome_cientifico");
                _nome_cientifico = StructuralObject.SetValidValue(value, true, "nome_cientifico");
                ReportPropertyChanged("nome_cientifico");
            }
        }
        private global::System.String _nome_cientifico;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> peso_padrao_sc_grao_comercial
        {
            get
            {
                return _peso_padrao_sc_grao_comercial;
            }
            set
            {
                ReportPropertyChanging("peso_padrao_sc_grao_comercial");
                _peso_padrao_sc_grao_comercial = StructuralObject.SetValidValue(value, "peso_padrao_sc_grao_comercial");
                ReportPropertyChanged("peso_padrao_sc_grao_comercial");
            }
        }
        private global::System.Nullable<global::System.Decimal> _peso_padrao_sc_grao_comercial;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> peso_padrao_sc_semente
        {
            get
            {
                return _peso_padrao_sc_semente;
            }
            set
            {
                ReportPropertyChanging("peso_padrao_sc_semente");
                _peso_padrao_sc_semente = StructuralObject.SetValidValue(value, "peso_padrao_sc_semente");
                ReportPropertyChanged("peso_padrao_sc_semente");
            }
        }
        private global::System.Nullable<global::System.Decimal> _peso_padrao_sc_semente;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_fazenda")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class farms_fazenda : EntityObject
    {
        #region Fábrica de método

        /// <summary>
        /// Criar um novo objeto farms_fazenda.
        /// </summary>
        /// <param name="codi_fazenda">Valor inicial da propriedade codi_fazenda.</param>
        public static farms_fazenda Createfarms_fazenda(global::System.Int16 codi_fazenda)
        {
            farms_fazenda farms_fazenda = new farms_fazenda();
            farms_fazenda.codi_fazenda = codi_fazenda;
            return farms_fazenda;
        }

        #endregion

        #region Propriedades primitivas

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_fazenda
        {
            get
            {
                return _codi_fazenda;
            }
            set
            {
                if (_codi_fazenda != value)
                {
                    ReportPropertyChanging("codi_fazenda");
                    _codi_fazenda = StructuralObject.SetValidValue(value, "codi_fazenda");
                    ReportPropertyChanged("codi_fazenda");
                }
            }
        }
        private global::System.Int16 _codi_fazenda;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_fazenda
        {
            get
            {
                return _nome_fazenda;
            }
            set
            {
                ReportPropertyChanging("nome_fazenda");
                _nome_fazenda = StructuralObject.SetValidValue(value, true, "nome_fazenda");
                ReportPropertyChanged("nome_fazenda");
            }
        }
        private global::System.String _nome_fazenda;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_itr
        {
            get
            {
                return _nume_itr;
            }
            set
            {
                ReportPropertyChanging("nume_itr");
                _nume_itr = StructuralObject.SetValidValue(value, true, "nume_itr");
                ReportPropertyChanged("nume_itr");
            }
        }
        private global::System.String _nume_itr;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_caepf
        {
            get
            {
                return _nume_caepf;
            }
            set
            {
                ReportPropertyChanging("nume_caepf");
                _nume_caepf = StructuralObject.SetValidValue(value, true, "nume_caepf");
                ReportPropertyChanged("nume_caepf");
            }
        }
        private global::System.String _nume_caepf;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_ie
        {
            get
            {
                return _nume_ie;
            }
            set
            {
                ReportPropertyChanging("nume_ie");
                _nume_ie = StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
            }
        }
        private global::System.String _nume_ie;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_fazenda
        {
            get
            {
                return _ende_fazenda;
            }
            set
            {
                ReportPropertyChanging("ende_fazenda");
                _ende_fazenda = StructuralObject.SetValidValue(value, true, "ende_fazenda");
                ReportPropertyChanged("ende_fazenda");
            }
        }
        private global::System.String _ende_fazenda;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_nume
        {
            get
            {
                return _ende_nume;
            }
            set
            {
                ReportPropertyChanging("ende_nume");
                _ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
            }
        }
        private global::System.String _ende_nume;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_complemento
        {
            get
            {
                return _ende_complemento;
            }
            set
            {
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
            }
        }
        private global::System.String _ende_complemento;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_bairro
        {
            get
            {
                return _ende_bairro;
            }
            set
            {
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
            }
        }
        private global::System.String _ende_bairro;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_municipio;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_cep
        {
            get
            {
                return _ende_cep;
            }
            set
            {
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
            }
        }
        private global::System.String _ende_cep;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_exploracao
        {
            get
            {
                return _tipo_exploracao;
            }
            set
            {
                ReportPropertyChanging("tipo_exploracao");
                _tipo_exploracao = StructuralObject.SetValidValue(value, true, "tipo_exploracao");
                ReportPropertyChanged("tipo_exploracao");
            }
        }
        private global::System.String _tipo_exploracao;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_safra")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class farms_safra : EntityObject
    {
        #region Fábrica de método

        /// <summary>
        /// Criar um novo objeto farms_safra.
        /// </summary>
        /// <param name="codi_safra">Valor inicial da propriedade codi_safra.</param>
        public static farms_safra Createfarms_safra(global::System.Int16 codi_safra)
        {
            farms_safra farms_safra = new farms_safra();
            farms_safra.codi_safra = codi_safra;
            return farms_safra;
        }

        #endregion

        #region Propriedades primitivas

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                if (_codi_safra != value)
                {
                    ReportPropertyChanging("codi_safra");
                    _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                    ReportPropertyChanged("codi_safra");
                }
            }
        }
        private global::System.Int16 _codi_safra;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_safra
        {
            get
            {
                return _nome_safra;
            }
            set
            {
                ReportPropertyChanging("nome_safra");
                _nome_safra = StructuralObject.SetValidValue(value, true, "nome_safra");
                ReportPropertyChanged("nome_safra");
            }
        }
        private global::System.String _nome_safra;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_especie
        {
            get
            {
                return _codi_especie;
            }
            set
            {
                ReportPropertyChanging("codi_especie");
                _codi_especie = StructuralObject.SetValidValue(value, "codi_especie");
                ReportPropertyChanged("codi_especie");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_especie;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_registro_mapa
        {
            get
            {
                return _nome_registro_mapa;
            }
            set
            {
                ReportPropertyChanging("nome_registro_mapa");
                _nome_registro_mapa = StructuralObject.SetValidValue(value, true, "nome_registro_mapa");
                ReportPropertyChanged("nome_registro_mapa");
            }
        }
        private global::System.String _nome_registro_mapa;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> area_total_plantada
        {
            get
            {
                return _area_total_plantada;
            }
            set
            {
                ReportPropertyChanging("area_total_plantada");
                _area_total_plantada = StructuralObject.SetValidValue(value, "area_total_plantada");
                ReportPropertyChanged("area_total_plantada");
            }
        }
        private global::System.Nullable<global::System.Decimal> _area_total_plantada;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> saco_total_colhido
        {
            get
            {
                return _saco_total_colhido;
            }
            set
            {
                ReportPropertyChanging("saco_total_colhido");
                _saco_total_colhido = StructuralObject.SetValidValue(value, "saco_total_colhido");
                ReportPropertyChanged("saco_total_colhido");
            }
        }
        private global::System.Nullable<global::System.Int32> _saco_total_colhido;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> saco_total_semente_produzida
        {
            get
            {
                return _saco_total_semente_produzida;
            }
            set
            {
                ReportPropertyChanging("saco_total_semente_produzida");
                _saco_total_semente_produzida = StructuralObject.SetValidValue(value, "saco_total_semente_produzida");
                ReportPropertyChanged("saco_total_semente_produzida");
            }
        }
        private global::System.Nullable<global::System.Decimal> _saco_total_semente_produzida;

        #endregion

    }

    #endregion

}
