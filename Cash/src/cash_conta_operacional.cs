/*
 * Defines an Entity Framework entity for the cash_conta_operacional type of the CashModelo model,
 * and turns off the missing-XML-doc warning (CS1591) until the restore at the end. Each scalar
 * property wraps a private field, and its setter brackets the assignment with
 * ReportPropertyChanging and ReportPropertyChanged, so the change tracker and any listeners see
 * every write. The static factory builds a detached instance with the non-nullable columns filled.
 * Two collection properties reach related rateio rows through the RelationshipManager rather than
 * through fields. The attributes let the same object go through DataContract and binary
 * serialization.
 */
#pragma warning disable 1591

namespace Cash
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference=true makes the DataContract serializer write each object once and refer to it
    /// afterwards, so the links between this entity and its related rows do not recurse forever.
    /// </summary>
    [EdmEntityType(NamespaceName="CashModelo", Name="cash_conta_operacional")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class cash_conta_operacional : EntityObject
    {
        /// <summary>
        /// Takes exactly the eight properties marked IsNullable=false; the nullable ones
        /// (codi_empresa, the code and name strings, the first three levels and the two tipo
        /// strings) are left null. The new object is attached to no context, so the caller must add
        /// it before it is saved.
        /// </summary>
        public static cash_conta_operacional Createcash_conta_operacional(global::System.Int16 codi_conta_operacional, global::System.Int16 nume_nivel_quarto, global::System.Boolean esta_inativo, global::System.Int16 codi_centro_custo_padrao, global::System.Boolean stat_oculta_relatorio_operacional, global::System.Int32 codi_conta_radar, global::System.Int16 codi_empresa_radar, global::System.Boolean stat_nao_contabiliza)
        {
            // The local variable has the same name as the class, which C# allows; inside this
            // method the unqualified name refers to the instance.
            cash_conta_operacional cash_conta_operacional = new cash_conta_operacional();
            // Each assignment goes through the public setter, so every value passes SetValidValue
            // and raises the change notifications, rather than being written straight into the
            // field.
            cash_conta_operacional.codi_conta_operacional = codi_conta_operacional;
            cash_conta_operacional.nume_nivel_quarto = nume_nivel_quarto;
            cash_conta_operacional.esta_inativo = esta_inativo;
            cash_conta_operacional.codi_centro_custo_padrao = codi_centro_custo_padrao;
            cash_conta_operacional.stat_oculta_relatorio_operacional = stat_oculta_relatorio_operacional;
            cash_conta_operacional.codi_conta_radar = codi_conta_radar;
            cash_conta_operacional.codi_empresa_radar = codi_empresa_radar;
            cash_conta_operacional.stat_nao_contabiliza = stat_nao_contabiliza;
            return cash_conta_operacional;
        }
        /// <summary>
        /// EntityKeyProperty=true makes this the entity key, so it identifies the row to the
        /// ObjectStateManager and to relationship fix-up.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int16 codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                // Only this setter compares before reporting. Assigning 0 to a new object, whose
                // field already defaults to 0, raises no notifications. Assigning 5 raises both.
                if (_codi_conta_operacional != value)
                {
                    // Changing must come before the field write and Changed after it, so the
                    // tracker can record the old value before it is replaced.
                    ReportPropertyChanging("codi_conta_operacional");
                    _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                    ReportPropertyChanged("codi_conta_operacional");
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it starts at 0 until a value is assigned.
        /// </summary>
        private global::System.Int16 _codi_conta_operacional;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            // Unlike the key, this setter does not compare values. Assigning the same value again
            // still raises both notifications.
            set
            {
                ReportPropertyChanging("codi_empresa");
                // Nullable<Int16> accepts null here, in line with IsNullable=true on the
                // attribute.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_codigo_reduzido
        {
            get
            {
                return _nume_codigo_reduzido;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_reduzido");
                // The true argument tells SetValidValue that null is allowed for this string
                // column; the string itself is stored as given.
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, true, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
            }
        }
        private global::System.String _nume_codigo_reduzido;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_codigo_extendido
        {
            get
            {
                return _nume_codigo_extendido;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_extendido");
                _nume_codigo_extendido = StructuralObject.SetValidValue(value, true, "nume_codigo_extendido");
                ReportPropertyChanged("nume_codigo_extendido");
            }
        }
        private global::System.String _nume_codigo_extendido;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nome_conta_operacional
        {
            get
            {
                return _nome_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("nome_conta_operacional");
                _nome_conta_operacional = StructuralObject.SetValidValue(value, true, "nome_conta_operacional");
                ReportPropertyChanged("nome_conta_operacional");
            }
        }
        private global::System.String _nome_conta_operacional;
        /// <summary>
        /// The first three level columns are nullable Int16, but the fourth one below is required,
        /// so it is the only level the factory demands.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> nume_nivel_primeiro
        {
            get
            {
                return _nume_nivel_primeiro;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_primeiro");
                _nume_nivel_primeiro = StructuralObject.SetValidValue(value, "nume_nivel_primeiro");
                ReportPropertyChanged("nume_nivel_primeiro");
            }
        }
        private Nullable<global::System.Int16> _nume_nivel_primeiro;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> nume_nivel_segundo
        {
            get
            {
                return _nume_nivel_segundo;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_segundo");
                _nume_nivel_segundo = StructuralObject.SetValidValue(value, "nume_nivel_segundo");
                ReportPropertyChanged("nume_nivel_segundo");
            }
        }
        private Nullable<global::System.Int16> _nume_nivel_segundo;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int16> nume_nivel_terceiro
        {
            get
            {
                return _nume_nivel_terceiro;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_terceiro");
                _nume_nivel_terceiro = StructuralObject.SetValidValue(value, "nume_nivel_terceiro");
                ReportPropertyChanged("nume_nivel_terceiro");
            }
        }
        private Nullable<global::System.Int16> _nume_nivel_terceiro;
        /// <summary>
        /// IsNullable=false matches the plain Int16 type, so an unset value is stored as 0 rather
        /// than null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int16 nume_nivel_quarto
        {
            get
            {
                return _nume_nivel_quarto;
            }
            set
            {
                ReportPropertyChanging("nume_nivel_quarto");
                _nume_nivel_quarto = StructuralObject.SetValidValue(value, "nume_nivel_quarto");
                ReportPropertyChanged("nume_nivel_quarto");
            }
        }
        private global::System.Int16 _nume_nivel_quarto;
        /// <summary>
        /// esta_inativo, like the other Boolean flags here, is required, so it defaults to false
        /// unless the factory or a setter supplies a value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean esta_inativo
        {
            get
            {
                return _esta_inativo;
            }
            set
            {
                ReportPropertyChanging("esta_inativo");
                _esta_inativo = StructuralObject.SetValidValue(value, "esta_inativo");
                ReportPropertyChanged("esta_inativo");
            }
        }
        private global::System.Boolean _esta_inativo;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int16 codi_centro_custo_padrao
        {
            get
            {
                return _codi_centro_custo_padrao;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo_padrao");
                _codi_centro_custo_padrao = StructuralObject.SetValidValue(value, "codi_centro_custo_padrao");
                ReportPropertyChanged("codi_centro_custo_padrao");
            }
        }
        private global::System.Int16 _codi_centro_custo_padrao;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean stat_oculta_relatorio_operacional
        {
            get
            {
                return _stat_oculta_relatorio_operacional;
            }
            set
            {
                ReportPropertyChanging("stat_oculta_relatorio_operacional");
                _stat_oculta_relatorio_operacional = StructuralObject.SetValidValue(value, "stat_oculta_relatorio_operacional");
                ReportPropertyChanged("stat_oculta_relatorio_operacional");
            }
        }
        private global::System.Boolean _stat_oculta_relatorio_operacional;
        /// <summary>
        /// This is a free string with null allowed; the class imposes no length or value list on
        /// it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String tipo_natureza_conta
        {
            get
            {
                return _tipo_natureza_conta;
            }
            set
            {
                ReportPropertyChanging("tipo_natureza_conta");
                _tipo_natureza_conta = StructuralObject.SetValidValue(value, true, "tipo_natureza_conta");
                ReportPropertyChanged("tipo_natureza_conta");
            }
        }
        private global::System.String _tipo_natureza_conta;
        /// <summary>
        /// This is the only Int32 scalar in the entity; the other codes are Int16, so values above
        /// 32767 fit only here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 codi_conta_radar
        {
            get
            {
                return _codi_conta_radar;
            }
            set
            {
                ReportPropertyChanging("codi_conta_radar");
                _codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
                ReportPropertyChanged("codi_conta_radar");
            }
        }
        /// <summary>
        /// The backing field is Int32, matching the property's type.
        /// </summary>
        private global::System.Int32 _codi_conta_radar;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int16 codi_empresa_radar
        {
            get
            {
                return _codi_empresa_radar;
            }
            set
            {
                ReportPropertyChanging("codi_empresa_radar");
                _codi_empresa_radar = StructuralObject.SetValidValue(value, "codi_empresa_radar");
                ReportPropertyChanged("codi_empresa_radar");
            }
        }
        private global::System.Int16 _codi_empresa_radar;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean stat_nao_contabiliza
        {
            get
            {
                return _stat_nao_contabiliza;
            }
            set
            {
                ReportPropertyChanging("stat_nao_contabiliza");
                _stat_nao_contabiliza = StructuralObject.SetValidValue(value, "stat_nao_contabiliza");
                ReportPropertyChanged("stat_nao_contabiliza");
            }
        }
        private global::System.Boolean _stat_nao_contabiliza;
        /// <summary>
        /// This nullable string follows the same pattern as tipo_natureza_conta: null is allowed,
        /// and no check is made on its content.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String tipo_fixa_variavel
        {
            get
            {
                return _tipo_fixa_variavel;
            }
            set
            {
                ReportPropertyChanging("tipo_fixa_variavel");
                _tipo_fixa_variavel = StructuralObject.SetValidValue(value, true, "tipo_fixa_variavel");
                ReportPropertyChanged("tipo_fixa_variavel");
            }
        }
        private global::System.String _tipo_fixa_variavel;
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the navigation collection out of XML and SOAP output,
        /// while DataMember keeps it in DataContract serialization, where IsReference handles the
        /// back references.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_pagar_rateio")]
        public EntityCollection<cash_conta_pagar_rateio> cash_conta_pagar_rateio
        {
            get
            {
                // The relationship name is qualified with the model namespace, and the second
                // argument is the target role. The call returns the collection the
                // RelationshipManager holds for that role, not a field of this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_pagar_rateio");
            }
            set
            {
                // A null value is ignored and the existing collection stays in place. A non-null
                // value is handed to InitializeRelatedCollection, which is how a deserializer can
                // put a collection into the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagar_rateiocash_conta_operacional", "cash_conta_pagar_rateio", value);
                }
            }
        }
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_corrente_rateio")]
        public EntityCollection<cash_conta_corrente_rateio> cash_conta_corrente_rateio
        {
            get
            {
                // This works the same way as the pagar_rateio navigation above, but for the
                // cash_conta_corrente_rateio relationship and role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente_rateio>("CashModelo.cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_corrente_rateio");
            }
            set
            {
                // As with the other collection, assigning null is a no-op. Only a non-null
                // collection is passed to the RelationshipManager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente_rateio>("CashModelo.cash_conta_corrente_rateiocash_conta_operacional", "cash_conta_corrente_rateio", value);
                }
            }
        }
    }
}
#pragma warning restore 1591
