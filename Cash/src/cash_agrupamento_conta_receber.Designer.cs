using Titanium;
namespace Cash
{
    #region Entidades
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_agrupamento_conta_receber")]
    public partial class cash_agrupamento_conta_receber : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region M??o de Fábrica
    
        /// <summary>
        /// Criar um novo objeto de cash_agrupamento_conta_receber.
        /// </summary>
        /// <param name="codi_agrupamento_conta_receber">Valor inicial da propriedade do codi_agrupamento_conta_receber.</param>
        /// <param name="data_agrupamento">Valor inicial da propriedade do data_agrupamento.</param>
        /// <param name="data_vencimento">Valor inicial da propriedade do data_vencimento.</param>
        /// <param name="data_recebimento">Valor inicial da propriedade do data_recebimento.</param>
        /// <param name="valo_documento">Valor inicial da propriedade do valo_documento.</param>
        /// <param name="valo_liquido">Valor inicial da propriedade do valo_liquido.</param>
        /// <param name="valo_liquidado">Valor inicial da propriedade do valo_liquidado.</param>
        /// <param name="valo_aberto">Valor inicial da propriedade do valo_aberto.</param>
        /// <param name="situ_conta">Valor inicial da propriedade do situ_conta.</param>
        /// <param name="perc_multa">Valor inicial da propriedade do perc_multa.</param>
        /// <param name="perc_juro_diario">Valor inicial da propriedade do perc_juro_diario.</param>
        /// <param name="data_vencimento_inicial">Valor inicial da propriedade do data_vencimento_inicial.</param>
        /// <param name="data_vencimento_final">Valor inicial da propriedade do data_vencimento_final.</param>
        /// <param name="data_emissao_inicial">Valor inicial da propriedade do data_emissao_inicial.</param>
        /// <param name="data_emissao_final">Valor inicial da propriedade do data_emissao_final.</param>
        /// <param name="data_juros">Valor inicial da propriedade do data_juros.</param>
        /// <param name="perc_acrescimo">Valor inicial da propriedade do perc_acrescimo.</param>
        /// <param name="valo_acrescimo">Valor inicial da propriedade do valo_acrescimo.</param>
        /// <param name="perc_deducao">Valor inicial da propriedade do perc_deducao.</param>
        /// <param name="valo_deducao">Valor inicial da propriedade do valo_deducao.</param>
        /// <param name="codi_nfe">Valor inicial da propriedade do codi_nfe.</param>
        /// <param name="nume_nfe">Valor inicial da propriedade do nume_nfe.</param>
        /// <param name="stat_entra_cartao_deb_cred">Valor inicial da propriedade do stat_entra_cartao_deb_cred.</param>
        /// <param name="codi_nfce">Valor inicial da propriedade do codi_nfce.</param>
        /// <param name="nume_nfce">Valor inicial da propriedade do nume_nfce.</param>
        public static cash_agrupamento_conta_receber Createcash_agrupamento_conta_receber(global::System.Int32 codi_agrupamento_conta_receber, global::System.DateTime data_agrupamento, global::System.DateTime data_vencimento, global::System.DateTime data_recebimento, global::System.Decimal valo_documento, global::System.Decimal valo_liquido, global::System.Decimal valo_liquidado, global::System.Decimal valo_aberto, global::System.String situ_conta, global::System.Decimal perc_multa, global::System.Decimal perc_juro_diario, global::System.DateTime data_vencimento_inicial, global::System.DateTime data_vencimento_final, global::System.DateTime data_emissao_inicial, global::System.DateTime data_emissao_final, global::System.DateTime data_juros, global::System.Decimal perc_acrescimo, global::System.Decimal valo_acrescimo, global::System.Decimal perc_deducao, global::System.Decimal valo_deducao, global::System.Int32 codi_nfe, global::System.Int32 nume_nfe, global::System.Boolean stat_entra_cartao_deb_cred, global::System.Int32 codi_nfce, global::System.Int32 nume_nfce)
        {
            cash_agrupamento_conta_receber cash_agrupamento_conta_receber = new cash_agrupamento_conta_receber();
            cash_agrupamento_conta_receber.codi_agrupamento_conta_receber = codi_agrupamento_conta_receber;
            cash_agrupamento_conta_receber.data_agrupamento = data_agrupamento;
            cash_agrupamento_conta_receber.data_vencimento = data_vencimento;
            cash_agrupamento_conta_receber.data_recebimento = data_recebimento;
            cash_agrupamento_conta_receber.valo_documento = valo_documento;
            cash_agrupamento_conta_receber.valo_liquido = valo_liquido;
            cash_agrupamento_conta_receber.valo_liquidado = valo_liquidado;
            cash_agrupamento_conta_receber.valo_aberto = valo_aberto;
            cash_agrupamento_conta_receber.situ_conta = situ_conta;
            cash_agrupamento_conta_receber.perc_multa = perc_multa;
            cash_agrupamento_conta_receber.perc_juro_diario = perc_juro_diario;
            cash_agrupamento_conta_receber.data_vencimento_inicial = data_vencimento_inicial;
            cash_agrupamento_conta_receber.data_vencimento_final = data_vencimento_final;
            cash_agrupamento_conta_receber.data_emissao_inicial = data_emissao_inicial;
            cash_agrupamento_conta_receber.data_emissao_final = data_emissao_final;
            cash_agrupamento_conta_receber.data_juros = data_juros;
            cash_agrupamento_conta_receber.perc_acrescimo = perc_acrescimo;
            cash_agrupamento_conta_receber.valo_acrescimo = valo_acrescimo;
            cash_agrupamento_conta_receber.perc_deducao = perc_deducao;
            cash_agrupamento_conta_receber.valo_deducao = valo_deducao;
            cash_agrupamento_conta_receber.codi_nfe = codi_nfe;
            cash_agrupamento_conta_receber.nume_nfe = nume_nfe;
            cash_agrupamento_conta_receber.stat_entra_cartao_deb_cred = stat_entra_cartao_deb_cred;
            cash_agrupamento_conta_receber.codi_nfce = codi_nfce;
            cash_agrupamento_conta_receber.nume_nfce = nume_nfce;
            return cash_agrupamento_conta_receber;
        }

