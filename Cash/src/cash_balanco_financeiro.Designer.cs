using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cash
{
    #region Entidades

    /// <summary>
    /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro'
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_balanco_financeiro")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_balanco_financeiro : EntityObject
    {
        #region Fábrica

        /// <summary>
        /// Create a new cash_balanco_financeiro object.
        /// </summary>
        /// <param name="codi_balanco_financeiro">Initial value of the codi_balanco_financeiro property.</param>
        /// <param name="tota_grupo">Initial value of the tota_grupo property.</param>
        public static cash_balanco_financeiro Createcash_balanco_financeiro(global::System.Int32 codi_balanco_financeiro, global::System.Boolean tota_grupo)
        {
            cash_balanco_financeiro cash_balanco_financeiro = new cash_balanco_financeiro();
            cash_balanco_financeiro.codi_balanco_financeiro = codi_balanco_financeiro;
            cash_balanco_financeiro.tota_grupo = tota_grupo;
            return cash_balanco_financeiro;
        }

        #endregion
        #region Propriedades Simples

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.codi_balanco_financeiro'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_balanco_financeiro
        {
            get
            {
                return _codi_balanco_financeiro;
            }
            set
            {
                if (_codi_balanco_financeiro != value)
                {
                    Oncodi_balanco_financeiroChanging(value);
                    ReportPropertyChanging("codi_balanco_financeiro");
                    _codi_balanco_financeiro = StructuralObject.SetValidValue(value, "codi_balanco_financeiro");
                    ReportPropertyChanged("codi_balanco_financeiro");
                    Oncodi_balanco_financeiroChanged();
                }
            }
        }
        private global::System.Int32 _codi_balanco_financeiro;
        partial void Oncodi_balanco_financeiroChanging(global::System.Int32 value);
        partial void Oncodi_balanco_financeiroChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.codi_balanco_financeiro_controle'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_balanco_financeiro_controle
        {
            get
            {
                return _codi_balanco_financeiro_controle;
            }
            set
            {
                Oncodi_balanco_financeiro_controleChanging(value);
                ReportPropertyChanging("codi_balanco_financeiro_controle");
                _codi_balanco_financeiro_controle = StructuralObject.SetValidValue(value, "codi_balanco_financeiro_controle");
                ReportPropertyChanged("codi_balanco_financeiro_controle");
                Oncodi_balanco_financeiro_controleChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_balanco_financeiro_controle;
        partial void Oncodi_balanco_financeiro_controleChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_balanco_financeiro_controleChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.nome_conta_patrimonial'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_conta_patrimonial
        {
            get
            {
                return _nome_conta_patrimonial;
            }
            set
            {
                Onnome_conta_patrimonialChanging(value);
                ReportPropertyChanging("nome_conta_patrimonial");
                _nome_conta_patrimonial = StructuralObject.SetValidValue(value, true, "nome_conta_patrimonial");
                ReportPropertyChanged("nome_conta_patrimonial");
                Onnome_conta_patrimonialChanged();
            }
        }
        private global::System.String _nome_conta_patrimonial;
        partial void Onnome_conta_patrimonialChanging(global::System.String value);
        partial void Onnome_conta_patrimonialChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.tipo_ativo_passivo'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_ativo_passivo
        {
            get
            {
                return _tipo_ativo_passivo;
            }
            set
            {
                Ontipo_ativo_passivoChanging(value);
                ReportPropertyChanging("tipo_ativo_passivo");
                _tipo_ativo_passivo = StructuralObject.SetValidValue(value, true, "tipo_ativo_passivo");
                ReportPropertyChanged("tipo_ativo_passivo");
                Ontipo_ativo_passivoChanged();
            }
        }
        private global::System.String _tipo_ativo_passivo;
        partial void Ontipo_ativo_passivoChanging(global::System.String value);
        partial void Ontipo_ativo_passivoChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.grup_conta'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String grup_conta
        {
            get
            {
                return _grup_conta;
            }
            set
            {
                Ongrup_contaChanging(value);
                ReportPropertyChanging("grup_conta");
                _grup_conta = StructuralObject.SetValidValue(value, true, "grup_conta");
                ReportPropertyChanged("grup_conta");
                Ongrup_contaChanged();
            }
        }
        private global::System.String _grup_conta;
        partial void Ongrup_contaChanging(global::System.String value);
        partial void Ongrup_contaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.subg_conta'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String subg_conta
        {
            get
            {
                return _subg_conta;
            }
            set
            {
                Onsubg_contaChanging(value);
                ReportPropertyChanging("subg_conta");
                _subg_conta = StructuralObject.SetValidValue(value, true, "subg_conta");
                ReportPropertyChanged("subg_conta");
                Onsubg_contaChanged();
            }
        }
        private global::System.String _subg_conta;
        partial void Onsubg_contaChanging(global::System.String value);
        partial void Onsubg_contaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.item_conta'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String item_conta
        {
            get
            {
                return _item_conta;
            }
            set
            {
                Onitem_contaChanging(value);
                ReportPropertyChanging("item_conta");
                _item_conta = StructuralObject.SetValidValue(value, true, "item_conta");
                ReportPropertyChanged("item_conta");
                Onitem_contaChanged();
            }
        }
        private global::System.String _item_conta;
        partial void Onitem_contaChanging(global::System.String value);
        partial void Onitem_contaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.tota_grupo'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean tota_grupo
        {
            get
            {
                return _tota_grupo;
            }
            set
            {
                Ontota_grupoChanging(value);
                ReportPropertyChanging("tota_grupo");
                _tota_grupo = StructuralObject.SetValidValue(value, "tota_grupo");
                ReportPropertyChanged("tota_grupo");
                Ontota_grupoChanged();
            }
        }
        private global::System.Boolean _tota_grupo;
        partial void Ontota_grupoChanging(global::System.Boolean value);
        partial void Ontota_grupoChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.sald_inicial_conta'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> sald_inicial_conta
        {
            get
            {
                return _sald_inicial_conta;
            }
            set
            {
                Onsald_inicial_contaChanging(value);
                ReportPropertyChanging("sald_inicial_conta");
                _sald_inicial_conta = StructuralObject.SetValidValue(value, "sald_inicial_conta");
                ReportPropertyChanged("sald_inicial_conta");
                Onsald_inicial_contaChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _sald_inicial_conta;
        partial void Onsald_inicial_contaChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onsald_inicial_contaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.sald_final_conta'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> sald_final_conta
        {
            get
            {
                return _sald_final_conta;
            }
            set
            {
                Onsald_final_contaChanging(value);
                ReportPropertyChanging("sald_final_conta");
                _sald_final_conta = StructuralObject.SetValidValue(value, "sald_final_conta");
                ReportPropertyChanged("sald_final_conta");
                Onsald_final_contaChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _sald_final_conta;
        partial void Onsald_final_contaChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onsald_final_contaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.sald_inicial_grupo'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> sald_inicial_grupo
        {
            get
            {
                return _sald_inicial_grupo;
            }
            set
            {
                Onsald_inicial_grupoChanging(value);
                ReportPropertyChanging("sald_inicial_grupo");
                _sald_inicial_grupo = StructuralObject.SetValidValue(value, "sald_inicial_grupo");
                ReportPropertyChanged("sald_inicial_grupo");
                Onsald_inicial_grupoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _sald_inicial_grupo;
        partial void Onsald_inicial_grupoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onsald_inicial_grupoChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro.sald_final_grupo'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> sald_final_grupo
        {
            get
            {
                return _sald_final_grupo;
            }
            set
            {
                Onsald_final_grupoChanging(value);
                ReportPropertyChanging("sald_final_grupo");
                _sald_final_grupo = StructuralObject.SetValidValue(value, "sald_final_grupo");
                ReportPropertyChanged("sald_final_grupo");
                Onsald_final_grupoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _sald_final_grupo;
        partial void Onsald_final_grupoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onsald_final_grupoChanged();

        #endregion
        #region Propriedades de Navegação

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro'
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro_controle")]
        public Cash.cash_balanco_financeiro_controle cash_balanco_financeiro_controle
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_balanco_financeiro_controle>("CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro_controle").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_balanco_financeiro_controle>("CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro_controle").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro'
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Cash.cash_balanco_financeiro_controle> cash_balanco_financeiro_controleReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_balanco_financeiro_controle>("CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro_controle");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Cash.cash_balanco_financeiro_controle>("CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro_controle", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controle'
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_balanco_financeiro_controle")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_balanco_financeiro_controle : EntityObject
    {
        #region Fábrica

        /// <summary>
        /// Create a new cash_balanco_financeiro_controle object.
        /// </summary>
        /// <param name="codi_balanco_financeiro_controle">Initial value of the codi_balanco_financeiro_controle property.</param>
        public static cash_balanco_financeiro_controle Createcash_balanco_financeiro_controle(global::System.Int32 codi_balanco_financeiro_controle)
        {
            cash_balanco_financeiro_controle cash_balanco_financeiro_controle = new cash_balanco_financeiro_controle();
            cash_balanco_financeiro_controle.codi_balanco_financeiro_controle = codi_balanco_financeiro_controle;
            return cash_balanco_financeiro_controle;
        }

        #endregion
        #region Propriedades Simples

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controle.codi_balanco_financeiro_controle'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_balanco_financeiro_controle
        {
            get
            {
                return _codi_balanco_financeiro_controle;
            }
            set
            {
                if (_codi_balanco_financeiro_controle != value)
                {
                    Oncodi_balanco_financeiro_controleChanging(value);
                    ReportPropertyChanging("codi_balanco_financeiro_controle");
                    _codi_balanco_financeiro_controle = StructuralObject.SetValidValue(value, "codi_balanco_financeiro_controle");
                    ReportPropertyChanged("codi_balanco_financeiro_controle");
                    Oncodi_balanco_financeiro_controleChanged();
                }
            }
        }
        private global::System.Int32 _codi_balanco_financeiro_controle;
        partial void Oncodi_balanco_financeiro_controleChanging(global::System.Int32 value);
        partial void Oncodi_balanco_financeiro_controleChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controle.codi_empresa'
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
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controle.data_hora_abertura'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_hora_abertura
        {
            get
            {
                return _data_hora_abertura;
            }
            set
            {
                Ondata_hora_aberturaChanging(value);
                ReportPropertyChanging("data_hora_abertura");
                _data_hora_abertura = StructuralObject.SetValidValue(value, "data_hora_abertura");
                ReportPropertyChanged("data_hora_abertura");
                Ondata_hora_aberturaChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_hora_abertura;
        partial void Ondata_hora_aberturaChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_hora_aberturaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controle.data_hora_fechamento'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_hora_fechamento
        {
            get
            {
                return _data_hora_fechamento;
            }
            set
            {
                Ondata_hora_fechamentoChanging(value);
                ReportPropertyChanging("data_hora_fechamento");
                _data_hora_fechamento = StructuralObject.SetValidValue(value, "data_hora_fechamento");
                ReportPropertyChanged("data_hora_fechamento");
                Ondata_hora_fechamentoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_hora_fechamento;
        partial void Ondata_hora_fechamentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_hora_fechamentoChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controle.usua_abertura'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_abertura
        {
            get
            {
                return _usua_abertura;
            }
            set
            {
                Onusua_aberturaChanging(value);
                ReportPropertyChanging("usua_abertura");
                _usua_abertura = StructuralObject.SetValidValue(value, true, "usua_abertura");
                ReportPropertyChanged("usua_abertura");
                Onusua_aberturaChanged();
            }
        }
        private global::System.String _usua_abertura;
        partial void Onusua_aberturaChanging(global::System.String value);
        partial void Onusua_aberturaChanged();

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controle.usua_fechamento'
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_fechamento
        {
            get
            {
                return _usua_fechamento;
            }
            set
            {
                Onusua_fechamentoChanging(value);
                ReportPropertyChanging("usua_fechamento");
                _usua_fechamento = StructuralObject.SetValidValue(value, true, "usua_fechamento");
                ReportPropertyChanged("usua_fechamento");
                Onusua_fechamentoChanged();
            }
        }
        private global::System.String _usua_fechamento;
        partial void Onusua_fechamentoChanging(global::System.String value);
        partial void Onusua_fechamentoChanged();

        #endregion
        #region Propriedades de Navegação

        /// <summary>
        /// No Metadoc available for the element 'CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro'
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro")]
        public EntityCollection<Cash.cash_balanco_financeiro> cash_balanco_financeiro
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Cash.cash_balanco_financeiro>("CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Cash.cash_balanco_financeiro>("CashModelo.cash_balanco_financeiro_controlecash_balanco_financeiro", "cash_balanco_financeiro", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
