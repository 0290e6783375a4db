/*
 * Maps one row of the CashModelo entity cash_conta_pagar_agrupamento onto an Entity Framework
 * EntityObject. The row is a grouping header with emission and due-date ranges, amounts,
 * percentages and a status, and it links to one geral_relacionamento plus collections of payment
 * and item entities. The static factory fills every non-nullable column through the public setters
 * and leaves the nullable codes and texts null. Every scalar setter runs the same sequence:
 * Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue, field write,
 * ReportPropertyChanged, Changed hook. Navigation properties keep no fields and go through the
 * RelationshipManager by relationship and role names that must match the model.
 */
namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Titanium;
    
    /// <summary>
    /// No Metadoc comments were found for type 'cash_conta_pagar_agrupamento'.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_pagar_agrupamento")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_conta_pagar_agrupamento : EntityObject
    {
        /// <summary>
        /// Create a new cash_conta_pagar_agrupamento object.
        /// </summary>
        /// <param name="codi_conta_pagar_agrupamento">Initial value of the codi_conta_pagar_agrupamento property.</param>
        /// <param name="data_agrupamento">Initial value of the data_agrupamento property.</param>
        /// <param name="data_emissao_inicial">Initial value of the data_emissao_inicial property.</param>
        /// <param name="data_emissao_final">Initial value of the data_emissao_final property.</param>
        /// <param name="data_vencimento_inicial">Initial value of the data_vencimento_inicial property.</param>
        /// <param name="data_vencimento_final">Initial value of the data_vencimento_final property.</param>
        /// <param name="data_vencimento">Initial value of the data_vencimento property.</param>
        /// <param name="data_juros">Initial value of the data_juros property.</param>
        /// <param name="valo_documento">Initial value of the valo_documento property.</param>
        /// <param name="perc_acrescimo">Initial value of the perc_acrescimo property.</param>
        /// <param name="valo_acrescimo">Initial value of the valo_acrescimo property.</param>
        /// <param name="perc_deducao">Initial value of the perc_deducao property.</param>
        /// <param name="valo_deducao">Initial value of the valo_deducao property.</param>
        /// <param name="valo_liquido">Initial value of the valo_liquido property.</param>
        /// <param name="valo_liquidado">Initial value of the valo_liquidado property.</param>
        /// <param name="valo_aberto">Initial value of the valo_aberto property.</param>
        /// <param name="perc_multa">Initial value of the perc_multa property.</param>
        /// <param name="perc_juro_diario">Initial value of the perc_juro_diario property.</param>
        /// <param name="situ_conta">Initial value of the situ_conta property.</param>
        /// <param name="data_pagamento">Initial value of the data_pagamento property.</param>
        public static cash_conta_pagar_agrupamento Createcash_conta_pagar_agrupamento(global::System.Int32 codi_conta_pagar_agrupamento, global::System.DateTime data_agrupamento, global::System.DateTime data_emissao_inicial, global::System.DateTime data_emissao_final, global::System.DateTime data_vencimento_inicial, global::System.DateTime data_vencimento_final, global::System.DateTime data_vencimento, global::System.DateTime data_juros, global::System.Decimal valo_documento, global::System.Decimal perc_acrescimo, global::System.Decimal valo_acrescimo, global::System.Decimal perc_deducao, global::System.Decimal valo_deducao, global::System.Decimal valo_liquido, global::System.Decimal valo_liquidado, global::System.Decimal valo_aberto, global::System.Decimal perc_multa, global::System.Decimal perc_juro_diario, global::System.String situ_conta, global::System.DateTime data_pagamento)
        {
            // Starts from a default instance, where the DateTime fields hold DateTime.MinValue,
            // the decimals 0, and the strings and nullable codes null. Each following line assigns
            // through the public setter, so the partial hooks and both change reports run once per
            // argument rather than the fields being written directly.
            cash_conta_pagar_agrupamento cash_conta_pagar_agrupamento = new cash_conta_pagar_agrupamento();
            // The key setter ignores a value equal to the current one. A
            // codi_conta_pagar_agrupamento of 0 therefore leaves the field at its default 0
            // without calling Oncodi_conta_pagar_agrupamentoChanging or either change report. Any
            // other value, such as 15, runs the full sequence.
            cash_conta_pagar_agrupamento.codi_conta_pagar_agrupamento = codi_conta_pagar_agrupamento;
            cash_conta_pagar_agrupamento.data_agrupamento = data_agrupamento;
            // Neither range is validated. Nothing checks that data_emissao_inicial precedes
            // data_emissao_final or that data_vencimento_inicial precedes data_vencimento_final,
            // so an inverted range is stored exactly as passed.
            cash_conta_pagar_agrupamento.data_emissao_inicial = data_emissao_inicial;
            cash_conta_pagar_agrupamento.data_emissao_final = data_emissao_final;
            cash_conta_pagar_agrupamento.data_vencimento_inicial = data_vencimento_inicial;
            cash_conta_pagar_agrupamento.data_vencimento_final = data_vencimento_final;
            // data_vencimento is likewise not compared with the due-date range assigned just
            // above; a date outside it is kept unchanged.
            cash_conta_pagar_agrupamento.data_vencimento = data_vencimento;
            cash_conta_pagar_agrupamento.data_juros = data_juros;
            // Amounts and percentages are stored independently: no line derives valo_acrescimo
            // from perc_acrescimo or valo_deducao from perc_deducao. For example, valo_documento
            // 100, perc_acrescimo 10 and valo_acrescimo 3 are all accepted together as given.
            cash_conta_pagar_agrupamento.valo_documento = valo_documento;
            cash_conta_pagar_agrupamento.perc_acrescimo = perc_acrescimo;
            cash_conta_pagar_agrupamento.valo_acrescimo = valo_acrescimo;
            cash_conta_pagar_agrupamento.perc_deducao = perc_deducao;
            cash_conta_pagar_agrupamento.valo_deducao = valo_deducao;
            cash_conta_pagar_agrupamento.valo_liquido = valo_liquido;
            cash_conta_pagar_agrupamento.valo_liquidado = valo_liquidado;
            // valo_aberto is not computed from valo_liquido and valo_liquidado here. With
            // valo_liquido 90 and valo_liquidado 30, whatever figure the caller passes (60, 0 or
            // any other) is stored unchanged.
            cash_conta_pagar_agrupamento.valo_aberto = valo_aberto;
            cash_conta_pagar_agrupamento.perc_multa = perc_multa;
            cash_conta_pagar_agrupamento.perc_juro_diario = perc_juro_diario;
            // situ_conta is the only string parameter and its column is non-nullable.
            // SetValidValue rejects a null here, so the factory throws before returning and no
            // half-filled object reaches the caller.
            cash_conta_pagar_agrupamento.situ_conta = situ_conta;
            cash_conta_pagar_agrupamento.data_pagamento = data_pagamento;
            // codi_empresa, codi_relacionamento, both carteira codes, obse_documento and
            // titu_agrupamento are not parameters, so they stay null on the returned object. The
            // geral_relacionamento reference and both collections are also left without related
            // entities.
            return cash_conta_pagar_agrupamento;
        }
        /// <summary>
        /// No Metadoc comments were found for property 'codi_conta_pagar_agrupamento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_pagar_agrupamento
        {
            get
            {
                return _codi_conta_pagar_agrupamento;
            }
            set
            {
                // Only the key setter compares before writing, so assigning the value it already
                // holds does nothing at all. Every other setter in this class reports a change on
                // each assignment, even an identical one.
                if (_codi_conta_pagar_agrupamento != value)
                {
                    // The Changing hook receives the new value while the field still holds the old
                    // one. If an implementation of it throws, neither change report is made and
                    // the field keeps its value.
                    Oncodi_conta_pagar_agrupamentoChanging(value);
                    ReportPropertyChanging("codi_conta_pagar_agrupamento");
                    // For Int32, DateTime, Decimal and their nullable forms, SetValidValue returns
                    // the value unchanged. The only overloads in this class that can reject input
                    // are the string ones with an explicit nullability flag, further down.
                    _codi_conta_pagar_agrupamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_agrupamento");
                    // The change is reported only after the field is written, so anything reacting
                    // to ReportPropertyChanged reads the new value through the getter.
                    ReportPropertyChanged("codi_conta_pagar_agrupamento");
                    Oncodi_conta_pagar_agrupamentoChanged();
                }
            }
        }
        /// <summary>
        /// Backing field of the entity key (EntityKeyProperty=true). The item entity's nullable
        /// codi_conta_pagar_agrupamento column uses the same Int32 type, so it can carry any value
        /// held here.
        /// </summary>
        private global::System.Int32 _codi_conta_pagar_agrupamento;
        /// <summary>
        /// These are partial method declarations. If no other part of this partial class supplies a
        /// body, C# drops the declaration and every call to it, so the hooks cost nothing until
        /// implemented.
        /// </summary>
        partial void Oncodi_conta_pagar_agrupamentoChanging(global::System.Int32 value);
        partial void Oncodi_conta_pagar_agrupamentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'codi_empresa'.
        /// </summary>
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
                // This setter has no equality guard, unlike the key. Writing the current value
                // again still calls the hooks and raises both ReportPropertyChanging and
                // ReportPropertyChanged.
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        /// <summary>
        /// Nullable Int16: null stands for an empty column. A factory-made instance keeps null here
        /// because the factory takes no argument for it.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'codi_relacionamento'.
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
                // Assigning null is valid here and is reported as a change exactly like a numeric
                // value.
                Oncodi_relacionamentoChanging(value);
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
                Oncodi_relacionamentoChanged();
            }
        }
        /// <summary>
        /// Int16 is narrower than this entity's Int32 key, so values outside -32768 to 32767 cannot
        /// reach this field without an explicit cast by the caller.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_relacionamento;
        partial void Oncodi_relacionamentoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_relacionamentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'codi_carteira_cobranca_agrupar'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_carteira_cobranca_agrupar
        {
            get
            {
                return _codi_carteira_cobranca_agrupar;
            }
            set
            {
                // The two carteira codes are separate nullable Int16 columns, and neither setter
                // reads the other. Either one can be set or cleared alone, and both may hold the
                // same number.
                Oncodi_carteira_cobranca_agruparChanging(value);
                ReportPropertyChanging("codi_carteira_cobranca_agrupar");
                _codi_carteira_cobranca_agrupar = StructuralObject.SetValidValue(value, "codi_carteira_cobranca_agrupar");
                ReportPropertyChanged("codi_carteira_cobranca_agrupar");
                Oncodi_carteira_cobranca_agruparChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_carteira_cobranca_agrupar;
        partial void Oncodi_carteira_cobranca_agruparChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_carteira_cobranca_agruparChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'codi_carteira_cobranca'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_carteira_cobranca
        {
            get
            {
                return _codi_carteira_cobranca;
            }
            set
            {
                // Same sequence as codi_carteira_cobranca_agrupar; a null clears the column and
                // still raises both change reports.
                Oncodi_carteira_cobrancaChanging(value);
                ReportPropertyChanging("codi_carteira_cobranca");
                _codi_carteira_cobranca = StructuralObject.SetValidValue(value, "codi_carteira_cobranca");
                ReportPropertyChanged("codi_carteira_cobranca");
                Oncodi_carteira_cobrancaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_carteira_cobranca;
        partial void Oncodi_carteira_cobrancaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_carteira_cobrancaChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_agrupamento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_agrupamento
        {
            get
            {
                return _data_agrupamento;
            }
            set
            {
                // DateTime is non-nullable, so this column never holds null. A factory-made entity
                // carries the caller's date, while a default-constructed one holds
                // DateTime.MinValue until assigned.
                Ondata_agrupamentoChanging(value);
                ReportPropertyChanging("data_agrupamento");
                _data_agrupamento = StructuralObject.SetValidValue(value, "data_agrupamento");
                ReportPropertyChanged("data_agrupamento");
                Ondata_agrupamentoChanged();
            }
        }
        private global::System.DateTime _data_agrupamento;
        partial void Ondata_agrupamentoChanging(global::System.DateTime value);
        partial void Ondata_agrupamentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_emissao_inicial'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_emissao_inicial
        {
            get
            {
                return _data_emissao_inicial;
            }
            set
            {
                // Each date setter reads no other field. Assigning data_emissao_inicial before or
                // after data_emissao_final gives the same stored result.
                Ondata_emissao_inicialChanging(value);
                ReportPropertyChanging("data_emissao_inicial");
                _data_emissao_inicial = StructuralObject.SetValidValue(value, "data_emissao_inicial");
                ReportPropertyChanged("data_emissao_inicial");
                Ondata_emissao_inicialChanged();
            }
        }
        private global::System.DateTime _data_emissao_inicial;
        partial void Ondata_emissao_inicialChanging(global::System.DateTime value);
        partial void Ondata_emissao_inicialChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_emissao_final'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_emissao_final
        {
            get
            {
                return _data_emissao_final;
            }
            set
            {
                Ondata_emissao_finalChanging(value);
                ReportPropertyChanging("data_emissao_final");
                _data_emissao_final = StructuralObject.SetValidValue(value, "data_emissao_final");
                ReportPropertyChanged("data_emissao_final");
                Ondata_emissao_finalChanged();
            }
        }
        private global::System.DateTime _data_emissao_final;
        partial void Ondata_emissao_finalChanging(global::System.DateTime value);
        partial void Ondata_emissao_finalChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_vencimento_inicial'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_vencimento_inicial
        {
            get
            {
                return _data_vencimento_inicial;
            }
            set
            {
                // The time-of-day part is kept as given rather than truncated to a date. Two
                // values on the same calendar day can therefore differ when compared.
                Ondata_vencimento_inicialChanging(value);
                ReportPropertyChanging("data_vencimento_inicial");
                _data_vencimento_inicial = StructuralObject.SetValidValue(value, "data_vencimento_inicial");
                ReportPropertyChanged("data_vencimento_inicial");
                Ondata_vencimento_inicialChanged();
            }
        }
        private global::System.DateTime _data_vencimento_inicial;
        partial void Ondata_vencimento_inicialChanging(global::System.DateTime value);
        partial void Ondata_vencimento_inicialChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_vencimento_final'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_vencimento_final
        {
            get
            {
                return _data_vencimento_final;
            }
            set
            {
                // Like the other bounds, this stores its value without looking at data_vencimento
                // or data_vencimento_inicial.
                Ondata_vencimento_finalChanging(value);
                ReportPropertyChanging("data_vencimento_final");
                _data_vencimento_final = StructuralObject.SetValidValue(value, "data_vencimento_final");
                ReportPropertyChanged("data_vencimento_final");
                Ondata_vencimento_finalChanged();
            }
        }
        private global::System.DateTime _data_vencimento_final;
        partial void Ondata_vencimento_finalChanging(global::System.DateTime value);
        partial void Ondata_vencimento_finalChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_vencimento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_vencimento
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
        private global::System.DateTime _data_vencimento;
        partial void Ondata_vencimentoChanging(global::System.DateTime value);
        partial void Ondata_vencimentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_juros'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_juros
        {
            get
            {
                return _data_juros;
            }
            set
            {
                // This class performs no interest calculation with data_juros. It is stored apart
                // from perc_juro_diario and data_vencimento.
                Ondata_jurosChanging(value);
                ReportPropertyChanging("data_juros");
                _data_juros = StructuralObject.SetValidValue(value, "data_juros");
                ReportPropertyChanged("data_juros");
                Ondata_jurosChanged();
            }
        }
        private global::System.DateTime _data_juros;
        partial void Ondata_jurosChanging(global::System.DateTime value);
        partial void Ondata_jurosChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_documento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_documento
        {
            get
            {
                return _valo_documento;
            }
            set
            {
                Onvalo_documentoChanging(value);
                ReportPropertyChanging("valo_documento");
                // Decimal keeps amounts exactly in base 10, so a value such as 0.10 keeps its
                // cents without binary rounding error.
                _valo_documento = StructuralObject.SetValidValue(value, "valo_documento");
                ReportPropertyChanged("valo_documento");
                Onvalo_documentoChanged();
            }
        }
        private global::System.Decimal _valo_documento;
        partial void Onvalo_documentoChanging(global::System.Decimal value);
        partial void Onvalo_documentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'perc_acrescimo'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_acrescimo
        {
            get
            {
                return _perc_acrescimo;
            }
            set
            {
                // Any decimal is accepted, including negatives and values above 100; no range
                // check applies to the percentage fields.
                Onperc_acrescimoChanging(value);
                ReportPropertyChanging("perc_acrescimo");
                _perc_acrescimo = StructuralObject.SetValidValue(value, "perc_acrescimo");
                ReportPropertyChanged("perc_acrescimo");
                Onperc_acrescimoChanged();
            }
        }
        private global::System.Decimal _perc_acrescimo;
        partial void Onperc_acrescimoChanging(global::System.Decimal value);
        partial void Onperc_acrescimoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_acrescimo'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_acrescimo
        {
            get
            {
                return _valo_acrescimo;
            }
            set
            {
                // Changing perc_acrescimo does not update valo_acrescimo, nor the reverse. Each
                // decimal setter writes only its own field.
                Onvalo_acrescimoChanging(value);
                ReportPropertyChanging("valo_acrescimo");
                _valo_acrescimo = StructuralObject.SetValidValue(value, "valo_acrescimo");
                ReportPropertyChanged("valo_acrescimo");
                Onvalo_acrescimoChanged();
            }
        }
        private global::System.Decimal _valo_acrescimo;
        partial void Onvalo_acrescimoChanging(global::System.Decimal value);
        partial void Onvalo_acrescimoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'perc_deducao'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_deducao
        {
            get
            {
                return _perc_deducao;
            }
            set
            {
                Onperc_deducaoChanging(value);
                ReportPropertyChanging("perc_deducao");
                _perc_deducao = StructuralObject.SetValidValue(value, "perc_deducao");
                ReportPropertyChanged("perc_deducao");
                Onperc_deducaoChanged();
            }
        }
        private global::System.Decimal _perc_deducao;
        partial void Onperc_deducaoChanging(global::System.Decimal value);
        partial void Onperc_deducaoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_deducao'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_deducao
        {
            get
            {
                return _valo_deducao;
            }
            set
            {
                // A change to valo_deducao leaves valo_liquido and valo_aberto as they were; those
                // must be assigned separately if they are to reflect it.
                Onvalo_deducaoChanging(value);
                ReportPropertyChanging("valo_deducao");
                _valo_deducao = StructuralObject.SetValidValue(value, "valo_deducao");
                ReportPropertyChanged("valo_deducao");
                Onvalo_deducaoChanged();
            }
        }
        private global::System.Decimal _valo_deducao;
        partial void Onvalo_deducaoChanging(global::System.Decimal value);
        partial void Onvalo_deducaoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_liquido'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_liquido
        {
            get
            {
                return _valo_liquido;
            }
            set
            {
                Onvalo_liquidoChanging(value);
                ReportPropertyChanging("valo_liquido");
                _valo_liquido = StructuralObject.SetValidValue(value, "valo_liquido");
                ReportPropertyChanged("valo_liquido");
                Onvalo_liquidoChanged();
            }
        }
        private global::System.Decimal _valo_liquido;
        partial void Onvalo_liquidoChanging(global::System.Decimal value);
        partial void Onvalo_liquidoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_liquidado'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_liquidado
        {
            get
            {
                return _valo_liquidado;
            }
            set
            {
                Onvalo_liquidadoChanging(value);
                ReportPropertyChanging("valo_liquidado");
                _valo_liquidado = StructuralObject.SetValidValue(value, "valo_liquidado");
                ReportPropertyChanged("valo_liquidado");
                Onvalo_liquidadoChanged();
            }
        }
        private global::System.Decimal _valo_liquidado;
        partial void Onvalo_liquidadoChanging(global::System.Decimal value);
        partial void Onvalo_liquidadoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_aberto'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_aberto
        {
            get
            {
                return _valo_aberto;
            }
            set
            {
                // valo_aberto is an independent column with no link to valo_liquidado in this
                // class; assigning either one leaves the other unchanged.
                Onvalo_abertoChanging(value);
                ReportPropertyChanging("valo_aberto");
                _valo_aberto = StructuralObject.SetValidValue(value, "valo_aberto");
                ReportPropertyChanged("valo_aberto");
                Onvalo_abertoChanged();
            }
        }
        private global::System.Decimal _valo_aberto;
        partial void Onvalo_abertoChanging(global::System.Decimal value);
        partial void Onvalo_abertoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'perc_multa'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_multa
        {
            get
            {
                return _perc_multa;
            }
            set
            {
                // perc_multa and perc_juro_diario are kept as plain figures, and this class
                // applies neither of them to any amount.
                Onperc_multaChanging(value);
                ReportPropertyChanging("perc_multa");
                _perc_multa = StructuralObject.SetValidValue(value, "perc_multa");
                ReportPropertyChanged("perc_multa");
                Onperc_multaChanged();
            }
        }
        private global::System.Decimal _perc_multa;
        partial void Onperc_multaChanging(global::System.Decimal value);
        partial void Onperc_multaChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'perc_juro_diario'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_juro_diario
        {
            get
            {
                return _perc_juro_diario;
            }
            set
            {
                Onperc_juro_diarioChanging(value);
                ReportPropertyChanging("perc_juro_diario");
                _perc_juro_diario = StructuralObject.SetValidValue(value, "perc_juro_diario");
                ReportPropertyChanged("perc_juro_diario");
                Onperc_juro_diarioChanged();
            }
        }
        private global::System.Decimal _perc_juro_diario;
        partial void Onperc_juro_diarioChanging(global::System.Decimal value);
        partial void Onperc_juro_diarioChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'situ_conta'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String situ_conta
        {
            get
            {
                return _situ_conta;
            }
            set
            {
                Onsitu_contaChanging(value);
                ReportPropertyChanging("situ_conta");
                // The false argument marks the column as non-nullable, so a null throws from
                // SetValidValue. By then Onsitu_contaChanging and ReportPropertyChanging have
                // already run, while the field and ReportPropertyChanged are never reached,
                // leaving the old value in place.
                _situ_conta = StructuralObject.SetValidValue(value, false, "situ_conta");
                ReportPropertyChanged("situ_conta");
                Onsitu_contaChanged();
            }
        }
        /// <summary>
        /// On a default-constructed instance this field is null despite the non-nullable mapping,
        /// because only the setter enforces the rule. Instances made through the factory always
        /// pass through it.
        /// </summary>
        private global::System.String _situ_conta;
        partial void Onsitu_contaChanging(global::System.String value);
        partial void Onsitu_contaChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'obse_documento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_documento
        {
            get
            {
                return _obse_documento;
            }
            set
            {
                Onobse_documentoChanging(value);
                ReportPropertyChanging("obse_documento");
                // The true argument allows null, so clearing the observation text is accepted and
                // reported like any other assignment.
                _obse_documento = StructuralObject.SetValidValue(value, true, "obse_documento");
                ReportPropertyChanged("obse_documento");
                Onobse_documentoChanged();
            }
        }
        private global::System.String _obse_documento;
        partial void Onobse_documentoChanging(global::System.String value);
        partial void Onobse_documentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'titu_agrupamento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String titu_agrupamento
        {
            get
            {
                return _titu_agrupamento;
            }
            set
            {
                Ontitu_agrupamentoChanging(value);
                ReportPropertyChanging("titu_agrupamento");
                // Nullable text as well: a null passes SetValidValue and is stored, matching the
                // IsNullable=true mapping above.
                _titu_agrupamento = StructuralObject.SetValidValue(value, true, "titu_agrupamento");
                ReportPropertyChanged("titu_agrupamento");
                Ontitu_agrupamentoChanged();
            }
        }
        private global::System.String _titu_agrupamento;
        partial void Ontitu_agrupamentoChanging(global::System.String value);
        partial void Ontitu_agrupamentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'data_pagamento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime data_pagamento
        {
            get
            {
                return _data_pagamento;
            }
            set
            {
                Ondata_pagamentoChanging(value);
                ReportPropertyChanging("data_pagamento");
                // This date is non-nullable, unlike obse_documento and titu_agrupamento. The
                // factory requires a value, and null is not available to mark it as unset.
                _data_pagamento = StructuralObject.SetValidValue(value, "data_pagamento");
                ReportPropertyChanged("data_pagamento");
                Ondata_pagamentoChanged();
            }
        }
        private global::System.DateTime _data_pagamento;
        partial void Ondata_pagamentoChanging(global::System.DateTime value);
        partial void Ondata_pagamentoChanged();

        #region Navigation Properties
    
        /// <summary>
        /// No Metadoc comments were found for property 'geral_relacionamento'.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "geral_relacionamentocash_conta_pagar_agrupamento", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get
            {
                // Reads the related geral_relacionamento through the EntityReference for this
                // relationship and role. Value is null when no entity is related or none has been
                // loaded into the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_conta_pagar_agrupamento", "geral_relacionamento").Value;
            }
            // Assigning Value relates the given entity through the RelationshipManager, and
            // assigning null removes the relation. The codi_relacionamento column is a separate
            // property this setter does not write.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_conta_pagar_agrupamento", "geral_relacionamento").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc comments were found for property 'geral_relacionamentoReference'.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get
            {
                // Returns the EntityReference object itself, whose Load, IsLoaded and EntityKey
                // members give control over loading. It uses the same relationship and role
                // strings as geral_relacionamento, so both properties address one reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_conta_pagar_agrupamento", "geral_relacionamento");
            }
            set
            {
                // A null assignment is silently ignored and the existing reference stays. A
                // non-null EntityReference is handed to InitializeRelatedReference to become this
                // entity's reference object, which is not the same as changing the related entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("CashModelo.geral_relacionamentocash_conta_pagar_agrupamento", "geral_relacionamento", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadoc comments were found for property 'cash_conta_pagar_agrupamento_pagamento'.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento_pagamento")]
        public EntityCollection<cash_conta_pagar_agrupamento_pagamento> cash_conta_pagar_agrupamento_pagamento
        {
            get
            {
                // Returns the live EntityCollection of payment entities for this grouping; adding
                // or removing through it changes the relationship itself. It is empty until
                // related entities are attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_agrupamento_pagamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento_pagamento");
            }
            set
            {
                // As with the reference setter, null is ignored. A non-null collection goes to
                // InitializeRelatedCollection instead of replacing the items one by one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_agrupamento_pagamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_pagamento", "cash_conta_pagar_agrupamento_pagamento", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadoc comments were found for property 'cash_conta_pagar_agrupamento_item'.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento_item")]
        public EntityCollection<cash_conta_pagar_agrupamento_item> cash_conta_pagar_agrupamento_item
        {
            get
            {
                // This relationship name is the one the item entity's cash_conta_pagar_agrupamento
                // reference uses, so both are views of one association. Adding an item here
                // relates that item's reference to this grouping, and setting an item's reference
                // adds it here.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar_agrupamento_item>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento_item");
            }
            set
            {
                // Null is ignored. A non-null EntityCollection is installed through
                // InitializeRelatedCollection under the same relationship and role names as the
                // getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar_agrupamento_item>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento_item", value);
                }
            }
        }

        #endregion

    }
}
