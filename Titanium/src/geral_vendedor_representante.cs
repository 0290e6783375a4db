/*
 * Maps the geral_vendedor_representante entity type of the TitaniumModelo conceptual model onto an
 * Entity Framework EntityObject, so an ObjectContext can materialize, track and save instances.
 * The static factory fills the key and the five other non-nullable properties, and the remaining
 * scalars start as null. Every scalar setter wraps its field write in ReportPropertyChanging and
 * ReportPropertyChanged, which is how the context records edits and how property-change listeners
 * hear of them. The sistema_municipio navigation and sistema_municipioReference both reach one
 * EntityReference through the RelationshipManager, identified by the same association and role
 * strings.
 */
namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Serializable allows binary serialization. DataContract with IsReference=true makes
    /// data-contract serialization write a shared or cyclic object once and refer back to it.
    /// EdmEntityType binds the class to the model type by namespace and name, so those two strings
    /// must match the model for the context to map the class.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_vendedor_representante")]
    public class geral_vendedor_representante : EntityObject
    {
        /// <summary>
        /// Builds a detached instance with only the non-nullable members set, so each property the
        /// model requires has a value before the entity is added to a context. Example:
        /// Creategeral_vendedor_representante(7, 3.5m, 12, true, false, false) yields key 7,
        /// perc_comissao 3.5, codi_funcionario 12 and only stat_representante true, while the
        /// strings, codi_municipio, codi_empresa and data_cadastro stay null. Calling new directly
        /// instead leaves those six members at 0 and false.
        /// </summary>
        public static geral_vendedor_representante Creategeral_vendedor_representante(short codi_vendedor_representante, decimal perc_comissao, short codi_funcionario, bool stat_representante, bool stat_vendedor, bool stat_gerente)
        {
            geral_vendedor_representante geral_vendedor_representante = new geral_vendedor_representante();
            geral_vendedor_representante.codi_vendedor_representante = codi_vendedor_representante;
            geral_vendedor_representante.perc_comissao = perc_comissao;
            geral_vendedor_representante.codi_funcionario = codi_funcionario;
            geral_vendedor_representante.stat_representante = stat_representante;
            geral_vendedor_representante.stat_vendedor = stat_vendedor;
            geral_vendedor_representante.stat_gerente = stat_gerente;
            return geral_vendedor_representante;
        }
        /// <summary>
        /// Backing field for the entity key, the value that identifies this instance in the
        /// context's state manager.
        /// </summary>
        private short _codi_vendedor_representante;
        /// <summary>
        /// EntityKeyProperty=true makes this the key member, and the non-nullable short limits key
        /// values to -32768 through 32767.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_vendedor_representante
        {
            get
            {
                return this._codi_vendedor_representante;
            }
            set
            {
                // Skips both notifications when the same value is assigned again. An attached
                // entity's key cannot be edited through the change tracker, so without this guard
                // even re-assigning the current key would be reported as a key change.
                if ((this._codi_vendedor_representante != value))
                {
                    this.ReportPropertyChanging("codi_vendedor_representante");
                    // For a short, SetValidValue returns the value unchanged, so this call adds no
                    // validation beyond passing the property name.
                    this._codi_vendedor_representante = StructuralObject.SetValidValue(value, "codi_vendedor_representante");
                    this.ReportPropertyChanged("codi_vendedor_representante");
                }
            }
        }
        /// <summary>
        /// Optional string column; null is a legal value and is the starting value for instances
        /// built by the factory.
        /// </summary>
        private string _tipo_fisica_juridica;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_fisica_juridica
        {
            get
            {
                return this._tipo_fisica_juridica;
            }
            set
            {
                // Unlike the key setter there is no equality check, so assigning the current value
                // again still raises both notifications and, on a tracked entity, marks the
                // property modified.
                this.ReportPropertyChanging("tipo_fisica_juridica");
                // The true argument tells SetValidValue that null is allowed; with false it would
                // throw on null. No length limit is checked here.
                this._tipo_fisica_juridica = StructuralObject.SetValidValue(value, true, "tipo_fisica_juridica");
                this.ReportPropertyChanged("tipo_fisica_juridica");
            }
        }

        private string _tipo_vendedor_representante;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_vendedor_representante
        {
            get
            {
                return this._tipo_vendedor_representante;
            }
            set
            {
                this.ReportPropertyChanging("tipo_vendedor_representante");
                this._tipo_vendedor_representante = StructuralObject.SetValidValue(value, true, "tipo_vendedor_representante");
                this.ReportPropertyChanged("tipo_vendedor_representante");
            }
        }
        /// <summary>
        /// Held as a plain string with no format check in this class, so any text, punctuation
        /// included, passes through unchanged.
        /// </summary>
        private string _nume_cnpj;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cnpj
        {
            get
            {
                return this._nume_cnpj;
            }
            set
            {
                this.ReportPropertyChanging("nume_cnpj");
                this._nume_cnpj = StructuralObject.SetValidValue(value, true, "nume_cnpj");
                this.ReportPropertyChanged("nume_cnpj");
            }
        }
        private string _nume_ie;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_ie
        {
            get
            {
                return this._nume_ie;
            }
            set
            {
                this.ReportPropertyChanging("nume_ie");
                this._nume_ie = StructuralObject.SetValidValue(value, true, "nume_ie");
                this.ReportPropertyChanged("nume_ie");
            }
        }

        private string _nome_razao_social;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_razao_social
        {
            get
            {
                return this._nome_razao_social;
            }
            set
            {
                this.ReportPropertyChanging("nome_razao_social");
                this._nome_razao_social = StructuralObject.SetValidValue(value, true, "nome_razao_social");
                this.ReportPropertyChanged("nome_razao_social");
            }
        }
        private string _nome_contato;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_contato
        {
            get
            {
                return this._nome_contato;
            }
            set
            {
                this.ReportPropertyChanging("nome_contato");
                this._nome_contato = StructuralObject.SetValidValue(value, true, "nome_contato");
                this.ReportPropertyChanged("nome_contato");
            }
        }
        private string _nome_fantasia;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_fantasia
        {
            get
            {
                return this._nome_fantasia;
            }
            set
            {
                this.ReportPropertyChanging("nome_fantasia");
                this._nome_fantasia = StructuralObject.SetValidValue(value, true, "nome_fantasia");
                this.ReportPropertyChanged("nome_fantasia");
            }
        }
        /// <summary>
        /// The ende_ strings (ende_vendedor_representante, ende_nume, ende_bairro, ende_cep,
        /// ende_complemento) are independent nullable columns, and nothing here requires them to be
        /// filled together.
        /// </summary>
        private string _ende_vendedor_representante;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_vendedor_representante
        {
            get
            {
                return this._ende_vendedor_representante;
            }
            set
            {
                this.ReportPropertyChanging("ende_vendedor_representante");
                this._ende_vendedor_representante = StructuralObject.SetValidValue(value, true, "ende_vendedor_representante");
                this.ReportPropertyChanged("ende_vendedor_representante");
            }
        }
        private string _ende_nume;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_nume
        {
            get
            {
                return this._ende_nume;
            }
            set
            {
                this.ReportPropertyChanging("ende_nume");
                this._ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                this.ReportPropertyChanged("ende_nume");
            }
        }
        private string _ende_bairro;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_bairro
        {
            get
            {
                return this._ende_bairro;
            }
            set
            {
                this.ReportPropertyChanging("ende_bairro");
                this._ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                this.ReportPropertyChanged("ende_bairro");
            }
        }
        /// <summary>
        /// Nullable short, which SetValidValue passes through unchanged, null included. This setter
        /// does not touch the relationship manager, so assigning it does not itself change
        /// sistema_municipio.
        /// </summary>
        private Nullable<short> _codi_municipio;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_municipio
        {
            get
            {
                return this._codi_municipio;
            }
            set
            {
                this.ReportPropertyChanging("codi_municipio");
                this._codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                this.ReportPropertyChanged("codi_municipio");
            }
        }
        private string _ende_cep;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_cep
        {
            get
            {
                return this._ende_cep;
            }
            set
            {
                this.ReportPropertyChanging("ende_cep");
                this._ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                this.ReportPropertyChanged("ende_cep");
            }
        }
        /// <summary>
        /// The three fone_ strings are separate nullable columns with no format rules in this
        /// class.
        /// </summary>
        private string _fone_primario;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_primario
        {
            get
            {
                return this._fone_primario;
            }
            set
            {
                this.ReportPropertyChanging("fone_primario");
                this._fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                this.ReportPropertyChanged("fone_primario");
            }
        }
        private string _fone_secundario;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_secundario
        {
            get
            {
                return this._fone_secundario;
            }
            set
            {
                this.ReportPropertyChanging("fone_secundario");
                this._fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                this.ReportPropertyChanged("fone_secundario");
            }
        }
        private string _fone_celular;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_celular
        {
            get
            {
                return this._fone_celular;
            }
            set
            {
                this.ReportPropertyChanging("fone_celular");
                this._fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                this.ReportPropertyChanged("fone_celular");
            }
        }
        private string _mail_vendedor_representante;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_vendedor_representante
        {
            get
            {
                return this._mail_vendedor_representante;
            }
            set
            {
                this.ReportPropertyChanging("mail_vendedor_representante");
                this._mail_vendedor_representante = StructuralObject.SetValidValue(value, true, "mail_vendedor_representante");
                this.ReportPropertyChanged("mail_vendedor_representante");
            }
        }
        private string _n_rg_vendedor_representante;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string n_rg_vendedor_representante
        {
            get
            {
                return this._n_rg_vendedor_representante;
            }
            set
            {
                this.ReportPropertyChanging("n_rg_vendedor_representante");
                this._n_rg_vendedor_representante = StructuralObject.SetValidValue(value, true, "n_rg_vendedor_representante");
                this.ReportPropertyChanged("n_rg_vendedor_representante");
            }
        }
        /// <summary>
        /// Nothing in this class sets this date automatically. It stays null unless a caller
        /// assigns it, and the DateTime is stored exactly as given, including its Kind.
        /// </summary>
        private Nullable<System.DateTime> _data_cadastro;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> data_cadastro
        {
            get
            {
                return this._data_cadastro;
            }
            set
            {
                this.ReportPropertyChanging("data_cadastro");
                this._data_cadastro = StructuralObject.SetValidValue(value, "data_cadastro");
                this.ReportPropertyChanged("data_cadastro");
            }
        }
        private string _nume_cpf;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cpf
        {
            get
            {
                return this._nume_cpf;
            }
            set
            {
                this.ReportPropertyChanging("nume_cpf");
                this._nume_cpf = StructuralObject.SetValidValue(value, true, "nume_cpf");
                this.ReportPropertyChanged("nume_cpf");
            }
        }
        private string _obse_vendedor_representante;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_vendedor_representante
        {
            get
            {
                return this._obse_vendedor_representante;
            }
            set
            {
                this.ReportPropertyChanging("obse_vendedor_representante");
                this._obse_vendedor_representante = StructuralObject.SetValidValue(value, true, "obse_vendedor_representante");
                this.ReportPropertyChanged("obse_vendedor_representante");
            }
        }
        /// <summary>
        /// Nullable short with no navigation property beside it in this class, so only the number
        /// is held here.
        /// </summary>
        private Nullable<short> _codi_empresa;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_empresa
        {
            get
            {
                return this._codi_empresa;
            }
            set
            {
                this.ReportPropertyChanging("codi_empresa");
                this._codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                this.ReportPropertyChanged("codi_empresa");
            }
        }
        private string _ende_complemento;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_complemento
        {
            get
            {
                return this._ende_complemento;
            }
            set
            {
                this.ReportPropertyChanging("ende_complemento");
                this._ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                this.ReportPropertyChanged("ende_complemento");
            }
        }
        /// <summary>
        /// Non-nullable decimal that the factory requires. SetValidValue returns a decimal
        /// unchanged, so no range is enforced here: 150m or -2m are accepted as readily as 5m.
        /// </summary>
        private decimal _perc_comissao;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal perc_comissao
        {
            get
            {
                return this._perc_comissao;
            }
            set
            {
                this.ReportPropertyChanging("perc_comissao");
                this._perc_comissao = StructuralObject.SetValidValue(value, "perc_comissao");
                this.ReportPropertyChanged("perc_comissao");
            }
        }
        /// <summary>
        /// Non-nullable short required by the factory; an instance made with new holds 0 here until
        /// a value is assigned.
        /// </summary>
        private short _codi_funcionario;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_funcionario
        {
            get
            {
                return this._codi_funcionario;
            }
            set
            {
                this.ReportPropertyChanging("codi_funcionario");
                this._codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                this.ReportPropertyChanged("codi_funcionario");
            }
        }
        /// <summary>
        /// The three stat_ flags are independent non-nullable booleans. Nothing here stops all
        /// three being true or all false, and a factory call must supply each one.
        /// </summary>
        private bool _stat_representante;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_representante
        {
            get
            {
                return this._stat_representante;
            }
            set
            {
                this.ReportPropertyChanging("stat_representante");
                this._stat_representante = StructuralObject.SetValidValue(value, "stat_representante");
                this.ReportPropertyChanged("stat_representante");
            }
        }
        private bool _stat_vendedor;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_vendedor
        {
            get
            {
                return this._stat_vendedor;
            }
            set
            {
                this.ReportPropertyChanging("stat_vendedor");
                this._stat_vendedor = StructuralObject.SetValidValue(value, "stat_vendedor");
                this.ReportPropertyChanged("stat_vendedor");
            }
        }
        private bool _stat_gerente;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_gerente
        {
            get
            {
                return this._stat_gerente;
            }
            set
            {
                this.ReportPropertyChanging("stat_gerente");
                this._stat_gerente = StructuralObject.SetValidValue(value, "stat_gerente");
                this.ReportPropertyChanged("stat_gerente");
            }
        }
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers from following the related
        /// entity, while DataMember still lets data-contract serialization carry it. The
        /// association and role strings in this attribute must match the model, and the getter and
        /// setter below repeat them.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_municipiogeral_vendedor_representante", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get
            {
                // Reads the related entity through the reference. Value is null when the
                // relationship has not been loaded or set, so callers must handle null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_vendedor_representante", "sistema_municipio").Value;
            }
            // Assigning an entity replaces the current related one, and assigning null clears the
            // relationship. When both ends are tracked by a context, the relationship manager also
            // updates the other side.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_vendedor_representante", "sistema_municipio").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example to call Load or check IsLoaded before
        /// reading sistema_municipio. Browsable(false) hides it from design-time property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_vendedor_representante", "sistema_municipio");
            }
            set
            {
                // A null value is ignored and the existing reference stays in place. A non-null
                // one is handed to InitializeRelatedReference, and because this property is a
                // DataMember, data-contract deserialization restores the reference through this
                // setter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_vendedor_representante", "sistema_municipio", value);
                }
            }
        }
    }
}
