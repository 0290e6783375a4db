namespace Cash
{
    #region Entidades

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_venda_item")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class supra_venda_item : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new supra_venda_item object.
        /// </summary>
        /// <param name="codi_venda_item">Initial value of codi_venda_item.</param>
        /// <param name="codi_leitura_abastecimento">Initial value of codi_leitura_abastecimento.</param>
        /// <param name="perc_encargos_sobre_venda">Initial value of perc_encargos_sobre_venda.</param>
        public static supra_venda_item Createsupra_venda_item(global::System.Int32 codi_venda_item, global::System.Int32 codi_leitura_abastecimento, global::System.Decimal perc_encargos_sobre_venda)
        {
            supra_venda_item supra_venda_item = new supra_venda_item();
            supra_venda_item.codi_venda_item = codi_venda_item;
            supra_venda_item.codi_leitura_abastecimento = codi_leitura_abastecimento;
            supra_venda_item.perc_encargos_sobre_venda = perc_encargos_sobre_venda;
            return supra_venda_item;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_venda_item
        {
            get
            {
                return _codi_venda_item;
            }
            set
            {
                if (_codi_venda_item != value)
                {
                    Oncodi_venda_itemChanging(value);
                    ReportPropertyChanging("codi_venda_item");
                    _codi_venda_item = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_venda_item");
                    ReportPropertyChanged("codi_venda_item");
                    Oncodi_venda_itemChanged();
                }
            }
        }
        private global::System.Int32 _codi_venda_item;
        partial void Oncodi_venda_itemChanging(global::System.Int32 value);
        partial void Oncodi_venda_itemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_venda
        {
            get
            {
                return _codi_venda;
            }
            set
            {
                Oncodi_vendaChanging(value);
                ReportPropertyChanging("codi_venda");
                _codi_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_venda");
                ReportPropertyChanged("codi_venda");
                Oncodi_vendaChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_venda;
        partial void Oncodi_vendaChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_vendaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_produto
        {
            get
            {
                return _codi_produto;
            }
            set
            {
                Oncodi_produtoChanging(value);
                ReportPropertyChanging("codi_produto");
                _codi_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_produto");
                ReportPropertyChanged("codi_produto");
                Oncodi_produtoChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_produto;
        partial void Oncodi_produtoChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_produtoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_combinacao_grade
        {
            get
            {
                return _codi_combinacao_grade;
            }
            set
            {
                Oncodi_combinacao_gradeChanging(value);
                ReportPropertyChanging("codi_combinacao_grade");
                _codi_combinacao_grade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_combinacao_grade");
                ReportPropertyChanged("codi_combinacao_grade");
                Oncodi_combinacao_gradeChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_combinacao_grade;
        partial void Oncodi_combinacao_gradeChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_combinacao_gradeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_unidade_medida
        {
            get
            {
                return _codi_unidade_medida;
            }
            set
            {
                Oncodi_unidade_medidaChanging(value);
                ReportPropertyChanging("codi_unidade_medida");
                _codi_unidade_medida = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_unidade_medida");
                ReportPropertyChanged("codi_unidade_medida");
                Oncodi_unidade_medidaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_unidade_medida;
        partial void Oncodi_unidade_medidaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_unidade_medidaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> qtde_produto
        {
            get
            {
                return _qtde_produto;
            }
            set
            {
                Onqtde_produtoChanging(value);
                ReportPropertyChanging("qtde_produto");
                _qtde_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_produto");
                ReportPropertyChanged("qtde_produto");
                Onqtde_produtoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _qtde_produto;
        partial void Onqtde_produtoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onqtde_produtoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_unitario
        {
            get
            {
                return _valo_unitario;
            }
            set
            {
                Onvalo_unitarioChanging(value);
                ReportPropertyChanging("valo_unitario");
                _valo_unitario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_unitario");
                ReportPropertyChanged("valo_unitario");
                Onvalo_unitarioChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_unitario;
        partial void Onvalo_unitarioChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onvalo_unitarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_total
        {
            get
            {
                return _valo_total;
            }
            set
            {
                Onvalo_totalChanging(value);
                ReportPropertyChanging("valo_total");
                _valo_total = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_total");
                ReportPropertyChanged("valo_total");
                Onvalo_totalChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_total;
        partial void Onvalo_totalChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onvalo_totalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> cust_unitario
        {
            get
            {
                return _cust_unitario;
            }
            set
            {
                Oncust_unitarioChanging(value);
                ReportPropertyChanging("cust_unitario");
                _cust_unitario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "cust_unitario");
                ReportPropertyChanged("cust_unitario");
                Oncust_unitarioChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _cust_unitario;
        partial void Oncust_unitarioChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Oncust_unitarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> valo_desconto
        {
            get
            {
                return _valo_desconto;
            }
            set
            {
                Onvalo_descontoChanging(value);
                ReportPropertyChanging("valo_desconto");
                _valo_desconto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_desconto");
                ReportPropertyChanged("valo_desconto");
                Onvalo_descontoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _valo_desconto;
        partial void Onvalo_descontoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onvalo_descontoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> perc_desconto
        {
            get
            {
                return _perc_desconto;
            }
            set
            {
                Onperc_descontoChanging(value);
                ReportPropertyChanging("perc_desconto");
                _perc_desconto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_desconto");
                ReportPropertyChanged("perc_desconto");
                Onperc_descontoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _perc_desconto;
        partial void Onperc_descontoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onperc_descontoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> comp_peca_metro
        {
            get
            {
                return _comp_peca_metro;
            }
            set
            {
                Oncomp_peca_metroChanging(value);
                ReportPropertyChanging("comp_peca_metro");
                _comp_peca_metro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "comp_peca_metro");
                ReportPropertyChanged("comp_peca_metro");
                Oncomp_peca_metroChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _comp_peca_metro;
        partial void Oncomp_peca_metroChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Oncomp_peca_metroChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String orig_lancamento
        {
            get
            {
                return _orig_lancamento;
            }
            set
            {
                Onorig_lancamentoChanging(value);
                ReportPropertyChanging("orig_lancamento");
                _orig_lancamento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "orig_lancamento");
                ReportPropertyChanged("orig_lancamento");
                Onorig_lancamentoChanged();
            }
        }
        private global::System.String _orig_lancamento;
        partial void Onorig_lancamentoChanging(global::System.String value);
        partial void Onorig_lancamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_leitura_abastecimento
        {
            get
            {
                return _codi_leitura_abastecimento;
            }
            set
            {
                Oncodi_leitura_abastecimentoChanging(value);
                ReportPropertyChanging("codi_leitura_abastecimento");
                _codi_leitura_abastecimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_leitura_abastecimento");
                ReportPropertyChanged("codi_leitura_abastecimento");
                Oncodi_leitura_abastecimentoChanged();
            }
        }
        private global::System.Int32 _codi_leitura_abastecimento;
        partial void Oncodi_leitura_abastecimentoChanging(global::System.Int32 value);
        partial void Oncodi_leitura_abastecimentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_preco_manual
        {
            get
            {
                return _stat_preco_manual;
            }
            set
            {
                Onstat_preco_manualChanging(value);
                ReportPropertyChanging("stat_preco_manual");
                _stat_preco_manual = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_preco_manual");
                ReportPropertyChanged("stat_preco_manual");
                Onstat_preco_manualChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_preco_manual;
        partial void Onstat_preco_manualChanging(global::System.Nullable<global::System.Boolean> value);
        partial void Onstat_preco_manualChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_abastecimento
        {
            get
            {
                return _data_abastecimento;
            }
            set
            {
                Ondata_abastecimentoChanging(value);
                ReportPropertyChanging("data_abastecimento");
                _data_abastecimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_abastecimento");
                ReportPropertyChanged("data_abastecimento");
                Ondata_abastecimentoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_abastecimento;
        partial void Ondata_abastecimentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_abastecimentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.SByte> nume_bico_abastecimento
        {
            get
            {
                return _nume_bico_abastecimento;
            }
            set
            {
                Onnume_bico_abastecimentoChanging(value);
                ReportPropertyChanging("nume_bico_abastecimento");
                _nume_bico_abastecimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_bico_abastecimento");
                ReportPropertyChanged("nume_bico_abastecimento");
                Onnume_bico_abastecimentoChanged();
            }
        }
        private global::System.Nullable<global::System.SByte> _nume_bico_abastecimento;
        partial void Onnume_bico_abastecimentoChanging(global::System.Nullable<global::System.SByte> value);
        partial void Onnume_bico_abastecimentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String info_adicionais
        {
            get
            {
                return _info_adicionais;
            }
            set
            {
                Oninfo_adicionaisChanging(value);
                ReportPropertyChanging("info_adicionais");
                _info_adicionais = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "info_adicionais");
                ReportPropertyChanged("info_adicionais");
                Oninfo_adicionaisChanged();
            }
        }
        private global::System.String _info_adicionais;
        partial void Oninfo_adicionaisChanging(global::System.String value);
        partial void Oninfo_adicionaisChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_encargos_sobre_venda
        {
            get
            {
                return _perc_encargos_sobre_venda;
            }
            set
            {
                Onperc_encargos_sobre_vendaChanging(value);
                ReportPropertyChanging("perc_encargos_sobre_venda");
                _perc_encargos_sobre_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_encargos_sobre_venda");
                ReportPropertyChanged("perc_encargos_sobre_venda");
                Onperc_encargos_sobre_vendaChanged();
            }
        }
        private global::System.Decimal _perc_encargos_sobre_venda;
        partial void Onperc_encargos_sobre_vendaChanging(global::System.Decimal value);
        partial void Onperc_encargos_sobre_vendaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_pedido_compra
        {
            get
            {
                return _nume_pedido_compra;
            }
            set
            {
                Onnume_pedido_compraChanging(value);
                ReportPropertyChanging("nume_pedido_compra");
                _nume_pedido_compra = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_pedido_compra");
                ReportPropertyChanged("nume_pedido_compra");
                Onnume_pedido_compraChanged();
            }
        }
        private global::System.String _nume_pedido_compra;
        partial void Onnume_pedido_compraChanging(global::System.String value);
        partial void Onnume_pedido_compraChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> qtde_item_pedido_compra
        {
            get
            {
                return _qtde_item_pedido_compra;
            }
            set
            {
                Onqtde_item_pedido_compraChanging(value);
                ReportPropertyChanging("qtde_item_pedido_compra");
                _qtde_item_pedido_compra = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_item_pedido_compra");
                ReportPropertyChanged("qtde_item_pedido_compra");
                Onqtde_item_pedido_compraChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _qtde_item_pedido_compra;
        partial void Onqtde_item_pedido_compraChanging(global::System.Nullable<global::System.Int16> value);
        partial void Onqtde_item_pedido_compraChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "supra_ixletia_venda_item", "supra_venda")]
        public global::Cash.supra_venda supra_venda
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.supra_venda>("CashModelo.supra_ixletia_venda_item", "supra_venda").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.supra_venda>("CashModelo.supra_ixletia_venda_item", "supra_venda").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Cash.supra_venda> supra_vendaReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.supra_venda>("CashModelo.supra_ixletia_venda_item", "supra_venda");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Cash.supra_venda>("CashModelo.supra_ixletia_venda_item", "supra_venda", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_venda_item_nao_cad")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class supra_venda_item_nao_cad : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new supra_venda_item_nao_cad object.
        /// </summary>
        /// <param name="codi_venda_item_nao_cad">Initial value of codi_venda_item_nao_cad.</param>
        /// <param name="qtde_produto">Initial value of qtde_produto.</param>
        /// <param name="valo_unitario">Initial value of valo_unitario.</param>
        /// <param name="valo_total">Initial value of valo_total.</param>
        /// <param name="valo_desconto">Initial value of valo_desconto.</param>
        /// <param name="perc_desconto">Initial value of perc_desconto.</param>
        /// <param name="cust_unitario">Initial value of cust_unitario.</param>
        /// <param name="stat_nota_fiscal">Initial value of stat_nota_fiscal.</param>
        public static supra_venda_item_nao_cad Createsupra_venda_item_nao_cad(global::System.Int32 codi_venda_item_nao_cad, global::System.Decimal qtde_produto, global::System.Decimal valo_unitario, global::System.Decimal valo_total, global::System.Decimal valo_desconto, global::System.Decimal perc_desconto, global::System.Decimal cust_unitario, global::System.Boolean stat_nota_fiscal)
        {
            supra_venda_item_nao_cad supra_venda_item_nao_cad = new supra_venda_item_nao_cad();
            supra_venda_item_nao_cad.codi_venda_item_nao_cad = codi_venda_item_nao_cad;
            supra_venda_item_nao_cad.qtde_produto = qtde_produto;
            supra_venda_item_nao_cad.valo_unitario = valo_unitario;
            supra_venda_item_nao_cad.valo_total = valo_total;
            supra_venda_item_nao_cad.valo_desconto = valo_desconto;
            supra_venda_item_nao_cad.perc_desconto = perc_desconto;
            supra_venda_item_nao_cad.cust_unitario = cust_unitario;
            supra_venda_item_nao_cad.stat_nota_fiscal = stat_nota_fiscal;
            return supra_venda_item_nao_cad;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_venda_item_nao_cad
        {
            get
            {
                return _codi_venda_item_nao_cad;
            }
            set
            {
                if (_codi_venda_item_nao_cad != value)
                {
                    Oncodi_venda_item_nao_cadChanging(value);
                    ReportPropertyChanging("codi_venda_item_nao_cad");
                    _codi_venda_item_nao_cad = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_venda_item_nao_cad");
                    ReportPropertyChanged("codi_venda_item_nao_cad");
                    Oncodi_venda_item_nao_cadChanged();
                }
            }
        }
        private global::System.Int32 _codi_venda_item_nao_cad;
        partial void Oncodi_venda_item_nao_cadChanging(global::System.Int32 value);
        partial void Oncodi_venda_item_nao_cadChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_venda
        {
            get
            {
                return _codi_venda;
            }
            set
            {
                Oncodi_vendaChanging(value);
                ReportPropertyChanging("codi_venda");
                _codi_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_venda");
                ReportPropertyChanged("codi_venda");
                Oncodi_vendaChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_venda;
        partial void Oncodi_vendaChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_vendaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String desc_produto_servico
        {
            get
            {
                return _desc_produto_servico;
            }
            set
            {
                Ondesc_produto_servicoChanging(value);
                ReportPropertyChanging("desc_produto_servico");
                _desc_produto_servico = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "desc_produto_servico");
                ReportPropertyChanged("desc_produto_servico");
                Ondesc_produto_servicoChanged();
            }
        }
        private global::System.String _desc_produto_servico;
        partial void Ondesc_produto_servicoChanging(global::System.String value);
        partial void Ondesc_produto_servicoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_unidade_medida
        {
            get
            {
                return _codi_unidade_medida;
            }
            set
            {
                Oncodi_unidade_medidaChanging(value);
                ReportPropertyChanging("codi_unidade_medida");
                _codi_unidade_medida = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_unidade_medida");
                ReportPropertyChanged("codi_unidade_medida");
                Oncodi_unidade_medidaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_unidade_medida;
        partial void Oncodi_unidade_medidaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_unidade_medidaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_produto
        {
            get
            {
                return _qtde_produto;
            }
            set
            {
                Onqtde_produtoChanging(value);
                ReportPropertyChanging("qtde_produto");
                _qtde_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_produto");
                ReportPropertyChanged("qtde_produto");
                Onqtde_produtoChanged();
            }
        }
        private global::System.Decimal _qtde_produto;
        partial void Onqtde_produtoChanging(global::System.Decimal value);
        partial void Onqtde_produtoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_unitario
        {
            get
            {
                return _valo_unitario;
            }
            set
            {
                Onvalo_unitarioChanging(value);
                ReportPropertyChanging("valo_unitario");
                _valo_unitario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_unitario");
                ReportPropertyChanged("valo_unitario");
                Onvalo_unitarioChanged();
            }
        }
        private global::System.Decimal _valo_unitario;
        partial void Onvalo_unitarioChanging(global::System.Decimal value);
        partial void Onvalo_unitarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_total
        {
            get
            {
                return _valo_total;
            }
            set
            {
                Onvalo_totalChanging(value);
                ReportPropertyChanging("valo_total");
                _valo_total = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_total");
                ReportPropertyChanged("valo_total");
                Onvalo_totalChanged();
            }
        }
        private global::System.Decimal _valo_total;
        partial void Onvalo_totalChanging(global::System.Decimal value);
        partial void Onvalo_totalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_desconto
        {
            get
            {
                return _valo_desconto;
            }
            set
            {
                Onvalo_descontoChanging(value);
                ReportPropertyChanging("valo_desconto");
                _valo_desconto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_desconto");
                ReportPropertyChanged("valo_desconto");
                Onvalo_descontoChanged();
            }
        }
        private global::System.Decimal _valo_desconto;
        partial void Onvalo_descontoChanging(global::System.Decimal value);
        partial void Onvalo_descontoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_desconto
        {
            get
            {
                return _perc_desconto;
            }
            set
            {
                Onperc_descontoChanging(value);
                ReportPropertyChanging("perc_desconto");
                _perc_desconto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_desconto");
                ReportPropertyChanged("perc_desconto");
                Onperc_descontoChanged();
            }
        }
        private global::System.Decimal _perc_desconto;
        partial void Onperc_descontoChanging(global::System.Decimal value);
        partial void Onperc_descontoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal cust_unitario
        {
            get
            {
                return _cust_unitario;
            }
            set
            {
                Oncust_unitarioChanging(value);
                ReportPropertyChanging("cust_unitario");
                _cust_unitario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "cust_unitario");
                ReportPropertyChanged("cust_unitario");
                Oncust_unitarioChanged();
            }
        }
        private global::System.Decimal _cust_unitario;
        partial void Oncust_unitarioChanging(global::System.Decimal value);
        partial void Oncust_unitarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_nota_fiscal
        {
            get
            {
                return _stat_nota_fiscal;
            }
            set
            {
                Onstat_nota_fiscalChanging(value);
                ReportPropertyChanging("stat_nota_fiscal");
                _stat_nota_fiscal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_nota_fiscal");
                ReportPropertyChanged("stat_nota_fiscal");
                Onstat_nota_fiscalChanged();
            }
        }
        private global::System.Boolean _stat_nota_fiscal;
        partial void Onstat_nota_fiscalChanging(global::System.Boolean value);
        partial void Onstat_nota_fiscalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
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
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_ncm
        {
            get
            {
                return _codi_ncm;
            }
            set
            {
                Oncodi_ncmChanging(value);
                ReportPropertyChanging("codi_ncm");
                _codi_ncm = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_ncm");
                ReportPropertyChanged("codi_ncm");
                Oncodi_ncmChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_ncm;
        partial void Oncodi_ncmChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_ncmChanged();

        #endregion

    }

    #endregion

    
}
