/*
 * Defines a tracked entity class that maps one row of the geral_veiculo_maquina entity type in the
 * TitaniumModelo conceptual model to .NET properties for the ObjectContext-based Entity Framework.
 * Each scalar setter follows the same order: it announces the change with ReportPropertyChanging,
 * passes the value through StructuralObject.SetValidValue, stores it in the private backing field,
 * and then confirms with ReportPropertyChanged. The change tracker records original and current
 * values from that pair of notifications. The related geral_motorista_operador has no backing
 * field; it is read and written through the entity's RelationshipManager, using a relationship
 * name and role that must match the model.
 */
namespace Titanium {
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// EdmEntityType binds the class to the model type of the same name. DataContract with
    /// IsReference=true makes the serializer keep object identity, so a graph that reaches this
    /// entity twice through navigation properties is written once and referenced after that, not
    /// repeated.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_veiculo_maquina")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class geral_veiculo_maquina : EntityObject {
        /// <summary>
        /// Holds the entity key. Like every value-type field here, it starts at its default of 0
        /// until a setter or the factory assigns it.
        /// </summary>
        private short _codi_veiculo_maquina;
        private System.Nullable<short> _codi_empresa;
        private string _desc_veiculo_maquina;
        private string _afab_veiculo_maquina;
        private string _mode_veiculo_maquina;
        private string _nume_serie;
        private string _tipo_veiculo_maquina;
        private string _tipo_combustivel;
        private string _tipo_marcador;
        private string _obse_veiculo_maquina;
        private string _plac_veiculo;
        private string _stat_veiculo_maquina;
        /// <summary>
        /// This and every other System.Nullable field map columns the model marks IsNullable=true.
        /// Null means no value was stored, which is distinct from 0 or false.
        /// </summary>
        private System.Nullable<decimal> _hora_km_atual;
        /// <summary>
        /// This non-nullable short always holds a number. An entity built without the factory or
        /// setter keeps 0 here, and 0 is then what gets persisted.
        /// </summary>
        private short _codi_centro_custo_padrao;
        private System.Nullable<System.DateTime> _data_aquisicao;
        private System.Nullable<decimal> _valo_aquisicao;
        private System.Nullable<short> _vida_util_meses;
        private System.Nullable<System.DateTime> _data_baixa;
        /// <summary>
        /// This plain scalar sits beside the geral_motorista_operador navigation property further
        /// down. The class itself never copies between the two; they are read and written through
        /// separate paths.
        /// </summary>
        private System.Nullable<short> _codi_motorista_operador;
        private string _nume_renavam;
        private System.Nullable<bool> _stat_maquina_colheitadeira;
        private string _codi_patrimonio;
        private System.Nullable<short> _codi_categoria_imobilizado;
        private System.Nullable<bool> _stat_aeronave;

        /// <summary>
        /// The factory takes exactly the two non-nullable scalar properties and assigns them
        /// through their setters, so change notifications still fire. For example,
        /// Creategeral_veiculo_maquina(5, 2) yields key 5 and default cost centre 2, with every
        /// nullable property left null and the operator reference unset.
        /// </summary>
        public static geral_veiculo_maquina Creategeral_veiculo_maquina(short codi_veiculo_maquina, short codi_centro_custo_padrao) {
            geral_veiculo_maquina b = new geral_veiculo_maquina();
            b.codi_veiculo_maquina = codi_veiculo_maquina;
            b.codi_centro_custo_padrao = codi_centro_custo_padrao;
            return b;
        }

