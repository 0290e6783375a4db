namespace Titanium
{
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_licenca_liberacao")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class sistema_licenca_liberacao : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new sistema_licenca_liberacao object.
        /// </summary>
        /// <param name="codi_licenca_liberacao">Initial value of the codi_licenca_liberacao property.</param>
        public static sistema_licenca_liberacao Createsistema_licenca_liberacao(global::System.Int16 codi_licenca_liberacao)
        {
            sistema_licenca_liberacao sistema_licenca_liberacao = new sistema_licenca_liberacao();
            sistema_licenca_liberacao.codi_licenca_liberacao = codi_licenca_liberacao;
            return sistema_licenca_liberacao;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_licenca_liberacao
        {
            get
            {
                return _codi_licenca_liberacao;
            }
            set
            {
                if (_codi_licenca_liberacao != value)
                {
                    Oncodi_licenca_liberacaoChanging(value);
                    ReportPropertyChanging("codi_licenca_liberacao");
                    _codi_licenca_liberacao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_licenca_liberacao");
                    ReportPropertyChanged("codi_licenca_liberacao");
                    Oncodi_licenca_liberacaoChanged();
                }
            }
        }
        private global::System.Int16 _codi_licenca_liberacao;
        partial void Oncodi_licenca_liberacaoChanging(global::System.Int16 value);
        partial void Oncodi_licenca_liberacaoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_licenca_software
        {
            get
            {
                return _codi_licenca_software;
            }
            set
            {
                Oncodi_licenca_softwareChanging(value);
                ReportPropertyChanging("codi_licenca_software");
                _codi_licenca_software = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_licenca_software");
                ReportPropertyChanged("codi_licenca_software");
                Oncodi_licenca_softwareChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_licenca_software;
        partial void Oncodi_licenca_softwareChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_licenca_softwareChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_emissao_licenca
        {
            get
            {
                return _data_emissao_licenca;
            }
            set
            {
                Ondata_emissao_licencaChanging(value);
                ReportPropertyChanging("data_emissao_licenca");
                _data_emissao_licenca = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_emissao_licenca");
                ReportPropertyChanged("data_emissao_licenca");
                Ondata_emissao_licencaChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_emissao_licenca;
        partial void Ondata_emissao_licencaChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_emissao_licencaChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_validade_licenca
        {
            get
            {
                return _data_validade_licenca;
            }
            set
            {
                Ondata_validade_licencaChanging(value);
                ReportPropertyChanging("data_validade_licenca");
                _data_validade_licenca = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_validade_licenca");
                ReportPropertyChanged("data_validade_licenca");
                Ondata_validade_licencaChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_validade_licenca;
        partial void Ondata_validade_licencaChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_validade_licencaChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_usuario_emissao
        {
            get
            {
                return _nome_usuario_emissao;
            }
            set
            {
                Onnome_usuario_emissaoChanging(value);
                ReportPropertyChanging("nome_usuario_emissao");
                _nome_usuario_emissao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_usuario_emissao");
                ReportPropertyChanged("nome_usuario_emissao");
                Onnome_usuario_emissaoChanged();
            }
        }
        private global::System.String _nome_usuario_emissao;
        partial void Onnome_usuario_emissaoChanging(global::System.String value);
        partial void Onnome_usuario_emissaoChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Relação de [sistema_licenca_softwaresistema_licenca_liberacao] [0:1]
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_software")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public sistema_licenca_software sistema_licenca_software
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_licenca_software>("TitaniumModelo.sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_software").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_licenca_software>("TitaniumModelo.sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_software").Value = value;
            }
        }
    
        /// <summary>
        /// Referência de entidade [sistema_licenca_softwaresistema_licenca_liberacao] [0:1]
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<sistema_licenca_software> sistema_licenca_softwareReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_licenca_software>("TitaniumModelo.sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_software");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_licenca_software>("TitaniumModelo.sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_software", value);
                }
            }
        }

        #endregion

    
    }
}
