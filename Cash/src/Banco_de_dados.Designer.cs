using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cash
{
    #region Entidades



    /// <summary>
    /// Nenhuma documentação de metadados está disponível.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_devolucao_venda")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class supra_devolucao_venda : EntityObject
    {
    	#region Fábrica de construtor
    
        /// <summary>
        /// Criar um novo objeto supra_devolucao_venda.
        /// </summary>
        /// <param name="codi_devolucao_venda">Valor inicial da propriedade codi_devolucao_venda.</param>
        public static supra_devolucao_venda Createsupra_devolucao_venda(global::System.Int32 codi_devolucao_venda)
        {
            supra_devolucao_venda supra_devolucao_venda = new supra_devolucao_venda();
            supra_devolucao_venda.codi_devolucao_venda = codi_devolucao_venda;
            return supra_devolucao_venda;
        }
        #endregion
        #region Propriedades primitivas
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_devolucao_venda
        {
            get
            {
                return _codi_devolucao_venda;
            }
            set
            {
                if (_codi_devolucao_venda != value)
                {
                    Oncodi_devolucao_vendaChanging(value);
                    ReportPropertyChanging("codi_devolucao_venda");
                    _codi_devolucao_venda = StructuralObject.SetValidValue(value, "codi_devolucao_venda");
                    ReportPropertyChanged("codi_devolucao_venda");
                    Oncodi_devolucao_vendaChanged();
                }
            }
        }
        private global::System.Int32 _codi_devolucao_venda;
        partial void Oncodi_devolucao_vendaChanging(global::System.Int32 value);
        partial void Oncodi_devolucao_vendaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_venda
        {
            get
            {
                return _codi_venda;
            }
            set
            {
                Oncodi_vendaChanging(value);
                ReportPropertyChanging("codi_venda");
                _codi_venda = StructuralObject.SetValidValue(value, "codi_venda");
                ReportPropertyChanged("codi_venda");
                Oncodi_vendaChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_venda;
        partial void Oncodi_vendaChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_vendaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_venda_parcela
        {
            get
            {
                return _codi_venda_parcela;
            }
            set
            {
                Oncodi_venda_parcelaChanging(value);
                ReportPropertyChanging("codi_venda_parcela");
                _codi_venda_parcela = StructuralObject.SetValidValue(value, "codi_venda_parcela");
                ReportPropertyChanged("codi_venda_parcela");
                Oncodi_venda_parcelaChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_venda_parcela;
        partial void Oncodi_venda_parcelaChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_venda_parcelaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario_responsavel
        {
            get
            {
                return _codi_usuario_responsavel;
            }
            set
            {
                Oncodi_usuario_responsavelChanging(value);
                ReportPropertyChanging("codi_usuario_responsavel");
                _codi_usuario_responsavel = StructuralObject.SetValidValue(value, "codi_usuario_responsavel");
                ReportPropertyChanged("codi_usuario_responsavel");
                Oncodi_usuario_responsavelChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_usuario_responsavel;
        partial void Oncodi_usuario_responsavelChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_usuario_responsavelChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario_impressao
        {
            get
            {
                return _codi_usuario_impressao;
            }
            set
            {
                Oncodi_usuario_impressaoChanging(value);
                ReportPropertyChanging("codi_usuario_impressao");
                _codi_usuario_impressao = StructuralObject.SetValidValue(value, "codi_usuario_impressao");
                ReportPropertyChanged("codi_usuario_impressao");
                Oncodi_usuario_impressaoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_usuario_impressao;
        partial void Oncodi_usuario_impressaoChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_usuario_impressaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_cliente
        {
            get
            {
                return _nome_cliente;
            }
            set
            {
                Onome_clienteChanging(value);
                ReportPropertyChanging("nome_cliente");
                _nome_cliente = StructuralObject.SetValidValue(value, true, "nome_cliente");
                ReportPropertyChanged("nome_cliente");
                Onome_clienteChanged();
            }
        }
        private global::System.String _nome_cliente;
        partial void Onome_clienteChanging(global::System.String value);
        partial void Onome_clienteChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_consumidor
        {
            get
            {
                return _nome_consumidor;
            }
            set
            {
                Onome_consumidorChanging(value);
                ReportPropertyChanging("nome_consumidor");
                _nome_consumidor = StructuralObject.SetValidValue(value, true, "nome_consumidor");
                ReportPropertyChanged("nome_consumidor");
                Onome_consumidorChanged();
            }
        }
        private global::System.String _nome_consumidor;
        partial void Onome_consumidorChanging(global::System.String value);
        partial void Onome_consumidorChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_cpf_cnpj_consumidor
        {
            get
            {
                return _nume_cpf_cnpj_consumidor;
            }
            set
            {
                Onume_cpf_cnpj_consumidorChanging(value);
                ReportPropertyChanging("nume_cpf_cnpj_consumidor");
                _nume_cpf_cnpj_consumidor = StructuralObject.SetValidValue(value, true, "nume_cpf_cnpj_consumidor");
                ReportPropertyChanged("nume_cpf_cnpj_consumidor");
                Onume_cpf_cnpj_consumidorChanged();
            }
        }
        private global::System.String _nume_cpf_cnpj_consumidor;
        partial void Onume_cpf_cnpj_consumidorChanging(global::System.String value);
        partial void Onume_cpf_cnpj_consumidorChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_consumidor_devolucao
        {
            get
            {
                return _nome_consumidor_devolucao;
            }
            set
            {
                Onome_consumidor_devolucaoChanging(value);
                ReportPropertyChanging("nome_consumidor_devolucao");
                _nome_consumidor_devolucao = StructuralObject.SetValidValue(value, true, "nome_consumidor_devolucao");
                ReportPropertyChanged("nome_consumidor_devolucao");
                Onome_consumidor_devolucaoChanged();
            }
        }
        private global::System.String _nome_consumidor_devolucao;
        partial void Onome_consumidor_devolucaoChanging(global::System.String value);
        partial void Onome_consumidor_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_cpf_cnpj_consumidor_devolucao
        {
            get
            {
                return _nume_cpf_cnpj_consumidor_devolucao;
            }
            set
            {
                Onume_cpf_cnpj_consumidor_devolucaoChanging(value);
                ReportPropertyChanging("nume_cpf_cnpj_consumidor_devolucao");
                _nume_cpf_cnpj_consumidor_devolucao = StructuralObject.SetValidValue(value, true, "nume_cpf_cnpj_consumidor_devolucao");
                ReportPropertyChanged("nume_cpf_cnpj_consumidor_devolucao");
                Onume_cpf_cnpj_consumidor_devolucaoChanged();
            }
        }
        private global::System.String _nume_cpf_cnpj_consumidor_devolucao;
        partial void Onume_cpf_cnpj_consumidor_devolucaoChanging(global::System.String value);
        partial void Onume_cpf_cnpj_consumidor_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_venda
        {
            get
            {
                return _data_venda;
            }
            set
            {
                Ondata_vendaChanging(value);
                ReportPropertyChanging("data_venda");
                _data_venda = StructuralObject.SetValidValue(value, "data_venda");
                ReportPropertyChanged("data_venda");
                Ondata_vendaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_venda;
        partial void Ondata_vendaChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_vendaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_devolucao
        {
            get
            {
                return _data_devolucao;
            }
            set
            {
                Ondata_devolucaoChanging(value);
                ReportPropertyChanging("data_devolucao");
                _data_devolucao = StructuralObject.SetValidValue(value, "data_devolucao");
                ReportPropertyChanged("data_devolucao");
                Ondata_devolucaoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_devolucao;
        partial void Ondata_devolucaoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_devolucao
        {
            get
            {
                return _hora_devolucao;
            }
            set
            {
                Onhora_devolucaoChanging(value);
                ReportPropertyChanging("hora_devolucao");
                _hora_devolucao = StructuralObject.SetValidValue(value, "hora_devolucao");
                ReportPropertyChanged("hora_devolucao");
                Onhora_devolucaoChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _hora_devolucao;
        partial void Onhora_devolucaoChanging(Nullable<global::System.TimeSpan> value);
        partial void Onhora_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String situ_devolucao
        {
            get
            {
                return _situ_devolucao;
            }
            set
            {
                Onsitu_devolucaoChanging(value);
                ReportPropertyChanging("situ_devolucao");
                _situ_devolucao = StructuralObject.SetValidValue(value, true, "situ_devolucao");
                ReportPropertyChanged("situ_devolucao");
                Onsitu_devolucaoChanged();
            }
        }
        private global::System.String _situ_devolucao;
        partial void Onsitu_devolucaoChanging(global::System.String value);
        partial void Onsitu_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_total_devolucao
        {
            get
            {
                return _valo_total_devolucao;
            }
            set
            {
                Onvalo_total_devolucaoChanging(value);
                ReportPropertyChanging("valo_total_devolucao");
                _valo_total_devolucao = StructuralObject.SetValidValue(value, "valo_total_devolucao");
                ReportPropertyChanged("valo_total_devolucao");
                Onvalo_total_devolucaoChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_total_devolucao;
        partial void Onvalo_total_devolucaoChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_total_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String obse_devolucao
        {
            get
            {
                return _obse_devolucao;
            }
            set
            {
                Onobse_devolucaoChanging(value);
                ReportPropertyChanging("obse_devolucao");
                _obse_devolucao = StructuralObject.SetValidValue(value, true, "obse_devolucao");
                ReportPropertyChanged("obse_devolucao");
                Onobse_devolucaoChanged();
            }
        }
        private global::System.String _obse_devolucao;
        partial void Onobse_devolucaoChanging(global::System.String value);
        partial void Onobse_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_total_troca
        {
            get
            {
                return _valo_total_troca;
            }
            set
            {
                Onvalo_total_trocaChanging(value);
                ReportPropertyChanging("valo_total_troca");
                _valo_total_troca = StructuralObject.SetValidValue(value, "valo_total_troca");
                ReportPropertyChanged("valo_total_troca");
                Onvalo_total_trocaChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_total_troca;
        partial void Onvalo_total_trocaChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_total_trocaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_nfe_devolucao
        {
            get
            {
                return _codi_nfe_devolucao;
            }
            set
            {
                Oncodi_nfe_devolucaoChanging(value);
                ReportPropertyChanging("codi_nfe_devolucao");
                _codi_nfe_devolucao = StructuralObject.SetValidValue(value, "codi_nfe_devolucao");
                ReportPropertyChanged("codi_nfe_devolucao");
                Oncodi_nfe_devolucaoChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_nfe_devolucao;
        partial void Oncodi_nfe_devolucaoChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_nfe_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_nfe_devolucao
        {
            get
            {
                return _nume_nfe_devolucao;
            }
            set
            {
                Onnume_nfe_devolucaoChanging(value);
                ReportPropertyChanging("nume_nfe_devolucao");
                _nume_nfe_devolucao = StructuralObject.SetValidValue(value, "nume_nfe_devolucao");
                ReportPropertyChanged("nume_nfe_devolucao");
                Onnume_nfe_devolucaoChanged();
            }
        }
        private Nullable<global::System.Int32> _nume_nfe_devolucao;
        partial void Onnume_nfe_devolucaoChanging(Nullable<global::System.Int32> value);
        partial void Onnume_nfe_devolucaoChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_nfe_troca
        {
            get
            {
                return _codi_nfe_troca;
            }
            set
            {
                Oncodi_nfe_trocaChanging(value);
                ReportPropertyChanging("codi_nfe_troca");
                _codi_nfe_troca = StructuralObject.SetValidValue(value, "codi_nfe_troca");
                ReportPropertyChanged("codi_nfe_troca");
                Oncodi_nfe_trocaChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_nfe_troca;
        partial void Oncodi_nfe_trocaChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_nfe_trocaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_nfe_troca
        {
            get
            {
                return _nume_nfe_troca;
            }
            set
            {
                Onnume_nfe_trocaChanging(value);
                ReportPropertyChanging("nume_nfe_troca");
                _nume_nfe_troca = StructuralObject.SetValidValue(value, "nume_nfe_troca");
                ReportPropertyChanged("nume_nfe_troca");
                Onnume_nfe_trocaChanged();
            }
        }
        private Nullable<global::System.Int32> _nume_nfe_troca;
        partial void Onnume_nfe_trocaChanging(Nullable<global::System.Int32> value);
        partial void Onnume_nfe_trocaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_nfce_troca
        {
            get
            {
                return _codi_nfce_troca;
            }
            set
            {
                Oncodi_nfce_trocaChanging(value);
                ReportPropertyChanging("codi_nfce_troca");
                _codi_nfce_troca = StructuralObject.SetValidValue(value, "codi_nfce_troca");
                ReportPropertyChanged("codi_nfce_troca");
                Oncodi_nfce_trocaChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_nfce_troca;
        partial void Oncodi_nfce_trocaChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_nfce_trocaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_nfce_troca
        {
            get
            {
                return _nume_nfce_troca;
            }
            set
            {
                Onnume_nfce_trocaChanging(value);
                ReportPropertyChanging("nume_nfce_troca");
                _nume_nfce_troca = StructuralObject.SetValidValue(value, "nume_nfce_troca");
                ReportPropertyChanged("nume_nfce_troca");
                Onnume_nfce_trocaChanged();
            }
        }
        private Nullable<global::System.Int32> _nume_nfce_troca;
        partial void Onnume_nfce_trocaChanging(Nullable<global::System.Int32> value);
        partial void Onnume_nfce_trocaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_saldo_devolucao_troca
        {
            get
            {
                return _valo_saldo_devolucao_troca;
            }
            set
            {
                Onvalo_saldo_devolucao_trocaChanging(value);
                ReportPropertyChanging("valo_saldo_devolucao_troca");
                _valo_saldo_devolucao_troca = StructuralObject.SetValidValue(value, "valo_saldo_devolucao_troca");
                ReportPropertyChanged("valo_saldo_devolucao_troca");
                Onvalo_saldo_devolucao_trocaChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_saldo_devolucao_troca;
        partial void Onvalo_saldo_devolucao_trocaChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_saldo_devolucao_trocaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_liquidado
        {
            get
            {
                return _valo_liquidado;
            }
            set
            {
                Onvalo_liquidadoChanging(value);
                ReportPropertyChanging("valo_liquidado");
                _valo_liquidado = StructuralObject.SetValidValue(value, "valo_liquidado");
                ReportPropertyChanged("valo_liquidado");
                Onvalo_liquidadoChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_liquidado;
        partial void Onvalo_liquidadoChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_liquidadoChanged();

        #endregion
    
    
    }
    
    /// <summary>
    /// Nenhuma documentação de metadados está disponível.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_mapa_bomba")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class supra_mapa_bomba : EntityObject
    {
    	#region Fábrica de construtor
    
        /// <summary>
        /// Criar um novo objeto supra_mapa_bomba.
        /// </summary>
        /// <param name="codi_mapa_bomba">Valor inicial da propriedade codi_mapa_bomba.</param>
        /// <param name="valo_total_saida">Valor inicial da propriedade valo_total_saida.</param>
        public static supra_mapa_bomba Createsupra_mapa_bomba(global::System.Int32 codi_mapa_bomba, global::System.Decimal valo_total_saida)
        {
            supra_mapa_bomba supra_mapa_bomba = new supra_mapa_bomba();
            supra_mapa_bomba.codi_mapa_bomba = codi_mapa_bomba;
            supra_mapa_bomba.valo_total_saida = valo_total_saida;
            return supra_mapa_bomba;
        }
        #endregion
        #region Propriedades primitivas
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_mapa_bomba
        {
            get
            {
                return _codi_mapa_bomba;
            }
            set
            {
                if (_codi_mapa_bomba != value)
                {
                    Oncodi_mapa_bombaChanging(value);
                    ReportPropertyChanging("codi_mapa_bomba");
                    _codi_mapa_bomba = StructuralObject.SetValidValue(value, "codi_mapa_bomba");
                    ReportPropertyChanged("codi_mapa_bomba");
                    Oncodi_mapa_bombaChanged();
                }
            }
        }
        private global::System.Int32 _codi_mapa_bomba;
        partial void Oncodi_mapa_bombaChanging(global::System.Int32 value);
        partial void Oncodi_mapa_bombaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_caixa_diario_controle
        {
            get
            {
                return _codi_caixa_diario_controle;
            }
            set
            {
                Oncodi_caixa_diario_controleChanging(value);
                ReportPropertyChanging("codi_caixa_diario_controle");
                _codi_caixa_diario_controle = StructuralObject.SetValidValue(value, "codi_caixa_diario_controle");
                ReportPropertyChanged("codi_caixa_diario_controle");
                Oncodi_caixa_diario_controleChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario_controle;
        partial void Oncodi_caixa_diario_controleChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_caixa_diario_controleChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_mapa_bomba
        {
            get
            {
                return _data_mapa_bomba;
            }
            set
            {
                Ondata_mapa_bombaChanging(value);
                ReportPropertyChanging("data_mapa_bomba");
                _data_mapa_bomba = StructuralObject.SetValidValue(value, "data_mapa_bomba");
                ReportPropertyChanged("data_mapa_bomba");
                Ondata_mapa_bombaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_mapa_bomba;
        partial void Ondata_mapa_bombaChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_mapa_bombaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String obse_mapa_bomba
        {
            get
            {
                return _obse_mapa_bomba;
            }
            set
            {
                Onobse_mapa_bombaChanging(value);
                ReportPropertyChanging("obse_mapa_bomba");
                _obse_mapa_bomba = StructuralObject.SetValidValue(value, true, "obse_mapa_bomba");
                ReportPropertyChanged("obse_mapa_bomba");
                Onobse_mapa_bombaChanged();
            }
        }
        private global::System.String _obse_mapa_bomba;
        partial void Onobse_mapa_bombaChanging(global::System.String value);
        partial void Onobse_mapa_bombaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                Oncodi_banco_caixaChanging(value);
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
                Oncodi_banco_caixaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_banco_caixa;
        partial void Oncodi_banco_caixaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_banco_caixaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_total_saida
        {
            get
            {
                return _valo_total_saida;
            }
            set
            {
                Onvalo_total_saidaChanging(value);
                ReportPropertyChanging("valo_total_saida");
                _valo_total_saida = StructuralObject.SetValidValue(value, "valo_total_saida");
                ReportPropertyChanged("valo_total_saida");
                Onvalo_total_saidaChanged();
            }
        }
        private global::System.Decimal _valo_total_saida;
        partial void Onvalo_total_saidaChanging(global::System.Decimal value);
        partial void Onvalo_total_saidaChanged();

        #endregion
    
    
    }
    
    /// <summary>
    /// Nenhuma documentação de metadados está disponível.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_mapa_bomba_item")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class supra_mapa_bomba_item : EntityObject
    {
    	#region Fábrica de construtor
    
        /// <summary>
        /// Criar um novo objeto supra_mapa_bomba_item.
        /// </summary>
        /// <param name="codi_mapa_bomba_item">Valor inicial da propriedade codi_mapa_bomba_item.</param>
        /// <param name="qtde_leitura_anterior">Valor inicial da propriedade qtde_leitura_anterior.</param>
        /// <param name="qtde_leitura_atual">Valor inicial da propriedade qtde_leitura_atual.</param>
        /// <param name="prec_unitario">Valor inicial da propriedade prec_unitario.</param>
        /// <param name="qtde_saida_litros">Valor inicial da propriedade qtde_saida_litros.</param>
        /// <param name="valo_total_saida">Valor inicial da propriedade valo_total_saida.</param>
        public static supra_mapa_bomba_item Createsupra_mapa_bomba_item(global::System.Int32 codi_mapa_bomba_item, global::System.Decimal qtde_leitura_anterior, global::System.Decimal qtde_leitura_atual, global::System.Decimal prec_unitario, global::System.Decimal qtde_saida_litros, global::System.Decimal valo_total_saida)
        {
            supra_mapa_bomba_item supra_mapa_bomba_item = new supra_mapa_bomba_item();
            supra_mapa_bomba_item.codi_mapa_bomba_item = codi_mapa_bomba_item;
            supra_mapa_bomba_item.qtde_leitura_anterior = qtde_leitura_anterior;
            supra_mapa_bomba_item.qtde_leitura_atual = qtde_leitura_atual;
            supra_mapa_bomba_item.prec_unitario = prec_unitario;
            supra_mapa_bomba_item.qtde_saida_litros = qtde_saida_litros;
            supra_mapa_bomba_item.valo_total_saida = valo_total_saida;
            return supra_mapa_bomba_item;
        }
        #endregion
        #region Propriedades primitivas
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_mapa_bomba_item
        {
            get
            {
                return _codi_mapa_bomba_item;
            }
            set
            {
                if (_codi_mapa_bomba_item != value)
                {
                    Oncodi_mapa_bomba_itemChanging(value);
                    ReportPropertyChanging("codi_mapa_bomba_item");
                    _codi_mapa_bomba_item = StructuralObject.SetValidValue(value, "codi_mapa_bomba_item");
                    ReportPropertyChanged("codi_mapa_bomba_item");
                    Oncodi_mapa_bomba_itemChanged();
                }
            }
        }
        private global::System.Int32 _codi_mapa_bomba_item;
        partial void Oncodi_mapa_bomba_itemChanging(global::System.Int32 value);
        partial void Oncodi_mapa_bomba_itemChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_mapa_bomba
        {
            get
            {
                return _codi_mapa_bomba;
            }
            set
            {
                Oncodi_mapa_bombaChanging(value);
                ReportPropertyChanging("codi_mapa_bomba");
                _codi_mapa_bomba = StructuralObject.SetValidValue(value, "codi_mapa_bomba");
                ReportPropertyChanged("codi_mapa_bomba");
                Oncodi_mapa_bombaChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_mapa_bomba;
        partial void Oncodi_mapa_bombaChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_mapa_bombaChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_bomba_combustivel
        {
            get
            {
                return _codi_bomba_combustivel;
            }
            set
            {
                Oncodi_bomba_combustivelChanging(value);
                ReportPropertyChanging("codi_bomba_combustivel");
                _codi_bomba_combustivel = StructuralObject.SetValidValue(value, "codi_bomba_combustivel");
                ReportPropertyChanged("codi_bomba_combustivel");
                Oncodi_bomba_combustivelChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_bomba_combustivel;
        partial void Oncodi_bomba_combustivelChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_bomba_combustivelChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_leitura_anterior
        {
            get
            {
                return _qtde_leitura_anterior;
            }
            set
            {
                Onqtde_leitura_anteriorChanging(value);
                ReportPropertyChanging("qtde_leitura_anterior");
                _qtde_leitura_anterior = StructuralObject.SetValidValue(value, "qtde_leitura_anterior");
                ReportPropertyChanged("qtde_leitura_anterior");
                Onqtde_leitura_anteriorChanged();
            }
        }
        private global::System.Decimal _qtde_leitura_anterior;
        partial void Onqtde_leitura_anteriorChanging(global::System.Decimal value);
        partial void Onqtde_leitura_anteriorChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_leitura_atual
        {
            get
            {
                return _qtde_leitura_atual;
            }
            set
            {
                Onqtde_leitura_atualChanging(value);
                ReportPropertyChanging("qtde_leitura_atual");
                _qtde_leitura_atual = StructuralObject.SetValidValue(value, "qtde_leitura_atual");
                ReportPropertyChanged("qtde_leitura_atual");
                Onqtde_leitura_atualChanged();
            }
        }
        private global::System.Decimal _qtde_leitura_atual;
        partial void Onqtde_leitura_atualChanging(global::System.Decimal value);
        partial void Onqtde_leitura_atualChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_unitario
        {
            get
            {
                return _prec_unitario;
            }
            set
            {
                Onprec_unitarioChanging(value);
                ReportPropertyChanging("prec_unitario");
                _prec_unitario = StructuralObject.SetValidValue(value, "prec_unitario");
                ReportPropertyChanged("prec_unitario");
                Onprec_unitarioChanged();
            }
        }
        private global::System.Decimal _prec_unitario;
        partial void Onprec_unitarioChanging(global::System.Decimal value);
        partial void Onprec_unitarioChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_saida_litros
        {
            get
            {
                return _qtde_saida_litros;
            }
            set
            {
                Onqtde_saida_litrosChanging(value);
                ReportPropertyChanging("qtde_saida_litros");
                _qtde_saida_litros = StructuralObject.SetValidValue(value, "qtde_saida_litros");
                ReportPropertyChanged("qtde_saida_litros");
                Onqtde_saida_litrosChanged();
            }
        }
        private global::System.Decimal _qtde_saida_litros;
        partial void Onqtde_saida_litrosChanging(global::System.Decimal value);
        partial void Onqtde_saida_litrosChanged();
    
        /// <summary>
        /// Nenhuma documentação de metadados está disponível.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_total_saida
        {
            get
            {
                return _valo_total_saida;
            }
            set
            {
                Onvalo_total_saidaChanging(value);
                ReportPropertyChanging("valo_total_saida");
                _valo_total_saida = StructuralObject.SetValidValue(value, "valo_total_saida");
                ReportPropertyChanged("valo_total_saida");
                Onvalo_total_saidaChanged();
            }
        }
        private global::System.Decimal _valo_total_saida;
        partial void Onvalo_total_saidaChanging(global::System.Decimal value);
        partial void Onvalo_total_saidaChanged();

        #endregion
    
    
    }

    #endregion

}
