/*
 * Defines the Entity Framework entity cash_caixa_diario_rateio in the CashModelo model. It has a
 * required int key, a required int codi_conta_radar, several nullable short or int codes and a
 * nullable decimal valo_rateio. Every scalar setter runs the same sequence: a partial Changing
 * hook, ReportPropertyChanging, the validated write to the backing field, ReportPropertyChanged,
 * then a partial Changed hook, so the owning object context's change tracker sees the write. Two
 * navigation properties reach the related cash_caixa_diario and cash_conta_operacional entities
 * through the RelationshipManager. Each is paired with an EntityReference property for loading and
 * for data-contract serialization.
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

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_caixa_diario_rateio")]
    public partial class cash_caixa_diario_rateio : EntityObject
    {
        /// <summary>
        /// Builds a detached instance with only the two non-nullable properties filled, so every
        /// nullable property starts as null and no related entity is set. For example,
        /// Createcash_caixa_diario_rateio(5, 12) gives codi_caixa_diario_rateio 5 and
        /// codi_conta_radar 12, with codi_caixa_diario, valo_rateio and the rest null. Adding the
        /// instance to a context is left to the caller.
        /// </summary>
        public static cash_caixa_diario_rateio Createcash_caixa_diario_rateio(int codi_caixa_diario_rateio, int codi_conta_radar)
        {
            cash_caixa_diario_rateio cash_caixa_diario_rateio = new cash_caixa_diario_rateio();
            // The value goes through the property setter, not the field. A key of 0 therefore
            // changes nothing and raises nothing, because the new field already holds 0 and the
            // key setter's equality check stops it.
            cash_caixa_diario_rateio.codi_caixa_diario_rateio = codi_caixa_diario_rateio;
            cash_caixa_diario_rateio.codi_conta_radar = codi_conta_radar;
            return cash_caixa_diario_rateio;
        }
        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty=true makes this the identity the object context uses to match the
        /// instance to its row. A context cannot track two cash_caixa_diario_rateio instances with
        /// the same value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int codi_caixa_diario_rateio
        {
            get
            {
                return _codi_caixa_diario_rateio;
            }
            set
            {
                // Only the key setter skips unchanged values: assigning the current value calls no
                // hooks and reports nothing. Every other setter in this class reports a change
                // even when the value is the same.
                if (_codi_caixa_diario_rateio != value)
                {
                    // The Changing hook runs before anything is reported or written. A partial
                    // implementation can inspect the incoming value, and if it throws, the field
                    // and the tracker are left as they were.
                    OncodicaixadiariorateioChanging(value);
                    // ReportPropertyChanging must come before the write so the tracker can keep
                    // the original value, and ReportPropertyChanged after it marks the property
                    // modified. If either call is dropped, the context is not properly told of the
                    // change, and SaveChanges would not send it.
                    ReportPropertyChanging("codi_caixa_diario_rateio");
                    _codi_caixa_diario_rateio = StructuralObject.SetValidValue(value, "codi_caixa_diario_rateio");
                    ReportPropertyChanged("codi_caixa_diario_rateio");
                    OncodicaixadiariorateioChanged();
                }
            }
        }
        /// <summary>
        /// Backing field the getter returns directly. Writing it from elsewhere in the partial
        /// class bypasses both hooks and change tracking.
        /// </summary>
        private int _codi_caixa_diario_rateio;
        /// <summary>
        /// Extension points for another part of this partial class. When no part implements them,
        /// the compiler removes the calls.
        /// </summary>
        partial void OncodicaixadiariorateioChanging(int value);
        partial void OncodicaixadiariorateioChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> codi_caixa_diario
        {
            get
            {
                return _codi_caixa_diario;
            }
            set
            {
                // No equality check here: setting codi_caixa_diario to its current value still
                // runs both hooks and both reports, so the property is still reported as changed.
                OncodicaixadiarioChanging(value);
                ReportPropertyChanging("codi_caixa_diario");
                // For a Nullable<int>, SetValidValue gives back the value as passed, null
                // included, which matches IsNullable=true on the attribute.
                _codi_caixa_diario = StructuralObject.SetValidValue(value, "codi_caixa_diario");
                ReportPropertyChanged("codi_caixa_diario");
                OncodicaixadiarioChanged();
            }
        }
        private Nullable<int> _codi_caixa_diario;
        partial void OncodicaixadiarioChanging(Nullable<int> value);
        partial void OncodicaixadiarioChanged();
    
        /// <summary>
        /// Declared short, so only -32768 to 32767 fit. A caller holding an int must cast, and an
        /// unchecked cast of a larger number wraps to a different code.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                OncodicentrocustoChanging(value);
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
                OncodicentrocustoChanged();
            }
        }
        private Nullable<short> _codi_centro_custo;
        partial void OncodicentrocustoChanging(Nullable<short> value);
        partial void OncodicentrocustoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                // These hook names do not follow the property name. An implementing part must use
                // exactly these names, since a partial method body with no matching declaration
                // here does not compile.
                Oncodicontaoperacional_rateioChanging(value);
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
                Oncodicontaoperacional_rateioChanged();
            }
        }
        private Nullable<short> _codi_conta_operacional;
        partial void Oncodicontaoperacional_rateioChanging(Nullable<short> value);
        partial void Oncodicontaoperacional_rateioChanged();
    
        /// <summary>
        /// codi_conta_contabil_debito and codi_conta_contabil_credito are set independently.
        /// Nothing in this class requires both to be present or requires them to differ.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_conta_contabil_debito
        {
            get
            {
                return _codi_conta_contabil_debito;
            }
            set
            {
                OncodicontacontabildebitoChanging(value);
                ReportPropertyChanging("codi_conta_contabil_debito");
                _codi_conta_contabil_debito = StructuralObject.SetValidValue(value, "codi_conta_contabil_debito");
                ReportPropertyChanged("codi_conta_contabil_debito");
                OncodicontacontabildebitoChanged();
            }
        }
        private Nullable<short> _codi_conta_contabil_debito;
        partial void OncodicontacontabildebitoChanging(Nullable<short> value);
        partial void OncodicontacontabildebitoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_conta_contabil_credito
        {
            get
            {
                return _codi_conta_contabil_credito;
            }
            set
            {
                OncodicontacontabilcreditoChanging(value);
                ReportPropertyChanging("codi_conta_contabil_credito");
                _codi_conta_contabil_credito = StructuralObject.SetValidValue(value, "codi_conta_contabil_credito");
                ReportPropertyChanged("codi_conta_contabil_credito");
                OncodicontacontabilcreditoChanged();
            }
        }
        private Nullable<short> _codi_conta_contabil_credito;
        partial void OncodicontacontabilcreditoChanging(Nullable<short> value);
        partial void OncodicontacontabilcreditoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                OncodiveiculomaquinaChanging(value);
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
                OncodiveiculomaquinaChanged();
            }
        }
        private Nullable<short> _codi_veiculo_maquina;
        partial void OncodiveiculomaquinaChanging(Nullable<short> value);
        partial void OncodiveiculomaquinaChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                OncodisafraChanging(value);
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
                OncodisafraChanged();
            }
        }
        private Nullable<short> _codi_safra;
        partial void OncodisafraChanging(Nullable<short> value);
        partial void OncodisafraChanged();
    
        /// <summary>
        /// Nullable&lt;decimal&gt; keeps null and zero apart: 0 is a stored amount of zero, while
        /// null means no amount is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<decimal> valo_rateio
        {
            get
            {
                return _valo_rateio;
            }
            set
            {
                Onvaloraterio_rateioChanging(value);
                ReportPropertyChanging("valo_rateio");
                _valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
                ReportPropertyChanged("valo_rateio");
                Onvaloraterio_rateioChanged();
            }
        }
        private Nullable<decimal> _valo_rateio;
        partial void Onvaloraterio_rateioChanging(Nullable<decimal> value);
        partial void Onvaloraterio_rateioChanged();
    
        /// <summary>
        /// Required (IsNullable=false) but not part of the key, which is why the factory takes it.
        /// An instance made with new, whose value is never set, keeps the int default of 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int codi_conta_radar
        {
            get
            {
                return _codi_conta_radar;
            }
            set
            {
                Oncodicontaradar_rateioChanging(value);
                ReportPropertyChanging("codi_conta_radar");
                _codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
                ReportPropertyChanged("codi_conta_radar");
                Oncodicontaradar_rateioChanged();
            }
        }
        private int _codi_conta_radar;
        partial void Oncodicontaradar_rateioChanging(int value);
        partial void Oncodicontaradar_rateioChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Navigation to the related cash_caixa_diario. The getter and setter read and write the
        /// Value of the EntityReference for association cash_caixa_diariocash_caixa_diario_rateio,
        /// and assigning null removes the relationship. XmlIgnore and SoapIgnore keep it out of XML
        /// and SOAP output, while DataMember keeps it in data-contract output. There,
        /// IsReference=true on the class lets the two ends refer to each other without endless
        /// nesting.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diariocash_caixa_diario_rateio", "cash_caixa_diario")]
        public cash_caixa_diario cash_caixa_diario
        {
            get
            {
                // The association and role strings are resolved at run time against the CashModelo
                // model, so a misspelling fails only when this line runs. Value is null when no
                // related entity is known for this end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.cash_caixa_diariocash_caixa_diario_rateio", "cash_caixa_diario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.cash_caixa_diariocash_caixa_diario_rateio", "cash_caixa_diario").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, so callers can use Load or IsLoaded on the
        /// relationship. Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_caixa_diario> cash_caixa_diarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.cash_caixa_diariocash_caixa_diario_rateio", "cash_caixa_diario");
            }
            set
            {
                // A null assignment is ignored and the current reference stays in place. Only a
                // non-null reference is passed to InitializeRelatedReference, which ties it to
                // this entity's relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_caixa_diario>("CashModelo.cash_caixa_diariocash_caixa_diario_rateio", "cash_caixa_diario", value);
                }
            }
        }
    
        /// <summary>
        /// Navigation to cash_conta_operacional through association
        /// cash_caixa_diario_rateiocash_conta_operacional, built like cash_caixa_diario above. The
        /// codi_conta_operacional setter in this class never reads or writes it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diario_rateiocash_conta_operacional", "cash_conta_operacional")]
        public cash_conta_operacional cash_conta_operacional
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_caixa_diario_rateiocash_conta_operacional", "cash_conta_operacional").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_caixa_diario_rateiocash_conta_operacional", "cash_conta_operacional").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_conta_operacional> cash_conta_operacionalReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_operacional>("CashModelo.cash_caixa_diario_rateiocash_conta_operacional", "cash_conta_operacional");
            }
            set
            {
                // Same rule as the other reference setter: a null assignment does nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_operacional>("CashModelo.cash_caixa_diario_rateiocash_conta_operacional", "cash_conta_operacional", value);
                }
            }
        }

        #endregion

    }
}
