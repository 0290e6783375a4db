namespace Titanium
{
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_log_edicao")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class sistema_log_edicao : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new sistema_log_edicao object.
        /// </summary>
        /// <param name="codi_log_edicao">Initial value of the codi_log_edicao property.</param>
        public static sistema_log_edicao Createsistema_log_edicao(global::System.Int32 codi_log_edicao)
        {
            sistema_log_edicao sistema_log_edicao = new sistema_log_edicao();
            sistema_log_edicao.codi_log_edicao = codi_log_edicao;
            return sistema_log_edicao;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_log_edicao
        {
            get
            {
                return _codi_log_edicao;
            }
            set
            {
                if (_codi_log_edicao != value)
                {
                    Oncodi_log_edicaoChanging(value);
                    ReportPropertyChanging("codi_log_edicao");
                    _codi_log_edicao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_log_edicao");
                    ReportPropertyChanged("codi_log_edicao");
                    Oncodi_log_edicaoChanged();
                }
            }
        }
        private global::System.Int32 _codi_log_edicao;
        partial void Oncodi_log_edicaoChanging(global::System.Int32 value);
        partial void Oncodi_log_edicaoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                Oncodi_usuarioChanging(value);
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
                Oncodi_usuarioChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_usuario;
        partial void Oncodi_usuarioChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_usuarioChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_tabela_alterada
        {
            get
            {
                return _nome_tabela_alterada;
            }
            set
            {
                Onnome_tabela_alteradaChanging(value);
                ReportPropertyChanging("nome_tabela_alterada");
                _nome_tabela_alterada = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_tabela_alterada");
                ReportPropertyChanged("nome_tabela_alterada");
                Onnome_tabela_alteradaChanged();
            }
        }
        private global::System.String _nome_tabela_alterada;
        partial void Onnome_tabela_alteradaChanging(global::System.String value);
        partial void Onnome_tabela_alteradaChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_campo_alterado
        {
            get
            {
                return _nome_campo_alterado;
            }
            set
            {
                Onnome_campo_alteradoChanging(value);
                ReportPropertyChanging("nome_campo_alterado");
                _nome_campo_alterado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_campo_alterado");
                ReportPropertyChanged("nome_campo_alterado");
                Onnome_campo_alteradoChanged();
            }
        }
        private global::System.String _nome_campo_alterado;
        partial void Onnome_campo_alteradoChanging(global::System.String value);
        partial void Onnome_campo_alteradoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_registro_alterado
        {
            get
            {
                return _codi_registro_alterado;
            }
            set
            {
                Oncodi_registro_alteradoChanging(value);
                ReportPropertyChanging("codi_registro_alterado");
                _codi_registro_alterado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_registro_alterado");
                ReportPropertyChanged("codi_registro_alterado");
                Oncodi_registro_alteradoChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_registro_alterado;
        partial void Oncodi_registro_alteradoChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_registro_alteradoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String text_valor_novo
        {
            get
            {
                return _text_valor_novo;
            }
            set
            {
                Ontext_valor_novoChanging(value);
                ReportPropertyChanging("text_valor_novo");
                _text_valor_novo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "text_valor_novo");
                ReportPropertyChanged("text_valor_novo");
                Ontext_valor_novoChanged();
            }
        }
        private global::System.String _text_valor_novo;
        partial void Ontext_valor_novoChanging(global::System.String value);
        partial void Ontext_valor_novoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_hora_edicao
        {
            get
            {
                return _data_hora_edicao;
            }
            set
            {
                Ondata_hora_edicaoChanging(value);
                ReportPropertyChanging("data_hora_edicao");
                _data_hora_edicao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_hora_edicao");
                ReportPropertyChanged("data_hora_edicao");
                Ondata_hora_edicaoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_hora_edicao;
        partial void Ondata_hora_edicaoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_hora_edicaoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_ponto_acesso
        {
            get
            {
                return _codi_ponto_acesso;
            }
            set
            {
                Oncodi_ponto_acessoChanging(value);
                ReportPropertyChanging("codi_ponto_acesso");
                _codi_ponto_acesso = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_ponto_acesso");
                ReportPropertyChanged("codi_ponto_acesso");
                Oncodi_ponto_acessoChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_ponto_acesso;
        partial void Oncodi_ponto_acessoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_ponto_acessoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String orig_operacao
        {
            get
            {
                return _orig_operacao;
            }
            set
            {
                Onorig_operacaoChanging(value);
                ReportPropertyChanging("orig_operacao");
                _orig_operacao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "orig_operacao");
                ReportPropertyChanged("orig_operacao");
                Onorig_operacaoChanged();
            }
        }
        private global::System.String _orig_operacao;
        partial void Onorig_operacaoChanging(global::System.String value);
        partial void Onorig_operacaoChanged();

        #endregion

    
    }
}
