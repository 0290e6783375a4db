/*
 * Defines the entity type for a payroll advance or entry row ("folha adiantamento") in the
 * CashModelo model. It is keyed by an Int32 codi_adiantamento and carries optional employee,
 * event, date, document and amount data, plus three required Int16 codes for cost centre,
 * department and operational account. Scalar setters report each change to the Entity Framework
 * change tracker around the write. Two navigation pairs reach the related geral_funcionario and
 * cash_evento_folha_pagamento entities through the relationship manager. For each pair, one
 * property exposes the related object and the other exposes its EntityReference wrapper.
 */
namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Titanium;
    
    /// <summary>
    /// Serializable and a data contract with reference tracking, so the cycle with
    /// cash_evento_folha_pagamento, whose collection contains this row, serializes without endless
    /// recursion.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_folha_adiantamento")]
    [DataContractAttribute(IsReference=true)]
    public class cash_folha_adiantamento : EntityObject
    {
        /// <summary>
        /// Create a new cash_folha_adiantamento object.
        /// </summary>
        /// <param name="codi_adiantamento">Initial value of the codi_adiantamento property.</param>
        /// <param name="codi_centro_custo">Initial value of the codi_centro_custo property.</param>
        /// <param name="codi_departamento_setor">Initial value of the codi_departamento_setor property.</param>
        /// <param name="codi_conta_operacional">Initial value of the codi_conta_operacional property.</param>
        public static cash_folha_adiantamento Createcash_folha_adiantamento(global::System.Int32 codi_adiantamento, global::System.Int16 codi_centro_custo, global::System.Int16 codi_departamento_setor, global::System.Int16 codi_conta_operacional)
        {
            // Sets the key and the three non-nullable Int16 codes. All nullable properties stay
            // null, including codi_funcionario, codi_evento and valo_lancamento, and no navigation
            // reference is set. For example, Createcash_folha_adiantamento(100, 1, 2, 3) gives key
            // 100, centre 1, department 2 and account 3, and the result is not yet attached to a
            // context.
            cash_folha_adiantamento cash_folha_adiantamento = new cash_folha_adiantamento();
            cash_folha_adiantamento.codi_adiantamento = codi_adiantamento;
            cash_folha_adiantamento.codi_centro_custo = codi_centro_custo;
            cash_folha_adiantamento.codi_departamento_setor = codi_departamento_setor;
            cash_folha_adiantamento.codi_conta_operacional = codi_conta_operacional;
            return cash_folha_adiantamento;
        }
        #region Primitive Properties
        
        /// <summary>
        /// Key is Int32, wider than the Int16 codes used elsewhere in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_adiantamento
        {
            get
            {
                return _codi_adiantamento;
            }
            set
            {
                // Skips the change reports when the same key is assigned again, which avoids the
                // tracker's error on key changes of an attached entity.
                if (_codi_adiantamento != value)
                {
                    ReportPropertyChanging("codi_adiantamento");
                    _codi_adiantamento = StructuralObject.SetValidValue(value, "codi_adiantamento");
                    ReportPropertyChanged("codi_adiantamento");
                }
            }
        }
        private global::System.Int32 _codi_adiantamento;
        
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
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_empresa;
        
        /// <summary>
        /// Nullable employee code held as a plain scalar. This class does not sync it with the
        /// geral_funcionario navigation property below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_funcionario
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
        private global::System.Nullable<global::System.Int16> _codi_funcionario;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_adiantamento
        {
            get
            {
                return _tipo_adiantamento;
            }
            set
            {
                ReportPropertyChanging("tipo_adiantamento");
                // The true argument lets null through; a non-null string is stored without any
                // length check here.
                _tipo_adiantamento = StructuralObject.SetValidValue(value, true, "tipo_adiantamento");
                ReportPropertyChanged("tipo_adiantamento");
            }
        }
        private global::System.String _tipo_adiantamento;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_evento
        {
            get
            {
                return _codi_evento;
            }
            set
            {
                ReportPropertyChanging("codi_evento");
                _codi_evento = StructuralObject.SetValidValue(value, "codi_evento");
                ReportPropertyChanged("codi_evento");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_evento;
        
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
                _tipo_provento_desconto = StructuralObject.SetValidValue(value, true, "tipo_provento_desconto");
                ReportPropertyChanged("tipo_provento_desconto");
            }
        }
        private global::System.String _tipo_provento_desconto;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hist_lancamento
        {
            get
            {
                return _hist_lancamento;
            }
            set
            {
                ReportPropertyChanging("hist_lancamento");
                _hist_lancamento = StructuralObject.SetValidValue(value, true, "hist_lancamento");
                ReportPropertyChanged("hist_lancamento");
            }
        }
        private global::System.String _hist_lancamento;
        
        /// <summary>
        /// Nullable DateTime. SetValidValue passes the value through without converting its time
        /// zone or dropping the time part.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_documento
        {
            get
            {
                return _data_documento;
            }
            set
            {
                ReportPropertyChanging("data_documento");
                _data_documento = StructuralObject.SetValidValue(value, "data_documento");
                ReportPropertyChanged("data_documento");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_documento;
        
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
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
            }
        }
        private global::System.String _nume_documento;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_lancamento
        {
            get
            {
                return _data_lancamento;
            }
            set
            {
                ReportPropertyChanging("data_lancamento");
                _data_lancamento = StructuralObject.SetValidValue(value, "data_lancamento");
                ReportPropertyChanged("data_lancamento");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_lancamento;
        
        /// <summary>
        /// Nullable decimal amount; no sign or range is enforced here, so both negative values and
        /// null are accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_lancamento
        {
            get
            {
                return _valo_lancamento;
            }
            set
            {
                ReportPropertyChanging("valo_lancamento");
                _valo_lancamento = StructuralObject.SetValidValue(value, "valo_lancamento");
                ReportPropertyChanged("valo_lancamento");
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_lancamento;
        
        /// <summary>
        /// The three Int16 codes from here on are non-nullable, default to 0 on a new instance and
        /// are required by the factory.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private global::System.Int16 _codi_centro_custo;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_departamento_setor
        {
            get
            {
                return _codi_departamento_setor;
            }
            set
            {
                ReportPropertyChanging("codi_departamento_setor");
                _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                ReportPropertyChanged("codi_departamento_setor");
            }
        }
        private global::System.Int16 _codi_departamento_setor;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private global::System.Int16 _codi_conta_operacional;

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// Related employee through the geral_funcionariocash_folha_adiantamento association. It is
        /// excluded from XML and SOAP output but kept for data contracts.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "geral_funcionariocash_folha_adiantamento", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get
            {
                // Reads Value from the managed EntityReference, which is null when no employee is
                // related or when it has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_adiantamento", "geral_funcionario").Value;
            }
            // Writing Value adds or replaces the relationship in the relationship manager. Writing
            // null removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_adiantamento", "geral_funcionario").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself so callers can load it or inspect its state.
        /// Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_funcionario> geral_funcionarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_adiantamento", "geral_funcionario");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is handed to the relationship
                // manager for initialization, as a deserializer does when restoring the link.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_adiantamento", "geral_funcionario", value);
                }
            }
        }
        
        /// <summary>
        /// The single-valued side of the same association whose many side is the
        /// cash_folha_adiantamento collection on the event. Setting it here therefore makes this
        /// row show up in that event's collection.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_evento_folha_pagamentocash_folha_adiantamento", "cash_evento_folha_pagamento")]
        public cash_evento_folha_pagamento cash_evento_folha_pagamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_adiantamento", "cash_evento_folha_pagamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_adiantamento", "cash_evento_folha_pagamento").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_evento_folha_pagamento> cash_evento_folha_pagamentoReference
        {
            get
            {
                // Returns the EntityReference wrapper for the event side, which a caller can load
                // or inspect without reading the event itself.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_adiantamento", "cash_evento_folha_pagamento");
            }
            set
            {
                // As with the employee reference, null is ignored and only a non-null reference is
                // passed on for initialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_evento_folha_pagamento>("CashModelo.cash_evento_folha_pagamentocash_folha_adiantamento", "cash_evento_folha_pagamento", value);
                }
            }
        }

        #endregion

    
    }
}
