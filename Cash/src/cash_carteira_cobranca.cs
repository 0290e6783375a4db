/*
 * Defines the Entity Framework entity cash_carteira_cobranca in the CashModelo model. It has a
 * short key, two nullable strings and a nullable short. Each scalar setter calls a partial
 * Changing hook, ReportPropertyChanging, the validated write, ReportPropertyChanged and a partial
 * Changed hook, in that order, so the object context sees the change. A collection navigation
 * property exposes the related cash_conta_pagar entities through the RelationshipManager.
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
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_carteira_cobranca")]
    public partial class cash_carteira_cobranca : EntityObject
    {
        /// <summary>
        /// Creates a detached instance with only the key set; both strings and
        /// codi_centro_custo_exclusivo start as null. For example, Createcash_carteira_cobranca(3)
        /// gives key 3. The key is a short, so callers with an int must cast.
        /// </summary>
        public static cash_carteira_cobranca Createcash_carteira_cobranca(short codi_carteira_cobranca)
        {
            cash_carteira_cobranca cash_carteira_cobranca = new cash_carteira_cobranca();
            cash_carteira_cobranca.codi_carteira_cobranca = codi_carteira_cobranca;
            return cash_carteira_cobranca;
        }
        #region Primitive Properties
    
        /// <summary>
        /// Short entity key, limited to -32768 to 32767. The context uses it to tell instances
        /// apart, so two tracked instances cannot share a value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public short codi_carteira_cobranca
        {
            get
            {
                return _codi_carteira_cobranca;
            }
            set
            {
                // Only the key setter skips unchanged values: reassigning the same key runs no
                // hooks and reports nothing. The other setters report every assignment.
                if (_codi_carteira_cobranca != value)
                {
                    OncodicarteiracobrancaChanging(value);
                    ReportPropertyChanging("codi_carteira_cobranca");
                    _codi_carteira_cobranca = StructuralObject.SetValidValue(value, "codi_carteira_cobranca");
                    ReportPropertyChanged("codi_carteira_cobranca");
                    OncodicarteiracobrancaChanged();
                }
            }
        }
        private short _codi_carteira_cobranca;
        partial void OncodicarteiracobrancaChanging(short value);
        partial void OncodicarteiracobrancaChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string desc_carteira_cobranca
        {
            get
            {
                return _desc_carteira_cobranca;
            }
            set
            {
                Ondesc_carteira_cobrancaChanging(value);
                ReportPropertyChanging("desc_carteira_cobranca");
                // The true argument lets SetValidValue accept null for this string. The text is
                // stored as given, with no trimming or length check.
                _desc_carteira_cobranca = StructuralObject.SetValidValue(value, true, "desc_carteira_cobranca");
                ReportPropertyChanged("desc_carteira_cobranca");
                Ondesc_carteira_cobrancaChanged();
            }
        }
        private string _desc_carteira_cobranca;
        partial void Ondesc_carteira_cobrancaChanging(string value);
        partial void Ondesc_carteira_cobrancaChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string abre_carteira_cobranca
        {
            get
            {
                return _abre_carteira_cobranca;
            }
            set
            {
                Onabre_carteira_cobrancaChanging(value);
                ReportPropertyChanging("abre_carteira_cobranca");
                _abre_carteira_cobranca = StructuralObject.SetValidValue(value, true, "abre_carteira_cobranca");
                ReportPropertyChanged("abre_carteira_cobranca");
                Onabre_carteira_cobrancaChanged();
            }
        }
        private string _abre_carteira_cobranca;
        partial void Onabre_carteira_cobrancaChanging(string value);
        partial void Onabre_carteira_cobrancaChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<short> codi_centro_custo_exclusivo
        {
            get
            {
                return _codi_centro_custo_exclusivo;
            }
            set
            {
                // Hook names differ from the property name. An implementing part must use exactly
                // these names to compile.
                Oncodicentrocustoexclusivo_carteiracobrChanging(value);
                ReportPropertyChanging("codi_centro_custo_exclusivo");
                _codi_centro_custo_exclusivo = StructuralObject.SetValidValue(value, "codi_centro_custo_exclusivo");
                ReportPropertyChanged("codi_centro_custo_exclusivo");
                Oncodicentrocustoexclusivo_carteiracobrChanged();
            }
        }
        private Nullable<short> _codi_centro_custo_exclusivo;
        partial void Oncodicentrocustoexclusivo_carteiracobrChanging(Nullable<short> value);
        partial void Oncodicentrocustoexclusivo_carteiracobrChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Collection side of association cash_conta_pagarcash_carteira_cobranca. Adding or
        /// removing items changes which cash_conta_pagar rows are related to this entity. It is
        /// excluded from XML and SOAP serialization but kept for data contracts.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_carteira_cobranca", "cash_conta_pagar")]
        public EntityCollection<cash_conta_pagar> cash_conta_pagar
        {
            get
            {
                // GetRelatedCollection returns the live EntityCollection for this end. The names
                // are checked against the model only at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_carteira_cobranca", "cash_conta_pagar");
            }
            set
            {
                // A null assignment is ignored. A non-null collection is attached through
                // InitializeRelatedCollection rather than copied item by item.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_carteira_cobranca", "cash_conta_pagar", value);
                }
            }
        }

        #endregion

    }
}
