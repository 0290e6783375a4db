/*
 * Defines an Entity Framework entity of the CashModelo model that holds one cash_caixa_diario row.
 * Each scalar property wraps a private field and brackets every write with ReportPropertyChanging
 * and ReportPropertyChanged, so the object context's change tracker and any property-change
 * listeners see the edit. Navigation properties keep no fields of their own. Each access asks the
 * entity's RelationshipManager for the related end by relationship name and role name. The static
 * factory fills exactly the five properties the model marks non-nullable, and every other property
 * stays null until it is set.
 */
namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The EdmEntityType attribute binds this class to the model's type by namespace and name, so
    /// these strings must match the conceptual model or mapping fails at runtime. DataContract with
    /// IsReference=true makes the serializer keep object identity, so cycles between this entity
    /// and its related entities serialize as references instead of recursing.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_caixa_diario")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_caixa_diario : EntityObject
    {

        /// <param name="codi_caixa_diario">Initial value of the codi_caixa_diario property.</param>
        /// <param name="codi_caixa_diario_estornado">Initial value of the codi_caixa_diario_estornado property.</param>
        /// <param name="codi_caixa_diario_estorno">Initial value of the codi_caixa_diario_estorno property.</param>
        /// <param name="stat_debita_ficha_funcionario">Initial value of the stat_debita_ficha_funcionario property.</param>
        /// <param name="stat_nao_altera_saldo">Initial value of the stat_nao_altera_saldo property.</param>
        public static cash_caixa_diario Createcash_caixa_diario(global::System.Int32 codi_caixa_diario, global::System.Int32 codi_caixa_diario_estornado, global::System.Int32 codi_caixa_diario_estorno, global::System.Boolean stat_debita_ficha_funcionario, global::System.Boolean stat_nao_altera_saldo)
        {
            // The factory runs every value through the public setters, so change notifications
            // fire even for a brand-new object that no context tracks yet.
            cash_caixa_diario cash_caixa_diario = new cash_caixa_diario();
            // The key setter skips equal values, so with codi_caixa_diario = 0 the field already
            // holds the default 0 and no change is reported; any other value, say 15, is reported
            // and stored.
            cash_caixa_diario.codi_caixa_diario = codi_caixa_diario;
            cash_caixa_diario.codi_caixa_diario_estornado = codi_caixa_diario_estornado;
            cash_caixa_diario.codi_caixa_diario_estorno = codi_caixa_diario_estorno;
            cash_caixa_diario.stat_debita_ficha_funcionario = stat_debita_ficha_funcionario;
            // After this line all nullable properties are still null and the navigation ends are
            // empty, for example Createcash_caixa_diario(1, 0, 0, false, false) gives a row with
            // no date, value or document.
            cash_caixa_diario.stat_nao_altera_saldo = stat_nao_altera_saldo;
            return cash_caixa_diario;
        }

        #region Primitive Properties

        /// <summary>
        /// Entity key of the row; EntityKeyProperty=true makes the context use it for identity and
        /// lookups, so two entities with the same value cannot be tracked together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]

        [DataMemberAttribute()]

        public global::System.Int32 codi_caixa_diario
        {
            get
            {
                return _codi_caixa_diario;
            }
            set
            {
                // Only the key setter compares before writing; the change tracker rejects changes
                // to key values on an attached entity, so the guard lets an equal assignment
                // through without raising that error.
                if (_codi_caixa_diario != value)
                {
                    ReportPropertyChanging("codi_caixa_diario");
                    // For a non-nullable Int32, SetValidValue returns the value unchanged; the
                    // call stays so every property writes through the same validation path.
                    _codi_caixa_diario = StructuralObject.SetValidValue(value, "codi_caixa_diario");
                    ReportPropertyChanged("codi_caixa_diario");
                }
            }
        }
        /// <summary>
        /// Backing field for the key; written only through the setter so the tracker sees each
        /// change.
        /// </summary>
        private global::System.Int32 _codi_caixa_diario;

        /// <summary>
        /// Nullable integer column; unlike the key setter, this one reports a change on every
        /// assignment, even when the new value equals the old one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int32> codi_caixa_diario_controle
        {
            get
            {
                return _codi_caixa_diario_controle;
            }
            set
            {
                // Changing must come before the field write so the tracker can capture the
                // original value, and Changed must come after it so the property is marked
                // modified and listeners read the new value.
                ReportPropertyChanging("codi_caixa_diario_controle");
                _codi_caixa_diario_controle = StructuralObject.SetValidValue(value, "codi_caixa_diario_controle");
                ReportPropertyChanged("codi_caixa_diario_controle");
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario_controle;

        /// <summary>
        /// Nullable date column; null means no date is stored, and the value passes through without
        /// conversion.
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
                // Same notification bracket as the other scalars, so assigning the same date again
                // still counts as an edit for the tracker.
                ReportPropertyChanging("data_movimento");
                _data_movimento = StructuralObject.SetValidValue(value, "data_movimento");
                ReportPropertyChanged("data_movimento");
            }
        }
        private Nullable<global::System.DateTime> _data_movimento;

        /// <summary>
        /// String column the model allows to be null.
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
                ReportPropertyChanging("tipo_movimento");
                // The true argument tells SetValidValue that null is acceptable; with false it
                // would throw a constraint error on null instead of storing it.
                _tipo_movimento = StructuralObject.SetValidValue(value, true, "tipo_movimento");
                ReportPropertyChanged("tipo_movimento");
            }
        }
        private global::System.String _tipo_movimento;

        /// <summary>
        /// Nullable decimal column; any decimal value, including zero or a negative one, is
        /// accepted as it is.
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
                ReportPropertyChanging("valo_movimento");
                // No range or sign check happens here, so callers must enforce any rule on the
                // amount before assigning it.
                _valo_movimento = StructuralObject.SetValidValue(value, "valo_movimento");
                ReportPropertyChanged("valo_movimento");
            }
        }
        private Nullable<global::System.Decimal> _valo_movimento;

        /// <summary>
        /// Nullable string column; length is not checked here, so a value longer than the database
        /// column allows fails only when changes are saved.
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
                ReportPropertyChanging("hist_movimento");
                // Passing true again accepts null, so clearing this text is a valid assignment.
                _hist_movimento = StructuralObject.SetValidValue(value, true, "hist_movimento");
                ReportPropertyChanged("hist_movimento");
            }
        }
        private global::System.String _hist_movimento;

        /// <summary>
        /// Nullable string column stored as text, not as a number, so leading zeros or letters
        /// survive unchanged.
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
                ReportPropertyChanging("nume_documento");
                // Accepts null through the same nullable flag as the other strings.
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
            }
        }
        private global::System.String _nume_documento;

        /// <summary>
        /// Nullable integer link column; it is a plain scalar here and carries no navigation
        /// property of its own in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int32> codi_conta_corrente
        {
            get
            {
                return _codi_conta_corrente;
            }
            set
            {
                ReportPropertyChanging("codi_conta_corrente");
                _codi_conta_corrente = StructuralObject.SetValidValue(value, "codi_conta_corrente");
                ReportPropertyChanged("codi_conta_corrente");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_corrente;

        /// <summary>
        /// Nullable integer column that shares its name with the cash_conta_pagar_pagamento
        /// navigation property declared below.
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
                ReportPropertyChanging("codi_conta_pagar_pagamento");
                _codi_conta_pagar_pagamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_pagamento");
                ReportPropertyChanged("codi_conta_pagar_pagamento");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_pagar_pagamento;

        /// <summary>
        /// Nullable integer column whose name matches the cash_conta_receber_recebimento navigation
        /// property below; setting one does not assign the other in this code.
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
                ReportPropertyChanging("codi_conta_receber_recebimento");
                _codi_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento");
                ReportPropertyChanged("codi_conta_receber_recebimento");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_receber_recebimento;

        /// <summary>
        /// Nullable integer column with no navigation counterpart in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int32> codi_devolucao_venda
        {
            get
            {
                return _codi_devolucao_venda;
            }
            set
            {
                ReportPropertyChanging("codi_devolucao_venda");
                _codi_devolucao_venda = StructuralObject.SetValidValue(value, "codi_devolucao_venda");
                ReportPropertyChanged("codi_devolucao_venda");
            }
        }
        private Nullable<global::System.Int32> _codi_devolucao_venda;

        /// <summary>
        /// Nullable Int16 column, so assignable values range from -32768 to 32767 or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int16> tipo_origem_movimento
        {
            get
            {
                return _tipo_origem_movimento;
            }
            set
            {
                // Reported on every assignment, with no equality check, like the other non-key
                // scalars.
                ReportPropertyChanging("tipo_origem_movimento");
                _tipo_origem_movimento = StructuralObject.SetValidValue(value, "tipo_origem_movimento");
                ReportPropertyChanged("tipo_origem_movimento");
            }
        }
        private Nullable<global::System.Int16> _tipo_origem_movimento;

        /// <summary>
        /// Non-nullable integer, so it can never hold null and defaults to 0 when the factory is
        /// not used.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]

        [DataMemberAttribute()]

        public global::System.Int32 codi_caixa_diario_estornado
        {
            get
            {
                return _codi_caixa_diario_estornado;
            }
            set
            {
                // Unlike the key, this non-nullable property has no equality guard, so an equal
                // value still marks the entity modified.
                ReportPropertyChanging("codi_caixa_diario_estornado");
                _codi_caixa_diario_estornado = StructuralObject.SetValidValue(value, "codi_caixa_diario_estornado");
                ReportPropertyChanged("codi_caixa_diario_estornado");
            }
        }
        private global::System.Int32 _codi_caixa_diario_estornado;

        /// <summary>
        /// Non-nullable integer column set by the factory alongside codi_caixa_diario_estornado.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]

        [DataMemberAttribute()]

        public global::System.Int32 codi_caixa_diario_estorno
        {
            get
            {
                return _codi_caixa_diario_estorno;
            }
            set
            {
                // Same unconditional notification bracket as the other non-key properties.
                ReportPropertyChanging("codi_caixa_diario_estorno");
                _codi_caixa_diario_estorno = StructuralObject.SetValidValue(value, "codi_caixa_diario_estorno");
                ReportPropertyChanged("codi_caixa_diario_estorno");
            }
        }
        private global::System.Int32 _codi_caixa_diario_estorno;

        /// <summary>
        /// Nullable integer column matching the cash_agrupamento_conta_receber_recebimento
        /// navigation property below.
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
                ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                _codi_agrupamento_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
            }
        }
        private Nullable<global::System.Int32> _codi_agrupamento_conta_receber_recebimento;

        /// <summary>
        /// Non-nullable flag; a new instance built with the default constructor holds false until
        /// assigned.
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
                // Booleans pass through SetValidValue unchanged; only the notification pair
                // matters here.
                ReportPropertyChanging("stat_debita_ficha_funcionario");
                _stat_debita_ficha_funcionario = StructuralObject.SetValidValue(value, "stat_debita_ficha_funcionario");
                ReportPropertyChanged("stat_debita_ficha_funcionario");
            }
        }
        private global::System.Boolean _stat_debita_ficha_funcionario;

        /// <summary>
        /// Nullable Int16 column, limited to -32768 through 32767.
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
                ReportPropertyChanging("codi_funcionario");
                _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
            }
        }
        private Nullable<global::System.Int16> _codi_funcionario;

        /// <summary>
        /// Nullable integer column with no navigation property in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int32> codi_cheque_recebido
        {
            get
            {
                return _codi_cheque_recebido;
            }
            set
            {
                ReportPropertyChanging("codi_cheque_recebido");
                _codi_cheque_recebido = StructuralObject.SetValidValue(value, "codi_cheque_recebido");
                ReportPropertyChanged("codi_cheque_recebido");
            }
        }
        private Nullable<global::System.Int32> _codi_cheque_recebido;

        /// <summary>
        /// Nullable integer column; null means no value is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int32> codi_venda
        {
            get
            {
                return _codi_venda;
            }
            set
            {
                ReportPropertyChanging("codi_venda");
                _codi_venda = StructuralObject.SetValidValue(value, "codi_venda");
                ReportPropertyChanged("codi_venda");
            }
        }
        private Nullable<global::System.Int32> _codi_venda;

        /// <summary>
        /// Non-nullable flag filled by the factory; with the default constructor it starts as
        /// false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]

        [DataMemberAttribute()]

        public global::System.Boolean stat_nao_altera_saldo
        {
            get
            {
                return _stat_nao_altera_saldo;
            }
            set
            {
                ReportPropertyChanging("stat_nao_altera_saldo");
                _stat_nao_altera_saldo = StructuralObject.SetValidValue(value, "stat_nao_altera_saldo");
                ReportPropertyChanged("stat_nao_altera_saldo");
            }
        }
        private global::System.Boolean _stat_nao_altera_saldo;

        /// <summary>
        /// Nullable integer column with no navigation counterpart here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int32> codi_atend_medico
        {
            get
            {
                return _codi_atend_medico;
            }
            set
            {
                ReportPropertyChanging("codi_atend_medico");
                _codi_atend_medico = StructuralObject.SetValidValue(value, "codi_atend_medico");
                ReportPropertyChanged("codi_atend_medico");
            }
        }
        private Nullable<global::System.Int32> _codi_atend_medico;

        /// <summary>
        /// Nullable string column; null is accepted by the setter below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public global::System.String usua_responsavel
        {
            get
            {
                return _usua_responsavel;
            }
            set
            {
                ReportPropertyChanging("usua_responsavel");
                // The true flag lets null through, so the column can be cleared.
                _usua_responsavel = StructuralObject.SetValidValue(value, true, "usua_responsavel");
                ReportPropertyChanged("usua_responsavel");
            }
        }
        private global::System.String _usua_responsavel;

        /// <summary>
        /// Nullable Int16 column, the last scalar mapped for this entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]

        [DataMemberAttribute()]

        public Nullable<global::System.Int16> codi_modalidade
        {
            get
            {
                return _codi_modalidade;
            }
            set
            {
                ReportPropertyChanging("codi_modalidade");
                _codi_modalidade = StructuralObject.SetValidValue(value, "codi_modalidade");
                ReportPropertyChanged("codi_modalidade");
            }
        }
        private Nullable<global::System.Int16> _codi_modalidade;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep XML and SOAP serializers off this property, because
        /// following navigation links there could loop through related entities; DataMember still
        /// includes it for DataContract serialization, where IsReference handles the cycles.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diario_controlecash_caixa_diario", "cash_caixa_diario_controle")]
        public cash_caixa_diario_controle cash_caixa_diario_controle
        {
            get
            {
                // The relationship name and role name strings must match the model exactly, or the
                // lookup fails at runtime; Value is null when nothing is related or the related
                // end has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario_controle>("CashModelo.cash_caixa_diario_controlecash_caixa_diario", "cash_caixa_diario_controle").Value;
            }
            // Assigning here sets the reference's Value, so the relationship manager records the
            // new association; null is passed on as well, which clears the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario_controle>("CashModelo.cash_caixa_diario_controlecash_caixa_diario", "cash_caixa_diario_controle").Value = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides this property from designers and property grids, while DataMember
        /// keeps it in DataContract serialization.
        /// </summary>
        [BrowsableAttribute(false)]

        [DataMemberAttribute()]

        public EntityReference<cash_caixa_diario_controle> cash_caixa_diario_controleReference
        {
            get
            {
                // Returns the EntityReference itself, which exposes loading and the related key,
                // not just the related object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario_controle>("CashModelo.cash_caixa_diario_controlecash_caixa_diario", "cash_caixa_diario_controle");
            }
            set
            {
                // A null assignment is ignored, so this setter cannot detach or clear the
                // reference; InitializeRelatedReference attaches a reference that was built
                // elsewhere, as during deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_caixa_diario_controle>("CashModelo.cash_caixa_diario_controlecash_caixa_diario", "cash_caixa_diario_controle", value);
                }
            }
        }

        /// <summary>
        /// Collection end of a one-to-many relationship; the relationship name ends in 1 and must
        /// be used exactly as written.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diariocash_caixa_diario_rateio1", "cash_caixa_diario_rateio")]
        public EntityCollection<cash_caixa_diario_rateio> cash_caixa_diario_rateio
        {
            get
            {
                // The relationship manager supplies the collection object, so callers add and
                // remove items on it instead of replacing it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_caixa_diario_rateio>("CashModelo.cash_caixa_diariocash_caixa_diario_rateio1", "cash_caixa_diario_rateio");
            }
            set
            {
                // Null is skipped, so assigning null leaves the current collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_caixa_diario_rateio>("CashModelo.cash_caixa_diariocash_caixa_diario_rateio1", "cash_caixa_diario_rateio", value);
                }
            }
        }

        /// <summary>
        /// Collection of supra_venda_parcela entities related through the relationship named below;
        /// hidden from XML and SOAP serializers like the other navigation properties.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_venda_parcelacash_caixa_diario", "supra_venda_parcela")]
        public EntityCollection<supra_venda_parcela> supra_venda_parcela
        {
            get
            {
                // Each get goes back to the relationship manager with the same names, so there is
                // no cached copy in this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<supra_venda_parcela>("CashModelo.supra_venda_parcelacash_caixa_diario", "supra_venda_parcela");
            }
            set
            {
                // Initializes the collection from a supplied one only when it is not null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<supra_venda_parcela>("CashModelo.supra_venda_parcelacash_caixa_diario", "supra_venda_parcela", value);
                }
            }
        }

        /// <summary>
        /// Single related cash_conta_receber_recebimento; it shares a name with a nullable scalar
        /// column but is resolved only through the relationship manager.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_receber_recebimentocash_caixa_diario", "cash_conta_receber_recebimento")]
        public cash_conta_receber_recebimento cash_conta_receber_recebimento
        {
            get
            {
                // Returns null when no related entity is present or it has not been loaded yet.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_caixa_diario", "cash_conta_receber_recebimento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_caixa_diario", "cash_conta_receber_recebimento").Value = value;
            }
        }

        /// <summary>
        /// Hidden from designers; gives access to the EntityReference for this relationship.
        /// </summary>
        [BrowsableAttribute(false)]

        [DataMemberAttribute()]

        public EntityReference<cash_conta_receber_recebimento> cash_conta_receber_recebimentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_caixa_diario", "cash_conta_receber_recebimento");
            }
            set
            {
                // A null value is dropped silently instead of clearing the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_caixa_diario", "cash_conta_receber_recebimento", value);
                }
            }
        }

        /// <summary>
        /// Single related cash_agrupamento_conta_receber_recebimento, looked up by relationship
        /// name and role on each access.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento")]
        public cash_agrupamento_conta_receber_recebimento cash_agrupamento_conta_receber_recebimento
        {
            get
            {
                // Null comes back when nothing is linked or the end has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento").Value = value;
            }
        }

        /// <summary>
        /// EntityReference form of the relationship above, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]

        [DataMemberAttribute()]

        public EntityReference<cash_agrupamento_conta_receber_recebimento> cash_agrupamento_conta_receber_recebimentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento");
            }
            set
            {
                // Only non-null references are attached; null leaves the existing reference
                // unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento", value);
                }
            }
        }

        /// <summary>
        /// Single related cash_conta_pagar_pagamento, reached through the relationship manager
        /// rather than a field.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_pagamentocash_caixa_diario", "cash_conta_pagar_pagamento")]
        public cash_conta_pagar_pagamento cash_conta_pagar_pagamento
        {
            get
            {
                // Yields the related entity or null, using the same name strings as the matching
                // Reference property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_pagar_pagamentocash_caixa_diario", "cash_conta_pagar_pagamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_pagar_pagamentocash_caixa_diario", "cash_conta_pagar_pagamento").Value = value;
            }
        }

        /// <summary>
        /// EntityReference for the cash_conta_pagar_pagamento relationship, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]

        [DataMemberAttribute()]

        public EntityReference<cash_conta_pagar_pagamento> cash_conta_pagar_pagamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_pagar_pagamentocash_caixa_diario", "cash_conta_pagar_pagamento");
            }
            set
            {
                // Null assignments are ignored, as in the other Reference setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar_pagamento>("CashModelo.cash_conta_pagar_pagamentocash_caixa_diario", "cash_conta_pagar_pagamento", value);
                }
            }
        }

        /// <summary>
        /// Collection of cash_folha_pagamento entities linked to this row; its set accessor only
        /// takes effect for a non-null collection.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diariocash_folha_pagamento", "cash_folha_pagamento")]
        public EntityCollection<cash_folha_pagamento> cash_folha_pagamento
        {
            get
            {
                // The returned collection comes from the relationship manager, so edits to it
                // change the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_folha_pagamento>("CashModelo.cash_caixa_diariocash_folha_pagamento", "cash_folha_pagamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_folha_pagamento>("CashModelo.cash_caixa_diariocash_folha_pagamento", "cash_folha_pagamento", value);
                }
            }
        }

        /// <summary>
        /// Collection of cash_caixa_diario_manual_rateio entities, separate from the
        /// cash_caixa_diario_rateio collection above.
        /// </summary>
        [XmlIgnoreAttribute()]

        [SoapIgnoreAttribute()]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diariocash_caixa_diario_manual_rateio", "cash_caixa_diario_manual_rateio")]
        public EntityCollection<cash_caixa_diario_manual_rateio> cash_caixa_diario_manual_rateio
        {
            get
            {
                // The relationship name here has no trailing digit, unlike the rateio collection,
                // and must stay as written.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_caixa_diario_manual_rateio>("CashModelo.cash_caixa_diariocash_caixa_diario_manual_rateio", "cash_caixa_diario_manual_rateio");
            }
            set
            {
                // As with every collection setter here, null leaves the current collection
                // untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_caixa_diario_manual_rateio>("CashModelo.cash_caixa_diariocash_caixa_diario_manual_rateio", "cash_caixa_diario_manual_rateio", value);
                }
            }
        }

        #endregion

    }
}
