/*
 * Maps the sistema_ambiente entity type of TitaniumModelo onto an Entity Framework EntityObject,
 * so an ObjectContext can track and save instances. Only codi_parametro, the key, is required and
 * set by the factory; the other eight properties are nullable and start as null. Each setter
 * reports the change before and after writing its field, and only the key setter skips reporting
 * when the value is unchanged.
 */
namespace Titanium
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// IsReference=true lets data-contract serialization preserve shared references. The
    /// EdmEntityType namespace and name must match the model for the class to be mapped.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_ambiente")]
    public class sistema_ambiente : EntityObject
    {
        /// <summary>
        /// Returns a detached instance whose only set member is the key. For example,
        /// Createsistema_ambiente(3) gives codi_parametro 3 and null for every other property.
        /// </summary>
        public static sistema_ambiente Createsistema_ambiente(short codi_parametro)
        {
            sistema_ambiente sistema_ambiente = new sistema_ambiente();
            sistema_ambiente.codi_parametro = codi_parametro;
            return sistema_ambiente;
        }
        private short _codi_parametro;
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_parametro
        {
            get
            {
                return this._codi_parametro;
            }
            set
            {
                // The equality guard stops a re-assignment of the current key from being reported,
                // because an attached entity's key cannot be edited through the change tracker.
                if ((this._codi_parametro != value))
                {
                    this.ReportPropertyChanging("codi_parametro");
                    this._codi_parametro = StructuralObject.SetValidValue(value, "codi_parametro");
                    this.ReportPropertyChanged("codi_parametro");
                }
            }
        }
        /// <summary>
        /// The nullable short properties in this class are plain numbers. The class has no
        /// navigation properties, so it resolves no related entity from them.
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
                // No equality check: assigning the same value still raises both notifications and,
                // on a tracked entity, counts as a modification.
                this.ReportPropertyChanging("codi_empresa");
                this._codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                this.ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<short> _codi_usuario;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_usuario
        {
            get
            {
                return this._codi_usuario;
            }
            set
            {
                this.ReportPropertyChanging("codi_usuario");
                this._codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                this.ReportPropertyChanged("codi_usuario");
            }
        }
        private Nullable<short> _codi_clientepacto;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_clientepacto
        {
            get
            {
                return this._codi_clientepacto;
            }
            set
            {
                this.ReportPropertyChanging("codi_clientepacto");
                this._codi_clientepacto = StructuralObject.SetValidValue(value, "codi_clientepacto");
                this.ReportPropertyChanged("codi_clientepacto");
            }
        }
        private string _tipo_parametro;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_parametro
        {
            get
            {
                return this._tipo_parametro;
            }
            set
            {
                this.ReportPropertyChanging("tipo_parametro");
                // String properties pass true to SetValidValue so null is accepted, and nothing
                // here checks content or length.
                this._tipo_parametro = StructuralObject.SetValidValue(value, true, "tipo_parametro");
                this.ReportPropertyChanged("tipo_parametro");
            }
        }
        private string _nome_parametro;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_parametro
        {
            get
            {
                return this._nome_parametro;
            }
            set
            {
                this.ReportPropertyChanging("nome_parametro");
                this._nome_parametro = StructuralObject.SetValidValue(value, true, "nome_parametro");
                this.ReportPropertyChanged("nome_parametro");
            }
        }
        private string _desc_parametro;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_parametro
        {
            get
            {
                return this._desc_parametro;
            }
            set
            {
                this.ReportPropertyChanging("desc_parametro");
                this._desc_parametro = StructuralObject.SetValidValue(value, true, "desc_parametro");
                this.ReportPropertyChanged("desc_parametro");
            }
        }
        private string _tipo_sistema;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_sistema
        {
            get
            {
                return this._tipo_sistema;
            }
            set
            {
                this.ReportPropertyChanging("tipo_sistema");
                this._tipo_sistema = StructuralObject.SetValidValue(value, true, "tipo_sistema");
                this.ReportPropertyChanged("tipo_sistema");
            }
        }
        private Nullable<short> _codi_ponto_de_acesso;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_ponto_de_acesso
        {
            get
            {
                return this._codi_ponto_de_acesso;
            }
            set
            {
                this.ReportPropertyChanging("codi_ponto_de_acesso");
                // SetValidValue passes a nullable short through as is, so clearing this property
                // stores null rather than 0.
                this._codi_ponto_de_acesso = StructuralObject.SetValidValue(value, "codi_ponto_de_acesso");
                this.ReportPropertyChanged("codi_ponto_de_acesso");
            }
        }
    }
}
