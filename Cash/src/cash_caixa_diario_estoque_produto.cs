/*
 * Represents one row of the CashModelo entity cash_caixa_diario_estoque_produto as an Entity
 * Framework EntityObject that has only scalar properties and no navigation properties. The factory
 * sets the key alone. Each setter wraps the write to its backing field in ReportPropertyChanging
 * and ReportPropertyChanged, so an ObjectContext tracking the object sees the edit. The only links
 * to other data are plain nullable identifiers, which the code stores without looking up or
 * checking any other entity.
 */
namespace Cash {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadoc found for C-Space 'CashModelo.cash_caixa_diario_estoque_produto'
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_caixa_diario_estoque_produto")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_caixa_diario_estoque_produto : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new cash_caixa_diario_estoque_produto object.
        /// </summary>
        /// <param name="codi_caixa_diario_estoque_produto">Initial value of the codi_caixa_diario_estoque_produto property.</param>
        public static cash_caixa_diario_estoque_produto Createcash_caixa_diario_estoque_produto(global::System.Int32 codi_caixa_diario_estoque_produto) {
            // The key is the only parameter because every other property is nullable and may stay
            // null. Createcash_caixa_diario_estoque_produto(0) changes nothing at all, because the
            // key setter sees 0 equal to the field's default and skips both notifications.
            cash_caixa_diario_estoque_produto cash_caixa_diario_estoque_produto = new cash_caixa_diario_estoque_produto();
            cash_caixa_diario_estoque_produto.codi_caixa_diario_estoque_produto = codi_caixa_diario_estoque_produto;
            return cash_caixa_diario_estoque_produto;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadoc found for Property codi_caixa_diario_estoque_produto of Entity cash_caixa_diario_estoque_produto
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_caixa_diario_estoque_produto {
            get {
                return _codi_caixa_diario_estoque_produto;
            }
            set {
                // Skipping equal values keeps a same-value key assignment away from the change
                // tracker, which rejects key changes on an attached entity. A different value on a
                // detached object is stored normally.
                if (_codi_caixa_diario_estoque_produto != value) {
                    ReportPropertyChanging("codi_caixa_diario_estoque_produto");
                    _codi_caixa_diario_estoque_produto = StructuralObject.SetValidValue(value, "codi_caixa_diario_estoque_produto");
                    ReportPropertyChanged("codi_caixa_diario_estoque_produto");
                }
            }
        }
        private global::System.Int32 _codi_caixa_diario_estoque_produto;
        /// <summary>
        /// No Metadoc found for Property codi_caixa_diario_controle of Entity cash_caixa_diario_estoque_produto
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_caixa_diario_controle {
            get {
                return _codi_caixa_diario_controle;
            }
            set {
                // This Int32 identifier has the same type as the cash_caixa_diario_controle key,
                // but it is a plain scalar. Assigning it neither loads nor checks a matching row,
                // and null means no value.
                ReportPropertyChanging("codi_caixa_diario_controle");
                _codi_caixa_diario_controle = StructuralObject.SetValidValue(value, "codi_caixa_diario_controle");
                ReportPropertyChanged("codi_caixa_diario_controle");
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario_controle;
        /// <summary>
        /// No Metadoc found for Property codi_produto of Entity cash_caixa_diario_estoque_produto
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_produto {
            get {
                return _codi_produto;
            }
            set {
                ReportPropertyChanging("codi_produto");
                _codi_produto = StructuralObject.SetValidValue(value, "codi_produto");
                ReportPropertyChanged("codi_produto");
            }
        }
        private Nullable<global::System.Int32> _codi_produto;
        /// <summary>
        /// No Metadoc found for Property codi_departamento_produto of Entity cash_caixa_diario_estoque_produto
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_departamento_produto {
            get {
                return _codi_departamento_produto;
            }
            set {
                // Int16 limits this to the range -32768 through 32767, unlike the Int32
                // codi_produto beside it, so a value converted from a wider type must stay in that
                // range.
                ReportPropertyChanging("codi_departamento_produto");
                _codi_departamento_produto = StructuralObject.SetValidValue(value, "codi_departamento_produto");
                ReportPropertyChanged("codi_departamento_produto");
            }
        }
        private Nullable<global::System.Int16> _codi_departamento_produto;
        /// <summary>
        /// No Metadoc found for Property qtde_estoque of Entity cash_caixa_diario_estoque_produto
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> qtde_estoque {
            get {
                return _qtde_estoque;
            }
            set {
                // A decimal rather than an integer, so fractional quantities are kept; null and 0
                // are different states, and both can occur.
                ReportPropertyChanging("qtde_estoque");
                _qtde_estoque = StructuralObject.SetValidValue(value, "qtde_estoque");
                ReportPropertyChanged("qtde_estoque");
            }
        }
        private Nullable<global::System.Decimal> _qtde_estoque;
        #endregion
    }
}
