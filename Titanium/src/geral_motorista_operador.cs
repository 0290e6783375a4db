/*
 * Maps the TitaniumModelo entity geral_motorista_operador, which has a short key, a name, two
 * optional dates and a note, onto an Entity Framework EntityObject. It also exposes a collection
 * of related geral_veiculo_maquina entities. Scalar setters send every change through
 * ReportPropertyChanging and ReportPropertyChanged. The collection is fetched from the
 * RelationshipManager by relationship name and role rather than kept in a field.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Titanium
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "TitaniumModelo", Name = "geral_motorista_operador")]
    public class geral_motorista_operador : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new geral_motorista_operador object.
        /// </summary>
        /// <param name="codi_motorista_operador">Initial value of the codi_motorista_operador property.</param>
        public static geral_motorista_operador Creategeral_motorista_operador(global::System.Int16 codi_motorista_operador)
        {
            // Only the Int16 key is set, with a range of -32768 to 32767. The name, dates and note
            // start null, and the vehicle collection starts empty until related entities are added
            // or loaded.
            geral_motorista_operador geral_motorista_operador = new geral_motorista_operador();
            geral_motorista_operador.codi_motorista_operador = codi_motorista_operador;
            return geral_motorista_operador;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_motorista_operador
        {
            get
            {
                return _codi_motorista_operador;
            }
            set
            {
                // Edits to the key member of an attached entity are refused by the tracker. The
                // equality test lets a same-value assignment pass silently.
                if (_codi_motorista_operador != value)
                {
                    ReportPropertyChanging("codi_motorista_operador");
                    _codi_motorista_operador = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("codi_motorista_operador");
                }
            }
        }
        private global::System.Int16 _codi_motorista_operador;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_motorista_operador
        {
            get
            {
                return _nome_motorista_operador;
            }
            set
            {
                // The true argument tells SetValidValue that null is allowed for this column. The
                // setter reports even when the new string equals the old one.
                ReportPropertyChanging("nome_motorista_operador");
                _nome_motorista_operador = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("nome_motorista_operador");
            }
        }
        private global::System.String _nome_motorista_operador;
    
        /// <summary>
        /// data_inicio_atividade and data_final_atividade are set on their own. For instance, a
        /// final date earlier than the start date is stored as given, and either may be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_inicio_atividade
        {
            get
            {
                return _data_inicio_atividade;
            }
            set
            {
                ReportPropertyChanging("data_inicio_atividade");
                _data_inicio_atividade = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("data_inicio_atividade");
            }
        }
        private Nullable<global::System.DateTime> _data_inicio_atividade;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_final_atividade
        {
            get
            {
                return _data_final_atividade;
            }
            set
            {
                ReportPropertyChanging("data_final_atividade");
                _data_final_atividade = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("data_final_atividade");
            }
        }
        private Nullable<global::System.DateTime> _data_final_atividade;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_motorista_operador
        {
            get
            {
                return _obse_motorista_operador;
            }
            set
            {
                ReportPropertyChanging("obse_motorista_operador");
                _obse_motorista_operador = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("obse_motorista_operador");
            }
        }
        private global::System.String _obse_motorista_operador;

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// The collection is excluded from XML and SOAP serialization but is still a DataContract
        /// member. IsReference on the class keeps a vehicle that points back to this entity from
        /// being written twice.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_veiculo_maquinageral_motorista_operador", "geral_veiculo_maquina")]
        public EntityCollection<geral_veiculo_maquina> geral_veiculo_maquina
        {
            get
            {
                // The relationship manager creates or returns the same EntityCollection for this
                // relationship and role. Adding to or removing from it changes the relationship,
                // and the getter never yields null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<geral_veiculo_maquina>("TitaniumModelo.geral_veiculo_maquinageral_motorista_operador", "geral_veiculo_maquina");
            }
            set
            {
                // Null is ignored and the existing collection stays. A non-null collection is
                // attached as this end of the relationship, as happens when a serialized graph is
                // read back.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<geral_veiculo_maquina>("TitaniumModelo.geral_veiculo_maquinageral_motorista_operador", "geral_veiculo_maquina", value);
                }
            }
        }

        #endregion
    }
}
