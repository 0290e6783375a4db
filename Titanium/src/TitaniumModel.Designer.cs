namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="frota_pesagem")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class frota_pesagem : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new frota_pesagem object.
        /// </summary>
        /// <param name="codi_pesagem">Initial value of the codi_pesagem property.</param>
        /// <param name="peso_bruto_carga">Initial value of the peso_bruto_carga property.</param>
        /// <param name="peso_tara_veiculo">Initial value of the peso_tara_veiculo property.</param>
        /// <param name="perc_umidade">Initial value of the perc_umidade property.</param>
        /// <param name="peso_desconto_umidade">Initial value of the peso_desconto_umidade property.</param>
        /// <param name="perc_impureza">Initial value of the perc_impureza property.</param>
        /// <param name="peso_desconto_impureza">Initial value of the peso_desconto_impureza property.</param>
        /// <param name="perc_avariado">Initial value of the perc_avariado property.</param>
        /// <param name="peso_desconto_avariado">Initial value of the peso_desconto_avariado property.</param>
        /// <param name="stat_exclusao">Initial value of the stat_exclusao property.</param>
        public static frota_pesagem Createfrota_pesagem(global::System.Int32 codi_pesagem, global::System.Int32 peso_bruto_carga, global::System.Int32 peso_tara_veiculo, global::System.Decimal perc_umidade, global::System.Int32 peso_desconto_umidade, global::System.Decimal perc_impureza, global::System.Int32 peso_desconto_impureza, global::System.Decimal perc_avariado, global::System.Int32 peso_desconto_avariado, global::System.Boolean stat_exclusao)
        {
            frota_pesagem frota_pesagem = new frota_pesagem();
            frota_pesagem.codi_pesagem = codi_pesagem;
            frota_pesagem.peso_bruto_carga = peso_bruto_carga;
            frota_pesagem.peso_tara_veiculo = peso_tara_veiculo;
            frota_pesagem.perc_umidade = perc_umidade;
            frota_pesagem.peso_desconto_umidade = peso_desconto_umidade;
            frota_pesagem.perc_impureza = perc_impureza;
            frota_pesagem.peso_desconto_impureza = peso_desconto_impureza;
            frota_pesagem.perc_avariado = perc_avariado;
            frota_pesagem.peso_desconto_avariado = peso_desconto_avariado;
            frota_pesagem.stat_exclusao = stat_exclusao;
            return frota_pesagem;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_pesagem
        {
            get
            {
                return _codi_pesagem;
            }
            set
            {
                if (_codi_pesagem != value)
                {
                    Oncodi_pesagemChanging(value);
                    ReportPropertyChanging("codi_pesagem");
                    _codi_pesagem = StructuralObject.SetValidValue(value, "codi_pesagem");
                    ReportPropertyChanged("codi_pesagem");
                    Oncodi_pesagemChanged();
                }
            }
        }
        private global::System.Int32 _codi_pesagem;
        partial void Oncodi_pesagemChanging(global::System.Int32 value);
        partial void Oncodi_pesagemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_transportador
        {
            get
            {
                return _codi_transportador;
            }
            set
            {
                Oncodi_transportadorChanging(value);
                ReportPropertyChanging("codi_transportador");
                _codi_transportador = StructuralObject.SetValidValue(value, "codi_transportador");
                ReportPropertyChanged("codi_transportador");
                Oncodi_transportadorChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_transportador;
        partial void Oncodi_transportadorChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_transportadorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_especie
        {
            get
            {
                return _codi_especie;
            }
            set
            {
                Oncodi_especieChanging(value);
                ReportPropertyChanging("codi_especie");
                _codi_especie = StructuralObject.SetValidValue(value, "codi_especie");
                ReportPropertyChanged("codi_especie");
                Oncodi_especieChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_especie;
        partial void Oncodi_especieChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_especieChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_usuario
        {
            get
            {
                return _nome_usuario;
            }
            set
            {
                Onome_usuarioChanging(value);
                ReportPropertyChanging("nome_usuario");
                _nome_usuario = StructuralObject.SetValidValue(value, true, "nome_usuario");
                ReportPropertyChanged("nome_usuario");
                Onome_usuarioChanged();
            }
        }
        private global::System.String _nome_usuario;
        partial void Onome_usuarioChanging(global::System.String value);
        partial void Onome_usuarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_operacao
        {
            get
            {
                return _desc_operacao;
            }
            set
            {
                Odesc_operacaoChanging(value);
                ReportPropertyChanging("desc_operacao");
                _desc_operacao = StructuralObject.SetValidValue(value, true, "desc_operacao");
                ReportPropertyChanged("desc_operacao");
                Odesc_operacaoChanged();
            }
        }
        private global::System.String _desc_operacao;
        partial void Odesc_operacaoChanging(global::System.String value);
        partial void Odesc_operacaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String orig_carga
        {
            get
            {
                return _orig_carga;
            }
            set
            {
                Oorig_cargaChanging(value);
                ReportPropertyChanging("orig_carga");
                _orig_carga = StructuralObject.SetValidValue(value, true, "orig_carga");
                ReportPropertyChanged("orig_carga");
                Oorig_cargaChanged();
            }
        }
        private global::System.String _orig_carga;
        partial void Oorig_cargaChanging(global::System.String value);
        partial void Oorig_cargaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String dest_carga
        {
            get
            {
                return _dest_carga;
            }
            set
            {
                Odest_cargaChanging(value);
                ReportPropertyChanging("dest_carga");
                _dest_carga = StructuralObject.SetValidValue(value, true, "dest_carga");
                ReportPropertyChanged("dest_carga");
                Odest_cargaChanged();
            }
        }
        private global::System.String _dest_carga;
        partial void Odest_cargaChanging(global::System.String value);
        partial void Odest_cargaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_produto
        {
            get
            {
                return _desc_produto;
            }
            set
            {
                Odesc_produtoChanging(value);
                ReportPropertyChanging("desc_produto");
                _desc_produto = StructuralObject.SetValidValue(value, true, "desc_produto");
                ReportPropertyChanged("desc_produto");
                Odesc_produtoChanged();
            }
        }
        private global::System.String _desc_produto;
        partial void Odesc_produtoChanging(global::System.String value);
        partial void Odesc_produtoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_entrada
        {
            get
            {
                return _data_hora_entrada;
            }
            set
            {
                Odata_hora_entradaChanging(value);
                ReportPropertyChanging("data_hora_entrada");
                _data_hora_entrada = StructuralObject.SetValidValue(value, "data_hora_entrada");
                ReportPropertyChanged("data_hora_entrada");
                Odata_hora_entradaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_hora_entrada;
        partial void Odata_hora_entradaChanging(Nullable<global::System.DateTime> value);
        partial void Odata_hora_entradaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_saida
        {
            get
            {
                return _data_hora_saida;
            }
            set
            {
                Odata_hora_saidaChanging(value);
                ReportPropertyChanging("data_hora_saida");
                _data_hora_saida = StructuralObject.SetValidValue(value, "data_hora_saida");
                ReportPropertyChanged("data_hora_saida");
                Odata_hora_saidaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_hora_saida;
        partial void Odata_hora_saidaChanging(Nullable<global::System.DateTime> value);
        partial void Odata_hora_saidaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 peso_bruto_carga
        {
            get
            {
                return _peso_bruto_carga;
            }
            set
            {
                Opeso_bruto_cargaChanging(value);
                ReportPropertyChanging("peso_bruto_carga");
                _peso_bruto_carga = StructuralObject.SetValidValue(value, "peso_bruto_carga");
                ReportPropertyChanged("peso_bruto_carga");
                Opeso_bruto_cargaChanged();
            }
        }
        private global::System.Int32 _peso_bruto_carga;
        partial void Opeso_bruto_cargaChanging(global::System.Int32 value);
        partial void Opeso_bruto_cargaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 peso_tara_veiculo
        {
            get
            {
                return _peso_tara_veiculo;
            }
            set
            {
                Opeso_tara_veiculoChanging(value);
                ReportPropertyChanging("peso_tara_veiculo");
                _peso_tara_veiculo = StructuralObject.SetValidValue(value, "peso_tara_veiculo");
                ReportPropertyChanged("peso_tara_veiculo");
                Opeso_tara_veiculoChanged();
            }
        }
        private global::System.Int32 _peso_tara_veiculo;
        partial void Opeso_tara_veiculoChanging(global::System.Int32 value);
        partial void Opeso_tara_veiculoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_umidade
        {
            get
            {
                return _perc_umidade;
            }
            set
            {
                Operc_umidadeChanging(value);
                ReportPropertyChanging("perc_umidade");
                _perc_umidade = StructuralObject.SetValidValue(value, "perc_umidade");
                ReportPropertyChanged("perc_umidade");
                Operc_umidadeChanged();
            }
        }
        private global::System.Decimal _perc_umidade;
        partial void Operc_umidadeChanging(global::System.Decimal value);
        partial void Operc_umidadeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 peso_desconto_umidade
        {
            get
            {
                return _peso_desconto_umidade;
            }
            set
            {
                Opeso_desconto_umidadeChanging(value);
                ReportPropertyChanging("peso_desconto_umidade");
                _peso_desconto_umidade = StructuralObject.SetValidValue(value, "peso_desconto_umidade");
                ReportPropertyChanged("peso_desconto_umidade");
                Opeso_desconto_umidadeChanged();
            }
        }
        private global::System.Int32 _peso_desconto_umidade;
        partial void Opeso_desconto_umidadeChanging(global::System.Int32 value);
        partial void Opeso_desconto_umidadeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_impureza
        {
            get
            {
                return _perc_impureza;
            }
            set
            {
                Operc_impurezaChanging(value);
                ReportPropertyChanging("perc_impureza");
                _perc_impureza = StructuralObject.SetValidValue(value, "perc_impureza");
                ReportPropertyChanged("perc_impureza");
                Operc_impurezaChanged();
            }
        }
        private global::System.Decimal _perc_impureza;
        partial void Operc_impurezaChanging(global::System.Decimal value);
        partial void Operc_impurezaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 peso_desconto_impureza
        {
            get
            {
                return _peso_desconto_impureza;
            }
            set
            {
                Opeso_desconto_impurezaChanging(value);
                ReportPropertyChanging("peso_desconto_impureza");
                _peso_desconto_impureza = StructuralObject.SetValidValue(value, "peso_desconto_impureza");
                ReportPropertyChanged("peso_desconto_impureza");
                Opeso_desconto_impurezaChanged();
            }
        }
        private global::System.Int32 _peso_desconto_impureza;
        partial void Opeso_desconto_impurezaChanging(global::System.Int32 value);
        partial void Opeso_desconto_impurezaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_avariado
        {
            get
            {
                return _perc_avariado;
            }
            set
            {
                Operc_avariadoChanging(value);
                ReportPropertyChanging("perc_avariado");
                _perc_avariado = StructuralObject.SetValidValue(value, "perc_avariado");
                ReportPropertyChanged("perc_avariado");
                Operc_avariadoChanged();
            }
        }
        private global::System.Decimal _perc_avariado;
        partial void Operc_avariadoChanging(global::System.Decimal value);
        partial void Operc_avariadoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 peso_desconto_avariado
        {
            get
            {
                return _peso_desconto_avariado;
            }
            set
            {
                Opeso_desconto_avariadoChanging(value);
                ReportPropertyChanging("peso_desconto_avariado");
                _peso_desconto_avariado = StructuralObject.SetValidValue(value, "peso_desconto_avariado");
                ReportPropertyChanged("peso_desconto_avariado");
                Opeso_desconto_avariadoChanged();
            }
        }
        private global::System.Int32 _peso_desconto_avariado;
        partial void Opeso_desconto_avariadoChanging(global::System.Int32 value);
        partial void Opeso_desconto_avariadoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_pesagem
        {
            get
            {
                return _obse_pesagem;
            }
            set
            {
                Oobse_pesagemChanging(value);
                ReportPropertyChanging("obse_pesagem");
                _obse_pesagem = StructuralObject.SetValidValue(value, true, "obse_pesagem");
                ReportPropertyChanged("obse_pesagem");
                Oobse_pesagemChanged();
            }
        }
        private global::System.String _obse_pesagem;
        partial void Oobse_pesagemChanging(global::System.String value);
        partial void Oobse_pesagemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_exclusao
        {
            get
            {
                return _stat_exclusao;
            }
            set
            {
                Ostat_exclusaoChanging(value);
                ReportPropertyChanging("stat_exclusao");
                _stat_exclusao = StructuralObject.SetValidValue(value, "stat_exclusao");
                ReportPropertyChanged("stat_exclusao");
                Ostat_exclusaoChanged();
            }
        }
        private global::System.Boolean _stat_exclusao;
        partial void Ostat_exclusaoChanging(global::System.Boolean value);
        partial void Ostat_exclusaoChanged();

        #endregion
    
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_cargo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class geral_cargo : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new geral_cargo object.
        /// </summary>
        /// <param name="codi_cargo">Initial value of the codi_cargo property.</param>
        public static geral_cargo Creategeral_cargo(global::System.Int16 codi_cargo)
        {
            geral_cargo geral_cargo = new geral_cargo();
            geral_cargo.codi_cargo = codi_cargo;
            return geral_cargo;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_cargo
        {
            get
            {
                return _codi_cargo;
            }
            set
            {
                if (_codi_cargo != value)
                {
                    Oncodi_cargoChanging(value);
                    ReportPropertyChanging("codi_cargo");
                    _codi_cargo = StructuralObject.SetValidValue(value, "codi_cargo");
                    ReportPropertyChanged("codi_cargo");
                    Oncodi_cargoChanged();
                }
            }
        }
        private global::System.Int16 _codi_cargo;
        partial void Oncodi_cargoChanging(global::System.Int16 value);
        partial void Oncodi_cargoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_cargo
        {
            get
            {
                return _desc_cargo;
            }
            set
            {
                Odesc_cargoChanging(value);
                ReportPropertyChanging("desc_cargo");
                _desc_cargo = StructuralObject.SetValidValue(value, true, "desc_cargo");
                ReportPropertyChanged("desc_cargo");
                Odesc_cargoChanged();
            }
        }
        private global::System.String _desc_cargo;
        partial void Odesc_cargoChanging(global::System.String value);
        partial void Odesc_cargoChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_funcionariogeral_cargo", "geral_funcionario")]
        public EntityCollection<geral_funcionario> geral_funcionario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<geral_funcionario>("TitaniumModelo.geral_funcionariogeral_cargo", "geral_funcionario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<geral_funcionario>("TitaniumModelo.geral_funcionariogeral_cargo", "geral_funcionario", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_carta_frete")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class geral_carta_frete : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new geral_carta_frete object.
        /// </summary>
        /// <param name="codi_carta_frete">Initial value of the codi_carta_frete property.</param>
        /// <param name="valo_total_frete">Initial value of the valo_total_frete property.</param>
        /// <param name="valo_adiantamento">Initial value of the valo_adiantamento property.</param>
        /// <param name="qtde_carga">Initial value of the qtde_carga property.</param>
        /// <param name="valo_impostos_outros">Initial value of the valo_impostos_outros property.</param>
        public static geral_carta_frete Creategeral_carta_frete(global::System.Int16 codi_carta_frete, global::System.Decimal valo_total_frete, global::System.Decimal valo_adiantamento, global::System.Decimal qtde_carga, global::System.Decimal valo_impostos_outros)
        {
            geral_carta_frete geral_carta_frete = new geral_carta_frete();
            geral_carta_frete.codi_carta_frete = codi_carta_frete;
            geral_carta_frete.valo_total_frete = valo_total_frete;
            geral_carta_frete.valo_adiantamento = valo_adiantamento;
            geral_carta_frete.qtde_carga = qtde_carga;
            geral_carta_frete.valo_impostos_outros = valo_impostos_outros;
            return geral_carta_frete;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_carta_frete
        {
            get
            {
                return _codi_carta_frete;
            }
            set
            {
                if (_codi_carta_frete != value)
                {
                    Oncodi_carta_freteChanging(value);
                    ReportPropertyChanging("codi_carta_frete");
                    _codi_carta_frete = StructuralObject.SetValidValue(value, "codi_carta_frete");
                    ReportPropertyChanged("codi_carta_frete");
                    Oncodi_carta_freteChanged();
                }
            }
        }
        private global::System.Int16 _codi_carta_frete;
        partial void Oncodi_carta_freteChanging(global::System.Int16 value);
        partial void Oncodi_carta_freteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_carta_frete
        {
            get
            {
                return _data_carta_frete;
            }
            set
            {
                Odata_carta_freteChanging(value);
                ReportPropertyChanging("data_carta_frete");
                _data_carta_frete = StructuralObject.SetValidValue(value, "data_carta_frete");
                ReportPropertyChanged("data_carta_frete");
                Odata_carta_freteChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_carta_frete;
        partial void Odata_carta_freteChanging(Nullable<global::System.DateTime> value);
        partial void Odata_carta_freteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_transportador
        {
            get
            {
                return _codi_transportador;
            }
            set
            {
                Oncodi_transportadorChanging(value);
                ReportPropertyChanging("codi_transportador");
                _codi_transportador = StructuralObject.SetValidValue(value, "codi_transportador");
                ReportPropertyChanged("codi_transportador");
                Oncodi_transportadorChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_transportador;
        partial void Oncodi_transportadorChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_transportadorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                Oncodi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                Oncodi_relacionamentoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_relacionamento;
        partial void Oncodi_relacionamentoChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_relacionamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_total_frete
        {
            get
            {
                return _valo_total_frete;
            }
            set
            {
                Ovalo_total_freteChanging(value);
                ReportPropertyChanging("valo_total_frete");
                _valo_total_frete = StructuralObject.SetValidValue(value, "valo_total_frete");
                ReportPropertyChanged("valo_total_frete");
                Ovalo_total_freteChanged();
            }
        }
        private global::System.Decimal _valo_total_frete;
        partial void Ovalo_total_freteChanging(global::System.Decimal value);
        partial void Ovalo_total_freteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_adiantamento
        {
            get
            {
                return _valo_adiantamento;
            }
            set
            {
                Ovalo_adiantamentoChanging(value);
                ReportPropertyChanging("valo_adiantamento");
                _valo_adiantamento = StructuralObject.SetValidValue(value, "valo_adiantamento");
                ReportPropertyChanged("valo_adiantamento");
                Ovalo_adiantamentoChanged();
            }
        }
        private global::System.Decimal _valo_adiantamento;
        partial void Ovalo_adiantamentoChanging(global::System.Decimal value);
        partial void Ovalo_adiantamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal qtde_carga
        {
            get
            {
                return _qtde_carga;
            }
            set
            {
                Oqtde_cargaChanging(value);
                ReportPropertyChanging("qtde_carga");
                _qtde_carga = StructuralObject.SetValidValue(value, "qtde_carga");
                ReportPropertyChanged("qtde_carga");
                Oqtde_cargaChanged();
            }
        }
        private global::System.Decimal _qtde_carga;
        partial void Oqtde_cargaChanging(global::System.Decimal value);
        partial void Oqtde_cargaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                Ounid_medidaChanging(value);
                ReportPropertyChanging("unid_medida");
                _unid_medida = StructuralObject.SetValidValue(value, true, "unid_medida");
                ReportPropertyChanged("unid_medida");
                Ounid_medidaChanged();
            }
        }
        private global::System.String _unid_medida;
        partial void Ounid_medidaChanging(global::System.String value);
        partial void Ounid_medidaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_nota_fiscal
        {
            get
            {
                return _nume_nota_fiscal;
            }
            set
            {
                Onume_nota_fiscalChanging(value);
                ReportPropertyChanging("nume_nota_fiscal");
                _nume_nota_fiscal = StructuralObject.SetValidValue(value, true, "nume_nota_fiscal");
                ReportPropertyChanged("nume_nota_fiscal");
                Onume_nota_fiscalChanged();
            }
        }
        private global::System.String _nume_nota_fiscal;
        partial void Onume_nota_fiscalChanging(global::System.String value);
        partial void Onume_nota_fiscalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                Oplac_veiculoChanging(value);
                ReportPropertyChanging("plac_veiculo");
                _plac_veiculo = StructuralObject.SetValidValue(value, true, "plac_veiculo");
                ReportPropertyChanged("plac_veiculo");
                Oplac_veiculoChanged();
            }
        }
        private global::System.String _plac_veiculo;
        partial void Oplac_veiculoChanging(global::System.String value);
        partial void Oplac_veiculoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_carreta1
        {
            get
            {
                return _plac_carreta1;
            }
            set
            {
                Oplac_carreta1Changing(value);
                ReportPropertyChanging("plac_carreta1");
                _plac_carreta1 = StructuralObject.SetValidValue(value, true, "plac_carreta1");
                ReportPropertyChanged("plac_carreta1");
                Oplac_carreta1Changed();
            }
        }
        private global::System.String _plac_carreta1;
        partial void Oplac_carreta1Changing(global::System.String value);
        partial void Oplac_carreta1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_carreta2
        {
            get
            {
                return _plac_carreta2;
            }
            set
            {
                Oplac_carreta2Changing(value);
                ReportPropertyChanging("plac_carreta2");
                _plac_carreta2 = StructuralObject.SetValidValue(value, true, "plac_carreta2");
                ReportPropertyChanged("plac_carreta2");
                Oplac_carreta2Changed();
            }
        }
        private global::System.String _plac_carreta2;
        partial void Oplac_carreta2Changing(global::System.String value);
        partial void Oplac_carreta2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_carreta3
        {
            get
            {
                return _plac_carreta3;
            }
            set
            {
                Oplac_carreta3Changing(value);
                ReportPropertyChanging("plac_carreta3");
                _plac_carreta3 = StructuralObject.SetValidValue(value, true, "plac_carreta3");
                ReportPropertyChanged("plac_carreta3");
                Oplac_carreta3Changed();
            }
        }
        private global::System.String _plac_carreta3;
        partial void Oplac_carreta3Changing(global::System.String value);
        partial void Oplac_carreta3Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_produto
        {
            get
            {
                return _desc_produto;
            }
            set
            {
                Odesc_produtoChanging(value);
                ReportPropertyChanging("desc_produto");
                _desc_produto = StructuralObject.SetValidValue(value, true, "desc_produto");
                ReportPropertyChanged("desc_produto");
                Odesc_produtoChanged();
            }
        }
        private global::System.String _desc_produto;
        partial void Odesc_produtoChanging(global::System.String value);
        partial void Odesc_produtoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_impostos_outros
        {
            get
            {
                return _valo_impostos_outros;
            }
            set
            {
                Ovalo_impostos_outrosChanging(value);
                ReportPropertyChanging("valo_impostos_outros");
                _valo_impostos_outros = StructuralObject.SetValidValue(value, "valo_impostos_outros");
                ReportPropertyChanged("valo_impostos_outros");
                Ovalo_impostos_outrosChanged();
            }
        }
        private global::System.Decimal _valo_impostos_outros;
        partial void Ovalo_impostos_outrosChanging(global::System.Decimal value);
        partial void Ovalo_impostos_outrosChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_relacionamentogeral_carta_frete", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_transportadorgeral_carta_frete", "geral_transportador")]
        public geral_transportador geral_transportador
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_transportador> geral_transportadorReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador", value);
                }
            }
        }

        #endregion
    }

    #endregion

    
}
