/*
 * Defines the entity type for a payroll event ("evento da folha de pagamento") in the CashModelo
 * entity model, for use with the Entity Framework object context. A row is identified by
 * codi_evento. Its other values are a set of boolean flags, two numbers, a percentage of base
 * salary and some optional texts. Every property setter first reports the change to the change
 * tracker, then stores the value, then reports that the change is complete. The one navigation
 * property exposes the cash_folha_adiantamento rows linked to this event; each of those rows
 * points back here through its own reference property.
 */
namespace Cash
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Entity class mapped to the CashModelo type of the same name. Serializable and DataContract
    /// allow the class to travel through binary and WCF serialization. IsReference=true makes the
    /// data contract serializer keep object identity. That matters because an event holds a
    /// collection of adiantamento rows that each refer back to the event, and without reference
    /// tracking that cycle would recurse during serialization.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_evento_folha_pagamento")]
    [DataContractAttribute(IsReference=true)]
    public class cash_evento_folha_pagamento : EntityObject
    {
        /// <summary>
        /// Create a new cash_evento_folha_pagamento object.
        /// </summary>
        /// <param name="codi_evento">Initial value of the codi_evento property.</param>
        /// <param name="stat_salario_base">Initial value of the stat_salario_base property.</param>
        /// <param name="stat_interno_sistema">Initial value of the stat_interno_sistema property.</param>
        /// <param name="stat_ocorrencia_unica_periodo">Initial value of the stat_ocorrencia_unica_periodo property.</param>
        /// <param name="stat_evento_fixo">Initial value of the stat_evento_fixo property.</param>
        /// <param name="stat_agrupa_hollerith">Initial value of the stat_agrupa_hollerith property.</param>
        /// <param name="nume_evento">Initial value of the nume_evento property.</param>
        /// <param name="perc_salario_base">Initial value of the perc_salario_base property.</param>
        /// <param name="stat_desconto_inss">Initial value of the stat_desconto_inss property.</param>
        /// <param name="stat_pro_labore">Initial value of the stat_pro_labore property.</param>
        /// <param name="stat_salario_familia">Initial value of the stat_salario_familia property.</param>
        /// <param name="stat_desconto_irrf">Initial value of the stat_desconto_irrf property.</param>
        /// <param name="stat_outros_proventos">Initial value of the stat_outros_proventos property.</param>
        /// <param name="stat_desconto_sindical">Initial value of the stat_desconto_sindical property.</param>
        /// <param name="stat_outros_eventos">Initial value of the stat_outros_eventos property.</param>
        /// <param name="stat_ferias">Initial value of the stat_ferias property.</param>
        /// <param name="stat_decimo_terceiro">Initial value of the stat_decimo_terceiro property.</param>
        /// <param name="stat_desconto_falta">Initial value of the stat_desconto_falta property.</param>
        public static cash_evento_folha_pagamento Createcash_evento_folha_pagamento(global::System.Int16 codi_evento, global::System.Boolean stat_salario_base, global::System.Boolean stat_interno_sistema, global::System.Boolean stat_ocorrencia_unica_periodo, global::System.Boolean stat_evento_fixo, global::System.Boolean stat_agrupa_hollerith, global::System.Int16 nume_evento, global::System.Decimal perc_salario_base, global::System.Boolean stat_desconto_inss, global::System.Boolean stat_pro_labore, global::System.Boolean stat_salario_familia, global::System.Boolean stat_desconto_irrf, global::System.Boolean stat_outros_proventos, global::System.Boolean stat_desconto_sindical, global::System.Boolean stat_outros_eventos, global::System.Boolean stat_ferias, global::System.Boolean stat_decimo_terceiro, global::System.Boolean stat_desconto_falta)
        {
            // Factory that fills every property declared non-nullable in the model: the key, the
            // fifteen booleans, nume_evento and perc_salario_base. The nullable properties are
            // left unset: codi_empresa, nome_evento, tipo_provento_desconto, valo_fixo and
            // hist_padrao. For example, Createcash_evento_folha_pagamento(5, false, …, 0m, …)
            // yields an object with codi_evento 5, perc_salario_base 0 and codi_empresa null. The
            // new object is not attached to any context, so setting the key here raises no
            // key-change error.
            cash_evento_folha_pagamento cash_evento_folha_pagamento = new cash_evento_folha_pagamento();
            cash_evento_folha_pagamento.codi_evento = codi_evento;
            cash_evento_folha_pagamento.stat_salario_base = stat_salario_base;
            cash_evento_folha_pagamento.stat_interno_sistema = stat_interno_sistema;
            cash_evento_folha_pagamento.stat_ocorrencia_unica_periodo = stat_ocorrencia_unica_periodo;
            cash_evento_folha_pagamento.stat_evento_fixo = stat_evento_fixo;
            cash_evento_folha_pagamento.stat_agrupa_hollerith = stat_agrupa_hollerith;
            cash_evento_folha_pagamento.nume_evento = nume_evento;
            cash_evento_folha_pagamento.perc_salario_base = perc_salario_base;
            cash_evento_folha_pagamento.stat_desconto_inss = stat_desconto_inss;
            cash_evento_folha_pagamento.stat_pro_labore = stat_pro_labore;
            cash_evento_folha_pagamento.stat_salario_familia = stat_salario_familia;
            cash_evento_folha_pagamento.stat_desconto_irrf = stat_desconto_irrf;
            cash_evento_folha_pagamento.stat_outros_proventos = stat_outros_proventos;
            cash_evento_folha_pagamento.stat_desconto_sindical = stat_desconto_sindical;
            cash_evento_folha_pagamento.stat_outros_eventos = stat_outros_eventos;
            cash_evento_folha_pagamento.stat_ferias = stat_ferias;
            cash_evento_folha_pagamento.stat_decimo_terceiro = stat_decimo_terceiro;
            cash_evento_folha_pagamento.stat_desconto_falta = stat_desconto_falta;
            // Returns a detached object; the caller must add it to an object context before it can
            // be saved.
            return cash_evento_folha_pagamento;
        }
        #region Primitive Properties
        
        /// <summary>
        /// Entity key of the event, non-nullable Int16, so values run from -32768 to 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_evento
        {
            get
            {
                return _codi_evento;
            }
            set
            {
                // The change tracker rejects a reported change to a key property once the entity
                // is attached. Because of this check, assigning the same key again, such as 5 over
                // 5, skips the reports and does not throw. A different value on an attached entity
                // still goes through and fails there.
                if (_codi_evento != value)
                {
                    // The changing report has to come before the field is written so the tracker
                    // can capture the old value. The changed report after the write lets it record
                    // the new one and raise PropertyChanged.
                    ReportPropertyChanging("codi_evento");
                    // For value types SetValidValue returns the value as given; the property name
                    // is passed only for error reporting.
                    _codi_evento = StructuralObject.SetValidValue(value, "codi_evento");
                    ReportPropertyChanged("codi_evento");
                }
            }
        }
        private global::System.Int16 _codi_evento;
        
        /// <summary>
        /// Optional company code. A null is stored as null, and the factory leaves it null.
        /// </summary>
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
                // Unlike the key, non-key setters carry no equality check, so assigning an
                // identical value still raises both change notifications.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_empresa;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_evento
        {
            get
            {
                return _nome_evento;
            }
            set
            {
                ReportPropertyChanging("nome_evento");
                // The true argument declares the string nullable, so SetValidValue accepts null
                // here. If it were false, a null would raise a constraint error instead of being
                // stored.
                _nome_evento = StructuralObject.SetValidValue(value, true, "nome_evento");
                ReportPropertyChanged("nome_evento");
            }
        }
        private global::System.String _nome_evento;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_provento_desconto
        {
            get
            {
                return _tipo_provento_desconto;
            }
            set
            {
                ReportPropertyChanging("tipo_provento_desconto");
                // Stored as free text with no check on which codes are used to tell earnings from
                // deductions.
                _tipo_provento_desconto = StructuralObject.SetValidValue(value, true, "tipo_provento_desconto");
                ReportPropertyChanged("tipo_provento_desconto");
            }
        }
        private global::System.String _tipo_provento_desconto;
        
        /// <summary>
        /// Optional fixed amount; null and zero are distinct values for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_fixo
        {
            get
            {
                return _valo_fixo;
            }
            set
            {
                ReportPropertyChanging("valo_fixo");
                _valo_fixo = StructuralObject.SetValidValue(value, "valo_fixo");
                ReportPropertyChanged("valo_fixo");
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_fixo;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hist_padrao
        {
            get
            {
                return _hist_padrao;
            }
            set
            {
                ReportPropertyChanging("hist_padrao");
                _hist_padrao = StructuralObject.SetValidValue(value, true, "hist_padrao");
                ReportPropertyChanged("hist_padrao");
            }
        }
        private global::System.String _hist_padrao;
        
        /// <summary>
        /// Each of the stat_ booleans is non-nullable and defaults to false on a new instance. That
        /// is why the factory demands a value for each one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_salario_base
        {
            get
            {
                return _stat_salario_base;
            }
            set
            {
                ReportPropertyChanging("stat_salario_base");
                _stat_salario_base = StructuralObject.SetValidValue(value, "stat_salario_base");
                ReportPropertyChanged("stat_salario_base");
            }
        }
        private global::System.Boolean _stat_salario_base;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_interno_sistema
        {
            get
            {
                return _stat_interno_sistema;
            }
            set
            {
                ReportPropertyChanging("stat_interno_sistema");
                _stat_interno_sistema = StructuralObject.SetValidValue(value, "stat_interno_sistema");
                ReportPropertyChanged("stat_interno_sistema");
            }
        }
        private global::System.Boolean _stat_interno_sistema;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_ocorrencia_unica_periodo
        {
            get
            {
                return _stat_ocorrencia_unica_periodo;
            }
            set
            {
                ReportPropertyChanging("stat_ocorrencia_unica_periodo");
                _stat_ocorrencia_unica_periodo = StructuralObject.SetValidValue(value, "stat_ocorrencia_unica_periodo");
                ReportPropertyChanged("stat_ocorrencia_unica_periodo");
            }
        }
        private global::System.Boolean _stat_ocorrencia_unica_periodo;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_evento_fixo
        {
            get
            {
                return _stat_evento_fixo;
            }
            set
            {
                ReportPropertyChanging("stat_evento_fixo");
                _stat_evento_fixo = StructuralObject.SetValidValue(value, "stat_evento_fixo");
                ReportPropertyChanged("stat_evento_fixo");
            }
        }
        private global::System.Boolean _stat_evento_fixo;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_agrupa_hollerith
        {
            get
            {
                return _stat_agrupa_hollerith;
            }
            set
            {
                ReportPropertyChanging("stat_agrupa_hollerith");
                _stat_agrupa_hollerith = StructuralObject.SetValidValue(value, "stat_agrupa_hollerith");
                ReportPropertyChanged("stat_agrupa_hollerith");
            }
        }
        private global::System.Boolean _stat_agrupa_hollerith;
        
        /// <summary>
        /// A separate Int16 from the key codi_evento; nothing in this class ties the two together
        /// or checks that it is unique.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 nume_evento
        {
            get
            {
                return _nume_evento;
            }
            set
            {
                ReportPropertyChanging("nume_evento");
                _nume_evento = StructuralObject.SetValidValue(value, "nume_evento");
                ReportPropertyChanged("nume_evento");
            }
        }
        private global::System.Int16 _nume_evento;
        
        /// <summary>
        /// Non-nullable decimal with no range or precision check in this class. A value such as
        /// 150.5m or -10m is stored as given, and any limits come from the database column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_salario_base
        {
            get
            {
                return _perc_salario_base;
            }
            set
            {
                ReportPropertyChanging("perc_salario_base");
                _perc_salario_base = StructuralObject.SetValidValue(value, "perc_salario_base");
                ReportPropertyChanged("perc_salario_base");
            }
        }
        private global::System.Decimal _perc_salario_base;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_desconto_inss
        {
            get
            {
                return _stat_desconto_inss;
            }
            set
            {
                ReportPropertyChanging("stat_desconto_inss");
                _stat_desconto_inss = StructuralObject.SetValidValue(value, "stat_desconto_inss");
                ReportPropertyChanged("stat_desconto_inss");
            }
        }
        private global::System.Boolean _stat_desconto_inss;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_pro_labore
        {
            get
            {
                return _stat_pro_labore;
            }
            set
            {
                ReportPropertyChanging("stat_pro_labore");
                _stat_pro_labore = StructuralObject.SetValidValue(value, "stat_pro_labore");
                ReportPropertyChanged("stat_pro_labore");
            }
        }
        private global::System.Boolean _stat_pro_labore;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_salario_familia
        {
            get
            {
                return _stat_salario_familia;
            }
            set
            {
                ReportPropertyChanging("stat_salario_familia");
                _stat_salario_familia = StructuralObject.SetValidValue(value, "stat_salario_familia");
                ReportPropertyChanged("stat_salario_familia");
            }
        }
        private global::System.Boolean _stat_salario_familia;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_desconto_irrf
        {
            get
            {
                return _stat_desconto_irrf;
            }
            set
            {
                ReportPropertyChanging("stat_desconto_irrf");
                _stat_desconto_irrf = StructuralObject.SetValidValue(value, "stat_desconto_irrf");
                ReportPropertyChanged("stat_desconto_irrf");
            }
        }
        private global::System.Boolean _stat_desconto_irrf;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_outros_proventos
        {
            get
            {
                return _stat_outros_proventos;
            }
            set
            {
                ReportPropertyChanging("stat_outros_proventos");
                _stat_outros_proventos = StructuralObject.SetValidValue(value, "stat_outros_proventos");
                ReportPropertyChanged("stat_outros_proventos");
            }
        }
        private global::System.Boolean _stat_outros_proventos;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_desconto_sindical
        {
            get
            {
                return _stat_desconto_sindical;
            }
            set
            {
                ReportPropertyChanging("stat_desconto_sindical");
                _stat_desconto_sindical = StructuralObject.SetValidValue(value, "stat_desconto_sindical");
                ReportPropertyChanged("stat_desconto_sindical");
            }
        }
        private global::System.Boolean _stat_desconto_sindical;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_outros_eventos
        {
            get
            {
                return _stat_outros_eventos;
            }
            set
            {
                ReportPropertyChanging("stat_outros_eventos");
                _stat_outros_eventos = StructuralObject.SetValidValue(value, "stat_outros_eventos");
                ReportPropertyChanged("stat_outros_eventos");
            }
        }
        private global::System.Boolean _stat_outros_eventos;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_ferias
        {
            get
            {
                return _stat_ferias;
            }
            set
            {
                ReportPropertyChanging("stat_ferias");
                _stat_ferias = StructuralObject.SetValidValue(value, "stat_ferias");
                ReportPropertyChanged("stat_ferias");
            }
        }
        private global::System.Boolean _stat_ferias;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_decimo_terceiro
        {
            get
            {
                return _stat_decimo_terceiro;
            }
            set
            {
                ReportPropertyChanging("stat_decimo_terceiro");
                _stat_decimo_terceiro = StructuralObject.SetValidValue(value, "stat_decimo_terceiro");
                ReportPropertyChanged("stat_decimo_terceiro");
            }
        }
        private global::System.Boolean _stat_decimo_terceiro;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_desconto_falta
        {
            get
            {
                return _stat_desconto_falta;
            }
            set
            {
                ReportPropertyChanging("stat_desconto_falta");
                _stat_desconto_falta = StructuralObject.SetValidValue(value, "stat_desconto_falta");
                ReportPropertyChanged("stat_desconto_falta");
            }
        }
        /// <summary>
        /// Backing field for the last of the boolean flags; like the others it is set only through
        /// its property so the change tracker is notified.
        /// </summary>
        private global::System.Boolean _stat_desconto_falta;

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// Navigation collection of the adiantamento rows related to this event through the
        /// cash_evento_folha_pagamentocash_folha_adiantamento association. XmlIgnore and SoapIgnore
        /// leave it out of XML and SOAP output. DataMember keeps it in data contract serialization,
        /// where IsReference handles the back references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_evento_folha_pagamentocash_folha_adiantamento", "cash_folha_adiantamento")]
        public EntityCollection<cash_folha_adiantamento> cash_folha_adiantamento
        {
            get
            {
                // The relationship manager owns the collection, so repeated reads on the same
                // instance return that managed collection. It holds only what has been loaded or
                // added, not necessarily every related database row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_folha_adiantamento>("CashModelo.cash_evento_folha_pagamentocash_folha_adiantamento", "cash_folha_adiantamento");
            }
            set
            {
                // A null assignment is ignored. A non-null collection is handed to the
                // relationship manager for initialization, which is how a deserializer restores
                // the related rows onto the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_folha_adiantamento>("CashModelo.cash_evento_folha_pagamentocash_folha_adiantamento", "cash_folha_adiantamento", value);
                }
            }
        }

        #endregion

    
    }
}
