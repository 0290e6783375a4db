/*
 * Defines cash_conta_comissao as an Entity Framework entity in the CashModelo model, derived from
 * EntityObject so a context can track its changes. The static factory fills the ten non-nullable
 * scalar properties. Every setter runs a partial Changing hook, ReportPropertyChanging,
 * SetValidValue, the field write, ReportPropertyChanged and a partial Changed hook, in that order.
 * The entity has no navigation properties, so every link to other records is held only as a scalar
 * value.
 */
namespace Cash
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    [EdmEntityTypeAttribute(NamespaceName = "CashModelo", Name = "cash_conta_comissao")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class cash_conta_comissao : EntityObject
    {
        /// <summary>
        /// Takes exactly the ten properties whose EDM attribute has IsNullable = false, and leaves
        /// every nullable one null. The values go through the public setters, so hooks and
        /// notifications fire, but the new object is detached until the caller attaches it or adds
        /// it to a context.
        /// </summary>
        public static cash_conta_comissao Createcash_conta_comissao(int codi_conta_comissao, decimal valo_movimento, decimal valo_saldo, int codi_pedido_venda_recebimento, int codi_conta_pagar_pagamento, int codi_conta_comissao_estorno, int codi_conta_comissao_estornado, int codi_conta_pagar, int codi_parcela_venda, int codi_conta_receber)
        {
            // A plain constructor call. Nothing tracks the object yet, so the notifications raised
            // by the assignments below only raise property-change events.
            cash_conta_comissao cash_conta_comissao = new cash_conta_comissao();
            // With 0 passed, the key setter's equality guard sees 0 == 0 and skips the hooks and
            // notifications altogether.
            cash_conta_comissao.codi_conta_comissao = codi_conta_comissao;
            cash_conta_comissao.valo_movimento = valo_movimento;
            cash_conta_comissao.valo_saldo = valo_saldo;
            cash_conta_comissao.codi_pedido_venda_recebimento = codi_pedido_venda_recebimento;
            cash_conta_comissao.codi_conta_pagar_pagamento = codi_conta_pagar_pagamento;
            cash_conta_comissao.codi_conta_comissao_estorno = codi_conta_comissao_estorno;
            cash_conta_comissao.codi_conta_comissao_estornado = codi_conta_comissao_estornado;
            cash_conta_comissao.codi_conta_pagar = codi_conta_pagar;
            cash_conta_comissao.codi_parcela_venda = codi_parcela_venda;
            cash_conta_comissao.codi_conta_receber = codi_conta_receber;
            // The caller receives the same instance that was assigned above.
            return cash_conta_comissao;
        }

        /// <summary>
        /// Backing field for the entity key.
        /// </summary>
        private int _codi_conta_comissao;

        /// <summary>
        /// EntityKeyProperty = true marks the entity key, and IsNullable = false means the model
        /// requires a value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_comissao
        {
            get
            {
                return _codi_conta_comissao;
            }
            set
            {
                // Only the key setter checks for equality first. Re-assigning the current key
                // reaches neither the hooks nor the change tracker.
                if (_codi_conta_comissao != value)
                {
                    codi_conta_comissaoChanging(value);
                    // This must run before the write so the tracker can capture the value the
                    // property had before the change.
                    ReportPropertyChanging("codi_conta_comissao");
                    _codi_conta_comissao = StructuralObject.SetValidValue(value, "codi_conta_comissao");
                    // Runs after the write. It marks the property modified on a tracked entity and
                    // raises PropertyChanged.
                    ReportPropertyChanged("codi_conta_comissao");
                    codi_conta_comissaoChanged();
                }
            }
        }
        #region Métodos de Modificação Primitivos
    
        /// <summary>
        /// If no other part of the partial class implements these declarations, the language
        /// removes them along with every call to them.
        /// </summary>
        partial void codi_conta_comissaoChanging(int value);
        partial void codi_conta_comissaoChanged();

        #endregion

        /// <summary>
        /// A nullable short that the factory method does not set, so it starts as null.
        /// </summary>
        private Nullable<short> _codi_safra;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                codi_safraChanging(value);
                // There is no equality guard, so even an identical value triggers both hooks and
                // both notifications.
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
                codi_safraChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_safraChanging(Nullable<short> value);
        partial void codi_safraChanged();

        #endregion

        /// <summary>
        /// A nullable short. New instances hold null.
        /// </summary>
        private Nullable<short> _codi_vendedor_representante;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_vendedor_representante
        {
            get
            {
                return _codi_vendedor_representante;
            }
            set
            {
                codi_vendedor_representanteChanging(value);
                ReportPropertyChanging("codi_vendedor_representante");
                _codi_vendedor_representante = StructuralObject.SetValidValue(value, "codi_vendedor_representante");
                ReportPropertyChanged("codi_vendedor_representante");
                codi_vendedor_representanteChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_vendedor_representanteChanging(Nullable<short> value);
        partial void codi_vendedor_representanteChanged();

        #endregion

        /// <summary>
        /// A nullable DateTime. New instances hold null.
        /// </summary>
        private Nullable<System.DateTime> _data_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> data_movimento
        {
            get
            {
                return _data_movimento;
            }
            set
            {
                data_movimentoChanging(value);
                ReportPropertyChanging("data_movimento");
                _data_movimento = StructuralObject.SetValidValue(value, "data_movimento");
                ReportPropertyChanged("data_movimento");
                data_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void data_movimentoChanging(Nullable<System.DateTime> value);
        partial void data_movimentoChanged();

        #endregion

        /// <summary>
        /// Backing field for a nullable string that the factory method does not set.
        /// </summary>
        private string _tipo_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string tipo_movimento
        {
            get
            {
                return _tipo_movimento;
            }
            set
            {
                tipo_movimentoChanging(value);
                ReportPropertyChanging("tipo_movimento");
                // Passing true as the isNullable flag allows null. With false, a null string would
                // make SetValidValue throw.
                _tipo_movimento = StructuralObject.SetValidValue(value, true, "tipo_movimento");
                ReportPropertyChanged("tipo_movimento");
                tipo_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void tipo_movimentoChanging(string value);
        partial void tipo_movimentoChanged();

        #endregion

        /// <summary>
        /// A non-nullable decimal that must be supplied through the factory method or a later
        /// assignment.
        /// </summary>
        private decimal _valo_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public decimal valo_movimento
        {
            get
            {
                return _valo_movimento;
            }
            set
            {
                valo_movimentoChanging(value);
                ReportPropertyChanging("valo_movimento");
                _valo_movimento = StructuralObject.SetValidValue(value, "valo_movimento");
                ReportPropertyChanged("valo_movimento");
                valo_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void valo_movimentoChanging(decimal value);
        partial void valo_movimentoChanged();

        #endregion

        /// <summary>
        /// A non-nullable decimal. The shown code computes nothing from valo_movimento into it.
        /// </summary>
        private decimal _valo_saldo;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public decimal valo_saldo
        {
            get
            {
                return _valo_saldo;
            }
            set
            {
                valo_saldoChanging(value);
                ReportPropertyChanging("valo_saldo");
                // Decimal values are stored unchanged. No rounding or sign check happens here.
                _valo_saldo = StructuralObject.SetValidValue(value, "valo_saldo");
                ReportPropertyChanged("valo_saldo");
                valo_saldoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void valo_saldoChanging(decimal value);
        partial void valo_saldoChanged();

        #endregion

        /// <summary>
        /// A non-nullable int among the factory parameters. Plain construction leaves it at 0.
        /// </summary>
        private int _codi_pedido_venda_recebimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_pedido_venda_recebimento
        {
            get
            {
                return _codi_pedido_venda_recebimento;
            }
            set
            {
                codi_pedido_venda_recebimentoChanging(value);
                ReportPropertyChanging("codi_pedido_venda_recebimento");
                _codi_pedido_venda_recebimento = StructuralObject.SetValidValue(value, "codi_pedido_venda_recebimento");
                ReportPropertyChanged("codi_pedido_venda_recebimento");
                codi_pedido_venda_recebimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_pedido_venda_recebimentoChanging(int value);
        partial void codi_pedido_venda_recebimentoChanged();

        #endregion

        /// <summary>
        /// Here this is a non-nullable int and a factory parameter, whereas cash_conta_cliente
        /// declares a property of the same name as Nullable&lt;int&gt;.
        /// </summary>
        private int _codi_conta_pagar_pagamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_pagar_pagamento
        {
            get
            {
                return _codi_conta_pagar_pagamento;
            }
            set
            {
                codi_conta_pagar_pagamentoChanging(value);
                ReportPropertyChanging("codi_conta_pagar_pagamento");
                // The int overload has nothing to reject, so the value is stored as given.
                _codi_conta_pagar_pagamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_pagamento");
                ReportPropertyChanged("codi_conta_pagar_pagamento");
                codi_conta_pagar_pagamentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_pagar_pagamentoChanging(int value);
        partial void codi_conta_pagar_pagamentoChanged();

        #endregion

        /// <summary>
        /// Backing field for a nullable string that the factory method does not set.
        /// </summary>
        private string _hist_inclusao_edicao;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string hist_inclusao_edicao
        {
            get
            {
                return _hist_inclusao_edicao;
            }
            set
            {
                hist_inclusao_edicaoChanging(value);
                ReportPropertyChanging("hist_inclusao_edicao");
                // Passing true as the isNullable flag allows null.
                _hist_inclusao_edicao = StructuralObject.SetValidValue(value, true, "hist_inclusao_edicao");
                ReportPropertyChanged("hist_inclusao_edicao");
                hist_inclusao_edicaoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void hist_inclusao_edicaoChanging(string value);
        partial void hist_inclusao_edicaoChanged();

        #endregion

        /// <summary>
        /// A non-nullable int. No setter in this class relates it to codi_conta_comissao_estornado.
        /// </summary>
        private int _codi_conta_comissao_estorno;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_comissao_estorno
        {
            get
            {
                return _codi_conta_comissao_estorno;
            }
            set
            {
                codi_conta_comissao_estornoChanging(value);
                ReportPropertyChanging("codi_conta_comissao_estorno");
                _codi_conta_comissao_estorno = StructuralObject.SetValidValue(value, "codi_conta_comissao_estorno");
                ReportPropertyChanged("codi_conta_comissao_estorno");
                codi_conta_comissao_estornoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_comissao_estornoChanging(int value);
        partial void codi_conta_comissao_estornoChanged();

        #endregion

        /// <summary>
        /// A non-nullable int and one of the ten factory parameters.
        /// </summary>
        private int _codi_conta_comissao_estornado;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_comissao_estornado
        {
            get
            {
                return _codi_conta_comissao_estornado;
            }
            set
            {
                codi_conta_comissao_estornadoChanging(value);
                ReportPropertyChanging("codi_conta_comissao_estornado");
                _codi_conta_comissao_estornado = StructuralObject.SetValidValue(value, "codi_conta_comissao_estornado");
                ReportPropertyChanged("codi_conta_comissao_estornado");
                codi_conta_comissao_estornadoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_comissao_estornadoChanging(int value);
        partial void codi_conta_comissao_estornadoChanged();

        #endregion

        /// <summary>
        /// Backing field for a nullable string.
        /// </summary>
        private string _nume_documento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string nume_documento
        {
            get
            {
                return _nume_documento;
            }
            set
            {
                nume_documentoChanging(value);
                ReportPropertyChanging("nume_documento");
                // Passing true as the isNullable flag allows null.
                _nume_documento = StructuralObject.SetValidValue(value, true, "nume_documento");
                ReportPropertyChanged("nume_documento");
                nume_documentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void nume_documentoChanging(string value);
        partial void nume_documentoChanged();

        #endregion

        /// <summary>
        /// Backing field for a nullable string that the factory method does not set.
        /// </summary>
        private string _hist_movimento;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string hist_movimento
        {
            get
            {
                return _hist_movimento;
            }
            set
            {
                hist_movimentoChanging(value);
                ReportPropertyChanging("hist_movimento");
                // Passing true as the isNullable flag allows null.
                _hist_movimento = StructuralObject.SetValidValue(value, true, "hist_movimento");
                ReportPropertyChanged("hist_movimento");
                hist_movimentoChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void hist_movimentoChanging(string value);
        partial void hist_movimentoChanged();

        #endregion

        /// <summary>
        /// A nullable short. New instances hold null.
        /// </summary>
        private Nullable<short> _codi_empresa;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                codi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                // Null passes through because the property type is Nullable<short>.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                codi_empresaChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_empresaChanging(Nullable<short> value);
        partial void codi_empresaChanged();

        #endregion

        /// <summary>
        /// A non-nullable int. This entity has no navigation property, so the value alone stands
        /// for the link.
        /// </summary>
        private int _codi_conta_pagar;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_pagar
        {
            get
            {
                return _codi_conta_pagar;
            }
            set
            {
                codi_conta_pagarChanging(value);
                ReportPropertyChanging("codi_conta_pagar");
                _codi_conta_pagar = StructuralObject.SetValidValue(value, "codi_conta_pagar");
                ReportPropertyChanged("codi_conta_pagar");
                codi_conta_pagarChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_conta_pagarChanging(int value);
        partial void codi_conta_pagarChanged();

        #endregion

        /// <summary>
        /// A non-nullable int required by the factory method.
        /// </summary>
        private int _codi_parcela_venda;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_parcela_venda
        {
            get
            {
                return _codi_parcela_venda;
            }
            set
            {
                codi_parcela_vendaChanging(value);
                ReportPropertyChanging("codi_parcela_venda");
                // Change notifications fire on every assignment, including one that repeats the
                // current value.
                _codi_parcela_venda = StructuralObject.SetValidValue(value, "codi_parcela_venda");
                ReportPropertyChanged("codi_parcela_venda");
                codi_parcela_vendaChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        partial void codi_parcela_vendaChanging(int value);
        partial void codi_parcela_vendaChanged();

        #endregion

        /// <summary>
        /// A non-nullable int and the last factory parameter.
        /// </summary>
        private int _codi_conta_receber;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                codi_conta_receberChanging(value);
                ReportPropertyChanging("codi_conta_receber");
                // The value is stored as given. No range or existence check happens here.
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                ReportPropertyChanged("codi_conta_receber");
                codi_conta_receberChanged();
            }
        }
        #region Métodos de Modificação Primitivos
    
        /// <summary>
        /// If no part of the partial class implements these, both declarations and their calls in
        /// the setter above are removed.
        /// </summary>
        partial void codi_conta_receberChanging(int value);
        partial void codi_conta_receberChanged();

        #endregion

    
    }
}
