/*
 * Maps a permission row of the TitaniumModelo Entity Framework model onto an EntityObject that the
 * framework can change-track and serialize. Each scalar setter brackets its field assignment with
 * change notifications so the context sees the edit. A user link is held through the relationship
 * manager rather than a field. The factory fills only the key, and callers set the remaining
 * optional columns afterwards.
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
    
    
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_permissao")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class sistema_permissao : EntityObject
    {
        /// <summary>
        /// Sets only the non-nullable key; the empresa, usuario, matrix and sistema values stay
        /// null until assigned.
        /// </summary>
        public static sistema_permissao Createsistema_permissao(short codi_permissao)
        {
            sistema_permissao sistema_permissao = new sistema_permissao();
            sistema_permissao.codi_permissao = codi_permissao;
            return sistema_permissao;
        }
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                // Changing must be reported before the field is overwritten and Changed after, so
                // the change tracker records the original value and then marks the property
                // modified.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<short> _codi_empresa;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
            }
        }
        private Nullable<short> _codi_usuario;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string matriz_permissoes
        {
            get
            {
                return _matriz_permissoes;
            }
            set
            {
                ReportPropertyChanging("matriz_permissoes");
                // The true argument marks the string as nullable, so null is stored instead of
                // being rejected by SetValidValue.
                _matriz_permissoes = StructuralObject.SetValidValue(value, true, "matriz_permissoes");
                ReportPropertyChanged("matriz_permissoes");
            }
        }
        private string _matriz_permissoes;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_permissao
        {
            get
            {
                return _codi_permissao;
            }
            set
            {
                // Unlike the other setters, this one skips notifications when the same key is
                // reassigned, so rewriting an unchanged key does not report a modification.
                if (_codi_permissao != value)
                {
                    ReportPropertyChanging("codi_permissao");
                    _codi_permissao = StructuralObject.SetValidValue(value, "codi_permissao");
                    ReportPropertyChanged("codi_permissao");
                }
            }
        }
        private short _codi_permissao;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_sistema
        {
            get
            {
                return _nome_sistema;
            }
            set
            {
                ReportPropertyChanging("nome_sistema");
                // Nullable like matriz_permissoes, so clearing the system name with null is
                // accepted.
                _nome_sistema = StructuralObject.SetValidValue(value, true, "nome_sistema");
                ReportPropertyChanged("nome_sistema");
            }
        }
        private string _nome_sistema;

        #endregion

        #region Navigation Properties
        /// <summary>
        /// Excluded from XML and SOAP serialization, which keeps the graph to the scalar columns
        /// there, while DataMember still lets data contract serialization carry the related user.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariosistema_permissao", "sistema_usuario")]
        public sistema_usuario sistema_usuario
        {
            get
            {
                // Reads the Value of the reference registered under the
                // sistema_usuariosistema_permissao relationship; the same lookup backs
                // sistema_usuarioReference, so both views stay consistent.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_usuario").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_usuario> sistema_usuarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_usuario");
            }
            set
            {
                // A null assignment is ignored, leaving the existing reference in place; a
                // non-null reference is attached through InitializeRelatedReference instead of
                // replacing the related entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_usuario", value);
                }
            }
        }

        #endregion
    }
}
