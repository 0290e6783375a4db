/*
 * Defines an Entity Framework entity for the cash_conta_pagar_provisao type of the CashModelo
 * conceptual model, with an integer key, a required flag and a set of nullable scalar columns.
 * Each scalar property wraps a private field and brackets every write with ReportPropertyChanging
 * and ReportPropertyChanged, so the object context's change tracker sees the old and new value and
 * can later save the change. Two navigation properties reach related cash_conta_pagar and
 * cash_conta_pagar_provisao_rateio entities through the RelationshipManager inherited from
 * EntityObject rather than through fields. The static factory fills only the non-nullable members,
 * and the rest stay null until set through their properties.
 */
namespace Cash
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The attributes serve three uses at once: EdmEntityType binds the class to the model entity
    /// of the same name, DataContract with IsReference=true lets data contract serialization keep
    /// shared references and cycles (entity to collection and back) without duplicating objects,
    /// and Serializable allows binary serialization of the field state.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="CashModelo", Name="cash_conta_pagar_provisao")]
    public class cash_conta_pagar_provisao : EntityObject
    {
        /// <summary>
        /// Builds a detached entity with only the two members the model declares non-nullable. For
        /// example, Createcash_conta_pagar_provisao(7, true) yields an object whose key is 7 and
        /// flag is true, while codi_empresa, valo_total and every other nullable property remain
        /// null. The key goes through the guarded setter, so passing 0, the field's default, raises
        /// no change notification at all.
        /// </summary>
        public static cash_conta_pagar_provisao Createcash_conta_pagar_provisao(int codi_conta_pagar_provisao, bool stat_debita_ficha_funcionario)
        {
            var cash_conta_pagar_provisao = new cash_conta_pagar_provisao();
            cash_conta_pagar_provisao.codi_conta_pagar_provisao = codi_conta_pagar_provisao;
            cash_conta_pagar_provisao.stat_debita_ficha_funcionario = stat_debita_ficha_funcionario;
            return cash_conta_pagar_provisao;
        }

        /// <summary>
        /// Entity key, non-nullable. Entity Framework rejects a changed key on an entity it already
        /// tracks, so this value has to be settled before the entity is attached or added.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int codi_conta_pagar_provisao
        {
            get
            {
                return _codi_conta_pagar_provisao;
            }
            set
            {
                // The equality guard makes re-assigning the current key harmless: without it, even
                // writing the same value would call ReportPropertyChanging, which the tracker
                // treats as an attempt to modify the key.
                if (_codi_conta_pagar_provisao != value)
                {
                    ReportPropertyChanging("codi_conta_pagar_provisao");
                    _codi_conta_pagar_provisao = StructuralObject.SetValidValue(value, "codi_conta_pagar_provisao");
                    ReportPropertyChanged("codi_conta_pagar_provisao");
                }
            }
        }

        private int _codi_conta_pagar_provisao;
        private global::System.Nullable<short> _codi_empresa;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                // Unlike the key, this and every other non-key setter has no equality check, so
                // assigning an unchanged value still raises both notifications and the tracker
                // records a write.
                ReportPropertyChanging("codi_empresa");
                // For a Nullable<short>, SetValidValue passes the value through, so null is stored
                // as null and any short, including negatives, is accepted.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }

        private global::System.Nullable<short> _codi_carteira_cobranca;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_carteira_cobranca
        {
            get
            {
                return _codi_carteira_cobranca;
            }
            set
            {
                ReportPropertyChanging("codi_carteira_cobranca");
                _codi_carteira_cobranca = StructuralObject.SetValidValue(value, "codi_carteira_cobranca");
                ReportPropertyChanged("codi_carteira_cobranca");
            }
        }

        private string _nume_documento;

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
                ReportPropertyChanging("nume_documento");
                // The true argument tells SetValidValue that null is allowed, matching
                // IsNullable=true above; with false, a null string would be rejected with a
                // constraint error instead of being stored.
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
            }
        }

        private global::System.Nullable<short> _qtde_parcela;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> qtde_parcela
        {
            get
            {
                return _qtde_parcela;
            }
            set
            {
                ReportPropertyChanging("qtde_parcela");
                _qtde_parcela = StructuralObject.SetValidValue(value, "qtde_parcela");
                ReportPropertyChanged("qtde_parcela");
            }
        }

        private global::System.Nullable<short> _tipo_frequencia_parcela;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> tipo_frequencia_parcela
        {
            get
            {
                return _tipo_frequencia_parcela;
            }
            set
            {
                ReportPropertyChanging("tipo_frequencia_parcela");
                _tipo_frequencia_parcela = StructuralObject.SetValidValue(value, "tipo_frequencia_parcela");
                ReportPropertyChanged("tipo_frequencia_parcela");
            }
        }

        private global::System.Nullable<short> _dias_intervalo;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> dias_intervalo
        {
            get
            {
                return _dias_intervalo;
            }
            set
            {
                ReportPropertyChanging("dias_intervalo");
                _dias_intervalo = StructuralObject.SetValidValue(value, "dias_intervalo");
                ReportPropertyChanged("dias_intervalo");
            }
        }

        /// <summary>
        /// The DateTime? is stored as given; neither its Kind nor its range is checked in this
        /// setter.
        /// </summary>
        private Nullable<global::System.DateTime> _data_primeiro_vencimento;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> data_primeiro_vencimento
        {
            get
            {
                return _data_primeiro_vencimento;
            }
            set
            {
                ReportPropertyChanging("data_primeiro_vencimento");
                _data_primeiro_vencimento = StructuralObject.SetValidValue(value, "data_primeiro_vencimento");
                ReportPropertyChanged("data_primeiro_vencimento");
            }
        }

        /// <summary>
        /// A decimal? total with no sign or scale check in the setter.
        /// </summary>
        private global::System.Nullable<decimal> _valo_total;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<decimal> valo_total
        {
            get
            {
                return _valo_total;
            }
            set
            {
                ReportPropertyChanging("valo_total");
                _valo_total = StructuralObject.SetValidValue(value, "valo_total");
                ReportPropertyChanged("valo_total");
            }
        }

        private string _obse_documento;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string obse_documento
        {
            get
            {
                return _obse_documento;
            }
            set
            {
                ReportPropertyChanging("obse_documento");
                _obse_documento = StructuralObject.SetValidValue(value, true, "obse_documento");
                ReportPropertyChanged("obse_documento");
            }
        }

        private Nullable<global::System.DateTime> _data_emissao;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> data_emissao
        {
            get
            {
                return _data_emissao;
            }
            set
            {
                ReportPropertyChanging("data_emissao");
                _data_emissao = StructuralObject.SetValidValue(value, "data_emissao");
                ReportPropertyChanged("data_emissao");
            }
        }

        private string _tipo_favorecido;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string tipo_favorecido
        {
            get
            {
                return _tipo_favorecido;
            }
            set
            {
                ReportPropertyChanging("tipo_favorecido");
                _tipo_favorecido = StructuralObject.SetValidValue(value, true, "tipo_favorecido");
                ReportPropertyChanged("tipo_favorecido");
            }
        }

        private string _nome_favorecido;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nome_favorecido
        {
            get
            {
                return _nome_favorecido;
            }
            set
            {
                ReportPropertyChanging("nome_favorecido");
                _nome_favorecido = StructuralObject.SetValidValue(value, true, "nome_favorecido");
                ReportPropertyChanged("nome_favorecido");
            }
        }

        private global::System.Nullable<short> _codi_relacionamento;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
            }
        }

        private global::System.Nullable<short> _codi_funcionario;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_funcionario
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

        private bool _stat_debita_ficha_funcionario;

        /// <summary>
        /// One of the two non-nullable columns, which is why it is also a factory parameter; the
        /// bool field defaults to false, so a new entity holds false until this is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool stat_debita_ficha_funcionario
        {
            get
            {
                return _stat_debita_ficha_funcionario;
            }
            set
            {
                ReportPropertyChanging("stat_debita_ficha_funcionario");
                _stat_debita_ficha_funcionario = StructuralObject.SetValidValue(value, "stat_debita_ficha_funcionario");
                ReportPropertyChanged("stat_debita_ficha_funcionario");
            }
        }

        #region Navigation Properties
    
        /// <summary>
        /// Included in data contract serialization but hidden from XmlSerializer and SOAP
        /// formatting. The collection lives in no field: each get asks the RelationshipManager for
        /// the cash_conta_pagar end of the relationship
        /// CashModelo.cash_conta_pagar_provisaocash_conta_pagar.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar")]
        public EntityCollection<cash_conta_pagar> cash_conta_pagar
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar>("CashModelo.cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar");
            }
            set
            {
                // A null assignment is ignored, so a deserializer that supplies no collection
                // leaves the existing one in place; a non-null value goes to
                // InitializeRelatedCollection, which adopts it as this end of the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar>("CashModelo.cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern for the cash_conta_pagar_provisao_rateio entities; the relationship name
        /// here lists the rateio type first, and both strings must match the model exactly or the
        /// RelationshipManager lookup fails at run time.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_conta_pagar_provisao_rateiocash_conta_pagar_provisao", "cash_conta_pagar_provisao_rateio")]
        public EntityCollection<cash_conta_pagar_provisao_rateio> cash_conta_pagar_provisao_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_provisao_rateio>("CashModelo.cash_conta_pagar_provisao_rateiocash_conta_pagar_provisao", "cash_conta_pagar_provisao_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_provisao_rateio>("CashModelo.cash_conta_pagar_provisao_rateiocash_conta_pagar_provisao", "cash_conta_pagar_provisao_rateio", value);
                }
            }
        }

        #endregion
    }
}
