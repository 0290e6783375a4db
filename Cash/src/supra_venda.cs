/*
 * Defines the Entity Framework entity supra_venda of the CashModelo conceptual model as an
 * EntityObject whose scalar values and relationships an ObjectContext tracks. Every scalar setter
 * wraps its field write in ReportPropertyChanging, StructuralObject.SetValidValue and
 * ReportPropertyChanged, so the context records each assignment and change events fire.
 * Createsupra_venda fills the properties the model marks non-nullable and leaves the rest null.
 * Navigation properties keep no fields of their own and go through the RelationshipManager, using
 * relationship and role names that must match the model. The attributes allow DataContract,
 * XML/SOAP and binary serialization, and navigation properties are kept out of XML and SOAP
 * output.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cash
{
    /// <summary>
    /// EdmEntityTypeAttribute maps this class to the supra_venda type in the CashModelo namespace,
    /// and both strings must match the model metadata or the context cannot map the class.
    /// IsReference=true makes the DataContract serializer keep object identity: an entity reached
    /// twice through its relationships is written once and referenced after that.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_venda")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class supra_venda : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new supra_venda object.
        /// </summary>
        /// <param name="codi_venda">Initial value of the codi_venda property.</param>
        /// <param name="qtde_unidades_vendidas">Initial value of the qtde_unidades_vendidas property.</param>
        /// <param name="nume_senha_atendimento">Initial value of the nume_senha_atendimento property.</param>
        /// <param name="nume_ticket_frentista">Initial value of the nume_ticket_frentista property.</param>
        /// <param name="codi_frentista">Initial value of the codi_frentista property.</param>
        /// <param name="valo_total_contrato">Initial value of the valo_total_contrato property.</param>
        /// <param name="nume_contrato">Initial value of the nume_contrato property.</param>
        /// <param name="nume_venda_empresa">Initial value of the nume_venda_empresa property.</param>
        /// <param name="tipo_atend_balcao_delivery">Initial value of the tipo_atend_balcao_delivery property.</param>
        public static supra_venda Createsupra_venda(global::System.Int32 codi_venda, global::System.Decimal qtde_unidades_vendidas, global::System.Int16 nume_senha_atendimento, global::System.Int32 nume_ticket_frentista, global::System.Int16 codi_frentista, global::System.Decimal valo_total_contrato, global::System.Int16 nume_contrato, global::System.Int32 nume_venda_empresa, global::System.String tipo_atend_balcao_delivery)
        {
            // The object starts detached, so setting codi_venda here is not subject to the key
            // rule that applies once it is tracked. Each assignment below goes through the public
            // setter, so the notifications and SetValidValue checks run here as well, and a null
            // tipo_atend_balcao_delivery throws before anything is returned.
            supra_venda supra_venda = new supra_venda();
            // The nine parameters are exactly the properties marked IsNullable=false, and every
            // nullable property and string not listed starts as null.
            supra_venda.codi_venda = codi_venda;
            supra_venda.qtde_unidades_vendidas = qtde_unidades_vendidas;
            supra_venda.nume_senha_atendimento = nume_senha_atendimento;
            supra_venda.nume_ticket_frentista = nume_ticket_frentista;
            supra_venda.codi_frentista = codi_frentista;
            supra_venda.valo_total_contrato = valo_total_contrato;
            supra_venda.nume_contrato = nume_contrato;
            supra_venda.nume_venda_empresa = nume_venda_empresa;
            supra_venda.tipo_atend_balcao_delivery = tipo_atend_balcao_delivery;
            return supra_venda;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// codi_venda is the only property with EntityKeyProperty=true, so the context identifies
        /// the object by it alone, and attaching two supra_venda objects with the same value fails.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_venda
        {
            get
            {
                return _codi_venda;
            }
            set
            {
                // Unlike every other setter here, this one compares first. The change tracker
                // rejects a change to the key of an entity it tracks, and the check lets code
                // assign the same key again without reaching that path.
                if (_codi_venda != value)
                {
                    // Changing must be reported before the field is written and Changed after it,
                    // because the tracker captures the original value between the two calls.
                    // Swapping the order would record the new value as the original.
                    ReportPropertyChanging("codi_venda");
                    _codi_venda = StructuralObject.SetValidValue(value, "codi_venda");
                    ReportPropertyChanged("codi_venda");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. It is 0 on a new object until Createsupra_venda or the setter
        /// assigns a value.
        /// </summary>
        private global::System.Int32 _codi_venda;
    
        /// <summary>
        /// Nullable Int16, where null means no value and a number must fit -32768 to 32767. This
        /// setter does not compare, so assigning the current value again still raises both
        /// notifications.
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
                // For a Nullable value SetValidValue returns its argument unchanged, so the
                // setter's only extra effect is the notification pair around the write.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
    
        /// <summary>
        /// A plain scalar, and this class has no code linking it to the cash_forma_pagamento
        /// navigation property further down. Any tie between the two comes from the model mapping.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_forma_pagamento
        {
            get
            {
                return _codi_forma_pagamento;
            }
            set
            {
                ReportPropertyChanging("codi_forma_pagamento");
                _codi_forma_pagamento = StructuralObject.SetValidValue(value, "codi_forma_pagamento");
                ReportPropertyChanged("codi_forma_pagamento");
            }
        }
        private Nullable<global::System.Int16> _codi_forma_pagamento;
    
        /// <summary>
        /// Nullable Int32, with a range of -2147483648 to 2147483647 or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_nfe
        {
            get
            {
                return _codi_nfe;
            }
            set
            {
                ReportPropertyChanging("codi_nfe");
                _codi_nfe = StructuralObject.SetValidValue(value, "codi_nfe");
                ReportPropertyChanged("codi_nfe");
            }
        }
        private Nullable<global::System.Int32> _codi_nfe;
    
        /// <summary>
        /// Nullable Int32, set on its own. Assigning codi_nfe does not change this value, and
        /// assigning this does not change codi_nfe.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_nfe
        {
            get
            {
                return _nume_nfe;
            }
            set
            {
                ReportPropertyChanging("nume_nfe");
                _nume_nfe = StructuralObject.SetValidValue(value, "nume_nfe");
                ReportPropertyChanged("nume_nfe");
            }
        }
        private Nullable<global::System.Int32> _nume_nfe;
    
        /// <summary>
        /// Nullable Int32, independent of codi_nfe and nume_nfe. No property in this class sets
        /// another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_nfce
        {
            get
            {
                return _codi_nfce;
            }
            set
            {
                ReportPropertyChanging("codi_nfce");
                _codi_nfce = StructuralObject.SetValidValue(value, "codi_nfce");
                ReportPropertyChanged("codi_nfce");
            }
        }
        private Nullable<global::System.Int32> _codi_nfce;
    
        /// <summary>
        /// Nullable Int32. Like its neighbours, it is stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> nume_nfce
        {
            get
            {
                return _nume_nfce;
            }
            set
            {
                ReportPropertyChanging("nume_nfce");
                _nume_nfce = StructuralObject.SetValidValue(value, "nume_nfce");
                ReportPropertyChanged("nume_nfce");
            }
        }
        private Nullable<global::System.Int32> _nume_nfce;
    
        /// <summary>
        /// Nullable DateTime, stored as given. This setter converts no time zone and keeps whatever
        /// Kind the caller supplies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_venda
        {
            get
            {
                return _data_venda;
            }
            set
            {
                ReportPropertyChanging("data_venda");
                _data_venda = StructuralObject.SetValidValue(value, "data_venda");
                ReportPropertyChanged("data_venda");
            }
        }
        private Nullable<global::System.DateTime> _data_venda;
    
        /// <summary>
        /// Nullable Int16, where null means no value. A caller converting from Int32 must keep
        /// within -32768 to 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_relacionamento_cliente
        {
            get
            {
                return _codi_relacionamento_cliente;
            }
            set
            {
                ReportPropertyChanging("codi_relacionamento_cliente");
                _codi_relacionamento_cliente = StructuralObject.SetValidValue(value, "codi_relacionamento_cliente");
                ReportPropertyChanged("codi_relacionamento_cliente");
            }
        }
        private Nullable<global::System.Int16> _codi_relacionamento_cliente;
    
        /// <summary>
        /// Nullable Int16, and every assignment raises the notifications even when the value is
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_funcionario_vendedor
        {
            get
            {
                return _codi_funcionario_vendedor;
            }
            set
            {
                ReportPropertyChanging("codi_funcionario_vendedor");
                _codi_funcionario_vendedor = StructuralObject.SetValidValue(value, "codi_funcionario_vendedor");
                ReportPropertyChanged("codi_funcionario_vendedor");
            }
        }
        private Nullable<global::System.Int16> _codi_funcionario_vendedor;
    
        /// <summary>
        /// Nullable Int16, independent of codi_funcionario_vendedor. The class checks no relation
        /// between the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario_responsavel
        {
            get
            {
                return _codi_usuario_responsavel;
            }
            set
            {
                ReportPropertyChanging("codi_usuario_responsavel");
                _codi_usuario_responsavel = StructuralObject.SetValidValue(value, "codi_usuario_responsavel");
                ReportPropertyChanged("codi_usuario_responsavel");
            }
        }
        private Nullable<global::System.Int16> _codi_usuario_responsavel;
    
        /// <summary>
        /// Nullable Int32, where null means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_orcamento
        {
            get
            {
                return _codi_orcamento;
            }
            set
            {
                ReportPropertyChanging("codi_orcamento");
                _codi_orcamento = StructuralObject.SetValidValue(value, "codi_orcamento");
                ReportPropertyChanged("codi_orcamento");
            }
        }
        private Nullable<global::System.Int32> _codi_orcamento;
    
        /// <summary>
        /// Nullable Int32, set on its own like codi_orcamento.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_prevenda
        {
            get
            {
                return _codi_prevenda;
            }
            set
            {
                ReportPropertyChanging("codi_prevenda");
                _codi_prevenda = StructuralObject.SetValidValue(value, "codi_prevenda");
                ReportPropertyChanged("codi_prevenda");
            }
        }
        private Nullable<global::System.Int32> _codi_prevenda;
    
        /// <summary>
        /// Decimal holds amounts exactly, so 0.1m + 0.2m is 0.3m. This setter does no rounding, and
        /// any precision limit comes from the store column when the change is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_bruto
        {
            get
            {
                return _valo_bruto;
            }
            set
            {
                ReportPropertyChanging("valo_bruto");
                _valo_bruto = StructuralObject.SetValidValue(value, "valo_bruto");
                ReportPropertyChanged("valo_bruto");
            }
        }
        private Nullable<global::System.Decimal> _valo_bruto;
    
        /// <summary>
        /// Nullable Decimal, not computed from valo_bruto or the discount fields. Whatever is
        /// assigned is kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_liquido
        {
            get
            {
                return _valo_liquido;
            }
            set
            {
                ReportPropertyChanging("valo_liquido");
                _valo_liquido = StructuralObject.SetValidValue(value, "valo_liquido");
                ReportPropertyChanged("valo_liquido");
            }
        }
        private Nullable<global::System.Decimal> _valo_liquido;
    
        /// <summary>
        /// No property here derives one value from another. Setting perc_desconto to 10 with
        /// valo_bruto 200 leaves valo_desconto as it was, not 20.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> perc_desconto
        {
            get
            {
                return _perc_desconto;
            }
            set
            {
                ReportPropertyChanging("perc_desconto");
                _perc_desconto = StructuralObject.SetValidValue(value, "perc_desconto");
                ReportPropertyChanged("perc_desconto");
            }
        }
        private Nullable<global::System.Decimal> _perc_desconto;
    
        /// <summary>
        /// Nullable Decimal, assigned independently of perc_desconto.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_desconto
        {
            get
            {
                return _valo_desconto;
            }
            set
            {
                ReportPropertyChanging("valo_desconto");
                _valo_desconto = StructuralObject.SetValidValue(value, "valo_desconto");
                ReportPropertyChanged("valo_desconto");
            }
        }
        private Nullable<global::System.Decimal> _valo_desconto;
    
        /// <summary>
        /// The true argument tells SetValidValue to accept null. An empty string is stored as
        /// given, and any length limit is enforced by the store, not by this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_venda
        {
            get
            {
                return _obse_venda;
            }
            set
            {
                ReportPropertyChanging("obse_venda");
                _obse_venda = StructuralObject.SetValidValue(value, true, "obse_venda");
                ReportPropertyChanged("obse_venda");
            }
        }
        private global::System.String _obse_venda;
    
        /// <summary>
        /// Nullable string. Null and an empty string are different stored values, so code comparing
        /// situ_venda should handle both.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String situ_venda
        {
            get
            {
                return _situ_venda;
            }
            set
            {
                ReportPropertyChanging("situ_venda");
                _situ_venda = StructuralObject.SetValidValue(value, true, "situ_venda");
                ReportPropertyChanged("situ_venda");
            }
        }
        private global::System.String _situ_venda;
    
        /// <summary>
        /// Nullable Decimal, stored as assigned with no rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_custo_venda
        {
            get
            {
                return _valo_custo_venda;
            }
            set
            {
                ReportPropertyChanging("valo_custo_venda");
                _valo_custo_venda = StructuralObject.SetValidValue(value, "valo_custo_venda");
                ReportPropertyChanged("valo_custo_venda");
            }
        }
        private Nullable<global::System.Decimal> _valo_custo_venda;
    
        /// <summary>
        /// Nullable string, passed through SetValidValue with null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_consumidor
        {
            get
            {
                return _nome_consumidor;
            }
            set
            {
                ReportPropertyChanging("nome_consumidor");
                _nome_consumidor = StructuralObject.SetValidValue(value, true, "nome_consumidor");
                ReportPropertyChanged("nome_consumidor");
            }
        }
        private global::System.String _nome_consumidor;
    
        /// <summary>
        /// Nullable Int16, where null means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_ponto_de_acesso
        {
            get
            {
                return _codi_ponto_de_acesso;
            }
            set
            {
                ReportPropertyChanging("codi_ponto_de_acesso");
                _codi_ponto_de_acesso = StructuralObject.SetValidValue(value, "codi_ponto_de_acesso");
                ReportPropertyChanged("codi_ponto_de_acesso");
            }
        }
        private Nullable<global::System.Int16> _codi_ponto_de_acesso;
    
        /// <summary>
        /// Held as text, so leading zeros and punctuation stay exactly as given. No format or
        /// length check is made here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_cpf_cnpj
        {
            get
            {
                return _nume_cpf_cnpj;
            }
            set
            {
                ReportPropertyChanging("nume_cpf_cnpj");
                _nume_cpf_cnpj = StructuralObject.SetValidValue(value, true, "nume_cpf_cnpj");
                ReportPropertyChanged("nume_cpf_cnpj");
            }
        }
        private global::System.String _nume_cpf_cnpj;
    
        /// <summary>
        /// Nullable Decimal, not linked to valo_taxa_servico. Setting it to 10 does not compute
        /// anything else.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> perc_taxa_servico
        {
            get
            {
                return _perc_taxa_servico;
            }
            set
            {
                ReportPropertyChanging("perc_taxa_servico");
                _perc_taxa_servico = StructuralObject.SetValidValue(value, "perc_taxa_servico");
                ReportPropertyChanged("perc_taxa_servico");
            }
        }
        private Nullable<global::System.Decimal> _perc_taxa_servico;
    
        /// <summary>
        /// Nullable Decimal, assigned on its own. Nothing in the class keeps it consistent with
        /// perc_taxa_servico.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_taxa_servico
        {
            get
            {
                return _valo_taxa_servico;
            }
            set
            {
                ReportPropertyChanging("valo_taxa_servico");
                _valo_taxa_servico = StructuralObject.SetValidValue(value, "valo_taxa_servico");
                ReportPropertyChanged("valo_taxa_servico");
            }
        }
        private Nullable<global::System.Decimal> _valo_taxa_servico;
    
        /// <summary>
        /// Nullable SByte, whose range is only -128 to 127. Converting 200 unchecked gives 200 -
        /// 256 = -56, so callers must check the range before casting.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.SByte> qtde_pessoas
        {
            get
            {
                return _qtde_pessoas;
            }
            set
            {
                ReportPropertyChanging("qtde_pessoas");
                _qtde_pessoas = StructuralObject.SetValidValue(value, "qtde_pessoas");
                ReportPropertyChanged("qtde_pessoas");
            }
        }
        private Nullable<global::System.SByte> _qtde_pessoas;
    
        /// <summary>
        /// No property derives another. Setting this to 15 with qtde_pessoas_couvert 4 does not
        /// make valo_total_couvert_artistico 60.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_unitario_couvert_artistico
        {
            get
            {
                return _valo_unitario_couvert_artistico;
            }
            set
            {
                ReportPropertyChanging("valo_unitario_couvert_artistico");
                _valo_unitario_couvert_artistico = StructuralObject.SetValidValue(value, "valo_unitario_couvert_artistico");
                ReportPropertyChanged("valo_unitario_couvert_artistico");
            }
        }
        private Nullable<global::System.Decimal> _valo_unitario_couvert_artistico;
    
        /// <summary>
        /// Nullable Decimal that holds whatever total is assigned. It is never computed here from
        /// the unit value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_total_couvert_artistico
        {
            get
            {
                return _valo_total_couvert_artistico;
            }
            set
            {
                ReportPropertyChanging("valo_total_couvert_artistico");
                _valo_total_couvert_artistico = StructuralObject.SetValidValue(value, "valo_total_couvert_artistico");
                ReportPropertyChanged("valo_total_couvert_artistico");
            }
        }
        private Nullable<global::System.Decimal> _valo_total_couvert_artistico;
    
        /// <summary>
        /// Nullable SByte, -128 to 127, set independently of qtde_pessoas.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.SByte> qtde_pessoas_couvert
        {
            get
            {
                return _qtde_pessoas_couvert;
            }
            set
            {
                ReportPropertyChanging("qtde_pessoas_couvert");
                _qtde_pessoas_couvert = StructuralObject.SetValidValue(value, "qtde_pessoas_couvert");
                ReportPropertyChanged("qtde_pessoas_couvert");
            }
        }
        private Nullable<global::System.SByte> _qtde_pessoas_couvert;
    
        /// <summary>
        /// A plain Nullable Int32. This class has no code linking it to the
        /// cash_caixa_diario_controle navigation property below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_caixa_diario_controle
        {
            get
            {
                return _codi_caixa_diario_controle;
            }
            set
            {
                ReportPropertyChanging("codi_caixa_diario_controle");
                _codi_caixa_diario_controle = StructuralObject.SetValidValue(value, "codi_caixa_diario_controle");
                ReportPropertyChanged("codi_caixa_diario_controle");
            }
        }
        private Nullable<global::System.Int32> _codi_caixa_diario_controle;
    
        /// <summary>
        /// Non-nullable Decimal that defaults to 0m, so fractional quantities such as 1.5 are
        /// allowed. It is one of the values Createsupra_venda requires.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal qtde_unidades_vendidas
        {
            get
            {
                return _qtde_unidades_vendidas;
            }
            set
            {
                ReportPropertyChanging("qtde_unidades_vendidas");
                _qtde_unidades_vendidas = StructuralObject.SetValidValue(value, "qtde_unidades_vendidas");
                ReportPropertyChanged("qtde_unidades_vendidas");
            }
        }
        private global::System.Decimal _qtde_unidades_vendidas;
    
        /// <summary>
        /// Non-nullable Int16, 0 until set, with a maximum of 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 nume_senha_atendimento
        {
            get
            {
                return _nume_senha_atendimento;
            }
            set
            {
                ReportPropertyChanging("nume_senha_atendimento");
                _nume_senha_atendimento = StructuralObject.SetValidValue(value, "nume_senha_atendimento");
                ReportPropertyChanged("nume_senha_atendimento");
            }
        }
        private global::System.Int16 _nume_senha_atendimento;
    
        /// <summary>
        /// Nullable Int32, where null means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_ordem_servico_oficina
        {
            get
            {
                return _codi_ordem_servico_oficina;
            }
            set
            {
                ReportPropertyChanging("codi_ordem_servico_oficina");
                _codi_ordem_servico_oficina = StructuralObject.SetValidValue(value, "codi_ordem_servico_oficina");
                ReportPropertyChanged("codi_ordem_servico_oficina");
            }
        }
        private Nullable<global::System.Int32> _codi_ordem_servico_oficina;
    
        /// <summary>
        /// Nullable Int16, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_aeronave
        {
            get
            {
                return _codi_aeronave;
            }
            set
            {
                ReportPropertyChanging("codi_aeronave");
                _codi_aeronave = StructuralObject.SetValidValue(value, "codi_aeronave");
                ReportPropertyChanged("codi_aeronave");
            }
        }
        private Nullable<global::System.Int16> _codi_aeronave;
    
        /// <summary>
        /// Nullable Int16, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_animal
        {
            get
            {
                return _codi_animal;
            }
            set
            {
                ReportPropertyChanging("codi_animal");
                _codi_animal = StructuralObject.SetValidValue(value, "codi_animal");
                ReportPropertyChanged("codi_animal");
            }
        }
        private Nullable<global::System.Int16> _codi_animal;
    
        /// <summary>
        /// Nullable string, passed through SetValidValue with null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_autorizado
        {
            get
            {
                return _nome_autorizado;
            }
            set
            {
                ReportPropertyChanging("nome_autorizado");
                _nome_autorizado = StructuralObject.SetValidValue(value, true, "nome_autorizado");
                ReportPropertyChanged("nome_autorizado");
            }
        }
        private global::System.String _nome_autorizado;
    
        /// <summary>
        /// Non-nullable Int32 that Createsupra_venda requires. It is 0 on an object made with new
        /// until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_ticket_frentista
        {
            get
            {
                return _nume_ticket_frentista;
            }
            set
            {
                ReportPropertyChanging("nume_ticket_frentista");
                _nume_ticket_frentista = StructuralObject.SetValidValue(value, "nume_ticket_frentista");
                ReportPropertyChanged("nume_ticket_frentista");
            }
        }
        private global::System.Int32 _nume_ticket_frentista;
    
        /// <summary>
        /// Non-nullable Int16, 0 until set. It is a plain scalar with no navigation property here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_frentista
        {
            get
            {
                return _codi_frentista;
            }
            set
            {
                ReportPropertyChanging("codi_frentista");
                _codi_frentista = StructuralObject.SetValidValue(value, "codi_frentista");
                ReportPropertyChanged("codi_frentista");
            }
        }
        private global::System.Int16 _codi_frentista;
    
        /// <summary>
        /// Nullable string, with no format check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String form_pagto_contrato
        {
            get
            {
                return _form_pagto_contrato;
            }
            set
            {
                ReportPropertyChanging("form_pagto_contrato");
                _form_pagto_contrato = StructuralObject.SetValidValue(value, true, "form_pagto_contrato");
                ReportPropertyChanged("form_pagto_contrato");
            }
        }
        private global::System.String _form_pagto_contrato;
    
        /// <summary>
        /// Non-nullable Decimal, 0m until set. It is not derived from valo_bruto or any other
        /// amount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_total_contrato
        {
            get
            {
                return _valo_total_contrato;
            }
            set
            {
                ReportPropertyChanging("valo_total_contrato");
                _valo_total_contrato = StructuralObject.SetValidValue(value, "valo_total_contrato");
                ReportPropertyChanged("valo_total_contrato");
            }
        }
        private global::System.Decimal _valo_total_contrato;
    
        /// <summary>
        /// Separate text that nothing here keeps matching valo_total_contrato. Changing the amount
        /// leaves this string as it was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_valor_total_contrato
        {
            get
            {
                return _desc_valor_total_contrato;
            }
            set
            {
                ReportPropertyChanging("desc_valor_total_contrato");
                _desc_valor_total_contrato = StructuralObject.SetValidValue(value, true, "desc_valor_total_contrato");
                ReportPropertyChanged("desc_valor_total_contrato");
            }
        }
        private global::System.String _desc_valor_total_contrato;
    
        /// <summary>
        /// Nullable Int16, where null means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_comprador2_contrato
        {
            get
            {
                return _codi_comprador2_contrato;
            }
            set
            {
                ReportPropertyChanging("codi_comprador2_contrato");
                _codi_comprador2_contrato = StructuralObject.SetValidValue(value, "codi_comprador2_contrato");
                ReportPropertyChanged("codi_comprador2_contrato");
            }
        }
        private Nullable<global::System.Int16> _codi_comprador2_contrato;
    
        /// <summary>
        /// Nullable DateTime. Setting it does not change situ_venda, and setting situ_venda does
        /// not change it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_cancelamento
        {
            get
            {
                return _data_cancelamento;
            }
            set
            {
                ReportPropertyChanging("data_cancelamento");
                _data_cancelamento = StructuralObject.SetValidValue(value, "data_cancelamento");
                ReportPropertyChanged("data_cancelamento");
            }
        }
        private Nullable<global::System.DateTime> _data_cancelamento;
    
        /// <summary>
        /// Non-nullable Int16, 0 until set, with a range of -32768 to 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 nume_contrato
        {
            get
            {
                return _nume_contrato;
            }
            set
            {
                ReportPropertyChanging("nume_contrato");
                _nume_contrato = StructuralObject.SetValidValue(value, "nume_contrato");
                ReportPropertyChanged("nume_contrato");
            }
        }
        private global::System.Int16 _nume_contrato;
    
        /// <summary>
        /// Non-nullable Int32, required by Createsupra_venda and independent of the key codi_venda.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 nume_venda_empresa
        {
            get
            {
                return _nume_venda_empresa;
            }
            set
            {
                ReportPropertyChanging("nume_venda_empresa");
                _nume_venda_empresa = StructuralObject.SetValidValue(value, "nume_venda_empresa");
                ReportPropertyChanged("nume_venda_empresa");
            }
        }
        private global::System.Int32 _nume_venda_empresa;
    
        /// <summary>
        /// Nullable Int32, where null means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_veiculo_cliente
        {
            get
            {
                return _codi_veiculo_cliente;
            }
            set
            {
                ReportPropertyChanging("codi_veiculo_cliente");
                _codi_veiculo_cliente = StructuralObject.SetValidValue(value, "codi_veiculo_cliente");
                ReportPropertyChanged("codi_veiculo_cliente");
            }
        }
        private Nullable<global::System.Int32> _codi_veiculo_cliente;
    
        /// <summary>
        /// The only string property marked IsNullable=false, which is why Createsupra_venda takes
        /// it as a parameter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String tipo_atend_balcao_delivery
        {
            get
            {
                return _tipo_atend_balcao_delivery;
            }
            set
            {
                ReportPropertyChanging("tipo_atend_balcao_delivery");
                // The false argument makes SetValidValue throw on null, so the field keeps its old
                // value. An empty string is accepted.
                _tipo_atend_balcao_delivery = StructuralObject.SetValidValue(value, false, "tipo_atend_balcao_delivery");
                ReportPropertyChanged("tipo_atend_balcao_delivery");
            }
        }
        /// <summary>
        /// An object made with new instead of Createsupra_venda holds null here until the setter
        /// runs.
        /// </summary>
        private global::System.String _tipo_atend_balcao_delivery;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore stop XML and SOAP serializers from following this relationship,
        /// while DataMember keeps it in DataContract output. The relationship and role strings must
        /// match the CashModelo metadata, and a mismatch shows up only at runtime.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_forma_pagamentosupra_venda", "cash_forma_pagamento")]
        public cash_forma_pagamento cash_forma_pagamento
        {
            get
            {
                // Reads Value from the EntityReference for this relationship. It is null when no
                // related cash_forma_pagamento is present, and whether reading it queries the
                // store depends on the context's loading settings.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_forma_pagamento>("CashModelo.cash_forma_pagamentosupra_venda", "cash_forma_pagamento").Value;
            }
            // Assigning replaces the single related end. Assigning null removes the relationship;
            // it does not delete the related entity.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_forma_pagamento>("CashModelo.cash_forma_pagamentosupra_venda", "cash_forma_pagamento").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for setting the related object. Please use the navigation property instead.
        /// </summary>
        [Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_forma_pagamento> cash_forma_pagamentoReference
        {
            get
            {
                // Returns the EntityReference itself, which exposes Load, IsLoaded and EntityKey
                // for this end, unlike the navigation property, which yields only the related
                // object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_forma_pagamento>("CashModelo.cash_forma_pagamentosupra_venda", "cash_forma_pagamento");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is adopted through
                // InitializeRelatedReference, and DataContract deserialization uses this path
                // because the property is a DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_forma_pagamento>("CashModelo.cash_forma_pagamentosupra_venda", "cash_forma_pagamento", value);
                }
            }
        }
    
        /// <summary>
        /// A one-to-many end, so this exposes an EntityCollection rather than a single object. It
        /// is hidden from XML and SOAP like the other navigation properties.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_ixletia_venda_parcela", "supra_venda_parcela")]
        public EntityCollection<supra_venda_parcela> supra_venda_parcela
        {
            get
            {
                // The RelationshipManager supplies the collection for this relationship and role.
                // It holds only the supra_venda_parcela objects already in the context unless Load
                // is called or the context loads them.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<supra_venda_parcela>("CashModelo.supra_ixletia_venda_parcela", "supra_venda_parcela");
            }
            set
            {
                // Null is ignored, because the collection always exists through the getter. A
                // non-null collection is adopted through InitializeRelatedCollection, as
                // DataContract deserialization needs.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<supra_venda_parcela>("CashModelo.supra_ixletia_venda_parcela", "supra_venda_parcela", value);
                }
            }
        }
    
        /// <summary>
        /// A single-valued end whose role name is also the property and type name. A mismatch with
        /// the model strings fails only at runtime.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_vendacash_caixa_diario_controle", "cash_caixa_diario_controle")]
        public cash_caixa_diario_controle cash_caixa_diario_controle
        {
            get
            {
                // Returns the related cash_caixa_diario_controle, or null when none is present. It
                // reads the scalar codi_caixa_diario_controle nowhere in this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario_controle>("CashModelo.supra_vendacash_caixa_diario_controle", "cash_caixa_diario_controle").Value;
            }
            // Assigning null removes the relationship and leaves the related entity in place.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario_controle>("CashModelo.supra_vendacash_caixa_diario_controle", "cash_caixa_diario_controle").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for setting the related object. Please use the navigation property instead.
        /// </summary>
        [Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_caixa_diario_controle> cash_caixa_diario_controleReference
        {
            get
            {
                // Exposes the EntityReference so callers can call Load or check IsLoaded before
                // reading Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_caixa_diario_controle>("CashModelo.supra_vendacash_caixa_diario_controle", "cash_caixa_diario_controle");
            }
            set
            {
                // Ignores null and hands a non-null reference to InitializeRelatedReference,
                // mirroring cash_forma_pagamentoReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_caixa_diario_controle>("CashModelo.supra_vendacash_caixa_diario_controle", "cash_caixa_diario_controle", value);
                }
            }
        }
    
        /// <summary>
        /// A second collection end, separate from supra_venda_parcela. Its relationship name must
        /// match the CashModelo model exactly.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_ixletia_venda_item", "supra_venda_item")]
        public EntityCollection<supra_venda_item> supra_venda_item
        {
            get
            {
                // Returns the EntityCollection of related supra_venda_item objects. Adding or
                // removing items in it changes the relationships the context tracks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<supra_venda_item>("CashModelo.supra_ixletia_venda_item", "supra_venda_item");
            }
            set
            {
                // Null is ignored, and otherwise InitializeRelatedCollection adopts the given
                // collection. The getter never returns null, so callers have no need to assign
                // one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<supra_venda_item>("CashModelo.supra_ixletia_venda_item", "supra_venda_item", value);
                }
            }
        }

        #endregion

    }
}
