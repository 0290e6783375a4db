/*
 * Represents one row of the CashModelo entity cash_caixa_diario_controle as an Entity Framework
 * EntityObject, so an ObjectContext can materialize, track and save it. The static factory fills
 * the three non-nullable properties. Each scalar setter then stores through the same sequence:
 * ReportPropertyChanging, StructuralObject.SetValidValue into a private backing field, then
 * ReportPropertyChanged, which is how the context learns of edits. The two navigation properties
 * keep no field of their own; they read and write through the entity's RelationshipManager to
 * reach a single cash_banco_caixa and a collection of supra_venda. DataContract with
 * IsReference=true preserves shared object references and cycles when the entity is serialized.
 */
namespace Cash {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Titanium;
    
    
    /// <summary>
    /// No Metadoc found for C-Space 'CashModelo.cash_caixa_diario_controle'
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_caixa_diario_controle")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_caixa_diario_controle : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new cash_caixa_diario_controle object.
        /// </summary>
        /// <param name="codi_caixa_diario_controle">Initial value of the codi_caixa_diario_controle property.</param>
        /// <param name="nume_caixa_diario_controle">Initial value of the nume_caixa_diario_controle property.</param>
        /// <param name="stat_conferido">Initial value of the stat_conferido property.</param>
        public static cash_caixa_diario_controle Createcash_caixa_diario_controle(global::System.Int32 codi_caixa_diario_controle, global::System.Int32 nume_caixa_diario_controle, global::System.Boolean stat_conferido) {
            // Only the non-nullable properties are parameters; every other scalar keeps its
            // default, null for the nullable and string ones, and no related cash_banco_caixa or
            // supra_venda is set. Values go through the property setters, not the fields, so they
            // follow the same SetValidValue path as later edits. For example,
            // Createcash_caixa_diario_controle(0, 5, false) leaves the key setter inert, because 0
            // equals the field's default of 0, while nume_caixa_diario_controle and stat_conferido
            // are still reported as changed.
            cash_caixa_diario_controle cash_caixa_diario_controle = new cash_caixa_diario_controle();
            cash_caixa_diario_controle.codi_caixa_diario_controle = codi_caixa_diario_controle;
            cash_caixa_diario_controle.nume_caixa_diario_controle = nume_caixa_diario_controle;
            cash_caixa_diario_controle.stat_conferido = stat_conferido;
            return cash_caixa_diario_controle;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadoc found for Property codi_caixa_diario_controle of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_caixa_diario_controle {
            get {
                return _codi_caixa_diario_controle;
            }
            set {
                // The equality guard matters because this is the entity key. Once the entity is
                // attached, Entity Framework refuses a reported change to a key property, so
                // assigning the value it already holds must pass without any notification. A
                // different value is still reported and is rejected by the change tracker while
                // attached; on a detached object it is simply stored.
                if (_codi_caixa_diario_controle != value) {
                    // The tracker expects ReportPropertyChanging before the field is written and
                    // ReportPropertyChanged after it, both with the exact model property name;
                    // reordering or dropping either call breaks change tracking for this property.
                    ReportPropertyChanging("codi_caixa_diario_controle");
                    // For an Int32, SetValidValue returns the value as given, so any int,
                    // including 0 or a negative number, becomes the key.
                    _codi_caixa_diario_controle = StructuralObject.SetValidValue(value, "codi_caixa_diario_controle");
                    ReportPropertyChanged("codi_caixa_diario_controle");
                }
            }
        }
        private global::System.Int32 _codi_caixa_diario_controle;
        /// <summary>
        /// No Metadoc found for Property codi_empresa of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa {
            get {
                return _codi_empresa;
            }
            set {
                // Unlike the key, this setter has no equality check, so every assignment, even of
                // the same value, goes through both notifications and reaches the change tracker.
                ReportPropertyChanging("codi_empresa");
                // Null is stored as null, matching IsNullable=true, and the Int16 type caps the
                // value at 32767.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        /// <summary>
        /// No Metadoc found for Property codi_banco_caixa of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_banco_caixa {
            get {
                return _codi_banco_caixa;
            }
            set {
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
            }
        }
        private Nullable<global::System.Int16> _codi_banco_caixa;
        /// <summary>
        /// No Metadoc found for Property data_hora_abertura of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_abertura {
            get {
                return _data_hora_abertura;
            }
            set {
                ReportPropertyChanging("data_hora_abertura");
                _data_hora_abertura = StructuralObject.SetValidValue(value, "data_hora_abertura");
                ReportPropertyChanged("data_hora_abertura");
            }
        }
        private Nullable<global::System.DateTime> _data_hora_abertura;
        /// <summary>
        /// No Metadoc found for Property data_hora_fechamento of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_fechamento {
            get {
                return _data_hora_fechamento;
            }
            set {
                // The setter does not compare this value with data_hora_abertura, so a closing
                // time earlier than the opening time, or one with no opening time, is accepted as
                // is.
                ReportPropertyChanging("data_hora_fechamento");
                _data_hora_fechamento = StructuralObject.SetValidValue(value, "data_hora_fechamento");
                ReportPropertyChanged("data_hora_fechamento");
            }
        }
        private Nullable<global::System.DateTime> _data_hora_fechamento;
        /// <summary>
        /// No Metadoc found for Property usua_abertura of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_abertura {
            get {
                return _usua_abertura;
            }
            set {
                ReportPropertyChanging("usua_abertura");
                // The true argument tells SetValidValue that null is allowed, matching
                // IsNullable=true; with false it would throw a ConstraintException on null. No
                // length or content check is made, so an empty string is stored like any other.
                _usua_abertura = StructuralObject.SetValidValue(value, true, "usua_abertura");
                ReportPropertyChanged("usua_abertura");
            }
        }
        private global::System.String _usua_abertura;
        /// <summary>
        /// No Metadoc found for Property usua_fechamento of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_fechamento {
            get {
                return _usua_fechamento;
            }
            set {
                ReportPropertyChanging("usua_fechamento");
                _usua_fechamento = StructuralObject.SetValidValue(value, true, "usua_fechamento");
                ReportPropertyChanged("usua_fechamento");
            }
        }
        private global::System.String _usua_fechamento;
        /// <summary>
        /// No Metadoc found for Property saldo_inicial of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> saldo_inicial {
            get {
                return _saldo_inicial;
            }
            set {
                ReportPropertyChanging("saldo_inicial");
                // Any decimal, including a negative one, is accepted, and null stays distinct from
                // 0m, so readers must handle both.
                _saldo_inicial = StructuralObject.SetValidValue(value, "saldo_inicial");
                ReportPropertyChanged("saldo_inicial");
            }
        }
        private Nullable<global::System.Decimal> _saldo_inicial;
        /// <summary>
        /// No Metadoc found for Property saldo_final of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> saldo_final {
            get {
                return _saldo_final;
            }
            set {
                ReportPropertyChanging("saldo_final");
                // saldo_final is stored independently; no setter here computes it from
                // saldo_inicial or from the related supra_venda rows.
                _saldo_final = StructuralObject.SetValidValue(value, "saldo_final");
                ReportPropertyChanged("saldo_final");
            }
        }
        private Nullable<global::System.Decimal> _saldo_final;
        /// <summary>
        /// No Metadoc found for Property data_movimento of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_movimento {
            get {
                return _data_movimento;
            }
            set {
                ReportPropertyChanging("data_movimento");
                // The full DateTime is stored as passed, so a time part is not cut off to leave
                // only a date.
                _data_movimento = StructuralObject.SetValidValue(value, "data_movimento");
                ReportPropertyChanged("data_movimento");
            }
        }
        private Nullable<global::System.DateTime> _data_movimento;
        /// <summary>
        /// No Metadoc found for Property nume_caixa_diario_controle of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_caixa_diario_controle {
            get {
                return _nume_caixa_diario_controle;
            }
            set {
                // This property is not part of the key, so it has no equality guard and may be
                // changed on an attached entity. Its type rules out null, which is why the factory
                // requires it.
                ReportPropertyChanging("nume_caixa_diario_controle");
                _nume_caixa_diario_controle = StructuralObject.SetValidValue(value, "nume_caixa_diario_controle");
                ReportPropertyChanged("nume_caixa_diario_controle");
            }
        }
        private global::System.Int32 _nume_caixa_diario_controle;
        /// <summary>
        /// No Metadoc found for Property stat_conferido of Entity cash_caixa_diario_controle
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_conferido {
            get {
                return _stat_conferido;
            }
            set {
                ReportPropertyChanging("stat_conferido");
                // A new object holds false here unless the factory or a caller assigns true.
                _stat_conferido = StructuralObject.SetValidValue(value, "stat_conferido");
                ReportPropertyChanged("stat_conferido");
            }
        }
        private global::System.Boolean _stat_conferido;
        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// No Metadoc found for Property cash_banco_caixa of Entity cash_caixa_diario_controle
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_banco_caixacash_caixa_diario_controle", "cash_banco_caixa")]
        public cash_banco_caixa cash_banco_caixa {
            get {
                // No field caches the related entity. Each access looks up the reference by
                // association name and role name, and these must match the CashModelo association
                // exactly or the lookup fails at run time. Value is null when no cash_banco_caixa
                // is attached to this entity, and assigning to it sets or replaces the
                // relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_banco_caixacash_caixa_diario_controle", "cash_banco_caixa").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_banco_caixacash_caixa_diario_controle", "cash_banco_caixa").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc found for Property cash_banco_caixaReference of Entity cash_caixa_diario_controle
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_banco_caixa> cash_banco_caixaReference {
            get {
                // Exposes the EntityReference itself, which offers operations such as Load and the
                // related EntityKey that the plain cash_banco_caixa property hides.
                // BrowsableAttribute(false) keeps it out of property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_banco_caixacash_caixa_diario_controle", "cash_banco_caixa");
            }
            set {
                // A null value is ignored and leaves the current reference untouched; a non-null
                // one is handed to InitializeRelatedReference.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_banco_caixa>("CashModelo.cash_banco_caixacash_caixa_diario_controle", "cash_banco_caixa", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc found for Property supra_venda of Entity cash_caixa_diario_controle
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_vendacash_caixa_diario_controle", "supra_venda")]
        public EntityCollection<supra_venda> supra_venda {
            get {
                // Returns the live EntityCollection for the association, so adding or removing
                // supra_venda items through it changes the relationship itself. The same rule
                // applies: the name strings must match the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<supra_venda>("CashModelo.supra_vendacash_caixa_diario_controle", "supra_venda");
            }
            set {
                // As with cash_banco_caixaReference, a null assignment is ignored, and a non-null
                // collection object is passed to InitializeRelatedCollection.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<supra_venda>("CashModelo.supra_vendacash_caixa_diario_controle", "supra_venda", value);
                }
            }
        }
        #endregion
    }
}
