namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Titanium;
    
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_receber_rateio")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_conta_receber_rateio : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_receber_rateio object.
        /// </summary>
        /// <param name="codi_conta_receber_rateio">Initial value of the codi_conta_receber_rateio property.</param>
        /// <param name="codi_conta_radar">Initial value of the codi_conta_radar property.</param>
        public static cash_conta_receber_rateio Createcash_conta_receber_rateio(global::System.Int32 codi_conta_receber_rateio, global::System.Int32 codi_conta_radar)
        {
            cash_conta_receber_rateio cash_conta_receber_rateio = new cash_conta_receber_rateio();
            cash_conta_receber_rateio.codi_conta_receber_rateio = codi_conta_receber_rateio;
            cash_conta_receber_rateio.codi_conta_radar = codi_conta_radar;
            return cash_conta_receber_rateio;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_receber_rateio
        {
            get
            {
                return _codi_conta_receber_rateio;
            }
            set
            {
                if (_codi_conta_receber_rateio != value)
                {
                    ReportPropertyChanging("codi_conta_receber_rateio");
                    _codi_conta_receber_rateio = StructuralObject.SetValidValue(value, "codi_conta_receber_rateio");
                    ReportPropertyChanged("codi_conta_receber_rateio");
                }
            }
        }
        private global::System.Int32 _codi_conta_receber_rateio;
        private global::System.Nullable<global::System.Int32> _codi_conta_receber;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                ReportPropertyChanged("codi_conta_receber");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_contabil_debito
        {
            get
            {
                return _codi_conta_contabil_debito;
            }
            set
            {
                ReportPropertyChanging("codi_conta_contabil_debito");
                _codi_conta_contabil_debito = StructuralObject.SetValidValue(value, "codi_conta_contabil_debito");
                ReportPropertyChanged("codi_conta_contabil_debito");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_contabil_debito;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_contabil_credito
        {
            get
            {
                return _codi_conta_contabil_credito;
            }
            set
            {
                ReportPropertyChanging("codi_conta_contabil_credito");
                _codi_conta_contabil_credito = StructuralObject.SetValidValue(value, "codi_conta_contabil_credito");
                ReportPropertyChanged("codi_conta_contabil_credito");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_contabil_credito;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_veiculo_maquina;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_rateio
        {
            get
            {
                return _valo_rateio;
            }
            set
            {
                ReportPropertyChanging("valo_rateio");
                _valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
                ReportPropertyChanged("valo_rateio");
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_rateio;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_safra;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
        private global::System.Int32 _codi_conta_radar;

        #endregion

        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_receber_rateiocash_centro_custo", "cash_centro_custo")]
        public cash_centro_custo cash_centro_custo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_receber_rateiocash_centro_custo", "cash_centro_custo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_receber_rateiocash_centro_custo", "cash_centro_custo").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_centro_custo> cash_centro_custoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("CashModelo.cash_conta_receber_rateiocash_centro_custo", "cash_centro_custo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_centro_custo>("CashModelo.cash_conta_receber_rateiocash_centro_custo", "cash_centro_custo", value);
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber")]
        public cash_conta_receber cash_conta_receber
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_receber> cash_conta_receberReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber", value);
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_receber_rateiofrota_veiculo_maquina", "geral_veiculo_maquina")]
        public geral_veiculo_maquina cash_veiculo_maquina
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_receber_rateiofrota_veiculo_maquina", "geral_veiculo_maquina").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_receber_rateiofrota_veiculo_maquina", "geral_veiculo_maquina").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_veiculo_maquina> cash_veiculo_maquinaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_receber_rateiofrota_veiculo_maquina", "geral_veiculo_maquina");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_veiculo_maquina>("CashModelo.cash_conta_receber_rateiofrota_veiculo_maquina", "geral_veiculo_maquina", value);
                }
            }
        }

        #endregion

    }
    
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_receber_rateio_arquivo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_conta_receber_rateio_arquivo : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_receber_rateio_arquivo object.
        /// </summary>
        /// <param name="codi_conta_receber_rateio">Initial value of the codi_conta_receber_rateio property.</param>
        /// <param name="codi_conta_radar">Initial value of the codi_conta_radar property.</param>
        public static cash_conta_receber_rateio_arquivo Createcash_conta_receber_rateio_arquivo(global::System.Int32 codi_conta_receber_rateio, global::System.Int32 codi_conta_radar)
        {
            cash_conta_receber_rateio_arquivo cash_conta_receber_rateio_arquivo = new cash_conta_receber_rateio_arquivo();
            cash_conta_receber_rateio_arquivo.codi_conta_receber_rateio = codi_conta_receber_rateio;
            cash_conta_receber_rateio_arquivo.codi_conta_radar = codi_conta_radar;
            return cash_conta_receber_rateio_arquivo;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_receber_rateio
        {
            get
            {
                return _codi_conta_receber_rateio;
            }
            set
            {
                if (_codi_conta_receber_rateio != value)
                {
                    ReportPropertyChanging("codi_conta_receber_rateio");
                    _codi_conta_receber_rateio = StructuralObject.SetValidValue(value, "codi_conta_receber_rateio");
                    ReportPropertyChanged("codi_conta_receber_rateio");
                }
            }
        }
        private global::System.Int32 _codi_conta_receber_rateio;
        private global::System.Nullable<global::System.Int32> _codi_conta_receber;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                ReportPropertyChanged("codi_conta_receber");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_safra;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
        private global::System.Int32 _codi_conta_radar;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_contabil_debito
        {
            get
            {
                return _codi_conta_contabil_debito;
            }
            set
            {
                ReportPropertyChanging("codi_conta_contabil_debito");
                _codi_conta_contabil_debito = StructuralObject.SetValidValue(value, "codi_conta_contabil_debito");
                ReportPropertyChanged("codi_conta_contabil_debito");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_contabil_debito;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_contabil_credito
        {
            get
            {
                return _codi_conta_contabil_credito;
            }
            set
            {
                ReportPropertyChanging("codi_conta_contabil_credito");
                _codi_conta_contabil_credito = StructuralObject.SetValidValue(value, "codi_conta_contabil_credito");
                ReportPropertyChanged("codi_conta_contabil_credito");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_contabil_credito;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_veiculo_maquina;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_rateio
        {
            get
            {
                return _valo_rateio;
            }
            set
            {
                ReportPropertyChanging("valo_rateio");
                _valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
                ReportPropertyChanged("valo_rateio");
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_rateio;

        #endregion

    }
}
