/*
 * Defines the Entity Framework entity sistema_usuario_banco_caixa_permissao of TitaniumModelo,
 * keyed by a short and holding two nullable short columns. Its setters follow the same
 * ReportPropertyChanging, SetValidValue, ReportPropertyChanged sequence as the other entities, so
 * an attached ObjectContext tracks edits. It declares no navigation property of its own.
 * sistema_usuario reaches it through a collection on association
 * TitaniumModelo.sistema_usuario_banco_caixa_permissaosistema_usuario.
 */
namespace Titanium
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Data.Objects;
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_usuario_banco_caixa_permissao")]
    public class sistema_usuario_banco_caixa_permissao : EntityObject
    {
        /// <summary>
        /// Returns a detached instance whose key is the given short, leaving codi_usuario and
        /// codi_banco_caixa null until they are set.
        /// </summary>
        public static sistema_usuario_banco_caixa_permissao Createsistema_usuario_banco_caixa_permissao(short codi_usuario_banco_caixa_permissao)
        {
            sistema_usuario_banco_caixa_permissao sistema_usuario_banco_caixa_permissao = new sistema_usuario_banco_caixa_permissao();
            sistema_usuario_banco_caixa_permissao.codi_usuario_banco_caixa_permissao = codi_usuario_banco_caixa_permissao;
            return sistema_usuario_banco_caixa_permissao;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_usuario_banco_caixa_permissao
        {
            get
            {
                return _codi_usuario_banco_caixa_permissao;
            }
            set
            {
                // Skips notifications when the key is unchanged, so the default 0 stays silent for
                // Createsistema_usuario_banco_caixa_permissao(0).
                if (_codi_usuario_banco_caixa_permissao != value)
                {
                    ReportPropertyChanging("codi_usuario_banco_caixa_permissao");
                    _codi_usuario_banco_caixa_permissao = StructuralObject.SetValidValue(value, "codi_usuario_banco_caixa_permissao");
                    ReportPropertyChanged("codi_usuario_banco_caixa_permissao");
                }
            }
        }
        private short _codi_usuario_banco_caixa_permissao;
        /// <summary>
        /// Same short type as the key of sistema_usuario. Null and equal values are both accepted,
        /// and each assignment is reported as a change.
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
        public Nullable<short> codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
            }
        }
        private Nullable<short> _codi_banco_caixa;
    }
}
