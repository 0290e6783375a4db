/*
 * Defines the Entity Framework entity cash_cartao_prepago in the CashModelo model. It has a
 * required int key, two further required ints, and nullable date, decimal, string, int and short
 * properties. Each scalar setter wraps the field write in a partial Changing hook,
 * ReportPropertyChanging, ReportPropertyChanged and a partial Changed hook, in that order, so the
 * object context records the change. One navigation property, with its EntityReference companion,
 * links the row to a geral_relacionamento entity through the RelationshipManager.
 */
namespace Cash
{
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Titanium;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_cartao_prepago")]
    public partial class cash_cartao_prepago : EntityObject
    {
        /// <summary>
        /// Creates a detached instance with the three non-nullable ints set; the dates, amounts,
        /// strings and the relationship start as null. For example, Createcash_cartao_prepago(7, 0,
        /// 0) gives key 7, codi_cartao_prepago_estornado 0 and codi_cartao_prepago_estorno 0.
        /// Because of the key setter's equality check, a key of 0 would raise no change
        /// notifications.
        /// </summary>
        public static cash_cartao_prepago Createcash_cartao_prepago(int codi_cartao_prepago, int codi_cartao_prepago_estornado, int codi_cartao_prepago_estorno)
        {
            cash_cartao_prepago cash_cartao_prepago = new cash_cartao_prepago();
            cash_cartao_prepago.codi_cartao_prepago = codi_cartao_prepago;
            cash_cartao_prepago.codi_cartao_prepago_estornado = codi_cartao_prepago_estornado;
            cash_cartao_prepago.codi_cartao_prepago_estorno = codi_cartao_prepago_estorno;
            return cash_cartao_prepago;
        }
        #region Primitive Properties
    
        /// <summary>
        /// Entity key used by the context to identify the instance. Two tracked instances cannot
        /// share the same value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int codi_cartao_prepago
        {
            get
            {
                return _codi_cartao_prepago;
            }
            set
            {
                // Only this key setter returns early when the value is unchanged. All other
                // setters in the class report a change on every assignment.
                if (_codi_cartao_prepago != value)
                {
                    // The hook runs first, so a partial implementation that throws stops the
                    // assignment before the tracker hears of it.
                    OncodicartaoprepagoChanging(value);
                    // The Changing report must precede the write so the original value can be
                    // kept. The Changed report after it marks the property modified for
                    // SaveChanges.
                    ReportPropertyChanging("codi_cartao_prepago");
                    _codi_cartao_prepago = StructuralObject.SetValidValue(value, "codi_cartao_prepago");
                    ReportPropertyChanged("codi_cartao_prepago");
                    OncodicartaoprepagoChanged();
                }
            }
        }
        /// <summary>
        /// Backing field. Assigning it directly skips the hooks and the change tracker.
        /// </summary>
        private int _codi_cartao_prepago;
        partial void OncodicartaoprepagoChanging(int value);
        partial void OncodicartaoprepagoChanged();
    
