#pragma warning disable 1591

namespace Cash
{
    #region Entidades
    
    /// <summary>
    /// There are no comments for CashModelo.cash_conta_receber_recebimento in the schema.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_receber_recebimento")]
    public class cash_conta_receber_recebimento : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property codi_conta_receber_recebimento in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int codi_conta_receber_recebimento
        {
            get
            {
                return _codi_conta_receber_recebimento;
            }
            set
            {
                if (_codi_conta_receber_recebimento != value)
                {
                    ReportPropertyChanging("codi_conta_receber_recebimento");
                    _codi_conta_receber_recebimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento");
                    ReportPropertyChanged("codi_conta_receber_recebimento");
                }
            }
        }
        private int _codi_conta_receber_recebimento;
        
        /// <summary>
        /// There are no comments for Property codi_empresa in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private global::System.Nullable<short> _codi_empresa;
        
        /// <summary>
        /// There are no comments for Property codi_conta_receber in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_receber");
                ReportPropertyChanged("codi_conta_receber");
            }
        }
        private global::System.Nullable<int> _codi_conta_receber;
        
        /// <summary>
        /// There are no comments for Property data_recebimento in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_recebimento
        {
            get
            {
                return _data_recebimento;
            }
            set
            {
                ReportPropertyChanging("data_recebimento");
                _data_recebimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_recebimento");
                ReportPropertyChanged("data_recebimento");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_recebimento;
        
        /// <summary>
        /// There are no comments for Property valo_recebimento in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> valo_recebimento
        {
            get
            {
                return _valo_recebimento;
            }
            set
            {
                ReportPropertyChanging("valo_recebimento");
                _valo_recebimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_recebimento");
                ReportPropertyChanged("valo_recebimento");
            }
        }
        private global::System.Nullable<decimal> _valo_recebimento;
        
        /// <summary>
        /// There are no comments for Property codi_banco_caixa in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
            }
        }
        private global::System.Nullable<short> _codi_banco_caixa;
        
        /// <summary>
        /// There are no comments for Property codi_cheque in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> codi_cheque
        {
            get
            {
                return _codi_cheque;
            }
            set
            {
                ReportPropertyChanging("codi_cheque");
                _codi_cheque = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_cheque");
                ReportPropertyChanged("codi_cheque");
            }
        }
        private global::System.Nullable<int> _codi_cheque;
        
        /// <summary>
        /// There are no comments for Property nume_modalidade in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> nume_modalidade
        {
            get
            {
                return _nume_modalidade;
            }
            set
            {
                ReportPropertyChanging("nume_modalidade");
                _nume_modalidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_modalidade");
                ReportPropertyChanged("nume_modalidade");
            }
        }
        private global::System.Nullable<short> _nume_modalidade;
        
        /// <summary>
        /// There are no comments for Property codi_agrupamento_conta_receber_recebimento in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> codi_agrupamento_conta_receber_recebimento
        {
            get
            {
                return _codi_agrupamento_conta_receber_recebimento;
            }
            set
            {
                ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                _codi_agrupamento_conta_receber_recebimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
            }
        }
        private global::System.Nullable<int> _codi_agrupamento_conta_receber_recebimento;
        
        /// <summary>
        /// There are no comments for Property codi_caixa_diario_controle in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int codi_caixa_diario_controle
        {
            get
            {
                return _codi_caixa_diario_controle;
            }
            set
            {
                ReportPropertyChanging("codi_caixa_diario_controle");
                _codi_caixa_diario_controle = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_caixa_diario_controle");
                ReportPropertyChanged("codi_caixa_diario_controle");
            }
        }
        private int _codi_caixa_diario_controle;
        
        /// <summary>
        /// There are no comments for Property codi_conta_receber_destino in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int codi_conta_receber_destino
        {
            get
            {
                return _codi_conta_receber_destino;
            }
            set
            {
                ReportPropertyChanging("codi_conta_receber_destino");
                _codi_conta_receber_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_receber_destino");
                ReportPropertyChanged("codi_conta_receber_destino");
            }
        }
        private int _codi_conta_receber_destino;
        
        /// <summary>
        /// There are no comments for Property usua_responsavel in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string usua_responsavel
        {
            get
            {
                return _usua_responsavel;
            }
            set
            {
                ReportPropertyChanging("usua_responsavel");
                _usua_responsavel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "usua_responsavel");
                ReportPropertyChanged("usua_responsavel");
            }
        }
        private string _usua_responsavel;
        
        /// <summary>
        /// There are no comments for Property codi_instituicao_financeira in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> codi_instituicao_financeira
        {
            get
            {
                return _codi_instituicao_financeira;
            }
            set
            {
                ReportPropertyChanging("codi_instituicao_financeira");
                _codi_instituicao_financeira = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_instituicao_financeira");
                ReportPropertyChanged("codi_instituicao_financeira");
            }
        }
        private global::System.Nullable<short> _codi_instituicao_financeira;
        
        /// <summary>
        /// There are no comments for Property nume_nsu_meio_eletronico in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_nsu_meio_eletronico
        {
            get
            {
                return _nume_nsu_meio_eletronico;
            }
            set
            {
                ReportPropertyChanging("nume_nsu_meio_eletronico");
                _nume_nsu_meio_eletronico = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_nsu_meio_eletronico");
                ReportPropertyChanged("nume_nsu_meio_eletronico");
            }
        }
        private string _nume_nsu_meio_eletronico;

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new cash_conta_receber_recebimento object.
        /// </summary>
        /// <param name="codi_conta_receber_recebimento">Initial value of the codi_conta_receber_recebimento property.</param>
        /// <param name="codi_caixa_diario_controle">Initial value of the codi_caixa_diario_controle property.</param>
        /// <param name="codi_conta_receber_destino">Initial value of the codi_conta_receber_destino property.</param>
        public static cash_conta_receber_recebimento Createcash_conta_receber_recebimento(global::System.Int32 codi_conta_receber_recebimento, global::System.Int32 codi_caixa_diario_controle, global::System.Int32 codi_conta_receber_destino)
        {
            cash_conta_receber_recebimento cash_conta_receber_recebimento = new cash_conta_receber_recebimento();
            cash_conta_receber_recebimento.codi_conta_receber_recebimento = codi_conta_receber_recebimento;
            cash_conta_receber_recebimento.codi_caixa_diario_controle = codi_caixa_diario_controle;
            cash_conta_receber_recebimento.codi_conta_receber_destino = codi_conta_receber_destino;
            return cash_conta_receber_recebimento;
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for cash_cheque_recebido in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_receber_recebimentocash_cheque", "cash_cheque_recebido")]
        public global::System.Data.Objects.DataClasses.EntityCollection<cash_cheque_recebido> cash_cheque_recebido
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_cheque_recebido>("CashModelo.cash_conta_receber_recebimentocash_cheque", "cash_cheque_recebido");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_cheque_recebido>("CashModelo.cash_conta_receber_recebimentocash_cheque", "cash_cheque_recebido", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for cash_conta_corrente in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_receber_recebimento", "cash_conta_corrente")]
        public global::System.Data.Objects.DataClasses.EntityCollection<cash_conta_corrente> cash_conta_corrente
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_receber_recebimento", "cash_conta_corrente");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_receber_recebimento", "cash_conta_corrente", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for cash_conta_receber in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber")]
        public Cash.cash_conta_receber cash_conta_receber
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for cash_conta_receber in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Cash.cash_conta_receber> cash_conta_receberReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Cash.cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for cash_caixa_diario in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_receber_recebimentocash_caixa_diario", "cash_caixa_diario")]
        public global::System.Data.Objects.DataClasses.EntityCollection<cash_caixa_diario> cash_caixa_diario
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_caixa_diario>("CashModelo.cash_conta_receber_recebimentocash_caixa_diario", "cash_caixa_diario");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_caixa_diario>("CashModelo.cash_conta_receber_recebimentocash_caixa_diario", "cash_caixa_diario", value);
                }
            }
        }

        #endregion
    
    }
    
    #endregion
    
    
}

#pragma warning restore 1591
