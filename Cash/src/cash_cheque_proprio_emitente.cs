/*
 * Maps the cash_cheque_proprio_emitente entity of the CashModelo model onto an Entity Framework
 * EntityObject with an Int16 key and two nullable values. Its setters use the same
 * store-and-notify sequence as cash_cheque_proprio.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Cash
{
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_cheque_proprio_emitente")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_cheque_proprio_emitente : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new cash_cheque_proprio_emitente object.
        /// </summary>
        /// <param name="codi_cheque_proprio_emitente">Initial value of the codi_cheque_proprio_emitente property.</param>
        public static cash_cheque_proprio_emitente Createcash_cheque_proprio_emitente(global::System.Int16 codi_cheque_proprio_emitente)
        {
            // Only the key is set; codi_empresa and nome_emitente stay null until assigned.
            cash_cheque_proprio_emitente cash_cheque_proprio_emitente = new cash_cheque_proprio_emitente();
            // The Int16 parameter limits keys to -32768 to 32767. The nullable Int16
            // codi_cheque_proprio_emitente on cash_cheque_proprio uses the same width.
            cash_cheque_proprio_emitente.codi_cheque_proprio_emitente = codi_cheque_proprio_emitente;
            return cash_cheque_proprio_emitente;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// Marked as the entity key, so the context identifies each tracked instance by this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_cheque_proprio_emitente
        {
            get
            {
                return _codi_cheque_proprio_emitente;
            }
            set
            {
                // Reassigning the same key raises no notifications. A different key runs the
                // Changing hook, the tracker notifications and the Changed hook, in that order.
                if (_codi_cheque_proprio_emitente != value)
                {
                    Oncodi_cheque_proprio_emitenteChanging(value);
                    ReportPropertyChanging("codi_cheque_proprio_emitente");
                    _codi_cheque_proprio_emitente = StructuralObject.SetValidValue(value, "codi_cheque_proprio_emitente");
                    ReportPropertyChanged("codi_cheque_proprio_emitente");
                    Oncodi_cheque_proprio_emitenteChanged();
                }
            }
        }
        /// <summary>
        /// Holds 0 until the factory, this setter or materialization assigns it.
        /// </summary>
        private global::System.Int16 _codi_cheque_proprio_emitente;
        partial void Oncodi_cheque_proprio_emitenteChanging(global::System.Int16 value);
        partial void Oncodi_cheque_proprio_emitenteChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                // There is no equality guard here, so every assignment is reported, even of the
                // current value.
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_emitente
        {
            get
            {
                return _nome_emitente;
            }
            set
            {
                Onnome_emitenteChanging(value);
                ReportPropertyChanging("nome_emitente");
                // The true argument lets a null name through to the field.
                _nome_emitente = StructuralObject.SetValidValue(value, true, "nome_emitente");
                ReportPropertyChanged("nome_emitente");
                Onnome_emitenteChanged();
            }
        }
        private global::System.String _nome_emitente;
        partial void Onnome_emitenteChanging(global::System.String value);
        partial void Onnome_emitenteChanged();

        #endregion
    }
}
