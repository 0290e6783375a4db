namespace Titanium
{
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_ponto_de_acesso")]
    public class sistema_ponto_de_acesso : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new sistema_ponto_de_acesso object.
        /// </summary>
        /// <param name="codi_ponto_de_acesso">Initial value of the codi_ponto_de_acesso property.</param>
        /// <param name="mode_impressora_ticket">Initial value of the mode_impressora_ticket property.</param>
        /// <param name="port_impressora_ticket">Initial value of the port_impressora_ticket property.</param>
        /// <param name="mode_impressora_nfce">Initial value of the mode_impressora_nfce property.</param>
        /// <param name="port_impressora_nfce">Initial value of the port_impressora_nfce property.</param>
        /// <param name="layo_etiqueta_gondola">Initial value of the layo_etiqueta_gondola property.</param>
        /// <param name="layo_etiqueta_cod_barras">Initial value of the layo_etiqueta_cod_barras property.</param>
        /// <param name="layo_etiqueta_joias">Initial value of the layo_etiqueta_joias property.</param>
        /// <param name="codi_empresa_venda">Initial value of the codi_empresa_venda property.</param>
        /// <param name="layo_etiqueta_embalagem">Initial value of the layo_etiqueta_embalagem property.</param>
        /// <param name="codi_caixa_diario">Initial value of the codi_caixa_diario property.</param>
        /// <param name="codi_banco_caixa_conta">Initial value of the codi_banco_caixa_conta property.</param>
        /// <param name="stat_exclusivo_pdv">Initial value of the stat_exclusivo_pdv property.</param>
        /// <param name="stat_clinica_medica">Initial value of the stat_clinica_medica property.</param>
        /// <param name="mode_impressora_cozinha">Initial value of the mode_impressora_cozinha property.</param>
        /// <param name="port_impressora_cozinha">Initial value of the port_impressora_cozinha property.</param>
        /// <param name="mode_impressora_bebida">Initial value of the mode_impressora_bebida property.</param>
        /// <param name="port_impressora_bebida">Initial value of the port_impressora_bebida property.</param>
        /// <param name="stat_desativa_backup_auto_pribenix">Initial value of the stat_desativa_backup_auto_pribenix property.</param>
        /// <param name="stat_manifestacao_dfe_auto">Initial value of the stat_manifestacao_dfe_auto property.</param>
        /// <param name="perc_escala_botao_menu">Initial value of the perc_escala_botao_menu property.</param>
        /// <param name="prov_tef">Initial value of the prov_tef property.</param>
        /// <param name="nume_ponto_captura_tef">Initial value of the nume_ponto_captura_tef property.</param>
        /// <param name="inte_pix">Initial value of the inte_pix property.</param>
        /// <param name="marg_esquerda_etiqueta_cod_barras">Initial value of the marg_esquerda_etiqueta_cod_barras property.</param>
        /// <param name="marg_esquerda_etiqueta_gondola">Initial value of the marg_esquerda_etiqueta_gondola property.</param>
        /// <param name="mode_impressora_tef">Initial value of the mode_impressora_tef property.</param>
        /// <param name="port_impressora_tef">Initial value of the port_impressora_tef property.</param>
        /// <param name="mode_impressora_caixa_diario">Initial value of the mode_impressora_caixa_diario property.</param>
        /// <param name="port_impressora_caixa_diario">Initial value of the port_impressora_caixa_diario property.</param>
        public static sistema_ponto_de_acesso Createsistema_ponto_de_acesso(short codi_ponto_de_acesso, short mode_impressora_ticket, short port_impressora_ticket, short mode_impressora_nfce, short port_impressora_nfce, short layo_etiqueta_gondola, short layo_etiqueta_cod_barras, short layo_etiqueta_joias, short codi_empresa_venda, short layo_etiqueta_embalagem, short codi_caixa_diario, short codi_banco_caixa_conta, bool stat_exclusivo_pdv, bool stat_clinica_medica, short mode_impressora_cozinha, short port_impressora_cozinha, short mode_impressora_bebida, short port_impressora_bebida, bool stat_desativa_backup_auto_pribenix, bool stat_manifestacao_dfe_auto, short perc_escala_botao_menu, short prov_tef, int nume_ponto_captura_tef, short inte_pix, short marg_esquerda_etiqueta_cod_barras, short marg_esquerda_etiqueta_gondola, short mode_impressora_tef, short port_impressora_tef, short mode_impressora_caixa_diario, short port_impressora_caixa_diario)
        {
            sistema_ponto_de_acesso sistema_ponto_de_acesso = new sistema_ponto_de_acesso();
            sistema_ponto_de_acesso.codi_ponto_de_acesso = codi_ponto_de_acesso;
            sistema_ponto_de_acesso.mode_impressora_ticket = mode_impressora_ticket;
            sistema_ponto_de_acesso.port_impressora_ticket = port_impressora_ticket;
            sistema_ponto_de_acesso.mode_impressora_nfce = mode_impressora_nfce;
            sistema_ponto_de_acesso.port_impressora_nfce = port_impressora_nfce;
            sistema_ponto_de_acesso.layo_etiqueta_gondola = layo_etiqueta_gondola;
            sistema_ponto_de_acesso.layo_etiqueta_cod_barras = layo_etiqueta_cod_barras;
            sistema_ponto_de_acesso.layo_etiqueta_joias = layo_etiqueta_joias;
            sistema_ponto_de_acesso.codi_empresa_venda = codi_empresa_venda;
            sistema_ponto_de_acesso.layo_etiqueta_embalagem = layo_etiqueta_embalagem;
            sistema_ponto_de_acesso.codi_caixa_diario = codi_caixa_diario;
            sistema_ponto_de_acesso.codi_banco_caixa_conta = codi_banco_caixa_conta;
            sistema_ponto_de_acesso.stat_exclusivo_pdv = stat_exclusivo_pdv;
            sistema_ponto_de_acesso.stat_clinica_medica = stat_clinica_medica;
            sistema_ponto_de_acesso.mode_impressora_cozinha = mode_impressora_cozinha;
            sistema_ponto_de_acesso.port_impressora_cozinha = port_impressora_cozinha;
            sistema_ponto_de_acesso.mode_impressora_bebida = mode_impressora_bebida;
            sistema_ponto_de_acesso.port_impressora_bebida = port_impressora_bebida;
            sistema_ponto_de_acesso.stat_desativa_backup_auto_pribenix = stat_desativa_backup_auto_pribenix;
            sistema_ponto_de_acesso.stat_manifestacao_dfe_auto = stat_manifestacao_dfe_auto;
            sistema_ponto_de_acesso.perc_escala_botao_menu = perc_escala_botao_menu;
            sistema_ponto_de_acesso.prov_tef = prov_tef;
            sistema_ponto_de_acesso.nume_ponto_captura_tef = nume_ponto_captura_tef;
            sistema_ponto_de_acesso.inte_pix = inte_pix;
            sistema_ponto_de_acesso.marg_esquerda_etiqueta_cod_barras = marg_esquerda_etiqueta_cod_barras;
            sistema_ponto_de_acesso.marg_esquerda_etiqueta_gondola = marg_esquerda_etiqueta_gondola;
            sistema_ponto_de_acesso.mode_impressora_tef = mode_impressora_tef;
            sistema_ponto_de_acesso.port_impressora_tef = port_impressora_tef;
            sistema_ponto_de_acesso.mode_impressora_caixa_diario = mode_impressora_caixa_diario;
            sistema_ponto_de_acesso.port_impressora_caixa_diario = port_impressora_caixa_diario;
            return sistema_ponto_de_acesso;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_ponto_de_acesso
        {
            get
            {
                return _codi_ponto_de_acesso;
            }
            set
            {
                if (_codi_ponto_de_acesso != value)
                {
                    ReportPropertyChanging("codi_ponto_de_acesso");
                    _codi_ponto_de_acesso = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_ponto_de_acesso");
                    ReportPropertyChanged("codi_ponto_de_acesso");
                }
            }
        }
        private short _codi_ponto_de_acesso;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_ativo
        {
            get
            {
                return _stat_ativo;
            }
            set
            {
                ReportPropertyChanging("stat_ativo");
                _stat_ativo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_ativo");
                ReportPropertyChanged("stat_ativo");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_ativo;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_cadastro
        {
            get
            {
                return _data_cadastro;
            }
            set
            {
                ReportPropertyChanging("data_cadastro");
                _data_cadastro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_cadastro;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_usuario_cadastro
        {
            get
            {
                return _nome_usuario_cadastro;
            }
            set
            {
                ReportPropertyChanging("nome_usuario_cadastro");
                _nome_usuario_cadastro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_usuario_cadastro");
                ReportPropertyChanged("nome_usuario_cadastro");
            }
        }
        private string _nome_usuario_cadastro;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_final_atividade
        {
            get
            {
                return _data_final_atividade;
            }
            set
            {
                ReportPropertyChanging("data_final_atividade");
                _data_final_atividade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_final_atividade");
                ReportPropertyChanged("data_final_atividade");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_final_atividade;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_usuario_final_atividade
        {
            get
            {
                return _nome_usuario_final_atividade;
            }
            set
            {
                ReportPropertyChanging("nome_usuario_final_atividade");
                _nome_usuario_final_atividade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_usuario_final_atividade");
                ReportPropertyChanged("nome_usuario_final_atividade");
            }
        }
        private string _nome_usuario_final_atividade;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_ponto_de_acesso
        {
            get
            {
                return _nome_ponto_de_acesso;
            }
            set
            {
                ReportPropertyChanging("nome_ponto_de_acesso");
                _nome_ponto_de_acesso = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_ponto_de_acesso");
                ReportPropertyChanged("nome_ponto_de_acesso");
            }
        }
        private string _nome_ponto_de_acesso;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short mode_impressora_ticket
        {
            get
            {
                return _mode_impressora_ticket;
            }
            set
            {
                ReportPropertyChanging("mode_impressora_ticket");
                _mode_impressora_ticket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "mode_impressora_ticket");
                ReportPropertyChanged("mode_impressora_ticket");
            }
        }
        private short _mode_impressora_ticket;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short port_impressora_ticket
        {
            get
            {
                return _port_impressora_ticket;
            }
            set
            {
                ReportPropertyChanging("port_impressora_ticket");
                _port_impressora_ticket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "port_impressora_ticket");
                ReportPropertyChanged("port_impressora_ticket");
            }
        }
        private short _port_impressora_ticket;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short mode_impressora_nfce
        {
            get
            {
                return _mode_impressora_nfce;
            }
            set
            {
                ReportPropertyChanging("mode_impressora_nfce");
                _mode_impressora_nfce = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "mode_impressora_nfce");
                ReportPropertyChanged("mode_impressora_nfce");
            }
        }
        private short _mode_impressora_nfce;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short port_impressora_nfce
        {
            get
            {
                return _port_impressora_nfce;
            }
            set
            {
                ReportPropertyChanging("port_impressora_nfce");
                _port_impressora_nfce = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "port_impressora_nfce");
                ReportPropertyChanged("port_impressora_nfce");
            }
        }
        private short _port_impressora_nfce;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string path_impressora_ticket
        {
            get
            {
                return _path_impressora_ticket;
            }
            set
            {
                ReportPropertyChanging("path_impressora_ticket");
                _path_impressora_ticket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "path_impressora_ticket");
                ReportPropertyChanged("path_impressora_ticket");
            }
        }
        private string _path_impressora_ticket;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string path_impressora_nfce
        {
            get
            {
                return _path_impressora_nfce;
            }
            set
            {
                ReportPropertyChanging("path_impressora_nfce");
                _path_impressora_nfce = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "path_impressora_nfce");
                ReportPropertyChanged("path_impressora_nfce");
            }
        }
        private string _path_impressora_nfce;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string mode_balanca_checkout
        {
            get
            {
                return _mode_balanca_checkout;
            }
            set
            {
                ReportPropertyChanging("mode_balanca_checkout");
                _mode_balanca_checkout = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "mode_balanca_checkout");
                ReportPropertyChanged("mode_balanca_checkout");
            }
        }
        private string _mode_balanca_checkout;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string port_balanca_checkout
        {
            get
            {
                return _port_balanca_checkout;
            }
            set
            {
                ReportPropertyChanging("port_balanca_checkout");
                _port_balanca_checkout = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "port_balanca_checkout");
                ReportPropertyChanged("port_balanca_checkout");
            }
        }
        private string _port_balanca_checkout;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string path_backup_ponto_acesso
        {
            get
            {
                return _path_backup_ponto_acesso;
            }
            set
            {
                ReportPropertyChanging("path_backup_ponto_acesso");
                _path_backup_ponto_acesso = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "path_backup_ponto_acesso");
                ReportPropertyChanged("path_backup_ponto_acesso");
            }
        }
        private string _path_backup_ponto_acesso;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short layo_etiqueta_gondola
        {
            get
            {
                return _layo_etiqueta_gondola;
            }
            set
            {
                ReportPropertyChanging("layo_etiqueta_gondola");
                _layo_etiqueta_gondola = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "layo_etiqueta_gondola");
                ReportPropertyChanged("layo_etiqueta_gondola");
            }
        }
        private short _layo_etiqueta_gondola;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short layo_etiqueta_cod_barras
        {
            get
            {
                return _layo_etiqueta_cod_barras;
            }
            set
            {
                ReportPropertyChanging("layo_etiqueta_cod_barras");
                _layo_etiqueta_cod_barras = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "layo_etiqueta_cod_barras");
                ReportPropertyChanged("layo_etiqueta_cod_barras");
            }
        }
        private short _layo_etiqueta_cod_barras;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short layo_etiqueta_joias
        {
            get
            {
                return _layo_etiqueta_joias;
            }
            set
            {
                ReportPropertyChanging("layo_etiqueta_joias");
                _layo_etiqueta_joias = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "layo_etiqueta_joias");
                ReportPropertyChanged("layo_etiqueta_joias");
            }
        }
        private short _layo_etiqueta_joias;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_empresa_venda
        {
            get
            {
                return _codi_empresa_venda;
            }
            set
            {
                ReportPropertyChanging("codi_empresa_venda");
                _codi_empresa_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_empresa_venda");
                ReportPropertyChanged("codi_empresa_venda");
            }
        }
        private short _codi_empresa_venda;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short layo_etiqueta_embalagem
        {
            get
            {
                return _layo_etiqueta_embalagem;
            }
            set
            {
                ReportPropertyChanging("layo_etiqueta_embalagem");
                _layo_etiqueta_embalagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "layo_etiqueta_embalagem");
                ReportPropertyChanged("layo_etiqueta_embalagem");
            }
        }
        private short _layo_etiqueta_embalagem;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_hora_login
        {
            get
            {
                return _data_hora_login;
            }
            set
            {
                ReportPropertyChanging("data_hora_login");
                _data_hora_login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_hora_login");
                ReportPropertyChanged("data_hora_login");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_hora_login;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nome_usuario_login
        {
            get
            {
                return _nome_usuario_login;
            }
            set
            {
                ReportPropertyChanging("nome_usuario_login");
                _nome_usuario_login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_usuario_login");
                ReportPropertyChanged("nome_usuario_login");
            }
        }
        private string _nome_usuario_login;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_caixa_diario
        {
            get
            {
                return _codi_caixa_diario;
            }
            set
            {
                ReportPropertyChanging("codi_caixa_diario");
                _codi_caixa_diario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_caixa_diario");
                ReportPropertyChanged("codi_caixa_diario");
            }
        }
        private short _codi_caixa_diario;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short codi_banco_caixa_conta
        {
            get
            {
                return _codi_banco_caixa_conta;
            }
            set
            {
                ReportPropertyChanging("codi_banco_caixa_conta");
                _codi_banco_caixa_conta = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_banco_caixa_conta");
                ReportPropertyChanged("codi_banco_caixa_conta");
            }
        }
        private short _codi_banco_caixa_conta;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_exclusivo_pdv
        {
            get
            {
                return _stat_exclusivo_pdv;
            }
            set
            {
                ReportPropertyChanging("stat_exclusivo_pdv");
                _stat_exclusivo_pdv = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_exclusivo_pdv");
                ReportPropertyChanged("stat_exclusivo_pdv");
            }
        }
        private bool _stat_exclusivo_pdv;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_clinica_medica
        {
            get
            {
                return _stat_clinica_medica;
            }
            set
            {
                ReportPropertyChanging("stat_clinica_medica");
                _stat_clinica_medica = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_clinica_medica");
                ReportPropertyChanged("stat_clinica_medica");
            }
        }
        private bool _stat_clinica_medica;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short mode_impressora_cozinha
        {
            get
            {
                return _mode_impressora_cozinha;
            }
            set
            {
                ReportPropertyChanging("mode_impressora_cozinha");
                _mode_impressora_cozinha = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "mode_impressora_cozinha");
                ReportPropertyChanged("mode_impressora_cozinha");
            }
        }
        private short _mode_impressora_cozinha;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short port_impressora_cozinha
        {
            get
            {
                return _port_impressora_cozinha;
            }
            set
            {
                ReportPropertyChanging("port_impressora_cozinha");
                _port_impressora_cozinha = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "port_impressora_cozinha");
                ReportPropertyChanged("port_impressora_cozinha");
            }
        }
        private short _port_impressora_cozinha;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string path_impressora_cozinha
        {
            get
            {
                return _path_impressora_cozinha;
            }
            set
            {
                ReportPropertyChanging("path_impressora_cozinha");
                _path_impressora_cozinha = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "path_impressora_cozinha");
                ReportPropertyChanged("path_impressora_cozinha");
            }
        }
        private string _path_impressora_cozinha;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short mode_impressora_bebida
        {
            get
            {
                return _mode_impressora_bebida;
            }
            set
            {
                ReportPropertyChanging("mode_impressora_bebida");
                _mode_impressora_bebida = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "mode_impressora_bebida");
                ReportPropertyChanged("mode_impressora_bebida");
            }
        }
        private short _mode_impressora_bebida;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short port_impressora_bebida
        {
            get
            {
                return _port_impressora_bebida;
            }
            set
            {
                ReportPropertyChanging("port_impressora_bebida");
                _port_impressora_bebida = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "port_impressora_bebida");
                ReportPropertyChanged("port_impressora_bebida");
            }
        }
        private short _port_impressora_bebida;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string path_impressora_bebida
        {
            get
            {
                return _path_impressora_bebida;
            }
            set
            {
                ReportPropertyChanging("path_impressora_bebida");
                _path_impressora_bebida = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "path_impressora_bebida");
                ReportPropertyChanged("path_impressora_bebida");
            }
        }
        private string _path_impressora_bebida;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_desativa_backup_auto_pribenix
        {
            get
            {
                return _stat_desativa_backup_auto_pribenix;
            }
            set
            {
                ReportPropertyChanging("stat_desativa_backup_auto_pribenix");
                _stat_desativa_backup_auto_pribenix = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_desativa_backup_auto_pribenix");
                ReportPropertyChanged("stat_desativa_backup_auto_pribenix");
            }
        }
        private bool _stat_desativa_backup_auto_pribenix;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> layo_recibo
        {
            get
            {
                return _layo_recibo;
            }
            set
            {
                ReportPropertyChanging("layo_recibo");
                _layo_recibo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "layo_recibo");
                ReportPropertyChanged("layo_recibo");
            }
        }
        private global::System.Nullable<short> _layo_recibo;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> layo_ticket
        {
            get
            {
                return _layo_ticket;
            }
            set
            {
                ReportPropertyChanging("layo_ticket");
                _layo_ticket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "layo_ticket");
                ReportPropertyChanged("layo_ticket");
            }
        }
        private global::System.Nullable<short> _layo_ticket;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool stat_manifestacao_dfe_auto
        {
            get
            {
                return _stat_manifestacao_dfe_auto;
            }
            set
            {
                ReportPropertyChanging("stat_manifestacao_dfe_auto");
                _stat_manifestacao_dfe_auto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_manifestacao_dfe_auto");
                ReportPropertyChanged("stat_manifestacao_dfe_auto");
            }
        }
        private bool _stat_manifestacao_dfe_auto;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short perc_escala_botao_menu
        {
            get
            {
                return _perc_escala_botao_menu;
            }
            set
            {
                ReportPropertyChanging("perc_escala_botao_menu");
                _perc_escala_botao_menu = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_escala_botao_menu");
                ReportPropertyChanged("perc_escala_botao_menu");
            }
        }
        private short _perc_escala_botao_menu;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short prov_tef
        {
            get
            {
                return _prov_tef;
            }
            set
            {
                ReportPropertyChanging("prov_tef");
                _prov_tef = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prov_tef");
                ReportPropertyChanged("prov_tef");
            }
        }
        private short _prov_tef;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int nume_ponto_captura_tef
        {
            get
            {
                return _nume_ponto_captura_tef;
            }
            set
            {
                ReportPropertyChanging("nume_ponto_captura_tef");
                _nume_ponto_captura_tef = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_ponto_captura_tef");
                ReportPropertyChanged("nume_ponto_captura_tef");
            }
        }
        private int _nume_ponto_captura_tef;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<short> layo_danfce
        {
            get
            {
                return _layo_danfce;
            }
            set
            {
                ReportPropertyChanging("layo_danfce");
                _layo_danfce = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "layo_danfce");
                ReportPropertyChanged("layo_danfce");
            }
        }
        private global::System.Nullable<short> _layo_danfce;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short inte_pix
        {
            get
            {
                return _inte_pix;
            }
            set
            {
                ReportPropertyChanging("inte_pix");
                _inte_pix = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "inte_pix");
                ReportPropertyChanged("inte_pix");
            }
        }
        private short _inte_pix;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short marg_esquerda_etiqueta_cod_barras
        {
            get
            {
                return _marg_esquerda_etiqueta_cod_barras;
            }
            set
            {
                ReportPropertyChanging("marg_esquerda_etiqueta_cod_barras");
                _marg_esquerda_etiqueta_cod_barras = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "marg_esquerda_etiqueta_cod_barras");
                ReportPropertyChanged("marg_esquerda_etiqueta_cod_barras");
            }
        }
        private short _marg_esquerda_etiqueta_cod_barras;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short marg_esquerda_etiqueta_gondola
        {
            get
            {
                return _marg_esquerda_etiqueta_gondola;
            }
            set
            {
                ReportPropertyChanging("marg_esquerda_etiqueta_gondola");
                _marg_esquerda_etiqueta_gondola = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "marg_esquerda_etiqueta_gondola");
                ReportPropertyChanged("marg_esquerda_etiqueta_gondola");
            }
        }
        private short _marg_esquerda_etiqueta_gondola;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nume_mac_address
        {
            get
            {
                return _nume_mac_address;
            }
            set
            {
                ReportPropertyChanging("nume_mac_address");
                _nume_mac_address = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_mac_address");
                ReportPropertyChanged("nume_mac_address");
            }
        }
        private string _nume_mac_address;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short mode_impressora_tef
        {
            get
            {
                return _mode_impressora_tef;
            }
            set
            {
                ReportPropertyChanging("mode_impressora_tef");
                _mode_impressora_tef = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "mode_impressora_tef");
                ReportPropertyChanged("mode_impressora_tef");
            }
        }
        private short _mode_impressora_tef;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short port_impressora_tef
        {
            get
            {
                return _port_impressora_tef;
            }
            set
            {
                ReportPropertyChanging("port_impressora_tef");
                _port_impressora_tef = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "port_impressora_tef");
                ReportPropertyChanged("port_impressora_tef");
            }
        }
        private short _port_impressora_tef;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string path_impressora_tef
        {
            get
            {
                return _path_impressora_tef;
            }
            set
            {
                ReportPropertyChanging("path_impressora_tef");
                _path_impressora_tef = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "path_impressora_tef");
                ReportPropertyChanged("path_impressora_tef");
            }
        }
        private string _path_impressora_tef;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short mode_impressora_caixa_diario
        {
            get
            {
                return _mode_impressora_caixa_diario;
            }
            set
            {
                ReportPropertyChanging("mode_impressora_caixa_diario");
                _mode_impressora_caixa_diario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "mode_impressora_caixa_diario");
                ReportPropertyChanged("mode_impressora_caixa_diario");
            }
        }
        private short _mode_impressora_caixa_diario;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short port_impressora_caixa_diario
        {
            get
            {
                return _port_impressora_caixa_diario;
            }
            set
            {
                ReportPropertyChanging("port_impressora_caixa_diario");
                _port_impressora_caixa_diario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "port_impressora_caixa_diario");
                ReportPropertyChanged("port_impressora_caixa_diario");
            }
        }
        private short _port_impressora_caixa_diario;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string path_impressora_caixa_diario
        {
            get
            {
                return _path_impressora_caixa_diario;
            }
            set
            {
                ReportPropertyChanging("path_impressora_caixa_diario");
                _path_impressora_caixa_diario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "path_impressora_caixa_diario");
                ReportPropertyChanged("path_impressora_caixa_diario");
            }
        }
        private string _path_impressora_caixa_diario;
        #endregion

    }
}
