using Titanium;
namespace Cash
{
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_folha_pagamento_periodo")]
    [global::System.Serializable()]
    public partial class cash_folha_pagamento_periodo : global::System.Data.Objects.DataClasses.EntityObject
    {
        public static cash_folha_pagamento_periodo Createcash_folha_pagamento_periodo(int codi_folha_pagamento_periodo)
        {
            cash_folha_pagamento_periodo cash_folha_pagamento_periodo = new cash_folha_pagamento_periodo();
            cash_folha_pagamento_periodo.codi_folha_pagamento_periodo = codi_folha_pagamento_periodo;
            return cash_folha_pagamento_periodo;
        }
    
        #region Primitive Properties
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int codi_folha_pagamento_periodo
        {
            get
            {
                return _codi_folha_pagamento_periodo;
            }
            set
            {
                if (_codi_folha_pagamento_periodo != value)
                {
                    Oncodi_folha_pagamento_periodoChanging(value);
                    ReportPropertyChanging("codi_folha_pagamento_periodo");
                    _codi_folha_pagamento_periodo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_folha_pagamento_periodo");
                    ReportPropertyChanged("codi_folha_pagamento_periodo");
                    Oncodi_folha_pagamento_periodoChanged();
                }
            }
        }
        private int _codi_folha_pagamento_periodo;
        partial void Oncodi_folha_pagamento_periodoChanging(int value);
        partial void Oncodi_folha_pagamento_periodoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> codi_funcionario
        {
            get
            {
                return _codi_funcionario;
            }
            set
            {
                Oncodi_funcionarioChanging(value);
                ReportPropertyChanging("codi_funcionario");
                _codi_funcionario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
                Oncodi_funcionarioChanged();
            }
        }
        private global::System.Nullable<short> _codi_funcionario;
        partial void Oncodi_funcionarioChanging(global::System.Nullable<short> value);
        partial void Oncodi_funcionarioChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_termino_periodo
        {
            get
            {
                return _data_termino_periodo;
            }
            set
            {
                Ondata_termino_periodoChanging(value);
                ReportPropertyChanging("data_termino_periodo");
                _data_termino_periodo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_termino_periodo");
                ReportPropertyChanged("data_termino_periodo");
                Ondata_termino_periodoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_termino_periodo;
        partial void Ondata_termino_periodoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_termino_periodoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> valo_encerramento
        {
            get
            {
                return _valo_encerramento;
            }
            set
            {
                Onvalo_encerramentoChanging(value);
                ReportPropertyChanging("valo_encerramento");
                _valo_encerramento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_encerramento");
                ReportPropertyChanged("valo_encerramento");
                Onvalo_encerramentoChanged();
            }
        }
        private global::System.Nullable<decimal> _valo_encerramento;
        partial void Onvalo_encerramentoChanging(global::System.Nullable<decimal> value);
        partial void Onvalo_encerramentoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> codi_conta_pagar_destino
        {
            get
            {
                return _codi_conta_pagar_destino;
            }
            set
            {
                Oncodi_conta_pagar_destinoChanging(value);
                ReportPropertyChanging("codi_conta_pagar_destino");
                _codi_conta_pagar_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_pagar_destino");
                ReportPropertyChanged("codi_conta_pagar_destino");
                Oncodi_conta_pagar_destinoChanged();
            }
        }
        private global::System.Nullable<int> _codi_conta_pagar_destino;
        partial void Oncodi_conta_pagar_destinoChanging(global::System.Nullable<int> value);
        partial void Oncodi_conta_pagar_destinoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> codi_transferencia_saldo_devedor
        {
            get
            {
                return _codi_transferencia_saldo_devedor;
            }
            set
            {
                Oncodi_transferencia_saldo_devedorChanging(value);
                ReportPropertyChanging("codi_transferencia_saldo_devedor");
                _codi_transferencia_saldo_devedor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_transferencia_saldo_devedor");
                ReportPropertyChanged("codi_transferencia_saldo_devedor");
                Oncodi_transferencia_saldo_devedorChanged();
            }
        }
        private global::System.Nullable<int> _codi_transferencia_saldo_devedor;
        partial void Oncodi_transferencia_saldo_devedorChanging(global::System.Nullable<int> value);
        partial void Oncodi_transferencia_saldo_devedorChanged();
        #endregion

    
        #region Navigation Properties
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagarcash_folha_pagamento_periodo", "cash_conta_pagar")]
        public cash_conta_pagar cash_conta_pagar
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento_periodo", "cash_conta_pagar").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento_periodo", "cash_conta_pagar").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<cash_conta_pagar> cash_conta_pagarReference

        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento_periodo", "cash_conta_pagar");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagarcash_folha_pagamento_periodo", "cash_conta_pagar", value);
                }
            }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "geral_funcionariocash_folha_pagamento_periodo", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_pagamento_periodo", "geral_funcionario").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_pagamento_periodo", "geral_funcionario").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<geral_funcionario> geral_funcionarioReference

        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_pagamento_periodo", "geral_funcionario");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("CashModelo.geral_funcionariocash_folha_pagamento_periodo", "geral_funcionario", value);
                }
            }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento")]
        public global::System.Data.Objects.DataClasses.EntityCollection<cash_folha_pagamento> cash_folha_pagamento
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_folha_pagamento>("CashModelo.cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_folha_pagamento>("CashModelo.cash_folha_pagamento_periodocash_folha_pagamento", "cash_folha_pagamento", value);
                }
            }
        }
        #endregion
    
    }
}
