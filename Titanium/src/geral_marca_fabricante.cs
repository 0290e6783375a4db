/*
 * Maps the TitaniumModelo entity type geral_marca_fabricante, which has a short-integer key and an
 * optional name, onto an Entity Framework EntityObject. Each setter wraps its store in
 * ReportPropertyChanging and ReportPropertyChanged so that the change tracker of an attached
 * object context sees every edit.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Titanium
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "TitaniumModelo", Name = "geral_marca_fabricante")]
    public class geral_marca_fabricante : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new geral_marca_fabricante object.
        /// </summary>
        /// <param name="codi_marca_fabricante">Initial value of the codi_marca_fabricante property.</param>
        public static geral_marca_fabricante Creategeral_marca_fabricante(global::System.Int16 codi_marca_fabricante)
        {
            // Only the key is assigned, so nome_marca_fabricante stays null. Passing 0 equals the
            // field's default, so the key setter skips its notifications and the field keeps 0.
            geral_marca_fabricante geral_marca_fabricante = new geral_marca_fabricante();
            geral_marca_fabricante.codi_marca_fabricante = codi_marca_fabricante;
            return geral_marca_fabricante;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_marca_fabricante
        {
            get
            {
                return _codi_marca_fabricante;
            }
            set
            {
                // The change tracker refuses edits to key members of an attached entity, so an
                // assignment of the same value is filtered out before ReportPropertyChanging can
                // run.
                if (_codi_marca_fabricante != value)
                {
                    ReportPropertyChanging("codi_marca_fabricante");
                    _codi_marca_fabricante = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("codi_marca_fabricante");
                }
            }
        }
        private global::System.Int16 _codi_marca_fabricante;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_marca_fabricante
        {
            get
            {
                return _nome_marca_fabricante;
            }
            set
            {
                ReportPropertyChanging("nome_marca_fabricante");
                // The true argument lets SetValidValue accept null, in line with IsNullable=true.
                // Unlike the key, this setter reports even when the value is unchanged.
                _nome_marca_fabricante = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("nome_marca_fabricante");
            }
        }
        private global::System.String _nome_marca_fabricante;

        #endregion

    
    }
}
