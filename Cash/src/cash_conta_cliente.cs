/*
 * Defines cash_conta_cliente as an Entity Framework entity of the CashModelo model, mapped to the
 * cash_conta_cliente entity type and derived from EntityObject so an object context can track it.
 * Every scalar setter follows the same sequence: a partial Changing hook, ReportPropertyChanging,
 * a SetValidValue check, the field write, ReportPropertyChanged, then a partial Changed hook. The
 * tracker needs that Changing/Changed pairing to record the original value and mark the property
 * modified. The three navigation properties do not keep fields of their own. They read and write
 * the related entity through the RelationshipManager, keyed by relationship name and target role.
 * The class is partial, so other declarations can implement the hooks.
 */
namespace Cash
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Titanium;

    [EdmEntityTypeAttribute(NamespaceName = "CashModelo", Name = "cash_conta_cliente")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class cash_conta_cliente : EntityObject
    {
        /// <summary>
        /// Builds a detached instance from exactly the nine scalar properties whose EDM attribute
        /// says IsNullable = false. Every nullable property is left null, and every navigation
        /// property is left empty. Each value goes through the public setter, so partial hooks and
        /// change notifications run just as they would for a later assignment. The returned object
        /// belongs to no context until the caller attaches it or adds it.
        /// </summary>
        public static cash_conta_cliente Createcash_conta_cliente(int codi_conta_cliente, decimal valo_movimento, int codi_conta_estorno, int codi_conta_receber_recebimento, int codi_conta_corrente, short codi_banco_caixa_destino, int codi_caixa_diario, int codi_conta_estornado, decimal valo_saldo)
        {
            // A plain constructor call. No context tracks this object yet, so the
            // ReportPropertyChanging and ReportPropertyChanged calls made during the assignments
            // below only raise property-change events.
            cash_conta_cliente cash_conta_cliente = new cash_conta_cliente();
            // The key setter compares before writing. When 0 is passed, 0 != 0 is false, so no
            // hook or notification runs and the field keeps its default of 0.
            cash_conta_cliente.codi_conta_cliente = codi_conta_cliente;
            cash_conta_cliente.valo_movimento = valo_movimento;
            cash_conta_cliente.codi_conta_estorno = codi_conta_estorno;
            cash_conta_cliente.codi_conta_receber_recebimento = codi_conta_receber_recebimento;
            cash_conta_cliente.codi_conta_corrente = codi_conta_corrente;
            cash_conta_cliente.codi_banco_caixa_destino = codi_banco_caixa_destino;
            cash_conta_cliente.codi_caixa_diario = codi_caixa_diario;
            cash_conta_cliente.codi_conta_estornado = codi_conta_estornado;
            // The caller receives the same instance that was assigned above. It is not a copy.
            cash_conta_cliente.valo_saldo = valo_saldo;
            return cash_conta_cliente;
        }

        /// <summary>
        /// Backing field for the entity key. It is read and written only through the
        /// codi_conta_cliente property.
        /// </summary>
        private int _codi_conta_cliente;

        /// <summary>
        /// EntityKeyProperty = true makes this the entity key, and IsNullable = false means the
        /// model never expects a missing value. DataMember includes it in DataContract
        /// serialization.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_cliente
        {
            get
            {
                return _codi_conta_cliente;
            }
            // This is the only setter in the class that checks for equality first. Assigning the
            // current value again sends nothing to the change tracker, so the key is never
            // reported as modified without a real change.
            set
            {
                if (_codi_conta_cliente != value)
                {
                    // The hook runs before the tracker is told anything. If an implementation
                    // throws, the field stays unchanged and no change is reported.
                    codi_conta_clienteChanging(value);
                    // This call must come before the write. It lets the state entry capture the
                    // value the property had before the change.
                    ReportPropertyChanging("codi_conta_cliente");
                    // For a non-nullable int this overload simply returns the value. The call
                    // keeps the same pattern as the other setters.
                    _codi_conta_cliente = StructuralObject.SetValidValue(value, "codi_conta_cliente");
                    // After the write, this notifies the tracker and raises PropertyChanged, which
                    // marks the property as modified on a tracked entity.
                    ReportPropertyChanged("codi_conta_cliente");
                    // The Changed hook runs last, so an implementation sees the new value already
                    // stored and already reported.
                    codi_conta_clienteChanged();
                }
            }
        }
        #region Métodos de Modificação Primitivos
    
        /// <summary>
        /// If no implementing declaration exists in another part of this partial class, the
        /// language removes these partial methods and every call to them.
        /// </summary>
        partial void codi_conta_clienteChanging(int value);
        partial void codi_conta_clienteChanged();

        #endregion

        /// <summary>
        /// A nullable short, so null is a legal state and is the value left by the factory method.
        /// </summary>
        private Nullable<short> _codi_empresa;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                // There is no equality guard here, unlike the key setter. Assigning the same value
                // still runs both hooks and both notifications, so a tracked entity can be marked
                // modified without any real difference.
                codi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                codi_empresaChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_empresaChanging(Nullable<short> value);
        partial void codi_empresaChanged();

        #endregion

        /// <summary>
        /// A nullable DateTime. The factory never sets it, so new instances hold null until a value
        /// is assigned.
        /// </summary>
        private Nullable<System.DateTime> _data_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> data_movimento
        {
            get
            {
                return _data_movimento;
            }
            set
            {
                data_movimentoChanging(value);
                ReportPropertyChanging("data_movimento");
                // SetValidValue accepts null here because the property type is Nullable<DateTime>.
                _data_movimento = StructuralObject.SetValidValue(value, "data_movimento");
                ReportPropertyChanged("data_movimento");
                data_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void data_movimentoChanging(Nullable<System.DateTime> value);
        partial void data_movimentoChanged();

        #endregion

        /// <summary>
        /// Backing field for a string property that the EDM attribute declares nullable.
        /// </summary>
        private string _desc_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string desc_movimento
        {
            get
            {
                return _desc_movimento;
            }
            set
            {
                desc_movimentoChanging(value);
                ReportPropertyChanging("desc_movimento");
                // The string overload takes an isNullable flag. Passing true lets null through,
                // whereas false would make SetValidValue reject null with an exception.
                _desc_movimento = StructuralObject.SetValidValue(value, true, "desc_movimento");
                ReportPropertyChanged("desc_movimento");
                desc_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void desc_movimentoChanging(string value);
        partial void desc_movimentoChanged();

        #endregion

        /// <summary>
        /// A non-nullable decimal, so the factory method must supply it. It cannot be left null.
        /// </summary>
        private decimal _valo_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public decimal valo_movimento
        {
            get
            {
                return _valo_movimento;
            }
            set
            {
                valo_movimentoChanging(value);
                ReportPropertyChanging("valo_movimento");
                // Decimal values pass through SetValidValue unchanged. No rounding or scale check
                // happens here.
                _valo_movimento = StructuralObject.SetValidValue(value, "valo_movimento");
                ReportPropertyChanged("valo_movimento");
                valo_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void valo_movimentoChanging(decimal value);
        partial void valo_movimentoChanged();

        #endregion

        /// <summary>
        /// Backing field for a nullable string. The factory method does not set it.
        /// </summary>
        private string _tipo_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string tipo_movimento
        {
            get
            {
                return _tipo_movimento;
            }
            set
            {
                tipo_movimentoChanging(value);
                ReportPropertyChanging("tipo_movimento");
                // Passing true here allows null, as in desc_movimento.
                _tipo_movimento = StructuralObject.SetValidValue(value, true, "tipo_movimento");
                ReportPropertyChanged("tipo_movimento");
                tipo_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void tipo_movimentoChanging(string value);
        partial void tipo_movimentoChanged();

        #endregion

        /// <summary>
        /// A nullable short. Inside this class it is stored independently of the
        /// geral_relacionamento navigation property, and no setter here copies one into the other.
        /// </summary>
        private Nullable<short> _codi_relacionamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                codi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                // Null passes through unchanged because the property type is Nullable<short>.
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                codi_relacionamentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_relacionamentoChanging(Nullable<short> value);
        partial void codi_relacionamentoChanged();

        #endregion

        /// <summary>
        /// Backing field for another nullable string. New instances hold null.
        /// </summary>
        private string _tipo_origem_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string tipo_origem_movimento
        {
            get
            {
                return _tipo_origem_movimento;
            }
            set
            {
                tipo_origem_movimentoChanging(value);
                ReportPropertyChanging("tipo_origem_movimento");
                // Passing true as the isNullable flag allows null through.
                _tipo_origem_movimento = StructuralObject.SetValidValue(value, true, "tipo_origem_movimento");
                ReportPropertyChanged("tipo_origem_movimento");
                tipo_origem_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void tipo_origem_movimentoChanging(string value);
        partial void tipo_origem_movimentoChanged();

        #endregion

        /// <summary>
        /// A non-nullable int that the factory method requires. Objects built with a plain
        /// constructor hold 0 until it is assigned.
        /// </summary>
        private int _codi_conta_estorno;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_estorno
        {
            get
            {
                return _codi_conta_estorno;
            }
            set
            {
                codi_conta_estornoChanging(value);
                ReportPropertyChanging("codi_conta_estorno");
                // An int has no invalid value to reject here, so the assigned value is stored as
                // given.
                _codi_conta_estorno = StructuralObject.SetValidValue(value, "codi_conta_estorno");
                ReportPropertyChanged("codi_conta_estorno");
                codi_conta_estornoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_estornoChanging(int value);
        partial void codi_conta_estornoChanged();

        #endregion

        /// <summary>
        /// A non-nullable int and one of the nine factory parameters.
        /// </summary>
        private int _codi_conta_receber_recebimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_receber_recebimento
        {
            get
            {
                return _codi_conta_receber_recebimento;
            }
            set
            {
                codi_conta_receber_recebimentoChanging(value);
                ReportPropertyChanging("codi_conta_receber_recebimento");
                // Change notifications fire on every assignment, including one that repeats the
                // current value.
                _codi_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento");
                ReportPropertyChanged("codi_conta_receber_recebimento");
                codi_conta_receber_recebimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_receber_recebimentoChanging(int value);
        partial void codi_conta_receber_recebimentoChanged();

        #endregion

        /// <summary>
        /// Declared Nullable&lt;int&gt; in this entity, so it is not among the factory parameters
        /// and stays null unless it is assigned.
        /// </summary>
        private Nullable<int> _codi_conta_pagar_pagamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> codi_conta_pagar_pagamento
        {
            get
            {
                return _codi_conta_pagar_pagamento;
            }
            set
            {
                codi_conta_pagar_pagamentoChanging(value);
                ReportPropertyChanging("codi_conta_pagar_pagamento");
                // Null is accepted because the property type is Nullable<int>.
                _codi_conta_pagar_pagamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_pagamento");
                ReportPropertyChanged("codi_conta_pagar_pagamento");
                codi_conta_pagar_pagamentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_pagar_pagamentoChanging(Nullable<int> value);
        partial void codi_conta_pagar_pagamentoChanged();

        #endregion

        /// <summary>
        /// A non-nullable int. In this class it is stored separately from the cash_conta_corrente
        /// navigation property further down.
        /// </summary>
        private int _codi_conta_corrente;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_corrente
        {
            get
            {
                return _codi_conta_corrente;
            }
            set
            {
                codi_conta_correnteChanging(value);
                ReportPropertyChanging("codi_conta_corrente");
                // The value is stored as given. No range or existence check happens here.
                _codi_conta_corrente = StructuralObject.SetValidValue(value, "codi_conta_corrente");
                ReportPropertyChanged("codi_conta_corrente");
                codi_conta_correnteChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_correnteChanging(int value);
        partial void codi_conta_correnteChanged();

        #endregion

        /// <summary>
        /// Backing field for a nullable string. The factory method leaves it null.
        /// </summary>
        private string _nume_documento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string nume_documento
        {
            get
            {
                return _nume_documento;
            }
            set
            {
                nume_documentoChanging(value);
                ReportPropertyChanging("nume_documento");
                // Passing true as the isNullable flag allows null through.
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
                nume_documentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void nume_documentoChanging(string value);
        partial void nume_documentoChanged();

        #endregion

        /// <summary>
        /// Backing field for a nullable string that the factory method does not set.
        /// </summary>
        private string _tipo_destino_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string tipo_destino_movimento
        {
            get
            {
                return _tipo_destino_movimento;
            }
            set
            {
                tipo_destino_movimentoChanging(value);
                ReportPropertyChanging("tipo_destino_movimento");
                // Passing true as the isNullable flag allows null through.
                _tipo_destino_movimento = StructuralObject.SetValidValue(value, true, "tipo_destino_movimento");
                ReportPropertyChanged("tipo_destino_movimento");
                tipo_destino_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void tipo_destino_movimentoChanging(string value);
        partial void tipo_destino_movimentoChanged();

        #endregion

        /// <summary>
        /// A short rather than an int, so the factory parameter is also typed short, and callers
        /// passing an int literal outside the short range get a compile error.
        /// </summary>
        private short _codi_banco_caixa_destino;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public short codi_banco_caixa_destino
        {
            get
            {
                return _codi_banco_caixa_destino;
            }
            set
            {
                codi_banco_caixa_destinoChanging(value);
                ReportPropertyChanging("codi_banco_caixa_destino");
                // The non-nullable short overload returns the value unchanged.
                _codi_banco_caixa_destino = StructuralObject.SetValidValue(value, "codi_banco_caixa_destino");
                ReportPropertyChanged("codi_banco_caixa_destino");
                codi_banco_caixa_destinoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_banco_caixa_destinoChanging(short value);
        partial void codi_banco_caixa_destinoChanged();

        #endregion

        /// <summary>
        /// A non-nullable int. In this class it is stored separately from the cash_caixa_diario
        /// navigation property below.
        /// </summary>
        private int _codi_caixa_diario;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_caixa_diario
        {
            get
            {
                return _codi_caixa_diario;
            }
            set
            {
                codi_caixa_diarioChanging(value);
                ReportPropertyChanging("codi_caixa_diario");
                // The value is stored as given. No range or existence check happens here.
                _codi_caixa_diario = StructuralObject.SetValidValue(value, "codi_caixa_diario");
                ReportPropertyChanged("codi_caixa_diario");
                codi_caixa_diarioChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_caixa_diarioChanging(int value);
        partial void codi_caixa_diarioChanged();

        #endregion

        /// <summary>
        /// A non-nullable int and the last of the key-like integers the factory method takes.
        /// </summary>
        private int _codi_conta_estornado;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_estornado
        {
            get
            {
                return _codi_conta_estornado;
            }
            set
            {
                codi_conta_estornadoChanging(value);
                ReportPropertyChanging("codi_conta_estornado");
                // Change notifications fire on every assignment, including one that repeats the
                // current value.
                _codi_conta_estornado = StructuralObject.SetValidValue(value, "codi_conta_estornado");
                ReportPropertyChanged("codi_conta_estornado");
                codi_conta_estornadoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_estornadoChanging(int value);
        partial void codi_conta_estornadoChanged();

        #endregion

        /// <summary>
        /// A non-nullable decimal and the last factory parameter. The shown code does not derive it
        /// from valo_movimento.
        /// </summary>
        private decimal _valo_saldo;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public decimal valo_saldo
        {
            get
            {
                return _valo_saldo;
            }
            set
            {
                valo_saldoChanging(value);
                ReportPropertyChanging("valo_saldo");
                // Decimal values are stored unchanged. SetValidValue does no rounding here.
                _valo_saldo = StructuralObject.SetValidValue(value, "valo_saldo");
                ReportPropertyChanged("valo_saldo");
                valo_saldoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void valo_saldoChanging(decimal value);
        partial void valo_saldoChanged();

        #endregion

    
    
        /// <summary>
        /// A navigation property with no backing field. XmlIgnore and SoapIgnore exclude it from
        /// XML and SOAP serialization, while DataMember keeps it in DataContract serialization,
        /// where IsReference on the class keeps cycles intact.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_clientegeral_relacionamento", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                // Looks up the reference end by the relationship name and target role, then
                // returns its Value. The result is null when no related entity is loaded or
                // attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_clientegeral_relacionamento", "geral_relacionamento").Value;
            }
            // Assigning Value sets or replaces the related entity through the relationship
            // manager. Assigning null clears the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_clientegeral_relacionamento", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides the raw reference from designers and property grids. DataMember
        /// still serializes it, so the relationship survives a DataContract round trip.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                // Returns the EntityReference object itself rather than the related entity.
                // Callers can use it to load or inspect the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_clientegeral_relacionamento", "geral_relacionamento");
            }
            set
            {
                // A null assignment is ignored, so an existing reference is never replaced by
                // null. A non-null value initializes the relationship, typically when a
                // deserialized reference is restored.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.cash_conta_clientegeral_relacionamento", "geral_relacionamento", value);
                }
            }
        }
    
        /// <summary>
        /// Navigation property to cash_caixa_diario through the relationship named below. It
        /// follows the same get-and-set pattern as geral_relacionamento.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_clientecash_caixa_diario", "cash_caixa_diario")]
        public cash_caixa_diario cash_caixa_diario
        {
            get
            {
                // Returns the related entity, or null when the reference holds none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.cash_conta_clientecash_caixa_diario", "cash_caixa_diario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.cash_conta_clientecash_caixa_diario", "cash_caixa_diario").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides this from designers. DataMember keeps it for serialization.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_caixa_diario> cash_caixa_diarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.cash_conta_clientecash_caixa_diario", "cash_caixa_diario");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is handed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_caixa_diario>("CashModelo.cash_conta_clientecash_caixa_diario", "cash_caixa_diario", value);
                }
            }
        }
    
        /// <summary>
        /// Navigation property to cash_conta_corrente. XML and SOAP serialization skip it, while
        /// DataContract serialization keeps it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_clientecash_conta_corrente", "cash_conta_corrente")]
        public cash_conta_corrente cash_conta_corrente
        {
            get
            {
                // Returns the related entity, or null when the reference holds none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_clientecash_conta_corrente", "cash_conta_corrente").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_clientecash_conta_corrente", "cash_conta_corrente").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides this from designers. DataMember keeps it for serialization.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_corrente> cash_conta_correnteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_clientecash_conta_corrente", "cash_conta_corrente");
            }
            set
            {
                // As in the other Reference setters, null leaves the current reference as it is.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_corrente>("CashModelo.cash_conta_clientecash_conta_corrente", "cash_conta_corrente", value);
                }
            }
        }
    
    }
}