        #endregion

        #region M??o Simples de Propriedades Primitivas
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_agrupamento_conta_receber
        {
            get
            {
                return _codi_agrupamento_conta_receber;
            }
            set
            {
                if (_codi_agrupamento_conta_receber != value)
                {
                    OncodigoagrupamentoContaReceberChanging(value);
                    ReportPropertyChanging("codi_agrupamento_conta_receber");
                    _codi_agrupamento_conta_receber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber");
                    ReportPropertyChanged("codi_agrupamento_conta_receber");
                    OncodigoagrupamentoContaReceberChanged();
                }
            }
        }
        private global::System.Int32 _codi_agrupamento_conta_receber;
        partial void OncodigoagrupamentoContaReceberChanging(global::System.Int32 value);
        partial void OncodigoagrupamentoContaReceberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                Oncodi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                Oncodi_relacionamentoChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_relacionamento;
        partial void Oncodi_relacionamentoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_relacionamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_carteira_cobranca
        {
            get
            {
                return _codi_carteira_cobranca;
            }
            set
            {
                Oncodi_carteira_cobrancaChanging(value);
                ReportPropertyChanging("codi_carteira_cobranca");
                _codi_carteira_cobranca = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_carteira_cobranca");
                ReportPropertyChanged("codi_carteira_cobranca");
                Oncodi_carteira_cobrancaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_carteira_cobranca;
        partial void Oncodi_carteira_cobrancaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_carteira_cobrancaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_agrupamento
        {
            get
            {
                return _data_agrupamento;
            }
            set
            {
                Ondata_agrupamentoChanging(value);
                ReportPropertyChanging("data_agrupamento");
                _data_agrupamento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_agrupamento");
                ReportPropertyChanged("data_agrupamento");
                Ondata_agrupamentoChanged();
            }
        }
        private global::System.DateTime _data_agrupamento;
        partial void Ondata_agrupamentoChanging(global::System.DateTime value);
        partial void Ondata_agrupamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_vencimento
        {
            get
            {
                return _data_vencimento;
            }
            set
            {
                Ondata_vencimentoChanging(value);
                ReportPropertyChanging("data_vencimento");
                _data_vencimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_vencimento");
                ReportPropertyChanged("data_vencimento");
                Ondata_vencimentoChanged();
            }
        }
        private global::System.DateTime _data_vencimento;
        partial void Ondata_vencimentoChanging(global::System.DateTime value);
        partial void Ondata_vencimentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_recebimento
        {
            get
            {
                return _data_recebimento;
            }
            set
            {
                Ondata_recebimentoChanging(value);
                ReportPropertyChanging("data_recebimento");
                _data_recebimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_recebimento");
                ReportPropertyChanged("data_recebimento");
                Ondata_recebimentoChanged();
            }
        }
        private global::System.DateTime _data_recebimento;
        partial void Ondata_recebimentoChanging(global::System.DateTime value);
        partial void Ondata_recebimentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_documento
        {
            get
            {
                return _valo_documento;
            }
            set
            {
                Onvalo_documentoChanging(value);
                ReportPropertyChanging("valo_documento");
                _valo_documento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_documento");
                ReportPropertyChanged("valo_documento");
                Onvalo_documentoChanged();
            }
        }
        private global::System.Decimal _valo_documento;
        partial void Onvalo_documentoChanging(global::System.Decimal value);
        partial void Onvalo_documentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_liquido
        {
            get
            {
                return _valo_liquido;
            }
            set
            {
                Onvalo_liquidoChanging(value);
                ReportPropertyChanging("valo_liquido");
                _valo_liquido = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_liquido");
                ReportPropertyChanged("valo_liquido");
                Onvalo_liquidoChanged();
            }
        }
        private global::System.Decimal _valo_liquido;
        partial void Onvalo_liquidoChanging(global::System.Decimal value);
        partial void Onvalo_liquidoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_liquidado
        {
            get
            {
                return _valo_liquidado;
            }
            set
            {
                Onvalo_liquidadoChanging(value);
                ReportPropertyChanging("valo_liquidado");
                _valo_liquidado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_liquidado");
                ReportPropertyChanged("valo_liquidado");
                Onvalo_liquidadoChanged();
            }
        }
        private global::System.Decimal _valo_liquidado;
        partial void Onvalo_liquidadoChanging(global::System.Decimal value);
        partial void Onvalo_liquidadoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_aberto
        {
            get
            {
                return _valo_aberto;
            }
            set
            {
                Onvalo_abertoChanging(value);
                ReportPropertyChanging("valo_aberto");
                _valo_aberto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_aberto");
                ReportPropertyChanged("valo_aberto");
                Onvalo_abertoChanged();
            }
        }
        private global::System.Decimal _valo_aberto;
        partial void Onvalo_abertoChanging(global::System.Decimal value);
        partial void Onvalo_abertoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String situ_conta
        {
            get
            {
                return _situ_conta;
            }
            set
            {
                Onsitu_contaChanging(value);
                ReportPropertyChanging("situ_conta");
                _situ_conta = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "situ_conta");
                ReportPropertyChanged("situ_conta");
                Onsitu_contaChanged();
            }
        }
        private global::System.String _situ_conta;
        partial void Onsitu_contaChanging(global::System.String value);
        partial void Onsitu_contaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_multa
        {
            get
            {
                return _perc_multa;
            }
            set
            {
                Onperc_multaChanging(value);
                ReportPropertyChanging("perc_multa");
                _perc_multa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_multa");
                ReportPropertyChanged("perc_multa");
                Onperc_multaChanged();
            }
        }
        private global::System.Decimal _perc_multa;
        partial void Onperc_multaChanging(global::System.Decimal value);
        partial void Onperc_multaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_juro_diario
        {
            get
            {
                return _perc_juro_diario;
            }
            set
            {
                Onperc_juro_diarioChanging(value);
                ReportPropertyChanging("perc_juro_diario");
                _perc_juro_diario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_juro_diario");
                ReportPropertyChanged("perc_juro_diario");
                Onperc_juro_diarioChanged();
            }
        }
        private global::System.Decimal _perc_juro_diario;
        partial void Onperc_juro_diarioChanging(global::System.Decimal value);
        partial void Onperc_juro_diarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String obse_documento
        {
            get
            {
                return _obse_documento;
            }
            set
            {
                Onobse_documentoChanging(value);
                ReportPropertyChanging("obse_documento");
                _obse_documento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "obse_documento");
                ReportPropertyChanged("obse_documento");
                Onobse_documentoChanged();
            }
        }
        private global::System.String _obse_documento;
        partial void Onobse_documentoChanging(global::System.String value);
        partial void Onobse_documentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_vencimento_inicial
        {
            get
            {
                return _data_vencimento_inicial;
            }
            set
            {
                Ondata_vencimento_inicialChanging(value);
                ReportPropertyChanging("data_vencimento_inicial");
                _data_vencimento_inicial = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_vencimento_inicial");
                ReportPropertyChanged("data_vencimento_inicial");
                Ondata_vencimento_inicialChanged();
            }
        }
        private global::System.DateTime _data_vencimento_inicial;
        partial void Ondata_vencimento_inicialChanging(global::System.DateTime value);
        partial void Ondata_vencimento_inicialChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_vencimento_final
        {
            get
            {
                return _data_vencimento_final;
            }
            set
            {
                Ondata_vencimento_finalChanging(value);
                ReportPropertyChanging("data_vencimento_final");
                _data_vencimento_final = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_vencimento_final");
                ReportPropertyChanged("data_vencimento_final");
                Ondata_vencimento_finalChanged();
            }
        }
        private global::System.DateTime _data_vencimento_final;
        partial void Ondata_vencimento_finalChanging(global::System.DateTime value);
        partial void Ondata_vencimento_finalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_emissao_inicial
        {
            get
            {
                return _data_emissao_inicial;
            }
            set
            {
                Ondata_emissao_inicialChanging(value);
                ReportPropertyChanging("data_emissao_inicial");
                _data_emissao_inicial = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_emissao_inicial");
                ReportPropertyChanged("data_emissao_inicial");
                Ondata_emissao_inicialChanged();
            }
        }
        private global::System.DateTime _data_emissao_inicial;
        partial void Ondata_emissao_inicialChanging(global::System.DateTime value);
        partial void Ondata_emissao_inicialChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_emissao_final
        {
            get
            {
                return _data_emissao_final;
            }
            set
            {
                Ondata_emissao_finalChanging(value);
                ReportPropertyChanging("data_emissao_final");
                _data_emissao_final = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_emissao_final");
                ReportPropertyChanged("data_emissao_final");
                Ondata_emissao_finalChanged();
            }
        }
        private global::System.DateTime _data_emissao_final;
        partial void Ondata_emissao_finalChanging(global::System.DateTime value);
        partial void Ondata_emissao_finalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime data_juros
        {
            get
            {
                return _data_juros;
            }
            set
            {
                Ondata_jurosChanging(value);
                ReportPropertyChanging("data_juros");
                _data_juros = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_juros");
                ReportPropertyChanged("data_juros");
                Ondata_jurosChanged();
            }
        }
        private global::System.DateTime _data_juros;
        partial void Ondata_jurosChanging(global::System.DateTime value);
        partial void Ondata_jurosChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_carteira_cobranca_agrupar
        {
            get
            {
                return _codi_carteira_cobranca_agrupar;
            }
            set
            {
                Oncodi_carteira_cobranca_agruparChanging(value);
                ReportPropertyChanging("codi_carteira_cobranca_agrupar");
                _codi_carteira_cobranca_agrupar = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_carteira_cobranca_agrupar");
                ReportPropertyChanged("codi_carteira_cobranca_agrupar");
                Oncodi_carteira_cobranca_agruparChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_carteira_cobranca_agrupar;
        partial void Oncodi_carteira_cobranca_agruparChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_carteira_cobranca_agruparChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_acrescimo
        {
            get
            {
                return _perc_acrescimo;
            }
            set
            {
                Onperc_acrescimoChanging(value);
                ReportPropertyChanging("perc_acrescimo");
                _perc_acrescimo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_acrescimo");
                ReportPropertyChanged("perc_acrescimo");
                Onperc_acrescimoChanged();
            }
        }
        private global::System.Decimal _perc_acrescimo;
        partial void Onperc_acrescimoChanging(global::System.Decimal value);
        partial void Onperc_acrescimoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_acrescimo
        {
            get
            {
                return _valo_acrescimo;
            }
            set
            {
                Onvalo_acrescimoChanging(value);
                ReportPropertyChanging("valo_acrescimo");
                _valo_acrescimo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_acrescimo");
                ReportPropertyChanged("valo_acrescimo");
                Onvalo_acrescimoChanged();
            }
        }
        private global::System.Decimal _valo_acrescimo;
        partial void Onvalo_acrescimoChanging(global::System.Decimal value);
        partial void Onvalo_acrescimoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_deducao
        {
            get
            {
                return _perc_deducao;
            }
            set
            {
                Onperc_deducaoChanging(value);
                ReportPropertyChanging("perc_deducao");
                _perc_deducao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_deducao");
                ReportPropertyChanged("perc_deducao");
                Onperc_deducaoChanged();
            }
        }
        private global::System.Decimal _perc_deducao;
        partial void Onperc_deducaoChanging(global::System.Decimal value);
        partial void Onperc_deducaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_deducao
        {
            get
            {
                return _valo_deducao;
            }
            set
            {
                Onvalo_deducaoChanging(value);
                ReportPropertyChanging("valo_deducao");
                _valo_deducao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_deducao");
                ReportPropertyChanged("valo_deducao");
                Onvalo_deducaoChanged();
            }
        }
        private global::System.Decimal _valo_deducao;
        partial void Onvalo_deducaoChanging(global::System.Decimal value);
        partial void Onvalo_deducaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_nfe
        {
            get
            {
                return _codi_nfe;
            }
            set
            {
                Oncodi_nfeChanging(value);
                ReportPropertyChanging("codi_nfe");
                _codi_nfe = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_nfe");
                ReportPropertyChanged("codi_nfe");
                Oncodi_nfeChanged();
            }
        }
        private global::System.Int32 _codi_nfe;
        partial void Oncodi_nfeChanging(global::System.Int32 value);
        partial void Oncodi_nfeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_nfe
        {
            get
            {
                return _nume_nfe;
            }
            set
            {
                Onnume_nfeChanging(value);
                ReportPropertyChanging("nume_nfe");
                _nume_nfe = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_nfe");
                ReportPropertyChanged("nume_nfe");
                Onnume_nfeChanged();
            }
        }
        private global::System.Int32 _nume_nfe;
        partial void Onnume_nfeChanging(global::System.Int32 value);
        partial void Onnume_nfeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_entra_cartao_deb_cred
        {
            get
            {
                return _stat_entra_cartao_deb_cred;
            }
            set
            {
                Onstat_entra_cartao_deb_credChanging(value);
                ReportPropertyChanging("stat_entra_cartao_deb_cred");
                _stat_entra_cartao_deb_cred = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_entra_cartao_deb_cred");
                ReportPropertyChanged("stat_entra_cartao_deb_cred");
                Onstat_entra_cartao_deb_credChanged();
            }
        }
        private global::System.Boolean _stat_entra_cartao_deb_cred;
        partial void Onstat_entra_cartao_deb_credChanging(global::System.Boolean value);
        partial void Onstat_entra_cartao_deb_credChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_boleto
        {
            get
            {
                return _nume_boleto;
            }
            set
            {
                Onnume_boletoChanging(value);
                ReportPropertyChanging("nume_boleto");
                _nume_boleto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_boleto");
                ReportPropertyChanged("nume_boleto");
                Onnume_boletoChanged();
            }
        }
        private global::System.String _nume_boleto;
        partial void Onnume_boletoChanging(global::System.String value);
        partial void Onnume_boletoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String info_adicional_boleto
        {
            get
            {
                return _info_adicional_boleto;
            }
            set
            {
                Oninfo_adicional_boletoChanging(value);
                ReportPropertyChanging("info_adicional_boleto");
                _info_adicional_boleto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "info_adicional_boleto");
                ReportPropertyChanged("info_adicional_boleto");
                Oninfo_adicional_boletoChanged();
            }
        }
        private global::System.String _info_adicional_boleto;
        partial void Oninfo_adicional_boletoChanging(global::System.String value);
        partial void Oninfo_adicional_boletoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_nfce
        {
            get
            {
                return _codi_nfce;
            }
            set
            {
                Oncodi_nfceChanging(value);
                ReportPropertyChanging("codi_nfce");
                _codi_nfce = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_nfce");
                ReportPropertyChanged("codi_nfce");
                Oncodi_nfceChanged();
            }
        }
        private global::System.Int32 _codi_nfce;
        partial void Oncodi_nfceChanging(global::System.Int32 value);
        partial void Oncodi_nfceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_nfce
        {
            get
            {
                return _nume_nfce;
            }
            set
            {
                Onnume_nfceChanging(value);
                ReportPropertyChanging("nume_nfce");
                _nume_nfce = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_nfce");
                ReportPropertyChanged("nume_nfce");
                Onnume_nfceChanged();
            }
        }
        private global::System.Int32 _nume_nfce;
        partial void Onnume_nfceChanging(global::System.Int32 value);
        partial void Onnume_nfceChanged();

        #endregion
    
        #region M??o de Propriedades de Navegação
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber_item")]
        public global::System.Data.Objects.DataClasses.EntityCollection<cash_agrupamento_conta_receber_item> cash_agrupamento_conta_receber_item
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_agrupamento_conta_receber_item>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber_item");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_agrupamento_conta_receber_item>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_item", "cash_agrupamento_conta_receber_item", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "geral_relacionamentocash_agrupamento_conta_receber", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_agrupamento_conta_receber", "geral_relacionamento").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_agrupamento_conta_receber", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_agrupamento_conta_receber", "geral_relacionamento");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_agrupamento_conta_receber", "geral_relacionamento", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebiment" +
            "o", "cash_agrupamento_conta_receber_recebimento")]
        public global::System.Data.Objects.DataClasses.EntityCollection<cash_agrupamento_conta_receber_recebimento> cash_agrupamento_conta_receber_recebimento
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebimento", "cash_agrupamento_conta_receber_recebimento");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_agrupamento_conta_receber_recebimento>("CashModelo.cash_agrupamento_conta_recebercash_agrupamento_conta_receber_recebiment" +
                            "o", "cash_agrupamento_conta_receber_recebimento", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_carteira_cobrancacash_agrupamento_conta_receber", "cash_carteira_cobranca")]
        public cash_carteira_cobranca cash_carteira_cobranca
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_agrupamento_conta_receber", "cash_carteira_cobranca").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_agrupamento_conta_receber", "cash_carteira_cobranca").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<cash_carteira_cobranca> cash_carteira_cobrancaReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_agrupamento_conta_receber", "cash_carteira_cobranca");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_carteira_cobranca>("CashModelo.cash_carteira_cobrancacash_agrupamento_conta_receber", "cash_carteira_cobranca", value);
                }
            }
        }

        #endregion
    }

    #endregion

}
