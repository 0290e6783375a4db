using System;
using System.Data.Objects.DataClasses;

namespace Titanium
{
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_contato_grupo")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class geral_contato_grupo : System.Data.Objects.DataClasses.EntityObject
    {
        #region Métodos de fábrica
        /// <summary>
        /// Criar um novo objeto geral_contato_grupo.
        /// </summary>
        public static geral_contato_grupo Creategeral_contato_grupo(short codi_contato_grupo)
        {
            geral_contato_grupo geral_contato_grupo = new geral_contato_grupo();
            geral_contato_grupo.codi_contato_grupo = codi_contato_grupo;
            return geral_contato_grupo;
        }
        #endregion
        #region Propriedades primitivas
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_contato_grupo
        {
            get
            {
                return _codi_contato_grupo;
            }
            set
            {
                if (_codi_contato_grupo != value)
                {
                    ReportPropertyChanging("codi_contato_grupo");
                    _codi_contato_grupo = StructuralObject.SetValidValue(value, "codi_contato_grupo");
                    ReportPropertyChanged("codi_contato_grupo");
                }
            }
        }
        private short _codi_contato_grupo;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_contato_grupo
        {
            get
            {
                return _nome_contato_grupo;
            }
            set
            {
                ReportPropertyChanging("nome_contato_grupo");
                _nome_contato_grupo = StructuralObject.SetValidValue(value, true, "nome_contato_grupo");
                ReportPropertyChanged("nome_contato_grupo");
            }
        }
        private string _nome_contato_grupo;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hexa_cor_grupo
        {
            get
            {
                return _hexa_cor_grupo;
            }
            set
            {
                ReportPropertyChanging("hexa_cor_grupo");
                _hexa_cor_grupo = StructuralObject.SetValidValue(value, true, "hexa_cor_grupo");
                ReportPropertyChanged("hexa_cor_grupo");
            }
        }
        private string _hexa_cor_grupo;

        #endregion
    }
}
