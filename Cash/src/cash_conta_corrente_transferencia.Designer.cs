namespace Cash {
    #region Entidades
    
    /// <summary>
    /// No Metadoc available for cash_conta_corrente_transferencia
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_corrente_transferencia")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class cash_conta_corrente_transferencia : global::System.Data.Objects.DataClasses.EntityObject {
        #region Construtor de Fábrica
        /// <summary>
        /// Create a new cash_conta_corrente_transferencia object.
        /// </summary>
        /// <param name="codi_conta_corrente_transferencia">Initial value of the codi_conta_corrente_transferencia property.</param>
        /// <param name="codi_conta_corrente_transferencia_estornado">Initial value of the codi_conta_corrente_transferencia_estornado property.</param>
        /// <param name="codi_conta_corrente_transferencia_estorno">Initial value of the codi_conta_corrente_transferencia_estorno property.</param>
        /// <param name="stat_debita_ficha_funcionario">Initial value of the stat_debita_ficha_funcionario property.</param>
        /// <param name="nume_conta_debito_destino">Initial value of the nume_conta_debito_destino property.</param>
        /// <param name="nume_conta_credito_origem">Initial value of the nume_conta_credito_origem property.</param>
        /// <param name="nume_filial_contabil_origem">Initial value of the nume_filial_contabil_origem property.</param>
        /// <param name="nume_conta_debito_origem">Initial value of the nume_conta_debito_origem property.</param>
        /// <param name="nume_filial_contabil_destino">Initial value of the nume_filial_contabil_destino property.</param>
        /// <param name="nume_conta_credito_destino">Initial value of the nume_conta_credito_destino property.</param>
        public static cash_conta_corrente_transferencia Createcash_conta_corrente_transferencia(global::System.Int32 codi_conta_corrente_transferencia, global::System.Int32 codi_conta_corrente_transferencia_estornado, global::System.Int32 codi_conta_corrente_transferencia_estorno, global::System.Boolean stat_debita_ficha_funcionario, global::System.Int32 nume_conta_debito_destino, global::System.Int32 nume_conta_credito_origem, global::System.Int16 nume_filial_contabil_origem, global::System.Int32 nume_conta_debito_origem, global::System.Int16 nume_filial_contabil_destino, global::System.Int32 nume_conta_credito_destino) {
            cash_conta_corrente_transferencia cash_conta_corrente_transferencia = new cash_conta_corrente_transferencia();
            cash_conta_corrente_transferencia.codi_conta_corrente_transferencia = codi_conta_corrente_transferencia;
            cash_conta_corrente_transferencia.codi_conta_corrente_transferencia_estornado = codi_conta_corrente_transferencia_estornado;
            cash_conta_corrente_transferencia.codi_conta_corrente_transferencia_estorno = codi_conta_corrente_transferencia_estorno;
            cash_conta_corrente_transferencia.stat_debita_ficha_funcionario = stat_debita_ficha_funcionario;
            cash_conta_corrente_transferencia.nume_conta_debito_destino = nume_conta_debito_destino;
            cash_conta_corrente_transferencia.nume_conta_credito_origem = nume_conta_credito_origem;
            cash_conta_corrente_transferencia.nume_filial_contabil_origem = nume_filial_contabil_origem;
            cash_conta_corrente_transferencia.nume_conta_debito_origem = nume_conta_debito_origem;
            cash_conta_corrente_transferencia.nume_filial_contabil_destino = nume_filial_contabil_destino;
            cash_conta_corrente_transferencia.nume_conta_credito_destino = nume_conta_credito_destino;
            return cash_conta_corrente_transferencia;
        }
        #endregion
        #region Propriedades Primitivas
        /// <summary>
        /// No Metadoc available for codi_conta_corrente_transferencia
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_transferencia {
            get {
                return _codi_conta_corrente_transferencia;
            }
            set {
                if (_codi_conta_corrente_transferencia != value) {
                    Oncodi_conta_corrente_transferenciaChanging(value);
                    ReportPropertyChanging("codi_conta_corrente_transferencia");
                    _codi_conta_corrente_transferencia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_corrente_transferencia");
                    ReportPropertyChanged("codi_conta_corrente_transferencia");
                    Oncodi_conta_corrente_transferenciaChanged();
                }
            }
        }
        private global::System.Int32 _codi_conta_corrente_transferencia;
        partial void Oncodi_conta_corrente_transferenciaChanging(global::System.Int32 value);
        partial void Oncodi_conta_corrente_transferenciaChanged();
    
        /// <summary>
        /// No Metadoc available for codi_empresa
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_empresa {
            get {
                return _codi_empresa;
            }
            set {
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
        /// No Metadoc available for tipo_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String tipo_origem {
            get {
                return _tipo_origem;
            }
            set {
                Ontipo_origemChanging(value);
                ReportPropertyChanging("tipo_origem");
                _tipo_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "tipo_origem");
                ReportPropertyChanged("tipo_origem");
                Ontipo_origemChanged();
            }
        }
        private global::System.String _tipo_origem;
        partial void Ontipo_origemChanging(global::System.String value);
        partial void Ontipo_origemChanged();
    
        /// <summary>
        /// No Metadoc available for codi_conta_corrente_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_corrente_origem {
            get {
                return _codi_conta_corrente_origem;
            }
            set {
                Oncodi_conta_corrente_origemChanging(value);
                ReportPropertyChanging("codi_conta_corrente_origem");
                _codi_conta_corrente_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_corrente_origem");
                ReportPropertyChanged("codi_conta_corrente_origem");
                Oncodi_conta_corrente_origemChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_conta_corrente_origem;
        partial void Oncodi_conta_corrente_origemChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_conta_corrente_origemChanged();
    
        /// <summary>
        /// No Metadoc available for codi_banco_caixa_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_banco_caixa_origem {
            get {
                return _codi_banco_caixa_origem;
            }
            set {
                Oncodi_banco_caixa_origemChanging(value);
                ReportPropertyChanging("codi_banco_caixa_origem");
                _codi_banco_caixa_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_banco_caixa_origem");
                ReportPropertyChanged("codi_banco_caixa_origem");
                Oncodi_banco_caixa_origemChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_banco_caixa_origem;
        partial void Oncodi_banco_caixa_origemChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_banco_caixa_origemChanged();
    
        /// <summary>
        /// No Metadoc available for tipo_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String tipo_destino {
            get {
                return _tipo_destino;
            }
            set {
                Ontipo_destinoChanging(value);
                ReportPropertyChanging("tipo_destino");
                _tipo_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "tipo_destino");
                ReportPropertyChanged("tipo_destino");
                Ontipo_destinoChanged();
            }
        }
        private global::System.String _tipo_destino;
        partial void Ontipo_destinoChanging(global::System.String value);
        partial void Ontipo_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for codi_conta_corrente_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_corrente_destino {
            get {
                return _codi_conta_corrente_destino;
            }
            set {
                Oncodi_conta_corrente_destinoChanging(value);
                ReportPropertyChanging("codi_conta_corrente_destino");
                _codi_conta_corrente_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_corrente_destino");
                ReportPropertyChanged("codi_conta_corrente_destino");
                Oncodi_conta_corrente_destinoChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_conta_corrente_destino;
        partial void Oncodi_conta_corrente_destinoChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_conta_corrente_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for codi_banco_caixa_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_banco_caixa_destino {
            get {
                return _codi_banco_caixa_destino;
            }
            set {
                Oncodi_banco_caixa_destinoChanging(value);
                ReportPropertyChanging("codi_banco_caixa_destino");
                _codi_banco_caixa_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_banco_caixa_destino");
                ReportPropertyChanged("codi_banco_caixa_destino");
                Oncodi_banco_caixa_destinoChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_banco_caixa_destino;
        partial void Oncodi_banco_caixa_destinoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_banco_caixa_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for data_movimento
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_movimento {
            get {
                return _data_movimento;
            }
            set {
                Ondata_movimentoChanging(value);
                ReportPropertyChanging("data_movimento");
                _data_movimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_movimento");
                ReportPropertyChanged("data_movimento");
                Ondata_movimentoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_movimento;
        partial void Ondata_movimentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_movimentoChanged();
    
        /// <summary>
        /// No Metadoc available for hist_movimento
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String hist_movimento {
            get {
                return _hist_movimento;
            }
            set {
                Onhist_movimentoChanging(value);
                ReportPropertyChanging("hist_movimento");
                _hist_movimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "hist_movimento");
                ReportPropertyChanged("hist_movimento");
                Onhist_movimentoChanged();
            }
        }
        private global::System.String _hist_movimento;
        partial void Onhist_movimentoChanging(global::System.String value);
        partial void Onhist_movimentoChanged();
    
        /// <summary>
        /// No Metadoc available for valo_movimento
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_movimento {
            get {
                return _valo_movimento;
            }
            set {
                Onvalo_movimentoChanging(value);
                ReportPropertyChanging("valo_movimento");
                _valo_movimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_movimento");
                ReportPropertyChanged("valo_movimento");
                Onvalo_movimentoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_movimento;
        partial void Onvalo_movimentoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onvalo_movimentoChanged();
    
        /// <summary>
        /// No Metadoc available for codi_cheque_proprio_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_cheque_proprio_origem {
            get {
                return _codi_cheque_proprio_origem;
            }
            set {
                Oncodi_cheque_proprio_origemChanging(value);
                ReportPropertyChanging("codi_cheque_proprio_origem");
                _codi_cheque_proprio_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_cheque_proprio_origem");
                ReportPropertyChanged("codi_cheque_proprio_origem");
                Oncodi_cheque_proprio_origemChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_cheque_proprio_origem;
        partial void Oncodi_cheque_proprio_origemChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_cheque_proprio_origemChanged();
    
        /// <summary>
        /// No Metadoc available for codi_caixa_diario_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_caixa_diario_origem {
            get {
                return _codi_caixa_diario_origem;
            }
            set {
                Oncodi_caixa_diario_origemChanging(value);
                ReportPropertyChanging("codi_caixa_diario_origem");
                _codi_caixa_diario_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_caixa_diario_origem");
                ReportPropertyChanged("codi_caixa_diario_origem");
                Oncodi_caixa_diario_origemChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_caixa_diario_origem;
        partial void Oncodi_caixa_diario_origemChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_caixa_diario_origemChanged();
    
        /// <summary>
        /// No Metadoc available for codi_caixa_diario_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_caixa_diario_destino {
            get {
                return _codi_caixa_diario_destino;
            }
            set {
                Oncodi_caixa_diario_destinoChanging(value);
                ReportPropertyChanging("codi_caixa_diario_destino");
                _codi_caixa_diario_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_caixa_diario_destino");
                ReportPropertyChanged("codi_caixa_diario_destino");
                Oncodi_caixa_diario_destinoChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_caixa_diario_destino;
        partial void Oncodi_caixa_diario_destinoChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_caixa_diario_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for codi_conta_corrente_transferencia_estornado
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_transferencia_estornado {
            get {
                return _codi_conta_corrente_transferencia_estornado;
            }
            set {
                Oncodi_conta_corrente_transferencia_estornadoChanging(value);
                ReportPropertyChanging("codi_conta_corrente_transferencia_estornado");
                _codi_conta_corrente_transferencia_estornado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_corrente_transferencia_estornado");
                ReportPropertyChanged("codi_conta_corrente_transferencia_estornado");
                Oncodi_conta_corrente_transferencia_estornadoChanged();
            }
        }
        private global::System.Int32 _codi_conta_corrente_transferencia_estornado;
        partial void Oncodi_conta_corrente_transferencia_estornadoChanging(global::System.Int32 value);
        partial void Oncodi_conta_corrente_transferencia_estornadoChanged();
    
        /// <summary>
        /// No Metadoc available for codi_conta_corrente_transferencia_estorno
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_conta_corrente_transferencia_estorno {
            get {
                return _codi_conta_corrente_transferencia_estorno;
            }
            set {
                Oncodi_conta_corrente_transferencia_estornoChanging(value);
                ReportPropertyChanging("codi_conta_corrente_transferencia_estorno");
                _codi_conta_corrente_transferencia_estorno = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_corrente_transferencia_estorno");
                ReportPropertyChanged("codi_conta_corrente_transferencia_estorno");
                Oncodi_conta_corrente_transferencia_estornoChanged();
            }
        }
        private global::System.Int32 _codi_conta_corrente_transferencia_estorno;
        partial void Oncodi_conta_corrente_transferencia_estornoChanging(global::System.Int32 value);
        partial void Oncodi_conta_corrente_transferencia_estornoChanged();
    
        /// <summary>
        /// No Metadoc available for stat_debita_ficha_funcionario
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_debita_ficha_funcionario {
            get {
                return _stat_debita_ficha_funcionario;
            }
            set {
                Onstat_debita_ficha_funcionarioChanging(value);
                ReportPropertyChanging("stat_debita_ficha_funcionario");
                _stat_debita_ficha_funcionario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_debita_ficha_funcionario");
                ReportPropertyChanged("stat_debita_ficha_funcionario");
                Onstat_debita_ficha_funcionarioChanged();
            }
        }
        private global::System.Boolean _stat_debita_ficha_funcionario;
        partial void Onstat_debita_ficha_funcionarioChanging(global::System.Boolean value);
        partial void Onstat_debita_ficha_funcionarioChanged();
    
        /// <summary>
        /// No Metadoc available for codi_funcionario
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_funcionario {
            get {
                return _codi_funcionario;
            }
            set {
                Oncodi_funcionarioChanging(value);
                ReportPropertyChanging("codi_funcionario");
                _codi_funcionario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
                Oncodi_funcionarioChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_funcionario;
        partial void Oncodi_funcionarioChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_funcionarioChanged();
    
        /// <summary>
        /// No Metadoc available for nume_conta_debito_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_debito_destino {
            get {
                return _nume_conta_debito_destino;
            }
            set {
                Onnume_conta_debito_destinoChanging(value);
                ReportPropertyChanging("nume_conta_debito_destino");
                _nume_conta_debito_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_conta_debito_destino");
                ReportPropertyChanged("nume_conta_debito_destino");
                Onnume_conta_debito_destinoChanged();
            }
        }
        private global::System.Int32 _nume_conta_debito_destino;
        partial void Onnume_conta_debito_destinoChanging(global::System.Int32 value);
        partial void Onnume_conta_debito_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for nume_conta_credito_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_credito_origem {
            get {
                return _nume_conta_credito_origem;
            }
            set {
                Onnume_conta_credito_origemChanging(value);
                ReportPropertyChanging("nume_conta_credito_origem");
                _nume_conta_credito_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_conta_credito_origem");
                ReportPropertyChanged("nume_conta_credito_origem");
                Onnume_conta_credito_origemChanged();
            }
        }
        private global::System.Int32 _nume_conta_credito_origem;
        partial void Onnume_conta_credito_origemChanging(global::System.Int32 value);
        partial void Onnume_conta_credito_origemChanged();
    
        /// <summary>
        /// No Metadoc available for nume_filial_contabil_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 nume_filial_contabil_origem {
            get {
                return _nume_filial_contabil_origem;
            }
            set {
                Onnume_filial_contabil_origemChanging(value);
                ReportPropertyChanging("nume_filial_contabil_origem");
                _nume_filial_contabil_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_filial_contabil_origem");
                ReportPropertyChanged("nume_filial_contabil_origem");
                Onnume_filial_contabil_origemChanged();
            }
        }
        private global::System.Int16 _nume_filial_contabil_origem;
        partial void Onnume_filial_contabil_origemChanging(global::System.Int16 value);
        partial void Onnume_filial_contabil_origemChanged();
    
        /// <summary>
        /// No Metadoc available for nume_conta_debito_origem
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_debito_origem {
            get {
                return _nume_conta_debito_origem;
            }
            set {
                Onnume_conta_debito_origemChanging(value);
                ReportPropertyChanging("nume_conta_debito_origem");
                _nume_conta_debito_origem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_conta_debito_origem");
                ReportPropertyChanged("nume_conta_debito_origem");
                Onnume_conta_debito_origemChanged();
            }
        }
        private global::System.Int32 _nume_conta_debito_origem;
        partial void Onnume_conta_debito_origemChanging(global::System.Int32 value);
        partial void Onnume_conta_debito_origemChanged();
    
        /// <summary>
        /// No Metadoc available for nume_filial_contabil_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 nume_filial_contabil_destino {
            get {
                return _nume_filial_contabil_destino;
            }
            set {
                Onnume_filial_contabil_destinoChanging(value);
                ReportPropertyChanging("nume_filial_contabil_destino");
                _nume_filial_contabil_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_filial_contabil_destino");
                ReportPropertyChanged("nume_filial_contabil_destino");
                Onnume_filial_contabil_destinoChanged();
            }
        }
        private global::System.Int16 _nume_filial_contabil_destino;
        partial void Onnume_filial_contabil_destinoChanging(global::System.Int16 value);
        partial void Onnume_filial_contabil_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for nume_conta_credito_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_credito_destino {
            get {
                return _nume_conta_credito_destino;
            }
            set {
                Onnume_conta_credito_destinoChanging(value);
                ReportPropertyChanging("nume_conta_credito_destino");
                _nume_conta_credito_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_conta_credito_destino");
                ReportPropertyChanged("nume_conta_credito_destino");
                Onnume_conta_credito_destinoChanged();
            }
        }
        private global::System.Int32 _nume_conta_credito_destino;
        partial void Onnume_conta_credito_destinoChanging(global::System.Int32 value);
        partial void Onnume_conta_credito_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for codi_cheque_recebido_destino
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_cheque_recebido_destino {
            get {
                return _codi_cheque_recebido_destino;
            }
            set {
                Oncodi_cheque_recebido_destinoChanging(value);
                ReportPropertyChanging("codi_cheque_recebido_destino");
                _codi_cheque_recebido_destino = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_cheque_recebido_destino");
                ReportPropertyChanged("codi_cheque_recebido_destino");
                Oncodi_cheque_recebido_destinoChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_cheque_recebido_destino;
        partial void Oncodi_cheque_recebido_destinoChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_cheque_recebido_destinoChanged();
    
        /// <summary>
        /// No Metadoc available for usua_responsavel
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String usua_responsavel {
            get {
                return _usua_responsavel;
            }
            set {
                Onusua_responsavelChanging(value);
                ReportPropertyChanging("usua_responsavel");
                _usua_responsavel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "usua_responsavel");
                ReportPropertyChanged("usua_responsavel");
                Onusua_responsavelChanged();
            }
        }
        private global::System.String _usua_responsavel;
        partial void Onusua_responsavelChanging(global::System.String value);
        partial void Onusua_responsavelChanged();
        #endregion
    
        #region Propriedades de Navegaçãoo
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_cheque_proprio
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_cheque_proprio", "cash_cheque_proprio")]
        public cash_cheque_proprio cash_cheque_proprio_origem {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_conta_corrente_transferenciacash_cheque_proprio", "cash_cheque_proprio").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_conta_corrente_transferenciacash_cheque_proprio", "cash_cheque_proprio").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_cheque_proprio
        /// </summary> 
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<cash_cheque_proprio> cash_cheque_proprio_origemReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_proprio>("CashModelo.cash_conta_corrente_transferenciacash_cheque_proprio", "cash_cheque_proprio");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_cheque_proprio>("CashModelo.cash_conta_corrente_transferenciacash_cheque_proprio", "cash_cheque_proprio", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_conta_corrente
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente")]
        public Cash.cash_conta_corrente cash_conta_corrente_origem {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_conta_corrente
        /// </summary> 
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<Cash.cash_conta_corrente> cash_conta_corrente_origemReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_corrente_transferenciacash_conta_corrente", "cash_conta_corrente", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_banco_caixa
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_banco_caixa", "cash_banco_caixa")]
        public Titanium.cash_banco_caixa cash_banco_caixa_origem {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_conta_corrente_transferenciacash_banco_caixa", "cash_banco_caixa").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_conta_corrente_transferenciacash_banco_caixa", "cash_banco_caixa").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_banco_caixa
        /// </summary> 
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<Titanium.cash_banco_caixa> cash_banco_caixa_origemReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_conta_corrente_transferenciacash_banco_caixa", "cash_banco_caixa");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_conta_corrente_transferenciacash_banco_caixa", "cash_banco_caixa", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc available for cash_banco_caixacash_conta_corrente_transferencia
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_banco_caixacash_conta_corrente_transferencia", "cash_banco_caixa")]
        public Titanium.cash_banco_caixa cash_banco_caixa_destino {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_banco_caixacash_conta_corrente_transferencia", "cash_banco_caixa").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_banco_caixacash_conta_corrente_transferencia", "cash_banco_caixa").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for cash_banco_caixacash_conta_corrente_transferencia
        /// </summary> 
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<Titanium.cash_banco_caixa> cash_banco_caixa_destinoReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_banco_caixacash_conta_corrente_transferencia", "cash_banco_caixa");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Titanium.cash_banco_caixa>("CashModelo.cash_banco_caixacash_conta_corrente_transferencia", "cash_banco_caixa", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_caixa_diario
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_caixa_diario", "cash_caixa_diario")]
        public global::Cash.cash_caixa_diario cash_caixa_diario_origem {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario", "cash_caixa_diario").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario", "cash_caixa_diario").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_caixa_diario
        /// </summary> 
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Cash.cash_caixa_diario> cash_caixa_diario_origemReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario", "cash_caixa_diario");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario", "cash_caixa_diario", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_caixa_diario1
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_caixa_diario1", "cash_caixa_diario")]
        public global::Cash.cash_caixa_diario cash_caixa_diario_destino {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario1", "cash_caixa_diario").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario1", "cash_caixa_diario").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_caixa_diario1
        /// </summary> 
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Cash.cash_caixa_diario> cash_caixa_diario_destinoReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario1", "cash_caixa_diario");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Cash.cash_caixa_diario>("CashModelo.cash_conta_corrente_transferenciacash_caixa_diario1", "cash_caixa_diario", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_corrente_transferenciacash_folha_pagamento
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_corrente_transferenciacash_folha_pagamento", "cash_folha_pagamento")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Cash.cash_folha_pagamento> cash_folha_pagamento {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Cash.cash_folha_pagamento>("CashModelo.cash_conta_corrente_transferenciacash_folha_pagamento", "cash_folha_pagamento");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Cash.cash_folha_pagamento>("CashModelo.cash_conta_corrente_transferenciacash_folha_pagamento", "cash_folha_pagamento", value);
                }
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_correntecash_conta_corrente_transferencia
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente")]
        public Cash.cash_conta_corrente cash_conta_corrente_destino {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available for cash_conta_correntecash_conta_corrente_transferencia
        /// </summary> 
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<Cash.cash_conta_corrente> cash_conta_corrente_destinoReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Cash.cash_conta_corrente>("CashModelo.cash_conta_correntecash_conta_corrente_transferencia", "cash_conta_corrente", value);
                }
            }
        }
        #endregion
    
    }
    #endregion
    
}
