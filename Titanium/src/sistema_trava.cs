/*
 * Defines the Entity Framework entity sistema_trava of the TitaniumModelo model, with an int key,
 * four nullable scalar columns and a single-valued link to sistema_usuario. Each scalar setter
 * writes its field between ReportPropertyChanging and ReportPropertyChanged, so an attached
 * ObjectContext records the edit and PropertyChanged listeners are told. The link has no backing
 * field. Both sistema_usuario and sistema_usuarioReference ask the RelationshipManager for
 * association TitaniumModelo.sistema_usuariosistema_trava with role sistema_usuario, so they read
 * and write the same reference.
 */
namespace Titanium
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data.Objects;
    /// <summary>
    /// IsReference=true makes DataContract serialization write an entity once and refer back to it
    /// later, so an object reached along two links in one graph is not duplicated.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_trava")]
    public class sistema_trava : EntityObject
    {
        /// <summary>
        /// Builds a detached instance with only the key filled in; for example
        /// Createsistema_trava(7) gives codi_trava 7, every nullable column null and no related
        /// sistema_usuario.
        /// </summary>
        public static sistema_trava Createsistema_trava(int codi_trava)
        {
            sistema_trava sistema_trava = new sistema_trava();
            sistema_trava.codi_trava = codi_trava;
            return sistema_trava;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_trava
        {
            get
            {
                return _codi_trava;
            }
            set
            {
                // Notifications are raised only when the value really changes. A new instance
                // holds 0, so Createsistema_trava(0) raises none, and assigning the key it already
                // has never touches the change tracker.
                if (_codi_trava != value)
                {
                    ReportPropertyChanging("codi_trava");
                    _codi_trava = StructuralObject.SetValidValue(value, "codi_trava");
                    ReportPropertyChanged("codi_trava");
                }
            }
        }
        private int _codi_trava;
        /// <summary>
        /// Has the same short type as the key of sistema_usuario but is a separate scalar. Its
        /// setter has no equality check, so assigning the current value still raises a
        /// changing/changed pair.
        /// </summary>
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
        public string nome_item
        {
            get
            {
                return _nome_item;
            }
            set
            {
                ReportPropertyChanging("nome_item");
                _nome_item = StructuralObject.SetValidValue(value, true, "nome_item");
                ReportPropertyChanged("nome_item");
            }
        }
        private string _nome_item;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> nume_registro
        {
            get
            {
                return _nume_registro;
            }
            set
            {
                ReportPropertyChanging("nume_registro");
                _nume_registro = StructuralObject.SetValidValue(value, "nume_registro");
                ReportPropertyChanged("nume_registro");
            }
        }
        private Nullable<int> _nume_registro;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> hora_trava
        {
            get
            {
                return _hora_trava;
            }
            set
            {
                ReportPropertyChanging("hora_trava");
                _hora_trava = StructuralObject.SetValidValue(value, "hora_trava");
                ReportPropertyChanged("hora_trava");
            }
        }
        private Nullable<global::System.DateTime> _hora_trava;
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this link out of XML and SOAP output, while DataMember
        /// still includes it in DataContract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariosistema_trava", "sistema_usuario")]
        public sistema_usuario sistema_usuario
        {
            get
            {
                // Value is null when no sistema_usuario is related or the related one has not been
                // loaded into the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.sistema_usuario>("TitaniumModelo.sistema_usuariosistema_trava", "sistema_usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.sistema_usuario>("TitaniumModelo.sistema_usuariosistema_trava", "sistema_usuario").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_usuario> sistema_usuarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.sistema_usuario>("TitaniumModelo.sistema_usuariosistema_trava", "sistema_usuario");
            }
            set
            {
                // A null assignment is ignored and the current reference object stays; a non-null
                // one is registered with the RelationshipManager through
                // InitializeRelatedReference under the same association and role as the getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Titanium.sistema_usuario>("TitaniumModelo.sistema_usuariosistema_trava", "sistema_usuario", value);
                }
            }
        }
    }
}
