namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Titanium;
    
    
    [Serializable]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_receber")]
    [DataContractAttribute(IsReference=true)]
    public class cash_conta_receber : EntityObject
    {
        /// <summary>
        /// Criar um novo objeto cash_conta_receber.
        /// </summary>
        public static cash_conta_receber Createcash_conta_receber(int codi_conta_receber, bool stat_perdida, int nume_nfe, decimal valo_duplicata, int codi_pedido_venda_semente, short codi_venda_grao_comercial, bool stat_marcada)
        {
            cash_conta_receber cash_conta_receber = new cash_conta_receber();
            cash_conta_receber.codi_conta_receber = codi_conta_receber;
            cash_conta_receber.stat_perdida = stat_perdida;
            cash_conta_receber.nume_nfe = nume_nfe;
            cash_conta_receber.valo_duplicata = valo_duplicata;
            cash_conta_receber.codi_pedido_venda_semente = codi_pedido_venda_semente;
            cash_conta_receber.codi_venda_grao_comercial = codi_venda_grao_comercial;
            cash_conta_receber.stat_marcada = stat_marcada;
            return cash_conta_receber;
        }
        #region Propriedades Primitivas
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                if (_codi_conta_receber != value)
                {
                    ReportPropertyChanging("codi_conta_receber");
                    _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                    ReportPropertyChanged("codi_conta_receber");
                }
            }
        }
        private int _codi_conta_receber;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<short> _codi_empresa;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> codi_agrupamento
        {
            get
            {
                return _codi_agrupamento;
            }
            set
            {
                ReportPropertyChanging("codi_agrupamento");
                _codi_agrupamento = StructuralObject.SetValidValue(value, "codi_agrupamento");
                ReportPropertyChanged("codi_agrupamento");
            }
        }
        private Nullable<int> _codi_agrupamento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> codi_provisao
        {
            get
            {
                return _codi_provisao;
            }
            set
            {
                ReportPropertyChanging("codi_provisao");
                _codi_provisao = StructuralObject.SetValidValue(value, "codi_provisao");
                ReportPropertyChanged("codi_provisao");
            }
        }
        private Nullable<int> _codi_provisao;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_carteira_cobranca
        {
            get
            {
                return _codi_carteira_cobranca;
            }
            set
            {
                ReportPropertyChanging("codi_carteira_cobranca");
                _codi_carteira_cobranca = StructuralObject.SetValidValue(value, "codi_carteira_cobranca");
                ReportPropertyChanged("codi_carteira_cobranca");
            }
        }
        private Nullable<short> _codi_carteira_cobranca;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_documento
        {
            get
            {
                return _nume_documento;
            }
            set
            {
                ReportPropertyChanging("nume_documento");
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
            }
        }
        private string _nume_documento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> nume_parcela_atual
        {
            get
            {
                return _nume_parcela_atual;
            }
            set
            {
                ReportPropertyChanging("nume_parcela_atual");
                _nume_parcela_atual = StructuralObject.SetValidValue(value, "nume_parcela_atual");
                ReportPropertyChanged("nume_parcela_atual");
            }
        }
        private Nullable<short> _nume_parcela_atual;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> nume_parcela_total
        {
            get
            {
                return _nume_parcela_total;
            }
            set
            {
                ReportPropertyChanging("nume_parcela_total");
                _nume_parcela_total = StructuralObject.SetValidValue(value, "nume_parcela_total");
                ReportPropertyChanged("nume_parcela_total");
            }
        }
        private Nullable<short> _nume_parcela_total;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_documento
        {
            get
            {
                return _tipo_documento;
            }
            set
            {
                ReportPropertyChanging("tipo_documento");
                _tipo_documento = StructuralObject.SetValidValue(value, true, "tipo_documento");
                ReportPropertyChanged("tipo_documento");
            }
        }
        private string _tipo_documento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> valo_documento
        {
            get
            {
                return _valo_documento;
            }
            set
            {
                ReportPropertyChanging("valo_documento");
                _valo_documento = StructuralObject.SetValidValue(value, "valo_documento");
                ReportPropertyChanged("valo_documento");
            }
        }
        private Nullable<decimal> _valo_documento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_documento
        {
            get
            {
                return _obse_documento;
            }
            set
            {
                ReportPropertyChanging("obse_documento");
                _obse_documento = StructuralObject.SetValidValue(value, true, "obse_documento");
                ReportPropertyChanged("obse_documento");
            }
        }
        private string _obse_documento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_emissao
        {
            get
            {
                return _data_emissao;
            }
            set
            {
                ReportPropertyChanging("data_emissao");
                _data_emissao = StructuralObject.SetValidValue(value, "data_emissao");
                ReportPropertyChanged("data_emissao");
            }
        }
        private Nullable<global::System.DateTime> _data_emissao;
    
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
                ReportPropertyChanging("data_vencimento");
                _data_vencimento = StructuralObject.SetValidValue(value, "data_vencimento");
                ReportPropertyChanged("data_vencimento");
            }
        }
        private Nullable<global::System.DateTime> _data_vencimento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_recebimento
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
        private Nullable<global::System.DateTime> _data_recebimento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> valo_liquido
        {
            get
            {
                return _valo_liquido;
            }
            set
            {
                ReportPropertyChanging("valo_liquido");
                _valo_liquido = StructuralObject.SetValidValue(value, "valo_liquido");
                ReportPropertyChanged("valo_liquido");
            }
        }
        private Nullable<decimal> _valo_liquido;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> valo_liquidado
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
        private Nullable<decimal> _valo_liquidado;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> valo_aberto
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
        private Nullable<decimal> _valo_aberto;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string situ_conta
        {
            get
            {
                return _situ_conta;
            }
            set
            {
                ReportPropertyChanging("situ_conta");
                _situ_conta = StructuralObject.SetValidValue(value, true, "situ_conta");
                ReportPropertyChanged("situ_conta");
            }
        }
        private string _situ_conta;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
            }
        }
        private Nullable<short> _codi_relacionamento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_safra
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
        private Nullable<short> _codi_safra;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_operacao_cartao
        {
            get
            {
                return _tipo_operacao_cartao;
            }
            set
            {
                ReportPropertyChanging("tipo_operacao_cartao");
                _tipo_operacao_cartao = StructuralObject.SetValidValue(value, true, "tipo_operacao_cartao");
                ReportPropertyChanged("tipo_operacao_cartao");
            }
        }
        private string _tipo_operacao_cartao;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_bandeira_cartao
        {
            get
            {
                return _codi_bandeira_cartao;
            }
            set
            {
                ReportPropertyChanging("codi_bandeira_cartao");
                _codi_bandeira_cartao = StructuralObject.SetValidValue(value, "codi_bandeira_cartao");
                ReportPropertyChanged("codi_bandeira_cartao");
            }
        }
        private Nullable<short> _codi_bandeira_cartao;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_origem
        {
            get
            {
                return _tipo_origem;
            }
            set
            {
                ReportPropertyChanging("tipo_origem");
                _tipo_origem = StructuralObject.SetValidValue(value, true, "tipo_origem");
                ReportPropertyChanged("tipo_origem");
            }
        }
        private string _tipo_origem;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> codi_ixletia
        {
            get
            {
                return _codi_ixletia;
            }
            set
            {
                ReportPropertyChanging("codi_ixletia");
                _codi_ixletia = StructuralObject.SetValidValue(value, "codi_ixletia");
                ReportPropertyChanged("codi_ixletia");
            }
        }
        private Nullable<int> _codi_ixletia;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_fatura
        {
            get
            {
                return _nume_fatura;
            }
            set
            {
                ReportPropertyChanging("nume_fatura");
                _nume_fatura = StructuralObject.SetValidValue(value, true, "nume_fatura");
                ReportPropertyChanged("nume_fatura");
            }
        }
        private string _nume_fatura;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_ordem_duplicata
        {
            get
            {
                return _nume_ordem_duplicata;
            }
            set
            {
                ReportPropertyChanging("nume_ordem_duplicata");
                _nume_ordem_duplicata = StructuralObject.SetValidValue(value, true, "nume_ordem_duplicata");
                ReportPropertyChanged("nume_ordem_duplicata");
            }
        }
        private string _nume_ordem_duplicata;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> valo_fatura
        {
            get
            {
                return _valo_fatura;
            }
            set
            {
                ReportPropertyChanging("valo_fatura");
                _valo_fatura = StructuralObject.SetValidValue(value, "valo_fatura");
                ReportPropertyChanged("valo_fatura");
            }
        }
        private Nullable<decimal> _valo_fatura;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string prac_pagamento
        {
            get
            {
                return _prac_pagamento;
            }
            set
            {
                ReportPropertyChanging("prac_pagamento");
                _prac_pagamento = StructuralObject.SetValidValue(value, true, "prac_pagamento");
                ReportPropertyChanged("prac_pagamento");
            }
        }
        private string _prac_pagamento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> codi_agrupamento_conta_receber_recebimento
        {
            get
            {
                return _codi_agrupamento_conta_receber_recebimento;
            }
            set
            {
                ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                _codi_agrupamento_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
            }
        }
        private Nullable<int> _codi_agrupamento_conta_receber_recebimento;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_boleto
        {
            get
            {
                return _nume_boleto;
            }
            set
            {
                ReportPropertyChanging("nume_boleto");
                _nume_boleto = StructuralObject.SetValidValue(value, true, "nume_boleto");
                ReportPropertyChanged("nume_boleto");
            }
        }
        private string _nume_boleto;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_perdida
        {
            get
            {
                return _stat_perdida;
            }
            set
            {
                ReportPropertyChanging("stat_perdida");
                _stat_perdida = StructuralObject.SetValidValue(value, "stat_perdida");
                ReportPropertyChanged("stat_perdida");
            }
        }
        private bool _stat_perdida;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string info_adicional_boleto
        {
            get
            {
                return _info_adicional_boleto;
            }
            set
            {
                ReportPropertyChanging("info_adicional_boleto");
                _info_adicional_boleto = StructuralObject.SetValidValue(value, true, "info_adicional_boleto");
                ReportPropertyChanged("info_adicional_boleto");
            }
        }
        private string _info_adicional_boleto;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int nume_nfe
        {
            get
            {
                return _nume_nfe;
            }
            set
            {
                ReportPropertyChanging("nume_nfe");
                _nume_nfe = StructuralObject.SetValidValue(value, "nume_nfe");
                ReportPropertyChanged("nume_nfe");
            }
        }
        private int _nume_nfe;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_duplicata
        {
            get
            {
                return _valo_duplicata;
            }
            set
            {
                ReportPropertyChanging("valo_duplicata");
                _valo_duplicata = StructuralObject.SetValidValue(value, "valo_duplicata");
                ReportPropertyChanged("valo_duplicata");
            }
        }
        private decimal _valo_duplicata;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_pedido_venda_semente
        {
            get
            {
                return _codi_pedido_venda_semente;
            }
            set
            {
                ReportPropertyChanging("codi_pedido_venda_semente");
                _codi_pedido_venda_semente = StructuralObject.SetValidValue(value, "codi_pedido_venda_semente");
                ReportPropertyChanged("codi_pedido_venda_semente");
            }
        }
        private int _codi_pedido_venda_semente;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_venda_grao_comercial
        {
            get
            {
                return _codi_venda_grao_comercial;
            }
            set
            {
                ReportPropertyChanging("codi_venda_grao_comercial");
                _codi_venda_grao_comercial = StructuralObject.SetValidValue(value, "codi_venda_grao_comercial");
                ReportPropertyChanged("codi_venda_grao_comercial");
            }
        }
        private short _codi_venda_grao_comercial;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> codi_atend_medico
        {
            get
            {
                return _codi_atend_medico;
            }
            set
            {
                ReportPropertyChanging("codi_atend_medico");
                _codi_atend_medico = StructuralObject.SetValidValue(value, "codi_atend_medico");
                ReportPropertyChanged("codi_atend_medico");
            }
        }
        private Nullable<int> _codi_atend_medico;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_marcada
        {
            get
            {
                return _stat_marcada;
            }
            set
            {
                ReportPropertyChanging("stat_marcada");
                _stat_marcada = StructuralObject.SetValidValue(value, "stat_marcada");
                ReportPropertyChanged("stat_marcada");
            }
        }
        private bool _stat_marcada;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> codi_contrato_recorrencia
        {
            get
            {
                return _codi_contrato_recorrencia;
            }
            set
            {
                ReportPropertyChanging("codi_contrato_recorrencia");
                _codi_contrato_recorrencia = StructuralObject.SetValidValue(value, "codi_contrato_recorrencia");
                ReportPropertyChanged("codi_contrato_recorrencia");
            }
        }
        private Nullable<int> _codi_contrato_recorrencia;

        #endregion


        #region Propriedades de Navegação

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber_dedu_acres")]
        public EntityCollection<cash_conta_receber_dedu_acres> cash_conta_receber_dedu_acres
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber_dedu_acres>("CashModelo.cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber_dedu_acres");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber_dedu_acres>("CashModelo.cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber_dedu_acres", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber_rateio")]
        public EntityCollection<cash_conta_receber_rateio> cash_conta_receber_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber_rateio>("CashModelo.cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber_rateio>("CashModelo.cash_conta_recebercash_conta_receber_rateio", "cash_conta_receber_rateio", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_recebergeral_relacionamento", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_recebergeral_relacionamento", "geral_relacionamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_recebergeral_relacionamento", "geral_relacionamento").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_recebergeral_relacionamento", "geral_relacionamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.cash_conta_recebergeral_relacionamento", "geral_relacionamento", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber_recebimento")]
        public EntityCollection<cash_conta_receber_recebimento> cash_conta_receber_recebimento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber_recebimento>("CashModelo.cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber_recebimento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber_recebimento>("CashModelo.cash_conta_recebercash_conta_receber_recebimento", "cash_conta_receber_recebimento", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_bandeira_cartaocash_conta_receber", "cash_bandeira_cartao")]
        public cash_bandeira_cartao cash_bandeira_cartao
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_bandeira_cartao>("CashModelo.cash_bandeira_cartaocash_conta_receber", "cash_bandeira_cartao").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_bandeira_cartao>("CashModelo.cash_bandeira_cartaocash_conta_receber", "cash_bandeira_cartao").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_bandeira_cartao> cash_bandeira_cartaoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_bandeira_cartao>("CashModelo.cash_bandeira_cartaocash_conta_receber", "cash_bandeira_cartao");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_bandeira_cartao>("CashModelo.cash_bandeira_cartaocash_conta_receber", "cash_bandeira_cartao", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_venda_parcelacash_conta_receber", "supra_venda_parcela")]
        public EntityCollection<supra_venda_parcela> supra_venda_parcela
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<supra_venda_parcela>("CashModelo.supra_venda_parcelacash_conta_receber", "supra_venda_parcela");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<supra_venda_parcela>("CashModelo.supra_venda_parcelacash_conta_receber", "supra_venda_parcela", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_carteira_cobrancacash_conta_receber", "cash_carteira_cobranca")]
        public cash_carteira_cobranca cash_carteira_cobranca
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_conta_receber", "cash_carteira_cobranca").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_conta_receber", "cash_carteira_cobranca").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_carteira_cobranca> cash_carteira_cobrancaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_conta_receber", "cash_carteira_cobranca");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_conta_receber", "cash_carteira_cobranca", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_agrupamento_conta_receber_item")]
        public EntityCollection<cash_agrupamento_conta_receber_item> cash_agrupamento_conta_receber_item
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_agrupamento_conta_receber_item>("CashModelo.cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_agrupamento_conta_receber_item");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_agrupamento_conta_receber_item>("CashModelo.cash_agrupamento_conta_receber_itemcash_conta_receber", "cash_agrupamento_conta_receber_item", value);
                }
            }
        }

        #endregion

    }
}
