/*
 * Defines an Entity Framework entity bound to the CashModelo type
 * cash_conta_pagar_agrupamento_pagamento. It is keyed by codi_conta_pagar_agrupamento_pagamento
 * and carries a DateTime data_pagamento, an SByte nume_modalidade, a Decimal valo_pagamento, an
 * Int16 codi_banco_caixa, two Int32 cheque ids, a nullable codi_conta_pagar_agrupamento and a link
 * to one cash_conta_pagar_agrupamento. Values enter through the static factory or the setters.
 * Each scalar setter wraps its store between ReportPropertyChanging and ReportPropertyChanged so
 * the change tracker sees before and after states, though the key setter does this only when the
 * value differs. The related entity is never held in a field: both navigation members resolve it
 * through the RelationshipManager, so the context and serializers share one state.
 */
namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// DataContract with IsReference=true makes the serializer write each entity once and refer
    /// back to it afterwards, so a cycle between this payment and its cash_conta_pagar_agrupamento
    /// does not recurse endlessly. EdmEntityType binds the class to the model type by namespace and
    /// name, so both strings must match the conceptual model.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_pagar_agrupamento_pagamento")]
    public class cash_conta_pagar_agrupamento_pagamento : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_pagar_agrupamento_pagamento object.
        /// </summary>
        /// <param name="codi_conta_pagar_agrupamento_pagamento">Initial value of the codi_conta_pagar_agrupamento_pagamento property.</param>
        /// <param name="data_pagamento">Initial value of the data_pagamento property.</param>
        /// <param name="nume_modalidade">Initial value of the nume_modalidade property.</param>
        /// <param name="valo_pagamento">Initial value of the valo_pagamento property.</param>
        /// <param name="codi_banco_caixa">Initial value of the codi_banco_caixa property.</param>
        /// <param name="codi_cheque">Initial value of the codi_cheque property.</param>
        /// <param name="codi_cheque_recebido">Initial value of the codi_cheque_recebido property.</param>
        public static cash_conta_pagar_agrupamento_pagamento Createcash_conta_pagar_agrupamento_pagamento(global::System.Int32 codi_conta_pagar_agrupamento_pagamento, global::System.DateTime data_pagamento, global::System.SByte nume_modalidade, global::System.Decimal valo_pagamento, global::System.Int16 codi_banco_caixa, global::System.Int32 codi_cheque, global::System.Int32 codi_cheque_recebido)
        {
            // Only the non-nullable scalars are set here; codi_conta_pagar_agrupamento stays null
            // and the navigation link stays empty. The values go through the property setters
            // rather than the backing fields, so SetValidValue and the change notifications apply
            // just as they would for later assignments.
            cash_conta_pagar_agrupamento_pagamento cash_conta_pagar_agrupamento_pagamento = new cash_conta_pagar_agrupamento_pagamento();
            cash_conta_pagar_agrupamento_pagamento.codi_conta_pagar_agrupamento_pagamento = codi_conta_pagar_agrupamento_pagamento;
            cash_conta_pagar_agrupamento_pagamento.data_pagamento = data_pagamento;
            cash_conta_pagar_agrupamento_pagamento.nume_modalidade = nume_modalidade;
            cash_conta_pagar_agrupamento_pagamento.valo_pagamento = valo_pagamento;
            cash_conta_pagar_agrupamento_pagamento.codi_banco_caixa = codi_banco_caixa;
            cash_conta_pagar_agrupamento_pagamento.codi_cheque = codi_cheque;
            cash_conta_pagar_agrupamento_pagamento.codi_cheque_recebido = codi_cheque_recebido;
            return cash_conta_pagar_agrupamento_pagamento;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// EntityKeyProperty=true makes this the identity the object context uses to track the
        /// entity. Two instances with the same value cannot both be attached.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_pagar_agrupamento_pagamento
        {
            get
            {
                return _codi_conta_pagar_agrupamento_pagamento;
            }
            set
            {
                // Assigning the key its current value raises no notifications, so a tracked entity
                // never reports a key modification when nothing actually changed. Any real change
                // still goes through the full changing/changed sequence.
                if (_codi_conta_pagar_agrupamento_pagamento != value)
                {
                    ReportPropertyChanging("codi_conta_pagar_agrupamento_pagamento");
                    _codi_conta_pagar_agrupamento_pagamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_agrupamento_pagamento");
                    ReportPropertyChanged("codi_conta_pagar_agrupamento_pagamento");
                }
            }
        }
        private global::System.Int32 _codi_conta_pagar_agrupamento_pagamento;
        
        /// <summary>
        /// Non-key setters have no equality check. Every assignment, even of the same value, raises
        /// both notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_pagar_agrupamento
        {
            get
            {
                return _codi_conta_pagar_agrupamento;
            }
            set
            {
                ReportPropertyChanging("codi_conta_pagar_agrupamento");
                _codi_conta_pagar_agrupamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_agrupamento");
                ReportPropertyChanged("codi_conta_pagar_agrupamento");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_pagar_agrupamento;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_pagamento
        {
            get
            {
                return _data_pagamento;
            }
            set
            {
                ReportPropertyChanging("data_pagamento");
                _data_pagamento = StructuralObject.SetValidValue(value, "data_pagamento");
                ReportPropertyChanged("data_pagamento");
            }
        }
        private global::System.DateTime _data_pagamento;
        
        /// <summary>
        /// SByte holds -128 to 127, so any nume_modalidade value must fit that range. For example,
        /// 127 is accepted, but 128 cannot be passed without an explicit cast, which would wrap it
        /// to -128.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.SByte nume_modalidade
        {
            get
            {
                return _nume_modalidade;
            }
            set
            {
                ReportPropertyChanging("nume_modalidade");
                _nume_modalidade = StructuralObject.SetValidValue(value, "nume_modalidade");
                ReportPropertyChanged("nume_modalidade");
            }
        }
        private global::System.SByte _nume_modalidade;
        
        /// <summary>
        /// Decimal keeps base-10 amounts exact: 0.10m + 0.20m is exactly 0.30m. Double would not
        /// give that result.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_pagamento
        {
            get
            {
                return _valo_pagamento;
            }
            set
            {
                ReportPropertyChanging("valo_pagamento");
                _valo_pagamento = StructuralObject.SetValidValue(value, "valo_pagamento");
                ReportPropertyChanged("valo_pagamento");
            }
        }
        private global::System.Decimal _valo_pagamento;
        
        /// <summary>
        /// Int16 limits codi_banco_caixa to -32768 to 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
            }
        }
        private global::System.Int16 _codi_banco_caixa;
        
        /// <summary>
        /// This value is non-nullable, unlike codi_cheque_proprio in cash_conta_pagar_pagamento. A
        /// row always carries a value, and an instance made with new rather than the factory holds
        /// 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_cheque
        {
            get
            {
                return _codi_cheque;
            }
            set
            {
                ReportPropertyChanging("codi_cheque");
                _codi_cheque = StructuralObject.SetValidValue(value, "codi_cheque");
                ReportPropertyChanged("codi_cheque");
            }
        }
        private global::System.Int32 _codi_cheque;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_cheque_recebido
        {
            get
            {
                return _codi_cheque_recebido;
            }
            set
            {
                ReportPropertyChanging("codi_cheque_recebido");
                _codi_cheque_recebido = StructuralObject.SetValidValue(value, "codi_cheque_recebido");
                ReportPropertyChanged("codi_cheque_recebido");
            }
        }
        private global::System.Int32 _codi_cheque_recebido;
        #endregion
    
        #region Navigation Properties
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the navigation out of XML and SOAP output, while
        /// DataMember keeps it in data-contract output, where IsReference handles cycles. The
        /// attribute names the relationship and the target role within CashModelo.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento")]
        public cash_conta_pagar_agrupamento cash_conta_pagar_agrupamento
        {
            // The getter returns the Value of the EntityReference for this relationship. It is
            // null when no related entity is attached or loaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides the EntityReference from designers. Through this member a caller
        /// can call Load or inspect IsLoaded before reading cash_conta_pagar_agrupamento.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar_agrupamento> cash_conta_pagar_agrupamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento");
            }
            set
            {
                // A null assignment is ignored, leaving the existing reference in place. A
                // non-null one is handed to InitializeRelatedReference, which is how a
                // deserialized reference gets attached to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento", value);
                }
            }
        }

        #endregion

    }
}
