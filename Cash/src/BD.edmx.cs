/*
 * Holds two Entity Framework entity classes of the CashModelo model, keyed by an Int32
 * codi_contrato_recorrencia_item and an Int16 codi_departamento_produto, both deriving from
 * EntityObject. Each property wraps a private field, and each setter runs one sequence: a partial
 * Changing hook, ReportPropertyChanging, SetValidValue with the field write,
 * ReportPropertyChanged, then a partial Changed hook. This lets an attached ObjectContext and
 * PropertyChanged listeners follow every write. The two key setters skip that sequence when the
 * new value equals the stored one, while every other setter runs it on each assignment. The static
 * Create methods fill only the non-nullable properties and leave the rest null.
 */
namespace Cash
{
    /// <summary>
    /// There are no comments for supra_contrato_recorrencia_item in the schema.
    /// </summary>
    /// <KeyProperties>
    /// codi_contrato_recorrencia_item
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_contrato_recorrencia_item")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class supra_contrato_recorrencia_item : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new supra_contrato_recorrencia_item object.
        /// </summary>
        /// <param name="codi_contrato_recorrencia_item">Initial value of the codi_contrato_recorrencia_item property.</param>
        /// <param name="valo_recorrencia">Initial value of the valo_recorrencia property.</param>
        /// <param name="perc_comissao">Initial value of the perc_comissao property.</param>
        public static supra_contrato_recorrencia_item Createsupra_contrato_recorrencia_item(global::System.Int32 codi_contrato_recorrencia_item, global::System.Decimal valo_recorrencia, global::System.Decimal perc_comissao)
        {
            // A new instance starts with every backing field at its default. The key and the two
            // decimals are 0, and codi_contrato_recorrencia, codi_produto and both dates are null,
            // which this method leaves unset.
            supra_contrato_recorrencia_item supra_contrato_recorrencia_item = new supra_contrato_recorrencia_item();
            // This assignment goes through the key setter's equality guard. Passing 0 equals the
            // field's default, so no hooks or change reports run, while passing 7 runs the full
            // notification sequence once.
            supra_contrato_recorrencia_item.codi_contrato_recorrencia_item = codi_contrato_recorrencia_item;
            // This setter has no equality guard, so passing 0m still raises ReportPropertyChanging
            // and ReportPropertyChanged, even though the value matches the default.
            supra_contrato_recorrencia_item.valo_recorrencia = valo_recorrencia;
            // The order of these three assignments does not affect the result, since each setter
            // touches only its own field.
            supra_contrato_recorrencia_item.perc_comissao = perc_comissao;
            // This method adds the instance to no ObjectContext, so until it is added or attached
            // the object takes part in no save.
            return supra_contrato_recorrencia_item;
        }
        /// <summary>
        /// There are no comments for Property codi_contrato_recorrencia_item in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_contrato_recorrencia_item
        {
            get
            {
                // Reads the backing field directly, so a get triggers no tracker call or database
                // access.
                return _codi_contrato_recorrencia_item;
            }
            set
            {
                // Equality guard for the key: assigning the value already stored returns at once
                // with no hooks or reports. Re-setting an unchanged key therefore never reaches
                // the change tracker, which refuses key modifications on an attached entity
                // outside the Added state.
                if (_codi_contrato_recorrencia_item != value)
                {
                    // Partial method call: when no part of this partial class supplies a body, the
                    // call and the evaluation of its argument disappear entirely. A body that
                    // throws here stops the write before any report is made.
                    Onscodi_contrato_recorrencia_itemChanging(value);
                    // This call has to come before the field write, because the change tracker
                    // takes the current, still-old value at this point as the property's original
                    // value for the later update.
                    ReportPropertyChanging("codi_contrato_recorrencia_item");
                    // For a non-nullable Int32, SetValidValue hands the value back unchanged. No
                    // sign or range check applies, so 0 and negative keys are stored as given.
                    _codi_contrato_recorrencia_item = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_contrato_recorrencia_item");
                    // Once the field holds the new value, this marks the property modified on a
                    // tracked entity and raises PropertyChanged with the name
                    // codi_contrato_recorrencia_item.
                    ReportPropertyChanged("codi_contrato_recorrencia_item");
                    // Runs after PropertyChanged listeners have already been notified, so an
                    // implementation sees the new value in place and cannot cancel the change.
                    Onscodi_contrato_recorrencia_itemChanged();
                }
            }
        }
        /// <summary>
        /// Backing store of the entity key; in this class only the setter above writes it, so every
        /// change made here goes through the guard and the notifications.
        /// </summary>
        private global::System.Int32 _codi_contrato_recorrencia_item;
        /// <summary>
        /// Bodiless partial declarations that another part of the partial class may implement with
        /// exactly this name and signature. They return void, so they can observe the incoming
        /// value but not replace it.
        /// </summary>
        partial void Onscodi_contrato_recorrencia_itemChanging(global::System.Int32 value);
        partial void Onscodi_contrato_recorrencia_itemChanged();
    
