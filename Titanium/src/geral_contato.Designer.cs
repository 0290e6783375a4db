using System;
using System.Data.Objects.DataClasses;

namespace Titanium
{
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_contato")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class geral_contato : System.Data.Objects.DataClasses.EntityObject
    {
        #region Métodos de fábrica
        /// <summary>
        /// Criar um novo objeto geral_contato.
        /// </summary>
        public static geral_contato Creategeral_contato(short codi_contato)
        {
            geral_contato geral_contato = new geral_contato();
            geral_contato.codi_contato = codi_contato;
            return geral_contato;
        }
        #endregion
        #region Propriedades primitivas
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_contato
        {
            get
            {
                return _codi_contato;
            }
            set
            {
                if (_codi_contato != value)
                {
                    ReportPropertyChanging("codi_contato");
                    _codi_contato = StructuralObject.SetValidValue(value, "codi_contato");
                    ReportPropertyChanged("codi_contato");
                }
            }
        }
        private short _codi_contato;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<short> codi_empresa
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
        private Nullable<short> _codi_empresa;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_contato
        {
            get
            {
                return _nome_contato;
            }
            set
            {
                ReportPropertyChanging("nome_contato");
                _nome_contato = StructuralObject.SetValidValue(value, true, "nome_contato");
                ReportPropertyChanged("nome_contato");
            }
        }
        private string _nome_contato;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_contato
        {
            get
            {
                return _ende_contato;
            }
            set
            {
                ReportPropertyChanging("ende_contato");
                _ende_contato = StructuralObject.SetValidValue(value, true, "ende_contato");
                ReportPropertyChanged("ende_contato");
            }
        }
        private string _ende_contato;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_bairro
        {
            get
            {
                return _ende_bairro;
            }
            set
            {
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
            }
        }
        private string _ende_bairro;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<short> codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
            }
        }
        private Nullable<short> _codi_municipio;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ende_cep
        {
            get
            {
                return _ende_cep;
            }
            set
            {
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
            }
        }
        private string _ende_cep;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fone_primario
        {
            get
            {
                return _fone_primario;
            }
            set
            {
                ReportPropertyChanging("fone_primario");
                _fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
            }
        }
        private string _fone_primario;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fone_secundario
        {
            get
            {
                return _fone_secundario;
            }
            set
            {
                ReportPropertyChanging("fone_secundario");
                _fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
            }
        }
        private string _fone_secundario;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fone_celular
        {
            get
            {
                return _fone_celular;
            }
            set
            {
                ReportPropertyChanging("fone_celular");
                _fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
            }
        }
        private string _fone_celular;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mail_contato
        {
            get
            {
                return _mail_contato;
            }
            set
            {
                ReportPropertyChanging("mail_contato");
                _mail_contato = StructuralObject.SetValidValue(value, true, "mail_contato");
                ReportPropertyChanged("mail_contato");
            }
        }
        private string _mail_contato;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_nascimento
        {
            get
            {
                return _data_nascimento;
            }
            set
            {
                ReportPropertyChanging("data_nascimento");
                _data_nascimento = StructuralObject.SetValidValue(value, "data_nascimento");
                ReportPropertyChanged("data_nascimento");
            }
        }
        private Nullable<global::System.DateTime> _data_nascimento;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_pessoa_contato
        {
            get
            {
                return _nome_pessoa_contato;
            }
            set
            {
                ReportPropertyChanging("nome_pessoa_contato");
                _nome_pessoa_contato = StructuralObject.SetValidValue(value, true, "nome_pessoa_contato");
                ReportPropertyChanged("nome_pessoa_contato");
            }
        }
        private string _nome_pessoa_contato;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<short> codi_contato_grupo
        {
            get
            {
                return _codi_contato_grupo;
            }
            set
            {
                ReportPropertyChanging("codi_contato_grupo");
                _codi_contato_grupo = StructuralObject.SetValidValue(value, "codi_contato_grupo");
                ReportPropertyChanged("codi_contato_grupo");
            }
        }
        private Nullable<short> _codi_contato_grupo;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string obse_contato
        {
            get
            {
                return _obse_contato;
            }
            set
            {
                ReportPropertyChanging("obse_contato");
                _obse_contato = StructuralObject.SetValidValue(value, true, "obse_contato");
                ReportPropertyChanged("obse_contato");
            }
        }
        private string _obse_contato;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo_pessoa
        {
            get
            {
                return _tipo_pessoa;
            }
            set
            {
                ReportPropertyChanging("tipo_pessoa");
                _tipo_pessoa = StructuralObject.SetValidValue(value, true, "tipo_pessoa");
                ReportPropertyChanged("tipo_pessoa");
            }
        }
        private string _tipo_pessoa;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<short> codi_pessoa
        {
            get
            {
                return _codi_pessoa;
            }
            set
            {
                ReportPropertyChanging("codi_pessoa");
                _codi_pessoa = StructuralObject.SetValidValue(value, "codi_pessoa");
                ReportPropertyChanged("codi_pessoa");
            }
        }
        private Nullable<short> _codi_pessoa;

        #endregion
        #region Propriedades de navegação
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_contatogeral_contato_grupo", "geral_contato_grupo")]
        public geral_contato_grupo geral_contato_grupo
        {
            get
            {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contatogeral_contato_grupo", "geral_contato_grupo").Value;
            }
            set
            {
                ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contatogeral_contato_grupo", "geral_contato_grupo").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.Objects.DataClasses.EntityReference<geral_contato_grupo> geral_contato_grupoReference
        {
            get
            {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contatogeral_contato_grupo", "geral_contato_grupo");
            }
            set
            {
                if ((value != null))
                {
                    ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contatogeral_contato_grupo", "geral_contato_grupo", value);
                }
            }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_contatosistema_municipio", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get
            {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.geral_contatosistema_municipio", "sistema_municipio").Value;
            }
            set
            {
                ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.geral_contatosistema_municipio", "sistema_municipio").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.Objects.DataClasses.EntityReference<sistema_municipio> sistema_municipioReference
        {
            get
            {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.geral_contatosistema_municipio", "sistema_municipio");
            }
            set
            {
                if ((value != null))
                {
                    ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.geral_contatosistema_municipio", "sistema_municipio", value);
                }
            }
        }

        #endregion

    }
}
