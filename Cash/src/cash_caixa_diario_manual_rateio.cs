/*
 * Represents one row of the CashModelo entity cash_caixa_diario_manual_rateio as an Entity
 * Framework EntityObject. It holds a decimal amount, valo_rateio, plus two optional identifiers,
 * one Int32 and one Int16. The factory sets the Int32 key and the required amount, and every other
 * property starts as null. Setters store through StructuralObject.SetValidValue between
 * ReportPropertyChanging and ReportPropertyChanged so a tracking ObjectContext records edits; only
 * the key setter skips values equal to the current one. With no navigation properties, this class
 * refers to other rows only by the stored identifiers.
 */
namespace Cash {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadoc found for C-Space 'CashModelo.cash_caixa_diario_manual_rateio'
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_caixa_diario_manual_rateio")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_caixa_diario_manual_rateio : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new cash_caixa_diario_manual_rateio object.
        /// </summary>
        /// <param name="codi_caixa_diario_manual_rateio">Initial value of the codi_caixa_diario_manual_rateio property.</param>
        /// <param name="valo_rateio">Initial value of the valo_rateio property.</param>
        public static cash_caixa_diario_manual_rateio Createcash_caixa_diario_manual_rateio(global::System.Int32 codi_caixa_diario_manual_rateio, global::System.Decimal valo_rateio) {
            // valo_rateio is a parameter because it is a non-nullable decimal. Passing 0m for it
            // still fires its notifications, while a key of 0 fires none because it equals the
            // field's default.
            cash_caixa_diario_manual_rateio cash_caixa_diario_manual_rateio = new cash_caixa_diario_manual_rateio();
            cash_caixa_diario_manual_rateio.codi_caixa_diario_manual_rateio = codi_caixa_diario_manual_rateio;
            cash_caixa_diario_manual_rateio.valo_rateio = valo_rateio;
            return cash_caixa_diario_manual_rateio;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadoc found for Property codi_caixa_diario_manual_rateio of Entity cash_caixa_diario_manual_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_caixa_diario_manual_rateio {
            get {
                return _codi_caixa_diario_manual_rateio;
            }
            set {
                // Same-value key assignments are skipped so they never reach the change tracker,
                // which refuses changes to the key of an attached entity.
                if (_codi_caixa_diario_manual_rateio != value) {
                    ReportPropertyChanging("codi_caixa_diario_manual_rateio");
                    _codi_caixa_diario_manual_rateio = StructuralObject.SetValidValue(value, "codi_caixa_diario_manual_rateio");
                    ReportPropertyChanged("codi_caixa_diario_manual_rateio");
                }
            }
        }
        private global::System.Int32 _codi_caixa_diario_manual_rateio;
        /// <summary>
        /// No Metadoc found for Property codi_caixa_diario of Entity cash_caixa_diario_manual_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_caixa_diario {
            get {
                return _codi_caixa_diario;
            }
            set {
                // A nullable Int32 that this class does not tie to any entity; null means unset.
                ReportPropertyChanging("codi_caixa_diario");
                _codi_caixa_diario = StructuralObject.SetValidValue(value, "codi_caixa_diario");
                ReportPropertyChanged("codi_caixa_diario");
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario;
        /// <summary>
        /// No Metadoc found for Property codi_conta_rateio of Entity cash_caixa_diario_manual_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_conta_rateio {
            get {
                return _codi_conta_rateio;
            }
            set {
                // Its Int16 type matches the codi_conta key of
                // cash_caixa_diario_manual_conta_rateio, but nothing in this class links the two,
                // and null is allowed.
                ReportPropertyChanging("codi_conta_rateio");
                _codi_conta_rateio = StructuralObject.SetValidValue(value, "codi_conta_rateio");
                ReportPropertyChanged("codi_conta_rateio");
            }
        }
        private Nullable<global::System.Int16> _codi_conta_rateio;
        /// <summary>
        /// No Metadoc found for Property valo_rateio of Entity cash_caixa_diario_manual_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_rateio {
            get {
                return _valo_rateio;
            }
            set {
                // No sign or range check is applied, so negative amounts and 0m are stored as
                // given.
                ReportPropertyChanging("valo_rateio");
                _valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
                ReportPropertyChanged("valo_rateio");
            }
        }
        private global::System.Decimal _valo_rateio;
        #endregion
    }
}
