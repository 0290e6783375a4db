/*
 * Holds one cash_conta_receber_arquivo row of the CashModelo model as a change-tracked Entity
 * Framework object. A static factory fills the seven non-nullable columns, and every other column
 * keeps its type's default (null for the nullable and string ones) until assigned. Every property
 * setter runs the same steps: a partial Changing hook, ReportPropertyChanging, storage through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed hook. That order
 * lets the change tracker see the old value before the field is overwritten. Only the key property
 * codi_conta_receber skips these steps when the new value equals the stored one; every other
 * setter reports each assignment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Serialization;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace Cash {
    [Serializable()]
    [EdmEntityType(NamespaceName="CashModelo", Name="cash_conta_receber_arquivo")]
    [DataContract(IsReference=true)]
    public partial class cash_conta_receber_arquivo: EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_receber_arquivo object.
        /// </summary>
        /// <param name="codi_conta_receber">Initial value of the codi_conta_receber property.</param>
        /// <param name="codi_pedido_venda_semente">Initial value of the codi_pedido_venda_semente property.</param>
        /// <param name="codi_venda_grao_comercial">Initial value of the codi_venda_grao_comercial property.</param>
        /// <param name="nume_nfe">Initial value of the nume_nfe property.</param>
        /// <param name="valo_duplicata">Initial value of the valo_duplicata property.</param>
        /// <param name="stat_perdida">Initial value of the stat_perdida property.</param>
        /// <param name="stat_marcada">Initial value of the stat_marcada property.</param>
        public static cash_conta_receber_arquivo Createcash_conta_receber_arquivo(global::System.Int32 codi_conta_receber, global::System.Int32 codi_pedido_venda_semente, global::System.Int16 codi_venda_grao_comercial, global::System.Int32 nume_nfe, global::System.Decimal valo_duplicata, global::System.Boolean stat_perdida, global::System.Boolean stat_marcada)
        {
            // The factory assigns through the properties rather than the backing fields, so each
            // value passes the same hooks, notifications and validation as any later edit. The new
            // object belongs to no context yet, so no context records these assignments as
            // modifications.
            cash_conta_receber_arquivo cash_conta_receber_arquivo = new cash_conta_receber_arquivo();
            // The key goes through its guarded setter. The field starts at 0, so passing 0 here
            // leaves the setter body unrun and raises neither the hooks nor the notifications for
            // the key.
            cash_conta_receber_arquivo.codi_conta_receber = codi_conta_receber;
            cash_conta_receber_arquivo.codi_pedido_venda_semente = codi_pedido_venda_semente;
            cash_conta_receber_arquivo.codi_venda_grao_comercial = codi_venda_grao_comercial;
            cash_conta_receber_arquivo.nume_nfe = nume_nfe;
            cash_conta_receber_arquivo.valo_duplicata = valo_duplicata;
            // The two flags are parameters because their columns are non-nullable. Passing false
            // still runs the full setter sequence, since these setters compare nothing before
            // reporting.
            cash_conta_receber_arquivo.stat_perdida = stat_perdida;
            cash_conta_receber_arquivo.stat_marcada = stat_marcada;
            // The object is returned detached; it is tracked only after a caller adds or attaches
            // it to a context.
            return cash_conta_receber_arquivo;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// EntityKeyProperty=true marks this column as the entity key in the CashModelo model.
        /// IsNullable=false matches the plain Int32 type, so the key can never hold null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 codi_conta_receber
        {
            // Getters read the backing field directly and raise nothing, so reading a property
            // never touches change tracking.
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                // Equality guard: assigning the value already stored does nothing at all.
                // Re-applying an attached entity's own key is therefore harmless. A different
                // value reaches ReportPropertyChanging, where Entity Framework rejects changing
                // the key of an entity that is tracked in any state other than Added.
                if (_codi_conta_receber != value)
                {
                    // The hook receives the incoming value before any notification and before the
                    // field changes. If no other part of this partial class implements it, C#
                    // removes the call together with the evaluation of its argument.
                    codi_conta_receberChanging(value);
                    // This must come before the field is written, so that the tracker of an
                    // attached entity can still read the original value. Writing first would leave
                    // the tracker with the new value as the "before" value.
                    ReportPropertyChanging("codi_conta_receber");
                    // For an Int32, SetValidValue hands the value back as given. The property-name
                    // argument only matters for overloads that can reject input, such as the
                    // string overload used further down.
                    _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                    // Signals that the change is complete: on an attached entity the property
                    // becomes modified, and PropertyChanged is raised for any bound listeners.
                    ReportPropertyChanged("codi_conta_receber");
                    // Called after the field holds the new value, so an implementation of this
                    // hook reads the updated property rather than the old one.
                    codi_conta_receberChanged();
                }
            }
        }
        /// <summary>
        /// Backing store for the key; it is 0 until the factory, the setter or query
        /// materialization assigns it.
        /// </summary>
        private global::System.Int32 _codi_conta_receber;
        partial void codi_conta_receberChanging(global::System.Int32 value);
        partial void codi_conta_receberChanged();
        
        /// <summary>
        /// A nullable Int16 with IsNullable=true in the model, so null is a valid stored value and
        /// clears the column.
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
                // Unlike the key setter, this and every other non-key setter have no equality
                // check. Assigning the current value again still calls both hooks and both report
                // methods.
                codi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                // The nullable overload of SetValidValue accepts null, so clearing codi_empresa
                // needs no separate code path.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                codi_empresaChanged();
            }
        }
        /// <summary>
        /// Defaults to null, and the factory does not set it, so a new row has no codi_empresa
        /// until one is assigned.
        /// </summary>
        private  global::System.Nullable<global::System.Int16> _codi_empresa;
        partial void codi_empresaChanging(global::System.Nullable<global::System.Int16> value);
        partial void codi_empresaChanged();
        
        /// <summary>
        /// Same nullable pattern as codi_empresa, but with an Int32 range. A value such as 40000
        /// fits here, whereas it would overflow an Int16 property like codi_empresa.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> codi_agrupamento
        {
            get
            {
                return _codi_agrupamento;
            }
            set
            {
                codi_agrupamentoChanging(value);
                ReportPropertyChanging("codi_agrupamento");
                _codi_agrupamento = StructuralObject.SetValidValue(value, "codi_agrupamento");
                ReportPropertyChanged("codi_agrupamento");
                codi_agrupamentoChanged();
            }
        }
        private  global::System.Nullable<global::System.Int32> _codi_agrupamento;
        partial void codi_agrupamentoChanging(global::System.Nullable<global::System.Int32> value);
        partial void codi_agrupamentoChanged();
        
        /// <summary>
        /// A nullable Int32 that the factory leaves null. It follows the unguarded setter sequence
        /// like the other optional columns.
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
                codi_agrupamento_conta_receber_recebimentoChanging(value);
                ReportPropertyChanging("codi_agrupamento_conta_receber_recebimento");
                _codi_agrupamento_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_agrupamento_conta_receber_recebimento");
                ReportPropertyChanged("codi_agrupamento_conta_receber_recebimento");
                codi_agrupamento_conta_receber_recebimentoChanged();
            }
        }
        private  global::System.Nullable<global::System.Int32> _codi_agrupamento_conta_receber_recebimento;
        partial void codi_agrupamento_conta_receber_recebimentoChanging(global::System.Nullable<global::System.Int32> value);
        partial void codi_agrupamento_conta_receber_recebimentoChanged();
        
        /// <summary>
        /// A nullable Int32 with no range or existence check in this class; any Int32 or null is
        /// stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> codi_provisao
        {
            get
            {
                return _codi_provisao;
            }
            set
            {
                codi_provisaoChanging(value);
                ReportPropertyChanging("codi_provisao");
                _codi_provisao = StructuralObject.SetValidValue(value, "codi_provisao");
                ReportPropertyChanged("codi_provisao");
                codi_provisaoChanged();
            }
        }
        private  global::System.Nullable<global::System.Int32> _codi_provisao;
        partial void codi_provisaoChanging(global::System.Nullable<global::System.Int32> value);
        partial void codi_provisaoChanged();
        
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
                codi_venda_supraChanging(value);
                ReportPropertyChanging("codi_ixletia");
                _codi_ixletia = StructuralObject.SetValidValue(value, "codi_ixletia");
                ReportPropertyChanged("codi_ixletia");
                codi_venda_supraChanged();
            }
        }
        private  global::System.Nullable<global::System.Int32> _codi_ixletia;
        partial void codi_venda_supraChanging(global::System.Nullable<global::System.Int32> value);
        partial void codi_venda_supraChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> codi_atend_medico
        {
            get
            {
                return _codi_atend_medico;
            }
            set
            {
                codi_atend_medicoChanging(value);
                ReportPropertyChanging("codi_atend_medico");
                _codi_atend_medico = StructuralObject.SetValidValue(value, "codi_atend_medico");
                ReportPropertyChanged("codi_atend_medico");
                codi_atend_medicoChanged();
            }
        }
        private  global::System.Nullable<global::System.Int32> _codi_atend_medico;
        partial void codi_atend_medicoChanging(global::System.Nullable<global::System.Int32> value);
        partial void codi_atend_medicoChanged();
        
        /// <summary>
        /// Non-nullable (IsNullable=false), so it is a factory parameter. An instance created with
        /// new instead of the factory holds 0 here until set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 codi_pedido_venda_semente
        {
            get
            {
                return _codi_pedido_venda_semente;
            }
            set
            {
                codi_pedido_venda_sementeChanging(value);
                ReportPropertyChanging("codi_pedido_venda_semente");
                _codi_pedido_venda_semente = StructuralObject.SetValidValue(value, "codi_pedido_venda_semente");
                ReportPropertyChanged("codi_pedido_venda_semente");
                codi_pedido_venda_sementeChanged();
            }
        }
        private  global::System.Int32 _codi_pedido_venda_semente;
        partial void codi_pedido_venda_sementeChanging(global::System.Int32 value);
        partial void codi_pedido_venda_sementeChanged();
        
        /// <summary>
        /// An Int16 column: values are limited to -32768 through 32767. The factory parameter has
        /// the same type, so callers holding an int must cast explicitly before passing it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int16 codi_venda_grao_comercial
        {
            get
            {
                return _codi_venda_grao_comercial;
            }
            set
            {
                codi_venda_grao_comercialChanging(value);
                ReportPropertyChanging("codi_venda_grao_comercial");
                _codi_venda_grao_comercial = StructuralObject.SetValidValue(value, "codi_venda_grao_comercial");
                ReportPropertyChanged("codi_venda_grao_comercial");
                codi_venda_grao_comercialChanged();
            }
        }
        private  global::System.Int16 _codi_venda_grao_comercial;
        partial void codi_venda_grao_comercialChanging(global::System.Int16 value);
        partial void codi_venda_grao_comercialChanged();
        
        /// <summary>
        /// A non-nullable Int32 and one of the factory parameters; the setter accepts any Int32,
        /// including 0 and negative numbers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 nume_nfe
        {
            get
            {
                return _nume_nfe;
            }
            set
            {
                nume_nfeChanging(value);
                ReportPropertyChanging("nume_nfe");
                _nume_nfe = StructuralObject.SetValidValue(value, "nume_nfe");
                ReportPropertyChanged("nume_nfe");
                nume_nfeChanged();
            }
        }
        private  global::System.Int32 _nume_nfe;
        partial void nume_nfeChanging(global::System.Int32 value);
        partial void nume_nfeChanged();
        
        /// <summary>
        /// String columns use the SetValidValue overload that takes a nullability flag. Passing
        /// true lets null through; the library throws only when the flag is false and the value is
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String tipo_origem
        {
            get
            {
                return _tipo_origem;
            }
            set
            {
                tipo_origemChanging(value);
                ReportPropertyChanging("tipo_origem");
                // This true flag mirrors IsNullable=true on the attribute above. If the two ever
                // disagree, the property would accept values the model forbids, or reject values
                // the model allows.
                _tipo_origem = StructuralObject.SetValidValue(value, true, "tipo_origem");
                ReportPropertyChanged("tipo_origem");
                tipo_origemChanged();
            }
        }
        private  global::System.String _tipo_origem;
        partial void tipo_origemChanging(global::System.String value);
        partial void tipo_origemChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_documento
        {
            get
            {
                return _nume_documento;
            }
            set
            {
                nume_documentoChanging(value);
                ReportPropertyChanging("nume_documento");
                // Nullable string, so both null and any text, including an empty string, are
                // stored unchanged.
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
                nume_documentoChanged();
            }
        }
        private  global::System.String _nume_documento;
        partial void nume_documentoChanging(global::System.String value);
        partial void nume_documentoChanged();
        
        /// <summary>
        /// No check in this class ties this property to nume_parcela_total. Each can be null or any
        /// Int16 on its own; for example, 5 here with 3 as the total is stored without complaint.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> nume_parcela_atual
        {
            get
            {
                return _nume_parcela_atual;
            }
            set
            {
                nume_parcela_atualChanging(value);
                ReportPropertyChanging("nume_parcela_atual");
                _nume_parcela_atual = StructuralObject.SetValidValue(value, "nume_parcela_atual");
                ReportPropertyChanged("nume_parcela_atual");
                nume_parcela_atualChanged();
            }
        }
        private  global::System.Nullable<global::System.Int16> _nume_parcela_atual;
        partial void nume_parcela_atualChanging(global::System.Nullable<global::System.Int16> value);
        partial void nume_parcela_atualChanged();
        
        /// <summary>
        /// Set independently of nume_parcela_atual; a null here alongside a non-null
        /// nume_parcela_atual is also accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> nume_parcela_total
        {
            get
            {
                return _nume_parcela_total;
            }
            set
            {
                nume_parcela_totalChanging(value);
                ReportPropertyChanging("nume_parcela_total");
                _nume_parcela_total = StructuralObject.SetValidValue(value, "nume_parcela_total");
                ReportPropertyChanged("nume_parcela_total");
                nume_parcela_totalChanged();
            }
        }
        private  global::System.Nullable<global::System.Int16> _nume_parcela_total;
        partial void nume_parcela_totalChanging(global::System.Nullable<global::System.Int16> value);
        partial void nume_parcela_totalChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String tipo_documento
        {
            get
            {
                return _tipo_documento;
            }
            set
            {
                tipo_documentoChanging(value);
                ReportPropertyChanging("tipo_documento");
                // The flag is true, so null clears tipo_documento. Unlike the two required strings
                // of cash_conta_receber_dedu_acres, nothing here throws for null.
                _tipo_documento = StructuralObject.SetValidValue(value, true, "tipo_documento");
                ReportPropertyChanged("tipo_documento");
                tipo_documentoChanged();
            }
        }
        private  global::System.String _tipo_documento;
        partial void tipo_documentoChanging(global::System.String value);
        partial void tipo_documentoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String obse_documento
        {
            get
            {
                return _obse_documento;
            }
            set
            {
                obse_documentoChanging(value);
                ReportPropertyChanging("obse_documento");
                _obse_documento = StructuralObject.SetValidValue(value, true, "obse_documento");
                ReportPropertyChanged("obse_documento");
                obse_documentoChanged();
            }
        }
        private  global::System.String _obse_documento;
        partial void obse_documentoChanging(global::System.String value);
        partial void obse_documentoChanged();
        
        /// <summary>
        /// A nullable DateTime. No ordering is enforced against data_vencimento or
        /// data_recebimento, so any of the three may be null or fall in any order relative to the
        /// others.
        /// </summary>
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
                data_emissaoChanging(value);
                ReportPropertyChanging("data_emissao");
                _data_emissao = StructuralObject.SetValidValue(value, "data_emissao");
                ReportPropertyChanged("data_emissao");
                data_emissaoChanged();
            }
        }
        private  global::System.Nullable<global::System.DateTime> _data_emissao;
        partial void data_emissaoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void data_emissaoChanged();
        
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
                data_vencimentoChanging(value);
                ReportPropertyChanging("data_vencimento");
                // The setter stores the DateTime as given; it does not round it to a date or
                // adjust its Kind.
                _data_vencimento = StructuralObject.SetValidValue(value, "data_vencimento");
                ReportPropertyChanged("data_vencimento");
                data_vencimentoChanged();
            }
        }
        private  global::System.Nullable<global::System.DateTime> _data_vencimento;
        partial void data_vencimentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void data_vencimentoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_recebimento
        {
            get
            {
                return _data_recebimento;
            }
            set
            {
                data_recebimentoChanging(value);
                ReportPropertyChanging("data_recebimento");
                _data_recebimento = StructuralObject.SetValidValue(value, "data_recebimento");
                ReportPropertyChanged("data_recebimento");
                data_recebimentoChanged();
            }
        }
        private  global::System.Nullable<global::System.DateTime> _data_recebimento;
        partial void data_recebimentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void data_recebimentoChanged();
        
        /// <summary>
        /// A nullable decimal. The setters of valo_documento, valo_liquido, valo_liquidado and
        /// valo_aberto are independent, so assigning one never recomputes or changes any other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> valo_documento
        {
            get
            {
                return _valo_documento;
            }
            set
            {
                valo_documentoChanging(value);
                ReportPropertyChanging("valo_documento");
                _valo_documento = StructuralObject.SetValidValue(value, "valo_documento");
                ReportPropertyChanged("valo_documento");
                valo_documentoChanged();
            }
        }
        private  global::System.Nullable<global::System.Decimal> _valo_documento;
        partial void valo_documentoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void valo_documentoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> valo_liquido
        {
            get
            {
                return _valo_liquido;
            }
            set
            {
                valo_liquidoChanging(value);
                ReportPropertyChanging("valo_liquido");
                _valo_liquido = StructuralObject.SetValidValue(value, "valo_liquido");
                ReportPropertyChanged("valo_liquido");
                valo_liquidoChanged();
            }
        }
        private  global::System.Nullable<global::System.Decimal> _valo_liquido;
        partial void valo_liquidoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void valo_liquidoChanged();
        
        /// <summary>
        /// Nothing here adds this amount into valo_aberto or subtracts it out. For example, setting
        /// valo_liquidado to 100 leaves valo_aberto exactly as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> valo_liquidado
        {
            get
            {
                return _valo_liquidado;
            }
            set
            {
                valo_liquidadoChanging(value);
                ReportPropertyChanging("valo_liquidado");
                _valo_liquidado = StructuralObject.SetValidValue(value, "valo_liquidado");
                ReportPropertyChanged("valo_liquidado");
                valo_liquidadoChanged();
            }
        }
        private  global::System.Nullable<global::System.Decimal> _valo_liquidado;
        partial void valo_liquidadoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void valo_liquidadoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> valo_aberto
        {
            get
            {
                return _valo_aberto;
            }
            set
            {
                valo_abertoChanging(value);
                ReportPropertyChanging("valo_aberto");
                _valo_aberto = StructuralObject.SetValidValue(value, "valo_aberto");
                ReportPropertyChanged("valo_aberto");
                valo_abertoChanged();
            }
        }
        private  global::System.Nullable<global::System.Decimal> _valo_aberto;
        partial void valo_abertoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void valo_abertoChanged();
        
        /// <summary>
        /// Nullable Int16, left null by the factory; any value in the Int16 range is stored without
        /// a lookup.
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
                codi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                codi_relacionamentoChanged();
            }
        }
        private  global::System.Nullable<global::System.Int16> _codi_relacionamento;
        partial void codi_relacionamentoChanging(global::System.Nullable<global::System.Int16> value);
        partial void codi_relacionamentoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                codi_safraChanging(value);
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
                codi_safraChanged();
            }
        }
        private  global::System.Nullable<global::System.Int16> _codi_safra;
        partial void codi_safraChanging(global::System.Nullable<global::System.Int16> value);
        partial void codi_safraChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> codi_carteira_cobranca
        {
            get
            {
                return _codi_carteira_cobranca;
            }
            set
            {
                codi_carteira_cobrancaChanging(value);
                ReportPropertyChanging("codi_carteira_cobranca");
                _codi_carteira_cobranca = StructuralObject.SetValidValue(value, "codi_carteira_cobranca");
                ReportPropertyChanged("codi_carteira_cobranca");
                codi_carteira_cobrancaChanged();
            }
        }
        private  global::System.Nullable<global::System.Int16> _codi_carteira_cobranca;
        partial void codi_carteira_cobrancaChanging(global::System.Nullable<global::System.Int16> value);
        partial void codi_carteira_cobrancaChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int16> codi_bandeira_cartao
        {
            get
            {
                return _codi_bandeira_cartao;
            }
            set
            {
                codi_bandeira_cartaoChanging(value);
                ReportPropertyChanging("codi_bandeira_cartao");
                _codi_bandeira_cartao = StructuralObject.SetValidValue(value, "codi_bandeira_cartao");
                ReportPropertyChanged("codi_bandeira_cartao");
                codi_bandeira_cartaoChanged();
            }
        }
        private  global::System.Nullable<global::System.Int16> _codi_bandeira_cartao;
        partial void codi_bandeira_cartaoChanging(global::System.Nullable<global::System.Int16> value);
        partial void codi_bandeira_cartaoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String tipo_operacao_cartao
        {
            get
            {
                return _tipo_operacao_cartao;
            }
            set
            {
                tipo_operacao_cartaoChanging(value);
                ReportPropertyChanging("tipo_operacao_cartao");
                _tipo_operacao_cartao = StructuralObject.SetValidValue(value, true, "tipo_operacao_cartao");
                ReportPropertyChanged("tipo_operacao_cartao");
                tipo_operacao_cartaoChanged();
            }
        }
        private  global::System.String _tipo_operacao_cartao;
        partial void tipo_operacao_cartaoChanging(global::System.String value);
        partial void tipo_operacao_cartaoChanged();
        
        /// <summary>
        /// A free-form nullable string: this class enforces no list of allowed values, so any text
        /// or null is stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String situ_conta
        {
            get
            {
                return _situ_conta;
            }
            set
            {
                situ_contaChanging(value);
                ReportPropertyChanging("situ_conta");
                _situ_conta = StructuralObject.SetValidValue(value, true, "situ_conta");
                ReportPropertyChanged("situ_conta");
                situ_contaChanged();
            }
        }
        private  global::System.String _situ_conta;
        partial void situ_contaChanging(global::System.String value);
        partial void situ_contaChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_fatura
        {
            get
            {
                return _nume_fatura;
            }
            set
            {
                nume_faturaChanging(value);
                ReportPropertyChanging("nume_fatura");
                _nume_fatura = StructuralObject.SetValidValue(value, true, "nume_fatura");
                ReportPropertyChanged("nume_fatura");
                nume_faturaChanged();
            }
        }
        private  global::System.String _nume_fatura;
        partial void nume_faturaChanging(global::System.String value);
        partial void nume_faturaChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_ordem_duplicata
        {
            get
            {
                return _nume_ordem_duplicata;
            }
            set
            {
                nume_ordem_duplicataChanging(value);
                ReportPropertyChanging("nume_ordem_duplicata");
                _nume_ordem_duplicata = StructuralObject.SetValidValue(value, true, "nume_ordem_duplicata");
                ReportPropertyChanged("nume_ordem_duplicata");
                nume_ordem_duplicataChanged();
            }
        }
        private  global::System.String _nume_ordem_duplicata;
        partial void nume_ordem_duplicataChanging(global::System.String value);
        partial void nume_ordem_duplicataChanged();
        
        /// <summary>
        /// A nullable decimal that is kept apart from the required valo_duplicata below; no
        /// relation between the two amounts is checked here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> valo_fatura
        {
            get
            {
                return _valo_fatura;
            }
            set
            {
                valo_faturaChanging(value);
                ReportPropertyChanging("valo_fatura");
                _valo_fatura = StructuralObject.SetValidValue(value, "valo_fatura");
                ReportPropertyChanged("valo_fatura");
                valo_faturaChanged();
            }
        }
        private  global::System.Nullable<global::System.Decimal> _valo_fatura;
        partial void valo_faturaChanging(global::System.Nullable<global::System.Decimal> value);
        partial void valo_faturaChanged();
        
        /// <summary>
        /// Non-nullable, so it is a factory parameter; a bare new instance holds 0m. The setter
        /// accepts any decimal, including zero and negative amounts.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Decimal valo_duplicata
        {
            get
            {
                return _valo_duplicata;
            }
            set
            {
                valo_duplicataChanging(value);
                ReportPropertyChanging("valo_duplicata");
                _valo_duplicata = StructuralObject.SetValidValue(value, "valo_duplicata");
                ReportPropertyChanged("valo_duplicata");
                valo_duplicataChanged();
            }
        }
        private  global::System.Decimal _valo_duplicata;
        partial void valo_duplicataChanging(global::System.Decimal value);
        partial void valo_duplicataChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String prac_pagamento
        {
            get
            {
                return _prac_pagamento;
            }
            set
            {
                prac_pagamentoChanging(value);
                ReportPropertyChanging("prac_pagamento");
                _prac_pagamento = StructuralObject.SetValidValue(value, true, "prac_pagamento");
                ReportPropertyChanged("prac_pagamento");
                prac_pagamentoChanged();
            }
        }
        private  global::System.String _prac_pagamento;
        partial void prac_pagamentoChanging(global::System.String value);
        partial void prac_pagamentoChanged();
        
        /// <summary>
        /// Nullable string, stored as given; no format or length check happens before
        /// ReportPropertyChanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String nume_boleto
        {
            get
            {
                return _nume_boleto;
            }
            set
            {
                nume_boletoChanging(value);
                ReportPropertyChanging("nume_boleto");
                _nume_boleto = StructuralObject.SetValidValue(value, true, "nume_boleto");
                ReportPropertyChanged("nume_boleto");
                nume_boletoChanged();
            }
        }
        private  global::System.String _nume_boleto;
        partial void nume_boletoChanging(global::System.String value);
        partial void nume_boletoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String info_adicional_boleto
        {
            get
            {
                return _info_adicional_boleto;
            }
            set
            {
                info_adicional_boletoChanging(value);
                ReportPropertyChanging("info_adicional_boleto");
                _info_adicional_boleto = StructuralObject.SetValidValue(value, true, "info_adicional_boleto");
                ReportPropertyChanged("info_adicional_boleto");
                info_adicional_boletoChanged();
            }
        }
        private  global::System.String _info_adicional_boleto;
        partial void info_adicional_boletoChanging(global::System.String value);
        partial void info_adicional_boletoChanged();
        
        /// <summary>
        /// A non-nullable flag that the factory sets; an instance built with new starts false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean stat_perdida
        {
            get
            {
                return _stat_perdida;
            }
            set
            {
                stat_perdidaChanging(value);
                ReportPropertyChanging("stat_perdida");
                _stat_perdida = StructuralObject.SetValidValue(value, "stat_perdida");
                ReportPropertyChanged("stat_perdida");
                stat_perdidaChanged();
            }
        }
        private  global::System.Boolean _stat_perdida;
        partial void stat_perdidaChanging(global::System.Boolean value);
        partial void stat_perdidaChanged();
        
        /// <summary>
        /// The second required flag; without an equality guard, setting it to its current value
        /// still raises both notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean stat_marcada
        {
            get
            {
                return _stat_marcada;
            }
            set
            {
                stat_marcadaChanging(value);
                ReportPropertyChanging("stat_marcada");
                _stat_marcada = StructuralObject.SetValidValue(value, "stat_marcada");
                ReportPropertyChanged("stat_marcada");
                stat_marcadaChanged();
            }
        }
        private  global::System.Boolean _stat_marcada;
        partial void stat_marcadaChanging(global::System.Boolean value);
        partial void stat_marcadaChanged();

        #endregion
    }
}
