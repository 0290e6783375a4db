namespace Cash
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="geral_unidade_medida")]
    [DataContractAttribute(IsReference=true)]
    public class geral_unidade_medida : EntityObject
    {
        /// <summary>
        /// Create a new geral_unidade_medida object.
        /// </summary>
        /// <param name="codi_unidade_medida">Initial value of the codi_unidade_medida property.</param>
        public static geral_unidade_medida Creategeral_unidade_medida(global::System.Int16 codi_unidade_medida)
        {
            geral_unidade_medida geral_unidade_medida = new geral_unidade_medida();
            geral_unidade_medida.codi_unidade_medida = codi_unidade_medida;
            return geral_unidade_medida;
        }

        private Int16 _codi_unidade_medida;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_unidade_medida
        {
            get
            {
                return _codi_unidade_medida;
            }
            set
            {
                if (_codi_unidade_medida != value)
                {
                    ReportPropertyChanging("codi_unidade_medida");
                    _codi_unidade_medida = StructuralObject.SetValidValue(value, "codi_unidade_medida");
                    ReportPropertyChanged("codi_unidade_medida");
                }
            }
        }
    
        private String _unid_medida;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String unid_medida
        {
            get
            {
                return _unid_medida;
            }
            set
            {
                ReportPropertyChanging("unid_medida");
                _unid_medida = StructuralObject.SetValidValue(value, true, "unid_medida");
                ReportPropertyChanged("unid_medida");
            }
        }
    
        private String _desc_unidade_medida;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_unidade_medida
        {
            get
            {
                return _desc_unidade_medida;
            }
            set
            {
                ReportPropertyChanging("desc_unidade_medida");
                _desc_unidade_medida = StructuralObject.SetValidValue(value, true, "desc_unidade_medida");
                ReportPropertyChanged("desc_unidade_medida");
            }
        }
    }
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="geral_veiculo_maquina")]
    [DataContractAttribute(IsReference=true)]
    public class geral_veiculo_maquina : EntityObject
    {
        /// <summary>
        /// Create a new geral_veiculo_maquina object.
        /// </summary>
        /// <param name="codi_veiculo_maquina">Initial value of the codi_veiculo_maquina property.</param>
        /// <param name="codi_centro_custo_padrao">Initial value of the codi_centro_custo_padrao property.</param>
        public static geral_veiculo_maquina Creategeral_veiculo_maquina(global::System.Int16 codi_veiculo_maquina, global::System.Int16 codi_centro_custo_padrao)
        {
            geral_veiculo_maquina geral_veiculo_maquina = new geral_veiculo_maquina();
            geral_veiculo_maquina.codi_veiculo_maquina = codi_veiculo_maquina;
            geral_veiculo_maquina.codi_centro_custo_padrao = codi_centro_custo_padrao;
            return geral_veiculo_maquina;
        }

        private Int16 _codi_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                if (_codi_veiculo_maquina != value)
                {
                    ReportPropertyChanging("codi_veiculo_maquina");
                    _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                    ReportPropertyChanged("codi_veiculo_maquina");
                }
            }
        }
    
        private Nullable<Int16> _codi_empresa;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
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
    
        private String _desc_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_veiculo_maquina
        {
            get
            {
                return _desc_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("desc_veiculo_maquina");
                _desc_veiculo_maquina = StructuralObject.SetValidValue(value, true, "desc_veiculo_maquina");
                ReportPropertyChanged("desc_veiculo_maquina");
            }
        }
    
        private String _afab_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String afab_veiculo_maquina
        {
            get
            {
                return _afab_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("afab_veiculo_maquina");
                _afab_veiculo_maquina = StructuralObject.SetValidValue(value, true, "afab_veiculo_maquina");
                ReportPropertyChanged("afab_veiculo_maquina");
            }
        }
    
        private String _mode_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mode_veiculo_maquina
        {
            get
            {
                return _mode_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("mode_veiculo_maquina");
                _mode_veiculo_maquina = StructuralObject.SetValidValue(value, true, "mode_veiculo_maquina");
                ReportPropertyChanged("mode_veiculo_maquina");
            }
        }
    
        private String _nume_serie;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_serie
        {
            get
            {
                return _nume_serie;
            }
            set
            {
                ReportPropertyChanging("nume_serie");
                _nume_serie = StructuralObject.SetValidValue(value, true, "nume_serie");
                ReportPropertyChanged("nume_serie");
            }
        }
    
        private String _tipo_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_veiculo_maquina
        {
            get
            {
                return _tipo_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("tipo_veiculo_maquina");
                _tipo_veiculo_maquina = StructuralObject.SetValidValue(value, true, "tipo_veiculo_maquina");
                ReportPropertyChanged("tipo_veiculo_maquina");
            }
        }
    
        private String _tipo_combustivel;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_combustivel
        {
            get
            {
                return _tipo_combustivel;
            }
            set
            {
                ReportPropertyChanging("tipo_combustivel");
                _tipo_combustivel = StructuralObject.SetValidValue(value, true, "tipo_combustivel");
                ReportPropertyChanged("tipo_combustivel");
            }
        }
    
        private String _tipo_marcador;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_marcador
        {
            get
            {
                return _tipo_marcador;
            }
            set
            {
                ReportPropertyChanging("tipo_marcador");
                _tipo_marcador = StructuralObject.SetValidValue(value, true, "tipo_marcador");
                ReportPropertyChanged("tipo_marcador");
            }
        }
    
        private String _obse_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_veiculo_maquina
        {
            get
            {
                return _obse_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("obse_veiculo_maquina");
                _obse_veiculo_maquina = StructuralObject.SetValidValue(value, true, "obse_veiculo_maquina");
                ReportPropertyChanged("obse_veiculo_maquina");
            }
        }
    
        private String _plac_veiculo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_veiculo
        {
            get
            {
                return _plac_veiculo;
            }
            set
            {
                ReportPropertyChanging("plac_veiculo");
                _plac_veiculo = StructuralObject.SetValidValue(value, true, "plac_veiculo");
                ReportPropertyChanged("plac_veiculo");
            }
        }
    
        private String _stat_veiculo_maquina;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String stat_veiculo_maquina
        {
            get
            {
                return _stat_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("stat_veiculo_maquina");
                _stat_veiculo_maquina = StructuralObject.SetValidValue(value, true, "stat_veiculo_maquina");
                ReportPropertyChanged("stat_veiculo_maquina");
            }
        }
    
        private Nullable<Decimal> _hora_km_atual;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> hora_km_atual
        {
            get
            {
                return _hora_km_atual;
            }
            set
            {
                ReportPropertyChanging("hora_km_atual");
                _hora_km_atual = StructuralObject.SetValidValue(value, "hora_km_atual");
                ReportPropertyChanged("hora_km_atual");
            }
        }
    
        private Int16 _codi_centro_custo_padrao;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
    
        private Nullable<DateTime> _data_aquisicao;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_aquisicao
        {
            get
            {
                return _data_aquisicao;
            }
            set
            {
                ReportPropertyChanging("data_aquisicao");
                _data_aquisicao = StructuralObject.SetValidValue(value, "data_aquisicao");
                ReportPropertyChanged("data_aquisicao");
            }
        }
    
        private Nullable<Decimal> _valo_aquisicao;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_aquisicao
        {
            get
            {
                return _valo_aquisicao;
            }
            set
            {
                ReportPropertyChanging("valo_aquisicao");
                _valo_aquisicao = StructuralObject.SetValidValue(value, "valo_aquisicao");
                ReportPropertyChanged("valo_aquisicao");
            }
        }
    
        private Nullable<Int16> _vida_util_meses;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> vida_util_meses
        {
            get
            {
                return _vida_util_meses;
            }
            set
            {
                ReportPropertyChanging("vida_util_meses");
                _vida_util_meses = StructuralObject.SetValidValue(value, "vida_util_meses");
                ReportPropertyChanged("vida_util_meses");
            }
        }
    
        private Nullable<DateTime> _data_baixa;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_baixa
        {
            get
            {
                return _data_baixa;
            }
            set
            {
                ReportPropertyChanging("data_baixa");
                _data_baixa = StructuralObject.SetValidValue(value, "data_baixa");
                ReportPropertyChanged("data_baixa");
            }
        }
    
        private Nullable<Int16> _codi_motorista_operador;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_motorista_operador
        {
            get
            {
                return _codi_motorista_operador;
            }
            set
            {
                ReportPropertyChanging("codi_motorista_operador");
                _codi_motorista_operador = StructuralObject.SetValidValue(value, "codi_motorista_operador");
                ReportPropertyChanged("codi_motorista_operador");
            }
        }
    
        private String _nume_renavam;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_renavam
        {
            get
            {
                return _nume_renavam;
            }
            set
            {
                ReportPropertyChanging("nume_renavam");
                _nume_renavam = StructuralObject.SetValidValue(value, true, "nume_renavam");
                ReportPropertyChanged("nume_renavam");
            }
        }
    
        private Nullable<Boolean> _stat_maquina_colheitadeira;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> stat_maquina_colheitadeira
        {
            get
            {
                return _stat_maquina_colheitadeira;
            }
            set
            {
                ReportPropertyChanging("stat_maquina_colheitadeira");
                _stat_maquina_colheitadeira = StructuralObject.SetValidValue(value, "stat_maquina_colheitadeira");
                ReportPropertyChanged("stat_maquina_colheitadeira");
            }
        }
    
        private String _codi_patrimonio;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String codi_patrimonio
        {
            get
            {
                return _codi_patrimonio;
            }
            set
            {
                ReportPropertyChanging("codi_patrimonio");
                _codi_patrimonio = StructuralObject.SetValidValue(value, true, "codi_patrimonio");
                ReportPropertyChanged("codi_patrimonio");
            }
        }
    
        private Nullable<Int16> _codi_categoria_imobilizado;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_categoria_imobilizado
        {
            get
            {
                return _codi_categoria_imobilizado;
            }
            set
            {
                ReportPropertyChanging("codi_categoria_imobilizado");
                _codi_categoria_imobilizado = StructuralObject.SetValidValue(value, "codi_categoria_imobilizado");
                ReportPropertyChanged("codi_categoria_imobilizado");
            }
        }
    
        private Nullable<Boolean> _stat_aeronave;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> stat_aeronave
        {
            get
            {
                return _stat_aeronave;
            }
            set
            {
                ReportPropertyChanging("stat_aeronave");
                _stat_aeronave = StructuralObject.SetValidValue(value, "stat_aeronave");
                ReportPropertyChanged("stat_aeronave");
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_rateiofrota_veiculo_maquina", "cash_conta_pagar_rateio")]
        public EntityCollection<cash_conta_pagar_rateio> cash_conta_pagar_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagar_rateiofrota_veiculo_maquina", "cash_conta_pagar_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_rateio>("CashModelo.cash_conta_pagar_rateiofrota_veiculo_maquina", "cash_conta_pagar_rateio", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_receber_rateiofrota_veiculo_maquina", "cash_conta_receber_rateio")]
        public EntityCollection<cash_conta_receber_rateio> cash_conta_receber_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber_rateio>("CashModelo.cash_conta_receber_rateiofrota_veiculo_maquina", "cash_conta_receber_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber_rateio>("CashModelo.cash_conta_receber_rateiofrota_veiculo_maquina", "cash_conta_receber_rateio", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "frota_veiculo_maquinacash_conta_corrente_rateio", "cash_conta_corrente_rateio")]
        public EntityCollection<cash_conta_corrente_rateio> cash_conta_corrente_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente_rateio>("CashModelo.frota_veiculo_maquinacash_conta_corrente_rateio", "cash_conta_corrente_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente_rateio>("CashModelo.frota_veiculo_maquinacash_conta_corrente_rateio", "cash_conta_corrente_rateio", value);
                }
            }
        }
    }
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="sistema_banco")]
    [DataContractAttribute(IsReference=true)]
    public class sistema_banco : EntityObject
    {
        /// <summary>
        /// Create a new sistema_banco object.
        /// </summary>
        /// <param name="codi_banco">Initial value of the codi_banco property.</param>
        public static sistema_banco Createsistema_banco(global::System.Int16 codi_banco)
        {
            sistema_banco sistema_banco = new sistema_banco();
            sistema_banco.codi_banco = codi_banco;
            return sistema_banco;
        }

        private Int16 _codi_banco;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_banco
        {
            get
            {
                return _codi_banco;
            }
            set
            {
                if (_codi_banco != value)
                {
                    ReportPropertyChanging("codi_banco");
                    _codi_banco = StructuralObject.SetValidValue(value, "codi_banco");
                    ReportPropertyChanged("codi_banco");
                }
            }
        }
    
        private String _nume_codigo_compensacao;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_codigo_compensacao
        {
            get
            {
                return _nume_codigo_compensacao;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_compensacao");
                _nume_codigo_compensacao = StructuralObject.SetValidValue(value, true, "nume_codigo_compensacao");
                ReportPropertyChanged("nume_codigo_compensacao");
            }
        }
    
        private String _nome_banco;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_banco
        {
            get
            {
                return _nome_banco;
            }
            set
            {
                ReportPropertyChanging("nome_banco");
                _nome_banco = StructuralObject.SetValidValue(value, true, "nome_banco");
                ReportPropertyChanged("nome_banco");
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_chequesistema_banco", "cash_cheque_recebido")]
        public EntityCollection<cash_cheque_recebido> cash_cheque_recebido
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_cheque_recebido>("CashModelo.cash_chequesistema_banco", "cash_cheque_recebido");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_cheque_recebido>("CashModelo.cash_chequesistema_banco", "cash_cheque_recebido", value);
                }
            }
        }
    }
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="sistema_municipio")]
    [DataContractAttribute(IsReference=true)]
    public class sistema_municipio : EntityObject
    {
        /// <summary>
        /// Create a new sistema_municipio object.
        /// </summary>
        /// <param name="codi_municipio">Initial value of the codi_municipio property.</param>
        public static sistema_municipio Createsistema_municipio(global::System.Int16 codi_municipio)
        {
            sistema_municipio sistema_municipio = new sistema_municipio();
            sistema_municipio.codi_municipio = codi_municipio;
            return sistema_municipio;
        }

        private Int16 _codi_municipio;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                if (_codi_municipio != value)
                {
                    ReportPropertyChanging("codi_municipio");
                    _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                    ReportPropertyChanged("codi_municipio");
                }
            }
        }
    
        private String _codi_ibge;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String codi_ibge
        {
            get
            {
                return _codi_ibge;
            }
            set
            {
                ReportPropertyChanging("codi_ibge");
                _codi_ibge = StructuralObject.SetValidValue(value, true, "codi_ibge");
                ReportPropertyChanged("codi_ibge");
            }
        }
    
        private String _nome_municipio;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_municipio
        {
            get
            {
                return _nome_municipio;
            }
            set
            {
                ReportPropertyChanging("nome_municipio");
                _nome_municipio = StructuralObject.SetValidValue(value, true, "nome_municipio");
                ReportPropertyChanged("nome_municipio");
            }
        }
    
        private String _esta_municipio;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String esta_municipio
        {
            get
            {
                return _esta_municipio;
            }
            set
            {
                ReportPropertyChanging("esta_municipio");
                _esta_municipio = StructuralObject.SetValidValue(value, true, "esta_municipio");
                ReportPropertyChanged("esta_municipio");
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_bandeira_cartaosistema_municipio", "cash_bandeira_cartao")]
        public EntityCollection<cash_bandeira_cartao> cash_bandeira_cartao
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_bandeira_cartao>("CashModelo.cash_bandeira_cartaosistema_municipio", "cash_bandeira_cartao");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_bandeira_cartao>("CashModelo.cash_bandeira_cartaosistema_municipio", "cash_bandeira_cartao", value);
                }
            }
        }
    }
}
