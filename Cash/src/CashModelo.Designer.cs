using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cash
{
    #region Entidades
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_agrupamento_conta_receber_item")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_agrupamento_conta_receber_item : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new cash_agrupamento_conta_receber_item object.
        /// </summary>
        public static cash_agrupamento_conta_receber_item Createcash_agrupamento_conta_receber_item(global::System.Int32 codi_agrupamento_conta_receber_item, global::System.Decimal valo_acrescimo, global::System.Decimal valo_deducao, global::System.Decimal valo_aberto, global::System.Decimal valo_liquidado)
        {
            cash_agrupamento_conta_receber_item cash_agrupamento_conta_receber_item = new cash_agrupamento_conta_receber_item();
            cash_agrupamento_conta_receber_item.codi_agrupamento_conta_receber_item = codi_agrupamento_conta_receber_item;
            cash_agrupamento_conta_receber_item.valo_acrescimo = valo_acrescimo;
            cash_agrupamento_conta_receber_item.valo_deducao = valo_deducao;
            cash_agrupamento_conta_receber_item.valo_aberto = valo_aberto;
            cash_agrupamento_conta_receber_item.valo_liquidado = valo_liquidado;
            return cash_agrupamento_conta_receber_item;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_agrupamento_conta_receber_item
        {
            get
            {
                return _codi_agrupamento_conta_receber_item;
            }
            set
            {
                if (_codi_agrupamento_conta_receber_item != value)
                {
                    ReportPropertyChanging("codi_agrupamento_conta_receber_item");
                    _codi_agrupamento_conta_receber_item = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_item");
                    ReportPropertyChanged("codi_agrupamento_conta_receber_item");
                }
            }
        }
        private global::System.Int32 _codi_agrupamento_conta_receber_item;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_agrupamento_conta_receber
        {
            get
            {
                return _codi_agrupamento_conta_receber;
            }
            set
            {
                ReportPropertyChanging("codi_agrupamento_conta_receber");
                _codi_agrupamento_conta_receber = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber");
                ReportPropertyChanged("codi_agrupamento_conta_receber");
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_agrupamento_conta_receber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        private global::System.Nullable<global::System.Int32> _codi_conta_receber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_acrescimo
        {
            get
            {
                return _valo_acrescimo;
            }
            set
            {
                ReportPropertyChanging("valo_acrescimo");
                _valo_acrescimo = StructuralObject.SetValidValue(value, "valo_acrescimo");
                ReportPropertyChanged("valo_acrescimo");
            }
        }
        private global::System.Decimal _valo_acrescimo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_deducao
        {
            get
            {
                return _valo_deducao;
            }
            set
            {
                ReportPropertyChanging("valo_deducao");
                _valo_deducao = StructuralObject.SetValidValue(value, "valo_deducao");
                ReportPropertyChanged("valo_deducao");
            }
        }
        private global::System.Decimal _valo_deducao;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_aberto
        {
            get
            {
                return _valo_aberto;
            }
            set
            {
                ReportPropertyChanging("valo_aberto");
                _valo_aberto = StructuralObject.SetValidValue(value, "valo_aberto");
                ReportPropertyChanged("valo_aberto");
            }
        }
        private global::System.Decimal _valo_aberto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_liquidado
        {
            get
            {
                return _valo_liquidado;
            }
            set
            {
                ReportPropertyChanging("valo_liquidado");
                _valo_liquidado = StructuralObject.SetValidValue(value, "valo_liquidado");
                ReportPropertyChanged("valo_liquidado");
            }
        }
        private global::System.Decimal _valo_liquidado;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber")]
        public cash_agrupamento_conta_receber cash_agrupamento_conta_receber
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_agrupamento_conta_receber> cash_agrupamento_conta_receberReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_conta_receber")]
        public cash_conta_receber cash_conta_receber
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_conta_receber").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_conta_receber").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_receber> cash_conta_receberReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_conta_receber");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_receber>("CashModelo.cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_conta_receber", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_agrupamento_conta_receber_recebimento")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_agrupamento_conta_receber_recebimento : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new cash_agrupamento_conta_receber_recebimento object.
        /// </summary>
        public static cash_agrupamento_conta_receber_recebimento Createcash_agrupamento_conta_receber_recebimento(global::System.Int32 codi_agrupamento_conta_receber_recebimento, global::System.DateTime data_recebimento, global::System.Decimal valo_recebimento, global::System.Int16 codi_banco_caixa, global::System.Int32 codi_cheque, global::System.SByte nume_modalidade, global::System.Int32 codi_caixa_diario_controle)
        {
            cash_agrupamento_conta_receber_recebimento cash_agrupamento_conta_receber_recebimento = new cash_agrupamento_conta_receber_recebimento();
            cash_agrupamento_conta_receber_recebimento.codi_agrupamento_conta_receber_recebimento = codi_agrupamento_conta_receber_recebimento;
            cash_agrupamento_conta_receber_recebimento.data_recebimento = data_recebimento;
            cash_agrupamento_conta_receber_recebimento.valo_recebimento = valo_recebimento;
            cash_agrupamento_conta_receber_recebimento.codi_banco_caixa = codi_banco_caixa;
            cash_agrupamento_conta_receber_recebimento.codi_cheque = codi_cheque;
            cash_agrupamento_conta_receber_recebimento.nume_modalidade = nume_modalidade;
            cash_agrupamento_conta_receber_recebimento.codi_caixa_diario_controle = codi_caixa_diario_controle;
            return cash_agrupamento_conta_receber_recebimento;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_agrupamento_conta_receber_recebimento
        {
            get
            {
                return _codi_agrupamento_conta_receber_recebimento;
            }
            set
            {
                if (_codi_agrupamento_conta_receber_recebimento != value)
                {
                    ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                    _codi_agrupamento_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                    ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
                }
            }
        }
        private global::System.Int32 _codi_agrupamento_conta_receber_recebimento;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_agrupamento_conta_receber
        {
            get
            {
                return _codi_agrupamento_conta_receber;
            }
            set
            {
                ReportPropertyChanging("codi_agrupamento_conta_receber");
                _codi_agrupamento_conta_receber = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber");
                ReportPropertyChanged("codi_agrupamento_conta_receber");
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_agrupamento_conta_receber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_recebimento
        {
            get
            {
                return _data_recebimento;
            }
            set
            {
                ReportPropertyChanging("data_recebimento");
                _data_recebimento = StructuralObject.SetValidValue(value, "data_recebimento");
                ReportPropertyChanged("data_recebimento");
            }
        }
        private global::System.DateTime _data_recebimento;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_recebimento
        {
            get
            {
                return _valo_recebimento;
            }
            set
            {
                ReportPropertyChanging("valo_recebimento");
                _valo_recebimento = StructuralObject.SetValidValue(value, "valo_recebimento");
                ReportPropertyChanged("valo_recebimento");
            }
        }
        private global::System.Decimal _valo_recebimento;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
            }
        }
        private global::System.Int16 _codi_banco_caixa;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_cheque
        {
            get
            {
                return _codi_cheque;
            }
            set
            {
                ReportPropertyChanging("codi_cheque");
                _codi_cheque = StructuralObject.SetValidValue(value, "codi_cheque");
                ReportPropertyChanged("codi_cheque");
            }
        }
        private global::System.Int32 _codi_cheque;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.SByte nume_modalidade
        {
            get
            {
                return _nume_modalidade;
            }
            set
            {
                ReportPropertyChanging("nume_modalidade");
                _nume_modalidade = StructuralObject.SetValidValue(value, "nume_modalidade");
                ReportPropertyChanged("nume_modalidade");
            }
        }
        private global::System.SByte _nume_modalidade;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_caixa_diario_controle
        {
            get
            {
                return _codi_caixa_diario_controle;
            }
            set
            {
                ReportPropertyChanging("codi_caixa_diario_controle");
                _codi_caixa_diario_controle = StructuralObject.SetValidValue(value, "codi_caixa_diario_controle");
                ReportPropertyChanged("codi_caixa_diario_controle");
            }
        }
        private global::System.Int32 _codi_caixa_diario_controle;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String usua_responsavel
        {
            get
            {
                return _usua_responsavel;
            }
            set
            {
                ReportPropertyChanging("usua_responsavel");
                _usua_responsavel = StructuralObject.SetValidValue(value, true, "usua_responsavel");
                ReportPropertyChanged("usua_responsavel");
            }
        }
        private global::System.String _usua_responsavel;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_instituicao_financeira
        {
            get
            {
                return _codi_instituicao_financeira;
            }
            set
            {
                ReportPropertyChanging("codi_instituicao_financeira");
                _codi_instituicao_financeira = StructuralObject.SetValidValue(value, "codi_instituicao_financeira");
                ReportPropertyChanged("codi_instituicao_financeira");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_instituicao_financeira;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_nsu_meio_eletronico
        {
            get
            {
                return _nume_nsu_meio_eletronico;
            }
            set
            {
                ReportPropertyChanging("nume_nsu_meio_eletronico");
                _nume_nsu_meio_eletronico = StructuralObject.SetValidValue(value, true, "nume_nsu_meio_eletronico");
                ReportPropertyChanged("nume_nsu_meio_eletronico");
            }
        }
        private global::System.String _nume_nsu_meio_eletronico;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber")]
        public cash_agrupamento_conta_receber cash_agrupamento_conta_receber
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_agrupamento_conta_receber> cash_agrupamento_conta_receberReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_agrupamento_conta_receber>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_caixa_diario")]
        public EntityCollection<cash_caixa_diario> cash_caixa_diario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_caixa_diario>("CashModelo.cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_caixa_diario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_caixa_diario>("CashModelo.cash_caixa_diariocash_agrupamento_conta_receber_recebimento", "cash_caixa_diario", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_conta_corrente")]
        public EntityCollection<cash_conta_corrente> cash_conta_corrente
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente>("CashModelo.cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_conta_corrente");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente>("CashModelo.cash_conta_correntecash_agrupamento_conta_receber_recebimento", "cash_conta_corrente", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_recebidocash_agrupamento_conta_receber_recebimento", "cash_cheque_recebido")]
        public EntityCollection<cash_cheque_recebido> cash_cheque_recebido
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_cheque_recebido>("CashModelo.cash_cheque_recebidocash_agrupamento_conta_receber_recebimento", "cash_cheque_recebido");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_cheque_recebido>("CashModelo.cash_cheque_recebidocash_agrupamento_conta_receber_recebimento", "cash_cheque_recebido", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_agrupamento_conta_receber_recebimentocash_conta_receber", "cash_conta_receber")]
        public EntityCollection<cash_conta_receber> cash_conta_receber
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber>("CashModelo.cash_agrupamento_conta_receber_recebimentocash_conta_receber", "cash_conta_receber");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber>("CashModelo.cash_agrupamento_conta_receber_recebimentocash_conta_receber", "cash_conta_receber", value);
                }
            }
        }

        #endregion

    }
    
    #endregion
    
}
