using System;

namespace Titanium
{
    #region Entidades
    
    /// <summary>
    /// Não há documentação de autor disponível sobre este objeto.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_clientepacto")]
    public partial class sistema_clientepacto : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Método de Fábrica
    
        /// <summary>
        /// Criar um novo objeto "sistema_clientepacto".
        /// </summary>
        /// <param name="codi_clientepacto">Valor inicial da propriedade "codi_clientepacto".</param>
        /// <param name="vali_licenca_gdoc">Valor inicial da propriedade "vali_licenca_gdoc".</param>
        /// <param name="vali_licenca_multitaxi">Valor inicial da propriedade "vali_licenca_multitaxi".</param>
        /// <param name="vali_licenca_personal">Valor inicial da propriedade "vali_licenca_personal".</param>
        /// <param name="vali_licenca_epark">Valor inicial da propriedade "vali_licenca_epark".</param>
        /// <param name="vali_licenca_contacerta">Valor inicial da propriedade "vali_licenca_contacerta".</param>
        /// <param name="vali_licenca_hospedare">Valor inicial da propriedade "vali_licenca_hospedare".</param>
        public static sistema_clientepacto Createsistema_clientepacto(global::System.Int16 codi_clientepacto, global::System.String vali_licenca_gdoc, global::System.String vali_licenca_multitaxi, global::System.String vali_licenca_personal, global::System.String vali_licenca_epark, global::System.String vali_licenca_contacerta, global::System.String vali_licenca_hospedare)
        {
            sistema_clientepacto sistema_clientepacto = new sistema_clientepacto();
            sistema_clientepacto.codi_clientepacto = codi_clientepacto;
            sistema_clientepacto.vali_licenca_gdoc = vali_licenca_gdoc;
            sistema_clientepacto.vali_licenca_multitaxi = vali_licenca_multitaxi;
            sistema_clientepacto.vali_licenca_personal = vali_licenca_personal;
            sistema_clientepacto.vali_licenca_epark = vali_licenca_epark;
            sistema_clientepacto.vali_licenca_contacerta = vali_licenca_contacerta;
            sistema_clientepacto.vali_licenca_hospedare = vali_licenca_hospedare;
            return sistema_clientepacto;
        }

        #endregion

