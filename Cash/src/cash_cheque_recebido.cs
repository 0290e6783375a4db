/*
 * Maps one row of the cash_cheque_recebido entity type in the CashModelo Entity Framework model to
 * an object, with one property per scalar column and one navigation property per model
 * association. Every scalar setter runs the same sequence: a Changing partial hook,
 * ReportPropertyChanging, a pass through StructuralObject.SetValidValue, the field write,
 * ReportPropertyChanged and a Changed partial hook. That order lets an attached object context and
 * any PropertyChanging or PropertyChanged listeners see each assignment before and after it lands.
 * Navigation properties keep no fields of their own. They read and write related entities through
 * the RelationshipManager this entity carries, looked up by association and role name strings that
 * must match the model. The static factory fills the key and the two scalar properties the model
 * marks as non-nullable.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Titanium;
namespace Cash
{
    [EdmEntityType(NamespaceName="CashModelo", Name="cash_cheque_recebido")]
    [Serializable()]
    [DataContract(IsReference=true)]
    public partial class cash_cheque_recebido: EntityObject
    {
        /// <summary>
        /// Builds a new instance that no context is tracking, with the key codi_cheque and the two
        /// IsNullable=false properties set. Every other scalar keeps its CLR default: null for the
        /// Nullable and string properties. Every relationship starts empty. The values go through
        /// the property setters, so any implemented Changing/Changed partial hooks run here as
        /// well.
        /// </summary>
        public static cash_cheque_recebido Createcash_cheque_recebido(global::System.Int32 codi_cheque, global::System.Boolean stat_restricao_cpf_cnpj, global::System.Int16 codi_banco_caixa_baixa)
        {
            // The local variable has the same name as the type; inside this method the name refers
            // to the new instance.
            cash_cheque_recebido cash_cheque_recebido = new cash_cheque_recebido();
            // codi_cheque's setter ignores a value equal to the current one. Passing 0, which is
            // already the field's default, therefore fires no hooks and no change reports.
            cash_cheque_recebido.codi_cheque = codi_cheque;
            cash_cheque_recebido.stat_restricao_cpf_cnpj = stat_restricao_cpf_cnpj;
            cash_cheque_recebido.codi_banco_caixa_baixa = codi_banco_caixa_baixa;
            return cash_cheque_recebido;
        }
        #region Primitive Properties
        
        /// <summary>
        /// Entity key of the type (EntityKeyProperty=true). The object context identifies a tracked
        /// instance by this value, and a second tracked object with the same key clashes with the
        /// first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 codi_cheque
        {
            get
            {
                return _codi_cheque;
            }
            set
            {
                // Only this setter compares before assigning. Setting the key from 5 to 5 reaches
                // neither the hooks nor ReportPropertyChanging. The other setters report a change
                // even when the new value equals the old one.
                if (_codi_cheque != value)
                {
                    // Partial hook that receives the incoming value before anything changes. If no
                    // part of the class gives it a body, the C# compiler removes the call
                    // entirely.
                    Oncodi_chequeChanging(value);
                    // Must run before the field write, so the change tracker and PropertyChanging
                    // listeners are told while the old value is still in place.
                    ReportPropertyChanging("codi_cheque");
                    // For a non-nullable Int32, SetValidValue returns the value as given; there is
                    // no null case to reject.
                    _codi_cheque = StructuralObject.SetValidValue(value, "codi_cheque");
                    // Runs after the write, so an attached context records the new value and
                    // PropertyChanged listeners read the updated property.
                    ReportPropertyChanged("codi_cheque");
                    Oncodi_chequeChanged();
                }
            }
        }
        /// <summary>
        /// Backing field. Assigning it directly instead of through the property skips both hooks
        /// and both change reports, so a tracking context would not see the edit.
        /// </summary>
        private global::System.Int32 _codi_cheque;
        /// <summary>
        /// Declaration-only partial methods. Another part of this partial class may implement them
        /// to validate or react, and the Changing hook gets the value before it is stored.
        /// </summary>
        partial void Oncodi_chequeChanging(global::System.Int32 value);
        partial void Oncodi_chequeChanged();
    
        /// <summary>
        /// Nullable decimal column. The Nullable overload of SetValidValue passes null through, so
        /// clearing the amount is allowed here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> valo_cheque
        {
            get
            {
                return _valo_cheque;
            }
            set
            {
                // There is no equality check. Assigning the value the property already holds still
                // runs both hooks and both change reports, and that can mark an attached entity as
                // modified.
                Onvalo_chequeChanging(value);
                ReportPropertyChanging("valo_cheque");
                _valo_cheque = StructuralObject.SetValidValue(value, "valo_cheque");
                ReportPropertyChanged("valo_cheque");
                Onvalo_chequeChanged();
            }
        }
        private Nullable<global::System.Decimal> _valo_cheque;
        partial void Onvalo_chequeChanging(Nullable<global::System.Decimal> value);
        partial void Onvalo_chequeChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String obse_cheque
        {
            get
            {
                return _obse_cheque;
            }
            set
            {
                Onobse_chequeChanging(value);
                ReportPropertyChanging("obse_cheque");
                // For strings SetValidValue takes an isNullable flag. Passing true lets null
                // through, while false would reject null. No length or format check happens here.
                _obse_cheque = StructuralObject.SetValidValue(value, true, "obse_cheque");
                ReportPropertyChanged("obse_cheque");
                Onobse_chequeChanged();
            }
        }
        private global::System.String _obse_cheque;
        partial void Onobse_chequeChanging(global::System.String value);
        partial void Onobse_chequeChanged();
    
        /// <summary>
        /// Nullable Int16, so any value outside -32768..32767 cannot be stored in this property at
        /// all.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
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
    
        /// <summary>
        /// Held as a string, not a number, so leading zeros and non-digit characters stay exactly
        /// as assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_cheque
        {
            get
            {
                return _nume_cheque;
            }
            set
            {
                Onnume_chequeChanging(value);
                ReportPropertyChanging("nume_cheque");
                _nume_cheque = StructuralObject.SetValidValue(value, true, "nume_cheque");
                ReportPropertyChanged("nume_cheque");
                Onnume_chequeChanged();
            }
        }
        private global::System.String _nume_cheque;
        partial void Onnume_chequeChanging(global::System.String value);
        partial void Onnume_chequeChanged();
    
        /// <summary>
        /// Free-form nullable text. The setter performs only the null allowance in SetValidValue,
        /// with no format or check-digit validation.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String ncpf_emitente
        {
            get
            {
                return _ncpf_emitente;
            }
            set
            {
                Onncpf_emitenteChanging(value);
                ReportPropertyChanging("ncpf_emitente");
                _ncpf_emitente = StructuralObject.SetValidValue(value, true, "ncpf_emitente");
                ReportPropertyChanged("ncpf_emitente");
                Onncpf_emitenteChanged();
            }
        }
        private global::System.String _ncpf_emitente;
        partial void Onncpf_emitenteChanging(global::System.String value);
        partial void Onncpf_emitenteChanged();
    
        /// <summary>
        /// Independent of ncpf_emitente. Nothing in this class requires exactly one of the two to
        /// be filled, or keeps either consistent with stat_restricao_cpf_cnpj.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String cnpj_emitente
        {
            get
            {
                return _cnpj_emitente;
            }
            set
            {
                Oncnpj_emitenteChanging(value);
                ReportPropertyChanging("cnpj_emitente");
                _cnpj_emitente = StructuralObject.SetValidValue(value, true, "cnpj_emitente");
                ReportPropertyChanged("cnpj_emitente");
                Oncnpj_emitenteChanged();
            }
        }
        private global::System.String _cnpj_emitente;
        partial void Oncnpj_emitenteChanging(global::System.String value);
        partial void Oncnpj_emitenteChanged();
    
        /// <summary>
        /// Scalar column kept next to the sistema_banco navigation property below. This setter does
        /// not touch that reference, so whether the two stay in step depends on how the model maps
        /// the association.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> codi_sistema_banco
        {
            get
            {
                return _codi_sistema_banco;
            }
            set
            {
                Oncodi_sistema_bancoChanging(value);
                ReportPropertyChanging("codi_sistema_banco");
                _codi_sistema_banco = StructuralObject.SetValidValue(value, "codi_sistema_banco");
                ReportPropertyChanged("codi_sistema_banco");
                Oncodi_sistema_bancoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_sistema_banco;
        partial void Oncodi_sistema_bancoChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_sistema_bancoChanged();
    
        /// <summary>
        /// Text rather than a number, so a value such as 0012 keeps its leading zeros.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_agencia
        {
            get
            {
                return _nume_agencia;
            }
            set
            {
                Onnume_agenciaChanging(value);
                ReportPropertyChanging("nume_agencia");
                _nume_agencia = StructuralObject.SetValidValue(value, true, "nume_agencia");
                ReportPropertyChanged("nume_agencia");
                Onnume_agenciaChanged();
            }
        }
        private global::System.String _nume_agencia;
        partial void Onnume_agenciaChanging(global::System.String value);
        partial void Onnume_agenciaChanged();
    
        /// <summary>
        /// Stored as entered, with nothing in this class tying it to nume_agencia or
        /// codi_sistema_banco.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_conta_corrente
        {
            get
            {
                return _nume_conta_corrente;
            }
            set
            {
                Onnume_conta_correnteChanging(value);
                ReportPropertyChanging("nume_conta_corrente");
                _nume_conta_corrente = StructuralObject.SetValidValue(value, true, "nume_conta_corrente");
                ReportPropertyChanged("nume_conta_corrente");
                Onnume_conta_correnteChanged();
            }
        }
        private global::System.String _nume_conta_corrente;
        partial void Onnume_conta_correnteChanging(global::System.String value);
        partial void Onnume_conta_correnteChanged();
    
        /// <summary>
        /// Nullable text; any column length limit is not checked in this setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nome_emitente
        {
            get
            {
                return _nome_emitente;
            }
            set
            {
                Onnome_emitenteChanging(value);
                ReportPropertyChanging("nome_emitente");
                _nome_emitente = StructuralObject.SetValidValue(value, true, "nome_emitente");
                ReportPropertyChanged("nome_emitente");
                Onnome_emitenteChanged();
            }
        }
        private global::System.String _nome_emitente;
        partial void Onnome_emitenteChanging(global::System.String value);
        partial void Onnome_emitenteChanged();
    
        /// <summary>
        /// No ordering between data_emissao and data_vencimento is enforced here. Either may be
        /// null, and either may come before the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_vencimento
        {
            get
            {
                return _data_vencimento;
            }
            set
            {
                Ondata_vencimentoChanging(value);
                ReportPropertyChanging("data_vencimento");
                _data_vencimento = StructuralObject.SetValidValue(value, "data_vencimento");
                ReportPropertyChanged("data_vencimento");
                Ondata_vencimentoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_vencimento;
        partial void Ondata_vencimentoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_vencimentoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_emissao
        {
            get
            {
                return _data_emissao;
            }
            set
            {
                Ondata_emissaoChanging(value);
                ReportPropertyChanging("data_emissao");
                _data_emissao = StructuralObject.SetValidValue(value, "data_emissao");
                ReportPropertyChanged("data_emissao");
                Ondata_emissaoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_emissao;
        partial void Ondata_emissaoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_emissaoChanged();
    
        /// <summary>
        /// Raw status code, separate from the cash_cheque_recebido_status navigation property
        /// below. Setting this does not change that reference in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> codi_cheque_status
        {
            get
            {
                return _codi_cheque_status;
            }
            set
            {
                Oncodi_cheque_statusChanging(value);
                ReportPropertyChanging("codi_cheque_status");
                _codi_cheque_status = StructuralObject.SetValidValue(value, "codi_cheque_status");
                ReportPropertyChanged("codi_cheque_status");
                Oncodi_cheque_statusChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_cheque_status;
        partial void Oncodi_cheque_statusChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_cheque_statusChanged();
    
        /// <summary>
        /// Raw code paired with the geral_relacionamento navigation property. Like the other codes,
        /// it is assigned without looking at the related entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                Oncodi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                Oncodi_relacionamentoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_relacionamento;
        partial void Oncodi_relacionamentoChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_relacionamentoChanged();
    
        /// <summary>
        /// data_baixa, data_cancelamento and data_devolucao each have their own setter. Nothing
        /// here stops more than one of them being set on the same instance.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_baixa
        {
            get
            {
                return _data_baixa;
            }
            set
            {
                Ondata_baixaChanging(value);
                ReportPropertyChanging("data_baixa");
                _data_baixa = StructuralObject.SetValidValue(value, "data_baixa");
                ReportPropertyChanged("data_baixa");
                Ondata_baixaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_baixa;
        partial void Ondata_baixaChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_baixaChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_cancelamento
        {
            get
            {
                return _data_cancelamento;
            }
            set
            {
                Ondata_cancelamentoChanging(value);
                ReportPropertyChanging("data_cancelamento");
                _data_cancelamento = StructuralObject.SetValidValue(value, "data_cancelamento");
                ReportPropertyChanged("data_cancelamento");
                Ondata_cancelamentoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_cancelamento;
        partial void Ondata_cancelamentoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_cancelamentoChanged();
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_devolucao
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
        /// Nullable Int32 that sits alongside the cash_conta_receber_recebimento reference below;
        /// the two are set independently in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> codi_conta_receber_recebimento
        {
            get
            {
                return _codi_conta_receber_recebimento;
            }
            set
            {
                Oncodi_conta_receber_recebimentoChanging(value);
                ReportPropertyChanging("codi_conta_receber_recebimento");
                _codi_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento");
                ReportPropertyChanged("codi_conta_receber_recebimento");
                Oncodi_conta_receber_recebimentoChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_conta_receber_recebimento;
        partial void Oncodi_conta_receber_recebimentoChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_conta_receber_recebimentoChanged();
    
        /// <summary>
        /// Nullable Int32 that no navigation property in this class pairs with, so it is read and
        /// written only as a plain value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> codi_agrupamento_conta_receber_recebimento
        {
            get
            {
                return _codi_agrupamento_conta_receber_recebimento;
            }
            set
            {
                Oncodi_agrupamento_conta_receber_recebimentoChanging(value);
                ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                _codi_agrupamento_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
                Oncodi_agrupamento_conta_receber_recebimentoChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_agrupamento_conta_receber_recebimento;
        partial void Oncodi_agrupamento_conta_receber_recebimentoChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_agrupamento_conta_receber_recebimentoChanged();
    
        /// <summary>
        /// Non-nullable Boolean. An instance created with new rather than the factory starts at
        /// false until set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean stat_restricao_cpf_cnpj
        {
            get
            {
                return _stat_restricao_cpf_cnpj;
            }
            set
            {
                Onstat_restricao_cpf_cnpjChanging(value);
                ReportPropertyChanging("stat_restricao_cpf_cnpj");
                _stat_restricao_cpf_cnpj = StructuralObject.SetValidValue(value, "stat_restricao_cpf_cnpj");
                ReportPropertyChanged("stat_restricao_cpf_cnpj");
                Onstat_restricao_cpf_cnpjChanged();
            }
        }
        private global::System.Boolean _stat_restricao_cpf_cnpj;
        partial void Onstat_restricao_cpf_cnpjChanging(global::System.Boolean value);
        partial void Onstat_restricao_cpf_cnpjChanged();
    
        /// <summary>
        /// Nullable text with no list of allowed values enforced here; any string, including empty,
        /// is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String tipo_cheque
        {
            get
            {
                return _tipo_cheque;
            }
            set
            {
                Ontipo_chequeChanging(value);
                ReportPropertyChanging("tipo_cheque");
                _tipo_cheque = StructuralObject.SetValidValue(value, true, "tipo_cheque");
                ReportPropertyChanged("tipo_cheque");
                Ontipo_chequeChanged();
            }
        }
        private global::System.String _tipo_cheque;
        partial void Ontipo_chequeChanging(global::System.String value);
        partial void Ontipo_chequeChanged();
    
        /// <summary>
        /// The codi_cheque_status setter does not write this date. Any link between the two would
        /// have to come from a partial hook.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_status
        {
            get
            {
                return _data_status;
            }
            set
            {
                Ondata_statusChanging(value);
                ReportPropertyChanging("data_status");
                _data_status = StructuralObject.SetValidValue(value, "data_status");
                ReportPropertyChanged("data_status");
                Ondata_statusChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_status;
        partial void Ondata_statusChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_statusChanged();
    
        /// <summary>
        /// Non-nullable Int16. An instance created with new instead of the factory holds 0 here
        /// until it is assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int16 codi_banco_caixa_baixa
        {
            get
            {
                return _codi_banco_caixa_baixa;
            }
            set
            {
                Oncodi_banco_caixa_baixaChanging(value);
                ReportPropertyChanging("codi_banco_caixa_baixa");
                _codi_banco_caixa_baixa = StructuralObject.SetValidValue(value, "codi_banco_caixa_baixa");
                ReportPropertyChanged("codi_banco_caixa_baixa");
                Oncodi_banco_caixa_baixaChanged();
            }
        }
        private global::System.Int16 _codi_banco_caixa_baixa;
        partial void Oncodi_banco_caixa_baixaChanging(global::System.Int16 value);
        partial void Oncodi_banco_caixa_baixaChanged();
    
        /// <summary>
        /// The hooks this setter calls are Oncodi_venda_supraChanging and
        /// Oncodi_venda_supraChanged, not hooks named after codi_ixletia. A partial implementation
        /// must use those names to observe changes to this property.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> codi_ixletia
        {
            get
            {
                return _codi_ixletia;
            }
            set
            {
                Oncodi_venda_supraChanging(value);
                ReportPropertyChanging("codi_ixletia");
                _codi_ixletia = StructuralObject.SetValidValue(value, "codi_ixletia");
                ReportPropertyChanged("codi_ixletia");
                Oncodi_venda_supraChanged();
            }
        }
        private Nullable<global::System.Int32> _codi_ixletia;
        partial void Oncodi_venda_supraChanging(Nullable<global::System.Int32> value);
        partial void Oncodi_venda_supraChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Collection side of an association. XmlIgnore and SoapIgnore keep the related graph out
        /// of XML and SOAP serialization, while DataMember keeps it in DataContract serialization,
        /// which IsReference=true on the class lets handle cycles.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_chequecash_conta_corrente", "cash_conta_corrente")]
        public EntityCollection<cash_conta_corrente> cash_conta_corrente
        {
            get
            {
                // The first string is the association's full name and the second is the target
                // role. Both must match the CashModelo model exactly, or the lookup fails at run
                // time. The manager hands back the same collection on later reads.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_corrente>("CashModelo.cash_chequecash_conta_corrente", "cash_conta_corrente");
            }
            set
            {
                // A null assignment is ignored, so the relationship cannot be cleared by setting
                // this property. A non-null collection, such as one produced by DataContract
                // deserialization, is attached with InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_corrente>("CashModelo.cash_chequecash_conta_corrente", "cash_conta_corrente", value);
                }
            }
        }
    
        /// <summary>
        /// Single-valued side of an association. The getter returns the EntityReference's Value,
        /// and assigning null through the setter removes the relationship instead of being ignored.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_conta_receber_recebimentocash_cheque", "cash_conta_receber_recebimento")]
        public cash_conta_receber_recebimento cash_conta_receber_recebimento
        {
            get
            {
                // Unless the context loads it lazily, Value stays null until the related entity
                // has been loaded or attached, for example by calling Load on
                // cash_conta_receber_recebimentoReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_cheque", "cash_conta_receber_recebimento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_cheque", "cash_conta_receber_recebimento").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for Load, IsLoaded or its EntityKey.
        /// BrowsableAttribute(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_conta_receber_recebimento> cash_conta_receber_recebimentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_cheque", "cash_conta_receber_recebimento");
            }
            set
            {
                // Null is ignored here, unlike the Value setter above. A non-null reference, such
                // as one rebuilt by deserialization, is bound with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_receber_recebimento>("CashModelo.cash_conta_receber_recebimentocash_cheque", "cash_conta_receber_recebimento", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern as cash_conta_receber_recebimento: the getter returns Value, and setting
        /// null detaches the related sistema_banco from this entity.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_chequesistema_banco", "sistema_banco")]
        public sistema_banco sistema_banco
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_banco>("CashModelo.cash_chequesistema_banco", "sistema_banco").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_banco>("CashModelo.cash_chequesistema_banco", "sistema_banco").Value = value;
            }
        }
        /// <summary>
        /// Reference object for sistema_banco, used to call Load or inspect its key without
        /// touching Value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<sistema_banco> sistema_bancoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_banco>("CashModelo.cash_chequesistema_banco", "sistema_banco");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_banco>("CashModelo.cash_chequesistema_banco", "sistema_banco", value);
                }
            }
        }
    
        /// <summary>
        /// Reads and writes the related geral_relacionamento through the association named
        /// geral_relacionamentocash_cheque. Any change to the association or role names in the
        /// model must be made in every string below as well.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "geral_relacionamentocash_cheque", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_cheque", "geral_relacionamento").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_cheque", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// Reference object for geral_relacionamento. A null assignment leaves the existing
        /// reference in place.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_cheque", "geral_relacionamento");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_cheque", "geral_relacionamento", value);
                }
            }
        }
    
        /// <summary>
        /// Navigation to the related status entity. Assigning it does not write codi_cheque_status
        /// in this class, and reading it returns null until that entity is loaded or attached.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_cheque_recebidocash_cheque_recebido_status", "cash_cheque_recebido_status")]
        public cash_cheque_recebido_status cash_cheque_recebido_status
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido_status>("CashModelo.cash_cheque_recebidocash_cheque_recebido_status", "cash_cheque_recebido_status").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido_status>("CashModelo.cash_cheque_recebidocash_cheque_recebido_status", "cash_cheque_recebido_status").Value = value;
            }
        }
        /// <summary>
        /// Reference object for the status association, with the same null-ignoring setter as the
        /// other Reference properties.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_cheque_recebido_status> cash_cheque_recebido_statusReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido_status>("CashModelo.cash_cheque_recebidocash_cheque_recebido_status", "cash_cheque_recebido_status");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_cheque_recebido_status>("CashModelo.cash_cheque_recebidocash_cheque_recebido_status", "cash_cheque_recebido_status", value);
                }
            }
        }
    
        /// <summary>
        /// Collection of related cash_cheque_recebido_rateio entities. The getter returns the
        /// manager's collection rather than a copy, so adding to or removing from it changes the
        /// relationship itself.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido_rateio")]
        public EntityCollection<cash_cheque_recebido_rateio> cash_cheque_recebido_rateio
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_cheque_recebido_rateio>("CashModelo.cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido_rateio");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_cheque_recebido_rateio>("CashModelo.cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido_rateio", value);
                }
            }
        }
    
        /// <summary>
        /// Collection of related cash_caixa_diario entities. Setting null is ignored, and a
        /// non-null collection is handed to InitializeRelatedCollection.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_cheque_recebidocash_caixa_diario", "cash_caixa_diario")]
        public EntityCollection<cash_caixa_diario> cash_caixa_diario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_caixa_diario>("CashModelo.cash_cheque_recebidocash_caixa_diario", "cash_caixa_diario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_caixa_diario>("CashModelo.cash_cheque_recebidocash_caixa_diario", "cash_caixa_diario", value);
                }
            }
        }

        #endregion
    }
}
