/*
 * Defines an Entity Framework entity (an EntityObject mapped to the CashModelo type
 * cash_bandeira_cartao), with a short key, nullable short codes, two nullable decimals, many
 * nullable strings, three required shorts and a collection of related cash_conta_receber rows.
 * Every scalar setter runs the same sequence: a partial Changing hook, ReportPropertyChanging,
 * assignment through StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed
 * hook. That sequence lets an ObjectContext track original and current values and raise
 * PropertyChanged. The static factory sets the three non-nullable members and returns a detached
 * instance. The DataContract, Xml and Soap attributes decide what each serializer includes.
 */
namespace Cash
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_bandeira_cartao")]
    [DataContract(IsReference=true)]
    public partial class cash_bandeira_cartao : EntityObject
    {
        /// <summary>
        /// EntityKeyProperty=true makes this the entity's identity inside the context;
        /// IsNullable=false matches the plain short type, so there is no null state and an unset
        /// key reads as 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public short codi_bandeira_cartao
        {
            get { return _codi_bandeira_cartao; }
            // Only the key setter has this equality guard: assigning the current value skips every
            // hook and notification. For example, on a new object the field is 0, so setting 0
            // does nothing, while setting 5 runs the full sequence below.
            set { if (_codi_bandeira_cartao != value)
                  {
                      // The hook receives the incoming value while the field still holds the old
                      // one, so an implementation can compare or reject them; if no other part of
                      // the partial class implements it, the call and its argument evaluation are
                      // dropped.
                      Oncodi_bandeira_cartaoChanging(value);
                      // Must come before the assignment so change tracking can capture the value
                      // being replaced; moving it after the write would lose the original.
                      ReportPropertyChanging("codi_bandeira_cartao");
                      // For a non-nullable short this overload hands the value back unchanged, so
                      // the field always receives exactly what was assigned.
                      _codi_bandeira_cartao = StructuralObject.SetValidValue(value, "codi_bandeira_cartao");
                      // Tells the context the property is modified and raises PropertyChanged for
                      // data-bound listeners, which is why it follows the write.
                      ReportPropertyChanged("codi_bandeira_cartao");
                      // Runs last, so an implementation reads the already stored new value through
                      // the getter.
                      Oncodi_bandeira_cartaoChanged();
                  }
            }
        }
        /// <summary>
        /// Backing field read by the getter and written only through the setter; it stays 0 until
        /// assigned.
        /// </summary>
        private short _codi_bandeira_cartao;
        partial void Oncodi_bandeira_cartaoChanging(short value);
        partial void Oncodi_bandeira_cartaoChanged();


        /// <summary>
        /// Nullable string column; the property carries no length limit, so any length reaches the
        /// field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nome_bandeira_cartao
        {
            get { return _nome_bandeira_cartao; }
            // No equality guard here: assigning the same text still raises both notifications and
            // both hooks, and the context can then record the property as modified.
            set
            {
                Onnome_bandeira_cartaoChanging(value);
                ReportPropertyChanging("nome_bandeira_cartao");
                // Passing true lets null through as a valid value; with false the helper would
                // refuse a null instead of storing it.
                _nome_bandeira_cartao = StructuralObject.SetValidValue(value, true, "nome_bandeira_cartao");
                ReportPropertyChanged("nome_bandeira_cartao");
                Onnome_bandeira_cartaoChanged();
            }
        }
        private string _nome_bandeira_cartao;
        partial void Onnome_bandeira_cartaoChanging(string value);
        partial void Onnome_bandeira_cartaoChanged();


        /// <summary>
        /// Nullable&lt;short&gt; lets null stand for an absent database value; the setter accepts
        /// null and any short from -32768 to 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> dias_prazo_debito
        {
            get { return _dias_prazo_debito; }
            set
            {
                Ondias_prazo_debitoChanging(value);
                ReportPropertyChanging("dias_prazo_debito");
                // This overload passes the nullable value through as is, null included, with no
                // range check of its own.
                _dias_prazo_debito = StructuralObject.SetValidValue(value, "dias_prazo_debito");
                ReportPropertyChanged("dias_prazo_debito");
                Ondias_prazo_debitoChanged();
            }
        }
        private Nullable<short> _dias_prazo_debito;
        partial void Ondias_prazo_debitoChanging(Nullable<short> value);
        partial void Ondias_prazo_debitoChanged();


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> dias_prazo_credito
        {
            get { return _dias_prazo_credito; }
            set
            {
                Ondias_prazo_creditoChanging(value);
                ReportPropertyChanging("dias_prazo_credito");
                _dias_prazo_credito = StructuralObject.SetValidValue(value, "dias_prazo_credito");
                ReportPropertyChanged("dias_prazo_credito");
                Ondias_prazo_creditoChanged();
            }
        }
        private Nullable<short> _dias_prazo_credito;
        partial void Ondias_prazo_creditoChanging(Nullable<short> value);
        partial void Ondias_prazo_creditoChanged();


        /// <summary>
        /// Nullable decimal with no scale, precision or sign check in this class, so any decimal
        /// assigned here is stored and tracked as is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<decimal> taxa_credito
        {
            get { return _taxa_credito; }
            set
            {
                Ontaxa_creditoChanging(value);
                ReportPropertyChanging("taxa_credito");
                // The value is stored as given; any rounding to a column's precision is not done
                // by this setter.
                _taxa_credito = StructuralObject.SetValidValue(value, "taxa_credito");
                ReportPropertyChanged("taxa_credito");
                Ontaxa_creditoChanged();
            }
        }
        private Nullable<decimal> _taxa_credito;
        partial void Ontaxa_creditoChanging(Nullable<decimal> value);
        partial void Ontaxa_creditoChanged();


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<decimal> taxa_debito
        {
            get { return _taxa_debito; }
            set
            {
                Ontaxa_debitoChanging(value);
                ReportPropertyChanging("taxa_debito");
                _taxa_debito = StructuralObject.SetValidValue(value, "taxa_debito");
                ReportPropertyChanged("taxa_debito");
                Ontaxa_debitoChanged();
            }
        }
        private Nullable<decimal> _taxa_debito;
        partial void Ontaxa_debitoChanging(Nullable<decimal> value);
        partial void Ontaxa_debitoChanged();


        /// <summary>
        /// Plain short code stored as a value; this class declares no navigation property for it,
        /// so nothing here checks that a matching row exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_banco_caixa_destino_debito
        {
            get { return _codi_banco_caixa_destino_debito; }
            set
            {
                Oncodi_banco_caixa_destino_debitoChanging(value);
                ReportPropertyChanging("codi_banco_caixa_destino_debito");
                _codi_banco_caixa_destino_debito = StructuralObject.SetValidValue(value, "codi_banco_caixa_destino_debito");
                ReportPropertyChanged("codi_banco_caixa_destino_debito");
                Oncodi_banco_caixa_destino_debitoChanged();
            }
        }
        private Nullable<short> _codi_banco_caixa_destino_debito;
        partial void Oncodi_banco_caixa_destino_debitoChanging(Nullable<short> value);
        partial void Oncodi_banco_caixa_destino_debitoChanged();


        /// <summary>
        /// Same pattern as the debit code above: a nullable short with no validation beyond its
        /// type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_banco_caixa_destino_credito
        {
            get { return _codi_banco_caixa_destino_credito; }
            set
            {
                Oncodi_banco_caixa_destino_creditoChanging(value);
                ReportPropertyChanging("codi_banco_caixa_destino_credito");
                _codi_banco_caixa_destino_credito = StructuralObject.SetValidValue(value, "codi_banco_caixa_destino_credito");
                ReportPropertyChanged("codi_banco_caixa_destino_credito");
                Oncodi_banco_caixa_destino_creditoChanged();
            }
        }
        private Nullable<short> _codi_banco_caixa_destino_credito;
        partial void Oncodi_banco_caixa_destino_creditoChanging(Nullable<short> value);
        partial void Oncodi_banco_caixa_destino_creditoChanged();


        /// <summary>
        /// Nullable short code, set and tracked like the other short columns; null and 0 are
        /// distinct values here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_conta_operacional_taxa_credito
        {
            get { return _codi_conta_operacional_taxa_credito; }
            set
            {
                Oncodi_conta_operacional_taxa_creditoChanging(value);
                ReportPropertyChanging("codi_conta_operacional_taxa_credito");
                _codi_conta_operacional_taxa_credito = StructuralObject.SetValidValue(value, "codi_conta_operacional_taxa_credito");
                ReportPropertyChanged("codi_conta_operacional_taxa_credito");
                Oncodi_conta_operacional_taxa_creditoChanged();
            }
        }
        private Nullable<short> _codi_conta_operacional_taxa_credito;
        partial void Oncodi_conta_operacional_taxa_creditoChanging(Nullable<short> value);
        partial void Oncodi_conta_operacional_taxa_creditoChanged();


        /// <summary>
        /// Nullable short code; null leaves it unset, and no cross-check against the credit
        /// counterpart is made.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_conta_operacional_taxa_debito
        {
            get { return _codi_conta_operacional_taxa_debito; }
            set
            {
                Oncodi_conta_operacional_taxa_debitoChanging(value);
                ReportPropertyChanging("codi_conta_operacional_taxa_debito");
                _codi_conta_operacional_taxa_debito = StructuralObject.SetValidValue(value, "codi_conta_operacional_taxa_debito");
                ReportPropertyChanged("codi_conta_operacional_taxa_debito");
                Oncodi_conta_operacional_taxa_debitoChanged();
            }
        }
        private Nullable<short> _codi_conta_operacional_taxa_debito;
        partial void Oncodi_conta_operacional_taxa_debitoChanging(Nullable<short> value);
        partial void Oncodi_conta_operacional_taxa_debitoChanged();


        /// <summary>
        /// Nullable string; this and the following string columns share the unguarded setter
        /// pattern with null permitted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nome_razao_social
        {
            get { return _nome_razao_social; }
            set
            {
                Onnome_razao_socialChanging(value);
                ReportPropertyChanging("nome_razao_social");
                _nome_razao_social = StructuralObject.SetValidValue(value, true, "nome_razao_social");
                ReportPropertyChanged("nome_razao_social");
                Onnome_razao_socialChanged();
            }
        }
        private string _nome_razao_social;
        partial void Onnome_razao_socialChanging(string value);
        partial void Onnome_razao_socialChanged();


        /// <summary>
        /// Stored as text, so leading zeros and punctuation are kept exactly as assigned; no format
        /// check is made here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nume_cnpj
        {
            get { return _nume_cnpj; }
            set
            {
                Onnume_cnpjChanging(value);
                ReportPropertyChanging("nume_cnpj");
                _nume_cnpj = StructuralObject.SetValidValue(value, true, "nume_cnpj");
                ReportPropertyChanged("nume_cnpj");
                Onnume_cnpjChanged();
            }
        }
        private string _nume_cnpj;
        partial void Onnume_cnpjChanging(string value);
        partial void Onnume_cnpjChanged();


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nume_telefone
        {
            get { return _nume_telefone; }
            set
            {
                Onnume_telefoneChanging(value);
                ReportPropertyChanging("nume_telefone");
                _nume_telefone = StructuralObject.SetValidValue(value, true, "nume_telefone");
                ReportPropertyChanged("nume_telefone");
                Onnume_telefoneChanged();
            }
        }
        private string _nume_telefone;
        partial void Onnume_telefoneChanging(string value);
        partial void Onnume_telefoneChanged();


        /// <summary>
        /// Each address part below is its own nullable string; the class does not require them to
        /// be filled together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ende_logradouro
        {
            get { return _ende_logradouro; }
            set
            {
                Onende_logradouroChanging(value);
                ReportPropertyChanging("ende_logradouro");
                _ende_logradouro = StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
                Onende_logradouroChanged();
            }
        }
        private string _ende_logradouro;
        partial void Onende_logradouroChanging(string value);
        partial void Onende_logradouroChanged();


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ende_numero
        {
            get { return _ende_numero; }
            set
            {
                Onende_numeroChanging(value);
                ReportPropertyChanging("ende_numero");
                _ende_numero = StructuralObject.SetValidValue(value, true, "ende_numero");
                ReportPropertyChanged("ende_numero");
                Onende_numeroChanged();
            }
        }
        private string _ende_numero;
        partial void Onende_numeroChanging(string value);
        partial void Onende_numeroChanged();


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ende_complemento
        {
            get { return _ende_complemento; }
            set
            {
                Onende_complementoChanging(value);
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
                Onende_complementoChanged();
            }
        }
        private string _ende_complemento;
        partial void Onende_complementoChanging(string value);
        partial void Onende_complementoChanged();


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ende_cep
        {
            get { return _ende_cep; }
            set
            {
                Onende_cepChanging(value);
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
                Onende_cepChanged();
            }
        }
        private string _ende_cep;
        partial void Onende_cepChanging(string value);
        partial void Onende_cepChanged();


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ende_bairro
        {
            get { return _ende_bairro; }
            set
            {
                Onende_bairroChanging(value);
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
                Onende_bairroChanged();
            }
        }
        private string _ende_bairro;
        partial void Onende_bairroChanging(string value);
        partial void Onende_bairroChanged();


        /// <summary>
        /// Nullable short code, unlike the string columns around it; values outside the short range
        /// cannot be assigned without an explicit cast.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_municipio
        {
            get { return _codi_municipio; }
            set
            {
                Oncodi_municipioChanging(value);
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
                Oncodi_municipioChanged();
            }
        }
        private Nullable<short> _codi_municipio;
        partial void Oncodi_municipioChanging(Nullable<short> value);
        partial void Oncodi_municipioChanged();


        /// <summary>
        /// Nullable string, stored verbatim with no format check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nume_ie
        {
            get { return _nume_ie; }
            set
            {
                Onnume_ieChanging(value);
                ReportPropertyChanging("nume_ie");
                _nume_ie = StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
                Onnume_ieChanged();
            }
        }
        private string _nume_ie;
        partial void Onnume_ieChanging(string value);
        partial void Onnume_ieChanged();


        /// <summary>
        /// Required (IsNullable=false) but not part of the key, so it gets no equality guard:
        /// assigning the current value still raises notifications; an unset instance reads 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public short indi_prioridade
        {
            get { return _indi_prioridade; }
            set
            {
                Onindi_prioridadeChanging(value);
                ReportPropertyChanging("indi_prioridade");
                _indi_prioridade = StructuralObject.SetValidValue(value, "indi_prioridade");
                ReportPropertyChanged("indi_prioridade");
                Onindi_prioridadeChanged();
            }
        }
        private short _indi_prioridade;
        partial void Onindi_prioridadeChanging(short value);
        partial void Onindi_prioridadeChanged();


        /// <summary>
        /// Nullable short; null is kept as null rather than turned into 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_empresa
        {
            get { return _codi_empresa; }
            set
            {
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<short> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<short> value);
        partial void Oncodi_empresaChanged();


        /// <summary>
        /// Required short, one of the three values the static factory sets; like indi_prioridade it
        /// defaults to 0 and notifies on every assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public short codi_bandeira_cartao_nfe
        {
            get { return _codi_bandeira_cartao_nfe; }
            set
            {
                Oncodi_bandeira_cartao_nfeChanging(value);
                ReportPropertyChanging("codi_bandeira_cartao_nfe");
                _codi_bandeira_cartao_nfe = StructuralObject.SetValidValue(value, "codi_bandeira_cartao_nfe");
                ReportPropertyChanged("codi_bandeira_cartao_nfe");
                Oncodi_bandeira_cartao_nfeChanged();
            }
        }
        private short _codi_bandeira_cartao_nfe;
        partial void Oncodi_bandeira_cartao_nfeChanging(short value);
        partial void Oncodi_bandeira_cartao_nfeChanged();

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the collection out of XML and SOAP serialization, while
        /// DataMember keeps it in DataContract serialization; IsReference=true on the class
        /// preserves shared references and back-links when the graph is serialized.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_bandeira_cartaocash_conta_receber", "cash_conta_receber")]
        public EntityCollection<cash_conta_receber> cash_conta_receber
        {
            get
            {
                // Asks the entity's RelationshipManager for the collection belonging to the named
                // relationship and the cash_conta_receber end; it returns the manager's collection
                // instead of any field of this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber>("CashModelo.cash_bandeira_cartaocash_conta_receber", "cash_conta_receber");
            }
            // Setter used when an existing collection must be attached to the relationship, as
            // when a serializer fills this DataMember.
            set
            {
                // A null assignment is silently ignored and leaves the current collection in
                // place, so clearing related rows has to be done through the collection itself.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber>("CashModelo.cash_bandeira_cartaocash_conta_receber", "cash_conta_receber", value);
                }
            }
        }
        #endregion
        /// <summary>
        /// Create a new cash_bandeira_cartao object.
        /// </summary>
        /// <param name="codi_bandeira_cartao">Initial value of the codi_bandeira_cartao property.</param>
        /// <param name="indi_prioridade">Initial value of the indi_prioridade property.</param>
        /// <param name="codi_bandeira_cartao_nfe">Initial value of the codi_bandeira_cartao_nfe property.</param>
        public static cash_bandeira_cartao Createcash_bandeira_cartao(short codi_bandeira_cartao, short indi_prioridade, short codi_bandeira_cartao_nfe)
        {
            // The new instance is not attached to any context; every nullable property is null,
            // every string is null and each required short is 0 until set below.
            cash_bandeira_cartao cash_bandeira_cartao = new cash_bandeira_cartao();
            // With a key of 0 the setter's equality guard makes this assignment a no-op, yet the
            // result is the same because the field already holds 0; any other value runs the full
            // notification sequence.
            cash_bandeira_cartao.codi_bandeira_cartao = codi_bandeira_cartao;
            // Goes through the unguarded setter, so notifications fire even when the argument is
            // 0.
            cash_bandeira_cartao.indi_prioridade = indi_prioridade;
            cash_bandeira_cartao.codi_bandeira_cartao_nfe = codi_bandeira_cartao_nfe;
            // The caller must still add the object to a context before any change tracking against
            // the database applies.
            return cash_bandeira_cartao;
        }
    }
}
