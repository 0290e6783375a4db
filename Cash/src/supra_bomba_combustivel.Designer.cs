namespace Cash
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_bomba_combustivel")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class supra_bomba_combustivel : EntityObject
    {
        public static supra_bomba_combustivel Createsupra_bomba_combustivel(global::System.Int16 codi_bomba_combustivel)
        {
            supra_bomba_combustivel supra_bomba_combustivel = new supra_bomba_combustivel();
            supra_bomba_combustivel.codi_bomba_combustivel = codi_bomba_combustivel;
            return supra_bomba_combustivel;
        }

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
                    Oncodi_bomba_combustivelChanging(value);
                    ReportPropertyChanging("codi_bomba_combustivel");
                    _codi_bomba_combustivel = StructuralObject.SetValidValue(value, "codi_bomba_combustivel");
                    ReportPropertyChanged("codi_bomba_combustivel");
                    Oncodi_bomba_combustivelChanged();
                }
            }
        }
        private global::System.Int16 _codi_bomba_combustivel;
        partial void Oncodi_bomba_combustivelChanging(global::System.Int16 value);
        partial void Oncodi_bomba_combustivelChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_fabricante
        {
            get
            {
                return _nome_fabricante;
            }
            set
            {
                Onnome_fabricanteChanging(value);
                ReportPropertyChanging("nome_fabricante");
                _nome_fabricante = StructuralObject.SetValidValue(value, true, "nome_fabricante");
                ReportPropertyChanged("nome_fabricante");
                Onnome_fabricanteChanged();
            }
        }
        private global::System.String _nome_fabricante;
        partial void Onnome_fabricanteChanging(global::System.String value);
        partial void Onnome_fabricanteChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mode_bomba_combustivel
        {
            get
            {
                return _mode_bomba_combustivel;
            }
            set
            {
                Onmode_bomba_combustivelChanging(value);
                ReportPropertyChanging("mode_bomba_combustivel");
                _mode_bomba_combustivel = StructuralObject.SetValidValue(value, true, "mode_bomba_combustivel");
                ReportPropertyChanged("mode_bomba_combustivel");
                Onmode_bomba_combustivelChanged();
            }
        }
        private global::System.String _mode_bomba_combustivel;
        partial void Onmode_bomba_combustivelChanging(global::System.String value);
        partial void Onmode_bomba_combustivelChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.SByte> nume_tanque_combustivel
        {
            get
            {
                return _nume_tanque_combustivel;
            }
            set
            {
                Onnume_tanque_combustivelChanging(value);
                ReportPropertyChanging("nume_tanque_combustivel");
                _nume_tanque_combustivel = StructuralObject.SetValidValue(value, "nume_tanque_combustivel");
                ReportPropertyChanged("nume_tanque_combustivel");
                Onnume_tanque_combustivelChanged();
            }
        }
        private Nullable<global::System.SByte> _nume_tanque_combustivel;
        partial void Onnume_tanque_combustivelChanging(Nullable<global::System.SByte> value);
        partial void Onnume_tanque_combustivelChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_lacre_bico
        {
            get
            {
                return _nume_lacre_bico;
            }
            set
            {
                Onnume_lacre_bicoChanging(value);
                ReportPropertyChanging("nume_lacre_bico");
                _nume_lacre_bico = StructuralObject.SetValidValue(value, true, "nume_lacre_bico");
                ReportPropertyChanged("nume_lacre_bico");
                Onnume_lacre_bicoChanged();
            }
        }
        private global::System.String _nume_lacre_bico;
        partial void Onnume_lacre_bicoChanging(global::System.String value);
        partial void Onnume_lacre_bicoChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_lacre
        {
            get
            {
                return _data_lacre;
            }
            set
            {
                Ondata_lacreChanging(value);
                ReportPropertyChanging("data_lacre");
                _data_lacre = StructuralObject.SetValidValue(value, "data_lacre");
                ReportPropertyChanged("data_lacre");
                Ondata_lacreChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_lacre;
        partial void Ondata_lacreChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_lacreChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_serie_bico
        {
            get
            {
                return _nume_serie_bico;
            }
            set
            {
                Onnume_serie_bicoChanging(value);
                ReportPropertyChanging("nume_serie_bico");
                _nume_serie_bico = StructuralObject.SetValidValue(value, true, "nume_serie_bico");
                ReportPropertyChanged("nume_serie_bico");
                Onnume_serie_bicoChanged();
            }
        }
        private global::System.String _nume_serie_bico;
        partial void Onnume_serie_bicoChanging(global::System.String value);
        partial void Onnume_serie_bicoChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String codi_bico_horus
        {
            get
            {
                return _codi_bico_horus;
            }
            set
            {
                Oncodi_bico_horusChanging(value);
                ReportPropertyChanging("codi_bico_horus");
                _codi_bico_horus = StructuralObject.SetValidValue(value, true, "codi_bico_horus");
                ReportPropertyChanged("codi_bico_horus");
                Oncodi_bico_horusChanged();
            }
        }
        private global::System.String _codi_bico_horus;
        partial void Oncodi_bico_horusChanging(global::System.String value);
        partial void Oncodi_bico_horusChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_medicao
        {
            get
            {
                return _tipo_medicao;
            }
            set
            {
                Ontipo_medicaoChanging(value);
                ReportPropertyChanging("tipo_medicao");
                _tipo_medicao = StructuralObject.SetValidValue(value, true, "tipo_medicao");
                ReportPropertyChanged("tipo_medicao");
                Ontipo_medicaoChanged();
            }
        }
        private global::System.String _tipo_medicao;
        partial void Ontipo_medicaoChanging(global::System.String value);
        partial void Ontipo_medicaoChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_produto
        {
            get
            {
                return _codi_produto;
            }
            set
            {
                Oncodi_produtoChanging(value);
                ReportPropertyChanging("codi_produto");
                _codi_produto = StructuralObject.SetValidValue(value, "codi_produto");
                ReportPropertyChanged("codi_produto");
                Oncodi_produtoChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_produto;
        partial void Oncodi_produtoChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_produtoChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> prec_unitario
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
        private Nullable<global::System.Decimal> _prec_unitario;
        partial void Onprec_unitarioChanging(Nullable<global::System.Decimal> value);
        partial void Onprec_unitarioChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.SByte> nume_bomba
        {
            get
            {
                return _nume_bomba;
            }
            set
            {
                Onnume_bombaChanging(value);
                ReportPropertyChanging("nume_bomba");
                _nume_bomba = StructuralObject.SetValidValue(value, "nume_bomba");
                ReportPropertyChanged("nume_bomba");
                Onnume_bombaChanged();
            }
        }
        private Nullable<global::System.SByte> _nume_bomba;
        partial void Onnume_bombaChanging(Nullable<global::System.SByte> value);
        partial void Onnume_bombaChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.SByte> nume_bico
        {
            get
            {
                return _nume_bico;
            }
            set
            {
                Onnume_bicoChanging(value);
                ReportPropertyChanging("nume_bico");
                _nume_bico = StructuralObject.SetValidValue(value, "nume_bico");
                ReportPropertyChanged("nume_bico");
                Onnume_bicoChanged();
            }
        }
        private Nullable<global::System.SByte> _nume_bico;
        partial void Onnume_bicoChanging(Nullable<global::System.SByte> value);
        partial void Onnume_bicoChanged();
    }
}
