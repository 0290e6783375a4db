using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Cash
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="farms_safra")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class farms_safra : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new farms_safra object.
        /// </summary>
        /// <param name="codi_safra">Initial value of codi_safra.</param>
        public static farms_safra Createfarms_safra(global::System.Int16 codi_safra)
        {
            farms_safra farms_safra = new farms_safra();
            farms_safra.codi_safra = codi_safra;
            return farms_safra;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                if (_codi_safra != value)
                {
                    Oncodi_safraChanging(value);
                    ReportPropertyChanging("codi_safra");
                    _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                    ReportPropertyChanged("codi_safra");
                    Oncodi_safraChanged();
                }
            }
        }
        private global::System.Int16 _codi_safra;
        partial void Oncodi_safraChanging(global::System.Int16 value);
        partial void Oncodi_safraChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_safra
        {
            get
            {
                return _nome_safra;
            }
            set
            {
                Onnome_safraChanging(value);
                ReportPropertyChanging("nome_safra");
                _nome_safra = StructuralObject.SetValidValue(value, true, "nome_safra");
                ReportPropertyChanged("nome_safra");
                Onnome_safraChanged();
            }
        }
        private global::System.String _nome_safra;
        partial void Onnome_safraChanging(global::System.String value);
        partial void Onnome_safraChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_especie
        {
            get
            {
                return _codi_especie;
            }
            set
            {
                Oncodi_especieChanging(value);
                ReportPropertyChanging("codi_especie");
                _codi_especie = StructuralObject.SetValidValue(value, "codi_especie");
                ReportPropertyChanged("codi_especie");
                Oncodi_especieChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_especie;
        partial void Oncodi_especieChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_especieChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_registro_mapa
        {
            get
            {
                return _nome_registro_mapa;
            }
            set
            {
                Onnome_registro_mapaChanging(value);
                ReportPropertyChanging("nome_registro_mapa");
                _nome_registro_mapa = StructuralObject.SetValidValue(value, true, "nome_registro_mapa");
                ReportPropertyChanged("nome_registro_mapa");
                Onnome_registro_mapaChanged();
            }
        }
        private global::System.String _nome_registro_mapa;
        partial void Onnome_registro_mapaChanging(global::System.String value);
        partial void Onnome_registro_mapaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> area_total_plantada
        {
            get
            {
                return _area_total_plantada;
            }
            set
            {
                Onarea_total_plantadaChanging(value);
                ReportPropertyChanging("area_total_plantada");
                _area_total_plantada = StructuralObject.SetValidValue(value, "area_total_plantada");
                ReportPropertyChanged("area_total_plantada");
                Onarea_total_plantadaChanged();
            }
        }
        private Nullable<global::System.Decimal> _area_total_plantada;
        partial void Onarea_total_plantadaChanging(Nullable<global::System.Decimal> value);
        partial void Onarea_total_plantadaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> saco_total_colhido
        {
            get
            {
                return _saco_total_colhido;
            }
            set
            {
                Onsaco_total_colhidoChanging(value);
                ReportPropertyChanging("saco_total_colhido");
                _saco_total_colhido = StructuralObject.SetValidValue(value, "saco_total_colhido");
                ReportPropertyChanged("saco_total_colhido");
                Onsaco_total_colhidoChanged();
            }
        }
        private Nullable<global::System.Int32> _saco_total_colhido;
        partial void Onsaco_total_colhidoChanging(Nullable<global::System.Int32> value);
        partial void Onsaco_total_colhidoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> saco_total_semente_produzida
        {
            get
            {
                return _saco_total_semente_produzida;
            }
            set
            {
                Onsaco_total_semente_produzidaChanging(value);
                ReportPropertyChanging("saco_total_semente_produzida");
                _saco_total_semente_produzida = StructuralObject.SetValidValue(value, "saco_total_semente_produzida");
                ReportPropertyChanged("saco_total_semente_produzida");
                Onsaco_total_semente_produzidaChanged();
            }
        }
        private Nullable<global::System.Int32> _saco_total_semente_produzida;
        partial void Onsaco_total_semente_produzidaChanging(Nullable<global::System.Int32> value);
        partial void Onsaco_total_semente_produzidaChanged(); 
        #endregion
    }

    #endregion

    
}
