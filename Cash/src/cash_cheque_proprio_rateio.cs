/*
 * Holds one row of an Entity Framework entity keyed by an Int32. It carries nullable Int32, Int16
 * and Decimal values, a required Int32 codi_conta_radar, and a link to one related
 * cash_cheque_proprio. Each scalar setter runs a changing hook, ReportPropertyChanging, a
 * SetValidValue store, ReportPropertyChanged and a changed hook, and only the key setter skips an
 * unchanged value. The factory fills the two non-nullable members. The navigation property and the
 * reference property both look up the same EntityReference by relationship name and role, so a
 * change through one shows through the other.
 */
namespace Cash
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_cheque_proprio_rateio")]
    public partial class cash_cheque_proprio_rateio : EntityObject
    {
        /// <summary>
        /// Create a new cash_cheque_proprio_rateio object.
        /// </summary>
        /// <param name="codi_cheque_proprio_rateio">Initial value of the codi_cheque_proprio_rateio property.</param>
        /// <param name="codi_conta_radar">Initial value of the codi_conta_radar property.</param>
        public static cash_cheque_proprio_rateio Createcash_cheque_proprio_rateio(global::System.Int32 codi_cheque_proprio_rateio, global::System.Int32 codi_conta_radar)
        {
            // Builds a detached entity with only the key and codi_conta_radar set. For example,
            // Createcash_cheque_proprio_rateio(15, 3) leaves codi_cheque_proprio, valo_rateio and
            // every Int16 member null, with no related cheque.
            cash_cheque_proprio_rateio cash_cheque_proprio_rateio = new cash_cheque_proprio_rateio();
            cash_cheque_proprio_rateio.codi_cheque_proprio_rateio = codi_cheque_proprio_rateio;
            // codi_conta_radar has no equality guard, so this call runs the hooks and reports even
            // when the argument is 0, the field's starting value.
            cash_cheque_proprio_rateio.codi_conta_radar = codi_conta_radar;
            return cash_cheque_proprio_rateio;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_cheque_proprio_rateio
        {
            get
            {
                return _codi_cheque_proprio_rateio;
            }
            set
            {
                // Only the key setter compares first. Re-assigning the current value, including 0
                // on a new object, raises nothing, while any different value goes through the full
                // hook-and-report sequence.
                if (_codi_cheque_proprio_rateio != value)
                {
                    Onicodi_cheque_proprio_rateioChanging(value);
                    ReportPropertyChanging("codi_cheque_proprio_rateio");
                    _codi_cheque_proprio_rateio = StructuralObject.SetValidValue(value, "codi_cheque_proprio_rateio");
                    ReportPropertyChanged("codi_cheque_proprio_rateio");
                    Onicodi_cheque_proprio_rateioChanged();
                }
            }
        }
        /// <summary>
        /// Key backing field, 0 until assigned.
        /// </summary>
        private global::System.Int32 _codi_cheque_proprio_rateio;
        partial void Onicodi_cheque_proprio_rateioChanging(global::System.Int32 value);
        partial void Onicodi_cheque_proprio_rateioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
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
                Onicodi_cheque_proprioChanging(value);
                ReportPropertyChanging("codi_cheque_proprio");
                // Stored as given. None of these setters touches the cash_cheque_proprio
                // navigation property, so setting this number does not by itself link a related
                // object here.
                _codi_cheque_proprio = StructuralObject.SetValidValue(value, "codi_cheque_proprio");
                ReportPropertyChanged("codi_cheque_proprio");
                Onicodi_cheque_proprioChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_cheque_proprio;
        partial void Onicodi_cheque_proprioChanging(Nullable<global::System.Int32> value);
        partial void Onicodi_cheque_proprioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                Onicodi_centro_custoChanging(value);
                ReportPropertyChanging("codi_centro_custo");
                // Any short or null is accepted. For example, -1 is stored without complaint.
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
                Onicodi_centro_custoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_centro_custo;
        partial void Onicodi_centro_custoChanging(Nullable<global::System.Int16> value);
        partial void Onicodi_centro_custoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                Onicodi_conta_operacionalChanging(value);
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
                Onicodi_conta_operacionalChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_conta_operacional;
        partial void Onicodi_conta_operacionalChanging(Nullable<global::System.Int16> value);
        partial void Onicodi_conta_operacionalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_conta_contabil_debito
        {
            get
            {
                return _codi_conta_contabil_debito;
            }
            set
            {
                Onicodi_conta_contabil_debitoChanging(value);
                ReportPropertyChanging("codi_conta_contabil_debito");
                // The debit and credit members are independent. Nothing here checks that they
                // differ or that both are set.
                _codi_conta_contabil_debito = StructuralObject.SetValidValue(value, "codi_conta_contabil_debito");
                ReportPropertyChanged("codi_conta_contabil_debito");
                Onicodi_conta_contabil_debitoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_conta_contabil_debito;
        partial void Onicodi_conta_contabil_debitoChanging(Nullable<global::System.Int16> value);
        partial void Onicodi_conta_contabil_debitoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_conta_contabil_credito
        {
            get
            {
                return _codi_conta_contabil_credito;
            }
            set
            {
                Onicodi_conta_contabil_creditoChanging(value);
                ReportPropertyChanging("codi_conta_contabil_credito");
                _codi_conta_contabil_credito = StructuralObject.SetValidValue(value, "codi_conta_contabil_credito");
                ReportPropertyChanged("codi_conta_contabil_credito");
                Onicodi_conta_contabil_creditoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_conta_contabil_credito;
        partial void Onicodi_conta_contabil_creditoChanging(Nullable<global::System.Int16> value);
        partial void Onicodi_conta_contabil_creditoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                Onicodi_veiculo_maquinaChanging(value);
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
                Onicodi_veiculo_maquinaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_veiculo_maquina;
        partial void Onicodi_veiculo_maquinaChanging(Nullable<global::System.Int16> value);
        partial void Onicodi_veiculo_maquinaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_rateio
        {
            get
            {
                return _valo_rateio;
            }
            set
            {
                Onvalo_rateioChanging(value);
                ReportPropertyChanging("valo_rateio");
                // The Decimal is stored exactly as given, with no rounding or scaling, so 10.005m
                // stays 10.005m on the object.
                _valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
                ReportPropertyChanged("valo_rateio");
                Onvalo_rateioChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_rateio;
        partial void Onvalo_rateioChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_rateioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                Onicodi_safraChanging(value);
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
                Onicodi_safraChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_safra;
        partial void Onicodi_safraChanging(Nullable<global::System.Int16> value);
        partial void Onicodi_safraChanged();
    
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
                // Int32 can't be null, so the type alone enforces IsNullable=false. An instance
                // created without the factory holds 0 here.
                Onicodi_conta_radarChanging(value);
                ReportPropertyChanging("codi_conta_radar");
                _codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
                ReportPropertyChanged("codi_conta_radar");
                Onicodi_conta_radarChanged();
            }
        }
        private global::System.Int32 _codi_conta_radar;
        /// <summary>
        /// Takes a plain Int32, unlike the nullable hooks above, because this member can't be null.
        /// </summary>
        partial void Onicodi_conta_radarChanging(global::System.Int32 value);
        partial void Onicodi_conta_radarChanged();
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio")]
        public cash_cheque_proprio cash_cheque_proprio
        {
            get
            {
                // Gets the reference for the "cash_cheque_proprio" role of the named relationship
                // and returns its Value. That Value is null when no related cheque is attached or
                // loaded. XmlIgnore and SoapIgnore keep this property out of XML serialization,
                // while DataMember keeps it in data-contract serialization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio").Value;
            }
            // Private, so only code inside this class can relink the cheque through this property.
            // Setting Value on the shared EntityReference changes what the reference property also
            // reports.
            private set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_cheque_proprio> cash_cheque_proprioReference
        {
            get
            {
                // Returns the EntityReference itself rather than its Value, giving callers members
                // such as Load, IsLoaded and EntityKey for the same link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio");
            }
            // Private setter that data-contract deserialization can use to restore the reference
            // along with the entity.
            private set
            {
                // A null is ignored, leaving whatever reference the RelationshipManager already
                // holds. A non-null value is handed to InitializeRelatedReference under the same
                // relationship name and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio", value);
                }
            }
        }

        #endregion

    }
}
