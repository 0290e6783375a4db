/*
 * Represents one geral_marcacao_ponto row of the TitaniumModelo model as an Entity Framework
 * EntityObject. It holds an int key, an optional short codi_funcionario, a date, four optional
 * TimeSpan values and a free-text note, and it has a single-valued link to geral_funcionario.
 * Scalar setters report each change to the change tracker. The link is reached through the
 * RelationshipManager by relationship name and target role. For the link, the geral_funcionario
 * property gives the related object and geral_funcionarioReference gives the EntityReference that
 * holds it.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Titanium
{
    /// <summary>
    /// IsReference = true makes the DataContract serializer write each instance once and point back
    /// to it later. A marcacao and its geral_funcionario can then refer to each other without
    /// looping.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "TitaniumModelo", Name = "geral_marcacao_ponto")]
    public class geral_marcacao_ponto : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new geral_marcacao_ponto object.
        /// </summary>
        /// <param name="codi_marcacao_ponto">Initial value of the codi_marcacao_ponto property.</param>
        public static geral_marcacao_ponto Creategeral_marcacao_ponto(global::System.Int32 codi_marcacao_ponto)
        {
            // The factory sets only the int key. Every nullable member stays null until assigned,
            // and geral_funcionario stays unset until a related object is given.
            geral_marcacao_ponto geral_marcacao_ponto = new geral_marcacao_ponto();
            geral_marcacao_ponto.codi_marcacao_ponto = codi_marcacao_ponto;
            return geral_marcacao_ponto;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_marcacao_ponto
        {
            get
            {
                return _codi_marcacao_ponto;
            }
            set
            {
                // An attached entity's key may not change through the tracker, so equal values are
                // skipped. Assigning the current key, for example 0 on a new object, raises no
                // notification.
                if (_codi_marcacao_ponto != value)
                {
                    ReportPropertyChanging("codi_marcacao_ponto");
                    _codi_marcacao_ponto = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("codi_marcacao_ponto");
                }
            }
        }
        private global::System.Int32 _codi_marcacao_ponto;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_funcionario
        {
            get
            {
                return _codi_funcionario;
            }
            set
            {
                // Non-key setters report on every assignment, even when the value equals the
                // stored one, so the tracker always hears about the write.
                ReportPropertyChanging("codi_funcionario");
                // For a Nullable<short>, SetValidValue accepts null and any value from -32768 to
                // 32767 alike. No check links this number to the geral_funcionario reference
                // below.
                _codi_funcionario = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("codi_funcionario");
            }
        }
        private Nullable<global::System.Int16> _codi_funcionario;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_ponto
        {
            get
            {
                return _data_ponto;
            }
            set
            {
                ReportPropertyChanging("data_ponto");
                _data_ponto = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("data_ponto");
            }
        }
        private Nullable<global::System.DateTime> _data_ponto;
    
        /// <summary>
        /// The four TimeSpan members are stored independently, and nothing orders them. For
        /// example, hora_saida at 08:00 with hora_entrada at 17:00 is kept exactly as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_entrada
        {
            get
            {
                return _hora_entrada;
            }
            set
            {
                ReportPropertyChanging("hora_entrada");
                _hora_entrada = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("hora_entrada");
            }
        }
        private Nullable<global::System.TimeSpan> _hora_entrada;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_saida_almoco
        {
            get
            {
                return _hora_saida_almoco;
            }
            set
            {
                ReportPropertyChanging("hora_saida_almoco");
                _hora_saida_almoco = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("hora_saida_almoco");
            }
        }
        private Nullable<global::System.TimeSpan> _hora_saida_almoco;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_retorno_almoco
        {
            get
            {
                return _hora_retorno_almoco;
            }
            set
            {
                ReportPropertyChanging("hora_retorno_almoco");
                _hora_retorno_almoco = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("hora_retorno_almoco");
            }
        }
        private Nullable<global::System.TimeSpan> _hora_retorno_almoco;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_saida
        {
            get
            {
                return _hora_saida;
            }
            set
            {
                ReportPropertyChanging("hora_saida");
                _hora_saida = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("hora_saida");
            }
        }
        private Nullable<global::System.TimeSpan> _hora_saida;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_marcacao
        {
            get
            {
                return _obse_marcacao;
            }
            set
            {
                ReportPropertyChanging("obse_marcacao");
                // The true flag permits null for this nullable string column. Empty and long
                // strings pass through unchanged here.
                _obse_marcacao = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("obse_marcacao");
            }
        }
        private global::System.String _obse_marcacao;

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related object out of XML and SOAP serialization,
        /// while DataMember still includes it for the DataContract serializer.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_marcacao_pontogeral_funcionario", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get
            {
                // The role name "geral_funcionario" together with the full relationship name picks
                // the reference end. Value is null when no related object is loaded or set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("TitaniumModelo.geral_marcacao_pontogeral_funcionario", "geral_funcionario").Value;
            }
            // Assigning Value replaces the related geral_funcionario. Assigning null removes the
            // relationship rather than clearing codi_funcionario directly.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("TitaniumModelo.geral_marcacao_pontogeral_funcionario", "geral_funcionario").Value = value;
            }
        }
        /// <summary>
        /// Hidden from property-grid designers. The reference object is still exposed for loading
        /// and for DataContract serialization.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_funcionario> geral_funcionarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("TitaniumModelo.geral_marcacao_pontogeral_funcionario", "geral_funcionario");
            }
            set
            {
                // A null assignment is ignored, which leaves the current reference in place. Only
                // a non-null reference is attached to this entity's relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("TitaniumModelo.geral_marcacao_pontogeral_funcionario", "geral_funcionario", value);
                }
            }
        }

        #endregion
    }
}