        /// <summary>
        /// EntityKeyProperty=true marks this property as the identity the context uses to find,
        /// attach and compare entities. Two instances with the same value are treated as the same
        /// row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_veiculo_maquina {
            get {
                return _codi_veiculo_maquina;
            }
            set {
                // This is the only setter with an equality guard. Assigning the current value does
                // nothing, so no notifications are raised. Because the field starts at 0, passing
                // 0 to the factory also skips the setter's body.
                if ((this._codi_veiculo_maquina != value)) {
                    // The changing notice must come before the field is overwritten so the tracker
                    // can capture the old value. The changed notice must come after, so the new
                    // value is already visible when it is read.
                    this.ReportPropertyChanging("codi_veiculo_maquina");
                    // The value-type overload of SetValidValue takes only the property name and
                    // returns the value to store. The result is assigned rather than value itself,
                    // so any adjustment the helper makes is kept.
                    this._codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                    this.ReportPropertyChanged("codi_veiculo_maquina");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_empresa {
            get {
                return _codi_empresa;
            }
            // Unlike the key setter, this setter and all those below have no equality check. Every
            // assignment, even of an identical value, sends both notifications to the tracker.
            set {
                this.ReportPropertyChanging("codi_empresa");
                this._codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                this.ReportPropertyChanged("codi_empresa");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_veiculo_maquina {
            get {
                return _desc_veiculo_maquina;
            }
            set {
                this.ReportPropertyChanging("desc_veiculo_maquina");
                // The true argument is the nullability flag: null is accepted and stored as null.
                // All string properties in this class pass true, matching IsNullable=true in their
                // attributes.
                this._desc_veiculo_maquina = StructuralObject.SetValidValue(value, true, "desc_veiculo_maquina");
                this.ReportPropertyChanged("desc_veiculo_maquina");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string afab_veiculo_maquina {
            get {
                return _afab_veiculo_maquina;
            }
            set {
                this.ReportPropertyChanging("afab_veiculo_maquina");
                this._afab_veiculo_maquina = StructuralObject.SetValidValue(value, true, "afab_veiculo_maquina");
                this.ReportPropertyChanged("afab_veiculo_maquina");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mode_veiculo_maquina {
            get {
                return _mode_veiculo_maquina;
            }
            set {
                this.ReportPropertyChanging("mode_veiculo_maquina");
                this._mode_veiculo_maquina = StructuralObject.SetValidValue(value, true, "mode_veiculo_maquina");
                this.ReportPropertyChanged("mode_veiculo_maquina");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_serie {
            get {
                return _nume_serie;
            }
            set {
                this.ReportPropertyChanging("nume_serie");
                this._nume_serie = StructuralObject.SetValidValue(value, true, "nume_serie");
                this.ReportPropertyChanged("nume_serie");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_veiculo_maquina {
            get {
                return _tipo_veiculo_maquina;
            }
            set {
                this.ReportPropertyChanging("tipo_veiculo_maquina");
                this._tipo_veiculo_maquina = StructuralObject.SetValidValue(value, true, "tipo_veiculo_maquina");
                this.ReportPropertyChanged("tipo_veiculo_maquina");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_combustivel {
            get {
                return _tipo_combustivel;
            }
            set {
                this.ReportPropertyChanging("tipo_combustivel");
                this._tipo_combustivel = StructuralObject.SetValidValue(value, true, "tipo_combustivel");
                this.ReportPropertyChanged("tipo_combustivel");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_marcador {
            get {
                return _tipo_marcador;
            }
            set {
                this.ReportPropertyChanging("tipo_marcador");
                this._tipo_marcador = StructuralObject.SetValidValue(value, true, "tipo_marcador");
                this.ReportPropertyChanged("tipo_marcador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_veiculo_maquina {
            get {
                return _obse_veiculo_maquina;
            }
            set {
                this.ReportPropertyChanging("obse_veiculo_maquina");
                this._obse_veiculo_maquina = StructuralObject.SetValidValue(value, true, "obse_veiculo_maquina");
                this.ReportPropertyChanged("obse_veiculo_maquina");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_veiculo {
            get {
                return _plac_veiculo;
            }
            set {
                this.ReportPropertyChanging("plac_veiculo");
                this._plac_veiculo = StructuralObject.SetValidValue(value, true, "plac_veiculo");
                this.ReportPropertyChanged("plac_veiculo");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string stat_veiculo_maquina {
            get {
                return _stat_veiculo_maquina;
            }
            set {
                this.ReportPropertyChanging("stat_veiculo_maquina");
                this._stat_veiculo_maquina = StructuralObject.SetValidValue(value, true, "stat_veiculo_maquina");
                this.ReportPropertyChanged("stat_veiculo_maquina");
            }
        }

        /// <summary>
        /// The nullable decimal accepts any decimal or null. Nothing in this class checks range or
        /// sign, so negative or fractional readings are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> hora_km_atual {
            get {
                return _hora_km_atual;
            }
            set {
                this.ReportPropertyChanging("hora_km_atual");
                this._hora_km_atual = StructuralObject.SetValidValue(value, "hora_km_atual");
                this.ReportPropertyChanged("hora_km_atual");
            }
        }

        /// <summary>
        /// IsNullable=false here agrees with the short type. A value type cannot be null, so this
        /// property always has a value to persist.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_centro_custo_padrao {
            get {
                return _codi_centro_custo_padrao;
            }
            set {
                this.ReportPropertyChanging("codi_centro_custo_padrao");
                this._codi_centro_custo_padrao = StructuralObject.SetValidValue(value, "codi_centro_custo_padrao");
                this.ReportPropertyChanged("codi_centro_custo_padrao");
            }
        }

        /// <summary>
        /// This nullable DateTime is passed to SetValidValue like the numeric properties. Null
        /// clears the date, and any DateTime value is stored unchanged by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_aquisicao {
            get {
                return _data_aquisicao;
            }
            set {
                this.ReportPropertyChanging("data_aquisicao");
                this._data_aquisicao = StructuralObject.SetValidValue(value, "data_aquisicao");
                this.ReportPropertyChanged("data_aquisicao");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> valo_aquisicao {
            get {
                return _valo_aquisicao;
            }
            set {
                this.ReportPropertyChanging("valo_aquisicao");
                this._valo_aquisicao = StructuralObject.SetValidValue(value, "valo_aquisicao");
                this.ReportPropertyChanged("valo_aquisicao");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<short> vida_util_meses {
            get {
                return _vida_util_meses;
            }
            set {
                this.ReportPropertyChanging("vida_util_meses");
                this._vida_util_meses = StructuralObject.SetValidValue(value, "vida_util_meses");
                this.ReportPropertyChanged("vida_util_meses");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_baixa {
            get {
                return _data_baixa;
            }
            set {
                this.ReportPropertyChanging("data_baixa");
                this._data_baixa = StructuralObject.SetValidValue(value, "data_baixa");
                this.ReportPropertyChanged("data_baixa");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_motorista_operador {
            get {
                return _codi_motorista_operador;
            }
            set {
                this.ReportPropertyChanging("codi_motorista_operador");
                this._codi_motorista_operador = StructuralObject.SetValidValue(value, "codi_motorista_operador");
                this.ReportPropertyChanged("codi_motorista_operador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_renavam {
            get {
                return _nume_renavam;
            }
            set {
                this.ReportPropertyChanging("nume_renavam");
                this._nume_renavam = StructuralObject.SetValidValue(value, true, "nume_renavam");
                this.ReportPropertyChanged("nume_renavam");
            }
        }

        /// <summary>
        /// The nullable bool is three-state: true, false, or null when nothing was recorded. Code
        /// that reads it must handle null separately from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<bool> stat_maquina_colheitadeira {
            get {
                return _stat_maquina_colheitadeira;
            }
            set {
                this.ReportPropertyChanging("stat_maquina_colheitadeira");
                this._stat_maquina_colheitadeira = StructuralObject.SetValidValue(value, "stat_maquina_colheitadeira");
                this.ReportPropertyChanged("stat_maquina_colheitadeira");
            }
        }

        /// <summary>
        /// Although its name resembles the numeric codi_ fields, this property is a string. It is
        /// validated through the string overload with nulls allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string codi_patrimonio {
            get {
                return _codi_patrimonio;
            }
            set {
                this.ReportPropertyChanging("codi_patrimonio");
                this._codi_patrimonio = StructuralObject.SetValidValue(value, true, "codi_patrimonio");
                this.ReportPropertyChanged("codi_patrimonio");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_categoria_imobilizado {
            get {
                return _codi_categoria_imobilizado;
            }
            set {
                this.ReportPropertyChanging("codi_categoria_imobilizado");
                this._codi_categoria_imobilizado = StructuralObject.SetValidValue(value, "codi_categoria_imobilizado");
                this.ReportPropertyChanged("codi_categoria_imobilizado");
            }
        }

        /// <summary>
        /// The same three-state rule as stat_maquina_colheitadeira applies. Null is a distinct
        /// state, and the setter reports a change even when the state is unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<bool> stat_aeronave {
            get {
                return _stat_aeronave;
            }
            set {
                this.ReportPropertyChanging("stat_aeronave");
                this._stat_aeronave = StructuralObject.SetValidValue(value, "stat_aeronave");
                this.ReportPropertyChanged("stat_aeronave");
            }
        }

        /// <summary>
        /// The XmlIgnore and SoapIgnore attributes keep the related entity out of XML and SOAP
        /// serialization, while DataMember still includes it in DataContract serialization. The
        /// navigation attribute names the model relationship and the target role this property
        /// walks.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_veiculo_maquinageral_motorista_operador", "geral_motorista_operador")]
        public geral_motorista_operador geral_motorista_operador {
            // The relationship name is namespace-qualified and the role name is a plain string.
            // Both must match the model exactly, because a mismatch shows up only when this code
            // runs.
            get {
                // Value returns the related operator entity currently held by the reference. It is
                // null when there is no related entity or when the relationship has not been
                // loaded. Reading it does not load anything on its own.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<geral_motorista_operador>("TitaniumModelo.geral_veiculo_maquinageral_motorista_operador", "geral_motorista_operador").Value;
            }
            // Assigning Value changes the relationship through the RelationshipManager, so the
            // tracker sees the association change. Assigning null removes the link.
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<geral_motorista_operador>("TitaniumModelo.geral_veiculo_maquinageral_motorista_operador", "geral_motorista_operador").Value = value;
            }
        }
        
        /// <summary>
        /// Exposes the reference object itself instead of the related entity, giving callers access
        /// to operations such as Load and IsLoaded. Browsable(false) hides it from designer
        /// property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_motorista_operador> geral_motorista_operadorReference {
            get {
                // This uses the same relationship and role strings as the navigation property
                // above. Both properties therefore work on the same underlying reference, and any
                // rename must be applied in both places.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<geral_motorista_operador>("TitaniumModelo.geral_veiculo_maquinageral_motorista_operador", "geral_motorista_operador");
            }
            // The setter exists so DataContract deserialization can restore a serialized
            // reference. It attaches the given EntityReference to this entity instead of assigning
            // a related entity.
            set {
                // A null reference is silently ignored, so setting this property to null neither
                // throws nor clears an existing relationship. To clear the link, set
                // geral_motorista_operador to null instead.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<geral_motorista_operador>("TitaniumModelo.geral_veiculo_maquinageral_motorista_operador", "geral_motorista_operador", value);
                }
            }
        }
    }
}
