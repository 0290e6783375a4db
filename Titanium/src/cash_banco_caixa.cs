/*
 * Defines an Entity Framework entity object, mapped to the conceptual type cash_banco_caixa in
 * TitaniumModelo, whose public scalar properties each wrap a private backing field. Every setter
 * wraps the field write between ReportPropertyChanging and ReportPropertyChanged. Those two calls
 * are how an attached ObjectContext learns which columns to include in the next SaveChanges, and
 * how PropertyChanged listeners are told of the change. The static factory fills in exactly the
 * properties marked IsNullable=false, and leaves the nullable ones at null until callers set them.
 * Instances can also pass through DataContractSerializer or binary serialization, since the class
 * carries both sets of attributes.
 */
namespace Titanium
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// EdmEntityTypeAttribute ties this CLR class to the conceptual entity by the namespace and
    /// name given here, so these two strings must match the model. IsReference=true makes
    /// DataContractSerializer write each instance once and refer back to it after that. A graph
    /// that reaches the same entity twice therefore deserializes to one shared instance rather than
    /// two copies.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="cash_banco_caixa")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class cash_banco_caixa : EntityObject
    {


        /// <summary>
        /// codi_banco_caixa is the only property flagged EntityKeyProperty=true, so it alone
        /// identifies an instance to the ObjectContext, and two instances with the same value
        /// cannot both be attached to one context. As a non-nullable Int16 it spans -32768 to
        /// 32767. An int such as 40000 needs an explicit cast, which in an unchecked context wraps
        /// to -25536.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                // Only the key setter compares before reporting. Entity Framework refuses a change
                // to a key member of an entity the context is already tracking. Without this
                // guard, even reassigning the current value, as code that copies every property
                // would do, would reach that check. With it, an equal value leaves the object
                // untouched and raises no events.
                if (_codi_banco_caixa != value)
                {
                    // For an attached entity the context captures the field's current value during
                    // this call as the original value, so the call must come before the assignment
                    // below. Reversing the order would record the new value as the original.
                    ReportPropertyChanging("codi_banco_caixa");
                    // For Int16 this overload performs no check and returns the value unchanged,
                    // so after this line the field equals value.
                    _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                    // This is raised after the write so that the context marks codi_banco_caixa as
                    // changed and PropertyChanged handlers read the new value, not the old one.
                    ReportPropertyChanged("codi_banco_caixa");
                }
            }
        }
        /// <summary>
        /// On a new instance this field is 0 until assigned. Because the guard above compares
        /// against it, assigning 0 leaves it at 0 without any notification.
        /// </summary>
        private global::System.Int16 _codi_banco_caixa;

        /// <summary>
        /// Unlike codi_empresa_radar, which is a plain Int16, this property is Nullable, so null is
        /// a legal stored value distinct from 0. Reading .Value while it is null throws
        /// InvalidOperationException.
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
                // Non-key setters report unconditionally. Assigning the value the property already
                // holds still raises both events, and on an attached entity EF then lists this
                // property as modified, so it is written in the next update even though nothing
                // differs.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;

        /// <summary>
        /// Every string property is declared IsNullable=true, and its setter passes true to
        /// SetValidValue. It is that argument, not the attribute, that the setter enforces at
        /// assignment time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_codigo_reduzido
        {
            get
            {
                return _nume_codigo_reduzido;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_reduzido");
                // With true as the second argument, SetValidValue lets null through; with false it
                // would throw ConstraintException on null. Nothing else is checked, so empty
                // strings, whitespace or text longer than the store column all pass here
                // unchanged.
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, true, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
            }
        }
        private global::System.String _nume_codigo_reduzido;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_banco_caixa
        {
            get
            {
                return _nome_banco_caixa;
            }
            set
            {
                ReportPropertyChanging("nome_banco_caixa");
                _nome_banco_caixa = StructuralObject.SetValidValue(value, true, "nome_banco_caixa");
                ReportPropertyChanged("nome_banco_caixa");
            }
        }
        private global::System.String _nome_banco_caixa;

        /// <summary>
        /// Any string, including null or empty, is accepted here. This class enforces no list of
        /// allowed tipo_banco_caixa values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_banco_caixa
        {
            get
            {
                return _tipo_banco_caixa;
            }
            set
            {
                ReportPropertyChanging("tipo_banco_caixa");
                _tipo_banco_caixa = StructuralObject.SetValidValue(value, true, "tipo_banco_caixa");
                ReportPropertyChanged("tipo_banco_caixa");
            }
        }
        private global::System.String _tipo_banco_caixa;

        /// <summary>
        /// nume_banco is a nullable Int16. A value beyond 32767 can only arrive through a cast, and
        /// the setter cannot detect that a wrap happened.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_banco
        {
            get
            {
                return _nume_banco;
            }
            set
            {
                ReportPropertyChanging("nume_banco");
                _nume_banco = StructuralObject.SetValidValue(value, "nume_banco");
                ReportPropertyChanged("nume_banco");
            }
        }
        private Nullable<global::System.Int16> _nume_banco;

        /// <summary>
        /// This value is kept as a string, so a value such as "0042" keeps its leading zeros and
        /// may mix digits with other characters. Equality compares text, so "42" and "0042" are
        /// different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_banco_agencia
        {
            get
            {
                return _nume_banco_agencia;
            }
            set
            {
                ReportPropertyChanging("nume_banco_agencia");
                _nume_banco_agencia = StructuralObject.SetValidValue(value, true, "nume_banco_agencia");
                ReportPropertyChanged("nume_banco_agencia");
            }
        }
        private global::System.String _nume_banco_agencia;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_banco_operacao
        {
            get
            {
                return _nume_banco_operacao;
            }
            set
            {
                ReportPropertyChanging("nume_banco_operacao");
                _nume_banco_operacao = StructuralObject.SetValidValue(value, true, "nume_banco_operacao");
                ReportPropertyChanged("nume_banco_operacao");
            }
        }
        private global::System.String _nume_banco_operacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_banco_conta_corrente
        {
            get
            {
                return _nume_banco_conta_corrente;
            }
            set
            {
                ReportPropertyChanging("nume_banco_conta_corrente");
                _nume_banco_conta_corrente = StructuralObject.SetValidValue(value, true, "nume_banco_conta_corrente");
                ReportPropertyChanged("nume_banco_conta_corrente");
            }
        }
        private global::System.String _nume_banco_conta_corrente;

        /// <summary>
        /// This property is Int32 while qtde_cheque_talao is Int16, and adding them lifts to int?.
        /// For example, 1000 + (short?)50 gives 1050, but if either side is null the sum is null
        /// rather than an exception.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_cheque_inicial
        {
            get
            {
                return _nume_cheque_inicial;
            }
            set
            {
                ReportPropertyChanging("nume_cheque_inicial");
                _nume_cheque_inicial = StructuralObject.SetValidValue(value, "nume_cheque_inicial");
                ReportPropertyChanged("nume_cheque_inicial");
            }
        }
        private Nullable<global::System.Int32> _nume_cheque_inicial;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> qtde_cheque_talao
        {
            get
            {
                return _qtde_cheque_talao;
            }
            set
            {
                ReportPropertyChanging("qtde_cheque_talao");
                _qtde_cheque_talao = StructuralObject.SetValidValue(value, "qtde_cheque_talao");
                ReportPropertyChanged("qtde_cheque_talao");
            }
        }
        private Nullable<global::System.Int16> _qtde_cheque_talao;

        /// <summary>
        /// The setter only stores what it is given. Nothing in this class advances
        /// nume_cheque_proximo or relates it to nume_cheque_inicial, so it changes only when
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_cheque_proximo
        {
            get
            {
                return _nume_cheque_proximo;
            }
            set
            {
                ReportPropertyChanging("nume_cheque_proximo");
                _nume_cheque_proximo = StructuralObject.SetValidValue(value, "nume_cheque_proximo");
                ReportPropertyChanged("nume_cheque_proximo");
            }
        }
        private Nullable<global::System.Int32> _nume_cheque_proximo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_layout_cheque
        {
            get
            {
                return _codi_layout_cheque;
            }
            set
            {
                ReportPropertyChanging("codi_layout_cheque");
                _codi_layout_cheque = StructuralObject.SetValidValue(value, "codi_layout_cheque");
                ReportPropertyChanged("codi_layout_cheque");
            }
        }
        private Nullable<global::System.Int16> _codi_layout_cheque;

        /// <summary>
        /// Nullable&lt;Boolean&gt; gives three states. A test written as impr_apuracao_resultado ==
        /// true treats null like false, while reading .Value on null throws
        /// InvalidOperationException, so each reader decides explicitly how null behaves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> impr_apuracao_resultado
        {
            get
            {
                return _impr_apuracao_resultado;
            }
            set
            {
                ReportPropertyChanging("impr_apuracao_resultado");
                _impr_apuracao_resultado = StructuralObject.SetValidValue(value, "impr_apuracao_resultado");
                ReportPropertyChanged("impr_apuracao_resultado");
            }
        }
        private Nullable<global::System.Boolean> _impr_apuracao_resultado;

        /// <summary>
        /// GetValueOrDefault() maps a null here to false. A freshly constructed instance starts
        /// with null, not false, because the factory does not set this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> impr_fluxo_caixa
        {
            get
            {
                return _impr_fluxo_caixa;
            }
            set
            {
                ReportPropertyChanging("impr_fluxo_caixa");
                _impr_fluxo_caixa = StructuralObject.SetValidValue(value, "impr_fluxo_caixa");
                ReportPropertyChanged("impr_fluxo_caixa");
            }
        }
        private Nullable<global::System.Boolean> _impr_fluxo_caixa;

        /// <summary>
        /// The value is stored exactly as given, with no trimming or case change, so " A" and "A"
        /// are distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String seri_cheque
        {
            get
            {
                return _seri_cheque;
            }
            set
            {
                ReportPropertyChanging("seri_cheque");
                _seri_cheque = StructuralObject.SetValidValue(value, true, "seri_cheque");
                ReportPropertyChanged("seri_cheque");
            }
        }
        private global::System.String _seri_cheque;

        /// <summary>
        /// Nothing in this class keeps nume_talao_atual in step with nume_cheque_proximo or
        /// qtde_cheque_talao; each of them changes only through its own setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_talao_atual
        {
            get
            {
                return _nume_talao_atual;
            }
            set
            {
                ReportPropertyChanging("nume_talao_atual");
                _nume_talao_atual = StructuralObject.SetValidValue(value, "nume_talao_atual");
                ReportPropertyChanged("nume_talao_atual");
            }
        }
        private Nullable<global::System.Int32> _nume_talao_atual;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_carteira
        {
            get
            {
                return _nume_carteira;
            }
            set
            {
                ReportPropertyChanging("nume_carteira");
                _nume_carteira = StructuralObject.SetValidValue(value, true, "nume_carteira");
                ReportPropertyChanged("nume_carteira");
            }
        }
        private global::System.String _nume_carteira;

        /// <summary>
        /// nume_proximo_boleto is a string, so moving it forward takes a parse and a reformat
        /// outside this class. String ordering is lexical: "10".CompareTo("9") is negative, so "10"
        /// sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_proximo_boleto
        {
            get
            {
                return _nume_proximo_boleto;
            }
            set
            {
                ReportPropertyChanging("nume_proximo_boleto");
                _nume_proximo_boleto = StructuralObject.SetValidValue(value, true, "nume_proximo_boleto");
                ReportPropertyChanged("nume_proximo_boleto");
            }
        }
        private global::System.String _nume_proximo_boleto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String text_instrucao_boleto
        {
            get
            {
                return _text_instrucao_boleto;
            }
            set
            {
                ReportPropertyChanging("text_instrucao_boleto");
                _text_instrucao_boleto = StructuralObject.SetValidValue(value, true, "text_instrucao_boleto");
                ReportPropertyChanged("text_instrucao_boleto");
            }
        }
        private global::System.String _text_instrucao_boleto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_especie_documento_boleto
        {
            get
            {
                return _tipo_especie_documento_boleto;
            }
            set
            {
                ReportPropertyChanging("tipo_especie_documento_boleto");
                _tipo_especie_documento_boleto = StructuralObject.SetValidValue(value, true, "tipo_especie_documento_boleto");
                ReportPropertyChanged("tipo_especie_documento_boleto");
            }
        }
        private global::System.String _tipo_especie_documento_boleto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_titular
        {
            get
            {
                return _nome_titular;
            }
            set
            {
                ReportPropertyChanging("nome_titular");
                _nome_titular = StructuralObject.SetValidValue(value, true, "nome_titular");
                ReportPropertyChanged("nome_titular");
            }
        }
        private global::System.String _nome_titular;

        /// <summary>
        /// Any string is accepted. The setter applies no digit count or punctuation rule, so
        /// checking the content is up to whoever assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String cnpj_cpf_titular
        {
            get
            {
                return _cnpj_cpf_titular;
            }
            set
            {
                ReportPropertyChanging("cnpj_cpf_titular");
                _cnpj_cpf_titular = StructuralObject.SetValidValue(value, true, "cnpj_cpf_titular");
                ReportPropertyChanged("cnpj_cpf_titular");
            }
        }
        private global::System.String _cnpj_cpf_titular;

        /// <summary>
        /// Decimal keeps base-10 amounts exact, so 0.1m + 0.2m equals 0.3m. Null here is distinct
        /// from 0m, and lifted comparisons such as valo_limite_conta &gt; 0m are false when it is
        /// null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_limite_conta
        {
            get
            {
                return _valo_limite_conta;
            }
            set
            {
                ReportPropertyChanging("valo_limite_conta");
                _valo_limite_conta = StructuralObject.SetValidValue(value, "valo_limite_conta");
                ReportPropertyChanged("valo_limite_conta");
            }
        }
        private Nullable<global::System.Decimal> _valo_limite_conta;

        /// <summary>
        /// stat_caixa_diario is one of the eight non-nullable properties that the factory requires.
        /// A plain new cash_banco_caixa() leaves it false, which is a valid value, so nothing flags
        /// that it was never set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_caixa_diario
        {
            get
            {
                return _stat_caixa_diario;
            }
            set
            {
                ReportPropertyChanging("stat_caixa_diario");
                _stat_caixa_diario = StructuralObject.SetValidValue(value, "stat_caixa_diario");
                ReportPropertyChanged("stat_caixa_diario");
            }
        }
        private global::System.Boolean _stat_caixa_diario;

        /// <summary>
        /// codi_conta_radar is a non-nullable Int32 that defaults to 0 on construction. Nothing in
        /// this class tells an intentional 0 apart from one that was never assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_radar
        {
            get
            {
                return _codi_conta_radar;
            }
            set
            {
                ReportPropertyChanging("codi_conta_radar");
                _codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
                ReportPropertyChanged("codi_conta_radar");
            }
        }
        private global::System.Int32 _codi_conta_radar;

        /// <summary>
        /// This property is a non-nullable Int16, while codi_empresa is nullable. Copying
        /// codi_empresa into it therefore needs an explicit choice for null, such as ?? with a
        /// fallback or .Value, which throws on null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_empresa_radar
        {
            get
            {
                return _codi_empresa_radar;
            }
            set
            {
                ReportPropertyChanging("codi_empresa_radar");
                _codi_empresa_radar = StructuralObject.SetValidValue(value, "codi_empresa_radar");
                ReportPropertyChanged("codi_empresa_radar");
            }
        }
        private global::System.Int16 _codi_empresa_radar;
      		
        /// <summary>
        /// exig_mapa_de_bomba and exig_debito_funcionario are nullable, whereas
        /// exig_rateio_entrada_caixa_manual further down is not. Only the last of these is
        /// guaranteed to hold true or false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> exig_mapa_de_bomba
        {
            get
            {
                return _exig_mapa_de_bomba;
            }
            set
            {
                ReportPropertyChanging("exig_mapa_de_bomba");
                _exig_mapa_de_bomba = StructuralObject.SetValidValue(value, "exig_mapa_de_bomba");
                ReportPropertyChanged("exig_mapa_de_bomba");
            }
        }
        private Nullable<global::System.Boolean> _exig_mapa_de_bomba;
      		
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> exig_debito_funcionario
        {
            get
            {
                return _exig_debito_funcionario;
            }
            set
            {
                ReportPropertyChanging("exig_debito_funcionario");
                _exig_debito_funcionario = StructuralObject.SetValidValue(value, "exig_debito_funcionario");
                ReportPropertyChanged("exig_debito_funcionario");
            }
        }
        private Nullable<global::System.Boolean> _exig_debito_funcionario;

        /// <summary>
        /// In this class nume_variacao_carteira is independent of nume_carteira: setting one never
        /// changes or checks the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_variacao_carteira
        {
            get
            {
                return _nume_variacao_carteira;
            }
            set
            {
                ReportPropertyChanging("nume_variacao_carteira");
                _nume_variacao_carteira = StructuralObject.SetValidValue(value, true, "nume_variacao_carteira");
                ReportPropertyChanged("nume_variacao_carteira");
            }
        }
        private global::System.String _nume_variacao_carteira;
      		
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_convenio_cobranca
        {
            get
            {
                return _nume_convenio_cobranca;
            }
            set
            {
                ReportPropertyChanging("nume_convenio_cobranca");
                _nume_convenio_cobranca = StructuralObject.SetValidValue(value, true, "nume_convenio_cobranca");
                ReportPropertyChanged("nume_convenio_cobranca");
            }
        }
        private global::System.String _nume_convenio_cobranca;

        /// <summary>
        /// The *_cedente properties from nome_razao_social_cedente down to ende_cep_cedente are all
        /// strings except codi_municipio_cedente. Each is set on its own, with no check that the
        /// group is complete or consistent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_razao_social_cedente
        {
            get
            {
                return _nome_razao_social_cedente;
            }
            set
            {
                ReportPropertyChanging("nome_razao_social_cedente");
                _nome_razao_social_cedente = StructuralObject.SetValidValue(value, true, "nome_razao_social_cedente");
                ReportPropertyChanged("nome_razao_social_cedente");
            }
        }
        private global::System.String _nome_razao_social_cedente;
      		
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_cnpj_cedente
        {
            get
            {
                return _nume_cnpj_cedente;
            }
            set
            {
                ReportPropertyChanging("nume_cnpj_cedente");
                _nume_cnpj_cedente = StructuralObject.SetValidValue(value, true, "nume_cnpj_cedente");
                ReportPropertyChanged("nume_cnpj_cedente");
            }
        }
        private global::System.String _nume_cnpj_cedente;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_logradouro_cedente
        {
            get
            {
                return _ende_logradouro_cedente;
            }
            set
            {
                ReportPropertyChanging("ende_logradouro_cedente");
                _ende_logradouro_cedente = StructuralObject.SetValidValue(value, true, "ende_logradouro_cedente");
                ReportPropertyChanged("ende_logradouro_cedente");
            }
        }
        private global::System.String _ende_logradouro_cedente;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_numero_cedente
        {
            get
            {
                return _ende_numero_cedente;
            }
            set
            {
                ReportPropertyChanging("ende_numero_cedente");
                _ende_numero_cedente = StructuralObject.SetValidValue(value, true, "ende_numero_cedente");
                ReportPropertyChanged("ende_numero_cedente");
            }
        }
        private global::System.String _ende_numero_cedente;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_complemento_cedente
        {
            get
            {
                return _ende_complemento_cedente;
            }
            set
            {
                ReportPropertyChanging("ende_complemento_cedente");
                _ende_complemento_cedente = StructuralObject.SetValidValue(value, true, "ende_complemento_cedente");
                ReportPropertyChanged("ende_complemento_cedente");
            }
        }
        private global::System.String _ende_complemento_cedente;
      		
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_bairro_cedente
        {
            get
            {
                return _ende_bairro_cedente;
            }
            set
            {
                ReportPropertyChanging("ende_bairro_cedente");
                _ende_bairro_cedente = StructuralObject.SetValidValue(value, true, "ende_bairro_cedente");
                ReportPropertyChanged("ende_bairro_cedente");
            }
        }
        private global::System.String _ende_bairro_cedente;

        /// <summary>
        /// codi_municipio_cedente is the one numeric member of the *_cedente group. As a nullable
        /// Int16 it holds null or a value from -32768 to 32767. An int above that range must be
        /// cast and wraps, so (short)33000 is -32536.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_municipio_cedente
        {
            get
            {
                return _codi_municipio_cedente;
            }
            set
            {
                ReportPropertyChanging("codi_municipio_cedente");
                _codi_municipio_cedente = StructuralObject.SetValidValue(value, "codi_municipio_cedente");
                ReportPropertyChanged("codi_municipio_cedente");
            }
        }
        private Nullable<global::System.Int16> _codi_municipio_cedente;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_cep_cedente
        {
            get
            {
                return _ende_cep_cedente;
            }
            set
            {                
                ReportPropertyChanging("ende_cep_cedente");
                _ende_cep_cedente = StructuralObject.SetValidValue(value, true, "ende_cep_cedente");
                ReportPropertyChanged("ende_cep_cedente");
            }
        }
        private global::System.String _ende_cep_cedente;

        /// <summary>
        /// This is held as text, like nume_proximo_boleto, with the same lexical ordering. "0009"
        /// and "0010" compare in numeric order only because they have equal length and are
        /// zero-padded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_proxima_remessa

        {
            get 
            {
                return _nume_proxima_remessa;
            }
            set
            {
                ReportPropertyChanging("nume_proxima_remessa");
                _nume_proxima_remessa = StructuralObject.SetValidValue(value, true, "nume_proxima_remessa");
                ReportPropertyChanged("nume_proxima_remessa");
            }
        }
        private global::System.String _nume_proxima_remessa;

        /// <summary>
        /// stat_caixa_manual, stat_caixa_diario_multi_data and stat_caixa_diario are independent
        /// flags. Any combination of true and false can be set, because no setter looks at the
        /// others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_caixa_manual
        {
            get
            {
                return _stat_caixa_manual;
            }
            set
            {
                ReportPropertyChanging("stat_caixa_manual");
                _stat_caixa_manual = StructuralObject.SetValidValue(value, "stat_caixa_manual");
                ReportPropertyChanged("stat_caixa_manual");
            }
        }
        private global::System.Boolean _stat_caixa_manual;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_caixa_diario_multi_data
        {
            get
            {
                return _stat_caixa_diario_multi_data;
            }
            set
            {
                ReportPropertyChanging("stat_caixa_diario_multi_data");
                _stat_caixa_diario_multi_data = StructuralObject.SetValidValue(value, "stat_caixa_diario_multi_data");
                ReportPropertyChanged("stat_caixa_diario_multi_data");
            }
        }
        private global::System.Boolean _stat_caixa_diario_multi_data;

        /// <summary>
        /// exig_rateio_entrada_caixa_manual is non-nullable, yet desc_rateio_entrada_caixa_manual
        /// below may stay null even when this is true. No setter ties the two together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean exig_rateio_entrada_caixa_manual
        {
            get
            {
                return _exig_rateio_entrada_caixa_manual;
            }
            set
            {
                ReportPropertyChanging("exig_rateio_entrada_caixa_manual");
                _exig_rateio_entrada_caixa_manual = StructuralObject.SetValidValue(value, "exig_rateio_entrada_caixa_manual");
                ReportPropertyChanged("exig_rateio_entrada_caixa_manual");
            }
        }
        private global::System.Boolean _exig_rateio_entrada_caixa_manual;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_rateio_entrada_caixa_manual
        {
            get
            {
                return _desc_rateio_entrada_caixa_manual;
            }
            set
            {
                ReportPropertyChanging("desc_rateio_entrada_caixa_manual");
                _desc_rateio_entrada_caixa_manual = StructuralObject.SetValidValue(value, true, "desc_rateio_entrada_caixa_manual");
                ReportPropertyChanged("desc_rateio_entrada_caixa_manual");
            }
        }
        private global::System.String _desc_rateio_entrada_caixa_manual;

        /// <summary>
        /// Only the number is stored. This class declares no navigation property or association for
        /// it, so the value is not checked against any other entity here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_conta_operacional_despesa_cobranca
        {
            get
            {
                return _codi_conta_operacional_despesa_cobranca;
            }
            set
            {
                ReportPropertyChanging("codi_conta_operacional_despesa_cobranca");
                _codi_conta_operacional_despesa_cobranca = StructuralObject.SetValidValue(value, "codi_conta_operacional_despesa_cobranca");
                ReportPropertyChanged("codi_conta_operacional_despesa_cobranca");
            }
        }
        private Nullable<global::System.Int16> _codi_conta_operacional_despesa_cobranca;

        /// <summary>
        /// SByte spans -128 to 127 and defaults to 0. Converting an int such as 200 needs a cast,
        /// which wraps to -56 when unchecked, or throws OverflowException in a checked context or
        /// through Convert.ToSByte.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.SByte tipo_chave_pix
        {
            get
            {
                return _tipo_chave_pix;
            }
            set
            {
                ReportPropertyChanging("tipo_chave_pix");
                _tipo_chave_pix = StructuralObject.SetValidValue(value, "tipo_chave_pix");
                ReportPropertyChanged("tipo_chave_pix");
            }
        }
        private global::System.SByte _tipo_chave_pix;

        /// <summary>
        /// chav_pix is stored independently of tipo_chave_pix. The setter accepts any string or
        /// null, whatever code tipo_chave_pix holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String chav_pix
        {
            get
            {
                return _chav_pix;
            }
            set
            {
                ReportPropertyChanging("chav_pix");
                _chav_pix = StructuralObject.SetValidValue(value, true, "chav_pix");
                ReportPropertyChanged("chav_pix");
            }
        }
        private global::System.String _chav_pix;

        /// <summary>
        /// Like every property here, this one carries DataMember, so DataContractSerializer writes
        /// it out with the rest of the entity. It also takes part in binary serialization through
        /// its backing field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String oaut_client_id
        {
            get
            {
                return _oaut_client_id;
            }
            set
            {
                ReportPropertyChanging("oaut_client_id");
                _oaut_client_id = StructuralObject.SetValidValue(value, true, "oaut_client_id");
                ReportPropertyChanged("oaut_client_id");
            }
        }
        private global::System.String _oaut_client_id;

        /// <summary>
        /// This is held as an ordinary string field. It appears in serialized output, and any
        /// handler attached to PropertyChanged is told when it changes and can read the new value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String oaut_client_secret
        {
            get
            {
                return _oaut_client_secret;
            }
            set
            {
                ReportPropertyChanging("oaut_client_secret");
                _oaut_client_secret = StructuralObject.SetValidValue(value, true, "oaut_client_secret");
                ReportPropertyChanged("oaut_client_secret");
            }
        }
        private global::System.String _oaut_client_secret;

        /// <summary>
        /// codi_instituicao_financeira is a nullable Int16. The factory does not take it, so a new
        /// instance starts with null here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_instituicao_financeira
        {
            get
            {
                return _codi_instituicao_financeira;
            }
            set
            {
                ReportPropertyChanging("codi_instituicao_financeira");
                _codi_instituicao_financeira = StructuralObject.SetValidValue(value, "codi_instituicao_financeira");
                ReportPropertyChanged("codi_instituicao_financeira");
            }
        }
        private Nullable<global::System.Int16> _codi_instituicao_financeira;

        #region Factory Method
      				
        /// <summary>
        /// Create a new cash_banco_caixa object.
        /// </summary>
        /// <param name="codi_banco_caixa">Initial value of the codi_banco_caixa property.</param>
        /// <param name="stat_caixa_diario_multi_data">Initial value of the stat_caixa_diario_multi_data property.</param>
        /// <param name="exig_rateio_entrada_caixa_manual">Initial value of the exig_rateio_entrada_caixa_manual property.</param>
        /// <param name="stat_caixa_diario">Initial value of the stat_caixa_diario property.</param>
        /// <param name="codi_conta_radar">Initial value of the codi_conta_radar property.</param>
        /// <param name="codi_empresa_radar">Initial value of the codi_empresa_radar property.</param>
        /// <param name="stat_caixa_manual">Initial value of the stat_caixa_manual property.</param>
        /// <param name="tipo_chave_pix">Initial value of the tipo_chave_pix property.</param>
        public static cash_banco_caixa Createcash_banco_caixa(global::System.Int16 codi_banco_caixa, global::System.Boolean stat_caixa_diario, global::System.Int32 codi_conta_radar, global::System.Int16 codi_empresa_radar, global::System.Boolean stat_caixa_manual, global::System.Boolean stat_caixa_diario_multi_data, global::System.Boolean exig_rateio_entrada_caixa_manual, global::System.SByte tipo_chave_pix)
        {
            // The setters below run on a detached object, so no context records these assignments;
            // they only raise PropertyChanged, and nothing has subscribed to it yet. Tracking
            // starts once the object is added to or attached to a context.
            cash_banco_caixa cash_banco_caixa = new cash_banco_caixa();
            // A new instance starts at 0, so passing 0 skips the key setter's notifications
            // entirely and the key stays 0.
            cash_banco_caixa.codi_banco_caixa = codi_banco_caixa;
            // Arguments bind by position in the signature's order: codi_banco_caixa,
            // stat_caixa_diario, codi_conta_radar, codi_empresa_radar, stat_caixa_manual,
            // stat_caixa_diario_multi_data, exig_rateio_entrada_caixa_manual, tipo_chave_pix.
            cash_banco_caixa.stat_caixa_diario = stat_caixa_diario;
            cash_banco_caixa.codi_conta_radar = codi_conta_radar;
            cash_banco_caixa.codi_empresa_radar = codi_empresa_radar;
            // The three Booleans from here on are adjacent in the signature, so passing them in a
            // different order still compiles. Named arguments such as stat_caixa_manual: true make
            // each binding explicit.
            cash_banco_caixa.stat_caixa_manual = stat_caixa_manual;
            cash_banco_caixa.stat_caixa_diario_multi_data = stat_caixa_diario_multi_data;
            cash_banco_caixa.exig_rateio_entrada_caixa_manual = exig_rateio_entrada_caixa_manual;
            // tipo_chave_pix comes last. An int literal converts to it implicitly only if it is a
            // constant between -128 and 127; any other int needs a cast.
            cash_banco_caixa.tipo_chave_pix = tipo_chave_pix;
            // Only these eight properties are set. Every nullable property, from codi_empresa to
            // codi_instituicao_financeira, is still null in the returned object.
            return cash_banco_caixa;
        }
        #endregion
    }
}
