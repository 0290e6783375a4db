/*
 * Defines the Entity Framework entity sistema_usuario of the TitaniumModelo model, with a short
 * key, eighteen nullable scalar columns and three collection-valued links. Every scalar setter
 * passes the value through StructuralObject.SetValidValue between ReportPropertyChanging and
 * ReportPropertyChanged, so an attached ObjectContext records the edit and PropertyChanged fires.
 * The collections have no backing fields. Each getter asks the RelationshipManager for the
 * collection of a named association and role, so edits to that collection are edits to the
 * relationship. The sistema_usuariosistema_trava association has no property on this side and is
 * navigated from sistema_trava.
 */
namespace Titanium
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Data.Objects;
    /// <summary>
    /// IsReference=true has DataContract serialization write an entity once and refer back to it
    /// afterwards, which matters when the same object is reachable more than once through the
    /// navigation collections in one graph.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_usuario")]
    public class sistema_usuario : EntityObject
    {
        /// <summary>
        /// Builds a detached user with only the key filled in. The key is a short, so it ranges
        /// from -32768 to 32767; Createsistema_usuario(12) returns an entity with codi_usuario 12,
        /// all eighteen other columns null and three empty relationship collections.
        /// </summary>
        public static sistema_usuario Createsistema_usuario(short codi_usuario)
        {
            sistema_usuario sistema_usuario = new sistema_usuario();
            sistema_usuario.codi_usuario = codi_usuario;
            return sistema_usuario;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                // The equality test keeps a same-value assignment away from the change tracker. A
                // new instance holds 0, so Createsistema_usuario(0) raises no notifications, while
                // Createsistema_usuario(12) raises one changing/changed pair. The tracker does not
                // allow a key to change on a tracked entity, so set it before attaching.
                if (_codi_usuario != value)
                {
                    ReportPropertyChanging("codi_usuario");
                    _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                    ReportPropertyChanged("codi_usuario");
                }
            }
        }
        private short _codi_usuario;
        /// <summary>
        /// For strings, the true passed to SetValidValue declares the column nullable, matching
        /// IsNullable=true, so null is stored instead of raising a constraint error. The other
        /// string setters below pass the same flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario
        {
            get
            {
                return _nome_usuario;
            }
            set
            {
                // ReportPropertyChanging runs before the field is overwritten so the change
                // tracker can keep the original value for saving. Moving it after the write would
                // make the new value look like the original.
                ReportPropertyChanging("nome_usuario");
                _nome_usuario = StructuralObject.SetValidValue(value, true, "nome_usuario");
                ReportPropertyChanged("nome_usuario");
            }
        }
        private string _nome_usuario;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string senh_usuario
        {
            get
            {
                return _senh_usuario;
            }
            set
            {
                ReportPropertyChanging("senh_usuario");
                _senh_usuario = StructuralObject.SetValidValue(value, true, "senh_usuario");
                ReportPropertyChanged("senh_usuario");
            }
        }
        private string _senh_usuario;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string logi_usuario
        {
            get
            {
                return _logi_usuario;
            }
            set
            {
                ReportPropertyChanging("logi_usuario");
                _logi_usuario = StructuralObject.SetValidValue(value, true, "logi_usuario");
                ReportPropertyChanged("logi_usuario");
            }
        }
        private string _logi_usuario;
        /// <summary>
        /// Nullable DateTime columns store exactly what is assigned, null included; the setter does
        /// no time zone or range conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_cadastro
        {
            get
            {
                return _data_cadastro;
            }
            set
            {
                ReportPropertyChanging("data_cadastro");
                _data_cadastro = StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
            }
        }
        private Nullable<global::System.DateTime> _data_cadastro;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_imagem
        {
            get
            {
                return _path_imagem;
            }
            set
            {
                ReportPropertyChanging("path_imagem");
                _path_imagem = StructuralObject.SetValidValue(value, true, "path_imagem");
                ReportPropertyChanged("path_imagem");
            }
        }
        private string _path_imagem;
        /// <summary>
        /// It is a short like the codi_usuario key, but no navigation property of this class is
        /// built on it. Assigning it changes only this scalar and none of the three relationship
        /// collections.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_sistema_usuario_responsavel
        {
            get
            {
                return _codi_sistema_usuario_responsavel;
            }
            set
            {
                ReportPropertyChanging("codi_sistema_usuario_responsavel");
                _codi_sistema_usuario_responsavel = StructuralObject.SetValidValue(value, "codi_sistema_usuario_responsavel");
                ReportPropertyChanged("codi_sistema_usuario_responsavel");
            }
        }
        private Nullable<short> _codi_sistema_usuario_responsavel;
        /// <summary>
        /// Three states are possible: true, false, or null when unset, so code that tests it must
        /// decide how null counts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> stat_usuario_registrado
        {
            get
            {
                return _stat_usuario_registrado;
            }
            set
            {
                ReportPropertyChanging("stat_usuario_registrado");
                _stat_usuario_registrado = StructuralObject.SetValidValue(value, "stat_usuario_registrado");
                ReportPropertyChanged("stat_usuario_registrado");
            }
        }
        private Nullable<bool> _stat_usuario_registrado;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_fundo
        {
            get
            {
                return _path_fundo;
            }
            set
            {
                ReportPropertyChanging("path_fundo");
                _path_fundo = StructuralObject.SetValidValue(value, true, "path_fundo");
                ReportPropertyChanged("path_fundo");
            }
        }
        private string _path_fundo;
        /// <summary>
        /// Any decimal or null is accepted; the setter applies no bounds and does no rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> perc_desconto_maximo_venda
        {
            get
            {
                return _perc_desconto_maximo_venda;
            }
            set
            {
                ReportPropertyChanging("perc_desconto_maximo_venda");
                _perc_desconto_maximo_venda = StructuralObject.SetValidValue(value, "perc_desconto_maximo_venda");
                ReportPropertyChanged("perc_desconto_maximo_venda");
            }
        }
        private Nullable<decimal> _perc_desconto_maximo_venda;
        /// <summary>
        /// data_desligamento and codi_usuario_desligamento have separate setters with no link
        /// between them. Either may be written first or alone, and each raises its own notification
        /// pair.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_desligamento
        {
            get
            {
                return _data_desligamento;
            }
            set
            {
                ReportPropertyChanging("data_desligamento");
                _data_desligamento = StructuralObject.SetValidValue(value, "data_desligamento");
                ReportPropertyChanged("data_desligamento");
            }
        }
        private Nullable<global::System.DateTime> _data_desligamento;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_usuario_desligamento
        {
            get
            {
                return _codi_usuario_desligamento;
            }
            set
            {
                ReportPropertyChanging("codi_usuario_desligamento");
                _codi_usuario_desligamento = StructuralObject.SetValidValue(value, "codi_usuario_desligamento");
                ReportPropertyChanged("codi_usuario_desligamento");
            }
        }
        private Nullable<short> _codi_usuario_desligamento;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_fornecedor_linkrvs
        {
            get
            {
                return _codi_fornecedor_linkrvs;
            }
            set
            {
                ReportPropertyChanging("codi_fornecedor_linkrvs");
                _codi_fornecedor_linkrvs = StructuralObject.SetValidValue(value, "codi_fornecedor_linkrvs");
                ReportPropertyChanged("codi_fornecedor_linkrvs");
            }
        }
        private Nullable<short> _codi_fornecedor_linkrvs;
        /// <summary>
        /// Colour values here and in hexa_cor_botao are plain nullable strings; the setter neither
        /// parses nor checks their format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string hexa_cor_cabecalho_menu
        {
            get
            {
                return _hexa_cor_cabecalho_menu;
            }
            set
            {
                ReportPropertyChanging("hexa_cor_cabecalho_menu");
                _hexa_cor_cabecalho_menu = StructuralObject.SetValidValue(value, true, "hexa_cor_cabecalho_menu");
                ReportPropertyChanged("hexa_cor_cabecalho_menu");
            }
        }
        private string _hexa_cor_cabecalho_menu;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string senh_supervisor_caixa
        {
            get
            {
                return _senh_supervisor_caixa;
            }
            set
            {
                ReportPropertyChanging("senh_supervisor_caixa");
                _senh_supervisor_caixa = StructuralObject.SetValidValue(value, true, "senh_supervisor_caixa");
                ReportPropertyChanged("senh_supervisor_caixa");
            }
        }
        private string _senh_supervisor_caixa;
        /// <summary>
        /// data_hora_login, nome_ponto_de_acesso_login and data_hora_logout are independent
        /// columns. Nothing in their setters requires logout to follow login or the values to be
        /// set together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_login
        {
            get
            {
                return _data_hora_login;
            }
            set
            {
                ReportPropertyChanging("data_hora_login");
                _data_hora_login = StructuralObject.SetValidValue(value, "data_hora_login");
                ReportPropertyChanged("data_hora_login");
            }
        }
        private Nullable<global::System.DateTime> _data_hora_login;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_ponto_de_acesso_login
        {
            get
            {
                return _nome_ponto_de_acesso_login;
            }
            set
            {
                ReportPropertyChanging("nome_ponto_de_acesso_login");
                _nome_ponto_de_acesso_login = StructuralObject.SetValidValue(value, true, "nome_ponto_de_acesso_login");
                ReportPropertyChanged("nome_ponto_de_acesso_login");
            }
        }
        private string _nome_ponto_de_acesso_login;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_logout
        {
            get
            {
                return _data_hora_logout;
            }
            set
            {
                ReportPropertyChanging("data_hora_logout");
                _data_hora_logout = StructuralObject.SetValidValue(value, "data_hora_logout");
                ReportPropertyChanged("data_hora_logout");
            }
        }
        private Nullable<global::System.DateTime> _data_hora_logout;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string hexa_cor_botao
        {
            get
            {
                return _hexa_cor_botao;
            }
            set
            {
                ReportPropertyChanging("hexa_cor_botao");
                _hexa_cor_botao = StructuralObject.SetValidValue(value, true, "hexa_cor_botao");
                ReportPropertyChanged("hexa_cor_botao");
            }
        }
        private string _hexa_cor_botao;
        /// <summary>
        /// The getter returns the EntityCollection the RelationshipManager keeps for association
        /// TitaniumModelo.sistema_usuariosistema_permissao and role sistema_permissao, creating it
        /// on first use, so adding or removing items changes the relationship itself. XmlIgnore and
        /// SoapIgnore leave it out of XML and SOAP output, while DataMember keeps it in
        /// DataContract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariosistema_permissao", "sistema_permissao")]
        public EntityCollection<sistema_permissao> sistema_permissao
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Titanium.sistema_permissao>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_permissao");
            }
            set
            {
                // A null assignment is ignored and the current collection stays. A non-null one is
                // installed through InitializeRelatedCollection, which is how a collection arrives
                // when DataContract deserialization calls this setter for the DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Titanium.sistema_permissao>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_permissao", value);
                }
            }
        }
        /// <summary>
        /// Works like sistema_permissao, using association
        /// TitaniumModelo.sistema_usuariogeral_funcionario with role geral_funcionario in both get
        /// and set.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariogeral_funcionario", "geral_funcionario")]
        public EntityCollection<geral_funcionario> geral_funcionario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Titanium.geral_funcionario>("TitaniumModelo.sistema_usuariogeral_funcionario", "geral_funcionario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Titanium.geral_funcionario>("TitaniumModelo.sistema_usuariogeral_funcionario", "geral_funcionario", value);
                }
            }
        }
        /// <summary>
        /// Here the association name puts the other type first
        /// (sistema_usuario_banco_caixa_permissaosistema_usuario), unlike the two links above. The
        /// string in the getter and setter must match the attribute exactly, since the
        /// RelationshipManager finds the association by this text.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuario_banco_caixa_permissaosistema_usuario", "sistema_usuario_banco_caixa_permissao")]
        public EntityCollection<sistema_usuario_banco_caixa_permissao> sistema_usuario_banco_caixa_permissao
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Titanium.sistema_usuario_banco_caixa_permissao>("TitaniumModelo.sistema_usuario_banco_caixa_permissaosistema_usuario", "sistema_usuario_banco_caixa_permissao");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Titanium.sistema_usuario_banco_caixa_permissao>("TitaniumModelo.sistema_usuario_banco_caixa_permissaosistema_usuario", "sistema_usuario_banco_caixa_permissao", value);
                }
            }
        }
    }
}