        /// <summary>
        /// There are no comments for Property codi_contrato_recorrencia in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_contrato_recorrencia
        {
            get
            {
                return _codi_contrato_recorrencia;
            }
            set
            {
                // No equality guard: assigning the value already stored still runs both reports,
                // so on a tracked entity the property is recorded as modified even when nothing
                // changed.
                Onscodi_contrato_recorrenciaChanging(value);
                ReportPropertyChanging("codi_contrato_recorrencia");
                // Null and every Int32 pass SetValidValue unchanged, consistent with
                // IsNullable=true in the attribute. No code here relates this number to any other
                // row.
                _codi_contrato_recorrencia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_contrato_recorrencia");
                ReportPropertyChanged("codi_contrato_recorrencia");
                Onscodi_contrato_recorrenciaChanged();
            }
        }
        /// <summary>
        /// Starts as null, meaning HasValue is false, until a caller assigns it;
        /// Createsupra_contrato_recorrencia_item never sets it.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _codi_contrato_recorrencia;
        partial void Onscodi_contrato_recorrenciaChanging(global::System.Nullable<global::System.Int32> value);
        partial void Onscodi_contrato_recorrenciaChanged();
    
        /// <summary>
        /// There are no comments for Property codi_produto in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_produto
        {
            get
            {
                return _codi_produto;
            }
            set
            {
                // The Changing hook receives the incoming Nullable value, which may be null,
                // before anything is reported.
                Onscodi_produtoChanging(value);
                ReportPropertyChanging("codi_produto");
                // Null is a legal value here, as with the other nullable integers. Using Value on
                // a null result throws InvalidOperationException, so readers have to check
                // HasValue first.
                _codi_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_produto");
                ReportPropertyChanged("codi_produto");
                Onscodi_produtoChanged();
            }
        }
        /// <summary>
        /// Holds null after construction and after any assignment of null; only this property's
        /// setter writes it.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _codi_produto;
        partial void Onscodi_produtoChanging(global::System.Nullable<global::System.Int32> value);
        partial void Onscodi_produtoChanged();
    
        /// <summary>
        /// There are no comments for Property valo_recorrencia in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_recorrencia
        {
            get
            {
                return _valo_recorrencia;
            }
            set
            {
                // Createsupra_contrato_recorrencia_item also calls this setter, so every instance
                // built by the factory passes through this hook once.
                Onsvalo_recorrenciaChanging(value);
                ReportPropertyChanging("valo_recorrencia");
                // SetValidValue applies no rounding, scale or range check to decimals: 12.345m is
                // stored as 12.345m, and -1m is accepted.
                _valo_recorrencia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_recorrencia");
                ReportPropertyChanged("valo_recorrencia");
                Onsvalo_recorrenciaChanged();
            }
        }
        /// <summary>
        /// Defaults to 0m, the value an instance keeps if it is made with new rather than the
        /// factory and never assigned.
        /// </summary>
        private global::System.Decimal _valo_recorrencia;
        partial void Onsvalo_recorrenciaChanging(global::System.Decimal value);
        partial void Onsvalo_recorrenciaChanged();
    
