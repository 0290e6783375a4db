using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Cash
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_vale_haver")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_vale_haver : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_vale_haver object.
        /// </summary>
        /// <param name="codi_vale_haver">Initial value of codi_vale_haver.</param>
        /// <param name="valo_vale_haver">Initial value of valo_vale_haver.</param>
        /// <param name="codi_venda_origem">Initial value of codi_venda_origem.</param>
        /// <param name="codi_conta_corrente_origem">Initial value of codi_conta_corrente_origem.</param>
        /// <param name="codi_cheque_recebido_origem">Initial value of codi_cheque_recebido_origem.</param>
        /// <param name="codi_caixa_diario_origem">Initial value of codi_caixa_diario_origem.</param>
        /// <param name="codi_venda_parcela_baixa">Initial value of codi_venda_parcela_baixa.</param>
        /// <param name="codi_conta_corrente_baixa">Initial value of codi_conta_corrente_baixa.</param>
        /// <param name="codi_conta_receber_recebimento_baixa">Initial value of codi_conta_receber_recebimento_baixa.</param>
        /// <param name="codi_caixa_diario_baixa">Initial value of codi_caixa_diario_baixa.</param>
        /// <param name="stat_cancelado">Initial value of stat_cancelado.</param>
        /// <param name="tipo_origem_vale_haver">Initial value of tipo_origem_vale_haver.</param>
        /// <param name="codi_relacionamento">Initial value of codi_relacionamento.</param>
        /// <param name="tipo_baixa_vale_haver">Initial value of tipo_baixa_vale_haver.</param>
        /// <param name="codi_conta_receber_origem">Initial value of codi_conta_receber_origem.</param>
        /// <param name="codi_agrupamento_recebimento_origem">Initial value of codi_agrupamento_recebimento_origem.</param>
        /// <param name="codi_agrupamento_recebimento_baixa">Initial value of codi_agrupamento_recebimento_baixa.</param>
        public static cash_vale_haver Createcash_vale_haver(global::System.Int32 codi_vale_haver, global::System.Decimal valo_vale_haver, global::System.Int32 codi_venda_origem, global::System.Int32 codi_conta_corrente_origem, global::System.Int32 codi_cheque_recebido_origem, global::System.Int32 codi_caixa_diario_origem, global::System.Int32 codi_venda_parcela_baixa, global::System.Int32 codi_conta_corrente_baixa, global::System.Int32 codi_conta_receber_recebimento_baixa, global::System.Int32 codi_caixa_diario_baixa, global::System.Boolean stat_cancelado, global::System.SByte tipo_origem_vale_haver, global::System.Int16 codi_relacionamento, global::System.SByte tipo_baixa_vale_haver, global::System.Int32 codi_conta_receber_origem, global::System.Int32 codi_agrupamento_recebimento_origem, global::System.Int32 codi_agrupamento_recebimento_baixa)
        {
            cash_vale_haver cash_vale_haver = new cash_vale_haver();
            cash_vale_haver.codi_vale_haver = codi_vale_haver;
            cash_vale_haver.valo_vale_haver = valo_vale_haver;
            cash_vale_haver.codi_venda_origem = codi_venda_origem;
            cash_vale_haver.codi_conta_corrente_origem = codi_conta_corrente_origem;
            cash_vale_haver.codi_cheque_recebido_origem = codi_cheque_recebido_origem;
            cash_vale_haver.codi_caixa_diario_origem = codi_caixa_diario_origem;
            cash_vale_haver.codi_venda_parcela_baixa = codi_venda_parcela_baixa;
            cash_vale_haver.codi_conta_corrente_baixa = codi_conta_corrente_baixa;
            cash_vale_haver.codi_conta_receber_recebimento_baixa = codi_conta_receber_recebimento_baixa;
            cash_vale_haver.codi_caixa_diario_baixa = codi_caixa_diario_baixa;
            cash_vale_haver.stat_cancelado = stat_cancelado;
            cash_vale_haver.tipo_origem_vale_haver = tipo_origem_vale_haver;
            cash_vale_haver.codi_relacionamento = codi_relacionamento;
            cash_vale_haver.tipo_baixa_vale_haver = tipo_baixa_vale_haver;
            cash_vale_haver.codi_conta_receber_origem = codi_conta_receber_origem;
            cash_vale_haver.codi_agrupamento_recebimento_origem = codi_agrupamento_recebimento_origem;
            cash_vale_haver.codi_agrupamento_recebimento_baixa = codi_agrupamento_recebimento_baixa;
            return cash_vale_haver;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_vale_haver
        {
            get
            {
                return _codi_vale_haver;
            }
            set
            {
                if (_codi_vale_haver != value)
                {
                    Oncodi_vale_haverChanging(value);
                    ReportPropertyChanging("codi_vale_haver");
                    _codi_vale_haver = StructuralObject.SetValidValue(value, "codi_vale_haver");
                    ReportPropertyChanged("codi_vale_haver");
                    Oncodi_vale_haverChanged();
                }
            }
        }
        private global::System.Int32 _codi_vale_haver;
        partial void Oncodi_vale_haverChanging(global::System.Int32 value);
        partial void Oncodi_vale_haverChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_vale_haver
        {
            get
            {
                return _valo_vale_haver;
            }
            set
            {
                Onvalo_vale_haverChanging(value);
                ReportPropertyChanging("valo_vale_haver");
                _valo_vale_haver = StructuralObject.SetValidValue(value, "valo_vale_haver");
                ReportPropertyChanged("valo_vale_haver");
                Onvalo_vale_haverChanged();
            }
        }
        private global::System.Decimal _valo_vale_haver;
        partial void Onvalo_vale_haverChanging(global::System.Decimal value);
        partial void Onvalo_vale_haverChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_emissao
        {
            get
            {
                return _data_emissao;
            }
            set
            {
                Ondata_emissaoChanging(value);
                ReportPropertyChanging("data_emissao");
                _data_emissao = StructuralObject.SetValidValue(value, "data_emissao");
                ReportPropertyChanged("data_emissao");
                Ondata_emissaoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_emissao;
        partial void Ondata_emissaoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_emissaoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_emissao
        {
            get
            {
                return _usua_emissao;
            }
            set
            {
                Onusua_emissaoChanging(value);
                ReportPropertyChanging("usua_emissao");
                _usua_emissao = StructuralObject.SetValidValue(value, true, "usua_emissao");
                ReportPropertyChanged("usua_emissao");
                Onusua_emissaoChanged();
            }
        }
        private global::System.String _usua_emissao;
        partial void Onusua_emissaoChanging(global::System.String value);
        partial void Onusua_emissaoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_venda_origem
        {
            get
            {
                return _codi_venda_origem;
            }
            set
            {
                Oncodi_venda_origemChanging(value);
                ReportPropertyChanging("codi_venda_origem");
                _codi_venda_origem = StructuralObject.SetValidValue(value, "codi_venda_origem");
                ReportPropertyChanged("codi_venda_origem");
                Oncodi_venda_origemChanged();
            }
        }
        private global::System.Int32 _codi_venda_origem;
        partial void Oncodi_venda_origemChanging(global::System.Int32 value);
        partial void Oncodi_venda_origemChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_origem
        {
            get
            {
                return _codi_conta_corrente_origem;
            }
            set
            {
                Oncodi_conta_corrente_origemChanging(value);
                ReportPropertyChanging("codi_conta_corrente_origem");
                _codi_conta_corrente_origem = StructuralObject.SetValidValue(value, "codi_conta_corrente_origem");
                ReportPropertyChanged("codi_conta_corrente_origem");
                Oncodi_conta_corrente_origemChanged();
            }
        }
        private global::System.Int32 _codi_conta_corrente_origem;
        partial void Oncodi_conta_corrente_origemChanging(global::System.Int32 value);
        partial void Oncodi_conta_corrente_origemChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_cheque_recebido_origem
        {
            get
            {
                return _codi_cheque_recebido_origem;
            }
            set
            {
                Oncodi_cheque_recebido_origemChanging(value);
                ReportPropertyChanging("codi_cheque_recebido_origem");
                _codi_cheque_recebido_origem = StructuralObject.SetValidValue(value, "codi_cheque_recebido_origem");
                ReportPropertyChanged("codi_cheque_recebido_origem");
                Oncodi_cheque_recebido_origemChanged();
            }
        }
        private global::System.Int32 _codi_cheque_recebido_origem;
        partial void Oncodi_cheque_recebido_origemChanging(global::System.Int32 value);
        partial void Oncodi_cheque_recebido_origemChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_caixa_diario_origem
        {
            get
            {
                return _codi_caixa_diario_origem;
            }
            set
            {
                Oncodi_caixa_diario_origemChanging(value);
                ReportPropertyChanging("codi_caixa_diario_origem");
                _codi_caixa_diario_origem = StructuralObject.SetValidValue(value, "codi_caixa_diario_origem");
                ReportPropertyChanged("codi_caixa_diario_origem");
                Oncodi_caixa_diario_origemChanged();
            }
        }
        private global::System.Int32 _codi_caixa_diario_origem;
        partial void Oncodi_caixa_diario_origemChanging(global::System.Int32 value);
        partial void Oncodi_caixa_diario_origemChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_baixa
        {
            get
            {
                return _data_baixa;
            }
            set
            {
                Ondata_baixaChanging(value);
                ReportPropertyChanging("data_baixa");
                _data_baixa = StructuralObject.SetValidValue(value, "data_baixa");
                ReportPropertyChanged("data_baixa");
                Ondata_baixaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_baixa;
        partial void Ondata_baixaChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_baixaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_venda_parcela_baixa
        {
            get
            {
                return _codi_venda_parcela_baixa;
            }
            set
            {
                Oncodi_venda_parcela_baixaChanging(value);
                ReportPropertyChanging("codi_venda_parcela_baixa");
                _codi_venda_parcela_baixa = StructuralObject.SetValidValue(value, "codi_venda_parcela_baixa");
                ReportPropertyChanged("codi_venda_parcela_baixa");
                Oncodi_venda_parcela_baixaChanged();
            }
        }
        private global::System.Int32 _codi_venda_parcela_baixa;
        partial void Oncodi_venda_parcela_baixaChanging(global::System.Int32 value);
        partial void Oncodi_venda_parcela_baixaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_baixa
        {
            get
            {
                return _codi_conta_corrente_baixa;
            }
            set
            {
                Oncodi_conta_corrente_baixaChanging(value);
                ReportPropertyChanging("codi_conta_corrente_baixa");
                _codi_conta_corrente_baixa = StructuralObject.SetValidValue(value, "codi_conta_corrente_baixa");
                ReportPropertyChanged("codi_conta_corrente_baixa");
                Oncodi_conta_corrente_baixaChanged();
            }
        }
        private global::System.Int32 _codi_conta_corrente_baixa;
        partial void Oncodi_conta_corrente_baixaChanging(global::System.Int32 value);
        partial void Oncodi_conta_corrente_baixaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_receber_recebimento_baixa
        {
            get
            {
                return _codi_conta_receber_recebimento_baixa;
            }
            set
            {
                Oncodi_conta_receber_recebimento_baixaChanging(value);
                ReportPropertyChanging("codi_conta_receber_recebimento_baixa");
                _codi_conta_receber_recebimento_baixa = StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento_baixa");
                ReportPropertyChanged("codi_conta_receber_recebimento_baixa");
                Oncodi_conta_receber_recebimento_baixaChanged();
            }
        }
        private global::System.Int32 _codi_conta_receber_recebimento_baixa;
        partial void Oncodi_conta_receber_recebimento_baixaChanging(global::System.Int32 value);
        partial void Oncodi_conta_receber_recebimento_baixaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_caixa_diario_baixa
        {
            get
            {
                return _codi_caixa_diario_baixa;
            }
            set
            {
                Oncodi_caixa_diario_baixaChanging(value);
                ReportPropertyChanging("codi_caixa_diario_baixa");
                _codi_caixa_diario_baixa = StructuralObject.SetValidValue(value, "codi_caixa_diario_baixa");
                ReportPropertyChanged("codi_caixa_diario_baixa");
                Oncodi_caixa_diario_baixaChanged();
            }
        }
        private global::System.Int32 _codi_caixa_diario_baixa;
        partial void Oncodi_caixa_diario_baixaChanging(global::System.Int32 value);
        partial void Oncodi_caixa_diario_baixaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_baixa
        {
            get
            {
                return _usua_baixa;
            }
            set
            {
                Onusua_baixaChanging(value);
                ReportPropertyChanging("usua_baixa");
                _usua_baixa = StructuralObject.SetValidValue(value, true, "usua_baixa");
                ReportPropertyChanged("usua_baixa");
                Onusua_baixaChanged();
            }
        }
        private global::System.String _usua_baixa;
        partial void Onusua_baixaChanging(global::System.String value);
        partial void Onusua_baixaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_cancelado
        {
            get
            {
                return _stat_cancelado;
            }
            set
            {
                Onstat_canceladoChanging(value);
                ReportPropertyChanging("stat_cancelado");
                _stat_cancelado = StructuralObject.SetValidValue(value, "stat_cancelado");
                ReportPropertyChanged("stat_cancelado");
                Onstat_canceladoChanged();
            }
        }
        private global::System.Boolean _stat_cancelado;
        partial void Onstat_canceladoChanging(global::System.Boolean value);
        partial void Onstat_canceladoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_cancelado
        {
            get
            {
                return _usua_cancelado;
            }
            set
            {
                Onusua_canceladoChanging(value);
                ReportPropertyChanging("usua_cancelado");
                _usua_cancelado = StructuralObject.SetValidValue(value, true, "usua_cancelado");
                ReportPropertyChanged("usua_cancelado");
                Onusua_canceladoChanged();
            }
        }
        private global::System.String _usua_cancelado;
        partial void Onusua_canceladoChanging(global::System.String value);
        partial void Onusua_canceladoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String just_cancelamento
        {
            get
            {
                return _just_cancelamento;
            }
            set
            {
                Onjust_cancelamentoChanging(value);
                ReportPropertyChanging("just_cancelamento");
                _just_cancelamento = StructuralObject.SetValidValue(value, true, "just_cancelamento");
                ReportPropertyChanged("just_cancelamento");
                Onjust_cancelamentoChanged();
            }
        }
        private global::System.String _just_cancelamento;
        partial void Onjust_cancelamentoChanging(global::System.String value);
        partial void Onjust_cancelamentoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_equivalencia
        {
            get
            {
                return _desc_equivalencia;
            }
            set
            {
                Ondesc_equivalenciaChanging(value);
                ReportPropertyChanging("desc_equivalencia");
                _desc_equivalencia = StructuralObject.SetValidValue(value, true, "desc_equivalencia");
                ReportPropertyChanged("desc_equivalencia");
                Ondesc_equivalenciaChanged();
            }
        }
        private global::System.String _desc_equivalencia;
        partial void Ondesc_equivalenciaChanging(global::System.String value);
        partial void Ondesc_equivalenciaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_emissao
        {
            get
            {
                return _hora_emissao;
            }
            set
            {
                Onhora_emissaoChanging(value);
                ReportPropertyChanging("hora_emissao");
                _hora_emissao = StructuralObject.SetValidValue(value, "hora_emissao");
                ReportPropertyChanged("hora_emissao");
                Onhora_emissaoChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _hora_emissao;
        partial void Onhora_emissaoChanging(Nullable<global::System.TimeSpan> value);
        partial void Onhora_emissaoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_vale_haver
        {
            get
            {
                return _obse_vale_haver;
            }
            set
            {
                Onobse_vale_haverChanging(value);
                ReportPropertyChanging("obse_vale_haver");
                _obse_vale_haver = StructuralObject.SetValidValue(value, true, "obse_vale_haver");
                ReportPropertyChanged("obse_vale_haver");
                Onobse_vale_haverChanged();
            }
        }
        private global::System.String _obse_vale_haver;
        partial void Onobse_vale_haverChanging(global::System.String value);
        partial void Onobse_vale_haverChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.SByte tipo_origem_vale_haver
        {
            get
            {
                return _tipo_origem_vale_haver;
            }
            set
            {
                Ontipo_origem_vale_haverChanging(value);
                ReportPropertyChanging("tipo_origem_vale_haver");
                _tipo_origem_vale_haver = StructuralObject.SetValidValue(value, "tipo_origem_vale_haver");
                ReportPropertyChanged("tipo_origem_vale_haver");
                Ontipo_origem_vale_haverChanged();
            }
        }
        private global::System.SByte _tipo_origem_vale_haver;
        partial void Ontipo_origem_vale_haverChanging(global::System.SByte value);
        partial void Ontipo_origem_vale_haverChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                Oncodi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                Oncodi_relacionamentoChanged();
            }
        }
        private global::System.Int16 _codi_relacionamento;
        partial void Oncodi_relacionamentoChanging(global::System.Int16 value);
        partial void Oncodi_relacionamentoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.SByte tipo_baixa_vale_haver
        {
            get
            {
                return _tipo_baixa_vale_haver;
            }
            set
            {
                Ontipo_baixa_vale_haverChanging(value);
                ReportPropertyChanging("tipo_baixa_vale_haver");
                _tipo_baixa_vale_haver = StructuralObject.SetValidValue(value, "tipo_baixa_vale_haver");
                ReportPropertyChanged("tipo_baixa_vale_haver");
                Ontipo_baixa_vale_haverChanged();
            }
        }
        private global::System.SByte _tipo_baixa_vale_haver;
        partial void Ontipo_baixa_vale_haverChanging(global::System.SByte value);
        partial void Ontipo_baixa_vale_haverChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hist_baixa
        {
            get
            {
                return _hist_baixa;
            }
            set
            {
                Onhist_baixaChanging(value);
                ReportPropertyChanging("hist_baixa");
                _hist_baixa = StructuralObject.SetValidValue(value, true, "hist_baixa");
                ReportPropertyChanged("hist_baixa");
                Onhist_baixaChanged();
            }
        }
        private global::System.String _hist_baixa;
        partial void Onhist_baixaChanging(global::System.String value);
        partial void Onhist_baixaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_receber_origem
        {
            get
            {
                return _codi_conta_receber_origem;
            }
            set
            {
                Oncodi_conta_receber_origemChanging(value);
                ReportPropertyChanging("codi_conta_receber_origem");
                _codi_conta_receber_origem = StructuralObject.SetValidValue(value, "codi_conta_receber_origem");
                ReportPropertyChanged("codi_conta_receber_origem");
                Oncodi_conta_receber_origemChanged();
            }
        }
        private global::System.Int32 _codi_conta_receber_origem;
        partial void Oncodi_conta_receber_origemChanging(global::System.Int32 value);
        partial void Oncodi_conta_receber_origemChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_agrupamento_recebimento_origem
        {
            get
            {
                return _codi_agrupamento_recebimento_origem;
            }
            set
            {
                Oncodi_agrupamento_recebimento_origemChanging(value);
                ReportPropertyChanging("codi_agrupamento_recebimento_origem");
                _codi_agrupamento_recebimento_origem = StructuralObject.SetValidValue(value, "codi_agrupamento_recebimento_origem");
                ReportPropertyChanged("codi_agrupamento_recebimento_origem");
                Oncodi_agrupamento_recebimento_origemChanged();
            }
        }
        private global::System.Int32 _codi_agrupamento_recebimento_origem;
        partial void Oncodi_agrupamento_recebimento_origemChanging(global::System.Int32 value);
        partial void Oncodi_agrupamento_recebimento_origemChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_agrupamento_recebimento_baixa
        {
            get
            {
                return _codi_agrupamento_recebimento_baixa;
            }
            set
            {
                Oncodi_agrupamento_recebimento_baixaChanging(value);
                ReportPropertyChanging("codi_agrupamento_recebimento_baixa");
                _codi_agrupamento_recebimento_baixa = StructuralObject.SetValidValue(value, "codi_agrupamento_recebimento_baixa");
                ReportPropertyChanged("codi_agrupamento_recebimento_baixa");
                Oncodi_agrupamento_recebimento_baixaChanged();
            }
        }
        private global::System.Int32 _codi_agrupamento_recebimento_baixa;
        partial void Oncodi_agrupamento_recebimento_baixaChanging(global::System.Int32 value);
        partial void Oncodi_agrupamento_recebimento_baixaChanged();
        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_vale_havercash_conta_corrente", "cash_conta_corrente")]
        public EntityCollection<cash_conta_corrente> cash_conta_corrente
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<cash_conta_corrente>("CashModelo.cash_vale_havercash_conta_corrente", "cash_conta_corrente");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente>("CashModelo.cash_vale_havercash_conta_corrente", "cash_conta_corrente", value);
                }
            }
        }
        #endregion
    }

    #endregion

    
}
