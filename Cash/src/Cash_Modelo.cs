/*
 * Defines Entity Framework entity classes for the CashModelo model: grain sale contracts, the
 * receipts recorded against them, job positions, and the accounting accounts of HR department
 * sectors. Each property keeps its value in a private backing field. Every setter wraps the write
 * in ReportPropertyChanging and ReportPropertyChanged, with StructuralObject.SetValidValue in
 * between, so the change tracking inherited from EntityObject sees every assignment. Each static
 * Create method builds a detached instance by setting just the non-nullable properties. Every key
 * setter skips the whole sequence when the value is unchanged. geral_cargo alone reaches related
 * employees, through its RelationshipManager.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Titanium;

namespace Cash
{
    /// <summary>
    /// Tabela principal de venda de grão comercial (contrato).
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="farms_venda_grao_comercial")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class farms_venda_grao_comercial : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Criar um novo objeto farms_venda_grao_comercial.
        /// </summary>
        /// <param name="codi_venda_grao_comercial">Valor inicial da propriedade codi_venda_grao_comercial.</param>
        /// <param name="codi_conta_receber">Valor inicial da propriedade codi_conta_receber.</param>
        public static farms_venda_grao_comercial Createfarms_venda_grao_comercial(global::System.Int16 codi_venda_grao_comercial, global::System.Int32 codi_conta_receber)
        {
            // The instance is filled through the public setters rather than the fields, so each
            // value passes through SetValidValue and the change reports. The new object is not
            // attached to any context by this method.
            farms_venda_grao_comercial farms_venda_grao_comercial = new farms_venda_grao_comercial();
            // Only the key and the receivable account code are assigned, because they are the two
            // non-nullable columns of the contract. Every Nullable and string property keeps its
            // default of null until a caller sets it.
            farms_venda_grao_comercial.codi_venda_grao_comercial = codi_venda_grao_comercial;
            farms_venda_grao_comercial.codi_conta_receber = codi_conta_receber;
            // The returned contract is detached. A caller must add it to an ObjectContext before
            // Entity Framework will insert it.
            return farms_venda_grao_comercial;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// Campo sequencial numérico exclusico que caracteriza cada contrato
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_venda_grao_comercial
        {
            get
            {
                // The getter reads the backing field directly and does not consult any context, so
                // it returns whatever was last assigned or materialized.
                return _codi_venda_grao_comercial;
            }
            set
            {
                // Only the key setters have this equality guard. Assigning the key the value it
                // already holds returns without any change report, while the non-key setters below
                // report every assignment. Entity Framework rejects a key change on an entity it
                // tracks as already persisted, so the guard keeps a same-value assignment
                // harmless.
                if (_codi_venda_grao_comercial != value)
                {
                    // The change is reported before the field is written so the tracker can still
                    // read the old value as the original. Writing first would make the new value
                    // look like the original.
                    ReportPropertyChanging("codi_venda_grao_comercial");
                    // For value types SetValidValue hands the value back unchanged. The Int16 type
                    // itself limits the key to -32768..32767, so a sequence beyond 32767 cannot be
                    // stored.
                    _codi_venda_grao_comercial = StructuralObject.SetValidValue(value, "codi_venda_grao_comercial");
                    // Reported after the write, so the tracker marks the property modified and
                    // PropertyChanged listeners read the new value.
                    ReportPropertyChanged("codi_venda_grao_comercial");
                }
            }
        }
        /// <summary>
        /// Holds 0 until assigned. Createfarms_venda_grao_comercial always sets it, but an instance
        /// built with new keeps 0 as its key.
        /// </summary>
        private global::System.Int16 _codi_venda_grao_comercial;
    
        /// <summary>
        /// Número do contrato em ordem sequencial
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> nume_venda_grao_comercial
        {
            get
            {
                return _nume_venda_grao_comercial;
            }
            set
            {
                // Non-key setter with no equality guard: assigning the number it already holds
                // still produces a changing/changed pair, which the tracker sees as a change.
                ReportPropertyChanging("nume_venda_grao_comercial");
                // Null means no contract number recorded. The attribute's IsNullable=true matches
                // the Nullable type, so SetValidValue accepts it.
                _nume_venda_grao_comercial = StructuralObject.SetValidValue(value, "nume_venda_grao_comercial");
                ReportPropertyChanged("nume_venda_grao_comercial");
            }
        }
        private global::System.Nullable<global::System.Int16> _nume_venda_grao_comercial;
    
        /// <summary>
        /// Número original do contrato de venda, caso a empresa utilize algum sistema externo de controle de cobranções
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_contrato_venda
        {
            get
            {
                return _nume_contrato_venda;
            }
            set
            {
                ReportPropertyChanging("nume_contrato_venda");
                // The true argument declares the string nullable, so a null passes through instead
                // of being rejected. No length limit is applied in this setter.
                _nume_contrato_venda = StructuralObject.SetValidValue(value, true, "nume_contrato_venda");
                ReportPropertyChanged("nume_contrato_venda");
            }
        }
        private global::System.String _nume_contrato_venda;
    
        /// <summary>
        /// Data de emissão do contrato de venda
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_venda_grao_comercial
        {
            get
            {
                return _data_venda_grao_comercial;
            }
            set
            {
                ReportPropertyChanging("data_venda_grao_comercial");
                // The DateTime is stored as given, time-of-day included. Nothing here truncates it
                // to a date or converts its kind.
                _data_venda_grao_comercial = StructuralObject.SetValidValue(value, "data_venda_grao_comercial");
                ReportPropertyChanged("data_venda_grao_comercial");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_venda_grao_comercial;
    
        /// <summary>
        /// Safra do grão vendido
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                ReportPropertyChanging("codi_safra");
                // The harvest is held as a bare Int16 code. This class has no navigation property
                // for it and does not check that the code exists anywhere.
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_safra;
    
        /// <summary>
        /// Armazém respondável pelo recebimento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_armazem_externo
        {
            get
            {
                return _codi_armazem_externo;
            }
            set
            {
                ReportPropertyChanging("codi_armazem_externo");
                // Like codi_safra, this warehouse code is a plain nullable number with no lookup
                // or validation in this class.
                _codi_armazem_externo = StructuralObject.SetValidValue(value, "codi_armazem_externo");
                ReportPropertyChanged("codi_armazem_externo");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_armazem_externo;
    
        /// <summary>
        /// Codigo relativo a cadastro existente em farms_produtor
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_produtor
        {
            get
            {
                return _codi_produtor;
            }
            set
            {
                ReportPropertyChanging("codi_produtor");
                // The producer is referenced only by value. Nothing here loads or verifies the
                // matching row, so a stale code is stored without complaint.
                _codi_produtor = StructuralObject.SetValidValue(value, "codi_produtor");
                ReportPropertyChanged("codi_produtor");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_produtor;
    
        /// <summary>
        /// Peso total em KG acordado para a venda
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> peso_kg_venda
        {
            get
            {
                return _peso_kg_venda;
            }
            set
            {
                ReportPropertyChanging("peso_kg_venda");
                // This class does no arithmetic between the weight, sack and price fields. Setting
                // peso_kg_venda to 60000 leaves qtde_sc_venda and the totals exactly as they were.
                _peso_kg_venda = StructuralObject.SetValidValue(value, "peso_kg_venda");
                ReportPropertyChanged("peso_kg_venda");
            }
        }
        private global::System.Nullable<global::System.Decimal> _peso_kg_venda;
    
        /// <summary>
        /// Peso da saca do grão acordado na venda
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> peso_sc_venda
        {
            get
            {
                return _peso_sc_venda;
            }
            set
            {
                ReportPropertyChanging("peso_sc_venda");
                // The sack weight is an independent decimal. Changing it does not recompute
                // qtde_sc_venda or any price.
                _peso_sc_venda = StructuralObject.SetValidValue(value, "peso_sc_venda");
                ReportPropertyChanged("peso_sc_venda");
            }
        }
        private global::System.Nullable<global::System.Decimal> _peso_sc_venda;
    
        /// <summary>
        /// Quantidade em sacas
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> qtde_sc_venda
        {
            get
            {
                return _qtde_sc_venda;
            }
            set
            {
                ReportPropertyChanging("qtde_sc_venda");
                // The sack quantity is stored as assigned. Decimal keeps fractional counts such as
                // 999.5 exact, without binary rounding.
                _qtde_sc_venda = StructuralObject.SetValidValue(value, "qtde_sc_venda");
                ReportPropertyChanged("qtde_sc_venda");
            }
        }
        private global::System.Nullable<global::System.Decimal> _qtde_sc_venda;
    
        /// <summary>
        /// Cotação do dolar na data do contrato
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_ptax_dolar
        {
            get
            {
                return _valo_ptax_dolar;
            }
            set
            {
                ReportPropertyChanging("valo_ptax_dolar");
                // The contract's exchange rate is separate from the valo_ptax_dolar on each
                // receipt. Updating one never touches the other.
                _valo_ptax_dolar = StructuralObject.SetValidValue(value, "valo_ptax_dolar");
                ReportPropertyChanged("valo_ptax_dolar");
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_ptax_dolar;
    
        /// <summary>
        /// Preço da saca do grão na data do contrato em dolar
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> prec_sc_venda_dolar
        {
            get
            {
                return _prec_sc_venda_dolar;
            }
            set
            {
                ReportPropertyChanging("prec_sc_venda_dolar");
                // The dollar price per sack is stored on its own. It is not derived from the real
                // price and valo_ptax_dolar.
                _prec_sc_venda_dolar = StructuralObject.SetValidValue(value, "prec_sc_venda_dolar");
                ReportPropertyChanged("prec_sc_venda_dolar");
            }
        }
        private global::System.Nullable<global::System.Decimal> _prec_sc_venda_dolar;
    
        /// <summary>
        /// Valor total da venda em dolar
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_total_venda_dolar
        {
            get
            {
                return _valo_total_venda_dolar;
            }
            set
            {
                ReportPropertyChanging("valo_total_venda_dolar");
                // The dollar total is not computed from price times quantity. A price of 20 and
                // 1000 sacks leave this field null unless a caller assigns 20000.
                _valo_total_venda_dolar = StructuralObject.SetValidValue(value, "valo_total_venda_dolar");
                ReportPropertyChanged("valo_total_venda_dolar");
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_total_venda_dolar;
    
        /// <summary>
        /// Preço da saca do grão em real
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> prec_sc_venda_real
        {
            get
            {
                return _prec_sc_venda_real;
            }
            set
            {
                ReportPropertyChanging("prec_sc_venda_real");
                // The real price per sack is independent of prec_sc_venda_dolar. No conversion
                // through the PTAX rate happens in this setter.
                _prec_sc_venda_real = StructuralObject.SetValidValue(value, "prec_sc_venda_real");
                ReportPropertyChanged("prec_sc_venda_real");
            }
        }
        private global::System.Nullable<global::System.Decimal> _prec_sc_venda_real;
    
        /// <summary>
        /// Valor total da venda em real
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_total_venda_real
        {
            get
            {
                return _valo_total_venda_real;
            }
            set
            {
                ReportPropertyChanging("valo_total_venda_real");
                // The real total is set by callers only. For example, a dollar total of 20000 at a
                // rate of 5 does not fill 100000 here by itself.
                _valo_total_venda_real = StructuralObject.SetValidValue(value, "valo_total_venda_real");
                ReportPropertyChanged("valo_total_venda_real");
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_total_venda_real;
    
        /// <summary>
        /// Código da conta que registra este documento no contas a receber
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                // This is a required Int32 that is not part of the key, so it has no equality
                // guard and every assignment is reported. It defaults to 0 when the factory is
                // bypassed.
                ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                ReportPropertyChanged("codi_conta_receber");
            }
        }
        private global::System.Int32 _codi_conta_receber;
    
        /// <summary>
        /// Observações adicionais do contrato de venda
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_contrato_venda
        {
            get
            {
                return _obse_contrato_venda;
            }
            set
            {
                ReportPropertyChanging("obse_contrato_venda");
                // The nullable flag lets the notes be cleared to null. Empty strings are stored as
                // given.
                _obse_contrato_venda = StructuralObject.SetValidValue(value, true, "obse_contrato_venda");
                ReportPropertyChanged("obse_contrato_venda");
            }
        }
        private global::System.String _obse_contrato_venda;
    
        /// <summary>
        /// Vendedor ou Corretor responsável pela venda, feita de forma indireta
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_relacionamento
        {
            get
            {
                return _codi_relacionamento;
            }
            set
            {
                ReportPropertyChanging("codi_relacionamento");
                // The seller or broker code is optional. Null stands for a sale with no
                // intermediary recorded, and nothing checks the code.
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_relacionamento;
    
        /// <summary>
        /// Data limite do recebimento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_recebimento
        {
            get
            {
                return _data_recebimento;
            }
            set
            {
                ReportPropertyChanging("data_recebimento");
                // This is the contract's receipt deadline. Each receipt row carries its own
                // data_recebimento, and nothing compares the two dates.
                _data_recebimento = StructuralObject.SetValidValue(value, "data_recebimento");
                ReportPropertyChanged("data_recebimento");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_recebimento;
    
        /// <summary>
        /// Situação do contrato
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String situ_recebimento
        {
            get
            {
                return _situ_recebimento;
            }
            set
            {
                ReportPropertyChanging("situ_recebimento");
                // The status is free text to this class: any string, including null, is accepted,
                // and no set of allowed values is enforced here.
                _situ_recebimento = StructuralObject.SetValidValue(value, true, "situ_recebimento");
                ReportPropertyChanged("situ_recebimento");
            }
        }
        private global::System.String _situ_recebimento;

        #endregion

    
    }
    
    /// <summary>
    /// Tabela de recebimentos da venda de grão
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="farms_venda_grao_comercial_recebimento")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class farms_venda_grao_comercial_recebimento : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Criar um novo objeto farms_venda_grao_comercial_recebimento.
        /// </summary>
        /// <param name="codi_venda_grao_comercial_recebimento">Valor inicial da propriedade codi_venda_grao_comercial_recebimento.</param>
        /// <param name="peso_kg_recebido">Valor inicial da propriedade peso_kg_recebido.</param>
        /// <param name="qtde_sc_recebido">Valor inicial da propriedade qtde_sc_recebido.</param>
        /// <param name="valo_recebido_real">Valor inicial da propriedade valo_recebido_real.</param>
        /// <param name="valo_ptax_dolar">Valor inicial da propriedade valo_ptax_dolar.</param>
        /// <param name="valo_recebido_dolar">Valor inicial da propriedade valo_recebido_dolar.</param>
        /// <param name="codi_conta_receber_recebimento">Valor inicial da propriedade codi_conta_receber_recebimento.</param>
        public static farms_venda_grao_comercial_recebimento Createfarms_venda_grao_comercial_recebimento(global::System.Int16 codi_venda_grao_comercial_recebimento, global::System.Decimal peso_kg_recebido, global::System.Decimal qtde_sc_recebido, global::System.Decimal valo_recebido_real, global::System.Decimal valo_ptax_dolar, global::System.Decimal valo_recebido_dolar, global::System.Int32 codi_conta_receber_recebimento)
        {
            // Seven parameters map one-to-one onto the receipt's non-nullable properties. The
            // contract link, receipt date and notes stay null.
            farms_venda_grao_comercial_recebimento farms_venda_grao_comercial_recebimento = new farms_venda_grao_comercial_recebimento();
            farms_venda_grao_comercial_recebimento.codi_venda_grao_comercial_recebimento = codi_venda_grao_comercial_recebimento;
            farms_venda_grao_comercial_recebimento.peso_kg_recebido = peso_kg_recebido;
            farms_venda_grao_comercial_recebimento.qtde_sc_recebido = qtde_sc_recebido;
            farms_venda_grao_comercial_recebimento.valo_recebido_real = valo_recebido_real;
            farms_venda_grao_comercial_recebimento.valo_ptax_dolar = valo_ptax_dolar;
            farms_venda_grao_comercial_recebimento.valo_recebido_dolar = valo_recebido_dolar;
            // Properties are assigned in parameter order. The key goes first, but nothing here
            // depends on that order, because the object is still detached.
            farms_venda_grao_comercial_recebimento.codi_conta_receber_recebimento = codi_conta_receber_recebimento;
            return farms_venda_grao_comercial_recebimento;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// Campo sequencial numérico exclusivo que caracteriza cada recebimento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_venda_grao_comercial_recebimento
        {
            get
            {
                // Returns the receipt key from its field, with no context lookup.
                return _codi_venda_grao_comercial_recebimento;
            }
            set
            {
                // The same key guard as the contract: reassigning the current key is a no-op with
                // no change reports.
                if (_codi_venda_grao_comercial_recebimento != value)
                {
                    ReportPropertyChanging("codi_venda_grao_comercial_recebimento");
                    // Int16 again limits receipt keys to at most 32767, with 0 as the default
                    // before assignment.
                    _codi_venda_grao_comercial_recebimento = StructuralObject.SetValidValue(value, "codi_venda_grao_comercial_recebimento");
                    ReportPropertyChanged("codi_venda_grao_comercial_recebimento");
                }
            }
        }
        private global::System.Int16 _codi_venda_grao_comercial_recebimento;
    
        /// <summary>
        /// Número sequencial de cada contrato de venda
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_venda_grao_comercial
        {
            get
            {
                return _codi_venda_grao_comercial;
            }
            set
            {
                // Here the contract key is Nullable<Int16>, while in farms_venda_grao_comercial it
                // is a required key. So a receipt can exist with null, linked to no contract. The
                // matching Int16 type lets values be compared directly.
                ReportPropertyChanging("codi_venda_grao_comercial");
                _codi_venda_grao_comercial = StructuralObject.SetValidValue(value, "codi_venda_grao_comercial");
                ReportPropertyChanged("codi_venda_grao_comercial");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_venda_grao_comercial;
    
        /// <summary>
        /// Data do recebimento do grão e do efetivo pagamento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_recebimento
        {
            get
            {
                return _data_recebimento;
            }
            set
            {
                ReportPropertyChanging("data_recebimento");
                // The date the grain was received and paid is stored per receipt and is
                // independent of the contract's deadline date.
                _data_recebimento = StructuralObject.SetValidValue(value, "data_recebimento");
                ReportPropertyChanged("data_recebimento");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_recebimento;
    
        /// <summary>
        /// Peso em kilogramas do embarque
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal peso_kg_recebido
        {
            get
            {
                return _peso_kg_recebido;
            }
            set
            {
                // peso_kg_recebido is non-nullable, so it defaults to 0m rather than null when a
                // receipt is created with new instead of the factory.
                ReportPropertyChanging("peso_kg_recebido");
                _peso_kg_recebido = StructuralObject.SetValidValue(value, "peso_kg_recebido");
                ReportPropertyChanged("peso_kg_recebido");
            }
        }
        private global::System.Decimal _peso_kg_recebido;
    
        /// <summary>
        /// Quantidade em sacas recebido
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal qtde_sc_recebido
        {
            get
            {
                return _qtde_sc_recebido;
            }
            set
            {
                // The sack count is not derived from peso_kg_recebido. Both must be set by the
                // caller, and this class does not check that they agree.
                ReportPropertyChanging("qtde_sc_recebido");
                _qtde_sc_recebido = StructuralObject.SetValidValue(value, "qtde_sc_recebido");
                ReportPropertyChanged("qtde_sc_recebido");
            }
        }
        private global::System.Decimal _qtde_sc_recebido;
    
        /// <summary>
        /// Valor Total recebido em real
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_recebido_real
        {
            get
            {
                return _valo_recebido_real;
            }
            set
            {
                ReportPropertyChanging("valo_recebido_real");
                // The real amount is stored as given. It is not recomputed when valo_ptax_dolar or
                // valo_recebido_dolar change.
                _valo_recebido_real = StructuralObject.SetValidValue(value, "valo_recebido_real");
                ReportPropertyChanged("valo_recebido_real");
            }
        }
        private global::System.Decimal _valo_recebido_real;
    
        /// <summary>
        /// Cotação do dolar em que a venda foi ratificada
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_ptax_dolar
        {
            get
            {
                return _valo_ptax_dolar;
            }
            set
            {
                ReportPropertyChanging("valo_ptax_dolar");
                // The receipt's own exchange rate is required, unlike the contract's nullable
                // rate. Zero is accepted, because the setter performs no range check.
                _valo_ptax_dolar = StructuralObject.SetValidValue(value, "valo_ptax_dolar");
                ReportPropertyChanged("valo_ptax_dolar");
            }
        }
        private global::System.Decimal _valo_ptax_dolar;
    
        /// <summary>
        /// Valor Total recebido em dolar
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_recebido_dolar
        {
            get
            {
                return _valo_recebido_dolar;
            }
            set
            {
                ReportPropertyChanging("valo_recebido_dolar");
                // The dollar amount is not derived from the real amount and rate. A receipt of
                // 5000 at a rate of 5 does not fill 1000 here.
                _valo_recebido_dolar = StructuralObject.SetValidValue(value, "valo_recebido_dolar");
                ReportPropertyChanged("valo_recebido_dolar");
            }
        }
        private global::System.Decimal _valo_recebido_dolar;
    
        /// <summary>
        /// Código da conta que registra este documento no sistema contas a receber
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_receber_recebimento
        {
            get
            {
                return _codi_conta_receber_recebimento;
            }
            set
            {
                ReportPropertyChanging("codi_conta_receber_recebimento");
                // This receivable account code is separate from the contract's codi_conta_receber.
                // The two are not linked by any code in these classes.
                _codi_conta_receber_recebimento = StructuralObject.SetValidValue(value, "codi_conta_receber_recebimento");
                ReportPropertyChanged("codi_conta_receber_recebimento");
            }
        }
        private global::System.Int32 _codi_conta_receber_recebimento;
    
        /// <summary>
        /// Observações adicionais do recebimento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_recebimento
        {
            get
            {
                return _obse_recebimento;
            }
            set
            {
                ReportPropertyChanging("obse_recebimento");
                // Optional notes: null clears them, and no length check is made before the value
                // reaches the model.
                _obse_recebimento = StructuralObject.SetValidValue(value, true, "obse_recebimento");
                ReportPropertyChanged("obse_recebimento");
            }
        }
        private global::System.String _obse_recebimento;

        #endregion

    
    }
    
    /// <summary>
    /// Tabela com o cadastro de cargos dos funcionários em geral.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="geral_cargo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class geral_cargo : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Criar um novo objeto geral_cargo.
        /// </summary>
        /// <param name="codi_cargo">Valor inicial da propriedade codi_cargo.</param>
        public static geral_cargo Creategeral_cargo(global::System.Int16 codi_cargo)
        {
            // Only the key is required for a position. desc_cargo starts null and the employee
            // collection is created lazily by the relationship manager.
            geral_cargo geral_cargo = new geral_cargo();
            geral_cargo.codi_cargo = codi_cargo;
            // Returns a detached position that has no employees loaded.
            return geral_cargo;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// Código sequencial numérico exclusivo do cargo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_cargo
        {
            get
            {
                return _codi_cargo;
            }
            set
            {
                // The key guard: assigning the current code does nothing, while a different code
                // goes through the change-report sequence.
                if (_codi_cargo != value)
                {
                    ReportPropertyChanging("codi_cargo");
                    _codi_cargo = StructuralObject.SetValidValue(value, "codi_cargo");
                    ReportPropertyChanged("codi_cargo");
                }
            }
        }
        private global::System.Int16 _codi_cargo;
    
        /// <summary>
        /// Descrição do cargo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_cargo
        {
            get
            {
                return _desc_cargo;
            }
            set
            {
                ReportPropertyChanging("desc_cargo");
                // The description is nullable, so a position can be saved with no text.
                _desc_cargo = StructuralObject.SetValidValue(value, true, "desc_cargo");
                ReportPropertyChanged("desc_cargo");
            }
        }
        private global::System.String _desc_cargo;

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// Lista de funcionários que exercem este cargo.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "geral_cargogeral_funcionario", "geral_funcionario")]
        public EntityCollection<geral_funcionario> geral_funcionario
        {
            get
            {
                // Each get asks the RelationshipManager for the collection of this relationship
                // and role, rather than caching it in a field. Repeated reads therefore see the
                // same tracked collection that the relationship manager owns. The relationship and
                // role strings repeat those given in the attribute above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<geral_funcionario>("CashModelo.geral_cargogeral_funcionario", "geral_funcionario");
            }
            set
            {
                // A null value is ignored, so assigning null does not clear the employees. A
                // non-null collection, such as one produced by the DataContract deserializer, is
                // handed to InitializeRelatedCollection. XmlIgnore and SoapIgnore keep the
                // property out of XML and SOAP serialization, while DataMember includes it for
                // DataContract serialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<geral_funcionario>("CashModelo.geral_cargogeral_funcionario", "geral_funcionario", value);
                }
            }
        }

        #endregion

    
    }
    
    /// <summary>
    /// Cadastro de setores do departamento de Recursos Humanos
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="geral_departamento_setor")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class geral_departamento_setor : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Criar um novo objeto geral_departamento_setor.
        /// </summary>
        /// <param name="codi_departamento_setor">Valor inicial da propriedade codi_departamento_setor.</param>
        /// <param name="nume_conta_salario_base">Valor inicial da propriedade nume_conta_salario_base.</param>
        /// <param name="nume_conta_outros_proventos">Valor inicial da propriedade nume_conta_outros_proventos.</param>
        /// <param name="nume_conta_pro_labore">Valor inicial da propriedade nume_conta_pro_labore.</param>
        /// <param name="nume_conta_salario_familia">Valor inicial da propriedade nume_conta_salario_familia.</param>
        /// <param name="nume_conta_ferias">Valor inicial da propriedade nume_conta_ferias.</param>
        /// <param name="nume_conta_decimo_terceiro">Valor inicial da propriedade nume_conta_decimo_terceiro.</param>
        public static geral_departamento_setor Creategeral_departamento_setor(global::System.Int16 codi_departamento_setor, global::System.Int32 nume_conta_salario_base, global::System.Int32 nume_conta_outros_proventos, global::System.Int16 nume_conta_pro_labore, global::System.Int32 nume_conta_salario_familia, global::System.Int32 nume_conta_ferias, global::System.Int32 nume_conta_decimo_terceiro)
        {
            // The key and all six payroll account numbers are non-nullable, so the factory
            // requires each one. The sector name, operational account and cost center stay null.
            geral_departamento_setor geral_departamento_setor = new geral_departamento_setor();
            geral_departamento_setor.codi_departamento_setor = codi_departamento_setor;
            geral_departamento_setor.nume_conta_salario_base = nume_conta_salario_base;
            geral_departamento_setor.nume_conta_outros_proventos = nume_conta_outros_proventos;
            geral_departamento_setor.nume_conta_pro_labore = nume_conta_pro_labore;
            geral_departamento_setor.nume_conta_salario_familia = nume_conta_salario_familia;
            geral_departamento_setor.nume_conta_ferias = nume_conta_ferias;
            geral_departamento_setor.nume_conta_decimo_terceiro = nume_conta_decimo_terceiro;
            // Returns a detached sector. Its nullable codes are still null, and its account
            // numbers are exactly the arguments given.
            return geral_departamento_setor;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// Identifica os setores do departamento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_departamento_setor
        {
            get
            {
                return _codi_departamento_setor;
            }
            set
            {
                // Key guard for the sector code: reassigning the same value raises no change
                // reports.
                if (_codi_departamento_setor != value)
                {
                    ReportPropertyChanging("codi_departamento_setor");
                    _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                    ReportPropertyChanged("codi_departamento_setor");
                }
            }
        }
        private global::System.Int16 _codi_departamento_setor;
    
        /// <summary>
        /// Identificação do nome do setor
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_departamento_setor
        {
            get
            {
                return _nome_departamento_setor;
            }
            set
            {
                ReportPropertyChanging("nome_departamento_setor");
                // The sector name may be null. The setter passes it through SetValidValue with the
                // nullable flag set.
                _nome_departamento_setor = StructuralObject.SetValidValue(value, true, "nome_departamento_setor");
                ReportPropertyChanged("nome_departamento_setor");
            }
        }
        private global::System.String _nome_departamento_setor;
    
        /// <summary>
        /// Identifica a Conta Operacional vinculada a este departamento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                // An optional operational account code, held as a bare number with no check
                // against any account table in this class.
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional;
    
        /// <summary>
        /// Identifica o centro de custo vinculada a este departamento
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                // The optional cost center is Nullable<Int16>, so null means no cost center is
                // assigned to the sector.
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo;
    
        /// <summary>
        /// Nº da Conta para Salario Base.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_conta_salario_base
        {
            get
            {
                return _nume_conta_salario_base;
            }
            set
            {
                ReportPropertyChanging("nume_conta_salario_base");
                // The account numbers are required Int32 values with no equality guard. Each one
                // defaults to 0 when the factory is not used.
                _nume_conta_salario_base = StructuralObject.SetValidValue(value, "nume_conta_salario_base");
                ReportPropertyChanged("nume_conta_salario_base");
            }
        }
        private global::System.Int32 _nume_conta_salario_base;
    
        /// <summary>
        /// Nº da Conta para Outros Proventos.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_conta_outros_proventos
        {
            get
            {
                return _nume_conta_outros_proventos;
            }
            set
            {
                ReportPropertyChanging("nume_conta_outros_proventos");
                _nume_conta_outros_proventos = StructuralObject.SetValidValue(value, "nume_conta_outros_proventos");
                ReportPropertyChanged("nume_conta_outros_proventos");
            }
        }
        private global::System.Int32 _nume_conta_outros_proventos;
    
        /// <summary>
        /// Nº da Conta para Pro Labore.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 nume_conta_pro_labore
        {
            get
            {
                return _nume_conta_pro_labore;
            }
            set
            {
                ReportPropertyChanging("nume_conta_pro_labore");
                // This account number is Int16, both here and in the factory parameter, so it
                // accepts values only up to 32767. The other account numbers in this class are
                // Int32.
                _nume_conta_pro_labore = StructuralObject.SetValidValue(value, "nume_conta_pro_labore");
                ReportPropertyChanged("nume_conta_pro_labore");
            }
        }
        private global::System.Int16 _nume_conta_pro_labore;
    
        /// <summary>
        /// Nº da Conta para Salario Familia.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_conta_salario_familia
        {
            get
            {
                return _nume_conta_salario_familia;
            }
            set
            {
                ReportPropertyChanging("nume_conta_salario_familia");
                // Stored as given. No account number in this class is validated against a chart of
                // accounts.
                _nume_conta_salario_familia = StructuralObject.SetValidValue(value, "nume_conta_salario_familia");
                ReportPropertyChanged("nume_conta_salario_familia");
            }
        }
        private global::System.Int32 _nume_conta_salario_familia;
    
        /// <summary>
        /// Nº da Conta para Ferias.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_conta_ferias
        {
            get
            {
                return _nume_conta_ferias;
            }
            set
            {
                ReportPropertyChanging("nume_conta_ferias");
                // Like the other account fields, the holiday-pay account is reported as changed on
                // every assignment, including one that repeats the current value.
                _nume_conta_ferias = StructuralObject.SetValidValue(value, "nume_conta_ferias");
                ReportPropertyChanged("nume_conta_ferias");
            }
        }
        private global::System.Int32 _nume_conta_ferias;
    
        /// <summary>
        /// Nº da Conta para Decimo Terceiro.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_conta_decimo_terceiro
        {
            get
            {
                return _nume_conta_decimo_terceiro;
            }
            set
            {
                ReportPropertyChanging("nume_conta_decimo_terceiro");
                // The last required account, for the thirteenth salary. It follows the same
                // report-validate-report sequence as the other non-key setters.
                _nume_conta_decimo_terceiro = StructuralObject.SetValidValue(value, "nume_conta_decimo_terceiro");
                ReportPropertyChanged("nume_conta_decimo_terceiro");
            }
        }
        private global::System.Int32 _nume_conta_decimo_terceiro;

        #endregion

    
    }
}
