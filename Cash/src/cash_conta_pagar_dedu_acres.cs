/*
 * Defines an Entity Framework entity bound to the CashModelo type cash_conta_pagar_dedu_acres.
 * Apart from its Int32 key, every scalar is nullable, so the factory needs only the key. Each
 * scalar setter passes its value through StructuralObject.SetValidValue between
 * ReportPropertyChanging and ReportPropertyChanged, which lets the object context record the
 * change. The entity links to one cash_conta_pagar through the RelationshipManager rather than a
 * stored field, and the scalar codi_conta_pagar sits beside that link as a separate member.
 */
namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// These attributes bind the class to the model type cash_conta_pagar_dedu_acres and make it
    /// data-contract serializable with reference preservation.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_pagar_dedu_acres")]
    public class cash_conta_pagar_dedu_acres : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_pagar_dedu_acres object.
        /// </summary>
        /// <param name="codi_conta_pagar_dedu_acres">Initial value of the codi_conta_pagar_dedu_acres property.</param>
        public static cash_conta_pagar_dedu_acres Createcash_conta_pagar_dedu_acres(global::System.Int32 codi_conta_pagar_dedu_acres)
        {
            // The factory sets only the key. For example, Createcash_conta_pagar_dedu_acres(7)
            // returns an entity whose key is 7 and whose other scalars are all null, with no
            // cash_conta_pagar linked.
            cash_conta_pagar_dedu_acres cash_conta_pagar_dedu_acres = new cash_conta_pagar_dedu_acres();
            cash_conta_pagar_dedu_acres.codi_conta_pagar_dedu_acres = codi_conta_pagar_dedu_acres;
            return cash_conta_pagar_dedu_acres;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_pagar_dedu_acres
        {
            get
            {
                return _codi_conta_pagar_dedu_acres;
            }
            set
            {
                // The key setter skips notification when the value is unchanged, so reassigning
                // the current key on a tracked entity does not count as a key modification.
                if (_codi_conta_pagar_dedu_acres != value)
                {
                    ReportPropertyChanging("codi_conta_pagar_dedu_acres");
                    _codi_conta_pagar_dedu_acres = StructuralObject.SetValidValue(value, "codi_conta_pagar_dedu_acres");
                    ReportPropertyChanged("codi_conta_pagar_dedu_acres");
                }
            }
        }
        private global::System.Int32 _codi_conta_pagar_dedu_acres;
        
        /// <summary>
        /// This nullable foreign-side id is a separate member from the cash_conta_pagar navigation
        /// property. Assigning one here does not, in the shown code, set the other.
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
        /// The true argument to SetValidValue is the nullability flag, so a null string is
        /// accepted. The same flag is passed for desc_dedu_acres and usua_responsavel, matching
        /// IsNullable=true on their attributes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_dedu_acres
        {
            get
            {
                return _tipo_dedu_acres;
            }
            set
            {
                ReportPropertyChanging("tipo_dedu_acres");
                _tipo_dedu_acres = StructuralObject.SetValidValue(value, true, "tipo_dedu_acres");
                ReportPropertyChanged("tipo_dedu_acres");
            }
        }
        private global::System.String _tipo_dedu_acres;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_dedu_acres
        {
            get
            {
                return _data_dedu_acres;
            }
            set
            {
                ReportPropertyChanging("data_dedu_acres");
                _data_dedu_acres = StructuralObject.SetValidValue(value, "data_dedu_acres");
                ReportPropertyChanged("data_dedu_acres");
            }
        }
        private Nullable<global::System.DateTime> _data_dedu_acres;
        
        /// <summary>
        /// Null here is distinct from zero. A caller summing valo_dedu_acres must decide how to
        /// treat null; for example, GetValueOrDefault() turns null into 0m.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_dedu_acres
        {
            get
            {
                return _valo_dedu_acres;
            }
            set
            {
                ReportPropertyChanging("valo_dedu_acres");
                _valo_dedu_acres = StructuralObject.SetValidValue(value, "valo_dedu_acres");
                ReportPropertyChanged("valo_dedu_acres");
            }
        }
        private Nullable<global::System.Decimal> _valo_dedu_acres;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_dedu_acres
        {
            get
            {
                return _desc_dedu_acres;
            }
            set
            {
                ReportPropertyChanging("desc_dedu_acres");
                _desc_dedu_acres = StructuralObject.SetValidValue(value, true, "desc_dedu_acres");
                ReportPropertyChanged("desc_dedu_acres");
            }
        }
        private global::System.String _desc_dedu_acres;
        
        /// <summary>
        /// This class declares no navigation property for codi_conta_pagar_rateio, so only the raw
        /// id is available from it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_pagar_rateio
        {
            get
            {
                return _codi_conta_pagar_rateio;
            }
            set
            {
                ReportPropertyChanging("codi_conta_pagar_rateio");
                _codi_conta_pagar_rateio = StructuralObject.SetValidValue(value, "codi_conta_pagar_rateio");
                ReportPropertyChanged("codi_conta_pagar_rateio");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_pagar_rateio;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_responsavel
        {
            get
            {
                return _usua_responsavel;
            }
            // As with every non-key setter, this one reports a change even when the new string
            // equals the old one.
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
        /// This is the many-to-one side of the relationship
        /// cash_conta_pagarcash_conta_pagar_dedu_acres. The getter reads, and the setter writes,
        /// the Value of the shared EntityReference for the role cash_conta_pagar.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar")]
        public cash_conta_pagar cash_conta_pagar
        {
            get
            {
                // The relationship is looked up by the qualified string
                // CashModelo.cash_conta_pagarcash_conta_pagar_dedu_acres. That string must equal
                // the attribute's namespace plus name, or the lookup fails at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides the EntityReference from designers, which is useful for calling
        /// Load on demand before reading cash_conta_pagar.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar> cash_conta_pagarReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar");
            }
            set
            {
                // A null assignment leaves the current reference untouched. A non-null one is
                // attached through InitializeRelatedReference, as happens after deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar", value);
                }
            }
        }

        #endregion

    }
}
