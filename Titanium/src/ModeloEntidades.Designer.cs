namespace Titanium
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_talhao")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class farms_talhao : EntityObject
    {
        /// <summary>
        /// Create a new farms_talhao object.
        /// </summary>
        /// <param name="codi_talhao">Initial value of codi_talhao.</param>
        public static farms_talhao Createfarms_talhao(global::System.Int16 codi_talhao)
        {
            farms_talhao farms_talhao = new farms_talhao();
            farms_talhao.codi_talhao = codi_talhao;
            return farms_talhao;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_talhao
        {
            get
            {
                return _codi_talhao;
            }
            set
            {
                if (_codi_talhao != value)
                {
                    OncodiTalhaoChanging(value);
                    ReportPropertyChanging("codi_talhao");
                    _codi_talhao = StructuralObject.SetValidValue(value, "codi_talhao");
                    ReportPropertyChanged("codi_talhao");
                    OncodiTalhaoChanged();
                }
            }
        }
        private global::System.Int16 _codi_talhao;
        partial void OncodiTalhaoChanging(global::System.Int16 value);
        partial void OncodiTalhaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_talhao
        {
            get
            {
                return _nome_talhao;
            }
            set
            {
                Onnome_talhaoChanging(value);
                ReportPropertyChanging("nome_talhao");
                _nome_talhao = StructuralObject.SetValidValue(value, true, "nome_talhao");
                ReportPropertyChanged("nome_talhao");
                Onnome_talhaoChanged();
            }
        }
        private global::System.String _nome_talhao;
        partial void Onnome_talhaoChanging(global::System.String value);
        partial void Onnome_talhaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_fazenda
        {
            get
            {
                return _codi_fazenda;
            }
            set
            {
                Oncodi_fazendaChanging(value);
                ReportPropertyChanging("codi_fazenda");
                _codi_fazenda = StructuralObject.SetValidValue(value, "codi_fazenda");
                ReportPropertyChanged("codi_fazenda");
                Oncodi_fazendaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_fazenda;
        partial void Oncodi_fazendaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_fazendaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                Oncodi_safraChanging(value);
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
                Oncodi_safraChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_safra;
        partial void Oncodi_safraChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_safraChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_variedade
        {
            get
            {
                return _codi_variedade;
            }
            set
            {
                Oncodi_variedadeChanging(value);
                ReportPropertyChanging("codi_variedade");
                _codi_variedade = StructuralObject.SetValidValue(value, "codi_variedade");
                ReportPropertyChanged("codi_variedade");
                Oncodi_variedadeChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_variedade;
        partial void Oncodi_variedadeChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_variedadeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_categoria_semente
        {
            get
            {
                return _codi_categoria_semente;
            }
            set
            {
                Oncodi_categoria_sementeChanging(value);
                ReportPropertyChanging("codi_categoria_semente");
                _codi_categoria_semente = StructuralObject.SetValidValue(value, "codi_categoria_semente");
                ReportPropertyChanged("codi_categoria_semente");
                Oncodi_categoria_sementeChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_categoria_semente;
        partial void Oncodi_categoria_sementeChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_categoria_sementeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> area_total
        {
            get
            {
                return _area_total;
            }
            set
            {
                Onarea_totalChanging(value);
                ReportPropertyChanging("area_total");
                _area_total = StructuralObject.SetValidValue(value, "area_total");
                ReportPropertyChanged("area_total");
                Onarea_totalChanged();
            }
        }
        private Nullable<global::System.Decimal> _area_total;
        partial void Onarea_totalChanging(Nullable<global::System.Decimal> value);
        partial void Onarea_totalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> area_plantada
        {
            get
            {
                return _area_plantada;
            }
            set
            {
                Onarea_plantadaChanging(value);
                ReportPropertyChanging("area_plantada");
                _area_plantada = StructuralObject.SetValidValue(value, "area_plantada");
                ReportPropertyChanged("area_plantada");
                Onarea_plantadaChanged();
            }
        }
        private Nullable<global::System.Decimal> _area_plantada;
        partial void Onarea_plantadaChanging(Nullable<global::System.Decimal> value);
        partial void Onarea_plantadaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> qtde_kg_adubo
        {
            get
            {
                return _qtde_kg_adubo;
            }
            set
            {
                Onqtde_kg_aduboChanging(value);
                ReportPropertyChanging("qtde_kg_adubo");
                _qtde_kg_adubo = StructuralObject.SetValidValue(value, "qtde_kg_adubo");
                ReportPropertyChanged("qtde_kg_adubo");
                Onqtde_kg_aduboChanged();
            }
        }
        private Nullable<global::System.Decimal> _qtde_kg_adubo;
        partial void Onqtde_kg_aduboChanging(Nullable<global::System.Decimal> value);
        partial void Onqtde_kg_aduboChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_inicio_plantio
        {
            get
            {
                return _data_inicio_plantio;
            }
            set
            {
                Ondata_inicio_plantioChanging(value);
                ReportPropertyChanging("data_inicio_plantio");
                _data_inicio_plantio = StructuralObject.SetValidValue(value, "data_inicio_plantio");
                ReportPropertyChanged("data_inicio_plantio");
                Ondata_inicio_plantioChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_inicio_plantio;
        partial void Ondata_inicio_plantioChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_inicio_plantioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_final_plantio
        {
            get
            {
                return _data_final_plantio;
            }
            set
            {
                Ondata_final_plantioChanging(value);
                ReportPropertyChanging("data_final_plantio");
                _data_final_plantio = StructuralObject.SetValidValue(value, "data_final_plantio");
                ReportPropertyChanged("data_final_plantio");
                Ondata_final_plantioChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_final_plantio;
        partial void Ondata_final_plantioChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_final_plantioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> qtde_saco_plantado
        {
            get
            {
                return _qtde_saco_plantado;
            }
            set
            {
                Onqtde_saco_plantadoChanging(value);
                ReportPropertyChanging("qtde_saco_plantado");
                _qtde_saco_plantado = StructuralObject.SetValidValue(value, "qtde_saco_plantado");
                ReportPropertyChanged("qtde_saco_plantado");
                Onqtde_saco_plantadoChanged();
            }
        }
        private Nullable<global::System.Decimal> _qtde_saco_plantado;
        partial void Onqtde_saco_plantadoChanging(Nullable<global::System.Decimal> value);
        partial void Onqtde_saco_plantadoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_inicio_colheita
        {
            get
            {
                return _data_inicio_colheita;
            }
            set
            {
                Ondata_inicio_colheitaChanging(value);
                ReportPropertyChanging("data_inicio_colheita");
                _data_inicio_colheita = StructuralObject.SetValidValue(value, "data_inicio_colheita");
                ReportPropertyChanged("data_inicio_colheita");
                Ondata_inicio_colheitaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_inicio_colheita;
        partial void Ondata_inicio_colheitaChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_inicio_colheitaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_final_colheita
        {
            get
            {
                return _data_final_colheita;
            }
            set
            {
                Ondata_final_colheitaChanging(value);
                ReportPropertyChanging("data_final_colheita");
                _data_final_colheita = StructuralObject.SetValidValue(value, "data_final_colheita");
                ReportPropertyChanged("data_final_colheita");
                Ondata_final_colheitaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_final_colheita;
        partial void Ondata_final_colheitaChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_final_colheitaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> qtde_kg_colhido
        {
            get
            {
                return _qtde_kg_colhido;
            }
            set
            {
                Onqtde_kg_colhidoChanging(value);
                ReportPropertyChanging("qtde_kg_colhido");
                _qtde_kg_colhido = StructuralObject.SetValidValue(value, "qtde_kg_colhido");
                ReportPropertyChanged("qtde_kg_colhido");
                Onqtde_kg_colhidoChanged();
            }
        }
        private Nullable<global::System.Decimal> _qtde_kg_colhido;
        partial void Onqtde_kg_colhidoChanging(Nullable<global::System.Decimal> value);
        partial void Onqtde_kg_colhidoChanged();
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="fiscal_cnae")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class fiscal_cnae : EntityObject
    {
        /// <summary>
        /// Create a new fiscal_cnae object.
        /// </summary>
        /// <param name="codi_cnae">Initial value of codi_cnae.</param>
        public static fiscal_cnae Createfiscal_cnae(global::System.Int16 codi_cnae)
        {
            fiscal_cnae fiscal_cnae = new fiscal_cnae();
            fiscal_cnae.codi_cnae = codi_cnae;
            return fiscal_cnae;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_cnae
        {
            get
            {
                return _codi_cnae;
            }
            set
            {
                if (_codi_cnae != value)
                {
                    OncodiCnaeChanging(value);
                    ReportPropertyChanging("codi_cnae");
                    _codi_cnae = StructuralObject.SetValidValue(value, "codi_cnae");
                    ReportPropertyChanged("codi_cnae");
                    OncodiCnaeChanged();
                }
            }
        }
        private global::System.Int16 _codi_cnae;
        partial void OncodiCnaeChanging(global::System.Int16 value);
        partial void OncodiCnaeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_cnae
        {
            get
            {
                return _nume_cnae;
            }
            set
            {
                Onnume_cnaeChanging(value);
                ReportPropertyChanging("nume_cnae");
                _nume_cnae = StructuralObject.SetValidValue(value, true, "nume_cnae");
                ReportPropertyChanged("nume_cnae");
                Onnume_cnaeChanged();
            }
        }
        private global::System.String _nume_cnae;
        partial void Onnume_cnaeChanging(global::System.String value);
        partial void Onnume_cnaeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_cnae
        {
            get
            {
                return _desc_cnae;
            }
            set
            {
                Ondesc_cnaeChanging(value);
                ReportPropertyChanging("desc_cnae");
                _desc_cnae = StructuralObject.SetValidValue(value, true, "desc_cnae");
                ReportPropertyChanged("desc_cnae");
                Ondesc_cnaeChanged();
            }
        }
        private global::System.String _desc_cnae;
        partial void Ondesc_cnaeChanging(global::System.String value);
        partial void Ondesc_cnaeChanged();
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="fiscal_emissor_nf")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class fiscal_emissor_nf : EntityObject
    {
        /// <summary>
        /// Create a new fiscal_emissor_nf object.
        /// </summary>
        /// <param name="codi_emissor_nf">Initial value of codi_emissor_nf.</param>
        /// <param name="nume_proximo_mdfe">Initial value of nume_proximo_mdfe.</param>
        /// <param name="nume_proximo_cte">Initial value of nume_proximo_cte.</param>
        public static fiscal_emissor_nf Createfiscal_emissor_nf(global::System.Int16 codi_emissor_nf, global::System.Int32 nume_proximo_mdfe, global::System.Int32 nume_proximo_cte)
        {
            fiscal_emissor_nf fiscal_emissor_nf = new fiscal_emissor_nf();
            fiscal_emissor_nf.codi_emissor_nf = codi_emissor_nf;
            fiscal_emissor_nf.nume_proximo_mdfe = nume_proximo_mdfe;
            fiscal_emissor_nf.nume_proximo_cte = nume_proximo_cte;
            return fiscal_emissor_nf;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_emissor_nf
        {
            get
            {
                return _codi_emissor_nf;
            }
            set
            {
                if (_codi_emissor_nf != value)
                {
                    oncodi_emissor_nfChanging(value);
                    ReportPropertyChanging("codi_emissor_nf");
                    _codi_emissor_nf = StructuralObject.SetValidValue(value, "codi_emissor_nf");
                    ReportPropertyChanged("codi_emissor_nf");
                    oncodi_emissor_nfChanged();
                }
            }
        }
        private global::System.Int16 _codi_emissor_nf;
        partial void oncodi_emissor_nfChanging(global::System.Int16 value);
        partial void oncodi_emissor_nfChanged();
    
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
                oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void oncodi_empresaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_serie_nfe
        {
            get
            {
                return _nume_serie_nfe;
            }
            set
            {
                onnume_serie_nfeChanging(value);
                ReportPropertyChanging("nume_serie_nfe");
                _nume_serie_nfe = StructuralObject.SetValidValue(value, true, "nume_serie_nfe");
                ReportPropertyChanged("nume_serie_nfe");
                onnume_serie_nfeChanged();
            }
        }
        private global::System.String _nume_serie_nfe;
        partial void onnume_serie_nfeChanging(global::System.String value);
        partial void onnume_serie_nfeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_serie_nfce
        {
            get
            {
                return _nume_serie_nfce;
            }
            set
            {
                onnume_serie_nfceChanging(value);
                ReportPropertyChanging("nume_serie_nfce");
                _nume_serie_nfce = StructuralObject.SetValidValue(value, true, "nume_serie_nfce");
                ReportPropertyChanged("nume_serie_nfce");
                onnume_serie_nfceChanged();
            }
        }
        private global::System.String _nume_serie_nfce;
        partial void onnume_serie_nfceChanging(global::System.String value);
        partial void onnume_serie_nfceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_serie_mdfe
        {
            get
            {
                return _nume_serie_mdfe;
            }
            set
            {
                onnume_serie_mdfeChanging(value);
                ReportPropertyChanging("nume_serie_mdfe");
                _nume_serie_mdfe = StructuralObject.SetValidValue(value, true, "nume_serie_mdfe");
                ReportPropertyChanged("nume_serie_mdfe");
                onnume_serie_mdfeChanged();
            }
        }
        private global::System.String _nume_serie_mdfe;
        partial void onnume_serie_mdfeChanging(global::System.String value);
        partial void onnume_serie_mdfeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_serie_cte
        {
            get
            {
                return _nume_serie_cte;
            }
            set
            {
                onnume_serie_cteChanging(value);
                ReportPropertyChanging("nume_serie_cte");
                _nume_serie_cte = StructuralObject.SetValidValue(value, true, "nume_serie_cte");
                ReportPropertyChanged("nume_serie_cte");
                onnume_serie_cteChanged();
            }
        }
        private global::System.String _nume_serie_cte;
        partial void onnume_serie_cteChanging(global::System.String value);
        partial void onnume_serie_cteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.SByte> nume_id_token_nfce
        {
            get
            {
                return _nume_id_token_nfce;
            }
            set
            {
                onnume_id_token_nfceChanging(value);
                ReportPropertyChanging("nume_id_token_nfce");
                _nume_id_token_nfce = StructuralObject.SetValidValue(value, "nume_id_token_nfce");
                ReportPropertyChanged("nume_id_token_nfce");
                onnume_id_token_nfceChanged();
            }
        }
        private Nullable<global::System.SByte> _nume_id_token_nfce;
        partial void onnume_id_token_nfceChanging(Nullable<global::System.SByte> value);
        partial void onnume_id_token_nfceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String text_token_nfce
        {
            get
            {
                return _text_token_nfce;
            }
            set
            {
                ontext_token_nfceChanging(value);
                ReportPropertyChanging("text_token_nfce");
                _text_token_nfce = StructuralObject.SetValidValue(value, true, "text_token_nfce");
                ReportPropertyChanged("text_token_nfce");
                ontext_token_nfceChanged();
            }
        }
        private global::System.String _text_token_nfce;
        partial void ontext_token_nfceChanging(global::System.String value);
        partial void ontext_token_nfceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_certificado_digital
        {
            get
            {
                return _nome_certificado_digital;
            }
            set
            {
                onnome_certificado_digitalChanging(value);
                ReportPropertyChanging("nome_certificado_digital");
                _nome_certificado_digital = StructuralObject.SetValidValue(value, true, "nome_certificado_digital");
                ReportPropertyChanged("nome_certificado_digital");
                onnome_certificado_digitalChanged();
            }
        }
        private global::System.String _nome_certificado_digital;
        partial void onnome_certificado_digitalChanging(global::System.String value);
        partial void onnome_certificado_digitalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_rntrc
        {
            get
            {
                return _nume_rntrc;
            }
            set
            {
                onnume_rntrcChanging(value);
                ReportPropertyChanging("nume_rntrc");
                _nume_rntrc = StructuralObject.SetValidValue(value, true, "nume_rntrc");
                ReportPropertyChanged("nume_rntrc");
                onnume_rntrcChanged();
            }
        }
        private global::System.String _nume_rntrc;
        partial void onnume_rntrcChanging(global::System.String value);
        partial void onnume_rntrcChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_proxima_nfe
        {
            get
            {
                return _nume_proxima_nfe;
            }
            set
            {
                onnume_proxima_nfeChanging(value);
                ReportPropertyChanging("nume_proxima_nfe");
                _nume_proxima_nfe = StructuralObject.SetValidValue(value, "nume_proxima_nfe");
                ReportPropertyChanged("nume_proxima_nfe");
                onnume_proxima_nfeChanged();
            }
        }
        private Nullable<global::System.Int32> _nume_proxima_nfe;
        partial void onnume_proxima_nfeChanging(Nullable<global::System.Int32> value);
        partial void onnume_proxima_nfeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_proxima_nfce
        {
            get
            {
                return _nume_proxima_nfce;
            }
            set
            {
                onnume_proxima_nfceChanging(value);
                ReportPropertyChanging("nume_proxima_nfce");
                _nume_proxima_nfce = StructuralObject.SetValidValue(value, "nume_proxima_nfce");
                ReportPropertyChanged("nume_proxima_nfce");
                onnume_proxima_nfceChanged();
            }
        }
        private Nullable<global::System.Int32> _nume_proxima_nfce;
        partial void onnume_proxima_nfceChanging(Nullable<global::System.Int32> value);
        partial void onnume_proxima_nfceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_proximo_mdfe
        {
            get
            {
                return _nume_proximo_mdfe;
            }
            set
            {
                onnume_proximo_mdfeChanging(value);
                ReportPropertyChanging("nume_proximo_mdfe");
                _nume_proximo_mdfe = StructuralObject.SetValidValue(value, "nume_proximo_mdfe");
                ReportPropertyChanged("nume_proximo_mdfe");
                onnume_proximo_mdfeChanged();
            }
        }
        private global::System.Int32 _nume_proximo_mdfe;
        partial void onnume_proximo_mdfeChanging(global::System.Int32 value);
        partial void onnume_proximo_mdfeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_proximo_cte
        {
            get
            {
                return _nume_proximo_cte;
            }
            set
            {
                onnume_proximo_cteChanging(value);
                ReportPropertyChanging("nume_proximo_cte");
                _nume_proximo_cte = StructuralObject.SetValidValue(value, "nume_proximo_cte");
                ReportPropertyChanged("nume_proximo_cte");
                onnume_proximo_cteChanged();
            }
        }
        private global::System.Int32 _nume_proximo_cte;
        partial void onnume_proximo_cteChanging(global::System.Int32 value);
        partial void onnume_proximo_cteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String info_adicionais_contribuinte
        {
            get
            {
                return _info_adicionais_contribuinte;
            }
            set
            {
                oninfo_adicionais_contribuinteChanging(value);
                ReportPropertyChanging("info_adicionais_contribuinte");
                _info_adicionais_contribuinte = StructuralObject.SetValidValue(value, true, "info_adicionais_contribuinte");
                ReportPropertyChanged("info_adicionais_contribuinte");
                oninfo_adicionais_contribuinteChanged();
            }
        }
        private global::System.String _info_adicionais_contribuinte;
        partial void oninfo_adicionais_contribuinteChanging(global::System.String value);
        partial void oninfo_adicionais_contribuinteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String info_adicionais_fisco
        {
            get
            {
                return _info_adicionais_fisco;
            }
            set
            {
                oninfo_adicionais_fiscoChanging(value);
                ReportPropertyChanging("info_adicionais_fisco");
                _info_adicionais_fisco = StructuralObject.SetValidValue(value, true, "info_adicionais_fisco");
                ReportPropertyChanged("info_adicionais_fisco");
                oninfo_adicionais_fiscoChanged();
            }
        }
        private global::System.String _info_adicionais_fisco;
        partial void oninfo_adicionais_fiscoChanging(global::System.String value);
        partial void oninfo_adicionais_fiscoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String info_adicionais_nfce
        {
            get
            {
                return _info_adicionais_nfce;
            }
            set
            {
                oninfo_adicionais_nfceChanging(value);
                ReportPropertyChanging("info_adicionais_nfce");
                _info_adicionais_nfce = StructuralObject.SetValidValue(value, true, "info_adicionais_nfce");
                ReportPropertyChanged("info_adicionais_nfce");
                oninfo_adicionais_nfceChanged();
            }
        }
        private global::System.String _info_adicionais_nfce;
        partial void oninfo_adicionais_nfceChanging(global::System.String value);
        partial void oninfo_adicionais_nfceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_porta_impressora_nfce
        {
            get
            {
                return _nome_porta_impressora_nfce;
            }
            set
            {
                onnome_porta_impressora_nfceChanging(value);
                ReportPropertyChanging("nome_porta_impressora_nfce");
                _nome_porta_impressora_nfce = StructuralObject.SetValidValue(value, true, "nome_porta_impressora_nfce");
                ReportPropertyChanged("nome_porta_impressora_nfce");
                onnome_porta_impressora_nfceChanged();
            }
        }
        private global::System.String _nome_porta_impressora_nfce;
        partial void onnome_porta_impressora_nfceChanging(global::System.String value);
        partial void onnome_porta_impressora_nfceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_modelo_impressora
        {
            get
            {
                return _nome_modelo_impressora;
            }
            set
            {
                onnome_modelo_impressoraChanging(value);
                ReportPropertyChanging("nome_modelo_impressora");
                _nome_modelo_impressora = StructuralObject.SetValidValue(value, true, "nome_modelo_impressora");
                ReportPropertyChanged("nome_modelo_impressora");
                onnome_modelo_impressoraChanged();
            }
        }
        private global::System.String _nome_modelo_impressora;
        partial void onnome_modelo_impressoraChanging(global::System.String value);
        partial void onnome_modelo_impressoraChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_validade_certificado_digital
        {
            get
            {
                return _data_validade_certificado_digital;
            }
            set
            {
                ondata_validade_certificado_digitalChanging(value);
                ReportPropertyChanging("data_validade_certificado_digital");
                _data_validade_certificado_digital = StructuralObject.SetValidValue(value, "data_validade_certificado_digital");
                ReportPropertyChanged("data_validade_certificado_digital");
                ondata_validade_certificado_digitalChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_validade_certificado_digital;
        partial void ondata_validade_certificado_digitalChanging(Nullable<global::System.DateTime> value);
        partial void ondata_validade_certificado_digitalChanged();
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="frota_bomba_combustivel")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class frota_bomba_combustivel : EntityObject
    {
        /// <summary>
        /// Create a new frota_bomba_combustivel object.
        /// </summary>
        /// <param name="codi_bomba_combustivel">Initial value of codi_bomba_combustivel.</param>
        public static frota_bomba_combustivel Createfrota_bomba_combustivel(global::System.Int16 codi_bomba_combustivel)
        {
            frota_bomba_combustivel frota_bomba_combustivel = new frota_bomba_combustivel();
            frota_bomba_combustivel.codi_bomba_combustivel = codi_bomba_combustivel;
            return frota_bomba_combustivel;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_bomba_combustivel
        {
            get
            {
                return _codi_bomba_combustivel;
            }
            set
            {
                if (_codi_bomba_combustivel != value)
                {
                    oncodi_bomba_combustivelChanging(value);
                    ReportPropertyChanging("codi_bomba_combustivel");
                    _codi_bomba_combustivel = StructuralObject.SetValidValue(value, "codi_bomba_combustivel");
                    ReportPropertyChanged("codi_bomba_combustivel");
                    oncodi_bomba_combustivelChanged();
                }
            }
        }
        private global::System.Int16 _codi_bomba_combustivel;
        partial void oncodi_bomba_combustivelChanging(global::System.Int16 value);
        partial void oncodi_bomba_combustivelChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_bomba_combustivel
        {
            get
            {
                return _nome_bomba_combustivel;
            }
            set
            {
                onnome_bomba_combustivelChanging(value);
                ReportPropertyChanging("nome_bomba_combustivel");
                _nome_bomba_combustivel = StructuralObject.SetValidValue(value, true, "nome_bomba_combustivel");
                ReportPropertyChanged("nome_bomba_combustivel");
                onnome_bomba_combustivelChanged();
            }
        }
        private global::System.String _nome_bomba_combustivel;
        partial void onnome_bomba_combustivelChanging(global::System.String value);
        partial void onnome_bomba_combustivelChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_inicio_atividade
        {
            get
            {
                return _data_inicio_atividade;
            }
            set
            {
                ondata_inicio_atividadeChanging(value);
                ReportPropertyChanging("data_inicio_atividade");
                _data_inicio_atividade = StructuralObject.SetValidValue(value, "data_inicio_atividade");
                ReportPropertyChanged("data_inicio_atividade");
                ondata_inicio_atividadeChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_inicio_atividade;
        partial void ondata_inicio_atividadeChanging(Nullable<global::System.DateTime> value);
        partial void ondata_inicio_atividadeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_final_atividade
        {
            get
            {
                return _data_final_atividade;
            }
            set
            {
                ondata_final_atividadeChanging(value);
                ReportPropertyChanging("data_final_atividade");
                _data_final_atividade = StructuralObject.SetValidValue(value, "data_final_atividade");
                ReportPropertyChanged("data_final_atividade");
                ondata_final_atividadeChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_final_atividade;
        partial void ondata_final_atividadeChanging(Nullable<global::System.DateTime> value);
        partial void ondata_final_atividadeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> cust_medio_atual
        {
            get
            {
                return _cust_medio_atual;
            }
            set
            {
                oncust_medio_atualChanging(value);
                ReportPropertyChanging("cust_medio_atual");
                _cust_medio_atual = StructuralObject.SetValidValue(value, "cust_medio_atual");
                ReportPropertyChanged("cust_medio_atual");
                oncust_medio_atualChanged();
            }
        }
        private Nullable<global::System.Decimal> _cust_medio_atual;
        partial void oncust_medio_atualChanging(Nullable<global::System.Decimal> value);
        partial void oncust_medio_atualChanged();
    }
}
