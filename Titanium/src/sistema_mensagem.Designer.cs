namespace Titanium
{
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_mensagem")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class sistema_mensagem : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new sistema_mensagem object.
        /// </summary>
        /// <param name="codi_mensagem">Initial value of the codi_mensagem property.</param>
        public static sistema_mensagem Createsistema_mensagem(global::System.Int16 codi_mensagem)
        {
            sistema_mensagem sistema_mensagem = new sistema_mensagem();
            sistema_mensagem.codi_mensagem = codi_mensagem;
            return sistema_mensagem;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_mensagem
        {
            get
            {
                return _codi_mensagem;
            }
            set
            {
                if (_codi_mensagem != value)
                {
                    Oncodi_mensagemChanging(value);
                    ReportPropertyChanging("codi_mensagem");
                    _codi_mensagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_mensagem");
                    ReportPropertyChanged("codi_mensagem");
                    Oncodi_mensagemChanged();
                }
            }
        }
        private global::System.Int16 _codi_mensagem;
        partial void Oncodi_mensagemChanging(global::System.Int16 value);
        partial void Oncodi_mensagemChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String text_titulo
        {
            get
            {
                return _text_titulo;
            }
            set
            {
                Ontext_tituloChanging(value);
                ReportPropertyChanging("text_titulo");
                _text_titulo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "text_titulo");
                ReportPropertyChanged("text_titulo");
                Ontext_tituloChanged();
            }
        }
        private global::System.String _text_titulo;
        partial void Ontext_tituloChanging(global::System.String value);
        partial void Ontext_tituloChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String text_descricao
        {
            get
            {
                return _text_descricao;
            }
            set
            {
                Ontext_descricaoChanging(value);
                ReportPropertyChanging("text_descricao");
                _text_descricao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "text_descricao");
                ReportPropertyChanged("text_descricao");
                Ontext_descricaoChanged();
            }
        }
        private global::System.String _text_descricao;
        partial void Ontext_descricaoChanging(global::System.String value);
        partial void Ontext_descricaoChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String tipo_mensagem
        {
            get
            {
                return _tipo_mensagem;
            }
            set
            {
                Ontipo_mensagemChanging(value);
                ReportPropertyChanging("tipo_mensagem");
                _tipo_mensagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "tipo_mensagem");
                ReportPropertyChanged("tipo_mensagem");
                Ontipo_mensagemChanged();
            }
        }
        private global::System.String _tipo_mensagem;
        partial void Ontipo_mensagemChanging(global::System.String value);
        partial void Ontipo_mensagemChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String acao_mensagem
        {
            get
            {
                return _acao_mensagem;
            }
            set
            {
                Onacao_mensagemChanging(value);
                ReportPropertyChanging("acao_mensagem");
                _acao_mensagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "acao_mensagem");
                ReportPropertyChanged("acao_mensagem");
                Onacao_mensagemChanged();
            }
        }
        private global::System.String _acao_mensagem;
        partial void Onacao_mensagemChanging(global::System.String value);
        partial void Onacao_mensagemChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_mensagem
        {
            get
            {
                return _data_mensagem;
            }
            set
            {
                Ondata_mensagemChanging(value);
                ReportPropertyChanging("data_mensagem");
                _data_mensagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_mensagem");
                ReportPropertyChanged("data_mensagem");
                Ondata_mensagemChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_mensagem;
        partial void Ondata_mensagemChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_mensagemChanged();

        #endregion

    
    }
}
