namespace Titanium
{
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_mensagem_leitura")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class sistema_mensagem_leitura : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new sistema_mensagem_leitura object.
        /// </summary>
        /// <param name="codi_mensagem_leitura">Initial value of the codi_mensagem_leitura property.</param>
        public static sistema_mensagem_leitura Createsistema_mensagem_leitura(global::System.Int16 codi_mensagem_leitura)
        {
            sistema_mensagem_leitura sistema_mensagem_leitura = new sistema_mensagem_leitura();
            sistema_mensagem_leitura.codi_mensagem_leitura = codi_mensagem_leitura;
            return sistema_mensagem_leitura;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_mensagem_leitura
        {
            get
            {
                return _codi_mensagem_leitura;
            }
            set
            {
                if (_codi_mensagem_leitura != value)
                {
                    Oncodi_mensagem_leituraChanging(value);
                    ReportPropertyChanging("codi_mensagem_leitura");
                    _codi_mensagem_leitura = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_mensagem_leitura");
                    ReportPropertyChanged("codi_mensagem_leitura");
                    Oncodi_mensagem_leituraChanged();
                }
            }
        }
        private global::System.Int16 _codi_mensagem_leitura;
        partial void Oncodi_mensagem_leituraChanging(global::System.Int16 value);
        partial void Oncodi_mensagem_leituraChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_mensagem
        {
            get
            {
                return _codi_mensagem;
            }
            set
            {
                Oncodi_mensagemChanging(value);
                ReportPropertyChanging("codi_mensagem");
                _codi_mensagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_mensagem");
                ReportPropertyChanged("codi_mensagem");
                Oncodi_mensagemChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_mensagem;
        partial void Oncodi_mensagemChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_mensagemChanged();
    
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
        public global::System.String esta_leitura
        {
            get
            {
                return _esta_leitura;
            }
            set
            {
                Onesta_leituraChanging(value);
                ReportPropertyChanging("esta_leitura");
                _esta_leitura = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "esta_leitura");
                ReportPropertyChanged("esta_leitura");
                Onesta_leituraChanged();
            }
        }
        private global::System.String _esta_leitura;
        partial void Onesta_leituraChanging(global::System.String value);
        partial void Onesta_leituraChanged();

        #endregion

    
    }
}