        #region Propriedades Primitivas

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_clientepacto
        {
            get
            {
                return _codi_clientepacto;
            }
            set
            {
                if (_codi_clientepacto != value)
                {
                    this.Oncodi_clientepactoChanging(value);
                    this.ReportPropertyChanging("codi_clientepacto");
                    _codi_clientepacto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_clientepacto");
                    this.ReportPropertyChanged("codi_clientepacto");
                    this.Oncodi_clientepactoChanged();
                }
            }
        }
        private global::System.Int16 _codi_clientepacto;
        partial void Oncodi_clientepactoChanging(global::System.Int16 value);
        partial void Oncodi_clientepactoChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_cnpj
        {
            get
            {
                return _nume_cnpj;
            }
            set
            {
                Onnume_cnpjChanging(value);
                ReportPropertyChanging("nume_cnpj");
                _nume_cnpj = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_cnpj");
                ReportPropertyChanged("nume_cnpj");
                Onnume_cnpjChanged();
            }
        }
        private global::System.String _nume_cnpj;
        partial void Onnume_cnpjChanging(global::System.String value);
        partial void Onnume_cnpjChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_ie
        {
            get
            {
                return _nume_ie;
            }
            set
            {
                Onnume_ieChanging(value);
                ReportPropertyChanging("nume_ie");
                _nume_ie = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
                Onnume_ieChanged();
            }
        }
        private global::System.String _nume_ie;
        partial void Onnume_ieChanging(global::System.String value);
        partial void Onnume_ieChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_fantasia
        {
            get
            {
                return _nome_fantasia;
            }
            set
            {
                Onnome_fantasiaChanging(value);
                ReportPropertyChanging("nome_fantasia");
                _nome_fantasia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_fantasia");
                ReportPropertyChanged("nome_fantasia");
                Onnome_fantasiaChanged();
            }
        }
        private global::System.String _nome_fantasia;
        partial void Onnome_fantasiaChanging(global::System.String value);
        partial void Onnome_fantasiaChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_bairro
        {
            get
            {
                return _ende_bairro;
            }
            set
            {
                Onende_bairroChanging(value);
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
                Onende_bairroChanged();
            }
        }
        private global::System.String _ende_bairro;
        partial void Onende_bairroChanging(global::System.String value);
        partial void Onende_bairroChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                Oncodi_municipioChanging(value);
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
                Oncodi_municipioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_municipio;
        partial void Oncodi_municipioChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_municipioChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_cep
        {
            get
            {
                return _ende_cep;
            }
            set
            {
                Onende_cepChanging(value);
                ReportPropertyChanging("ende_cep");
                _ende_cep = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
                Onende_cepChanged();
            }
        }
        private global::System.String _ende_cep;
        partial void Onende_cepChanging(global::System.String value);
        partial void Onende_cepChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String fone_primario
        {
            get
            {
                return _fone_primario;
            }
            set
            {
                Onfone_primarioChanging(value);
                ReportPropertyChanging("fone_primario");
                _fone_primario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
                Onfone_primarioChanged();
            }
        }
        private global::System.String _fone_primario;
        partial void Onfone_primarioChanging(global::System.String value);
        partial void Onfone_primarioChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String fone_secundario
        {
            get
            {
                return _fone_secundario;
            }
            set
            {
                Onfone_secundarioChanging(value);
                ReportPropertyChanging("fone_secundario");
                _fone_secundario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
                Onfone_secundarioChanged();
            }
        }
        private global::System.String _fone_secundario;
        partial void Onfone_secundarioChanging(global::System.String value);
        partial void Onfone_secundarioChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String fone_celular
        {
            get
            {
                return _fone_celular;
            }
            set
            {
                Onfone_celularChanging(value);
                ReportPropertyChanging("fone_celular");
                _fone_celular = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
                Onfone_celularChanged();
            }
        }
        private global::System.String _fone_celular;
        partial void Onfone_celularChanging(global::System.String value);
        partial void Onfone_celularChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String mail_clientepacto
        {
            get
            {
                return _mail_clientepacto;
            }
            set
            {
                Onmail_clientepactoChanging(value);
                ReportPropertyChanging("mail_clientepacto");
                _mail_clientepacto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "mail_clientepacto");
                ReportPropertyChanged("mail_clientepacto");
                Onmail_clientepactoChanged();
            }
        }
        private global::System.String _mail_clientepacto;
        partial void Onmail_clientepactoChanging(global::System.String value);
        partial void Onmail_clientepactoChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_contato
        {
            get
            {
                return _nome_contato;
            }
            set
            {
                Onnome_contatoChanging(value);
                ReportPropertyChanging("nome_contato");
                _nome_contato = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_contato");
                ReportPropertyChanged("nome_contato");
                Onnome_contatoChanged();
            }
        }
        private global::System.String _nome_contato;
        partial void Onnome_contatoChanging(global::System.String value);
        partial void Onnome_contatoChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_cadastro
        {
            get
            {
                return _data_cadastro;
            }
            set
            {
                Ondata_cadastroChanging(value);
                ReportPropertyChanging("data_cadastro");
                _data_cadastro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
                Ondata_cadastroChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_cadastro;
        partial void Ondata_cadastroChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_cadastroChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_razao_social
        {
            get
            {
                return _nome_razao_social;
            }
            set
            {
                Onnome_razao_socialChanging(value);
                ReportPropertyChanging("nome_razao_social");
                _nome_razao_social = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_razao_social");
                ReportPropertyChanged("nome_razao_social");
                Onnome_razao_socialChanged();
            }
        }
        private global::System.String _nome_razao_social;
        partial void Onnome_razao_socialChanging(global::System.String value);
        partial void Onnome_razao_socialChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_logradouro
        {
            get
            {
                return _ende_logradouro;
            }
            set
            {
                Onende_logradouroChanging(value);
                ReportPropertyChanging("ende_logradouro");
                _ende_logradouro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
                Onende_logradouroChanged();
            }
        }
        private global::System.String _ende_logradouro;
        partial void Onende_logradouroChanging(global::System.String value);
        partial void Onende_logradouroChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_nume
        {
            get
            {
                return _ende_nume;
            }
            set
            {
                Onende_numeChanging(value);
                ReportPropertyChanging("ende_nume");
                _ende_nume = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
                Onende_numeChanged();
            }
        }
        private global::System.String _ende_nume;
        partial void Onende_numeChanging(global::System.String value);
        partial void Onende_numeChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_complemento
        {
            get
            {
                return _ende_complemento;
            }
            set
            {
                Onende_complementoChanging(value);
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
                Onende_complementoChanged();
            }
        }
        private global::System.String _ende_complemento;
        partial void Onende_complementoChanging(global::System.String value);
        partial void Onende_complementoChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String obse_empresa
        {
            get
            {
                return _obse_empresa;
            }
            set
            {
                Onobse_empresaChanging(value);
                ReportPropertyChanging("obse_empresa");
                _obse_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "obse_empresa");
                ReportPropertyChanged("obse_empresa");
                Onobse_empresaChanged();
            }
        }
        private global::System.String _obse_empresa;
        partial void Onobse_empresaChanging(global::System.String value);
        partial void Onobse_empresaChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_supra
        {
            get
            {
                return _vali_licenca_supra;
            }
            set
            {
                Onvali_licenca_supraChanging(value);
                ReportPropertyChanging("vali_licenca_supra");
                _vali_licenca_supra = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_supra");
                ReportPropertyChanged("vali_licenca_supra");
                Onvali_licenca_supraChanged();
            }
        }
        private global::System.String _vali_licenca_supra = "";
        partial void Onvali_licenca_supraChanging(global::System.String value);
        partial void Onvali_licenca_supraChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_suprapdv
        {
            get
            {
                return _vali_licenca_suprapdv;
            }
            set
            {
                Onvali_licenca_suprapdvChanging(value);
                ReportPropertyChanging("vali_licenca_suprapdv");
                _vali_licenca_suprapdv = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_suprapdv");
                ReportPropertyChanged("vali_licenca_suprapdv");
                Onvali_licenca_suprapdvChanged();
            }
        }
        private global::System.String _vali_licenca_suprapdv = "";
        partial void Onvali_licenca_suprapdvChanging(global::System.String value);
        partial void Onvali_licenca_suprapdvChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_gourmet
        {
            get
            {
                return _vali_licenca_gourmet;
            }
            set
            {
                Onvali_licenca_gourmetChanging(value);
                ReportPropertyChanging("vali_licenca_gourmet");
                _vali_licenca_gourmet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_gourmet");
                ReportPropertyChanged("vali_licenca_gourmet");
                Onvali_licenca_gourmetChanged();
            }
        }
        private global::System.String _vali_licenca_gourmet = "";
        partial void Onvali_licenca_gourmetChanging(global::System.String value);
        partial void Onvali_licenca_gourmetChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_frota
        {
            get
            {
                return _vali_licenca_frota;
            }
            set
            {
                Onvali_licenca_frotaChanging(value);
                ReportPropertyChanging("vali_licenca_frota");
                _vali_licenca_frota = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_frota");
                ReportPropertyChanged("vali_licenca_frota");
                Onvali_licenca_frotaChanged();
            }
        }
        private global::System.String _vali_licenca_frota = "";
        partial void Onvali_licenca_frotaChanging(global::System.String value);
        partial void Onvali_licenca_frotaChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_cash
        {
            get
            {
                return _vali_licenca_cash;
            }
            set
            {
                Onvali_licenca_cashChanging(value);
                ReportPropertyChanging("vali_licenca_cash");
                _vali_licenca_cash = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_cash");
                ReportPropertyChanged("vali_licenca_cash");
                Onvali_licenca_cashChanged();
            }
        }
        private global::System.String _vali_licenca_cash = "";
        partial void Onvali_licenca_cashChanging(global::System.String value);
        partial void Onvali_licenca_cashChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_farms
        {
            get
            {
                return _vali_licenca_farms;
            }
            set
            {
                Onvali_licenca_farmsChanging(value);
                ReportPropertyChanging("vali_licenca_farms");
                _vali_licenca_farms = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_farms");
                ReportPropertyChanged("vali_licenca_farms");
                Onvali_licenca_farmsChanged();
            }
        }
        private global::System.String _vali_licenca_farms = "";
        partial void Onvali_licenca_farmsChanging(global::System.String value);
        partial void Onvali_licenca_farmsChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_sawer
        {
            get
            {
                return _vali_licenca_sawer;
            }
            set
            {
                Onvali_licenca_sawerChanging(value);
                ReportPropertyChanging("vali_licenca_sawer");
                _vali_licenca_sawer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_sawer");
                ReportPropertyChanged("vali_licenca_sawer");
                Onvali_licenca_sawerChanged();
            }
        }
        private global::System.String _vali_licenca_sawer = "";
        partial void Onvali_licenca_sawerChanging(global::System.String value);
        partial void Onvali_licenca_sawerChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_gdoc
        {
            get
            {
                return _vali_licenca_gdoc;
            }
            set
            {
                Onvali_licenca_gdocChanging(value);
                ReportPropertyChanging("vali_licenca_gdoc");
                _vali_licenca_gdoc = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_gdoc");
                ReportPropertyChanged("vali_licenca_gdoc");
                Onvali_licenca_gdocChanged();
            }
        }
        private global::System.String _vali_licenca_gdoc;
        partial void Onvali_licenca_gdocChanging(global::System.String value);
        partial void Onvali_licenca_gdocChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_multitaxi
        {
            get
            {
                return _vali_licenca_multitaxi;
            }
            set
            {
                Onvali_licenca_multitaxiChanging(value);
                ReportPropertyChanging("vali_licenca_multitaxi");
                _vali_licenca_multitaxi = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_multitaxi");
                ReportPropertyChanged("vali_licenca_multitaxi");
                Onvali_licenca_multitaxiChanged();
            }
        }
        private global::System.String _vali_licenca_multitaxi;
        partial void Onvali_licenca_multitaxiChanging(global::System.String value);
        partial void Onvali_licenca_multitaxiChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_personal
        {
            get
            {
                return _vali_licenca_personal;
            }
            set
            {
                Onvali_licenca_personalChanging(value);
                ReportPropertyChanging("vali_licenca_personal");
                _vali_licenca_personal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_personal");
                ReportPropertyChanged("vali_licenca_personal");
                Onvali_licenca_personalChanged();
            }
        }
        private global::System.String _vali_licenca_personal;
        partial void Onvali_licenca_personalChanging(global::System.String value);
        partial void Onvali_licenca_personalChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_periodo_ativo
        {
            get
            {
                return _data_periodo_ativo;
            }
            set
            {
                Ondata_periodo_ativoChanging(value);
                ReportPropertyChanging("data_periodo_ativo");
                _data_periodo_ativo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_periodo_ativo");
                ReportPropertyChanged("data_periodo_ativo");
                Ondata_periodo_ativoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_periodo_ativo;
        partial void Ondata_periodo_ativoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_periodo_ativoChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_epark
        {
            get
            {
                return _vali_licenca_epark;
            }
            set
            {
                Onvali_licenca_eparkChanging(value);
                ReportPropertyChanging("vali_licenca_epark");
                _vali_licenca_epark = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_epark");
                ReportPropertyChanged("vali_licenca_epark");
                Onvali_licenca_eparkChanged();
            }
        }
        private global::System.String _vali_licenca_epark;
        partial void Onvali_licenca_eparkChanging(global::System.String value);
        partial void Onvali_licenca_eparkChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_contacerta
        {
            get
            {
                return _vali_licenca_contacerta;
            }
            set
            {
                Onvali_licenca_contacertaChanging(value);
                ReportPropertyChanging("vali_licenca_contacerta");
                _vali_licenca_contacerta = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_contacerta");
                ReportPropertyChanged("vali_licenca_contacerta");
                Onvali_licenca_contacertaChanged();
            }
        }
        private global::System.String _vali_licenca_contacerta;
        partial void Onvali_licenca_contacertaChanging(global::System.String value);
        partial void Onvali_licenca_contacertaChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_versao_instalada
        {
            get
            {
                return _nume_versao_instalada;
            }
            set
            {
                Onnume_versao_instaladaChanging(value);
                ReportPropertyChanging("nume_versao_instalada");
                _nume_versao_instalada = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_versao_instalada");
                ReportPropertyChanged("nume_versao_instalada");
                Onnume_versao_instaladaChanged();
            }
        }
        private global::System.String _nume_versao_instalada;
        partial void Onnume_versao_instaladaChanging(global::System.String value);
        partial void Onnume_versao_instaladaChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String vali_licenca_hospedare
        {
            get
            {
                return _vali_licenca_hospedare;
            }
            set
            {
                Onvali_licenca_hospedareChanging(value);
                ReportPropertyChanging("vali_licenca_hospedare");
                _vali_licenca_hospedare = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "vali_licenca_hospedare");
                ReportPropertyChanged("vali_licenca_hospedare");
                Onvali_licenca_hospedareChanged();
            }
        }
        private global::System.String _vali_licenca_hospedare;
        partial void Onvali_licenca_hospedareChanging(global::System.String value);
        partial void Onvali_licenca_hospedareChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_versao_contacerta
        {
            get
            {
                return _nume_versao_contacerta;
            }
            set
            {
                Onnume_versao_contacertaChanging(value);
                ReportPropertyChanging("nume_versao_contacerta");
                _nume_versao_contacerta = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_versao_contacerta");
                ReportPropertyChanged("nume_versao_contacerta");
                Onnume_versao_contacertaChanged();
            }
        }
        private global::System.String _nume_versao_contacerta;
        partial void Onnume_versao_contacertaChanging(global::System.String value);
        partial void Onnume_versao_contacertaChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_versao_personal
        {
            get
            {
                return _nume_versao_personal;
            }
            set
            {
                Onnume_versao_personalChanging(value);
                ReportPropertyChanging("nume_versao_personal");
                _nume_versao_personal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_versao_personal");
                ReportPropertyChanged("nume_versao_personal");
                Onnume_versao_personalChanged();
            }
        }
        private global::System.String _nume_versao_personal;
        partial void Onnume_versao_personalChanging(global::System.String value);
        partial void Onnume_versao_personalChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_versao_gdoc
        {
            get
            {
                return _nume_versao_gdoc;
            }
            set
            {
                Onnume_versao_gdocChanging(value);
                ReportPropertyChanging("nume_versao_gdoc");
                _nume_versao_gdoc = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_versao_gdoc");
                ReportPropertyChanged("nume_versao_gdoc");
                Onnume_versao_gdocChanged();
            }
        }
        private global::System.String _nume_versao_gdoc;
        partial void Onnume_versao_gdocChanging(global::System.String value);
        partial void Onnume_versao_gdocChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_versao_gourmet
        {
            get
            {
                return _nume_versao_gourmet;
            }
            set
            {
                Onnume_versao_gourmetChanging(value);
                ReportPropertyChanging("nume_versao_gourmet");
                _nume_versao_gourmet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_versao_gourmet");
                ReportPropertyChanged("nume_versao_gourmet");
                Onnume_versao_gourmetChanged();
            }
        }
        private global::System.String _nume_versao_gourmet;
        partial void Onnume_versao_gourmetChanging(global::System.String value);
        partial void Onnume_versao_gourmetChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.SByte> qtde_empresa_contratada
        {
            get
            {
                return _qtde_empresa_contratada;
            }
            set
            {
                Onqtde_empresa_contratadaChanging(value);
                ReportPropertyChanging("qtde_empresa_contratada");
                _qtde_empresa_contratada = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_empresa_contratada");
                ReportPropertyChanged("qtde_empresa_contratada");
                Onqtde_empresa_contratadaChanged();
            }
        }
        private Nullable<global::System.SByte> _qtde_empresa_contratada;
        partial void Onqtde_empresa_contratadaChanging(Nullable<global::System.SByte> value);
        partial void Onqtde_empresa_contratadaChanged();

        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.SByte> qtde_licenca_contratada
        {
            get
            {
                return _qtde_licenca_contratada;
            }
            set
            {
                Onqtde_licenca_contratadaChanging(value);
                ReportPropertyChanging("qtde_licenca_contratada");
                _qtde_licenca_contratada = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_licenca_contratada");
                ReportPropertyChanged("qtde_licenca_contratada");
                Onqtde_licenca_contratadaChanged();
            }
        }
        private Nullable<global::System.SByte> _qtde_licenca_contratada;
        partial void Onqtde_licenca_contratadaChanging(Nullable<global::System.SByte> value);
        partial void Onqtde_licenca_contratadaChanged();

        #endregion
    
        #region Propriedades de Navegação
    
        /// <summary>
        /// Não há documentação de autor disponível sobre esta propriedade.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_clientepactosistema_empresa", "sistema_empresa")]
        public global::System.Data.Objects.DataClasses.EntityCollection<sistema_empresa> sistema_empresa
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<sistema_empresa>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_empresa");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<sistema_empresa>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_empresa", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