        /// <summary>
        /// There are no comments for Property data_inicio_recorrencia in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_inicio_recorrencia
        {
            get
            {
                return _data_inicio_recorrencia;
            }
            set
            {
                // The hook sees the candidate date first. If an implementation throws here, the
                // stored date and the tracker state stay untouched.
                Onsdata_inicio_recorrenciaChanging(value);
                ReportPropertyChanging("data_inicio_recorrencia");
                // The DateTime is stored with its Kind and time of day exactly as given; a value
                // at 14:30 is not cut down to midnight here.
                _data_inicio_recorrencia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_inicio_recorrencia");
                ReportPropertyChanged("data_inicio_recorrencia");
                Onsdata_inicio_recorrenciaChanged();
            }
        }
        /// <summary>
        /// Null until assigned; no code in this class derives it from data_final_recorrencia or any
        /// other field.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> _data_inicio_recorrencia;
        partial void Onsdata_inicio_recorrenciaChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Onsdata_inicio_recorrenciaChanged();
    
        /// <summary>
        /// There are no comments for Property perc_comissao in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_comissao
        {
            get
            {
                return _perc_comissao;
            }
            set
            {
                // The factory sets this value just as it sets valo_recorrencia, so it is always
                // assigned on an instance that comes from Createsupra_contrato_recorrencia_item.
                Onsperc_comissaoChanging(value);
                ReportPropertyChanging("perc_comissao");
                // No bounds are enforced: 150m, 0m and -5m all reach the field unchanged.
                _perc_comissao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_comissao");
                ReportPropertyChanged("perc_comissao");
                Onsperc_comissaoChanged();
            }
        }
        /// <summary>
        /// Decimal backing field with default 0m; being non-nullable, it can never hold null.
        /// </summary>
        private global::System.Decimal _perc_comissao;
        partial void Onsperc_comissaoChanging(global::System.Decimal value);
        partial void Onsperc_comissaoChanged();
    
        /// <summary>
        /// There are no comments for Property data_final_recorrencia in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_final_recorrencia
        {
            get
            {
                return _data_final_recorrencia;
            }
            set
            {
                // The literal data_final_recorrencia must match the mapped property name, because
                // the change tracker looks the member up by this string.
                Onsdata_final_recorrenciaChanging(value);
                ReportPropertyChanging("data_final_recorrencia");
                // Nothing compares this with data_inicio_recorrencia, so an end date earlier than
                // the start date is stored without complaint.
                _data_final_recorrencia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_final_recorrencia");
                ReportPropertyChanged("data_final_recorrencia");
                Onsdata_final_recorrenciaChanged();
            }
        }
        /// <summary>
        /// Nullable DateTime that stays null when the end date is never assigned.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> _data_final_recorrencia;
        partial void Onsdata_final_recorrenciaChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Onsdata_final_recorrenciaChanged();

        #region Navigation Properties
    
