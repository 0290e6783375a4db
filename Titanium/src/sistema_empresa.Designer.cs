namespace Titanium {
    
    
    /// <summary>
    /// There are no comments for sistema_empresa in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_empresa")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class sistema_empresa : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Create a new sistema_empresa object.
        /// </summary>
        /// <param name="codi_empresa">Initial value of the codi_empresa property.</param>
        /// <param name="nume_inscricao_estadual">Initial value of the nume_inscricao_estadual property.</param>
        /// <param name="nume_junta_comercial">Initial value of the nume_junta_comercial property.</param>
        /// <param name="codi_cnae">Initial value of the codi_cnae property.</param>
        /// <param name="nume_ultNSU">Initial value of the nume_ultNSU property.</param>
        /// <param name="nume_maxNSU">Initial value of the nume_maxNSU property.</param>
        /// <param name="tipo_tributacao_lucro">Initial value of the tipo_tributacao_lucro property.</param>
        /// <param name="stat_ativa">Initial value of the stat_ativa property.</param>
        /// <param name="port_smtp_server">Initial value of the port_smtp_server property.</param>
        /// <param name="prot_smtp_ssl_tls">Initial value of the prot_smtp_ssl_tls property.</param>
        public static sistema_empresa Createsistema_empresa(short codi_empresa, string nume_inscricao_estadual, string nume_junta_comercial, short codi_cnae, string nume_ultNSU, string nume_maxNSU, string tipo_tributacao_lucro, bool stat_ativa, short port_smtp_server, bool prot_smtp_ssl_tls) {
            sistema_empresa sistema_empresa = new sistema_empresa();
            sistema_empresa.codi_empresa = codi_empresa;
            sistema_empresa.nume_inscricao_estadual = nume_inscricao_estadual;
            sistema_empresa.nume_junta_comercial = nume_junta_comercial;
            sistema_empresa.codi_cnae = codi_cnae;
            sistema_empresa.nume_ultNSU = nume_ultNSU;
            sistema_empresa.nume_maxNSU = nume_maxNSU;
            sistema_empresa.tipo_tributacao_lucro = tipo_tributacao_lucro;
            sistema_empresa.stat_ativa = stat_ativa;
            sistema_empresa.port_smtp_server = port_smtp_server;
            sistema_empresa.prot_smtp_ssl_tls = prot_smtp_ssl_tls;
            return sistema_empresa;
        }
        
        private short _codi_empresa;

        /// <summary>
        /// There are no comments for Property codi_empresa in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_empresa {
            get {
                return this._codi_empresa;
            }
            set {
                if (this._codi_empresa != value) {
                    this.Oncodi_empresaChanging(value);
                    this.ReportPropertyChanging("codi_empresa");
                    this._codi_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_empresa");
                    this.ReportPropertyChanged("codi_empresa");
                    this.Oncodi_empresaChanged();
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Oncodi_empresaChanging in the schema.
        /// </summary>
        partial void Oncodi_empresaChanging(short value);

        /// <summary>
        /// There are no comments for Oncodi_empresaChanged in the schema.
        /// </summary>
        partial void Oncodi_empresaChanged();
        private string _nume_cnpj;

        /// <summary>
        /// There are no comments for Property nume_cnpj in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_cnpj {
            get {
                return this._nume_cnpj;
            }
            set {
                this.onnume_cnpjChanging(value);
                this.ReportPropertyChanging("nume_cnpj");
                this._nume_cnpj = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_cnpj");
                this.ReportPropertyChanged("nume_cnpj");
                this.onnume_cnpjChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_cnpjChanging in the schema.
        /// </summary>
        partial void onnume_cnpjChanging(string value);

        /// <summary>
        /// There are no comments for onnume_cnpjChanged in the schema.
        /// </summary>
        partial void onnume_cnpjChanged();
        private string _nome_razao_social;

        /// <summary>
        /// There are no comments for Property nome_razao_social in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_razao_social {
            get {
                return this._nome_razao_social;
            }
            set {
                this.onnome_razao_socialChanging(value);
                this.ReportPropertyChanging("nome_razao_social");
                this._nome_razao_social = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_razao_social");
                this.ReportPropertyChanged("nome_razao_social");
                this.onnome_razao_socialChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnome_razao_socialChanging in the schema.
        /// </summary>
        partial void onnome_razao_socialChanging(string value);

        /// <summary>
        /// There are no comments for onnome_razao_socialChanged in the schema.
        /// </summary>
        partial void onnome_razao_socialChanged();
        private string _nome_fantasia;

        /// <summary>
        /// There are no comments for Property nome_fantasia in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_fantasia {
            get {
                return this._nome_fantasia;
            }
            set {
                this.onnome_fantasiaChanging(value);
                this.ReportPropertyChanging("nome_fantasia");
                this._nome_fantasia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_fantasia");
                this.ReportPropertyChanged("nome_fantasia");
                this.onnome_fantasiaChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnome_fantasiaChanging in the schema.
        /// </summary>
        partial void onnome_fantasiaChanging(string value);

        /// <summary>
        /// There are no comments for onnome_fantasiaChanged in the schema.
        /// </summary>
        partial void onnome_fantasiaChanged();
        private string _ende_numero;

        /// <summary>
        /// There are no comments for Property ende_numero in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_numero {
            get {
                return this._ende_numero;
            }
            set {
                this.onende_numeroChanging(value);
                this.ReportPropertyChanging("ende_numero");
                this._ende_numero = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_numero");
                this.ReportPropertyChanged("ende_numero");
                this.onende_numeroChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onende_numeroChanging in the schema.
        /// </summary>
        partial void onende_numeroChanging(string value);

        /// <summary>
        /// There are no comments for onende_numeroChanged in the schema.
        /// </summary>
        partial void onende_numeroChanged();
        private string _ende_complemento;

        /// <summary>
        /// There are no comments for Property ende_complemento in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_complemento {
            get {
                return this._ende_complemento;
            }
            set {
                this.onende_complementoChanging(value);
                this.ReportPropertyChanging("ende_complemento");
                this._ende_complemento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_complemento");
                this.ReportPropertyChanged("ende_complemento");
                this.onende_complementoChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onende_complementoChanging in the schema.
        /// </summary>
        partial void onende_complementoChanging(string value);

        /// <summary>
        /// There are no comments for onende_complementoChanged in the schema.
        /// </summary>
        partial void onende_complementoChanged();
        private string _ende_bairro;

        /// <summary>
        /// There are no comments for Property ende_bairro in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_bairro {
            get {
                return this._ende_bairro;
            }
            set {
                this.onende_bairroChanging(value);
                this.ReportPropertyChanging("ende_bairro");
                this._ende_bairro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_bairro");
                this.ReportPropertyChanged("ende_bairro");
                this.onende_bairroChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onende_bairroChanging in the schema.
        /// </summary>
        partial void onende_bairroChanging(string value);

        /// <summary>
        /// There are no comments for onende_bairroChanged in the schema.
        /// </summary>
        partial void onende_bairroChanged();
        private global::System.Nullable<short> _codi_municipio;

        /// <summary>
        /// There are no comments for Property codi_municipio in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> codi_municipio {
            get {
                return this._codi_municipio;
            }
            set {
                this.oncodi_municipioChanging(value);
                this.ReportPropertyChanging("codi_municipio");
                this._codi_municipio = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_municipio");
                this.ReportPropertyChanged("codi_municipio");
                this.oncodi_municipioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for oncodi_municipioChanging in the schema.
        /// </summary>
        partial void oncodi_municipioChanging(global::System.Nullable<short> value);

        /// <summary>
        /// There are no comments for oncodi_municipioChanged in the schema.
        /// </summary>
        partial void oncodi_municipioChanged();
        private string _ende_cep;

        /// <summary>
        /// There are no comments for Property ende_cep in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_cep {
            get {
                return this._ende_cep;
            }
            set {
                this.onende_cepChanging(value);
                this.ReportPropertyChanging("ende_cep");
                this._ende_cep = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_cep");
                this.ReportPropertyChanged("ende_cep");
                this.onende_cepChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onende_cepChanging in the schema.
        /// </summary>
        partial void onende_cepChanging(string value);

        /// <summary>
        /// There are no comments for onende_cepChanged in the schema.
        /// </summary>
        partial void onende_cepChanged();
        private string _fone_primario;

        /// <summary>
        /// There are no comments for Property fone_primario in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string fone_primario {
            get {
                return this._fone_primario;
            }
            set {
                this.onfone_primarioChanging(value);
                this.ReportPropertyChanging("fone_primario");
                this._fone_primario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "fone_primario");
                this.ReportPropertyChanged("fone_primario");
                this.onfone_primarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onfone_primarioChanging in the schema.
        /// </summary>
        partial void onfone_primarioChanging(string value);

        /// <summary>
        /// There are no comments for onfone_primarioChanged in the schema.
        /// </summary>
        partial void onfone_primarioChanged();
        private string _fone_secundario;

        /// <summary>
        /// There are no comments for Property fone_secundario in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string fone_secundario {
            get {
                return this._fone_secundario;
            }
            set {
                this.onfone_secundarioChanging(value);
                this.ReportPropertyChanging("fone_secundario");
                this._fone_secundario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "fone_secundario");
                this.ReportPropertyChanged("fone_secundario");
                this.onfone_secundarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onfone_secundarioChanging in the schema.
        /// </summary>
        partial void onfone_secundarioChanging(string value);

        /// <summary>
        /// There are no comments for onfone_secundarioChanged in the schema.
        /// </summary>
        partial void onfone_secundarioChanged();
        private string _fone_celular;

        /// <summary>
        /// There are no comments for Property fone_celular in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string fone_celular {
            get {
                return this._fone_celular;
            }
            set {
                this.onfone_celularChanging(value);
                this.ReportPropertyChanging("fone_celular");
                this._fone_celular = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "fone_celular");
                this.ReportPropertyChanged("fone_celular");
                this.onfone_celularChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onfone_celularChanging in the schema.
        /// </summary>
        partial void onfone_celularChanging(string value);

        /// <summary>
        /// There are no comments for onfone_celularChanged in the schema.
        /// </summary>
        partial void onfone_celularChanged();
        private string _mail_empresa;

        /// <summary>
        /// There are no comments for Property mail_empresa in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string mail_empresa {
            get {
                return this._mail_empresa;
            }
            set {
                this.onmail_empresaChanging(value);
                this.ReportPropertyChanging("mail_empresa");
                this._mail_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "mail_empresa");
                this.ReportPropertyChanged("mail_empresa");
                this.onmail_empresaChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onmail_empresaChanging in the schema.
        /// </summary>
        partial void onmail_empresaChanging(string value);

        /// <summary>
        /// There are no comments for onmail_empresaChanged in the schema.
        /// </summary>
        partial void onmail_empresaChanged();
        private string _nome_contato;

        /// <summary>
        /// There are no comments for Property nome_contato in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_contato {
            get {
                return this._nome_contato;
            }
            set {
                this.onnome_contatoChanging(value);
                this.ReportPropertyChanging("nome_contato");
                this._nome_contato = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_contato");
                this.ReportPropertyChanged("nome_contato");
                this.onnome_contatoChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnome_contatoChanging in the schema.
        /// </summary>
        partial void onnome_contatoChanging(string value);

        /// <summary>
        /// There are no comments for onnome_contatoChanged in the schema.
        /// </summary>
        partial void onnome_contatoChanged();
        private global::System.Nullable<global::System.DateTime> _data_inicio;

        /// <summary>
        /// There are no comments for Property data_inicio in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_inicio {
            get {
                return this._data_inicio;
            }
            set {
                this.ondata_inicioChanging(value);
                this.ReportPropertyChanging("data_inicio");
                this._data_inicio = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_inicio");
                this.ReportPropertyChanged("data_inicio");
                this.ondata_inicioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for ondata_inicioChanging in the schema.
        /// </summary>
        partial void ondata_inicioChanging(global::System.Nullable<global::System.DateTime> value);

        /// <summary>
        /// There are no comments for ondata_inicioChanged in the schema.
        /// </summary>
        partial void ondata_inicioChanged();
        private global::System.Nullable<short> _codi_clientepacto;

        /// <summary>
        /// There are no comments for Property codi_clientepacto in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> codi_clientepacto {
            get {
                return this._codi_clientepacto;
            }
            set {
                this.oncodi_clientepactoChanging(value);
                this.ReportPropertyChanging("codi_clientepacto");
                this._codi_clientepacto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_clientepacto");
                this.ReportPropertyChanged("codi_clientepacto");
                this.oncodi_clientepactoChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for oncodi_clientepactoChanging in the schema.
        /// </summary>
        partial void oncodi_clientepactoChanging(global::System.Nullable<short> value);

        /// <summary>
        /// There are no comments for oncodi_clientepactoChanged in the schema.
        /// </summary>
        partial void oncodi_clientepactoChanged();
        private string _ende_logradouro;

        /// <summary>
        /// There are no comments for Property ende_logradouro in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_logradouro {
            get {
                return this._ende_logradouro;
            }
            set {
                this.onende_logradouroChanging(value);
                this.ReportPropertyChanging("ende_logradouro");
                this._ende_logradouro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_logradouro");
                this.ReportPropertyChanged("ende_logradouro");
                this.onende_logradouroChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onende_logradouroChanging in the schema.
        /// </summary>
        partial void onende_logradouroChanging(string value);

        /// <summary>
        /// There are no comments for onende_logradouroChanged in the schema.
        /// </summary>
        partial void onende_logradouroChanged();
        private string _obse_empresa;

        /// <summary>
        /// There are no comments for Property obse_empresa in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string obse_empresa {
            get {
                return this._obse_empresa;
            }
            set {
                this.onobse_empresaChanging(value);
                this.ReportPropertyChanging("obse_empresa");
                this._obse_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "obse_empresa");
                this.ReportPropertyChanged("obse_empresa");
                this.onobse_empresaChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onobse_empresaChanging in the schema.
        /// </summary>
        partial void onobse_empresaChanging(string value);

        /// <summary>
        /// There are no comments for onobse_empresaChanged in the schema.
        /// </summary>
        partial void onobse_empresaChanged();
        private string _nume_inscricao_estadual;

        /// <summary>
        /// There are no comments for Property nume_inscricao_estadual in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_inscricao_estadual {
            get {
                return this._nume_inscricao_estadual;
            }
            set {
                this.onnume_inscricao_estadualChanging(value);
                this.ReportPropertyChanging("nume_inscricao_estadual");
                this._nume_inscricao_estadual = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "nume_inscricao_estadual");
                this.ReportPropertyChanged("nume_inscricao_estadual");
                this.onnume_inscricao_estadualChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_inscricao_estadualChanging in the schema.
        /// </summary>
        partial void onnume_inscricao_estadualChanging(string value);

        /// <summary>
        /// There are no comments for onnume_inscricao_estadualChanged in the schema.
        /// </summary>
        partial void onnume_inscricao_estadualChanged();
        private string _nume_junta_comercial;

        /// <summary>
        /// There are no comments for Property nume_junta_comercial in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_junta_comercial {
            get {
                return this._nume_junta_comercial;
            }
            set {
                this.onnume_junta_comercialChanging(value);
                this.ReportPropertyChanging("nume_junta_comercial");
                this._nume_junta_comercial = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "nume_junta_comercial");
                this.ReportPropertyChanged("nume_junta_comercial");
                this.onnume_junta_comercialChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_junta_comercialChanging in the schema.
        /// </summary>
        partial void onnume_junta_comercialChanging(string value);

        /// <summary>
        /// There are no comments for onnume_junta_comercialChanged in the schema.
        /// </summary>
        partial void onnume_junta_comercialChanged();
        private short _codi_cnae;

        /// <summary>
        /// There are no comments for Property codi_cnae in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_cnae {
            get {
                return this._codi_cnae;
            }
            set {
                this.oncodi_cnaeChanging(value);
                this.ReportPropertyChanging("codi_cnae");
                this._codi_cnae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_cnae");
                this.ReportPropertyChanged("codi_cnae");
                this.oncodi_cnaeChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for oncodi_cnaeChanging in the schema.
        /// </summary>
        partial void oncodi_cnaeChanging(short value);

        /// <summary>
        /// There are no comments for oncodi_cnaeChanged in the schema.
        /// </summary>
        partial void oncodi_cnaeChanged();
        private string _codi_regime_tributario;

        /// <summary>
        /// There are no comments for Property codi_regime_tributario in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string codi_regime_tributario {
            get {
                return this._codi_regime_tributario;
            }
            set {
                this.oncodi_regime_tributarioChanging(value);
                this.ReportPropertyChanging("codi_regime_tributario");
                this._codi_regime_tributario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "codi_regime_tributario");
                this.ReportPropertyChanged("codi_regime_tributario");
                this.oncodi_regime_tributarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for oncodi_regime_tributarioChanging in the schema.
        /// </summary>
        partial void oncodi_regime_tributarioChanging(string value);

        /// <summary>
        /// There are no comments for oncodi_regime_tributarioChanged in the schema.
        /// </summary>
        partial void oncodi_regime_tributarioChanged();
        private string _nume_ultNSU;

        /// <summary>
        /// There are no comments for Property nume_ultNSU in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_ultNSU {
            get {
                return this._nume_ultNSU;
            }
            set {
                this.onnume_ultNSUChanging(value);
                this.ReportPropertyChanging("nume_ultNSU");
                this._nume_ultNSU = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "nume_ultNSU");
                this.ReportPropertyChanged("nume_ultNSU");
                this.onnume_ultNSUChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_ultNSUChanging in the schema.
        /// </summary>
        partial void onnume_ultNSUChanging(string value);

        /// <summary>
        /// There are no comments for onnume_ultNSUChanged in the schema.
        /// </summary>
        partial void onnume_ultNSUChanged();
        private string _nume_maxNSU;

        /// <summary>
        /// There are no comments for Property nume_maxNSU in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_maxNSU {
            get {
                return this._nume_maxNSU;
            }
            set {
                this.onnume_maxNSUChanging(value);
                this.ReportPropertyChanging("nume_maxNSU");
                this._nume_maxNSU = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "nume_maxNSU");
                this.ReportPropertyChanged("nume_maxNSU");
                this.onnume_maxNSUChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_maxNSUChanging in the schema.
        /// </summary>
        partial void onnume_maxNSUChanging(string value);

        /// <summary>
        /// There are no comments for onnume_maxNSUChanged in the schema.
        /// </summary>
        partial void onnume_maxNSUChanged();
        private string _nume_cpf;

        /// <summary>
        /// There are no comments for Property nume_cpf in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_cpf {
            get {
                return this._nume_cpf;
            }
            set {
                this.onnume_cpfChanging(value);
                this.ReportPropertyChanging("nume_cpf");
                this._nume_cpf = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_cpf");
                this.ReportPropertyChanged("nume_cpf");
                this.onnume_cpfChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_cpfChanging in the schema.
        /// </summary>
        partial void onnume_cpfChanging(string value);

        /// <summary>
        /// There are no comments for onnume_cpfChanged in the schema.
        /// </summary>
        partial void onnume_cpfChanged();
        private string _mail_login_usuario;

        /// <summary>
        /// There are no comments for Property mail_login_usuario in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string mail_login_usuario {
            get {
                return this._mail_login_usuario;
            }
            set {
                this.onmail_login_usuarioChanging(value);
                this.ReportPropertyChanging("mail_login_usuario");
                this._mail_login_usuario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "mail_login_usuario");
                this.ReportPropertyChanged("mail_login_usuario");
                this.onmail_login_usuarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onmail_login_usuarioChanging in the schema.
        /// </summary>
        partial void onmail_login_usuarioChanging(string value);

        /// <summary>
        /// There are no comments for onmail_login_usuarioChanged in the schema.
        /// </summary>
        partial void onmail_login_usuarioChanged();
        private string _mail_senha_usuario;

        /// <summary>
        /// There are no comments for Property mail_senha_usuario in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string mail_senha_usuario {
            get {
                return this._mail_senha_usuario;
            }
            set {
                this.onmail_senha_usuarioChanging(value);
                this.ReportPropertyChanging("mail_senha_usuario");
                this._mail_senha_usuario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "mail_senha_usuario");
                this.ReportPropertyChanged("mail_senha_usuario");
                this.onmail_senha_usuarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onmail_senha_usuarioChanging in the schema.
        /// </summary>
        partial void onmail_senha_usuarioChanging(string value);

        /// <summary>
        /// There are no comments for onmail_senha_usuarioChanged in the schema.
        /// </summary>
        partial void onmail_senha_usuarioChanged();
        private string _mail_smtp_server;

        /// <summary>
        /// There are no comments for Property mail_smtp_server in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string mail_smtp_server {
            get {
                return this._mail_smtp_server;
            }
            set {
                this.onmail_smtp_serverChanging(value);
                this.ReportPropertyChanging("mail_smtp_server");
                this._mail_smtp_server = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "mail_smtp_server");
                this.ReportPropertyChanged("mail_smtp_server");
                this.onmail_smtp_serverChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onmail_smtp_serverChanging in the schema.
        /// </summary>
        partial void onmail_smtp_serverChanging(string value);

        /// <summary>
        /// There are no comments for onmail_smtp_serverChanged in the schema.
        /// </summary>
        partial void onmail_smtp_serverChanged();
        private string _nome_razao_social_emitente;

        /// <summary>
        /// There are no comments for Property nome_razao_social_emitente in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_razao_social_emitente {
            get {
                return this._nome_razao_social_emitente;
            }
            set {
                this.onnome_razao_social_emitenteChanging(value);
                this.ReportPropertyChanging("nome_razao_social_emitente");
                this._nome_razao_social_emitente = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_razao_social_emitente");
                this.ReportPropertyChanged("nome_razao_social_emitente");
                this.onnome_razao_social_emitenteChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnome_razao_social_emitenteChanging in the schema.
        /// </summary>
        partial void onnome_razao_social_emitenteChanging(string value);

        /// <summary>
        /// There are no comments for onnome_razao_social_emitenteChanged in the schema.
        /// </summary>
        partial void onnome_razao_social_emitenteChanged();
        private string _nome_fantasia_emitente;

        /// <summary>
        /// There are no comments for Property nome_fantasia_emitente in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_fantasia_emitente {
            get {
                return this._nome_fantasia_emitente;
            }
            set {
                this.onnome_fantasia_emitenteChanging(value);
                this.ReportPropertyChanging("nome_fantasia_emitente");
                this._nome_fantasia_emitente = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_fantasia_emitente");
                this.ReportPropertyChanged("nome_fantasia_emitente");
                this.onnome_fantasia_emitenteChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnome_fantasia_emitenteChanging in the schema.
        /// </summary>
        partial void onnome_fantasia_emitenteChanging(string value);

        /// <summary>
        /// There are no comments for onnome_fantasia_emitenteChanged in the schema.
        /// </summary>
        partial void onnome_fantasia_emitenteChanged();
        private string _tipo_tributacao_lucro;

        /// <summary>
        /// There are no comments for Property tipo_tributacao_lucro in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo_tributacao_lucro {
            get {
                return this._tipo_tributacao_lucro;
            }
            set {
                this.ontipo_tributacao_lucroChanging(value);
                this.ReportPropertyChanging("tipo_tributacao_lucro");
                this._tipo_tributacao_lucro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "tipo_tributacao_lucro");
                this.ReportPropertyChanged("tipo_tributacao_lucro");
                this.ontipo_tributacao_lucroChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for ontipo_tributacao_lucroChanging in the schema.
        /// </summary>
        partial void ontipo_tributacao_lucroChanging(string value);

        /// <summary>
        /// There are no comments for ontipo_tributacao_lucroChanged in the schema.
        /// </summary>
        partial void ontipo_tributacao_lucroChanged();
        private global::System.Nullable<global::System.DateTime> _data_final_atividade;

        /// <summary>
        /// There are no comments for Property data_final_atividade in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_final_atividade {
            get {
                return this._data_final_atividade;
            }
            set {
                this.ondata_final_atividadeChanging(value);
                this.ReportPropertyChanging("data_final_atividade");
                this._data_final_atividade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_final_atividade");
                this.ReportPropertyChanged("data_final_atividade");
                this.ondata_final_atividadeChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for ondata_final_atividadeChanging in the schema.
        /// </summary>
        partial void ondata_final_atividadeChanging(global::System.Nullable<global::System.DateTime> value);

        /// <summary>
        /// There are no comments for ondata_final_atividadeChanged in the schema.
        /// </summary>
        partial void ondata_final_atividadeChanged();
        private global::System.Nullable<global::System.TimeSpan> _hora_final_atividade;

        /// <summary>
        /// There are no comments for Property hora_final_atividade in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.TimeSpan> hora_final_atividade {
            get {
                return this._hora_final_atividade;
            }
            set {
                this.onhora_final_atividadeChanging(value);
                this.ReportPropertyChanging("hora_final_atividade");
                this._hora_final_atividade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "hora_final_atividade");
                this.ReportPropertyChanged("hora_final_atividade");
                this.onhora_final_atividadeChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onhora_final_atividadeChanging in the schema.
        /// </summary>
        partial void onhora_final_atividadeChanging(global::System.Nullable<global::System.TimeSpan> value);

        /// <summary>
        /// There are no comments for onhora_final_atividadeChanged in the schema.
        /// </summary>
        partial void onhora_final_atividadeChanged();
        private string _nome_usuario_final_atividade;

        /// <summary>
        /// There are no comments for Property nome_usuario_final_atividade in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_usuario_final_atividade {
            get {
                return this._nome_usuario_final_atividade;
            }
            set {
                this.onnome_usuario_final_atividadeChanging(value);
                this.ReportPropertyChanging("nome_usuario_final_atividade");
                this._nome_usuario_final_atividade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_usuario_final_atividade");
                this.ReportPropertyChanged("nome_usuario_final_atividade");
                this.onnome_usuario_final_atividadeChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnome_usuario_final_atividadeChanging in the schema.
        /// </summary>
        partial void onnome_usuario_final_atividadeChanging(string value);

        /// <summary>
        /// There are no comments for onnome_usuario_final_atividadeChanged in the schema.
        /// </summary>
        partial void onnome_usuario_final_atividadeChanged();
        private bool _stat_ativa;

        /// <summary>
        /// There are no comments for Property stat_ativa in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_ativa {
            get {
                return this._stat_ativa;
            }
            set {
                this.onstat_ativaChanging(value);
                this.ReportPropertyChanging("stat_ativa");
                this._stat_ativa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_ativa");
                this.ReportPropertyChanged("stat_ativa");
                this.onstat_ativaChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onstat_ativaChanging in the schema.
        /// </summary>
        partial void onstat_ativaChanging(bool value);

        /// <summary>
        /// There are no comments for onstat_ativaChanged in the schema.
        /// </summary>
        partial void onstat_ativaChanged();
        private short _port_smtp_server;

        /// <summary>
        /// There are no comments for Property port_smtp_server in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short port_smtp_server {
            get {
                return this._port_smtp_server;
            }
            set {
                this.onport_smtp_serverChanging(value);
                this.ReportPropertyChanging("port_smtp_server");
                this._port_smtp_server = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "port_smtp_server");
                this.ReportPropertyChanged("port_smtp_server");
                this.onport_smtp_serverChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onport_smtp_serverChanging in the schema.
        /// </summary>
        partial void onport_smtp_serverChanging(short value);

        /// <summary>
        /// There are no comments for onport_smtp_serverChanged in the schema.
        /// </summary>
        partial void onport_smtp_serverChanged();
        private bool _prot_smtp_ssl_tls;

        /// <summary>
        /// There are no comments for Property prot_smtp_ssl_tls in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool prot_smtp_ssl_tls {
            get {
                return this._prot_smtp_ssl_tls;
            }
            set {
                this.onprot_smtp_ssl_tlsChanging(value);
                this.ReportPropertyChanging("prot_smtp_ssl_tls");
                this._prot_smtp_ssl_tls = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prot_smtp_ssl_tls");
                this.ReportPropertyChanged("prot_smtp_ssl_tls");
                this.onprot_smtp_ssl_tlsChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onprot_smtp_ssl_tlsChanging in the schema.
        /// </summary>
        partial void onprot_smtp_ssl_tlsChanging(bool value);

        /// <summary>
        /// There are no comments for onprot_smtp_ssl_tlsChanged in the schema.
        /// </summary>
        partial void onprot_smtp_ssl_tlsChanged();
        private string _nume_codigo_agente_simp;

        /// <summary>
        /// There are no comments for Property nume_codigo_agente_simp in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_codigo_agente_simp {
            get {
                return this._nume_codigo_agente_simp;
            }
            set {
                this.onnume_codigo_agente_simpChanging(value);
                this.ReportPropertyChanging("nume_codigo_agente_simp");
                this._nume_codigo_agente_simp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_codigo_agente_simp");
                this.ReportPropertyChanged("nume_codigo_agente_simp");
                this.onnume_codigo_agente_simpChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_codigo_agente_simpChanging in the schema.
        /// </summary>
        partial void onnume_codigo_agente_simpChanging(string value);

        /// <summary>
        /// There are no comments for onnume_codigo_agente_simpChanged in the schema.
        /// </summary>
        partial void onnume_codigo_agente_simpChanged();
        private string _nume_codigo_instalacao_simp;

        /// <summary>
        /// There are no comments for Property nume_codigo_instalacao_simp in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_codigo_instalacao_simp {
            get {
                return this._nume_codigo_instalacao_simp;
            }
            set {
                this.onnume_codigo_instalacao_simpChanging(value);
                this.ReportPropertyChanging("nume_codigo_instalacao_simp");
                this._nume_codigo_instalacao_simp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_codigo_instalacao_simp");
                this.ReportPropertyChanged("nume_codigo_instalacao_simp");
                this.onnume_codigo_instalacao_simpChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for onnume_codigo_instalacao_simpChanging in the schema.
        /// </summary>
        partial void onnume_codigo_instalacao_simpChanging(string value);

        /// <summary>
        /// There are no comments for onnume_codigo_instalacao_simpChanged in the schema.
        /// </summary>
        partial void onnume_codigo_instalacao_simpChanged();
    
        /// <summary>
        /// There are no comments for sistema_municipio in the schema.
        /// </summary>

        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_empresasistema_municipio", "sistema_municipio")]
        public Titanium.sistema_municipio sistema_municipio {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Titanium.sistema_municipio>("TitaniumModelo.sistema_empresasistema_municipio", "sistema_municipio").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Titanium.sistema_municipio>("TitaniumModelo.sistema_empresasistema_municipio", "sistema_municipio").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for sistema_municipio in the schema.
        /// </summary>

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Titanium.sistema_municipio> sistema_municipioReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Titanium.sistema_municipio>("TitaniumModelo.sistema_empresasistema_municipio", "sistema_municipio");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Titanium.sistema_municipio>("TitaniumModelo.sistema_empresasistema_municipio", "sistema_municipio", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for sistema_clientepacto in the schema.
        /// </summary>

        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_clientepactosistema_empresa", "sistema_clientepacto")]
        public Titanium.sistema_clientepacto sistema_clientepacto {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Titanium.sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Titanium.sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for sistema_clientepacto in the schema.
        /// </summary>

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Titanium.sistema_clientepacto> sistema_clientepactoReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Titanium.sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Titanium.sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto", value);
                }
            }
        }
    }
}
