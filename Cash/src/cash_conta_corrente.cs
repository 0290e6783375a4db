/*
 * Defines an Entity Framework entity class, derived from EntityObject, that maps the
 * cash_conta_corrente entity type of the CashModelo model. Each scalar property wraps a private
 * backing field, and each setter runs the same sequence: a partial Changing hook,
 * ReportPropertyChanging, the write through StructuralObject.SetValidValue, ReportPropertyChanged,
 * then a partial Changed hook. That sequence lets the change tracker and any PropertyChanged
 * listeners see every edit in a fixed order. Navigation properties keep no fields of their own.
 * They read and write related entities through the RelationshipManager, keyed by relationship and
 * role strings that must match the model. The static factory sets only the five non-nullable
 * scalars and leaves every nullable member null.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Titanium;

namespace Cash
{
    #region Context "CashModel"
    
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_corrente")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_conta_corrente : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_corrente object.
        /// </summary>
        /// <param name="codi_conta_corrente">Initial value of the codi_conta_corrente property.</param>
        /// <param name="valo_saldo">Initial value of the valo_saldo property.</param>
        /// <param name="codi_conta_corrente_estorno">Initial value of the codi_conta_corrente_estorno property.</param>
        /// <param name="codi_conta_corrente_estornado">Initial value of the codi_conta_corrente_estornado property.</param>
        /// <param name="stat_debita_ficha_funcionario">Initial value of the stat_debita_ficha_funcionario property.</param>
        public static cash_conta_corrente Createcash_conta_corrente(global::System.Int32 codi_conta_corrente, global::System.Decimal valo_saldo, global::System.Int32 codi_conta_corrente_estorno, global::System.Int32 codi_conta_corrente_estornado, global::System.Boolean stat_debita_ficha_funcionario)
        {
            // The instance is filled through the public setters rather than the backing fields.
            // Each assignment therefore runs the same hooks and notifications as any later edit,
            // including partial-method implementations in other parts of the class.
            cash_conta_corrente cash_conta_corrente = new cash_conta_corrente();
            // The key setter does nothing when the value equals the field. A fresh instance holds
            // 0, so Createcash_conta_corrente(0, ...) leaves the key at 0 without calling
            // Oncodi_conta_correnteChanging or reporting anything. An argument such as 15 runs the
            // full sequence.
            cash_conta_corrente.codi_conta_corrente = codi_conta_corrente;
            // This line and the next three set the other IsNullable=false scalars. Their setters
            // have no equality guard, so each line raises both hooks and both notifications even
            // when the argument equals the type default (0m, 0, 0 or false).
            cash_conta_corrente.valo_saldo = valo_saldo;
            cash_conta_corrente.codi_conta_corrente_estorno = codi_conta_corrente_estorno;
            cash_conta_corrente.codi_conta_corrente_estornado = codi_conta_corrente_estornado;
            cash_conta_corrente.stat_debita_ficha_funcionario = stat_debita_ficha_funcionario;
            // At this point every Nullable and string scalar is still null. No related entity has
            // been assigned to any navigation property, so the caller must set the optional fields
            // before the object is added to a context.
            return cash_conta_corrente;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// This is the only property marked EntityKeyProperty=true, and the tracker identifies the
        /// entity by its value. It is also the only setter that compares before reporting, so
        /// assigning the current key never touches the tracker.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente
        {
            get
            {
                return _codi_conta_corrente;
            }
            set
            {
                // With the field at 15, assigning 15 is a complete no-op: no hooks and no
                // notifications. Assigning 16 passes the test and runs Changing, the write and
                // Changed in that order.
                if (_codi_conta_corrente != value)
                {
                    // The Changing hook runs while _codi_conta_corrente still holds the old value,
                    // so an implementation elsewhere in the partial class can compare old and new.
                    // If no part implements it, the language removes the call entirely.
                    Oncodi_conta_correnteChanging(value);
                    // ReportPropertyChanging must come before the field write so the tracker can
                    // record the original value. ReportPropertyChanged after the write closes the
                    // pair, and the two calls must name the same member.
                    ReportPropertyChanging("codi_conta_corrente");
                    // For a non-nullable Int32, SetValidValue returns its argument unchanged, so
                    // this line only routes the write through the standard EntityObject helper.
                    // The name string must match the one passed to ReportPropertyChanging.
                    _codi_conta_corrente = StructuralObject.SetValidValue(value, "codi_conta_corrente");
                    ReportPropertyChanged("codi_conta_corrente");
                    // The Changed hook fires last, after listeners have been told of the new
                    // value, so it sees the committed field.
                    Oncodi_conta_correnteChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key. It starts at 0, and in this class only the setter above
        /// writes it, so every change made here is reported.
        /// </summary>
        private global::System.Int32 _codi_conta_corrente;
        /// <summary>
        /// Bodyless partial declarations like this pair exist for every scalar property. Another
        /// part of the class may implement them to add logic around a change; otherwise both calls
        /// compile to nothing.
        /// </summary>
        partial void Oncodi_conta_correnteChanging(global::System.Int32 value);
        partial void Oncodi_conta_correnteChanged();
        
        /// <summary>
        /// Nullable Int16 scalar, where null means no value is stored. Unlike the key setter, this
        /// setter has no equality guard, so assigning the value it already holds still runs both
        /// hooks and both notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                // The order is the same as in every scalar setter: hook, tracker notice, write,
                // tracker notice, hook. Moving the write before ReportPropertyChanging would leave
                // the tracker without the original value it expects to capture at that point.
                Oncodi_banco_caixaChanging(value);
                ReportPropertyChanging("codi_banco_caixa");
                // SetValidValue passes a Nullable<Int16>, null included, through unchanged, and
                // the type itself enforces the range. A caller holding an int must cast, and
                // outside a checked context a cast of 40000 yields -25536 instead of failing.
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
                Oncodi_banco_caixaChanged();
            }
        }
        /// <summary>
        /// Starts as null, so an instance built without assigning this property stores no value
        /// here.
        /// </summary>
        private Nullable<global::System.Int16> _codi_banco_caixa;
        partial void Oncodi_banco_caixaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_banco_caixaChanged();
        
        /// <summary>
        /// Nullable DateTime scalar. The setter stores the value as given, including its Kind and
        /// time of day, with no normalisation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_movimento
        {
            get
            {
                return _data_movimento;
            }
            set
            {
                Ondata_movimentoChanging(value);
                ReportPropertyChanging("data_movimento");
                // The name passed to ReportPropertyChanged must exactly match the one passed to
                // ReportPropertyChanging two lines up, or the tracker treats the pair as
                // mismatched.
                _data_movimento = StructuralObject.SetValidValue(value, "data_movimento");
                ReportPropertyChanged("data_movimento");
                Ondata_movimentoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_movimento;
        partial void Ondata_movimentoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_movimentoChanged();
        
        /// <summary>
        /// String scalars use the SetValidValue overload that takes an isNullable flag. Here it is
        /// true, matching IsNullable=true on the attribute, so null is stored rather than rejected.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_movimento
        {
            get
            {
                return _tipo_movimento;
            }
            set
            {
                Ontipo_movimentoChanging(value);
                ReportPropertyChanging("tipo_movimento");
                // Only null is checked by this overload, not length or content. An empty string
                // and null are therefore both accepted and kept as given.
                _tipo_movimento = StructuralObject.SetValidValue(value, true, "tipo_movimento");
                ReportPropertyChanged("tipo_movimento");
                Ontipo_movimentoChanged();
            }
        }
        private global::System.String _tipo_movimento;
        partial void Ontipo_movimentoChanging(global::System.String value);
        partial void Ontipo_movimentoChanged();
        
        /// <summary>
        /// Nullable decimal amount, separate from the non-nullable valo_saldo further down. Nothing
        /// in this class derives either value from the other, so any link between the two amounts
        /// is kept by callers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_movimento
        {
            get
            {
                return _valo_movimento;
            }
            set
            {
                Onvalo_movimentoChanging(value);
                ReportPropertyChanging("valo_movimento");
                // SetValidValue returns the decimal unchanged, keeping its scale, so a value
                // assigned as 10.50m is stored as 10.50m, not 10.5m.
                _valo_movimento = StructuralObject.SetValidValue(value, "valo_movimento");
                ReportPropertyChanged("valo_movimento");
                Onvalo_movimentoChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_movimento;
        partial void Onvalo_movimentoChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_movimentoChanged();
        
        /// <summary>
        /// Another nullable string; null and any text pass through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hist_movimento
        {
            get
            {
                return _hist_movimento;
            }
            set
            {
                Onhist_movimentoChanging(value);
                ReportPropertyChanging("hist_movimento");
                // Passing true accepts null; with false, a null assignment would throw at this
                // step, before ReportPropertyChanged.
                _hist_movimento = StructuralObject.SetValidValue(value, true, "hist_movimento");
                ReportPropertyChanged("hist_movimento");
                Onhist_movimentoChanged();
            }
        }
        private global::System.String _hist_movimento;
        partial void Onhist_movimentoChanging(global::System.String value);
        partial void Onhist_movimentoChanged();
        
        /// <summary>
        /// Stored as a string, so a value such as "007" keeps its leading zeros, and comparisons on
        /// it are text comparisons rather than numeric ones.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_documento
        {
            get
            {
                return _nume_documento;
            }
            set
            {
                Onnume_documentoChanging(value);
                ReportPropertyChanging("nume_documento");
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
                Onnume_documentoChanged();
            }
        }
        private global::System.String _nume_documento;
        partial void Onnume_documentoChanging(global::System.String value);
        partial void Onnume_documentoChanged();
        
        /// <summary>
        /// Nullable string with the same unchecked null-allowed handling as the other string
        /// scalars.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_origem_favorecido
        {
            get
            {
                return _nome_origem_favorecido;
            }
            set
            {
                Onnome_origem_favorecidoChanging(value);
                ReportPropertyChanging("nome_origem_favorecido");
                _nome_origem_favorecido = StructuralObject.SetValidValue(value, true, "nome_origem_favorecido");
                ReportPropertyChanged("nome_origem_favorecido");
                Onnome_origem_favorecidoChanged();
            }
        }
        private global::System.String _nome_origem_favorecido;
        partial void Onnome_origem_favorecidoChanging(global::System.String value);
        partial void Onnome_origem_favorecidoChanged();
        
        /// <summary>
        /// Nullable Int16. Like every non-key setter, it reports a change even when the value is
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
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
        
        /// <summary>
        /// Nullable string. This class has no code tying its content to nome_origem_favorecido.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_origem_favorecido
        {
            get
            {
                return _tipo_origem_favorecido;
            }
            set
            {
                Ontipo_origem_favorecidoChanging(value);
                ReportPropertyChanging("tipo_origem_favorecido");
                _tipo_origem_favorecido = StructuralObject.SetValidValue(value, true, "tipo_origem_favorecido");
                ReportPropertyChanged("tipo_origem_favorecido");
                Ontipo_origem_favorecidoChanged();
            }
        }
        private global::System.String _tipo_origem_favorecido;
        partial void Ontipo_origem_favorecidoChanging(global::System.String value);
        partial void Ontipo_origem_favorecidoChanged();
        
        /// <summary>
        /// Nullable Int16 scalar alongside the geral_funcionario navigation property below. This
        /// class contains no code linking the two, so any agreement between them comes from outside
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_funcionario
        {
            get
            {
                return _codi_funcionario;
            }
            set
            {
                Oncodi_funcionarioChanging(value);
                ReportPropertyChanging("codi_funcionario");
                _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
                Oncodi_funcionarioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_funcionario;
        partial void Oncodi_funcionarioChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_funcionarioChanged();
        
        /// <summary>
        /// Nullable string stored as assigned; null is allowed by the true flag in its setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_conta_origem
        {
            get
            {
                return _tipo_conta_origem;
            }
            set
            {
                Ontipo_conta_origemChanging(value);
                ReportPropertyChanging("tipo_conta_origem");
                _tipo_conta_origem = StructuralObject.SetValidValue(value, true, "tipo_conta_origem");
                ReportPropertyChanged("tipo_conta_origem");
                Ontipo_conta_origemChanged();
            }
        }
        private global::System.String _tipo_conta_origem;
        partial void Ontipo_conta_origemChanging(global::System.String value);
        partial void Ontipo_conta_origemChanged();
        
        /// <summary>
        /// Nullable Int32 scalar alongside the cash_conta_pagar_pagamento navigation property. The
        /// setter writes only this field and does not touch the related reference.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_pagar_pagamento
        {
            get
            {
                return _codi_conta_pagar_pagamento;
            }
            set
            {
                Oncodi_conta_pagar_pagamentoChanging(value);
                ReportPropertyChanging("codi_conta_pagar_pagamento");
                _codi_conta_pagar_pagamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_pagamento");
                ReportPropertyChanged("codi_conta_pagar_pagamento");
                Oncodi_conta_pagar_pagamentoChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_conta_pagar_pagamento;
        partial void Oncodi_conta_pagar_pagamentoChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_conta_pagar_pagamentoChanged();
        
        /// <summary>
        /// Nullable Int32 scalar alongside the cash_conta_receber_recebimento reference; as with
        /// the other id-like scalars, the setter does not update the navigation property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_receber_recebimento
        {
            get
            {
                return _codi_conta_receber_recebimento;
            }
            set
            {
                Oncodi_conta_receber_recebimentoChanging(value);
                ReportPropertyChanging("codi_conta_receber_recebimento");
                _codi_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento");
                ReportPropertyChanged("codi_conta_receber_recebimento");
                Oncodi_conta_receber_recebimentoChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_conta_receber_recebimento;
        partial void Oncodi_conta_receber_recebimentoChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_conta_receber_recebimentoChanged();
        
        /// <summary>
        /// Nullable Int16, with the same range limit of -32768 to 32767 as the other Int16 scalars.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                Oncodi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                Oncodi_relacionamentoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_relacionamento;
        partial void Oncodi_relacionamentoChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_relacionamentoChanged();
        
        /// <summary>
        /// Nullable Int32 scalar alongside the cash_cheque_recebido reference below; null means no
        /// value is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_cheque
        {
            get
            {
                return _codi_cheque;
            }
            set
            {
                Oncodi_chequeChanging(value);
                ReportPropertyChanging("codi_cheque");
                _codi_cheque = StructuralObject.SetValidValue(value, "codi_cheque");
                ReportPropertyChanged("codi_cheque");
                Oncodi_chequeChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_cheque;
        partial void Oncodi_chequeChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_chequeChanged();
        
        /// <summary>
        /// Nullable Int32 scalar alongside the cash_cheque_proprio reference; it is independent of
        /// codi_cheque in this class.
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
                Oncodi_cheque_proprioChanging(value);
                ReportPropertyChanging("codi_cheque_proprio");
                _codi_cheque_proprio = StructuralObject.SetValidValue(value, "codi_cheque_proprio");
                ReportPropertyChanged("codi_cheque_proprio");
                Oncodi_cheque_proprioChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_cheque_proprio;
        partial void Oncodi_cheque_proprioChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_cheque_proprioChanged();
        
        /// <summary>
        /// Nullable Int32 scalar alongside the cash_agrupamento_conta_receber_recebimento
        /// reference.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_agrupamento_conta_receber_recebimento
        {
            get
            {
                return _codi_agrupamento_conta_receber_recebimento;
            }
            set
            {
                Oncodi_agrupamento_conta_receber_recebimentoChanging(value);
                ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                _codi_agrupamento_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
                Oncodi_agrupamento_conta_receber_recebimentoChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_agrupamento_conta_receber_recebimento;
        partial void Oncodi_agrupamento_conta_receber_recebimentoChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_agrupamento_conta_receber_recebimentoChanged();
        
        /// <summary>
        /// Non-nullable decimal and one of the five values the factory requires. An instance
        /// created with the constructor rather than the factory leaves it at 0m, which cannot be
        /// told apart from an explicit zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_saldo
        {
            get
            {
                return _valo_saldo;
            }
            set
            {
                Onvalo_saldoChanging(value);
                ReportPropertyChanging("valo_saldo");
                _valo_saldo = StructuralObject.SetValidValue(value, "valo_saldo");
                ReportPropertyChanged("valo_saldo");
                Onvalo_saldoChanged();
            }
        }
        private global::System.Decimal _valo_saldo;
        partial void Onvalo_saldoChanging(global::System.Decimal value);
        partial void Onvalo_saldoChanged();
        
        /// <summary>
        /// Non-nullable Int32, so absence cannot be expressed as null here. An unset instance holds
        /// 0, and the factory requires an explicit value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_estorno
        {
            get
            {
                return _codi_conta_corrente_estorno;
            }
            set
            {
                Oncodi_conta_corrente_estornoChanging(value);
                ReportPropertyChanging("codi_conta_corrente_estorno");
                _codi_conta_corrente_estorno = StructuralObject.SetValidValue(value, "codi_conta_corrente_estorno");
                ReportPropertyChanged("codi_conta_corrente_estorno");
                Oncodi_conta_corrente_estornoChanged();
            }
        }
        private global::System.Int32 _codi_conta_corrente_estorno;
        partial void Oncodi_conta_corrente_estornoChanging(global::System.Int32 value);
        partial void Oncodi_conta_corrente_estornoChanged();
        
        /// <summary>
        /// Non-nullable Int32 with the same rules as codi_conta_corrente_estorno: default 0,
        /// required by the factory, no equality guard in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_estornado
        {
            get
            {
                return _codi_conta_corrente_estornado;
            }
            set
            {
                Oncodi_conta_corrente_estornadoChanging(value);
                ReportPropertyChanging("codi_conta_corrente_estornado");
                _codi_conta_corrente_estornado = StructuralObject.SetValidValue(value, "codi_conta_corrente_estornado");
                ReportPropertyChanged("codi_conta_corrente_estornado");
                Oncodi_conta_corrente_estornadoChanged();
            }
        }
        private global::System.Int32 _codi_conta_corrente_estornado;
        partial void Oncodi_conta_corrente_estornadoChanging(global::System.Int32 value);
        partial void Oncodi_conta_corrente_estornadoChanged();
        
        /// <summary>
        /// Non-nullable Boolean. An instance not built through the factory starts as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_debita_ficha_funcionario
        {
            get
            {
                return _stat_debita_ficha_funcionario;
            }
            set
            {
                Onstat_debita_ficha_funcionarioChanging(value);
                ReportPropertyChanging("stat_debita_ficha_funcionario");
                _stat_debita_ficha_funcionario = StructuralObject.SetValidValue(value, "stat_debita_ficha_funcionario");
                ReportPropertyChanged("stat_debita_ficha_funcionario");
                Onstat_debita_ficha_funcionarioChanged();
            }
        }
        private global::System.Boolean _stat_debita_ficha_funcionario;
        partial void Onstat_debita_ficha_funcionarioChanging(global::System.Boolean value);
        partial void Onstat_debita_ficha_funcionarioChanged();
        
        /// <summary>
        /// Nullable Int32; null is a valid stored state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_vale_haver
        {
            get
            {
                return _codi_vale_haver;
            }
            set
            {
                Oncodi_vale_haverChanging(value);
                ReportPropertyChanging("codi_vale_haver");
                _codi_vale_haver = StructuralObject.SetValidValue(value, "codi_vale_haver");
                ReportPropertyChanged("codi_vale_haver");
                Oncodi_vale_haverChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_vale_haver;
        partial void Oncodi_vale_haverChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_vale_haverChanged();
        
        /// <summary>
        /// Nullable string, accepted as given, null included.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_documento
        {
            get
            {
                return _tipo_documento;
            }
            set
            {
                Ontipo_documentoChanging(value);
                ReportPropertyChanging("tipo_documento");
                _tipo_documento = StructuralObject.SetValidValue(value, true, "tipo_documento");
                ReportPropertyChanged("tipo_documento");
                Ontipo_documentoChanged();
            }
        }
        private global::System.String _tipo_documento;
        partial void Ontipo_documentoChanging(global::System.String value);
        partial void Ontipo_documentoChanged();
        
        /// <summary>
        /// Nullable Int16 scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_fazenda
        {
            get
            {
                return _codi_fazenda;
            }
            set
            {
                Oncodi_fazendaChanging(value);
                ReportPropertyChanging("codi_fazenda");
                _codi_fazenda = StructuralObject.SetValidValue(value, "codi_fazenda");
                ReportPropertyChanged("codi_fazenda");
                Oncodi_fazendaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_fazenda;
        partial void Oncodi_fazendaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_fazendaChanged();
        
        /// <summary>
        /// Last scalar property. Its string setter follows the same null-allowed sequence as the
        /// others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_lancamento
        {
            get
            {
                return _tipo_lancamento;
            }
            set
            {
                Ontipo_lancamentoChanging(value);
                ReportPropertyChanging("tipo_lancamento");
                _tipo_lancamento = StructuralObject.SetValidValue(value, true, "tipo_lancamento");
                ReportPropertyChanged("tipo_lancamento");
                Ontipo_lancamentoChanged();
            }
        }
        private global::System.String _tipo_lancamento;
        partial void Ontipo_lancamentoChanging(global::System.String value);
        partial void Ontipo_lancamentoChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_chequecash_conta_corrente", "cash_cheque_recebido")]
        public cash_cheque_recebido cash_cheque_recebido
        {
            get
            {
                // XmlSerializer and SOAP serialization skip this property while DataContract
                // serialization includes it. The getter reads Value from the EntityReference for
                // this relationship and role, and Value is null whenever the reference holds no
                // entity, which also happens when a related row exists but has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido>("CashModelo.cash_chequecash_conta_corrente", "cash_cheque_recebido").Value;
            }
            // Assigning Value, null included, changes the relationship itself, and null removes
            // the link. This differs from the cash_cheque_recebidoReference setter below, where
            // null is ignored.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido>("CashModelo.cash_chequecash_conta_corrente", "cash_cheque_recebido").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_cheque_recebido> cash_cheque_recebidoReference
        {
            get
            {
                // Returns the EntityReference object itself, so callers can call Load, check
                // IsLoaded or read its EntityKey without going through the related entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido>("CashModelo.cash_chequecash_conta_corrente", "cash_cheque_recebido");
            }
            set
            {
                // Null is skipped, so assigning null leaves the current reference untouched. A
                // non-null reference is handed to InitializeRelatedReference, which binds it to
                // this entity under the same relationship and role names the getters use.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_cheque_recebido>("CashModelo.cash_chequecash_conta_corrente", "cash_cheque_recebido", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriocash_conta_corrente", "cash_cheque_proprio")]
        public cash_cheque_proprio cash_cheque_proprio
        {
            get
            {
                // Same pattern as cash_cheque_recebido, but through the
                // cash_cheque_propriocash_conta_corrente relationship. A null result means no
                // entity is currently held.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_corrente", "cash_cheque_proprio").Value;
            }
            // Setting Value to null here unlinks the related cash_cheque_proprio.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_corrente", "cash_cheque_proprio").Value = value;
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
                // Returns the underlying EntityReference for Load and IsLoaded checks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_corrente", "cash_cheque_proprio");
            }
            set
            {
                // The null guard makes this setter a no-op for null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_cheque_proprio>("CashModelo.cash_cheque_propriocash_conta_corrente", "cash_cheque_proprio", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente_rateio")]
        public EntityCollection<cash_conta_corrente_rateio> cash_conta_corrente_rateio
        {
            get
            {
                // Returns the EntityCollection for this relationship, which holds only the items
                // loaded or added so far. Its Count therefore reflects memory, not the stored
                // rows, until Load is called.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente_rateio>("CashModelo.cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente_rateio");
            }
            set
            {
                // Only a non-null collection is handed to InitializeRelatedCollection. Items are
                // added or removed through the collection the getter returns, and assigning null
                // leaves it unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente_rateio>("CashModelo.cash_conta_correntecash_conta_corrente_rateio", "cash_conta_corrente_rateio", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_pagar_pagamento")]
        public cash_conta_pagar_pagamento cash_conta_pagar_pagamento
        {
            get
            {
                // Reads the related cash_conta_pagar_pagamento, or null when the reference holds
                // none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_pagar_pagamento").Value;
            }
            // Writing Value, null included, changes the link, and this setter has no null guard.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_pagar_pagamento").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar_pagamento> cash_conta_pagar_pagamentoReference
        {
            get
            {
                // Exposes the reference object so callers can load or inspect it directly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_pagar_pagamento");
            }
            set
            {
                // Null is ignored; a non-null reference is bound through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_correntecash_conta_pagar_pagamento", "cash_conta_pagar_pagamento", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_receber_recebimento", "cash_conta_receber_recebimento")]
        public cash_conta_receber_recebimento cash_conta_receber_recebimento
        {
            get
            {
                // Returns the related cash_conta_receber_recebimento or null, with the same
                // loaded-or-assigned rule as the other references.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_conta_receber_recebimento", "cash_conta_receber_recebimento").Value;
            }
            // Assigning null here removes the relationship rather than being ignored.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_conta_receber_recebimento", "cash_conta_receber_recebimento").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_receber_recebimento> cash_conta_receber_recebimentoReference
        {
            get
            {
                // Returns the EntityReference for this role, the handle to use for explicit
                // loading.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_conta_receber_recebimento", "cash_conta_receber_recebimento");
            }
            set
            {
                // The guard skips null, so this setter changes nothing unless given a reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_conta_receber_recebimento", "cash_conta_receber_recebimento", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente_transferencia")]
        public EntityCollection<cash_conta_corrente_transferencia> cash_transferencia_origem
        {
            get
            {
                // Uses the relationship cash_conta_corrente_transferenciacash_conta_corrente.
                // cash_transferencia_destino below has the same element type and role name but the
                // reversed relationship name, and that string alone keeps the two collections
                // apart.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente_transferencia");
            }
            set
            {
                // Non-null values only; the collection is bound under this property's relationship
                // string, not the destino one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente_transferencia", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_banco_caixa", "cash_banco_caixa")]
        public cash_banco_caixa cash_banco_caixa
        {
            get
            {
                // Reads the related cash_banco_caixa through the
                // cash_conta_correntecash_banco_caixa relationship. The codi_banco_caixa scalar
                // above is not read or written here.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_conta_correntecash_banco_caixa", "cash_banco_caixa").Value;
            }
            // Assigning Value, null included, changes which cash_banco_caixa is linked.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_conta_correntecash_banco_caixa", "cash_banco_caixa").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_banco_caixa> cash_banco_caixaReference
        {
            get
            {
                // Returns the reference object for loading or key inspection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_conta_correntecash_banco_caixa", "cash_banco_caixa");
            }
            set
            {
                // Null is skipped; a non-null reference is initialised for this relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_banco_caixa>("CashModelo.cash_conta_correntecash_banco_caixa", "cash_banco_caixa", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntegeral_funcionario", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get
            {
                // Reads the related geral_funcionario, or null when none is held.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_conta_correntegeral_funcionario", "geral_funcionario").Value;
            }
            // Null removes the link, and no scalar field is updated by this setter.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_conta_correntegeral_funcionario", "geral_funcionario").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_funcionario> geral_funcionarioReference
        {
            get
            {
                // Returns the EntityReference for the geral_funcionario role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_conta_correntegeral_funcionario", "geral_funcionario");
            }
            set
            {
                // Ignores null and binds any other reference through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("CashModelo.cash_conta_correntegeral_funcionario", "geral_funcionario", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento")]
        public cash_agrupamento_conta_receber_recebimento cash_agrupamento_conta_receber_recebimento
        {
            get
            {
                // Reads the related cash_agrupamento_conta_receber_recebimento through a
                // relationship name that must match the model exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento").Value;
            }
            // Assigning Value, null included, changes the link without touching
            // codi_agrupamento_conta_receber_recebimento.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_agrupamento_conta_receber_recebimento> cash_agrupamento_conta_receber_recebimentoReference
        {
            get
            {
                // Returns the EntityReference handle for this role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento");
            }
            set
            {
                // The null guard leaves the existing reference in place when given null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_folha_pagamento", "cash_folha_pagamento")]
        public EntityCollection<cash_folha_pagamento> cash_folha_pagamento
        {
            get
            {
                // Returns the cash_folha_pagamento collection. Its contents are the items loaded
                // or added so far, not necessarily every stored row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_folha_pagamento>("CashModelo.cash_conta_correntecash_folha_pagamento", "cash_folha_pagamento");
            }
            set
            {
                // Only a non-null collection is bound.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_folha_pagamento>("CashModelo.cash_conta_correntecash_folha_pagamento", "cash_folha_pagamento", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente_transferencia")]
        public EntityCollection<cash_conta_corrente_transferencia> cash_transferencia_destino
        {
            get
            {
                // Uses the relationship cash_conta_correntecash_conta_corrente_transferencia,
                // distinct from the one behind cash_transferencia_origem even though both return
                // the same element type.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente_transferencia>("CashModelo.cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente_transferencia");
            }
            set
            {
                // Null is ignored, and a non-null collection is bound under the destino
                // relationship string.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente_transferencia>("CashModelo.cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente_transferencia", value);
                }
            }
        }

        #endregion
    }

    #endregion

}
