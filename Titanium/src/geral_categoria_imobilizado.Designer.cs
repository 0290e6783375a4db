using System;
using System.Data.Objects.DataClasses;

namespace Titanium
{
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_categoria_imobilizado")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class geral_categoria_imobilizado : System.Data.Objects.DataClasses.EntityObject
    {
        #region Métodos de fábrica
        /// <summary>
        /// Criar um novo objeto geral_categoria_imobilizado.
        /// </summary>
        public static geral_categoria_imobilizado Creategeral_categoria_imobilizado(short codi_categoria_imobilizado, bool stat_utiliza_combustivel, bool stat_utiliza_horimetro_hodometro, bool stat_utiliza_operador, bool stat_utiliza_renavam)
        {
            geral_categoria_imobilizado geral_categoria_imobilizado = new geral_categoria_imobilizado();
            geral_categoria_imobilizado.codi_categoria_imobilizado = codi_categoria_imobilizado;
            geral_categoria_imobilizado.stat_utiliza_combustivel = stat_utiliza_combustivel;
            geral_categoria_imobilizado.stat_utiliza_horimetro_hodometro = stat_utiliza_horimetro_hodometro;
            geral_categoria_imobilizado.stat_utiliza_operador = stat_utiliza_operador;
            geral_categoria_imobilizado.stat_utiliza_renavam = stat_utiliza_renavam;
            return geral_categoria_imobilizado;
        }
        #endregion
        #region Propriedades primitivas
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_categoria_imobilizado
        {
            get
            {
                return _codi_categoria_imobilizado;
            }
            set
            {
                if (_codi_categoria_imobilizado != value)
                {
                    ReportPropertyChanging("codi_categoria_imobilizado");
                    _codi_categoria_imobilizado = StructuralObject.SetValidValue(value, "codi_categoria_imobilizado");
                    ReportPropertyChanged("codi_categoria_imobilizado");
                }
            }
        }
        private short _codi_categoria_imobilizado;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_utiliza_combustivel
        {
            get
            {
                return _stat_utiliza_combustivel;
            }
            set
            {
                ReportPropertyChanging("stat_utiliza_combustivel");
                _stat_utiliza_combustivel = StructuralObject.SetValidValue(value, "stat_utiliza_combustivel");
                ReportPropertyChanged("stat_utiliza_combustivel");
            }
        }
        private bool _stat_utiliza_combustivel;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_utiliza_horimetro_hodometro
        {
            get
            {
                return _stat_utiliza_horimetro_hodometro;
            }
            set
            {
                ReportPropertyChanging("stat_utiliza_horimetro_hodometro");
                _stat_utiliza_horimetro_hodometro = StructuralObject.SetValidValue(value, "stat_utiliza_horimetro_hodometro");
                ReportPropertyChanged("stat_utiliza_horimetro_hodometro");
            }
        }
        private bool _stat_utiliza_horimetro_hodometro;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_utiliza_operador
        {
            get
            {
                return _stat_utiliza_operador;
            }
            set
            {
                ReportPropertyChanging("stat_utiliza_operador");
                _stat_utiliza_operador = StructuralObject.SetValidValue(value, "stat_utiliza_operador");
                ReportPropertyChanged("stat_utiliza_operador");
            }
        }
        private bool _stat_utiliza_operador;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_utiliza_renavam
        {
            get
            {
                return _stat_utiliza_renavam;
            }
            set
            {
                ReportPropertyChanging("stat_utiliza_renavam");
                _stat_utiliza_renavam = StructuralObject.SetValidValue(value, "stat_utiliza_renavam");
                ReportPropertyChanged("stat_utiliza_renavam");
            }
        }
        private bool _stat_utiliza_renavam;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_categoria_imobilizado
        {
            get
            {
                return _nome_categoria_imobilizado;
            }
            set
            {
                ReportPropertyChanging("nome_categoria_imobilizado");
                _nome_categoria_imobilizado = StructuralObject.SetValidValue(value, true, "nome_categoria_imobilizado");
                ReportPropertyChanged("nome_categoria_imobilizado");
            }
        }
        private string _nome_categoria_imobilizado;

        #endregion
    }
}