        #endregion
    }
    /// <summary>
    /// There are no comments for supra_departamento_produto in the schema.
    /// </summary>
    /// <KeyProperties>
    /// codi_departamento_produto
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_departamento_produto")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class supra_departamento_produto : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new supra_departamento_produto object.
        /// </summary>
        /// <param name="codi_departamento_produto">Initial value of the codi_departamento_produto property.</param>
        /// <param name="codi_redu_conta_contabil">Initial value of the codi_redu_conta_contabil property.</param>
        public static supra_departamento_produto Createsupra_departamento_produto(global::System.Int16 codi_departamento_produto, global::System.Int32 codi_redu_conta_contabil)
        {
            // Only the key and codi_redu_conta_contabil are assigned. The other 19 properties, all
            // nullable, stay null on the returned object.
            supra_departamento_produto supra_departamento_produto = new supra_departamento_produto();
            // The Int16 key holds values from -32768 to 32767. Passing 0 matches the field
            // default, so the guarded setter fires no notifications, while passing 12 fires them
            // once.
            supra_departamento_produto.codi_departamento_produto = codi_departamento_produto;
            // The Int32 codi_redu_conta_contabil has no guard, so this assignment always raises
            // both change reports, even for 0.
            supra_departamento_produto.codi_redu_conta_contabil = codi_redu_conta_contabil;
            // The instance is handed back without this method adding it to any ObjectContext.
            return supra_departamento_produto;
        }
        /// <summary>
        /// There are no comments for Property codi_departamento_produto in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_departamento_produto
        {
            get
            {
                return _codi_departamento_produto;
            }
            set
            {
                // Same equality guard as the other class's key: an unchanged Int16 value skips
                // hooks and reports entirely, which keeps the key out of change tracking.
                if (_codi_departamento_produto != value)
                {
                    // Hooks in this class use the On prefix, except the nome_departamento_produto
                    // pair, which uses Ons. An implementation must use the exact declared name, or
                    // it has no defining declaration and compilation fails.
                    Oncodi_departamento_produtoChanging(value);
                    ReportPropertyChanging("codi_departamento_produto");
                    // For Int16, SetValidValue returns the value as is, so any conversion from a
                    // wider type has to happen before this setter is reached.
                    _codi_departamento_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_departamento_produto");
                    ReportPropertyChanged("codi_departamento_produto");
                    Oncodi_departamento_produtoChanged();
                }
            }
        }
        /// <summary>
        /// Key backing field; it defaults to 0 for an instance made with new.
        /// </summary>
        private global::System.Int16 _codi_departamento_produto;
        partial void Oncodi_departamento_produtoChanging(global::System.Int16 value);
        partial void Oncodi_departamento_produtoChanged();
    
        /// <summary>
        /// There are no comments for Property nome_departamento_produto in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_departamento_produto
        {
            get
            {
                return _nome_departamento_produto;
            }
            set
            {
                // The string hook receives the incoming reference, which may be null or empty.
                Onsnome_departamento_produtoChanging(value);
                ReportPropertyChanging("nome_departamento_produto");
                // The true argument declares the property nullable, so null is stored; with false,
                // SetValidValue would throw ConstraintException on null. Empty strings and strings
                // of any length pass unchanged.
                _nome_departamento_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_departamento_produto");
                ReportPropertyChanged("nome_departamento_produto");
                Onsnome_departamento_produtoChanged();
            }
        }
        /// <summary>
        /// String backing field, null by default and whenever null is assigned.
        /// </summary>
        private global::System.String _nome_departamento_produto;
        partial void Onsnome_departamento_produtoChanging(global::System.String value);
        partial void Onsnome_departamento_produtoChanged();
    
        /// <summary>
        /// There are no comments for Property codi_grupo_produto in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_grupo_produto
        {
            get
            {
                return _codi_grupo_produto;
            }
            set
            {
                // As a Nullable Int16, this property can hold null or any value from -32768 to
                // 32767.
                Oncodi_grupo_produtoChanging(value);
                ReportPropertyChanging("codi_grupo_produto");
                // Stored as given; this class checks the number against no other table or row.
                _codi_grupo_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_grupo_produto");
                ReportPropertyChanged("codi_grupo_produto");
                Oncodi_grupo_produtoChanged();
            }
        }
        /// <summary>
        /// Stays null until assigned; the factory does not touch it.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_grupo_produto;
        partial void Oncodi_grupo_produtoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_grupo_produtoChanged();
    
        /// <summary>
        /// There are no comments for Property codi_combinacao_tributaria in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_combinacao_tributaria
        {
            get
            {
                return _codi_combinacao_tributaria;
            }
            set
            {
                // The Changing hook fires before ReportPropertyChanging on every assignment,
                // including repeated assignments of the same value, because this setter has no
                // guard.
                Oncodi_combinacao_tributariaChanging(value);
                ReportPropertyChanging("codi_combinacao_tributaria");
                _codi_combinacao_tributaria = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_combinacao_tributaria");
                ReportPropertyChanged("codi_combinacao_tributaria");
                Oncodi_combinacao_tributariaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_combinacao_tributaria;
        partial void Oncodi_combinacao_tributariaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_combinacao_tributariaChanged();
    
        /// <summary>
        /// There are no comments for Property codi_ncm_padrao in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_ncm_padrao
        {
            get
            {
                return _codi_ncm_padrao;
            }
            set
            {
                // Follows the same five-step sequence as the other nullable Int16 properties; only
                // the property name string and the hook names differ.
                Oncodi_ncm_padraoChanging(value);
                ReportPropertyChanging("codi_ncm_padrao");
                _codi_ncm_padrao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_ncm_padrao");
                ReportPropertyChanged("codi_ncm_padrao");
                Oncodi_ncm_padraoChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_ncm_padrao;
        partial void Oncodi_ncm_padraoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_ncm_padraoChanged();
    
        /// <summary>
        /// There are no comments for Property codi_natureza_receita_pis_cofins in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_natureza_receita_pis_cofins
        {
            get
            {
                return _codi_natureza_receita_pis_cofins;
            }
            set
            {
                // As with its neighbours, the write is unconditional, so setting null over null
                // still produces a change report on a tracked entity.
                Oncodi_natureza_receita_pis_cofinsChanging(value);
                ReportPropertyChanging("codi_natureza_receita_pis_cofins");
                _codi_natureza_receita_pis_cofins = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_natureza_receita_pis_cofins");
                ReportPropertyChanged("codi_natureza_receita_pis_cofins");
                Oncodi_natureza_receita_pis_cofinsChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_natureza_receita_pis_cofins;
        partial void Oncodi_natureza_receita_pis_cofinsChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_natureza_receita_pis_cofinsChanged();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional_venda_emp1 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional_venda_emp1
        {
            get
            {
                return _codi_conta_operacional_venda_emp1;
            }
            set
            {
                // The emp1 to emp6 properties come in pairs of a conta_operacional and a
                // centro_custo value, and each is an independent column. Setting one pair neither
                // fills nor clears any other.
                Oncodi_conta_operacional_venda_emp1Changing(value);
                ReportPropertyChanging("codi_conta_operacional_venda_emp1");
                // Only short values fit: 40000 cannot be held by Int16, and an unchecked cast
                // would wrap it to -25536 before it reached this setter.
                _codi_conta_operacional_venda_emp1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_operacional_venda_emp1");
                ReportPropertyChanged("codi_conta_operacional_venda_emp1");
                Oncodi_conta_operacional_venda_emp1Changed();
            }
        }
        /// <summary>
        /// Backing field for codi_conta_operacional_venda_emp1, null until assigned.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional_venda_emp1;
        partial void Oncodi_conta_operacional_venda_emp1Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacional_venda_emp1Changed();
    
        /// <summary>
        /// There are no comments for Property codi_centro_custo_venda_emp1 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo_venda_emp1
        {
            get
            {
                return _codi_centro_custo_venda_emp1;
            }
            set
            {
                // Changing hook for codi_centro_custo_venda_emp1; since the setter has no guard,
                // it fires on each assignment.
                Oncodi_centro_custo_venda_emp1Changing(value);
                ReportPropertyChanging("codi_centro_custo_venda_emp1");
                _codi_centro_custo_venda_emp1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_centro_custo_venda_emp1");
                ReportPropertyChanged("codi_centro_custo_venda_emp1");
                Oncodi_centro_custo_venda_emp1Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo_venda_emp1;
        partial void Oncodi_centro_custo_venda_emp1Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custo_venda_emp1Changed();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional_venda_emp2 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional_venda_emp2
        {
            get
            {
                return _codi_conta_operacional_venda_emp2;
            }
            set
            {
                // The emp2 pair repeats the emp1 pattern exactly, and no code in this class links
                // the emp-numbered values to each other.
                Oncodi_conta_operacional_venda_emp2Changing(value);
                ReportPropertyChanging("codi_conta_operacional_venda_emp2");
                _codi_conta_operacional_venda_emp2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_operacional_venda_emp2");
                ReportPropertyChanged("codi_conta_operacional_venda_emp2");
                Oncodi_conta_operacional_venda_emp2Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional_venda_emp2;
        partial void Oncodi_conta_operacional_venda_emp2Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacional_venda_emp2Changed();
    
        /// <summary>
        /// There are no comments for Property codi_centro_custo_venda_emp2 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo_venda_emp2
        {
            get
            {
                return _codi_centro_custo_venda_emp2;
            }
            set
            {
                Oncodi_centro_custo_venda_emp2Changing(value);
                ReportPropertyChanging("codi_centro_custo_venda_emp2");
                _codi_centro_custo_venda_emp2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_centro_custo_venda_emp2");
                ReportPropertyChanged("codi_centro_custo_venda_emp2");
                Oncodi_centro_custo_venda_emp2Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo_venda_emp2;
        partial void Oncodi_centro_custo_venda_emp2Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custo_venda_emp2Changed();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional_venda_emp3 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional_venda_emp3
        {
            get
            {
                return _codi_conta_operacional_venda_emp3;
            }
            set
            {
                // ReportPropertyChanging is raised with the literal
                // codi_conta_operacional_venda_emp3, which has to stay identical to the property
                // name.
                Oncodi_conta_operacional_venda_emp3Changing(value);
                ReportPropertyChanging("codi_conta_operacional_venda_emp3");
                _codi_conta_operacional_venda_emp3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_operacional_venda_emp3");
                ReportPropertyChanged("codi_conta_operacional_venda_emp3");
                Oncodi_conta_operacional_venda_emp3Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional_venda_emp3;
        partial void Oncodi_conta_operacional_venda_emp3Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacional_venda_emp3Changed();
    
        /// <summary>
        /// There are no comments for Property codi_centro_custo_venda_emp3 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo_venda_emp3
        {
            get
            {
                return _codi_centro_custo_venda_emp3;
            }
            set
            {
                Oncodi_centro_custo_venda_emp3Changing(value);
                ReportPropertyChanging("codi_centro_custo_venda_emp3");
                _codi_centro_custo_venda_emp3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_centro_custo_venda_emp3");
                ReportPropertyChanged("codi_centro_custo_venda_emp3");
                Oncodi_centro_custo_venda_emp3Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo_venda_emp3;
        partial void Oncodi_centro_custo_venda_emp3Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custo_venda_emp3Changed();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional_venda_emp4 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional_venda_emp4
        {
            get
            {
                return _codi_conta_operacional_venda_emp4;
            }
            set
            {
                // Every emp-numbered property has the same Nullable<Int16> type, so each accepts
                // null independently of its partner.
                Oncodi_conta_operacional_venda_emp4Changing(value);
                ReportPropertyChanging("codi_conta_operacional_venda_emp4");
                _codi_conta_operacional_venda_emp4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_operacional_venda_emp4");
                ReportPropertyChanged("codi_conta_operacional_venda_emp4");
                Oncodi_conta_operacional_venda_emp4Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional_venda_emp4;
        partial void Oncodi_conta_operacional_venda_emp4Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacional_venda_emp4Changed();
    
        /// <summary>
        /// There are no comments for Property codi_centro_custo_venda_emp4 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo_venda_emp4
        {
            get
            {
                return _codi_centro_custo_venda_emp4;
            }
            set
            {
                Oncodi_centro_custo_venda_emp4Changing(value);
                ReportPropertyChanging("codi_centro_custo_venda_emp4");
                _codi_centro_custo_venda_emp4 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_centro_custo_venda_emp4");
                ReportPropertyChanged("codi_centro_custo_venda_emp4");
                Oncodi_centro_custo_venda_emp4Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo_venda_emp4;
        partial void Oncodi_centro_custo_venda_emp4Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custo_venda_emp4Changed();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional_venda_emp5 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional_venda_emp5
        {
            get
            {
                return _codi_conta_operacional_venda_emp5;
            }
            set
            {
                // For emp5, as for the others, the Changed hook follows PropertyChanged, so
                // listeners see the new value before any hook code runs.
                Oncodi_conta_operacional_venda_emp5Changing(value);
                ReportPropertyChanging("codi_conta_operacional_venda_emp5");
                _codi_conta_operacional_venda_emp5 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_operacional_venda_emp5");
                ReportPropertyChanged("codi_conta_operacional_venda_emp5");
                Oncodi_conta_operacional_venda_emp5Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional_venda_emp5;
        partial void Oncodi_conta_operacional_venda_emp5Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacional_venda_emp5Changed();
    
        /// <summary>
        /// There are no comments for Property codi_centro_custo_venda_emp5 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo_venda_emp5
        {
            get
            {
                return _codi_centro_custo_venda_emp5;
            }
            set
            {
                Oncodi_centro_custo_venda_emp5Changing(value);
                ReportPropertyChanging("codi_centro_custo_venda_emp5");
                _codi_centro_custo_venda_emp5 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_centro_custo_venda_emp5");
                ReportPropertyChanged("codi_centro_custo_venda_emp5");
                Oncodi_centro_custo_venda_emp5Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo_venda_emp5;
        partial void Oncodi_centro_custo_venda_emp5Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custo_venda_emp5Changed();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional_venda_emp6 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional_venda_emp6
        {
            get
            {
                return _codi_conta_operacional_venda_emp6;
            }
            set
            {
                // Last of six emp-numbered pairs, emp1 through emp6; no property here selects one
                // of them by number.
                Oncodi_conta_operacional_venda_emp6Changing(value);
                ReportPropertyChanging("codi_conta_operacional_venda_emp6");
                _codi_conta_operacional_venda_emp6 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_operacional_venda_emp6");
                ReportPropertyChanged("codi_conta_operacional_venda_emp6");
                Oncodi_conta_operacional_venda_emp6Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional_venda_emp6;
        partial void Oncodi_conta_operacional_venda_emp6Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacional_venda_emp6Changed();
    
        /// <summary>
        /// There are no comments for Property codi_centro_custo_venda_emp6 in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo_venda_emp6
        {
            get
            {
                return _codi_centro_custo_venda_emp6;
            }
            set
            {
                // Assigning null here clears codi_centro_custo_venda_emp6, and no fallback value
                // is substituted.
                Oncodi_centro_custo_venda_emp6Changing(value);
                ReportPropertyChanging("codi_centro_custo_venda_emp6");
                _codi_centro_custo_venda_emp6 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_centro_custo_venda_emp6");
                ReportPropertyChanged("codi_centro_custo_venda_emp6");
                Oncodi_centro_custo_venda_emp6Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo_venda_emp6;
        partial void Oncodi_centro_custo_venda_emp6Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custo_venda_emp6Changed();
    
        /// <summary>
        /// There are no comments for Property codi_redu_conta_contabil in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_redu_conta_contabil
        {
            get
            {
                return _codi_redu_conta_contabil;
            }
            set
            {
                // One of the two non-nullable properties of this class besides the key. The
                // factory sets it, and otherwise it defaults to 0.
                Oncodi_redu_conta_contabilChanging(value);
                ReportPropertyChanging("codi_redu_conta_contabil");
                // This is an Int32, unlike the surrounding Int16 codes, so values above 32767,
                // such as 100000, fit here unchanged.
                _codi_redu_conta_contabil = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_redu_conta_contabil");
                ReportPropertyChanged("codi_redu_conta_contabil");
                Oncodi_redu_conta_contabilChanged();
            }
        }
        /// <summary>
        /// Non-nullable Int32 backing field, so it can never be null.
        /// </summary>
        private global::System.Int32 _codi_redu_conta_contabil;
        partial void Oncodi_redu_conta_contabilChanging(global::System.Int32 value);
        partial void Oncodi_redu_conta_contabilChanged();
    
        /// <summary>
        /// There are no comments for Property codi_conta_operacional_venda in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_operacional_venda
        {
            get
            {
                return _codi_conta_operacional_venda;
            }
            set
            {
                // This property and codi_centro_custo_venda below carry no emp suffix. They are
                // separate columns from the emp1 to emp6 values and are not computed from them.
                Oncodi_conta_operacional_vendaChanging(value);
                ReportPropertyChanging("codi_conta_operacional_venda");
                _codi_conta_operacional_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_conta_operacional_venda");
                ReportPropertyChanged("codi_conta_operacional_venda");
                Oncodi_conta_operacional_vendaChanged();
            }
        }
        /// <summary>
        /// Null until assigned, and independent of the emp-numbered fields.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional_venda;
        partial void Oncodi_conta_operacional_vendaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacional_vendaChanged();
    
        /// <summary>
        /// There are no comments for Property codi_centro_custo_venda in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_centro_custo_venda
        {
            get
            {
                return _codi_centro_custo_venda;
            }
            set
            {
                // Last scalar setter: like every non-key setter here, it runs the hooks and
                // reports even when the value is unchanged.
                Oncodi_centro_custo_vendaChanging(value);
                ReportPropertyChanging("codi_centro_custo_venda");
                // Null or any Int16 passes SetValidValue unchanged.
                _codi_centro_custo_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_centro_custo_venda");
                ReportPropertyChanged("codi_centro_custo_venda");
                Oncodi_centro_custo_vendaChanged();
            }
        }
        /// <summary>
        /// Backing field for codi_centro_custo_venda, null by default.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_centro_custo_venda;
        partial void Oncodi_centro_custo_vendaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custo_vendaChanged();

        #region Navigation Properties
    
        #endregion
    }
}
