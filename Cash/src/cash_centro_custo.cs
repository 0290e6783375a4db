/*
 * Defines the Entity Framework entity cash_centro_custo in the CashModelo model. It has a short
 * key, a required short codi_empresa_radar, a nullable short codi_empresa and two nullable
 * strings. Each scalar setter runs a partial Changing hook, ReportPropertyChanging, the validated
 * write, ReportPropertyChanged and a partial Changed hook, in that order, so the object context
 * tracks the edit. Three collection navigation properties expose the related
 * cash_conta_pagar_rateio, cash_conta_receber_rateio and cash_conta_corrente_rateio entities
 * through the RelationshipManager.
 */
namespace Cash
{
using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_centro_custo")]
    public partial class cash_centro_custo : EntityObject
    {
        /// <summary>
        /// Creates a detached instance with the two non-nullable shorts set; codi_empresa, both
        /// strings and all three collections start empty or null. For example,
        /// Createcash_centro_custo(4, 1) gives key 4 and codi_empresa_radar 1.
        /// </summary>
        public static cash_centro_custo Createcash_centro_custo(short codi_centro_custo, short codi_empresa_radar)
        {
            cash_centro_custo cash_centro_custo = new cash_centro_custo();
            cash_centro_custo.codi_centro_custo = codi_centro_custo;
            cash_centro_custo.codi_empresa_radar = codi_empresa_radar;
            return cash_centro_custo;
        }
        #region Primitive Properties
    
        /// <summary>
        /// Short entity key, limited to -32768 to 32767. The context identifies the instance by it,
        /// so two tracked instances cannot share it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public short codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                // The key setter alone returns early on an unchanged value, so no hook or report
                // runs. Every other setter in this class reports each assignment, even of the same
                // value.
                if (_codi_centro_custo != value)
                {
                    // The hook runs before the tracker is told, so a partial implementation that
                    // throws leaves the field and the tracker untouched.
                    OncodicentrocustoChanging(value);
                    // The Changing report has to come before the write to keep the original value,
                    // and the Changed report after it marks the property modified. Without them,
                    // SaveChanges would not send the edit.
                    ReportPropertyChanging("codi_centro_custo");
                    _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                    ReportPropertyChanged("codi_centro_custo");
                    OncodicentrocustoChanged();
                }
            }
        }
        private short _codi_centro_custo;
        partial void OncodicentrocustoChanging(short value);
        partial void OncodicentrocustoChanged();
    
        /// <summary>
        /// codi_empresa is nullable and separate from the required codi_empresa_radar. Setting one
        /// never updates the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                OncodiempresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                OncodiempresaChanged();
            }
        }
        private Nullable<short> _codi_empresa;
        partial void OncodiempresaChanging(Nullable<short> value);
        partial void OncodiempresaChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nume_codigo_reduzido
        {
            get
            {
                return _nume_codigo_reduzido;
            }
            set
            {
                Onnume_codigo_reduzidoChanging(value);
                ReportPropertyChanging("nume_codigo_reduzido");
                // null is accepted because true is passed to SetValidValue. The string is stored
                // without trimming or a length check.
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, true, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
                Onnume_codigo_reduzidoChanged();
            }
        }
        private string _nume_codigo_reduzido;
        partial void Onnume_codigo_reduzidoChanging(string value);
        partial void Onnume_codigo_reduzidoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string nome_centro_custo
        {
            get
            {
                return _nome_centro_custo;
            }
            set
            {
                Onnome_centro_custoChanging(value);
                ReportPropertyChanging("nome_centro_custo");
                _nome_centro_custo = StructuralObject.SetValidValue(value, true, "nome_centro_custo");
                ReportPropertyChanged("nome_centro_custo");
                Onnome_centro_custoChanged();
            }
        }
        private string _nome_centro_custo;
        partial void Onnome_centro_custoChanging(string value);
        partial void Onnome_centro_custoChanged();
    
        /// <summary>
        /// Required non-key short, which is why the factory takes it. An instance made with new,
        /// whose value is never set, keeps 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public short codi_empresa_radar
        {
            get
            {
                return _codi_empresa_radar;
            }
            set
            {
                // These hook names do not follow the property name. An implementing part must use
                // exactly these names or it fails to compile.
                Oncodicentrocusto_codigoempresaradarChanging(value);
                ReportPropertyChanging("codi_empresa_radar");
                _codi_empresa_radar = StructuralObject.SetValidValue(value, "codi_empresa_radar");
                ReportPropertyChanged("codi_empresa_radar");
                Oncodicentrocusto_codigoempresaradarChanged();
            }
        }
        private short _codi_empresa_radar;
        partial void Oncodicentrocusto_codigoempresaradarChanging(short value);
        partial void Oncodicentrocusto_codigoempresaradarChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Collection side of association cash_conta_pagar_rateiocash_centro_custo. Adding or
        /// removing items changes which rows relate to this cost-centre entity. It is excluded from
        /// XML and SOAP serialization but kept for data contracts, where IsReference=true on the
        /// class handles back-references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_rateiocash_centro_custo", "cash_conta_pagar_rateio")]
        public EntityCollection<cash_conta_pagar_rateio> cash_conta_pagar_rateio
        {
            get
            {
                // GetRelatedCollection returns the live collection for this end. The association
                // and role names are checked against the model only when this runs.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagar_rateiocash_centro_custo", "cash_conta_pagar_rateio");
            }
            set
            {
                // A null assignment does nothing. A non-null collection is attached through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagar_rateiocash_centro_custo", "cash_conta_pagar_rateio", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern for association cash_conta_receber_rateiocash_centro_custo. This collection
        /// is kept separately from the other two.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_receber_rateiocash_centro_custo", "cash_conta_receber_rateio")]
        public EntityCollection<cash_conta_receber_rateio> cash_conta_receber_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber_rateio>("CashModelo.cash_conta_receber_rateiocash_centro_custo", "cash_conta_receber_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber_rateio>("CashModelo.cash_conta_receber_rateiocash_centro_custo", "cash_conta_receber_rateio", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern for association cash_conta_corrente_rateiocash_centro_custo, the last of
        /// the three collections.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_rateiocash_centro_custo", "cash_conta_corrente_rateio")]
        public EntityCollection<cash_conta_corrente_rateio> cash_conta_corrente_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente_rateio>("CashModelo.cash_conta_corrente_rateiocash_centro_custo", "cash_conta_corrente_rateio");
            }
            set
            {
                // As with the other collection setters, a null assignment leaves the current
                // collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente_rateio>("CashModelo.cash_conta_corrente_rateiocash_centro_custo", "cash_conta_corrente_rateio", value);
                }
            }
        }

        #endregion

    }
}
