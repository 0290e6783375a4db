/*
 * Holds one row of a settings entity for the Entity Framework: a short-integer key, one nullable
 * string and many nullable Int16 values, each behind a property that reports changes to the
 * entity's change tracker. Every setter runs the same steps in order: a partial "changing" hook,
 * ReportPropertyChanging, storing through StructuralObject.SetValidValue, ReportPropertyChanged,
 * then a partial "changed" hook. The static factory fills only the key, so every other value
 * starts null until it is assigned or loaded. Only the key setter skips an assignment equal to the
 * current value. All the other setters report even an identical assignment.
 */
namespace Cash
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_cheque_proprio_layout")]
    public partial class cash_cheque_proprio_layout : EntityObject
    {
        /// <summary>
        /// Create a new cash_cheque_proprio_layout object.
        /// </summary>
        /// <param name="codi_cheque_proprio_layout">Initial value of the codi_cheque_proprio_layout property.</param>
        public static cash_cheque_proprio_layout Createcash_cheque_proprio_layout(global::System.Int16 codi_cheque_proprio_layout)
        {
            // Builds a detached instance and sets only the key. For example,
            // Createcash_cheque_proprio_layout(7) yields codi_cheque_proprio_layout 7, with
            // nome_layout and every nullable Int16 still null.
            cash_cheque_proprio_layout cash_cheque_proprio_layout = new cash_cheque_proprio_layout();
            // Assigns through the property rather than the field, so the hooks and tracker reports
            // run. With an argument of 0 they don't run: the field already starts at 0, so the
            // setter's guard is false and the key just stays 0.
            cash_cheque_proprio_layout.codi_cheque_proprio_layout = codi_cheque_proprio_layout;
            return cash_cheque_proprio_layout;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_cheque_proprio_layout
        {
            get
            {
                // Returns the field directly, so reading the key never raises a notification or
                // touches the tracker.
                return _codi_cheque_proprio_layout;
            }
            set
            {
                // Equality guard: assigning the key its current value does nothing at all. No
                // hooks run and the tracker receives no report for the key member.
                if (_codi_cheque_proprio_layout != value)
                {
                    // Runs before the tracker hears of the change. If no other part of this
                    // partial class gives it a body, the call disappears and nothing runs here.
                    Onicodi_cheque_proprio_layoutChanging(value);
                    // Must come before the assignment so the tracker can observe the value about
                    // to be replaced. If this moved after the next line, the change would be
                    // reported only after the old value was already overwritten.
                    ReportPropertyChanging("codi_cheque_proprio_layout");
                    // For a non-nullable Int16 there is nothing to reject, so the value is stored
                    // as given. The only limit is Int16's own range, −32768 to 32767.
                    _codi_cheque_proprio_layout = StructuralObject.SetValidValue(value, "codi_cheque_proprio_layout");
                    // Raised only after the field holds the new value, so a PropertyChanged
                    // listener that reads codi_cheque_proprio_layout sees the updated key.
                    ReportPropertyChanged("codi_cheque_proprio_layout");
                    // Last step, so an implementation of this hook sees the stored value after
                    // both notifications have already gone out.
                    Onicodi_cheque_proprio_layoutChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key. It is 0 until the factory, the setter or loading from
        /// the store assigns it.
        /// </summary>
        private global::System.Int16 _codi_cheque_proprio_layout;
        /// <summary>
        /// Partial hooks return void and can't replace the incoming value. If the changing hook
        /// throws, the setter stops before anything is reported or stored.
        /// </summary>
        partial void Onicodi_cheque_proprio_layoutChanging(global::System.Int16 value);
        partial void Onicodi_cheque_proprio_layoutChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_layout
        {
            get
            {
                return _nome_layout;
            }
            set
            {
                // Unlike the key, this setter has no equality check, so assigning the same string
                // again still runs both hooks and both tracker reports.
                Onome_layoutChanging(value);
                ReportPropertyChanging("nome_layout");
                // The true argument accepts null, matching IsNullable=true on the attribute. With
                // false, SetValidValue would reject a null string instead of storing it.
                _nome_layout = StructuralObject.SetValidValue(value, true, "nome_layout");
                ReportPropertyChanged("nome_layout");
                Onome_layoutChanged();
            }
        }
        /// <summary>
        /// Null on a fresh instance, because the factory never sets it.
        /// </summary>
        private global::System.String _nome_layout;
        partial void Onome_layoutChanging(global::System.String value);
        partial void Onome_layoutChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_valor
        {
            get
            {
                return _nume_coluna_valor;
            }
            set
            {
                Onume_coluna_valorChanging(value);
                ReportPropertyChanging("nume_coluna_valor");
                // SetValidValue on Nullable<Int16> accepts null and any short, so no presence or
                // range check happens here. Setting null clears a previously stored value, such as
                // 12, through the same report sequence.
                _nume_coluna_valor = StructuralObject.SetValidValue(value, "nume_coluna_valor");
                ReportPropertyChanged("nume_coluna_valor");
                Onume_coluna_valorChanged();
            }
        }
        /// <summary>
        /// Null by default, as is every nullable backing field in this class.
        /// </summary>
        private Nullable<global::System.Int16> _nume_coluna_valor;
        partial void Onume_coluna_valorChanging(Nullable<global::System.Int16> value);
        partial void Onume_coluna_valorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_extenso_1
        {
            get
            {
                return _nume_coluna_extenso_1;
            }
            set
            {
                Onume_coluna_extenso_1Changing(value);
                ReportPropertyChanging("nume_coluna_extenso_1");
                // The name strings passed to ReportPropertyChanging and ReportPropertyChanged must
                // match this property's name exactly. Otherwise the tracker and PropertyChanged
                // listeners can't tie the report to this member.
                _nume_coluna_extenso_1 = StructuralObject.SetValidValue(value, "nume_coluna_extenso_1");
                ReportPropertyChanged("nume_coluna_extenso_1");
                Onume_coluna_extenso_1Changed();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_extenso_1;
        partial void Onume_coluna_extenso_1Changing(Nullable<global::System.Int16> value);
        partial void Onume_coluna_extenso_1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_extenso_2
        {
            get
            {
                return _nume_coluna_extenso_2;
            }
            set
            {
                Onume_coluna_extenso_2Changing(value);
                ReportPropertyChanging("nume_coluna_extenso_2");
                // Assigning 4 and then 4 again produces two complete rounds of hooks and reports,
                // because nothing compares the value with _nume_coluna_extenso_2 first.
                _nume_coluna_extenso_2 = StructuralObject.SetValidValue(value, "nume_coluna_extenso_2");
                ReportPropertyChanged("nume_coluna_extenso_2");
                Onume_coluna_extenso_2Changed();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_extenso_2;
        partial void Onume_coluna_extenso_2Changing(Nullable<global::System.Int16> value);
        partial void Onume_coluna_extenso_2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_favorecido
        {
            get
            {
                return _nume_coluna_favorecido;
            }
            set
            {
                Onume_coluna_favorecidoChanging(value);
                ReportPropertyChanging("nume_coluna_favorecido");
                // Null is accepted, so clearing this value goes through the same hook-and-report
                // sequence as any other change.
                _nume_coluna_favorecido = StructuralObject.SetValidValue(value, "nume_coluna_favorecido");
                ReportPropertyChanged("nume_coluna_favorecido");
                Onume_coluna_favorecidoChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_favorecido;
        partial void Onume_coluna_favorecidoChanging(Nullable<global::System.Int16> value);
        partial void Onume_coluna_favorecidoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_cidade
        {
            get
            {
                return _nume_coluna_cidade;
            }
            set
            {
                Onume_coluna_cidadeChanging(value);
                ReportPropertyChanging("nume_coluna_cidade");
                _nume_coluna_cidade = StructuralObject.SetValidValue(value, "nume_coluna_cidade");
                ReportPropertyChanged("nume_coluna_cidade");
                Onume_coluna_cidadeChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_cidade;
        partial void Onume_coluna_cidadeChanging(Nullable<global::System.Int16> value);
        partial void Onume_coluna_cidadeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_dia
        {
            get
            {
                return _nume_coluna_dia;
            }
            set
            {
                Onume_coluna_diaChanging(value);
                ReportPropertyChanging("nume_coluna_dia");
                // Setting a value and then null produces two report rounds. After the second round
                // the stored state is null, the same as on a fresh instance.
                _nume_coluna_dia = StructuralObject.SetValidValue(value, "nume_coluna_dia");
                ReportPropertyChanged("nume_coluna_dia");
                Onume_coluna_diaChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_dia;
        partial void Onume_coluna_diaChanging(Nullable<global::System.Int16> value);
        partial void Onume_coluna_diaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_mes
        {
            get
            {
                return _nume_coluna_mes;
            }
            set
            {
                Onume_coluna_mesChanging(value);
                ReportPropertyChanging("nume_coluna_mes");
                // An implementation of this hook in another part of the partial class must repeat
                // this exact name and the Nullable<Int16> parameter to run at this point.
                _nume_coluna_mes = StructuralObject.SetValidValue(value, "nume_coluna_mes");
                ReportPropertyChanged("nume_coluna_mes");
                Onume_coluna_mesChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_mes;
        partial void Onume_coluna_mesChanging(Nullable<global::System.Int16> value);
        partial void Onume_coluna_mesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_ano
        {
            get
            {
                return _nume_coluna_ano;
            }
            set
            {
                Onume_coluna_anoChanging(value);
                ReportPropertyChanging("nume_coluna_ano");
                _nume_coluna_ano = StructuralObject.SetValidValue(value, "nume_coluna_ano");
                ReportPropertyChanged("nume_coluna_ano");
                Onume_coluna_anoChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_ano;
        partial void Onume_coluna_anoChanging(Nullable<global::System.Int16> value);
        partial void Onume_coluna_anoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_coluna_observacao
        {
            get
            {
                return _nume_coluna_observacao;
            }
            set
            {
                Onume_coluna_observacaoChanging(value);
                ReportPropertyChanging("nume_coluna_observacao");
                _nume_coluna_observacao = StructuralObject.SetValidValue(value, "nume_coluna_observacao");
                ReportPropertyChanged("nume_coluna_observacao");
                Onume_coluna_observacaoChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_coluna_observacao;
        partial void Onume_coluna_observacaoChanging(Nullable<global::System.Int16> value);
        partial void Onume_coluna_observacaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> qtde_digito_ano
        {
            get
            {
                return _qtde_digito_ano;
            }
            set
            {
                // Stored unchecked: 0, negative numbers or any other short reach the field as
                // given.
                Onqtde_digito_anoChanging(value);
                ReportPropertyChanging("qtde_digito_ano");
                _qtde_digito_ano = StructuralObject.SetValidValue(value, "qtde_digito_ano");
                ReportPropertyChanged("qtde_digito_ano");
                Onqtde_digito_anoChanged();
            }
        }
        private Nullable<global::System.Int16> _qtde_digito_ano;
        partial void Onqtde_digito_anoChanging(Nullable<global::System.Int16> value);
        partial void Onqtde_digito_anoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_valor
        {
            get
            {
                return _nume_linha_valor;
            }
            set
            {
                // The reports carry only the member name. Listeners read the new value from the
                // property after ReportPropertyChanged.
                Onume_linha_valorChanging(value);
                ReportPropertyChanging("nume_linha_valor");
                _nume_linha_valor = StructuralObject.SetValidValue(value, "nume_linha_valor");
                ReportPropertyChanged("nume_linha_valor");
                Onume_linha_valorChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_valor;
        partial void Onume_linha_valorChanging(Nullable<global::System.Int16> value);
        partial void Onume_linha_valorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_extenso_1
        {
            get
            {
                return _nume_linha_extenso_1;
            }
            set
            {
                Onume_linha_extenso_1Changing(value);
                ReportPropertyChanging("nume_linha_extenso_1");
                _nume_linha_extenso_1 = StructuralObject.SetValidValue(value, "nume_linha_extenso_1");
                ReportPropertyChanged("nume_linha_extenso_1");
                Onume_linha_extenso_1Changed();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_extenso_1;
        partial void Onume_linha_extenso_1Changing(Nullable<global::System.Int16> value);
        partial void Onume_linha_extenso_1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_extenso_2
        {
            get
            {
                return _nume_linha_extenso_2;
            }
            set
            {
                Onume_linha_extenso_2Changing(value);
                ReportPropertyChanging("nume_linha_extenso_2");
                _nume_linha_extenso_2 = StructuralObject.SetValidValue(value, "nume_linha_extenso_2");
                ReportPropertyChanged("nume_linha_extenso_2");
                Onume_linha_extenso_2Changed();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_extenso_2;
        partial void Onume_linha_extenso_2Changing(Nullable<global::System.Int16> value);
        partial void Onume_linha_extenso_2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_favorecido
        {
            get
            {
                return _nume_linha_favorecido;
            }
            set
            {
                Onume_linha_favorecidoChanging(value);
                ReportPropertyChanging("nume_linha_favorecido");
                _nume_linha_favorecido = StructuralObject.SetValidValue(value, "nume_linha_favorecido");
                ReportPropertyChanged("nume_linha_favorecido");
                Onume_linha_favorecidoChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_favorecido;
        partial void Onume_linha_favorecidoChanging(Nullable<global::System.Int16> value);
        partial void Onume_linha_favorecidoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_cidade_data
        {
            get
            {
                return _nume_linha_cidade_data;
            }
            set
            {
                Onume_linha_cidade_dataChanging(value);
                ReportPropertyChanging("nume_linha_cidade_data");
                _nume_linha_cidade_data = StructuralObject.SetValidValue(value, "nume_linha_cidade_data");
                ReportPropertyChanged("nume_linha_cidade_data");
                Onume_linha_cidade_dataChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_cidade_data;
        partial void Onume_linha_cidade_dataChanging(Nullable<global::System.Int16> value);
        partial void Onume_linha_cidade_dataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_observacao
        {
            get
            {
                return _nume_linha_observacao;
            }
            set
            {
                Onume_linha_observacaoChanging(value);
                ReportPropertyChanging("nume_linha_observacao");
                // The hooks receive only the incoming value. Code that needs the previous value
                // can read _nume_linha_observacao inside the changing hook, before the assignment
                // happens.
                _nume_linha_observacao = StructuralObject.SetValidValue(value, "nume_linha_observacao");
                ReportPropertyChanged("nume_linha_observacao");
                Onume_linha_observacaoChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_observacao;
        partial void Onume_linha_observacaoChanging(Nullable<global::System.Int16> value);
        partial void Onume_linha_observacaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_folha
        {
            get
            {
                return _nume_linha_folha;
            }
            set
            {
                Onume_linha_folhaChanging(value);
                ReportPropertyChanging("nume_linha_folha");
                // If the changing hook throws, neither report runs and _nume_linha_folha keeps its
                // old value, because the hook is the first step.
                _nume_linha_folha = StructuralObject.SetValidValue(value, "nume_linha_folha");
                ReportPropertyChanged("nume_linha_folha");
                Onume_linha_folhaChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_folha;
        partial void Onume_linha_folhaChanging(Nullable<global::System.Int16> value);
        partial void Onume_linha_folhaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_linha_pagina
        {
            get
            {
                return _nume_linha_pagina;
            }
            set
            {
                Onume_linha_paginaChanging(value);
                ReportPropertyChanging("nume_linha_pagina");
                _nume_linha_pagina = StructuralObject.SetValidValue(value, "nume_linha_pagina");
                ReportPropertyChanged("nume_linha_pagina");
                Onume_linha_paginaChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_linha_pagina;
        partial void Onume_linha_paginaChanging(Nullable<global::System.Int16> value);
        partial void Onume_linha_paginaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> qtde_folha_pagina
        {
            get
            {
                return _qtde_folha_pagina;
            }
            set
            {
                Onqtde_folha_paginaChanging(value);
                ReportPropertyChanging("qtde_folha_pagina");
                // No setter in this class reads or adjusts any other property. Consistency between
                // members such as this one and nume_linha_pagina is left to the code that assigns
                // them.
                _qtde_folha_pagina = StructuralObject.SetValidValue(value, "qtde_folha_pagina");
                ReportPropertyChanged("qtde_folha_pagina");
                Onqtde_folha_paginaChanged();
            }
        }
        private Nullable<global::System.Int16> _qtde_folha_pagina;
        partial void Onqtde_folha_paginaChanging(Nullable<global::System.Int16> value);
        partial void Onqtde_folha_paginaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_digito_microajuste
        {
            get
            {
                return _nume_digito_microajuste;
            }
            set
            {
                Onume_digito_microajusteChanging(value);
                ReportPropertyChanging("nume_digito_microajuste");
                // The field is written between the two reports. A PropertyChanging listener
                // therefore still reads the previous value from nume_digito_microajuste, and a
                // PropertyChanged listener reads the new one.
                _nume_digito_microajuste = StructuralObject.SetValidValue(value, "nume_digito_microajuste");
                ReportPropertyChanged("nume_digito_microajuste");
                Onume_digito_microajusteChanged();
            }
        }
        /// <summary>
        /// Last backing field of the entity. It starts null like the other optional values.
        /// </summary>
        private Nullable<global::System.Int16> _nume_digito_microajuste;
        partial void Onume_digito_microajusteChanging(Nullable<global::System.Int16> value);
        partial void Onume_digito_microajusteChanged();

    }
}
