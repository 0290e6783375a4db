/*
 * Maps one cash_conta_corrente_rateio row of the CashModelo conceptual model onto an Entity
 * Framework EntityObject. Each scalar property keeps its value in a private field and wraps every
 * write in ReportPropertyChanging and ReportPropertyChanged, so the object context's change
 * tracker can record the old value and mark the entity modified. The navigation properties store
 * nothing on the object: each one looks up an EntityReference in the RelationshipManager by
 * association name and target role. The static factory fills in only the two columns that cannot
 * be null; everything else starts empty.
 */
using System;
using System.Data.Sql;
using System.Data.Objects.DataClasses;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Xml.Serialization;
using Cash;
using System.Runtime.Serialization;
using Titanium;

namespace Cash
{
    /// <summary>
    /// The EDM attribute binds this class to the entity type of the same name in the CashModelo
    /// namespace. IsReference=true on the data contract keeps object identity, so an entity reached
    /// twice through navigation properties is serialized once instead of looping.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_corrente_rateio")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_conta_corrente_rateio : EntityObject
    {
        /// <summary>
        /// Assigns only the two non-nullable scalars through their setters. Every nullable column
        /// stays null and every navigation reference stays unset until the caller fills them.
        /// </summary>
        public static cash_conta_corrente_rateio Createcash_conta_corrente_rateio(global::System.Int32 codi_conta_corrente_rateio, global::System.Int32 codi_conta_radar)
        {
            cash_conta_corrente_rateio cash_conta_corrente_rateio = new cash_conta_corrente_rateio();
            cash_conta_corrente_rateio.codi_conta_corrente_rateio = codi_conta_corrente_rateio;
            cash_conta_corrente_rateio.codi_conta_radar = codi_conta_radar;
            return cash_conta_corrente_rateio;
        }
    
        /// <summary>
        /// Backing field for the entity key. The EDM attribute marks it as the key and not
        /// nullable.
        /// </summary>
        private global::System.Int32 _codi_conta_corrente_rateio;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_rateio
        {
            get
            {
                return _codi_conta_corrente_rateio;
            }
            set
            {
                // Only the key setter compares first. Writing the current key back raises no
                // notifications and does not count as a key change.
                if (_codi_conta_corrente_rateio != value)
                {
                    // Changing has to come before the store so the tracker can still read the
                    // original value. Changed comes after the store so the entity is marked
                    // modified against the new one.
                    ReportPropertyChanging("codi_conta_corrente_rateio");
                    // For a plain Int32 this passes the value straight through. The property name
                    // is there for the framework's validation errors.
                    _codi_conta_corrente_rateio = StructuralObject.SetValidValue(value, "codi_conta_corrente_rateio");
                    ReportPropertyChanged("codi_conta_corrente_rateio");
                }
            }
        }

        /// <summary>
        /// Nullable column, where null means no value was stored, as distinct from 0. Nothing in
        /// this class ties it to the cash_conta_corrente navigation property further down.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _codi_conta_corrente;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_corrente
        {
            get
            {
                return _codi_conta_corrente;
            }
            set
            {
                // There is no equality check here, so assigning the value already held still
                // reports a change and can mark the entity modified.
                ReportPropertyChanging("codi_conta_corrente");
                _codi_conta_corrente = StructuralObject.SetValidValue(value, "codi_conta_corrente");
                ReportPropertyChanged("codi_conta_corrente");
            }
        }

        /// <summary>
        /// Stored as Int16, so a caller holding an int has to cast. An unchecked cast of 40000
        /// wraps to -25536 (40000 - 65536) without any error.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_centro_custo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo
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

        /// <summary>
        /// Nullable Int16 column, with the same cast and wrap caveat as codi_centro_custo.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional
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

        /// <summary>
        /// Nullable Int16 column. It is paired with codi_conta_contabil_credito, and the two are
        /// set independently.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_conta_contabil_debito;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_contabil_debito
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

        /// <summary>
        /// Nullable Int16 column that is independent of the debit column. No code here requires
        /// both to be set.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_conta_contabil_credito;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_contabil_credito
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

        /// <summary>
        /// Nullable Int16 scalar. It sits alongside the cash_veiculo_maquina navigation property,
        /// but this class does not synchronize the two.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_veiculo_maquina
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

        /// <summary>
        /// Nullable decimal. Null here is distinct from 0m, so code that sums these values must
        /// decide how to treat missing amounts.
        /// </summary>
        private global::System.Nullable<global::System.Decimal> _valo_rateio;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_rateio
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

        /// <summary>
        /// Nullable Int16 column, handled like the other optional codes. Every write reports a
        /// change.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_safra;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_safra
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

        /// <summary>
        /// Not nullable and not part of the key. If it is never assigned, it keeps the Int32
        /// default of 0, which the factory avoids by requiring it.
        /// </summary>
        private global::System.Int32 _codi_conta_radar;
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

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related object out of XML and SOAP serialization,
        /// while DataMember still lets data-contract serialization carry it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_rateiocash_centro_custo", "cash_centro_custo")]
        public cash_centro_custo cash_centro_custo
        {
            get
            {
                // Returns the Value of the EntityReference found by full association name and
                // target role. It is null when no related entity is attached or loaded. Both
                // strings must match the model exactly, or the lookup fails at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_corrente_rateiocash_centro_custo", "cash_centro_custo").Value;
            }
            // Assigning an entity links it through the relationship manager, and assigning null
            // removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_corrente_rateiocash_centro_custo", "cash_centro_custo").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself for callers that need Load, IsLoaded or the related
        /// EntityKey. Browsable(false) keeps it out of designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_centro_custo> cash_centro_custoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_corrente_rateiocash_centro_custo", "cash_centro_custo");
            }
            set
            {
                // A null assignment is ignored. Only a non-null reference is handed to
                // InitializeRelatedReference, which attaches an existing EntityReference, for
                // example one restored by a deserializer, to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_centro_custo>("CashModelo.cash_conta_corrente_rateiocash_centro_custo", "cash_centro_custo", value);
                }
            }
        }

        /// <summary>
        /// Navigation to cash_conta_operacional. It is built the same way as cash_centro_custo but
        /// uses its own association name.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_operacional")]
        public cash_conta_operacional cash_conta_operacional
        {
            get
            {
                // Reads through the cash_conta_corrente_rateiocash_conta_operacional association.
                // The result is null while nothing is related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_operacional").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_operacional").Value = value;
            }
        }

        /// <summary>
        /// Raw reference behind cash_conta_operacional, used for explicit loading or for inspecting
        /// the related key.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_operacional> cash_conta_operacionalReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_operacional");
            }
            set
            {
                // Null is ignored here as well. A non-null reference is initialized into this
                // entity's relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_operacional>("CashModelo.cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_operacional", value);
                }
            }
        }

        /// <summary>
        /// The property name differs from its type and role. Lookups use the association
        /// frota_veiculo_maquinacash_conta_corrente_rateio and the role geral_veiculo_maquina, so
        /// renaming the property does not change them.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "frota_veiculo_maquinacash_conta_corrente_rateio", "geral_veiculo_maquina")]
        public geral_veiculo_maquina cash_veiculo_maquina
        {
            get
            {
                // Returns the related geral_veiculo_maquina, or null when none is attached or
                // loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.frota_veiculo_maquinacash_conta_corrente_rateio", "geral_veiculo_maquina").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.frota_veiculo_maquinacash_conta_corrente_rateio", "geral_veiculo_maquina").Value = value;
            }
        }

        /// <summary>
        /// EntityReference for the same association as cash_veiculo_maquina, which gives access to
        /// Load and EntityKey.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_veiculo_maquina> cash_veiculo_maquinaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.frota_veiculo_maquinacash_conta_corrente_rateio", "geral_veiculo_maquina");
            }
            set
            {
                // Only a non-null reference is passed to InitializeRelatedReference, and null is
                // silently dropped.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_veiculo_maquina>("CashModelo.frota_veiculo_maquinacash_conta_corrente_rateio", "geral_veiculo_maquina", value);
                }
            }
        }

        /// <summary>
        /// Navigation to the related cash_conta_corrente. Its association name puts
        /// cash_conta_corrente first, unlike the other associations in this class.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente")]
        public cash_conta_corrente cash_conta_corrente
        {
            get
            {
                // Resolves the cash_conta_corrente role of that association and returns its Value,
                // which is null until a related entity is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente").Value = value;
            }
        }

        /// <summary>
        /// Reference object for the cash_conta_corrente relationship, which lets a caller load it
        /// explicitly or read its key without materializing it.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_corrente> cash_conta_correnteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente");
            }
            set
            {
                // As with the other reference setters, null is ignored and a non-null reference is
                // initialized under the matching association and role names.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente", value);
                }
            }
        }
    }
}
