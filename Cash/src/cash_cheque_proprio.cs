/*
 * Maps one row of the cash_cheque_proprio entity in the CashModelo conceptual model onto an Entity
 * Framework EntityObject, so an object context can materialize, track and save it. Every scalar
 * property keeps its value in a private backing field. Each assignment runs the same sequence: a
 * partial Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue, the store,
 * ReportPropertyChanged, then a partial Changed hook. Navigation properties hold no fields of
 * their own; they delegate to the entity's RelationshipManager, keyed by association and role
 * names that must match the model. The attributes let the same object go through binary and data
 * contract serialization.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Titanium;

namespace Cash
{
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_cheque_proprio")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_cheque_proprio : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new cash_cheque_proprio object.
        /// </summary>
        /// <param name="codi_cheque_proprio">Initial value of the codi_cheque_proprio property.</param>
        public static cash_cheque_proprio Createcash_cheque_proprio(global::System.Int32 codi_cheque_proprio)
        {
            // Only the key is filled in. Every nullable scalar starts as null and the relationship
            // collections hold nothing, so callers set the rest before adding the object to a
            // context.
            cash_cheque_proprio cash_cheque_proprio = new cash_cheque_proprio();
            // Assigning through the property rather than the field sends the key through the same
            // change notifications as any later edit. A fresh object already stores 0, so passing
            // 0 hits the equality guard in the setter and raises no notification.
            cash_cheque_proprio.codi_cheque_proprio = codi_cheque_proprio;
            return cash_cheque_proprio;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// EntityKeyProperty=true makes this value the identity the context uses to find and match
        /// the tracked object. IsNullable=false agrees with its non-nullable Int32 type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_cheque_proprio
        {
            get
            {
                return _codi_cheque_proprio;
            }
            set
            {
                // Because of this equality guard, reassigning the current key does nothing and
                // raises no events. The other setters in this class have no such guard and report
                // a change on every assignment, even when the value is identical.
                if (_codi_cheque_proprio != value)
                {
                    // The Changing hook runs before anything is stored. An implementation in
                    // another part of this partial class sees the old value in the field and the
                    // proposed one in its parameter, and can stop the assignment by throwing
                    // before any notification goes out. If no part implements the hook, the call
                    // has no effect.
                    Oncodi_cheque_proprioChanging(value);
                    // ReportPropertyChanging has to come before the field is written, so the
                    // change tracker and PropertyChanging listeners can capture the original
                    // value. It is paired with ReportPropertyChanged below, using the same
                    // property name string.
                    ReportPropertyChanging("codi_cheque_proprio");
                    // For a non-nullable value type, SetValidValue returns the value unchanged, so
                    // this step amounts to a plain store.
                    _codi_cheque_proprio = StructuralObject.SetValidValue(value, "codi_cheque_proprio");
                    // This is reported after the store, so PropertyChanged listeners and the
                    // tracker read the new value back from the getter.
                    ReportPropertyChanged("codi_cheque_proprio");
                    Oncodi_cheque_proprioChanged();
                }
            }
        }
        /// <summary>
        /// Holds 0 until the factory, this setter or materialization from the store assigns it.
        /// </summary>
        private global::System.Int32 _codi_cheque_proprio;
        partial void Oncodi_cheque_proprioChanging(global::System.Int32 value);
        partial void Oncodi_cheque_proprioChanged();
    
        /// <summary>
        /// IsNullable=true together with the Nullable&lt;decimal&gt; type lets this column hold no
        /// amount at all. Readers must handle null rather than assume 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_cheque_proprio
        {
            get
            {
                return _valo_cheque_proprio;
            }
            set
            {
                // There is no equality check here, so writing the same amount again still calls
                // both hooks and raises both notifications.
                Onvalo_cheque_proprioChanging(value);
                ReportPropertyChanging("valo_cheque_proprio");
                _valo_cheque_proprio = StructuralObject.SetValidValue(value, "valo_cheque_proprio");
                ReportPropertyChanged("valo_cheque_proprio");
                Onvalo_cheque_proprioChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_cheque_proprio;
        partial void Onvalo_cheque_proprioChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_cheque_proprioChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_favorecido
        {
            get
            {
                return _nome_favorecido;
            }
            set
            {
                Onnome_favorecidoChanging(value);
                ReportPropertyChanging("nome_favorecido");
                // The true argument tells SetValidValue that null is allowed, so a null name is
                // stored as is. Passing false would make SetValidValue reject null with an
                // exception.
                _nome_favorecido = StructuralObject.SetValidValue(value, true, "nome_favorecido");
                ReportPropertyChanged("nome_favorecido");
                Onnome_favorecidoChanged();
            }
        }
        private global::System.String _nome_favorecido;
        partial void Onnome_favorecidoChanging(global::System.String value);
        partial void Onnome_favorecidoChanged();
    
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
        public global::System.Nullable<global::System.Int32> nume_cheque_proprio
        {
            get
            {
                return _nume_cheque_proprio;
            }
            set
            {
                Onnume_cheque_proprioChanging(value);
                ReportPropertyChanging("nume_cheque_proprio");
                _nume_cheque_proprio = StructuralObject.SetValidValue(value, "nume_cheque_proprio");
                ReportPropertyChanged("nume_cheque_proprio");
                Onnume_cheque_proprioChanged();
            }
        }
        private Nullable<global::System.Int32> _nume_cheque_proprio;
        partial void Onnume_cheque_proprioChanging(Nullable<global::System.Int32> value);
        partial void Onnume_cheque_proprioChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String seri_cheque_proprio
        {
            get
            {
                return _seri_cheque_proprio;
            }
            set
            {
                Onseri_cheque_proprioChanging(value);
                ReportPropertyChanging("seri_cheque_proprio");
                // As with nome_favorecido, the true argument lets null through.
                _seri_cheque_proprio = StructuralObject.SetValidValue(value, true, "seri_cheque_proprio");
                ReportPropertyChanged("seri_cheque_proprio");
                Onseri_cheque_proprioChanged();
            }
        }
        private global::System.String _seri_cheque_proprio;
        partial void Onseri_cheque_proprioChanging(global::System.String value);
        partial void Onseri_cheque_proprioChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_favorecido
        {
            get
            {
                return _tipo_favorecido;
            }
            set
            {
                Ontipo_favorecidoChanging(value);
                ReportPropertyChanging("tipo_favorecido");
                _tipo_favorecido = StructuralObject.SetValidValue(value, true, "tipo_favorecido");
                ReportPropertyChanged("tipo_favorecido");
                Ontipo_favorecidoChanged();
            }
        }
        private global::System.String _tipo_favorecido;
        partial void Ontipo_favorecidoChanging(global::System.String value);
        partial void Ontipo_favorecidoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> tala_cheque_proprio
        {
            get
            {
                return _tala_cheque_proprio;
            }
            set
            {
                Ontala_cheque_proprioChanging(value);
                ReportPropertyChanging("tala_cheque_proprio");
                _tala_cheque_proprio = StructuralObject.SetValidValue(value, "tala_cheque_proprio");
                ReportPropertyChanged("tala_cheque_proprio");
                Ontala_cheque_proprioChanged();
            }
        }
        private Nullable<global::System.Int32> _tala_cheque_proprio;
        partial void Ontala_cheque_proprioChanging(Nullable<global::System.Int32> value);
        partial void Ontala_cheque_proprioChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_emissao
        {
            get
            {
                return _data_emissao;
            }
            set
            {
                Ondata_emissaoChanging(value);
                ReportPropertyChanging("data_emissao");
                _data_emissao = StructuralObject.SetValidValue(value, "data_emissao");
                ReportPropertyChanged("data_emissao");
                Ondata_emissaoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_emissao;
        partial void Ondata_emissaoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_emissaoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_vencimento
        {
            get
            {
                return _data_vencimento;
            }
            set
            {
                Ondata_vencimentoChanging(value);
                ReportPropertyChanging("data_vencimento");
                _data_vencimento = StructuralObject.SetValidValue(value, "data_vencimento");
                ReportPropertyChanged("data_vencimento");
                Ondata_vencimentoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_vencimento;
        partial void Ondata_vencimentoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_vencimentoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_compensacao
        {
            get
            {
                return _data_compensacao;
            }
            set
            {
                Ondata_compensacaoChanging(value);
                ReportPropertyChanging("data_compensacao");
                _data_compensacao = StructuralObject.SetValidValue(value, "data_compensacao");
                ReportPropertyChanged("data_compensacao");
                Ondata_compensacaoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_compensacao;
        partial void Ondata_compensacaoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_compensacaoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_cheque_proprio
        {
            get
            {
                return _desc_cheque_proprio;
            }
            set
            {
                Ondesc_cheque_proprioChanging(value);
                ReportPropertyChanging("desc_cheque_proprio");
                // The true argument lets a null description through unchanged.
                _desc_cheque_proprio = StructuralObject.SetValidValue(value, true, "desc_cheque_proprio");
                ReportPropertyChanged("desc_cheque_proprio");
                Ondesc_cheque_proprioChanged();
            }
        }
        private global::System.String _desc_cheque_proprio;
        partial void Ondesc_cheque_proprioChanging(global::System.String value);
        partial void Ondesc_cheque_proprioChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                Oncodi_banco_caixaChanging(value);
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
                Oncodi_banco_caixaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_banco_caixa;
        partial void Oncodi_banco_caixaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_banco_caixaChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_relacionamento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_impresso
        {
            get
            {
                return _stat_impresso;
            }
            set
            {
                Onstat_impressoChanging(value);
                ReportPropertyChanging("stat_impresso");
                _stat_impresso = StructuralObject.SetValidValue(value, "stat_impresso");
                ReportPropertyChanged("stat_impresso");
                Onstat_impressoChanged();
            }
        }
        private Nullable<global::System.Boolean> _stat_impresso;
        partial void Onstat_impressoChanging(Nullable<global::System.Boolean> value);
        partial void Onstat_impressoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_cancelado
        {
            get
            {
                return _stat_cancelado;
            }
            set
            {
                Onstat_canceladoChanging(value);
                ReportPropertyChanging("stat_cancelado");
                _stat_cancelado = StructuralObject.SetValidValue(value, "stat_cancelado");
                ReportPropertyChanged("stat_cancelado");
                Onstat_canceladoChanged();
            }
        }
        private Nullable<global::System.Boolean> _stat_cancelado;
        partial void Onstat_canceladoChanging(Nullable<global::System.Boolean> value);
        partial void Onstat_canceladoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_cheque_proprio_emitente
        {
            get
            {
                return _codi_cheque_proprio_emitente;
            }
            set
            {
                Oncodi_cheque_proprio_emitenteChanging(value);
                ReportPropertyChanging("codi_cheque_proprio_emitente");
                _codi_cheque_proprio_emitente = StructuralObject.SetValidValue(value, "codi_cheque_proprio_emitente");
                ReportPropertyChanged("codi_cheque_proprio_emitente");
                Oncodi_cheque_proprio_emitenteChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_cheque_proprio_emitente;
        partial void Oncodi_cheque_proprio_emitenteChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_cheque_proprio_emitenteChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_pagar_pagamento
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

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep related objects out of XML and SOAP serialization.
        /// DataMember keeps them in data contract serialization, where IsReference=true on the
        /// class lets cycles between related entities serialize as references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio_rateio")]
        public EntityCollection<cash_cheque_proprio_rateio> cash_cheque_proprio_rateio
        {
            get
            {
                // The collection comes from the RelationshipManager, not from a field. The first
                // string is the namespace-qualified association name and the second is the target
                // role; both must match the model exactly or the call throws. The collection holds
                // only related objects that have been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_cheque_proprio_rateio>("CashModelo.cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio_rateio");
            }
            set
            {
                // A null value is ignored. A non-null value goes to InitializeRelatedCollection,
                // which lets a deserializer supply the collection instead of the one the
                // RelationshipManager would create.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_cheque_proprio_rateio>("CashModelo.cash_cheque_propriocash_cheque_proprio_rateio", "cash_cheque_proprio_rateio", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriocash_conta_pagar_pagamento", "cash_conta_pagar_pagamento")]
        public EntityCollection<cash_conta_pagar_pagamento> cash_conta_pagar_pagamento
        {
            get
            {
                // This follows the same pattern as cash_cheque_proprio_rateio, but with its own
                // association name and role. Both strings are repeated in the setter and have to
                // stay identical there.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_pagamento>("CashModelo.cash_cheque_propriocash_conta_pagar_pagamento", "cash_conta_pagar_pagamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_pagamento>("CashModelo.cash_cheque_propriocash_conta_pagar_pagamento", "cash_conta_pagar_pagamento", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriogeral_relacionamento", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                // Returns the single related object held in the EntityReference, or null when none
                // has been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_cheque_propriogeral_relacionamento", "geral_relacionamento").Value;
            }
            // Assigning null through Value removes the relationship. This differs from the
            // geral_relacionamentoReference setter below, which ignores null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_cheque_propriogeral_relacionamento", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// BrowsableAttribute(false) hides the raw EntityReference from designers and property
        /// grids. Code can use it to call Load, or to read the related key without loading the
        /// object.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_cheque_propriogeral_relacionamento", "geral_relacionamento");
            }
            set
            {
                // Null is ignored, so this setter can replace the reference wrapper but never
                // clear the relationship. Clearing goes through geral_relacionamento.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.cash_cheque_propriogeral_relacionamento", "geral_relacionamento", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriocash_conta_corrente", "cash_conta_corrente")]
        public EntityCollection<cash_conta_corrente> cash_conta_corrente
        {
            get
            {
                // This is another collection end resolved by name through the RelationshipManager.
                // A typo in either string surfaces only when the property is first read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente>("CashModelo.cash_cheque_propriocash_conta_corrente", "cash_conta_corrente");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente>("CashModelo.cash_cheque_propriocash_conta_corrente", "cash_conta_corrente", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_cheque_proprio", "cash_conta_corrente_transferencia")]
        public EntityCollection<cash_conta_corrente_transferencia> cash_conta_corrente_transferencia
        {
            get
            {
                // The association name here begins with the other entity's name, while the role
                // passed is still the target end. The two strings do not follow the pattern of the
                // neighbouring properties, so they must be copied exactly from the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_cheque_proprio", "cash_conta_corrente_transferencia");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente_transferencia>("CashModelo.cash_conta_corrente_transferenciacash_cheque_proprio", "cash_conta_corrente_transferencia", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriocash_banco_caixa", "cash_banco_caixa")]
        public cash_banco_caixa cash_banco_caixa
        {
            get
            {
                // Returns null when no cash_banco_caixa has been loaded or attached for this
                // entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_cheque_propriocash_banco_caixa", "cash_banco_caixa").Value;
            }
            // Assigning null here clears the relationship, because the setter writes Value without
            // a null check.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_cheque_propriocash_banco_caixa", "cash_banco_caixa").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_banco_caixa> cash_banco_caixaReference
        {
            get
            {
                // This returns the same EntityReference that cash_banco_caixa reads and writes
                // through, so changes made through either property are visible in the other.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_banco_caixa>("CashModelo.cash_cheque_propriocash_banco_caixa", "cash_banco_caixa");
            }
            set
            {
                // As with the other navigation setters, a null value is ignored rather than
                // clearing the reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_banco_caixa>("CashModelo.cash_cheque_propriocash_banco_caixa", "cash_banco_caixa", value);
                }
            }
        }

        #endregion
    }
}
