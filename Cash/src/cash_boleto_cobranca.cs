/*
 * Defines an Entity Framework entity of the CashModelo type cash_boleto_cobranca. It holds one
 * record's scalar values and a single navigation reference to geral_relacionamento. The static
 * factory fills the ten members whose attributes say IsNullable=false and leaves every nullable
 * member at null until it is assigned. Each scalar property keeps its value in a private backing
 * field and sends every write through the same sequence: a partial Changing hook,
 * ReportPropertyChanging, StructuralObject.SetValidValue, ReportPropertyChanged, then a partial
 * Changed hook. The two navigation properties keep no field of their own and read and write
 * through the entity's RelationshipManager, keyed by association and role name.
 */
namespace Cash {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Titanium;
    
    
    /// <summary>
    /// No Metadoc available
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_boleto_cobranca")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_boleto_cobranca : EntityObject {
        /// <summary>
        /// Create a new cash_boleto_cobranca object.
        /// </summary>
        /// <param name="codi_boleto_cobranca">Initial value of codi_boleto_cobranca.</param>
        /// <param name="codi_conta_receber">Initial value of codi_conta_receber.</param>
        /// <param name="codi_agrupamento_conta_receber">Initial value of codi_agrupamento_conta_receber.</param>
        /// <param name="valo_boleto">Initial value of valo_boleto.</param>
        /// <param name="valo_desconto">Initial value of valo_desconto.</param>
        /// <param name="valo_abatimento">Initial value of valo_abatimento.</param>
        /// <param name="valo_juros">Initial value of valo_juros.</param>
        /// <param name="valo_multa">Initial value of valo_multa.</param>
        /// <param name="valo_recebido">Initial value of valo_recebido.</param>
        /// <param name="valo_despesa_cobranca">Initial value of valo_despesa_cobranca.</param>
        public static cash_boleto_cobranca Createcash_boleto_cobranca(int codi_boleto_cobranca, int codi_conta_receber, int codi_agrupamento_conta_receber, decimal valo_boleto, decimal valo_desconto, decimal valo_abatimento, decimal valo_juros, decimal valo_multa, decimal valo_recebido, decimal valo_despesa_cobranca) {
            // Builds the object with the parameterless constructor, then assigns each argument
            // through its public setter rather than its backing field. Every hook and change
            // report therefore runs, even though the object is not yet attached to any context.
            // The ten parameters are exactly the members marked IsNullable=false. Everything else,
            // such as nume_boleto, data_emissao or the geral_relacionamento reference, keeps its
            // default of null.
            cash_boleto_cobranca cash_boleto_cobranca = new cash_boleto_cobranca();
            // The key goes through the only setter that compares before writing. A key argument of
            // 0 equals the field's default 0, so that assignment is skipped without calling any
            // hook or raising any notification.
            cash_boleto_cobranca.codi_boleto_cobranca = codi_boleto_cobranca;
            // The two required integers that follow are stored as given. Nothing here checks them
            // against any related record, so any int, including 0 or a negative number, is
            // accepted.
            cash_boleto_cobranca.codi_conta_receber = codi_conta_receber;
            cash_boleto_cobranca.codi_agrupamento_conta_receber = codi_agrupamento_conta_receber;
            // The seven decimal arguments are stored unchanged, with no check on sign or on how
            // they relate to each other. A call with valo_boleto 100m and valo_recebido 150m
            // therefore succeeds.
            cash_boleto_cobranca.valo_boleto = valo_boleto;
            cash_boleto_cobranca.valo_desconto = valo_desconto;
            cash_boleto_cobranca.valo_abatimento = valo_abatimento;
            cash_boleto_cobranca.valo_juros = valo_juros;
            cash_boleto_cobranca.valo_multa = valo_multa;
            cash_boleto_cobranca.valo_recebido = valo_recebido;
            cash_boleto_cobranca.valo_despesa_cobranca = valo_despesa_cobranca;
            // The caller receives an unattached entity and must add it to an object context for it
            // to be saved. Nothing in this method reads or writes a database.
            return cash_boleto_cobranca;
        }
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_boleto_cobranca {
            // Reads the backing field directly, so a read calls no hook and reports nothing; the
            // same holds for every scalar getter below.
            get {
                return _codi_boleto_cobranca;
            }
            set {
                // Only this setter compares with the current value first. Assigning 7 when the
                // field already holds 7 returns at once with no hooks and no notifications, while
                // assigning 8 runs the full sequence. Entity Framework refuses to change a key
                // value on an object it tracks, and the check lets an unchanged key be reassigned
                // without reaching that rule.
                if ((_codi_boleto_cobranca != value)) {
                    // The Changing hook runs before anything is reported. An implementation of
                    // this hook that throws aborts the write with no notification sent and the old
                    // value still in the field.
                    this.Oncodi_boleto_cobrancaChanging(value);
                    // ReportPropertyChanging has to come before the field changes, because at this
                    // point the entity's change tracker records the value about to be replaced.
                    // The string must match the property name exactly, since the tracker looks the
                    // member up by that name.
                    this.ReportPropertyChanging("codi_boleto_cobranca");
                    // For an int, SetValidValue returns the value as given, so no range or null
                    // check applies to the key.
                    _codi_boleto_cobranca = StructuralObject.SetValidValue(value, "codi_boleto_cobranca");
                    // ReportPropertyChanged comes after the store, so the change tracker and any
                    // PropertyChanged listeners see the new value when they react.
                    this.ReportPropertyChanged("codi_boleto_cobranca");
                    // The Changed hook runs last, after both reports, so an implementation that
                    // reads codi_boleto_cobranca sees the value just written.
                    this.Oncodi_boleto_cobrancaChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key. It holds 0 until the factory or the setter writes it, and the
        /// setter's equality check compares against it.
        /// </summary>
        private int _codi_boleto_cobranca;
        #region Partial Methods
        /// <summary>
        /// These hooks are declared without bodies. Under C# rules, a partial method with no
        /// implementing declaration is removed together with every call to it, so the setter then
        /// does only the two reports and the store.
        /// </summary>
        partial void Oncodi_boleto_cobrancaChanging(int value);
        partial void Oncodi_boleto_cobrancaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_banco_caixa {
            get {
                return _codi_banco_caixa;
            }
            // Unlike the key setter, this one has no equality check, so writing the same value
            // again still calls both hooks and raises both notifications. The same holds for every
            // scalar setter below.
            set {
                this.Oncodi_banco_caixaChanging(value);
                this.ReportPropertyChanging("codi_banco_caixa");
                // SetValidValue accepts null for a Nullable<short>, matching IsNullable=true, so
                // codi_banco_caixa is cleared by assigning null.
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                this.ReportPropertyChanged("codi_banco_caixa");
                this.Oncodi_banco_caixaChanged();
            }
        }
        /// <summary>
        /// Stays null until assigned, because the factory never sets it.
        /// </summary>
        private Nullable<short> _codi_banco_caixa;
        #region Partial Methods
        partial void Oncodi_banco_caixaChanging(Nullable<short> value);
        partial void Oncodi_banco_caixaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_boleto {
            get {
                return _nume_boleto;
            }
            set {
                this.Onnume_boletoChanging(value);
                this.ReportPropertyChanging("nume_boleto");
                // Passing true as the second argument tells SetValidValue that null is allowed, in
                // line with IsNullable=true, so a null nume_boleto is stored rather than rejected.
                // No length or format check happens, and an empty string and null remain distinct
                // values.
                _nume_boleto = StructuralObject.SetValidValue(value, true, "nume_boleto");
                this.ReportPropertyChanged("nume_boleto");
                this.Onnume_boletoChanged();
            }
        }
        private string _nume_boleto;
        #region Partial Methods
        partial void Onnume_boletoChanging(string value);
        partial void Onnume_boletoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nosso_numero {
            get {
                return _nosso_numero;
            }
            set {
                this.Onnosso_numeroChanging(value);
                this.ReportPropertyChanging("nosso_numero");
                // nosso_numero goes through the same null-permitting string path. This class
                // applies no uniqueness, length or digit check to it.
                _nosso_numero = StructuralObject.SetValidValue(value, true, "nosso_numero");
                this.ReportPropertyChanged("nosso_numero");
                this.Onnosso_numeroChanged();
            }
        }
        private string _nosso_numero;
        #region Partial Methods
        partial void Onnosso_numeroChanging(string value);
        partial void Onnosso_numeroChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> data_emissao {
            get {
                return _data_emissao;
            }
            set {
                this.Ondata_emissaoChanging(value);
                this.ReportPropertyChanging("data_emissao");
                // No range or ordering check ties the dates together. data_emissao, data_remessa
                // and data_retorno each accept any DateTime or null, set in any order.
                _data_emissao = StructuralObject.SetValidValue(value, "data_emissao");
                this.ReportPropertyChanged("data_emissao");
                this.Ondata_emissaoChanged();
            }
        }
        private Nullable<System.DateTime> _data_emissao;
        #region Partial Methods
        partial void Ondata_emissaoChanging(Nullable<System.DateTime> value);
        partial void Ondata_emissaoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> data_remessa {
            get {
                return _data_remessa;
            }
            set {
                this.Ondata_remessaChanging(value);
                this.ReportPropertyChanging("data_remessa");
                _data_remessa = StructuralObject.SetValidValue(value, "data_remessa");
                this.ReportPropertyChanged("data_remessa");
                this.Ondata_remessaChanged();
            }
        }
        private Nullable<System.DateTime> _data_remessa;
        #region Partial Methods
        partial void Ondata_remessaChanging(Nullable<System.DateTime> value);
        partial void Ondata_remessaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_arquivo_remessa {
            get {
                return _nome_arquivo_remessa;
            }
            set {
                this.Onnome_arquivo_remessaChanging(value);
                this.ReportPropertyChanging("nome_arquivo_remessa");
                // The file name is kept as a plain nullable string. Nothing here checks that the
                // named file exists or that the name has any particular form.
                _nome_arquivo_remessa = StructuralObject.SetValidValue(value, true, "nome_arquivo_remessa");
                this.ReportPropertyChanged("nome_arquivo_remessa");
                this.Onnome_arquivo_remessaChanged();
            }
        }
        private string _nome_arquivo_remessa;
        #region Partial Methods
        partial void Onnome_arquivo_remessaChanging(string value);
        partial void Onnome_arquivo_remessaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_conta_receber {
            get {
                return _codi_conta_receber;
            }
            set {
                // IsNullable=false is already met by the int type, which cannot hold null. An
                // object created without the factory carries the default 0 here until assigned.
                this.Oncodi_conta_receberChanging(value);
                this.ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                this.ReportPropertyChanged("codi_conta_receber");
                this.Oncodi_conta_receberChanged();
            }
        }
        private int _codi_conta_receber;
        #region Partial Methods
        partial void Oncodi_conta_receberChanging(int value);
        partial void Oncodi_conta_receberChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_agrupamento_conta_receber {
            get {
                return _codi_agrupamento_conta_receber;
            }
            set {
                this.Oncodi_agrupamento_conta_receberChanging(value);
                this.ReportPropertyChanging("codi_agrupamento_conta_receber");
                // Like codi_conta_receber, this int is not compared with the current value before
                // the reports, so reassigning 3 over 3 still notifies listeners and calls both
                // hooks.
                _codi_agrupamento_conta_receber = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber");
                this.ReportPropertyChanged("codi_agrupamento_conta_receber");
                this.Oncodi_agrupamento_conta_receberChanged();
            }
        }
        private int _codi_agrupamento_conta_receber;
        #region Partial Methods
        partial void Oncodi_agrupamento_conta_receberChanging(int value);
        partial void Oncodi_agrupamento_conta_receberChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_relacionamento {
            get {
                return _codi_relacionamento;
            }
            set {
                this.Oncodi_relacionamentoChanging(value);
                this.ReportPropertyChanging("codi_relacionamento");
                // A Nullable<short> like codi_banco_caixa, so it holds null or a value from -32768
                // to 32767. Setting it neither loads nor changes the geral_relacionamento
                // navigation property.
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                this.ReportPropertyChanged("codi_relacionamento");
                this.Oncodi_relacionamentoChanged();
            }
        }
        private Nullable<short> _codi_relacionamento;
        #region Partial Methods
        partial void Oncodi_relacionamentoChanging(Nullable<short> value);
        partial void Oncodi_relacionamentoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_boleto {
            get {
                return _valo_boleto;
            }
            set {
                this.Onvalo_boletoChanging(value);
                this.ReportPropertyChanging("valo_boleto");
                // For a decimal, SetValidValue hands the value back as given, so its scale is
                // kept. 10.0m and 10.00m compare equal, but the field keeps whichever of the two
                // was assigned.
                _valo_boleto = StructuralObject.SetValidValue(value, "valo_boleto");
                this.ReportPropertyChanged("valo_boleto");
                this.Onvalo_boletoChanged();
            }
        }
        /// <summary>
        /// Starts at 0m. The factory requires a value for it, but an object built without the
        /// factory keeps 0m until valo_boleto is assigned.
        /// </summary>
        private decimal _valo_boleto;
        #region Partial Methods
        partial void Onvalo_boletoChanging(decimal value);
        partial void Onvalo_boletoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string situ_boleto {
            get {
                return _situ_boleto;
            }
            set {
                this.Onsitu_boletoChanging(value);
                this.ReportPropertyChanging("situ_boleto");
                // situ_boleto takes any string or null; this class enforces no set of allowed
                // values.
                _situ_boleto = StructuralObject.SetValidValue(value, true, "situ_boleto");
                this.ReportPropertyChanged("situ_boleto");
                this.Onsitu_boletoChanged();
            }
        }
        private string _situ_boleto;
        #region Partial Methods
        partial void Onsitu_boletoChanging(string value);
        partial void Onsitu_boletoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string info_adicional {
            get {
                return _info_adicional;
            }
            set {
                this.Oninfo_adicionalChanging(value);
                this.ReportPropertyChanging("info_adicional");
                // info_adicional accepts text of any length or null, and this class makes no
                // content check.
                _info_adicional = StructuralObject.SetValidValue(value, true, "info_adicional");
                this.ReportPropertyChanged("info_adicional");
                this.Oninfo_adicionalChanged();
            }
        }
        private string _info_adicional;
        #region Partial Methods
        partial void Oninfo_adicionalChanging(string value);
        partial void Oninfo_adicionalChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string stat_retorno {
            get {
                return _stat_retorno;
            }
            set {
                this.Onstat_retornoChanging(value);
                this.ReportPropertyChanging("stat_retorno");
                // stat_retorno, stat_motivo and obse_retorno are independent nullable strings.
                // Setting one does not clear or update the others.
                _stat_retorno = StructuralObject.SetValidValue(value, true, "stat_retorno");
                this.ReportPropertyChanged("stat_retorno");
                this.Onstat_retornoChanged();
            }
        }
        private string _stat_retorno;
        #region Partial Methods
        partial void Onstat_retornoChanging(string value);
        partial void Onstat_retornoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> data_retorno {
            get {
                return _data_retorno;
            }
            set {
                this.Ondata_retornoChanging(value);
                this.ReportPropertyChanging("data_retorno");
                // data_retorno is set independently of stat_retorno and nome_arquivo_retorno, and
                // nothing here requires them to be filled together.
                _data_retorno = StructuralObject.SetValidValue(value, "data_retorno");
                this.ReportPropertyChanged("data_retorno");
                this.Ondata_retornoChanged();
            }
        }
        private Nullable<System.DateTime> _data_retorno;
        #region Partial Methods
        partial void Ondata_retornoChanging(Nullable<System.DateTime> value);
        partial void Ondata_retornoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_arquivo_retorno {
            get {
                return _nome_arquivo_retorno;
            }
            set {
                this.Onnome_arquivo_retornoChanging(value);
                this.ReportPropertyChanging("nome_arquivo_retorno");
                // Like nome_arquivo_remessa, this name is stored as a nullable string with no
                // check on its form.
                _nome_arquivo_retorno = StructuralObject.SetValidValue(value, true, "nome_arquivo_retorno");
                this.ReportPropertyChanged("nome_arquivo_retorno");
                this.Onnome_arquivo_retornoChanged();
            }
        }
        private string _nome_arquivo_retorno;
        #region Partial Methods
        partial void Onnome_arquivo_retornoChanging(string value);
        partial void Onnome_arquivo_retornoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_desconto {
            get {
                return _valo_desconto;
            }
            set {
                this.Onvalo_descontoChanging(value);
                this.ReportPropertyChanging("valo_desconto");
                // valo_desconto is not compared with valo_boleto. Any decimal, including a
                // negative one or one larger than valo_boleto, is accepted.
                _valo_desconto = StructuralObject.SetValidValue(value, "valo_desconto");
                this.ReportPropertyChanged("valo_desconto");
                this.Onvalo_descontoChanged();
            }
        }
        private decimal _valo_desconto;
        #region Partial Methods
        partial void Onvalo_descontoChanging(decimal value);
        partial void Onvalo_descontoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_abatimento {
            get {
                return _valo_abatimento;
            }
            set {
                this.Onvalo_abatimentoChanging(value);
                this.ReportPropertyChanging("valo_abatimento");
                // The EntityObject base raises PropertyChanging and PropertyChanged on every
                // write, even when the value is unchanged, so listeners are called on each
                // assignment of valo_abatimento.
                _valo_abatimento = StructuralObject.SetValidValue(value, "valo_abatimento");
                this.ReportPropertyChanged("valo_abatimento");
                this.Onvalo_abatimentoChanged();
            }
        }
        private decimal _valo_abatimento;
        #region Partial Methods
        partial void Onvalo_abatimentoChanging(decimal value);
        partial void Onvalo_abatimentoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_juros {
            get {
                return _valo_juros;
            }
            set {
                this.Onvalo_jurosChanging(value);
                this.ReportPropertyChanging("valo_juros");
                // valo_juros is stored as given. This class does not compute it from the dates or
                // from valo_boleto.
                _valo_juros = StructuralObject.SetValidValue(value, "valo_juros");
                this.ReportPropertyChanged("valo_juros");
                this.Onvalo_jurosChanged();
            }
        }
        private decimal _valo_juros;
        #region Partial Methods
        partial void Onvalo_jurosChanging(decimal value);
        partial void Onvalo_jurosChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_multa {
            get {
                return _valo_multa;
            }
            set {
                this.Onvalo_multaChanging(value);
                this.ReportPropertyChanging("valo_multa");
                // valo_multa is likewise a plain stored value, independent of valo_juros and of
                // every date member.
                _valo_multa = StructuralObject.SetValidValue(value, "valo_multa");
                this.ReportPropertyChanged("valo_multa");
                this.Onvalo_multaChanged();
            }
        }
        private decimal _valo_multa;
        #region Partial Methods
        partial void Onvalo_multaChanging(decimal value);
        partial void Onvalo_multaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_recebido {
            get {
                return _valo_recebido;
            }
            set {
                this.Onvalo_recebidoChanging(value);
                this.ReportPropertyChanging("valo_recebido");
                // No total is derived here. valo_recebido is not checked against any sum of the
                // other amounts, so for example valo_boleto 100m, valo_desconto 5m and valo_juros
                // 2m do not force valo_recebido to 97m.
                _valo_recebido = StructuralObject.SetValidValue(value, "valo_recebido");
                this.ReportPropertyChanged("valo_recebido");
                this.Onvalo_recebidoChanged();
            }
        }
        private decimal _valo_recebido;
        #region Partial Methods
        partial void Onvalo_recebidoChanging(decimal value);
        partial void Onvalo_recebidoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal valo_despesa_cobranca {
            get {
                return _valo_despesa_cobranca;
            }
            set {
                this.Onvalo_despesa_cobrancaChanging(value);
                this.ReportPropertyChanging("valo_despesa_cobranca");
                // Last of the seven required decimals that the factory sets. Like the others, it
                // is 0m on an object created without the factory.
                _valo_despesa_cobranca = StructuralObject.SetValidValue(value, "valo_despesa_cobranca");
                this.ReportPropertyChanged("valo_despesa_cobranca");
                this.Onvalo_despesa_cobrancaChanged();
            }
        }
        private decimal _valo_despesa_cobranca;
        #region Partial Methods
        partial void Onvalo_despesa_cobrancaChanging(decimal value);
        partial void Onvalo_despesa_cobrancaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string stat_motivo {
            get {
                return _stat_motivo;
            }
            set {
                this.Onstat_motivoChanging(value);
                this.ReportPropertyChanging("stat_motivo");
                // stat_motivo accepts any string or null, and nothing here ties it to a particular
                // stat_retorno value.
                _stat_motivo = StructuralObject.SetValidValue(value, true, "stat_motivo");
                this.ReportPropertyChanged("stat_motivo");
                this.Onstat_motivoChanged();
            }
        }
        private string _stat_motivo;
        #region Partial Methods
        partial void Onstat_motivoChanging(string value);
        partial void Onstat_motivoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_retorno {
            get {
                return _obse_retorno;
            }
            set {
                this.Onobse_retornoChanging(value);
                this.ReportPropertyChanging("obse_retorno");
                // obse_retorno is stored as given and follows the same null-permitting string path
                // as the other text members.
                _obse_retorno = StructuralObject.SetValidValue(value, true, "obse_retorno");
                this.ReportPropertyChanged("obse_retorno");
                this.Onobse_retornoChanged();
            }
        }
        private string _obse_retorno;
        #region Partial Methods
        partial void Onobse_retornoChanging(string value);
        partial void Onobse_retornoChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_area_do_cliente {
            get {
                return _hora_area_do_cliente;
            }
            set {
                this.Onhora_area_do_clienteChanging(value);
                this.ReportPropertyChanging("hora_area_do_cliente");
                // The DateTime is stored with whatever Kind it carries. No conversion between
                // local time and UTC happens in this class, which holds for every date member.
                _hora_area_do_cliente = StructuralObject.SetValidValue(value, "hora_area_do_cliente");
                this.ReportPropertyChanged("hora_area_do_cliente");
                this.Onhora_area_do_clienteChanged();
            }
        }
        private Nullable<System.DateTime> _hora_area_do_cliente;
        #region Partial Methods
        partial void Onhora_area_do_clienteChanging(Nullable<System.DateTime> value);
        partial void Onhora_area_do_clienteChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_enviado_whats {
            get {
                return _hora_enviado_whats;
            }
            set {
                this.Onhora_enviado_whatsChanging(value);
                this.ReportPropertyChanging("hora_enviado_whats");
                // Each hora_enviado timestamp is its own nullable field. Setting one leaves the
                // others as they are, and assigning null clears only that one.
                _hora_enviado_whats = StructuralObject.SetValidValue(value, "hora_enviado_whats");
                this.ReportPropertyChanged("hora_enviado_whats");
                this.Onhora_enviado_whatsChanged();
            }
        }
        private Nullable<System.DateTime> _hora_enviado_whats;
        #region Partial Methods
        partial void Onhora_enviado_whatsChanging(Nullable<System.DateTime> value);
        partial void Onhora_enviado_whatsChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_enviado_api_meta {
            get {
                return _hora_enviado_api_meta;
            }
            set {
                this.Onhora_enviado_api_metaChanging(value);
                this.ReportPropertyChanging("hora_enviado_api_meta");
                // hora_enviado_api_meta does not depend on hora_enviado_whats; either can hold a
                // value while the other is null.
                _hora_enviado_api_meta = StructuralObject.SetValidValue(value, "hora_enviado_api_meta");
                this.ReportPropertyChanged("hora_enviado_api_meta");
                this.Onhora_enviado_api_metaChanged();
            }
        }
        private Nullable<System.DateTime> _hora_enviado_api_meta;
        #region Partial Methods
        partial void Onhora_enviado_api_metaChanging(Nullable<System.DateTime> value);
        partial void Onhora_enviado_api_metaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_enviado_email {
            get {
                return _hora_enviado_email;
            }
            set {
                this.Onhora_enviado_emailChanging(value);
                this.ReportPropertyChanging("hora_enviado_email");
                // hora_enviado_email follows the same unchecked nullable DateTime path as the
                // other timestamps.
                _hora_enviado_email = StructuralObject.SetValidValue(value, "hora_enviado_email");
                this.ReportPropertyChanged("hora_enviado_email");
                this.Onhora_enviado_emailChanged();
            }
        }
        private Nullable<System.DateTime> _hora_enviado_email;
        #region Partial Methods
        partial void Onhora_enviado_emailChanging(Nullable<System.DateTime> value);
        partial void Onhora_enviado_emailChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_enviado_nfse_whats {
            get {
                return _hora_enviado_nfse_whats;
            }
            set {
                this.Onhora_enviado_nfse_whatsChanging(value);
                this.ReportPropertyChanging("hora_enviado_nfse_whats");
                // The nfse timestamps do not depend on nume_nfse. A time can be recorded while
                // nume_nfse is null, and the reverse is also possible.
                _hora_enviado_nfse_whats = StructuralObject.SetValidValue(value, "hora_enviado_nfse_whats");
                this.ReportPropertyChanged("hora_enviado_nfse_whats");
                this.Onhora_enviado_nfse_whatsChanged();
            }
        }
        private Nullable<System.DateTime> _hora_enviado_nfse_whats;
        #region Partial Methods
        partial void Onhora_enviado_nfse_whatsChanging(Nullable<System.DateTime> value);
        partial void Onhora_enviado_nfse_whatsChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_enviado_nfse_api_meta {
            get {
                return _hora_enviado_nfse_api_meta;
            }
            set {
                this.Onhora_enviado_nfse_api_metaChanging(value);
                this.ReportPropertyChanging("hora_enviado_nfse_api_meta");
                // Like the other timestamps, this one has no ordering check against
                // hora_enviado_nfse_whats or any other date.
                _hora_enviado_nfse_api_meta = StructuralObject.SetValidValue(value, "hora_enviado_nfse_api_meta");
                this.ReportPropertyChanged("hora_enviado_nfse_api_meta");
                this.Onhora_enviado_nfse_api_metaChanged();
            }
        }
        private Nullable<System.DateTime> _hora_enviado_nfse_api_meta;
        #region Partial Methods
        partial void Onhora_enviado_nfse_api_metaChanging(Nullable<System.DateTime> value);
        partial void Onhora_enviado_nfse_api_metaChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_enviado_nfse_email {
            get {
                return _hora_enviado_nfse_email;
            }
            set {
                this.Onhora_enviado_nfse_emailChanging(value);
                this.ReportPropertyChanging("hora_enviado_nfse_email");
                // hora_enviado_nfse_email is assigned with no comparison, so writing the same time
                // twice still raises both notifications.
                _hora_enviado_nfse_email = StructuralObject.SetValidValue(value, "hora_enviado_nfse_email");
                this.ReportPropertyChanged("hora_enviado_nfse_email");
                this.Onhora_enviado_nfse_emailChanged();
            }
        }
        private Nullable<System.DateTime> _hora_enviado_nfse_email;
        #region Partial Methods
        partial void Onhora_enviado_nfse_emailChanging(Nullable<System.DateTime> value);
        partial void Onhora_enviado_nfse_emailChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> hora_enviado_nfse_area_do_cliente {
            get {
                return _hora_enviado_nfse_area_do_cliente;
            }
            set {
                this.Onhora_enviado_nfse_area_do_clienteChanging(value);
                this.ReportPropertyChanging("hora_enviado_nfse_area_do_cliente");
                // Last of the nullable timestamps; null until assigned, and the factory never sets
                // it.
                _hora_enviado_nfse_area_do_cliente = StructuralObject.SetValidValue(value, "hora_enviado_nfse_area_do_cliente");
                this.ReportPropertyChanged("hora_enviado_nfse_area_do_cliente");
                this.Onhora_enviado_nfse_area_do_clienteChanged();
            }
        }
        private Nullable<System.DateTime> _hora_enviado_nfse_area_do_cliente;
        #region Partial Methods
        partial void Onhora_enviado_nfse_area_do_clienteChanging(Nullable<System.DateTime> value);
        partial void Onhora_enviado_nfse_area_do_clienteChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<short> nume_nfse {
            get {
                return _nume_nfse;
            }
            set {
                this.Onnume_nfseChanging(value);
                this.ReportPropertyChanging("nume_nfse");
                // As a Nullable<short>, nume_nfse holds at most 32767. An int such as 40000 cannot
                // be assigned without an explicit cast, and an unchecked cast would wrap it to
                // -25536 before it reaches this setter.
                _nume_nfse = StructuralObject.SetValidValue(value, "nume_nfse");
                this.ReportPropertyChanged("nume_nfse");
                this.Onnume_nfseChanged();
            }
        }
        /// <summary>
        /// Null until assigned; nothing in this class derives a number for it.
        /// </summary>
        private Nullable<short> _nume_nfse;
        #region Partial Methods
        partial void Onnume_nfseChanging(Nullable<short> value);
        partial void Onnume_nfseChanged();
        #endregion
        
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_boleto_cobrancageral_relacionamento", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento {
            get {
                // Each read looks up the EntityReference by association name and role, then
                // returns its Value. The result is null when the reference holds no related
                // object, for example when it has not been loaded. Both strings must match the
                // CashModelo association exactly, or the lookup fails.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_boleto_cobrancageral_relacionamento", "geral_relacionamento").Value;
            }
            // Setting Value replaces the related geral_relacionamento in the relationship, and
            // assigning null removes the relationship. This property keeps no backing field, so
            // the RelationshipManager holds the only state.
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_boleto_cobrancageral_relacionamento", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference {
            get {
                // Returns the EntityReference itself rather than its Value. Callers use it to load
                // the related object or read its key without going through geral_relacionamento.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.cash_boleto_cobrancageral_relacionamento", "geral_relacionamento");
            }
            set {
                // A null assignment is ignored and the existing reference stays. A non-null
                // reference is handed to InitializeRelatedReference, which lets a deserialized
                // EntityReference be joined to this entity's RelationshipManager.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.cash_boleto_cobrancageral_relacionamento", "geral_relacionamento", value);
                }
            }
        }
    }
}
