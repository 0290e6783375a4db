/*
 * Defines an Entity Framework entity bound to the CashModelo type cash_conta_pagar_pagamento.
 * Apart from its Int32 key, every scalar is nullable, so the factory needs only the key. It
 * carries ids (codi_conta_pagar, codi_agrupamento, codi_banco_caixa, codi_cheque_proprio,
 * codi_caixa_diario), a date, a Decimal value and three strings. Each scalar setter validates
 * through SetValidValue between ReportPropertyChanging and ReportPropertyChanged so the context
 * can track edits. It also exposes five relationships through the RelationshipManager: single
 * references to cash_cheque_proprio and cash_conta_pagar, and collections of cash_conta_corrente,
 * cash_caixa_diario and cash_conta_cliente.
 */
namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// IsReference=true matters more here than in the single-link entities, because this entity has
    /// five navigation members and cycles back to it through any of them are likely in a serialized
    /// graph.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_pagar_pagamento")]
    public class cash_conta_pagar_pagamento : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_pagar_pagamento object.
        /// </summary>
        /// <param name="codi_conta_pagar_pagamento">Initial value of the codi_conta_pagar_pagamento property.</param>
        public static cash_conta_pagar_pagamento Createcash_conta_pagar_pagamento(global::System.Int32 codi_conta_pagar_pagamento)
        {
            // The factory sets only the key. Createcash_conta_pagar_pagamento(3) yields key 3,
            // with every other scalar null and every collection empty.
            cash_conta_pagar_pagamento cash_conta_pagar_pagamento = new cash_conta_pagar_pagamento();
            cash_conta_pagar_pagamento.codi_conta_pagar_pagamento = codi_conta_pagar_pagamento;
            return cash_conta_pagar_pagamento;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_pagar_pagamento
        {
            get
            {
                return _codi_conta_pagar_pagamento;
            }
            set
            {
                // Only the key setter compares before reporting, so assigning the current key to a
                // tracked entity raises nothing.
                if (_codi_conta_pagar_pagamento != value)
                {
                    ReportPropertyChanging("codi_conta_pagar_pagamento");
                    _codi_conta_pagar_pagamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_pagamento");
                    ReportPropertyChanged("codi_conta_pagar_pagamento");
                }
            }
        }
        private global::System.Int32 _codi_conta_pagar_pagamento;
        
        /// <summary>
        /// This raw id sits alongside the cash_conta_pagar navigation property. The shown setters
        /// do not copy one into the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_pagar
        {
            get
            {
                return _codi_conta_pagar;
            }
            set
            {
                ReportPropertyChanging("codi_conta_pagar");
                _codi_conta_pagar = StructuralObject.SetValidValue(value, "codi_conta_pagar");
                ReportPropertyChanged("codi_conta_pagar");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_pagar;
        
        /// <summary>
        /// This class declares no navigation property for codi_agrupamento.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_agrupamento
        {
            get
            {
                return _codi_agrupamento;
            }
            set
            {
                ReportPropertyChanging("codi_agrupamento");
                _codi_agrupamento = StructuralObject.SetValidValue(value, "codi_agrupamento");
                ReportPropertyChanged("codi_agrupamento");
            }
        }
        private Nullable<global::System.Int32> _codi_agrupamento;
        
        /// <summary>
        /// Here the date is nullable, unlike the non-nullable data_pagamento of
        /// cash_conta_pagar_agrupamento_pagamento. Code that reads it must handle HasValue being
        /// false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_pagamento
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
        private Nullable<global::System.DateTime> _data_pagamento;
        
        /// <summary>
        /// Passing true to SetValidValue accepts null, consistent with IsNullable=true. The same
        /// holds for obse_pagamento and usua_responsavel.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_pagamento
        {
            get
            {
                return _tipo_pagamento;
            }
            set
            {
                ReportPropertyChanging("tipo_pagamento");
                _tipo_pagamento = StructuralObject.SetValidValue(value, true, "tipo_pagamento");
                ReportPropertyChanged("tipo_pagamento");
            }
        }
        private global::System.String _tipo_pagamento;
        
        /// <summary>
        /// A null valo_pagamento is not zero. GetValueOrDefault() gives 0m for null, while Value
        /// throws InvalidOperationException.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_pagamento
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
        private Nullable<global::System.Decimal> _valo_pagamento;
        
        /// <summary>
        /// This is a nullable Int16, so when present the value lies between -32768 and 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_banco_caixa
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
        private Nullable<global::System.Int16> _codi_banco_caixa;
        
        /// <summary>
        /// This id pairs with the cash_cheque_proprio navigation property below. The two are
        /// separate members and are not synchronized by the shown code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_cheque_proprio
        {
            get
            {
                return _codi_cheque_proprio;
            }
            set
            {
                ReportPropertyChanging("codi_cheque_proprio");
                _codi_cheque_proprio = StructuralObject.SetValidValue(value, "codi_cheque_proprio");
                ReportPropertyChanged("codi_cheque_proprio");
            }
        }
        private Nullable<global::System.Int32> _codi_cheque_proprio;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_pagamento
        {
            get
            {
                return _obse_pagamento;
            }
            set
            {
                ReportPropertyChanging("obse_pagamento");
                _obse_pagamento = StructuralObject.SetValidValue(value, true, "obse_pagamento");
                ReportPropertyChanged("obse_pagamento");
            }
        }
        private global::System.String _obse_pagamento;
        
        /// <summary>
        /// This scalar holds a single id, while cash_caixa_diario below is a collection reached
        /// through a different relationship. The two are independent members.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_caixa_diario
        {
            get
            {
                return _codi_caixa_diario;
            }
            set
            {
                ReportPropertyChanging("codi_caixa_diario");
                _codi_caixa_diario = StructuralObject.SetValidValue(value, "codi_caixa_diario");
                ReportPropertyChanged("codi_caixa_diario");
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_responsavel
        {
            get
            {
                return _usua_responsavel;
            }
            // Every non-key setter reports a change on each assignment, even when the value is the
            // same.
            set
            {
                ReportPropertyChanging("usua_responsavel");
                _usua_responsavel = StructuralObject.SetValidValue(value, true, "usua_responsavel");
                ReportPropertyChanged("usua_responsavel");
            }
        }
        private global::System.String _usua_responsavel;
        #endregion
    
        #region Navigation Properties
        
        /// <summary>
        /// This is a single-valued link to cash_cheque_proprio through the relationship
        /// cash_cheque_propriocash_conta_pagar_pagamento. The getter returns null when nothing is
        /// related or loaded.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriocash_conta_pagar_pagamento", "cash_cheque_proprio")]
        public cash_cheque_proprio cash_cheque_proprio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_pagar_pagamento", "cash_cheque_proprio").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_pagar_pagamento", "cash_cheque_proprio").Value = value;
            }
        }
        /// <summary>
        /// The EntityReference gives access to Load and IsLoaded for the cheque link.
        /// Browsable(false) hides it from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_cheque_proprio> cash_cheque_proprioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_pagar_pagamento", "cash_cheque_proprio");
            }
            set
            {
                // A null assignment is ignored. A non-null reference, such as one from
                // deserialization, is attached with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_pagar_pagamento", "cash_cheque_proprio", value);
                }
            }
        }
        /// <summary>
        /// This is a single-valued link to cash_conta_pagar. The qualified string in the getter and
        /// setter must match the attribute's namespace and relationship name.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar")]
        public cash_conta_pagar cash_conta_pagar
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar> cash_conta_pagarReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar");
            }
            set
            {
                // The null check leaves the existing reference in place when null is assigned, so
                // this setter cannot be used to clear the link.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar", value);
                }
            }
        }
        /// <summary>
        /// On this side the relationship is to-many. The getter returns the EntityCollection that
        /// the RelationshipManager keeps for the cash_conta_corrente role, so adding to or removing
        /// from it changes the relationship itself.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_corrente")]
        public EntityCollection<cash_conta_corrente> cash_conta_corrente
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_corrente");
            }
            set
            {
                // A null collection is ignored. A non-null one, typically a deserialized
                // collection, is attached through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_corrente", value);
                }
            }
        }
        /// <summary>
        /// This relationship's name puts this type first
        /// (cash_conta_pagar_pagamentocash_caixa_diario), unlike the other names in the class.
        /// Lookups must use that exact string.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_pagamentocash_caixa_diario", "cash_caixa_diario")]
        public EntityCollection<cash_caixa_diario> cash_caixa_diario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_caixa_diario>("CashModelo.cash_conta_pagar_pagamentocash_caixa_diario", "cash_caixa_diario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_caixa_diario>("CashModelo.cash_conta_pagar_pagamentocash_caixa_diario", "cash_caixa_diario", value);
                }
            }
        }
        /// <summary>
        /// This collection of cash_conta_cliente works like the other two collections: the getter
        /// returns the managed collection, and the setter attaches only a non-null one.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_clientecash_conta_pagar_pagamento", "cash_conta_cliente")]
        public EntityCollection<cash_conta_cliente> cash_conta_cliente
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_cliente>("CashModelo.cash_conta_clientecash_conta_pagar_pagamento", "cash_conta_cliente");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_cliente>("CashModelo.cash_conta_clientecash_conta_pagar_pagamento", "cash_conta_cliente", value);
                }
            }
        }

        #endregion

    }
}
