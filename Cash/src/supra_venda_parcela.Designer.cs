namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;



    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_venda_parcela")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class supra_venda_parcela : EntityObject
    {

        #region Factory Method
    
        /// <summary>
        /// Create a new supra_venda_parcela object.
        /// </summary>
        /// <param name="codi_venda_parcela">Initial value of the codi_venda_parcela property.</param>
        /// <param name="codi_vendedor_representante">Initial value of the codi_vendedor_representante property.</param>
        /// <param name="valo_comissao">Initial value of the valo_comissao property.</param>
        public static supra_venda_parcela Createsupra_venda_parcela(global::System.Int32 codi_venda_parcela, global::System.Int16 codi_vendedor_representante, global::System.Decimal valo_comissao)
        {
            supra_venda_parcela supra_venda_parcela = new supra_venda_parcela();
            supra_venda_parcela.codi_venda_parcela = codi_venda_parcela;
            supra_venda_parcela.codi_vendedor_representante = codi_vendedor_representante;
            supra_venda_parcela.valo_comissao = valo_comissao;
            return supra_venda_parcela;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_venda_parcela
        {
            get
            {
                return _codi_venda_parcela;
            }
            set
            {
                if (_codi_venda_parcela != value)
                {
                    this.ReportPropertyChanging("codi_venda_parcela");
                    _codi_venda_parcela = StructuralObject.SetValidValue(value, "codi_venda_parcela");
                    this.ReportPropertyChanged("codi_venda_parcela");
                }
            }
        }
        private global::System.Int32 _codi_venda_parcela;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_venda
        {
            get
            {
                return _codi_venda;
            }
            set
            {
                this.ReportPropertyChanging("codi_venda");
                _codi_venda = StructuralObject.SetValidValue(value, "codi_venda");
                this.ReportPropertyChanged("codi_venda");
            }
        }
        private Nullable<global::System.Int32> _codi_venda;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_parcela
        {
            get
            {
                return _nume_parcela;
            }
            set
            {
                this.ReportPropertyChanging("nume_parcela");
                _nume_parcela = StructuralObject.SetValidValue(value, "nume_parcela");
                this.ReportPropertyChanged("nume_parcela");
            }
        }
        private Nullable<global::System.Int16> _nume_parcela;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_modalidade
        {
            get
            {
                return _nume_modalidade;
            }
            set
            {
                this.ReportPropertyChanging("nume_modalidade");
                _nume_modalidade = StructuralObject.SetValidValue(value, "nume_modalidade");
                this.ReportPropertyChanged("nume_modalidade");
            }
        }
        private Nullable<global::System.Int16> _nume_modalidade;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_parcela
        {
            get
            {
                return _valo_parcela;
            }
            set
            {
                this.ReportPropertyChanging("valo_parcela");
                _valo_parcela = StructuralObject.SetValidValue(value, "valo_parcela");
                this.ReportPropertyChanged("valo_parcela");
            }
        }
        private Nullable<global::System.Decimal> _valo_parcela;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_corrente
        {
            get
            {
                return _codi_conta_corrente;
            }
            set
            {
                this.ReportPropertyChanging("codi_conta_corrente");
                _codi_conta_corrente = StructuralObject.SetValidValue(value, "codi_conta_corrente");
                this.ReportPropertyChanged("codi_conta_corrente");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_corrente;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                this.ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                this.ReportPropertyChanged("codi_conta_receber");
            }
        }
        private Nullable<global::System.Int32> _codi_conta_receber;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_cheque_recebido
        {
            get
            {
                return _codi_cheque_recebido;
            }
            set
            {
                this.ReportPropertyChanging("codi_cheque_recebido");
                _codi_cheque_recebido = StructuralObject.SetValidValue(value, "codi_cheque_recebido");
                this.ReportPropertyChanged("codi_cheque_recebido");
            }
        }
        private Nullable<global::System.Int32> _codi_cheque_recebido;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_cliente
        {
            get
            {
                return _codi_cliente;
            }
            set
            {
                this.ReportPropertyChanging("codi_cliente");
                _codi_cliente = StructuralObject.SetValidValue(value, "codi_cliente");
                this.ReportPropertyChanged("codi_cliente");
            }
        }
        private Nullable<global::System.Int16> _codi_cliente;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_vencimento
        {
            get
            {
                return _data_vencimento;
            }
            set
            {
                this.ReportPropertyChanging("data_vencimento");
                _data_vencimento = StructuralObject.SetValidValue(value, "data_vencimento");
                this.ReportPropertyChanged("data_vencimento");
            }
        }
        private Nullable<global::System.DateTime> _data_vencimento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_caixa_diario
        {
            get
            {
                return _codi_caixa_diario;
            }
            set
            {
                this.ReportPropertyChanging("codi_caixa_diario");
                _codi_caixa_diario = StructuralObject.SetValidValue(value, "codi_caixa_diario");
                this.ReportPropertyChanged("codi_caixa_diario");
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_devolucao_venda
        {
            get
            {
                return _codi_devolucao_venda;
            }
            set
            {
                this.ReportPropertyChanging("codi_devolucao_venda");
                _codi_devolucao_venda = StructuralObject.SetValidValue(value, "codi_devolucao_venda");
                this.ReportPropertyChanged("codi_devolucao_venda");
            }
        }
        private Nullable<global::System.Int32> _codi_devolucao_venda;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_cartao_prepago
        {
            get
            {
                return _codi_cartao_prepago;
            }
            set
            {
                this.ReportPropertyChanging("codi_cartao_prepago");
                _codi_cartao_prepago = StructuralObject.SetValidValue(value, "codi_cartao_prepago");
                this.ReportPropertyChanged("codi_cartao_prepago");
            }
        }
        private Nullable<global::System.Int32> _codi_cartao_prepago;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_forma_pagamento
        {
            get
            {
                return _codi_forma_pagamento;
            }
            set
            {
                this.ReportPropertyChanging("codi_forma_pagamento");
                _codi_forma_pagamento = StructuralObject.SetValidValue(value, "codi_forma_pagamento");
                this.ReportPropertyChanged("codi_forma_pagamento");
            }
        }
        private Nullable<global::System.Int16> _codi_forma_pagamento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_vendedor_representante
        {
            get
            {
                return _codi_vendedor_representante;
            }
            set
            {
                this.ReportPropertyChanging("codi_vendedor_representante");
                _codi_vendedor_representante = StructuralObject.SetValidValue(value, "codi_vendedor_representante");
                this.ReportPropertyChanged("codi_vendedor_representante");
            }
        }
        private global::System.Int16 _codi_vendedor_representante;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_comissao
        {
            get
            {
                return _valo_comissao;
            }
            set
            {
                this.ReportPropertyChanging("valo_comissao");
                _valo_comissao = StructuralObject.SetValidValue(value, "valo_comissao");
                this.ReportPropertyChanged("valo_comissao");
            }
        }
        private global::System.Decimal _valo_comissao;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_instituicao_financeira
        {
            get
            {
                return _codi_instituicao_financeira;
            }
            set
            {
                this.ReportPropertyChanging("codi_instituicao_financeira");
                _codi_instituicao_financeira = StructuralObject.SetValidValue(value, "codi_instituicao_financeira");
                this.ReportPropertyChanged("codi_instituicao_financeira");
            }
        }
        private Nullable<global::System.Int16> _codi_instituicao_financeira;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_autorizacao_meio_eletronico
        {
            get
            {
                return _nume_autorizacao_meio_eletronico;
            }
            set
            {
                this.ReportPropertyChanging("nume_autorizacao_meio_eletronico");
                _nume_autorizacao_meio_eletronico = StructuralObject.SetValidValue(value, true, "nume_autorizacao_meio_eletronico");
                this.ReportPropertyChanged("nume_autorizacao_meio_eletronico");
            }
        }
        private global::System.String _nume_autorizacao_meio_eletronico;
    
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
                this.ReportPropertyChanging("nume_nsu_meio_eletronico");
                _nume_nsu_meio_eletronico = StructuralObject.SetValidValue(value, true, "nume_nsu_meio_eletronico");
                this.ReportPropertyChanged("nume_nsu_meio_eletronico");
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
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_ixletia_venda_parcela", "supra_venda")]
        public supra_venda supra_venda
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<supra_venda>("CashModelo.supra_ixletia_venda_parcela", "supra_venda").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<supra_venda>("CashModelo.supra_ixletia_venda_parcela", "supra_venda").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<supra_venda> supra_vendaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<supra_venda>("CashModelo.supra_ixletia_venda_parcela", "supra_venda");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<supra_venda>("CashModelo.supra_ixletia_venda_parcela", "supra_venda", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_venda_parcelacash_caixa_diario", "cash_caixa_diario")]
        public cash_caixa_diario cash_caixa_diario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.supra_venda_parcelacash_caixa_diario", "cash_caixa_diario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.supra_venda_parcelacash_caixa_diario", "cash_caixa_diario").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_caixa_diario> cash_caixa_diarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario>("CashModelo.supra_venda_parcelacash_caixa_diario", "cash_caixa_diario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_caixa_diario>("CashModelo.supra_venda_parcelacash_caixa_diario", "cash_caixa_diario", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_venda_parcelacash_conta_receber", "cash_conta_receber")]
        public cash_conta_receber cash_conta_receber
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.supra_venda_parcelacash_conta_receber", "cash_conta_receber").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.supra_venda_parcelacash_conta_receber", "cash_conta_receber").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.supra_venda_parcelacash_conta_receber", "cash_conta_receber");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_receber>("CashModelo.supra_venda_parcelacash_conta_receber", "cash_conta_receber", value);
                }
            }
        }

        #endregion

    }
    
}
