/*
 * Defines an Entity Framework entity object that maps to the "cash_conta_pagar_rateio" type of the
 * CashModelo conceptual model and carries its scalar columns plus four related entities. Each
 * scalar setter brackets the field write with ReportPropertyChanging and ReportPropertyChanged, so
 * the base EntityObject can record original values and raise change notifications for an attached
 * object context. Navigation properties keep no fields of their own. They read and write through
 * the entity's RelationshipManager, addressing each association by its qualified relationship name
 * and target role. The static factory sets the two non-nullable scalars, and everything else
 * starts null or unset.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Titanium;

namespace Cash
{
    /// <summary>
    /// DataContract with IsReference set to true serializes shared or cyclic object graphs by
    /// reference, which matters because related entities can point back here. Serializable allows
    /// binary serialization, and EdmEntityTypeAttribute binds the class to the model type named in
    /// the attribute.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_pagar_rateio")]
    public class cash_conta_pagar_rateio : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new cash_conta_pagar_rateio object.
        /// </summary>
        /// <param name="codi_conta_pagar_rateio">Initial value of the codi_conta_pagar_rateio property.</param>
        /// <param name="codi_conta_radar">Initial value of the codi_conta_radar property.</param>
        public static cash_conta_pagar_rateio Createcash_conta_pagar_rateio(global::System.Int32 codi_conta_pagar_rateio, global::System.Int32 codi_conta_radar)
        {
            // The new object is detached and has no relationships. Only the key and
            // codi_conta_radar receive values, so every nullable scalar stays null until assigned.
            cash_conta_pagar_rateio cash_conta_pagar_rateio = new cash_conta_pagar_rateio();
            cash_conta_pagar_rateio.codi_conta_pagar_rateio = codi_conta_pagar_rateio;
            cash_conta_pagar_rateio.codi_conta_radar = codi_conta_radar;
            return cash_conta_pagar_rateio;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Marked as the entity key, so this value forms part of the EntityKey the context uses to
        /// identify the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 codi_conta_pagar_rateio
        {
            get
            {
                return _codi_conta_pagar_rateio;
            }
            set
            {
                // Assigning the value the field already holds is a no-op, and no change
                // notification is raised. The other setters in this class have no such check.
                if (_codi_conta_pagar_rateio != value)
                {
                    // Changing must come before the field write so the change tracker can capture
                    // the old value, and Changed must follow it. Reordering these calls would
                    // record the wrong original value.
                    ReportPropertyChanging("codi_conta_pagar_rateio");
                    _codi_conta_pagar_rateio = StructuralObject.SetValidValue(value, "codi_conta_pagar_rateio");
                    ReportPropertyChanged("codi_conta_pagar_rateio");
                }
            }
        }
        /// <summary>
        /// Holds 0 until the factory or the setter assigns a key.
        /// </summary>
        private global::System.Int32 _codi_conta_pagar_rateio;
    
        /// <summary>
        /// No equality guard here, so writing the current value again still raises both
        /// notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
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
        /// Int16 limits these codes to -32768 through 32767. This setter stores null as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private Nullable<global::System.Int16> _codi_centro_custo;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private Nullable<global::System.Int16> _codi_conta_operacional;
    
        /// <summary>
        /// The debit and credit account codes are independent fields, and nothing here relates one
        /// to the other or requires both to be set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> codi_conta_contabil_debito
        {
            get
            {
                return _codi_conta_contabil_debito;
            }
            set
            {
                ReportPropertyChanging("codi_conta_contabil_debito");
                _codi_conta_contabil_debito = StructuralObject.SetValidValue(value, "codi_conta_contabil_debito");
                ReportPropertyChanged("codi_conta_contabil_debito");
            }
        }
        private Nullable<global::System.Int16> _codi_conta_contabil_debito;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> codi_conta_contabil_credito
        {
            get
            {
                return _codi_conta_contabil_credito;
            }
            set
            {
                ReportPropertyChanging("codi_conta_contabil_credito");
                _codi_conta_contabil_credito = StructuralObject.SetValidValue(value, "codi_conta_contabil_credito");
                ReportPropertyChanged("codi_conta_contabil_credito");
            }
        }
        private Nullable<global::System.Int16> _codi_conta_contabil_credito;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
            }
        }
        private Nullable<global::System.Int16> _codi_veiculo_maquina;
    
        /// <summary>
        /// This setter stores any decimal or null without a sign or range check, so zero and
        /// negative amounts are kept as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Decimal> valo_rateio
        {
            get
            {
                return _valo_rateio;
            }
            set
            {
                ReportPropertyChanging("valo_rateio");
                _valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
                ReportPropertyChanged("valo_rateio");
            }
        }
        private Nullable<global::System.Decimal> _valo_rateio;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
            }
        }
        private Nullable<global::System.Int16> _codi_safra;
    
        /// <summary>
        /// Non-nullable like the key but not part of it, so this setter has no equality guard and
        /// always reports a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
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

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore stop the XML and SOAP serializers from following this related
        /// entity. DataMember still includes it in data contract serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_rateiocash_centro_custo", "cash_centro_custo")]
        public cash_centro_custo cash_centro_custo
        {
            get
            {
                // Returns the entity at the far end of the association, or null when none is
                // related or it has not been loaded into this object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_pagar_rateiocash_centro_custo", "cash_centro_custo").Value;
            }
            // Assigning sets the related end through the EntityReference. Null clears the
            // relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_pagar_rateiocash_centro_custo", "cash_centro_custo").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example to load the related entity or read its
        /// key. BrowsableAttribute(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_centro_custo> cash_centro_custoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_pagar_rateiocash_centro_custo", "cash_centro_custo");
            }
            set
            {
                // Null is ignored. A non-null reference, such as one produced by deserialization,
                // is attached to this entity's RelationshipManager under the same relationship
                // name and role used by the getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_centro_custo>("CashModelo.cash_conta_pagar_rateiocash_centro_custo", "cash_centro_custo", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern as cash_centro_custo, using the
        /// cash_conta_pagar_rateiocash_conta_operacional association.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_operacional")]
        public cash_conta_operacional cash_conta_operacional
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_operacional").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_operacional").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_conta_operacional> cash_conta_operacionalReference
        {
            get
            {
                // The getter returns the same EntityReference each time for this entity, so
                // loading through it populates the cash_conta_operacional property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_operacional");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_operacional", value);
                }
            }
        }
    
        /// <summary>
        /// Typed as geral_veiculo_maquina. The property name, relationship name and role strings
        /// differ, and all three must be kept as written to match the model.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_rateiofrota_veiculo_maquina", "geral_veiculo_maquina")]
        public geral_veiculo_maquina cash_veiculo_maquina
        {
            get
            {
                // The relationship is looked up by the qualified name
                // "CashModelo.cash_conta_pagar_rateiofrota_veiculo_maquina" with role
                // "geral_veiculo_maquina". Any change must match the model's association exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_pagar_rateiofrota_veiculo_maquina", "geral_veiculo_maquina").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_pagar_rateiofrota_veiculo_maquina", "geral_veiculo_maquina").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<geral_veiculo_maquina> cash_veiculo_maquinaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_pagar_rateiofrota_veiculo_maquina", "geral_veiculo_maquina");
            }
            set
            {
                // As with the other reference setters, a null value leaves the existing reference
                // in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_pagar_rateiofrota_veiculo_maquina", "geral_veiculo_maquina", value);
                }
            }
        }
    
        /// <summary>
        /// Links this row to its cash_conta_pagar through the
        /// cash_conta_pagarcash_conta_pagar_rateio association, where this entity fills the
        /// opposite role.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar")]
        public cash_conta_pagar cash_conta_pagar
        {
            get
            {
                // Returns null unless the related cash_conta_pagar has been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_conta_pagar> cash_conta_pagarReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar");
            }
            set
            {
                // Only a non-null reference is initialized into the relationship. Assigning null
                // to this property changes nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar", value);
                }
            }
        }

        #endregion
    }
}
