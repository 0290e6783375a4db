/*
 * Represents one row of the CashModelo entity cash_caixa_diario_manual_conta_rateio as an Entity
 * Framework EntityObject, keyed by the Int16 codi_conta. The factory requires the key plus the two
 * non-nullable Int16 columns codi_centro_custo and codi_conta_operacional; the other three
 * properties are nullable and optional. Each setter stores through StructuralObject.SetValidValue
 * between ReportPropertyChanging and ReportPropertyChanged, so an ObjectContext sees every
 * accepted edit. Only the key setter first checks whether the value changed, and the class
 * declares no navigation properties.
 */
namespace Cash {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadoc found for C-Space 'CashModelo.cash_caixa_diario_manual_conta_rateio'
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_caixa_diario_manual_conta_rateio")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_caixa_diario_manual_conta_rateio : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new cash_caixa_diario_manual_conta_rateio object.
        /// </summary>
        /// <param name="codi_conta">Initial value of the codi_conta property.</param>
        /// <param name="codi_centro_custo">Initial value of the codi_centro_custo property.</param>
        /// <param name="codi_conta_operacional">Initial value of the codi_conta_operacional property.</param>
        public static cash_caixa_diario_manual_conta_rateio Createcash_caixa_diario_manual_conta_rateio(global::System.Int16 codi_conta, global::System.Int16 codi_centro_custo, global::System.Int16 codi_conta_operacional) {
            // All three parameters are Int16, so 32767 is the largest code any of them can take.
            // With Createcash_caixa_diario_manual_conta_rateio(3, 0, 7), the key becomes 3 with
            // notifications, and codi_centro_custo is still reported even though 0 equals its
            // default, because that setter has no guard.
            cash_caixa_diario_manual_conta_rateio cash_caixa_diario_manual_conta_rateio = new cash_caixa_diario_manual_conta_rateio();
            cash_caixa_diario_manual_conta_rateio.codi_conta = codi_conta;
            cash_caixa_diario_manual_conta_rateio.codi_centro_custo = codi_centro_custo;
            cash_caixa_diario_manual_conta_rateio.codi_conta_operacional = codi_conta_operacional;
            return cash_caixa_diario_manual_conta_rateio;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadoc found for Property codi_conta of Entity cash_caixa_diario_manual_conta_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_conta {
            get {
                return _codi_conta;
            }
            set {
                // The guard lets a same-value assignment pass silently. The change tracker refuses
                // real key changes on an attached entity, so a new codi_conta can only be set
                // while the object is detached.
                if (_codi_conta != value) {
                    ReportPropertyChanging("codi_conta");
                    _codi_conta = StructuralObject.SetValidValue(value, "codi_conta");
                    ReportPropertyChanged("codi_conta");
                }
            }
        }
        private global::System.Int16 _codi_conta;
        /// <summary>
        /// No Metadoc found for Property codi_banco_caixa of Entity cash_caixa_diario_manual_conta_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_banco_caixa {
            get {
                return _codi_banco_caixa;
            }
            set {
                // Nullable, so null means no value, and it is not checked against any other entity
                // here.
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
            }
        }
        private Nullable<global::System.Int16> _codi_banco_caixa;
        /// <summary>
        /// No Metadoc found for Property nome_conta of Entity cash_caixa_diario_manual_conta_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_conta {
            get {
                return _nome_conta;
            }
            set {
                // Passing true to SetValidValue accepts a null name, matching IsNullable=true.
                // This setter does not reject an empty or very long string.
                ReportPropertyChanging("nome_conta");
                _nome_conta = StructuralObject.SetValidValue(value, true, "nome_conta");
                ReportPropertyChanged("nome_conta");
            }
        }
        private global::System.String _nome_conta;
        /// <summary>
        /// No Metadoc found for Property tipo_conta of Entity cash_caixa_diario_manual_conta_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_conta {
            get {
                return _tipo_conta;
            }
            set {
                // tipo_conta accepts any string; there is no check against a set of allowed codes.
                ReportPropertyChanging("tipo_conta");
                _tipo_conta = StructuralObject.SetValidValue(value, true, "tipo_conta");
                ReportPropertyChanged("tipo_conta");
            }
        }
        private global::System.String _tipo_conta;
        /// <summary>
        /// No Metadoc found for Property codi_centro_custo of Entity cash_caixa_diario_manual_conta_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_centro_custo {
            get {
                return _codi_centro_custo;
            }
            set {
                // Not nullable and not part of the key, so it defaults to 0, is never null, and
                // can be changed on an attached entity without the restriction that applies to
                // codi_conta.
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private global::System.Int16 _codi_centro_custo;
        /// <summary>
        /// No Metadoc found for Property codi_conta_operacional of Entity cash_caixa_diario_manual_conta_rateio
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_conta_operacional {
            get {
                return _codi_conta_operacional;
            }
            set {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private global::System.Int16 _codi_conta_operacional;
        #endregion
    }
}
