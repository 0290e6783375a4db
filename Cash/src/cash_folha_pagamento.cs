/*
 * Represents one row of the CashModelo entity type cash_folha_pagamento as an Entity Framework
 * EntityObject that an object context can track, serialize and link to other entities. Each scalar
 * property keeps its value in a private field. Each setter wraps the assignment in
 * ReportPropertyChanging and ReportPropertyChanged, so the change tracker and any
 * PropertyChanging/PropertyChanged listeners see it. The navigation properties hold no state of
 * their own and read or write through the RelationshipManager inherited from EntityObject,
 * selected by relationship name and target role. Createcash_folha_pagamento fills the key and the
 * four non-nullable columns. Every nullable property starts as null and every relationship starts
 * empty.
 */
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
    
    
    /// <summary>
    /// EdmEntityTypeAttribute binds this class to the entity type of the same name in the
    /// CashModelo namespace, and Entity Framework matches CLR types to model types through this
    /// attribute. DataContract with IsReference=true makes the DataContractSerializer write each
    /// instance once and refer back to it afterwards. That matters because the navigation
    /// properties below are also data members and can lead back to this object.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_folha_pagamento")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_folha_pagamento : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new cash_folha_pagamento object.
        /// </summary>
        /// <param name="codi_folha_pagamento">Initial value of the codi_folha_pagamento property.</param>
        /// <param name="codi_departamento_setor">Initial value of the codi_departamento_setor property.</param>
        /// <param name="codi_conta_operacional">Initial value of the codi_conta_operacional property.</param>
        /// <param name="nume_conta_despesa">Initial value of the nume_conta_despesa property.</param>
        /// <param name="codi_conta_receber">Initial value of the codi_conta_receber property.</param>
        public static cash_folha_pagamento Createcash_folha_pagamento(global::System.Int32 codi_folha_pagamento, global::System.Int16 codi_departamento_setor, global::System.Int16 codi_conta_operacional, global::System.Int32 nume_conta_despesa, global::System.Int32 codi_conta_receber)
        {
            // The instance is built with the parameterless constructor and filled through the
            // public setters, so every value passes through the change notifications. The new
            // object is not attached to any context until the caller adds it. For example,
            // Createcash_folha_pagamento(10, 2, 3, 4001, 55) yields key 10, sector 2, operational
            // account 3, expense account 4001 and receivable 55, with every nullable column null.
            cash_folha_pagamento cash_folha_pagamento = new cash_folha_pagamento();
            cash_folha_pagamento.codi_folha_pagamento = codi_folha_pagamento;
            cash_folha_pagamento.codi_departamento_setor = codi_departamento_setor;
            cash_folha_pagamento.codi_conta_operacional = codi_conta_operacional;
            cash_folha_pagamento.nume_conta_despesa = nume_conta_despesa;
            cash_folha_pagamento.codi_conta_receber = codi_conta_receber;
            return cash_folha_pagamento;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// The entity key. EntityKeyProperty=true tells Entity Framework to build the object's
        /// EntityKey from this value, so it identifies the row inside a context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_folha_pagamento
        {
            get
            {
                return _codi_folha_pagamento;
            }
            set
            {
                // Only this setter compares before notifying. Entity Framework rejects a reported
                // change to a key property of an entity that is already tracked, so assigning the
                // key value it already holds is a no-op here and not an error.
                if (_codi_folha_pagamento != value)
                {
                    ReportPropertyChanging("codi_folha_pagamento");
                    // For a non-nullable Int32, SetValidValue returns the value unchanged, so no
                    // range check happens on this path.
                    _codi_folha_pagamento = StructuralObject.SetValidValue(value, "codi_folha_pagamento");
                    ReportPropertyChanged("codi_folha_pagamento");
                }
            }
        }
        /// <summary>
        /// These backing fields also serve nume_conta_despesa and codi_conta_receber, whose
        /// properties appear much further down. Until the factory or a setter assigns them, all
        /// three hold 0.
        /// </summary>
        private global::System.Int32 _codi_folha_pagamento;
        private global::System.Int32 _nume_conta_despesa;
        private global::System.Int32 _codi_conta_receber;

        /// <summary>
        /// Nullable column: null is a valid value and stays null through SetValidValue.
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
                // Unlike the key setter, this one has no equality check, so assigning the value
                // the property already holds still raises both notifications to the change
                // tracker.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
    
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
                ReportPropertyChanging("hist_lancamento");
                // The true argument declares the string nullable, so null passes. With false,
                // SetValidValue would throw a ConstraintException on null. No length check is made
                // here, so an over-long history text only fails when the store rejects it.
                _hist_lancamento = StructuralObject.SetValidValue(value, true, "hist_lancamento");
                ReportPropertyChanged("hist_lancamento");
            }
        }
        private global::System.String _hist_lancamento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_lancamento
        {
            get
            {
                return _data_lancamento;
            }
            set
            {
                ReportPropertyChanging("data_lancamento");
                // Nullable DateTime passes straight through; no range or ordering check against
                // data_documento is made in this class.
                _data_lancamento = StructuralObject.SetValidValue(value, "data_lancamento");
                ReportPropertyChanged("data_lancamento");
            }
        }
        private Nullable<global::System.DateTime> _data_lancamento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_evento
        {
            get
            {
                return _codi_evento;
            }
            set
            {
                ReportPropertyChanging("codi_evento");
                // This scalar is set independently of the cash_evento_folha_pagamento navigation
                // property below, and this setter does not touch that relationship.
                _codi_evento = StructuralObject.SetValidValue(value, "codi_evento");
                ReportPropertyChanged("codi_evento");
            }
        }
        private Nullable<global::System.Int16> _codi_evento;
    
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
                ReportPropertyChanging("nume_documento");
                // Same nullable-string rule as hist_lancamento: null is accepted and the length is
                // not checked here.
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
            }
        }
        private global::System.String _nume_documento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_lancamento
        {
            get
            {
                return _valo_lancamento;
            }
            set
            {
                ReportPropertyChanging("valo_lancamento");
                // No scale, sign or range check is applied to the decimal in this setter, so
                // negative amounts and any precision reach the store as given.
                _valo_lancamento = StructuralObject.SetValidValue(value, "valo_lancamento");
                ReportPropertyChanged("valo_lancamento");
            }
        }
        private Nullable<global::System.Decimal> _valo_lancamento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_funcionario
        {
            get
            {
                return _codi_funcionario;
            }
            set
            {
                ReportPropertyChanging("codi_funcionario");
                // This setter only stores the number; it does not read or update the
                // geral_funcionario navigation property.
                _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
            }
        }
        private Nullable<global::System.Int16> _codi_funcionario;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_pagar_origem
        {
            get
            {
                return _codi_conta_pagar_origem;
            }
            set
            {
                ReportPropertyChanging("codi_conta_pagar_origem");
                // This value and the cash_conta_pagar_origem navigation property are separate
                // members, and neither setter in this class copies into the other.
                _codi_conta_pagar_origem = StructuralObject.SetValidValue(value, "codi_conta_pagar_origem");
                ReportPropertyChanged("codi_conta_pagar_origem");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_pagar_origem;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_folha_pagamento_periodo
        {
            get
            {
                return _codi_folha_pagamento_periodo;
            }
            set
            {
                ReportPropertyChanging("codi_folha_pagamento_periodo");
                // Stored as given; the cash_folha_pagamento_periodo navigation property is not
                // consulted or changed here.
                _codi_folha_pagamento_periodo = StructuralObject.SetValidValue(value, "codi_folha_pagamento_periodo");
                ReportPropertyChanged("codi_folha_pagamento_periodo");
            }
        }
        private Nullable<global::System.Int32> _codi_folha_pagamento_periodo;
    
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
                ReportPropertyChanging("tipo_provento_desconto");
                // Any string, including null, is accepted; this class does not restrict it to a
                // fixed set of codes.
                _tipo_provento_desconto = StructuralObject.SetValidValue(value, true, "tipo_provento_desconto");
                ReportPropertyChanged("tipo_provento_desconto");
            }
        }
        private global::System.String _tipo_provento_desconto;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_pagar_destino
        {
            get
            {
                return _codi_conta_pagar_destino;
            }
            set
            {
                ReportPropertyChanging("codi_conta_pagar_destino");
                // Counterpart of codi_conta_pagar_origem for the destination side; it is kept
                // apart from the cash_conta_pagar_destino navigation property in the same way.
                _codi_conta_pagar_destino = StructuralObject.SetValidValue(value, "codi_conta_pagar_destino");
                ReportPropertyChanged("codi_conta_pagar_destino");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_pagar_destino;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_documento
        {
            get
            {
                return _data_documento;
            }
            set
            {
                ReportPropertyChanging("data_documento");
                // Independent of data_lancamento: either date may be null and no order between
                // them is enforced.
                _data_documento = StructuralObject.SetValidValue(value, "data_documento");
                ReportPropertyChanged("data_documento");
            }
        }
        private Nullable<global::System.DateTime> _data_documento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_corrente_origem
        {
            get
            {
                return _codi_conta_corrente_origem;
            }
            set
            {
                ReportPropertyChanging("codi_conta_corrente_origem");
                // This scalar and the cash_conta_corrente navigation property are separate
                // members; this setter does not update the relationship.
                _codi_conta_corrente_origem = StructuralObject.SetValidValue(value, "codi_conta_corrente_origem");
                ReportPropertyChanged("codi_conta_corrente_origem");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_corrente_origem;
    
        /// <summary>
        /// Non-nullable Int16, so the value must fit between -32768 and 32767 and defaults to 0
        /// when the factory is not used.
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
                ReportPropertyChanging("codi_departamento_setor");
                // For a non-nullable value type, SetValidValue passes the value through unchanged,
                // so even 0 is accepted.
                _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                ReportPropertyChanged("codi_departamento_setor");
            }
        }
        private global::System.Int16 _codi_departamento_setor;
    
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
                // Also required by the factory; like the other non-key setters, assigning the same
                // value again still notifies the tracker.
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private global::System.Int16 _codi_conta_operacional;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_caixa_diario_origem
        {
            get
            {
                return _codi_caixa_diario_origem;
            }
            set
            {
                ReportPropertyChanging("codi_caixa_diario_origem");
                // No navigation property in this class corresponds to this column, so only the raw
                // number is available here.
                _codi_caixa_diario_origem = StructuralObject.SetValidValue(value, "codi_caixa_diario_origem");
                ReportPropertyChanged("codi_caixa_diario_origem");
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario_origem;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_transferencia_origem
        {
            get
            {
                return _codi_transferencia_origem;
            }
            set
            {
                ReportPropertyChanging("codi_transferencia_origem");
                // This scalar and the cash_conta_corrente_transferencia navigation property are
                // separate members; this setter leaves that relationship as it is.
                _codi_transferencia_origem = StructuralObject.SetValidValue(value, "codi_transferencia_origem");
                ReportPropertyChanged("codi_transferencia_origem");
            }
        }
        private Nullable<global::System.Int32> _codi_transferencia_origem;
    
        /// <summary>
        /// Non-nullable Int32 whose backing field is declared next to the key field. It is filled
        /// by the factory or defaults to 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_conta_despesa
        {
            get
            {
                return _nume_conta_despesa;
            }
            set
            {
                ReportPropertyChanging("nume_conta_despesa");
                _nume_conta_despesa = StructuralObject.SetValidValue(value, "nume_conta_despesa");
                ReportPropertyChanged("nume_conta_despesa");
            }
        }

        /// <summary>
        /// Non-nullable Int32 required by the factory; like nume_conta_despesa, it uses a field
        /// declared near the key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                ReportPropertyChanged("codi_conta_receber");
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this related entity out of XML and SOAP serialization,
        /// while DataMember keeps it in DataContract serialization, where IsReference handles
        /// cycles.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_folha_pagamentogeral_funcionario", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get
            {
                // GetRelatedReference finds the reference by relationship name plus target role,
                // and Value is the related entity or null when the reference holds none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_folha_pagamentogeral_funcionario", "geral_funcionario").Value;
            }
            // Assigning Value relates this entity to the given employee through the relationship
            // manager, replacing any previous one. Assigning null removes the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_folha_pagamentogeral_funcionario", "geral_funcionario").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, so callers can call Load or read the EntityKey
        /// without touching Value. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_funcionario> geral_funcionarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_folha_pagamentogeral_funcionario", "geral_funcionario");
            }
            set
            {
                // A null assignment is ignored and does not clear anything. A non-null reference,
                // such as one rebuilt by deserialization, is attached to this entity's
                // relationship manager under the same relationship and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("CashModelo.cash_folha_pagamentogeral_funcionario", "geral_funcionario", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_evento_folha_pagamentocash_folha_pagamento", "cash_evento_folha_pagamento")]
        public cash_evento_folha_pagamento cash_evento_folha_pagamento
        {
            get
            {
                // Same pattern as geral_funcionario, through the
                // cash_evento_folha_pagamentocash_folha_pagamento relationship with target role
                // cash_evento_folha_pagamento.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_pagamento", "cash_evento_folha_pagamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_pagamento", "cash_evento_folha_pagamento").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_evento_folha_pagamento> cash_evento_folha_pagamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_pagamento", "cash_evento_folha_pagamento");
            }
            set
            {
                // As with the other reference setters, only a non-null reference is installed, so
                // this cannot be used to detach the event.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_pagamento", "cash_evento_folha_pagamento", value);
                }
            }
        }
    
        /// <summary>
        /// Origin payable account, reached through the relationship
        /// cash_folha_pagamentocash_conta_pagar. The target role name cash_conta_pagar is the same
        /// one the destination property uses.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_folha_pagamentocash_conta_pagar", "cash_conta_pagar")]
        public cash_conta_pagar cash_conta_pagar_origem
        {
            get
            {
                // Returns null when no origin account is held in this reference; this value is not
                // derived from codi_conta_pagar_origem in this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_folha_pagamentocash_conta_pagar", "cash_conta_pagar").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_folha_pagamentocash_conta_pagar", "cash_conta_pagar").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar> cash_conta_pagar_origemReference
        {
            get
            {
                // Returns the origin-side EntityReference; it is a different reference object from
                // the one cash_conta_pagar_destinoReference returns, because the relationship
                // names differ.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_folha_pagamentocash_conta_pagar", "cash_conta_pagar");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar>("CashModelo.cash_folha_pagamentocash_conta_pagar", "cash_conta_pagar", value);
                }
            }
        }
    
        /// <summary>
        /// Payroll period relation through cash_folha_pagamento_periodocash_folha_pagamento;
        /// reading and writing follow the same rules as the other single-valued references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento_periodo")]
        public cash_folha_pagamento_periodo cash_folha_pagamento_periodo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_folha_pagamento_periodo>("CashModelo.cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento_periodo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_folha_pagamento_periodo>("CashModelo.cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento_periodo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_folha_pagamento_periodo> cash_folha_pagamento_periodoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_folha_pagamento_periodo>("CashModelo.cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento_periodo");
            }
            set
            {
                // Null is ignored here; a non-null reference is initialized under the period
                // relationship and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_folha_pagamento_periodo>("CashModelo.cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento_periodo", value);
                }
            }
        }
    
        /// <summary>
        /// Destination payable account. It has the same target type and role name as
        /// cash_conta_pagar_origem, so only the relationship name
        /// cash_conta_pagarcash_folha_pagamento separates the two. Editing one property's
        /// relationship string to match the other would make origin and destination read and write
        /// the same relationship.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_folha_pagamento", "cash_conta_pagar")]
        public cash_conta_pagar cash_conta_pagar_destino
        {
            get
            {
                // Setting this replaces only the destination relationship; the origin relationship
                // and both scalar account numbers remain as they were.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento", "cash_conta_pagar").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento", "cash_conta_pagar").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar> cash_conta_pagar_destinoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento", "cash_conta_pagar");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento", "cash_conta_pagar", value);
                }
            }
        }
    
        /// <summary>
        /// Current-account relation through cash_conta_correntecash_folha_pagamento, with target
        /// role cash_conta_corrente.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_folha_pagamento", "cash_conta_corrente")]
        public cash_conta_corrente cash_conta_corrente
        {
            get
            {
                // Value is null when no current account is held in this reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_folha_pagamento", "cash_conta_corrente").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_folha_pagamento", "cash_conta_corrente").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_corrente> cash_conta_correnteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_folha_pagamento", "cash_conta_corrente");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_folha_pagamento", "cash_conta_corrente", value);
                }
            }
        }
    
        /// <summary>
        /// Transfer relation through cash_conta_corrente_transferenciacash_folha_pagamento; like
        /// the others, it is serialized only by the DataContract serializer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_folha_pagamento", "cash_conta_corrente_transferencia")]
        public cash_conta_corrente_transferencia cash_conta_corrente_transferencia
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_folha_pagamento", "cash_conta_corrente_transferencia").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_folha_pagamento", "cash_conta_corrente_transferencia").Value = value;
            }
        }
        /// <summary>
        /// Hidden from designers like the other reference properties; use it to load or inspect the
        /// transfer relation without going through Value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_corrente_transferencia> cash_conta_corrente_transferenciaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_folha_pagamento", "cash_conta_corrente_transferencia");
            }
            set
            {
                // Only a non-null reference is installed; assigning null leaves the existing
                // transfer relation in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_folha_pagamento", "cash_conta_corrente_transferencia", value);
                }
            }
        }

        #endregion

    }
}