        /// <summary>
        /// Nullable&lt;DateTime&gt;: null means no date is stored. The value is stored as passed,
        /// and nothing here converts its Kind or time zone.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> data_movimento
        {
            get
            {
                return _data_movimento;
            }
            set
            {
                Ondatamovimento_prepagoChanging(value);
                ReportPropertyChanging("data_movimento");
                _data_movimento = StructuralObject.SetValidValue(value, "data_movimento");
                ReportPropertyChanged("data_movimento");
                Ondatamovimento_prepagoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_movimento;
        partial void Ondatamovimento_prepagoChanging(Nullable<global::System.DateTime> value);
        partial void Ondatamovimento_prepagoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string tipo_movimento
        {
            get
            {
                return _tipo_movimento;
            }
            set
            {
                OntipomovimentoChanging(value);
                ReportPropertyChanging("tipo_movimento");
                // The true argument tells SetValidValue that null is allowed for this column. With
                // false, a null string would be rejected with an exception instead of stored.
                _tipo_movimento = StructuralObject.SetValidValue(value, true, "tipo_movimento");
                ReportPropertyChanged("tipo_movimento");
                OntipomovimentoChanged();
            }
        }
        private string _tipo_movimento;
        partial void OntipomovimentoChanging(string value);
        partial void OntipomovimentoChanged();
    
        /// <summary>
        /// Nullable&lt;decimal&gt;, so an amount of 0 and an absent amount (null) are different
        /// stored states.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<decimal> valo_movimento
        {
            get
            {
                return _valo_movimento;
            }
            set
            {
                // The hook names here carry a _prepago suffix that the property name lacks. An
                // implementing part must match these names exactly or the build fails.
                Onvalomovimento_prepagoChanging(value);
                ReportPropertyChanging("valo_movimento");
                _valo_movimento = StructuralObject.SetValidValue(value, "valo_movimento");
                ReportPropertyChanged("valo_movimento");
                Onvalomovimento_prepagoChanged();
            }
        }
        private Nullable<decimal> _valo_movimento;
        partial void Onvalomovimento_prepagoChanging(Nullable<decimal> value);
        partial void Onvalomovimento_prepagoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string hist_movimento
        {
            get
            {
                return _hist_movimento;
            }
            set
            {
                Onhistmovimento_prepagoChanging(value);
                ReportPropertyChanging("hist_movimento");
                // Strings are stored as given. This setter does not trim them or check their
                // length, so any database length limit is only met at save time.
                _hist_movimento = StructuralObject.SetValidValue(value, true, "hist_movimento");
                ReportPropertyChanged("hist_movimento");
                Onhistmovimento_prepagoChanged();
            }
        }
        private string _hist_movimento;
        partial void Onhistmovimento_prepagoChanging(string value);
        partial void Onhistmovimento_prepagoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nume_documento
        {
            get
            {
                return _nume_documento;
            }
            set
            {
                OnnumedocumentoChanging(value);
                ReportPropertyChanging("nume_documento");
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
                OnnumedocumentoChanged();
            }
        }
        private string _nume_documento;
        partial void OnnumedocumentoChanging(string value);
        partial void OnnumedocumentoChanged();
    
        /// <summary>
        /// codi_conta_receber_recebimento, codi_agrupamento_conta_receber_recebimento and
        /// codi_devolucao_venda are separate nullable ints. The class does not require any of them
        /// to be set, or only one of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> codi_conta_receber_recebimento
        {
            get
            {
                return _codi_conta_receber_recebimento;
            }
            set
            {
                Oncodicontareceberrecebimento_prepagoChanging(value);
                ReportPropertyChanging("codi_conta_receber_recebimento");
                _codi_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento");
                ReportPropertyChanged("codi_conta_receber_recebimento");
                Oncodicontareceberrecebimento_prepagoChanged();
            }
        }
        private Nullable<int> _codi_conta_receber_recebimento;
        partial void Oncodicontareceberrecebimento_prepagoChanging(Nullable<int> value);
        partial void Oncodicontareceberrecebimento_prepagoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> codi_agrupamento_conta_receber_recebimento
        {
            get
            {
                return _codi_agrupamento_conta_receber_recebimento;
            }
            set
            {
                Oncodiagrupamentocontareceberrecebimento_prepagoChanging(value);
                ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                _codi_agrupamento_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
                Oncodiagrupamentocontareceberrecebimento_prepagoChanged();
            }
        }
        private Nullable<int> _codi_agrupamento_conta_receber_recebimento;
        partial void Oncodiagrupamentocontareceberrecebimento_prepagoChanging(Nullable<int> value);
        partial void Oncodiagrupamentocontareceberrecebimento_prepagoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> codi_devolucao_venda
        {
            get
            {
                return _codi_devolucao_venda;
            }
            set
            {
                Oncodidevolucaovenda_prepagoChanging(value);
                ReportPropertyChanging("codi_devolucao_venda");
                _codi_devolucao_venda = StructuralObject.SetValidValue(value, "codi_devolucao_venda");
                ReportPropertyChanged("codi_devolucao_venda");
                Oncodidevolucaovenda_prepagoChanged();
            }
        }
        private Nullable<int> _codi_devolucao_venda;
        partial void Oncodidevolucaovenda_prepagoChanging(Nullable<int> value);
        partial void Oncodidevolucaovenda_prepagoChanged();
    
        /// <summary>
        /// Required int that is not part of the key. Because it is non-nullable, it always holds a
        /// number, 0 by default, and this class gives no particular value a special meaning.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int codi_cartao_prepago_estornado
        {
            get
            {
                return _codi_cartao_prepago_estornado;
            }
            set
            {
                Oncodicartaoprepago_estornado_prepagoChanging(value);
                ReportPropertyChanging("codi_cartao_prepago_estornado");
                _codi_cartao_prepago_estornado = StructuralObject.SetValidValue(value, "codi_cartao_prepago_estornado");
                ReportPropertyChanged("codi_cartao_prepago_estornado");
                Oncodicartaoprepago_estornado_prepagoChanged();
            }
        }
        private int _codi_cartao_prepago_estornado;
        partial void Oncodicartaoprepago_estornado_prepagoChanging(int value);
        partial void Oncodicartaoprepago_estornado_prepagoChanged();
    
        /// <summary>
        /// Like codi_cartao_prepago_estornado, this is a required non-key int with a default of 0.
        /// The two are set independently, and nothing here links their values to each other or to
        /// the key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int codi_cartao_prepago_estorno
        {
            get
            {
                return _codi_cartao_prepago_estorno;
            }
            set
            {
                Oncodicartaoprepago_estorno_prepagoChanging(value);
                ReportPropertyChanging("codi_cartao_prepago_estorno");
                _codi_cartao_prepago_estorno = StructuralObject.SetValidValue(value, "codi_cartao_prepago_estorno");
                ReportPropertyChanged("codi_cartao_prepago_estorno");
                Oncodicartaoprepago_estorno_prepagoChanged();
            }
        }
        private int _codi_cartao_prepago_estorno;
        partial void Oncodicartaoprepago_estorno_prepagoChanging(int value);
        partial void Oncodicartaoprepago_estorno_prepagoChanged();
    
        /// <summary>
        /// Nullable short code. Its setter does not touch the geral_relacionamento navigation
        /// property below.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                OncodirelacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                OncodirelacionamentoChanged();
            }
        }
        private Nullable<short> _codi_relacionamento;
        partial void OncodirelacionamentoChanging(Nullable<short> value);
        partial void OncodirelacionamentoChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Navigation to geral_relacionamento through association
        /// cash_cartao_prepagogeral_relacionamento. The getter and setter work on the Value of the
        /// EntityReference, and assigning null removes the link. It is excluded from XML and SOAP
        /// serialization but kept for data contracts, where IsReference=true on the class lets
        /// shared entities serialize as references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cartao_prepagogeral_relacionamento", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                // The relationship and role names are strings resolved at run time against the
                // CashModelo model, so a typo fails only when this line runs. The result is null
                // when no related entity is known.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_cartao_prepagogeral_relacionamento", "geral_relacionamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_cartao_prepagogeral_relacionamento", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// Gives access to the EntityReference, so callers can use Load or IsLoaded. It is hidden
        /// from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_cartao_prepagogeral_relacionamento", "geral_relacionamento");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is attached to this entity
                // through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.cash_cartao_prepagogeral_relacionamento", "geral_relacionamento", value);
                }
            }
        }

        #endregion

    }
}
