using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Titanium;

namespace Cash
{
    #region Entidades
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_pagar")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_conta_pagar : EntityObject
    {
        #region Construtores
    
        public static cash_conta_pagar Createcash_conta_pagar(global::System.Int32 codi_conta_pagar, global::System.Boolean stat_debita_ficha_funcionario, global::System.Boolean stat_debita_conta_comissao)
        {
            cash_conta_pagar cash_conta_pagar = new cash_conta_pagar();
            cash_conta_pagar.codi_conta_pagar = codi_conta_pagar;
            cash_conta_pagar.stat_debita_ficha_funcionario = stat_debita_ficha_funcionario;
            cash_conta_pagar.stat_debita_conta_comissao = stat_debita_conta_comissao;
            return cash_conta_pagar;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_pagar
        {
            get
            {
                return _codi_conta_pagar;
            }
            set
            {
                if (_codi_conta_pagar != value)
                {
                    ReportPropertyChanging("codi_conta_pagar");
                    _codi_conta_pagar = StructuralObject.SetValidValue(value, "codi_conta_pagar");
                    ReportPropertyChanged("codi_conta_pagar");
                }
            }
        }
        private global::System.Int32 _codi_conta_pagar;
        private global::System.Nullable<global::System.Int16> _codi_empresa;
        private global::System.Nullable<global::System.Int32> _codi_agrupamento;
        private global::System.Nullable<global::System.Int32> _codi_provisao;
        private global::System.Nullable<global::System.Int16> _codi_carteira_cobranca;
        private global::System.String _nume_documento;
        private global::System.Nullable<global::System.Int16> _nume_parcela_atual;
        private global::System.Nullable<global::System.Int16> _nume_parcela_total;
        private global::System.Nullable<global::System.Decimal> _valo_documento;
        private global::System.String _obse_documento;
        private global::System.Nullable<global::System.DateTime> _data_emissao;
        private global::System.Nullable<global::System.DateTime> _data_pagamento;
        private global::System.String _tipo_favorecido;
        private global::System.String _nome_favorecido;
        private global::System.Nullable<global::System.Decimal> _valo_liquido;
        private global::System.Nullable<global::System.Decimal> _valo_liquidado;
        private global::System.Nullable<global::System.Decimal> _valo_aberto;
        private global::System.String _situ_conta;
        private global::System.Nullable<global::System.Decimal> _perc_multa;
        private global::System.Nullable<global::System.Decimal> _perc_juro_diario;
        private global::System.Nullable<global::System.Int16> _codi_funcionario;
        private global::System.Nullable<global::System.DateTime> _data_vencimento;
        private global::System.Nullable<global::System.Int16> _codi_relacionamento;
        private global::System.String _iden_parcela;
        private global::System.Boolean _stat_debita_ficha_funcionario;
        private global::System.Boolean _stat_debita_conta_comissao;
        private global::System.Nullable<global::System.Int16> _codi_vendedor_representante;
        private global::System.String _tipo_documento;
        private global::System.Nullable<global::System.DateTime> _data_despesa_dre;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_empresa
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_agrupamento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_provisao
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_carteira_cobranca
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_documento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> nume_parcela_atual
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> nume_parcela_total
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_documento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_documento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_emissao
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_pagamento
        {
            get
            {
                return _data_pagamento;
            }
            set
            {
                ReportPropertyChanging("data_pagamento");
                _data_pagamento = StructuralObject.SetValidValue(value, "data_pagamento");
                ReportPropertyChanged("data_pagamento");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_favorecido
        {
            get
            {
                return _tipo_favorecido;
            }
            set
            {
                ReportPropertyChanging("tipo_favorecido");
                _tipo_favorecido = StructuralObject.SetValidValue(value, true, "tipo_favorecido");
                ReportPropertyChanged("tipo_favorecido");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_favorecido
        {
            get
            {
                return _nome_favorecido;
            }
            set
            {
                ReportPropertyChanging("nome_favorecido");
                _nome_favorecido = StructuralObject.SetValidValue(value, true, "nome_favorecido");
                ReportPropertyChanged("nome_favorecido");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_liquido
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_liquidado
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_aberto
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String situ_conta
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> perc_multa
        {
            get
            {
                return _perc_multa;
            }
            set
            {
                ReportPropertyChanging("perc_multa");
                _perc_multa = StructuralObject.SetValidValue(value, "perc_multa");
                ReportPropertyChanged("perc_multa");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> perc_juro_diario
        {
            get
            {
                return _perc_juro_diario;
            }
            set
            {
                ReportPropertyChanging("perc_juro_diario");
                _perc_juro_diario = StructuralObject.SetValidValue(value, "perc_juro_diario");
                ReportPropertyChanged("perc_juro_diario");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_funcionario
        {
            get
            {
                return _codi_funcionario;
            }
            set
            {
                ReportPropertyChanging("codi_funcionario");
                _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_vencimento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_relacionamento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String iden_parcela
        {
            get
            {
                return _iden_parcela;
            }
            set
            {
                ReportPropertyChanging("iden_parcela");
                _iden_parcela = StructuralObject.SetValidValue(value, true, "iden_parcela");
                ReportPropertyChanged("iden_parcela");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_debita_ficha_funcionario
        {
            get
            {
                return _stat_debita_ficha_funcionario;
            }
            set
            {
                ReportPropertyChanging("stat_debita_ficha_funcionario");
                _stat_debita_ficha_funcionario = StructuralObject.SetValidValue(value, "stat_debita_ficha_funcionario");
                ReportPropertyChanged("stat_debita_ficha_funcionario");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_debita_conta_comissao
        {
            get
            {
                return _stat_debita_conta_comissao;
            }
            set
            {
                ReportPropertyChanging("stat_debita_conta_comissao");
                _stat_debita_conta_comissao = StructuralObject.SetValidValue(value, "stat_debita_conta_comissao");
                ReportPropertyChanged("stat_debita_conta_comissao");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_vendedor_representante
        {
            get
            {
                return _codi_vendedor_representante;
            }
            set
            {
                ReportPropertyChanging("codi_vendedor_representante");
                _codi_vendedor_representante = StructuralObject.SetValidValue(value, "codi_vendedor_representante");
                ReportPropertyChanged("codi_vendedor_representante");
            }
        }
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_documento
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_despesa_dre
        {
            get
            {
                return _data_despesa_dre;
            }
            set
            {
                ReportPropertyChanging("data_despesa_dre");
                _data_despesa_dre = StructuralObject.SetValidValue(value, "data_despesa_dre");
                ReportPropertyChanged("data_despesa_dre");
            }
        }

        #endregion
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar_pagamento")]
        public EntityCollection<cash_conta_pagar_pagamento> cash_conta_pagar_pagamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_pagamento>("CashModelo.cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar_pagamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_pagamento>("CashModelo.cash_conta_pagarcash_conta_pagar_pagamento", "cash_conta_pagar_pagamento", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar_dedu_acres")]
        public EntityCollection<cash_conta_pagar_dedu_acres> cash_conta_pagar_dedu_acres
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_dedu_acres>("CashModelo.cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar_dedu_acres");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_dedu_acres>("CashModelo.cash_conta_pagarcash_conta_pagar_dedu_acres", "cash_conta_pagar_dedu_acres", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagargeral_relacionamento", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_pagargeral_relacionamento", "geral_relacionamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_pagargeral_relacionamento", "geral_relacionamento").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_conta_pagargeral_relacionamento", "geral_relacionamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.cash_conta_pagargeral_relacionamento", "geral_relacionamento", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagargeral_funcionario", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_conta_pagargeral_funcionario", "geral_funcionario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_conta_pagargeral_funcionario", "geral_funcionario").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_funcionario> geral_funcionarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.cash_conta_pagargeral_funcionario", "geral_funcionario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("CashModelo.cash_conta_pagargeral_funcionario", "geral_funcionario", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar_provisao")]
        public cash_conta_pagar_provisao cash_conta_pagar_provisao
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_provisao>("CashModelo.cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar_provisao").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_provisao>("CashModelo.cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar_provisao").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar_provisao> cash_conta_pagar_provisaoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_provisao>("CashModelo.cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar_provisao");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar_provisao>("CashModelo.cash_conta_pagar_provisaocash_conta_pagar", "cash_conta_pagar_provisao", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_folha_pagamento_periodo", "cash_folha_pagamento_periodo")]
        public EntityCollection<cash_folha_pagamento_periodo> cash_folha_pagamento_periodo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_folha_pagamento_periodo>("CashModelo.cash_conta_pagarcash_folha_pagamento_periodo", "cash_folha_pagamento_periodo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_folha_pagamento_periodo>("CashModelo.cash_conta_pagarcash_folha_pagamento_periodo", "cash_folha_pagamento_periodo", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_folha_pagamentocash_conta_pagar", "cash_folha_pagamento")]
        public EntityCollection<cash_folha_pagamento> cash_folha_pagamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_folha_pagamento>("CashModelo.cash_folha_pagamentocash_conta_pagar", "cash_folha_pagamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_folha_pagamento>("CashModelo.cash_folha_pagamentocash_conta_pagar", "cash_folha_pagamento", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_carteira_cobranca", "cash_carteira_cobranca")]
        public cash_carteira_cobranca cash_carteira_cobranca
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_conta_pagarcash_carteira_cobranca", "cash_carteira_cobranca").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_conta_pagarcash_carteira_cobranca", "cash_carteira_cobranca").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_carteira_cobranca> cash_carteira_cobrancaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_conta_pagarcash_carteira_cobranca", "cash_carteira_cobranca");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_carteira_cobranca>("CashModelo.cash_conta_pagarcash_carteira_cobranca", "cash_carteira_cobranca", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_comissaocash_conta_pagar", "cash_conta_comissao")]
        public EntityCollection<cash_conta_comissao> cash_conta_comissao
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_comissao>("CashModelo.cash_conta_comissaocash_conta_pagar", "cash_conta_comissao");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_comissao>("CashModelo.cash_conta_comissaocash_conta_pagar", "cash_conta_comissao", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar_agrupamento_item")]
        public EntityCollection<cash_conta_pagar_agrupamento_item> cash_conta_pagar_agrupamento_item
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_agrupamento_item>("CashModelo.cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar_agrupamento_item");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_agrupamento_item>("CashModelo.cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar_agrupamento_item", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar_rateio")]
        public EntityCollection<cash_conta_pagar_rateio> cash_conta_pagar_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagarcash_conta_pagar_rateio", "cash_conta_pagar_rateio", value);
                }
            }
        }
    
        #endregion
    }

    #endregion
    
}
