namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Titanium;

    #region Decimo Terceiro
    /// <summary>
    /// There are no comments for CashModelo.cash_folha_decimo_terceiro in the schema.
    /// </summary>
    /// <KeyProperties>
    /// codi_decimo_terceiro
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_folha_decimo_terceiro")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_folha_decimo_terceiro : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new cash_folha_decimo_terceiro object.
        /// </summary>
        /// <param name="codi_decimo_terceiro">Initial value of the codi_decimo_terceiro property.</param>
        /// <param name="codi_departamento_setor">Initial value of the codi_departamento_setor property.</param>
        /// <param name="codi_conta_operacional">Initial value of the codi_conta_operacional property.</param>
        public static cash_folha_decimo_terceiro Createcash_folha_decimo_terceiro(global::System.Int32 codi_decimo_terceiro, global::System.Int16 codi_departamento_setor, global::System.Int16 codi_conta_operacional)
        {
            cash_folha_decimo_terceiro cash_folha_decimo_terceiro = new cash_folha_decimo_terceiro();
            cash_folha_decimo_terceiro.codi_decimo_terceiro = codi_decimo_terceiro;
            cash_folha_decimo_terceiro.codi_departamento_setor = codi_departamento_setor;
            cash_folha_decimo_terceiro.codi_conta_operacional = codi_conta_operacional;
            return cash_folha_decimo_terceiro;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property codi_decimo_terceiro in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_decimo_terceiro
        {
            get
            {
                return _codi_decimo_terceiro;
            }
            set
            {
                if (_codi_decimo_terceiro != value)
                {
                    Oncodi_decimo_terceiroChanging(value);
                    ReportPropertyChanging("codi_decimo_terceiro");
                    _codi_decimo_terceiro = StructuralObject.SetValidValue(value, "codi_decimo_terceiro");
                    ReportPropertyChanged("codi_decimo_terceiro");
                    Oncodi_decimo_terceiroChanged();
                }
            }
        }
        private global::System.Int32 _codi_decimo_terceiro;
        partial void Oncodi_decimo_terceiroChanging(global::System.Int32 value);
        partial void Oncodi_decimo_terceiroChanged();
    
        /// <summary>
        /// There are no comments for Property codi_empresa in the schema.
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
        /// There are no comments for Property parc_decimo_terceiro in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String parc_decimo_terceiro
        {
            get
            {
                return _parc_decimo_terceiro;
            }
            set
            {
                Onparc_decimo_terceiroChanging(value);
                ReportPropertyChanging("parc_decimo_terceiro");
                _parc_decimo_terceiro = StructuralObject.SetValidValue(value, true, "parc_decimo_terceiro");
                ReportPropertyChanged("parc_decimo_terceiro");
                Onparc_decimo_terceiroChanged();
            }
        }
        private global::System.String _parc_decimo_terceiro;
        partial void Onparc_decimo_terceiroChanging(global::System.String value);
        partial void Onparc_decimo_terceiroChanged();
    
        /// <summary>
        /// There are no comments for Property hist_lancamento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hist_lancamento
        {
            get
            {
                return _hist_lancamento;
            }
            set
            {
                Onhist_lancamentoChanging(value);
                ReportPropertyChanging("hist_lancamento");
                _hist_lancamento = StructuralObject.SetValidValue(value, true, "hist_lancamento");
                ReportPropertyChanged("hist_lancamento");
                Onhist_lancamentoChanged();
            }
        }
        private global::System.String _hist_lancamento;
        partial void Onhist_lancamentoChanging(global::System.String value);
        partial void Onhist_lancamentoChanged();
    
        /// <summary>
        /// There are no comments for Property data_documento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_documento
        {
            get
            {
                return _data_documento;
            }
            set
            {
                Ondata_documentoChanging(value);
                ReportPropertyChanging("data_documento");
                _data_documento = StructuralObject.SetValidValue(value, "data_documento");
                ReportPropertyChanged("data_documento");
                Ondata_documentoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_documento;
        partial void Ondata_documentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_documentoChanged();
    
        /// <summary>
        /// There are no comments for Property data_lancamento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_lancamento
        {
            get
            {
                return _data_lancamento;
            }
            set
            {
                Ondata_lancamentoChanging(value);
                ReportPropertyChanging("data_lancamento");
                _data_lancamento = StructuralObject.SetValidValue(value, "data_lancamento");
                ReportPropertyChanged("data_lancamento");
                Ondata_lancamentoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_lancamento;
        partial void Ondata_lancamentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_lancamentoChanged();
    
        /// <summary>
        /// There are no comments for Property codi_evento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_evento
        {
            get
            {
                return _codi_evento;
            }
            set
            {
                Oncodi_eventoChanging(value);
                ReportPropertyChanging("codi_evento");
                _codi_evento = StructuralObject.SetValidValue(value, "codi_evento");
                ReportPropertyChanged("codi_evento");
                Oncodi_eventoChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_evento;
        partial void Oncodi_eventoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_eventoChanged();
    
        /// <summary>
        /// There are no comments for Property nume_documento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_documento
        {
            get
            {
                return _nume_documento;
            }
            set
            {
                Onnume_documentoChanging(value);
                ReportPropertyChanging("nume_documento");
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
                Onnume_documentoChanged();
            }
        }
        private global::System.String _nume_documento;
        partial void Onnume_documentoChanging(global::System.String value);
        partial void Onnume_documentoChanged();
    
        /// <summary>
        /// There are no comments for Property valo_lancamento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_lancamento
        {
            get
            {
                return _valo_lancamento;
            }
            set
            {
                Onvalo_lancamentoChanging(value);
                ReportPropertyChanging("valo_lancamento");
                _valo_lancamento = StructuralObject.SetValidValue(value, "valo_lancamento");
                ReportPropertyChanged("valo_lancamento");
                Onvalo_lancamentoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_lancamento;
        partial void Onvalo_lancamentoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onvalo_lancamentoChanged();
    
        /// <summary>
        /// There are no comments for Property codi_funcionario in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_funcionario
        {
            get
            {
                return _codi_funcionario;
            }
            set
            {
                Oncodi_funcionarioChanging(value);
                ReportPropertyChanging("codi_funcionario");
                _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
                Oncodi_funcionarioChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_funcionario;
        partial void Oncodi_funcionarioChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_funcionarioChanged();
    
        /// <summary>
        /// There are no comments for Property tipo_provento_desconto in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_provento_desconto
        {
            get
            {
                return _tipo_provento_desconto;
            }
            set
            {
                Ontipo_provento_descontoChanging(value);
                ReportPropertyChanging("tipo_provento_desconto");
                _tipo_provento_desconto = StructuralObject.SetValidValue(value, true, "tipo_provento_desconto");
                ReportPropertyChanged("tipo_provento_desconto");
                Ontipo_provento_descontoChanged();
            }
        }
        private global::System.String _tipo_provento_desconto;
        partial void Ontipo_provento_descontoChanging(global::System.String value);
        partial void Ontipo_provento_descontoChanged();
    
        /// <summary>
        /// There are no comments for Property codi_departamento_setor in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_departamento_setor
        {
            get
            {
                return _codi_departamento_setor;
            }
            set
            {
                Oncodi_departamento_setorChanging(value);
                ReportPropertyChanging("codi_departamento_setor");
                _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                ReportPropertyChanged("codi_departamento_setor");
                Oncodi_departamento_setorChanged();
            }
        }
        private global::System.Int16 _codi_departamento_setor;
        partial void Oncodi_departamento_setorChanging(global::System.Int16 value);
        partial void Oncodi_departamento_setorChanged();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                Oncodi_conta_operacionalChanging(value);
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
                Oncodi_conta_operacionalChanged();
            }
        }
        private global::System.Int16 _codi_conta_operacional;
        partial void Oncodi_conta_operacionalChanging(global::System.Int16 value);
        partial void Oncodi_conta_operacionalChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for geral_funcionariocash_folha_decimo_terceiro in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "geral_funcionariocash_folha_decimo_terceiro", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_decimo_terceiro", "geral_funcionario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_decimo_terceiro", "geral_funcionario").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for geral_funcionario in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_funcionario> geral_funcionarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_decimo_terceiro", "geral_funcionario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_decimo_terceiro", "geral_funcionario", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for cash_evento_folha_pagamentocash_folha_decimo_terceiro in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_evento_folha_pagamentocash_folha_decimo_terceiro", "cash_evento_folha_pagamento")]
        public cash_evento_folha_pagamento cash_evento_folha_pagamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_decimo_terceiro", "cash_evento_folha_pagamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_decimo_terceiro", "cash_evento_folha_pagamento").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for cash_evento_folha_pagamento in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_evento_folha_pagamento> cash_evento_folha_pagamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_decimo_terceiro", "cash_evento_folha_pagamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_decimo_terceiro", "cash_evento_folha_pagamento", value);
                }
            }
        }

        #endregion
    }
    #endregion

    
}
