#pragma warning disable 1591

namespace Cash
{
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="supra_produto")]
    [global::System.Serializable()]
    public class supra_produto : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new supra_produto object.
        /// </summary>
        /// <param name="codi_produto">Initial value of the codi_produto property.</param>
        /// <param name="qtde_unidade_embalagem">Initial value of the qtde_unidade_embalagem property.</param>
        /// <param name="qtde_unidade_nfe">Initial value of the qtde_unidade_nfe property.</param>
        /// <param name="prec_custo_atual_unitario">Initial value of the prec_custo_atual_unitario property.</param>
        /// <param name="prec_custo_medio_unitario">Initial value of the prec_custo_medio_unitario property.</param>
        /// <param name="prec_compra">Initial value of the prec_compra property.</param>
        /// <param name="prec_unitario1">Initial value of the prec_unitario1 property.</param>
        /// <param name="prec_unitario2">Initial value of the prec_unitario2 property.</param>
        /// <param name="prec_unitario3">Initial value of the prec_unitario3 property.</param>
        /// <param name="prec_embalagem1">Initial value of the prec_embalagem1 property.</param>
        /// <param name="prec_embalagem2">Initial value of the prec_embalagem2 property.</param>
        /// <param name="prec_embalagem3">Initial value of the prec_embalagem3 property.</param>
        /// <param name="perc_preco_unitario1">Initial value of the perc_preco_unitario1 property.</param>
        /// <param name="perc_preco_unitario2">Initial value of the perc_preco_unitario2 property.</param>
        /// <param name="perc_preco_unitario3">Initial value of the perc_preco_unitario3 property.</param>
        /// <param name="perc_preco_embalagem1">Initial value of the perc_preco_embalagem1 property.</param>
        /// <param name="perc_preco_embalagem2">Initial value of the perc_preco_embalagem2 property.</param>
        /// <param name="qtde_estoque_supra_plus">Initial value of the qtde_estoque_supra_plus property.</param>
        /// <param name="qtde_estoque_balcao">Initial value of the qtde_estoque_balcao property.</param>
        /// <param name="qtde_estoque_inicial">Initial value of the qtde_estoque_inicial property.</param>
        /// <param name="stat_ficha_retirada">Initial value of the stat_ficha_retirada property.</param>
        /// <param name="perc_custo_fixo">Initial value of the perc_custo_fixo property.</param>
        /// <param name="perc_ipi">Initial value of the perc_ipi property.</param>
        /// <param name="perc_frete">Initial value of the perc_frete property.</param>
        /// <param name="perc_icms_credito">Initial value of the perc_icms_credito property.</param>
        /// <param name="perc_icms_st">Initial value of the perc_icms_st property.</param>
        /// <param name="perc_icms_venda">Initial value of the perc_icms_venda property.</param>
        /// <param name="perc_imposto_federal">Initial value of the perc_imposto_federal property.</param>
        /// <param name="perc_issqn">Initial value of the perc_issqn property.</param>
        /// <param name="perc_comissao_venda">Initial value of the perc_comissao_venda property.</param>
        /// <param name="stat_banho_petvet">Initial value of the stat_banho_petvet property.</param>
        /// <param name="stat_tosa_petvet">Initial value of the stat_tosa_petvet property.</param>
        /// <param name="stat_clinico_petvet">Initial value of the stat_clinico_petvet property.</param>
        /// <param name="stat_vacina_petvet">Initial value of the stat_vacina_petvet property.</param>
        /// <param name="dias_para_retorno_petvet">Initial value of the dias_para_retorno_petvet property.</param>
        /// <param name="stat_vermifugo_petvet">Initial value of the stat_vermifugo_petvet property.</param>
        /// <param name="qtde_estoque_deposito">Initial value of the qtde_estoque_deposito property.</param>
        /// <param name="qtde_estoque_total">Initial value of the qtde_estoque_total property.</param>
        /// <param name="perc_seguros">Initial value of the perc_seguros property.</param>
        /// <param name="perc_outras">Initial value of the perc_outras property.</param>
        /// <param name="codi_barras">Initial value of the codi_barras property.</param>
        /// <param name="peso_kg_unidade">Initial value of the peso_kg_unidade property.</param>
        /// <param name="stat_procedimento_medico">Initial value of the stat_procedimento_medico property.</param>
        /// <param name="stat_sessao_laser">Initial value of the stat_sessao_laser property.</param>
        /// <param name="stat_sessao_estetica">Initial value of the stat_sessao_estetica property.</param>
        /// <param name="metr_frente">Initial value of the metr_frente property.</param>
        /// <param name="metr_fundo">Initial value of the metr_fundo property.</param>
        /// <param name="metr_direita">Initial value of the metr_direita property.</param>
        /// <param name="metr_esquerda">Initial value of the metr_esquerda property.</param>
        /// <param name="area_imovel">Initial value of the area_imovel property.</param>
        /// <param name="prox_troca_km">Initial value of the prox_troca_km property.</param>
        /// <param name="codi_redu_conta_contabil">Initial value of the codi_redu_conta_contabil property.</param>
        /// <param name="prec_unitario_minimo">Initial value of the prec_unitario_minimo property.</param>
        /// <param name="qtde_estoque_minimo">Initial value of the qtde_estoque_minimo property.</param>
        /// <param name="stat_inativo">Initial value of the stat_inativo property.</param>
        /// <param name="perc_mistura_biodiesel">Initial value of the perc_mistura_biodiesel property.</param>
        /// <param name="indi_importacao_combustivel">Initial value of the indi_importacao_combustivel property.</param>
        /// <param name="valo_icms_mono_un">Initial value of the valo_icms_mono_un property.</param>
        /// <param name="valo_icms_mono_retencao_un">Initial value of the valo_icms_mono_retencao_un property.</param>
        /// <param name="codi_empresa">Initial value of the codi_empresa property.</param>
        public static supra_produto Createsupra_produto(global::System.Int32 codi_produto, global::System.Int16 qtde_unidade_embalagem, global::System.Decimal qtde_unidade_nfe, global::System.Decimal prec_custo_atual_unitario, global::System.Decimal prec_custo_medio_unitario, global::System.Decimal prec_compra, global::System.Decimal prec_unitario1, global::System.Decimal prec_unitario2, global::System.Decimal prec_unitario3, global::System.Decimal prec_embalagem1, global::System.Decimal prec_embalagem2, global::System.Decimal prec_embalagem3, global::System.Decimal perc_preco_unitario1, global::System.Decimal perc_preco_unitario2, global::System.Decimal perc_preco_unitario3, global::System.Decimal perc_preco_embalagem1, global::System.Decimal perc_preco_embalagem2, global::System.Decimal qtde_estoque_supra_plus, global::System.Decimal qtde_estoque_balcao, global::System.Decimal qtde_estoque_inicial, global::System.Boolean stat_ficha_retirada, global::System.Decimal perc_custo_fixo, global::System.Decimal perc_ipi, global::System.Decimal perc_frete, global::System.Decimal perc_icms_credito, global::System.Decimal perc_icms_st, global::System.Decimal perc_icms_venda, global::System.Decimal perc_imposto_federal, global::System.Decimal perc_issqn, global::System.Decimal perc_comissao_venda, global::System.Boolean stat_banho_petvet, global::System.Boolean stat_tosa_petvet, global::System.Boolean stat_clinico_petvet, global::System.Boolean stat_vacina_petvet, global::System.Int16 dias_para_retorno_petvet, global::System.Boolean stat_vermifugo_petvet, global::System.Decimal qtde_estoque_deposito, global::System.Decimal qtde_estoque_total, global::System.Decimal perc_seguros, global::System.Decimal perc_outras, global::System.Int64 codi_barras, global::System.Decimal peso_kg_unidade, global::System.Boolean stat_procedimento_medico, global::System.Boolean stat_sessao_laser, global::System.Boolean stat_sessao_estetica, global::System.Decimal metr_frente, global::System.Decimal metr_fundo, global::System.Decimal metr_direita, global::System.Decimal metr_esquerda, global::System.Decimal area_imovel, global::System.Int32 prox_troca_km, global::System.Int32 codi_redu_conta_contabil, global::System.Decimal prec_unitario_minimo, global::System.Decimal qtde_estoque_minimo, global::System.Boolean stat_inativo, global::System.Decimal perc_mistura_biodiesel, global::System.SByte indi_importacao_combustivel, global::System.Decimal valo_icms_mono_un, global::System.Decimal valo_icms_mono_retencao_un, global::System.Int16 codi_empresa)
        {
            supra_produto supra_produto = new supra_produto();
            supra_produto.codi_produto = codi_produto;
            supra_produto.qtde_unidade_embalagem = qtde_unidade_embalagem;
            supra_produto.qtde_unidade_nfe = qtde_unidade_nfe;
            supra_produto.prec_custo_atual_unitario = prec_custo_atual_unitario;
            supra_produto.prec_custo_medio_unitario = prec_custo_medio_unitario;
            supra_produto.prec_compra = prec_compra;
            supra_produto.prec_unitario1 = prec_unitario1;
            supra_produto.prec_unitario2 = prec_unitario2;
            supra_produto.prec_unitario3 = prec_unitario3;
            supra_produto.prec_embalagem1 = prec_embalagem1;
            supra_produto.prec_embalagem2 = prec_embalagem2;
            supra_produto.prec_embalagem3 = prec_embalagem3;
            supra_produto.perc_preco_unitario1 = perc_preco_unitario1;
            supra_produto.perc_preco_unitario2 = perc_preco_unitario2;
            supra_produto.perc_preco_unitario3 = perc_preco_unitario3;
            supra_produto.perc_preco_embalagem1 = perc_preco_embalagem1;
            supra_produto.perc_preco_embalagem2 = perc_preco_embalagem2;
            supra_produto.qtde_estoque_supra_plus = qtde_estoque_supra_plus;
            supra_produto.qtde_estoque_balcao = qtde_estoque_balcao;
            supra_produto.qtde_estoque_inicial = qtde_estoque_inicial;
            supra_produto.stat_ficha_retirada = stat_ficha_retirada;
            supra_produto.perc_custo_fixo = perc_custo_fixo;
            supra_produto.perc_ipi = perc_ipi;
            supra_produto.perc_frete = perc_frete;
            supra_produto.perc_icms_credito = perc_icms_credito;
            supra_produto.perc_icms_st = perc_icms_st;
            supra_produto.perc_icms_venda = perc_icms_venda;
            supra_produto.perc_imposto_federal = perc_imposto_federal;
            supra_produto.perc_issqn = perc_issqn;
            supra_produto.perc_comissao_venda = perc_comissao_venda;
            supra_produto.stat_banho_petvet = stat_banho_petvet;
            supra_produto.stat_tosa_petvet = stat_tosa_petvet;
            supra_produto.stat_clinico_petvet = stat_clinico_petvet;
            supra_produto.stat_vacina_petvet = stat_vacina_petvet;
            supra_produto.dias_para_retorno_petvet = dias_para_retorno_petvet;
            supra_produto.stat_vermifugo_petvet = stat_vermifugo_petvet;
            supra_produto.qtde_estoque_deposito = qtde_estoque_deposito;
            supra_produto.qtde_estoque_total = qtde_estoque_total;
            supra_produto.perc_seguros = perc_seguros;
            supra_produto.perc_outras = perc_outras;
            supra_produto.codi_barras = codi_barras;
            supra_produto.peso_kg_unidade = peso_kg_unidade;
            supra_produto.stat_procedimento_medico = stat_procedimento_medico;
            supra_produto.stat_sessao_laser = stat_sessao_laser;
            supra_produto.stat_sessao_estetica = stat_sessao_estetica;
            supra_produto.metr_frente = metr_frente;
            supra_produto.metr_fundo = metr_fundo;
            supra_produto.metr_direita = metr_direita;
            supra_produto.metr_esquerda = metr_esquerda;
            supra_produto.area_imovel = area_imovel;
            supra_produto.prox_troca_km = prox_troca_km;
            supra_produto.codi_redu_conta_contabil = codi_redu_conta_contabil;
            supra_produto.prec_unitario_minimo = prec_unitario_minimo;
            supra_produto.qtde_estoque_minimo = qtde_estoque_minimo;
            supra_produto.stat_inativo = stat_inativo;
            supra_produto.perc_mistura_biodiesel = perc_mistura_biodiesel;
            supra_produto.indi_importacao_combustivel = indi_importacao_combustivel;
            supra_produto.valo_icms_mono_un = valo_icms_mono_un;
            supra_produto.valo_icms_mono_retencao_un = valo_icms_mono_retencao_un;
            supra_produto.codi_empresa = codi_empresa;
            return supra_produto;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_produto
        {
            get
            {
                return _codi_produto;
            }
            set
            {
                if (_codi_produto != value)
                {
                    ReportPropertyChanging("codi_produto");
                    _codi_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_produto");
                    ReportPropertyChanged("codi_produto");
                }
            }
        }
        private global::System.Int32 _codi_produto;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_produto
        {
            get
            {
                return _nome_produto;
            }
            set
            {
                ReportPropertyChanging("nome_produto");
                _nome_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_produto");
                ReportPropertyChanged("nome_produto");
            }
        }
        private global::System.String _nome_produto;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_unidade_medida_unitaria
        {
            get
            {
                return _codi_unidade_medida_unitaria;
            }
            set
            {
                ReportPropertyChanging("codi_unidade_medida_unitaria");
                _codi_unidade_medida_unitaria = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_unidade_medida_unitaria");
                ReportPropertyChanged("codi_unidade_medida_unitaria");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_unidade_medida_unitaria;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_unidade_medida_embalagem
        {
            get
            {
                return _codi_unidade_medida_embalagem;
            }
            set
            {
                ReportPropertyChanging("codi_unidade_medida_embalagem");
                _codi_unidade_medida_embalagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_unidade_medida_embalagem");
                ReportPropertyChanged("codi_unidade_medida_embalagem");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_unidade_medida_embalagem;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_unidade_medida_nfe
        {
            get
            {
                return _codi_unidade_medida_nfe;
            }
            set
            {
                ReportPropertyChanging("codi_unidade_medida_nfe");
                _codi_unidade_medida_nfe = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_unidade_medida_nfe");
                ReportPropertyChanged("codi_unidade_medida_nfe");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_unidade_medida_nfe;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_secao_estoque
        {
            get
            {
                return _codi_secao_estoque;
            }
            set
            {
                ReportPropertyChanging("codi_secao_estoque");
                _codi_secao_estoque = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_secao_estoque");
                ReportPropertyChanged("codi_secao_estoque");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_secao_estoque;
    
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
                ReportPropertyChanging("codi_combinacao_tributaria");
                _codi_combinacao_tributaria = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_combinacao_tributaria");
                ReportPropertyChanged("codi_combinacao_tributaria");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_combinacao_tributaria;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_marca_fabricante
        {
            get
            {
                return _codi_marca_fabricante;
            }
            set
            {
                ReportPropertyChanging("codi_marca_fabricante");
                _codi_marca_fabricante = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_marca_fabricante");
                ReportPropertyChanged("codi_marca_fabricante");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_marca_fabricante;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_referencia_fabricante
        {
            get
            {
                return _nume_referencia_fabricante;
            }
            set
            {
                ReportPropertyChanging("nume_referencia_fabricante");
                _nume_referencia_fabricante = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_referencia_fabricante");
                ReportPropertyChanged("nume_referencia_fabricante");
            }
        }
        private global::System.String _nume_referencia_fabricante;
    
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
                ReportPropertyChanging("codi_ncm");
                _codi_ncm = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_ncm");
                ReportPropertyChanged("codi_ncm");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_ncm;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_departamento_produto
        {
            get
            {
                return _codi_departamento_produto;
            }
            set
            {
                ReportPropertyChanging("codi_departamento_produto");
                _codi_departamento_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_departamento_produto");
                ReportPropertyChanged("codi_departamento_produto");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_departamento_produto;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 qtde_unidade_embalagem
        {
            get
            {
                return _qtde_unidade_embalagem;
            }
            set
            {
                ReportPropertyChanging("qtde_unidade_embalagem");
                _qtde_unidade_embalagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_unidade_embalagem");
                ReportPropertyChanged("qtde_unidade_embalagem");
            }
        }
        private global::System.Int16 _qtde_unidade_embalagem;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_unidade_nfe
        {
            get
            {
                return _qtde_unidade_nfe;
            }
            set
            {
                ReportPropertyChanging("qtde_unidade_nfe");
                _qtde_unidade_nfe = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_unidade_nfe");
                ReportPropertyChanged("qtde_unidade_nfe");
            }
        }
        private global::System.Decimal _qtde_unidade_nfe;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String desc_produto
        {
            get
            {
                return _desc_produto;
            }
            set
            {
                ReportPropertyChanging("desc_produto");
                _desc_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "desc_produto");
                ReportPropertyChanged("desc_produto");
            }
        }
        private global::System.String _desc_produto;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_custo_atual_unitario
        {
            get
            {
                return _prec_custo_atual_unitario;
            }
            set
            {
                ReportPropertyChanging("prec_custo_atual_unitario");
                _prec_custo_atual_unitario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_custo_atual_unitario");
                ReportPropertyChanged("prec_custo_atual_unitario");
            }
        }
        private global::System.Decimal _prec_custo_atual_unitario;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_custo_medio_unitario
        {
            get
            {
                return _prec_custo_medio_unitario;
            }
            set
            {
                ReportPropertyChanging("prec_custo_medio_unitario");
                _prec_custo_medio_unitario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_custo_medio_unitario");
                ReportPropertyChanged("prec_custo_medio_unitario");
            }
        }
        private global::System.Decimal _prec_custo_medio_unitario;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_compra
        {
            get
            {
                return _prec_compra;
            }
            set
            {
                ReportPropertyChanging("prec_compra");
                _prec_compra = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_compra");
                ReportPropertyChanged("prec_compra");
            }
        }
        private global::System.Decimal _prec_compra;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_unitario1
        {
            get
            {
                return _prec_unitario1;
            }
            set
            {
                ReportPropertyChanging("prec_unitario1");
                _prec_unitario1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_unitario1");
                ReportPropertyChanged("prec_unitario1");
            }
        }
        private global::System.Decimal _prec_unitario1;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_unitario2
        {
            get
            {
                return _prec_unitario2;
            }
            set
            {
                ReportPropertyChanging("prec_unitario2");
                _prec_unitario2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_unitario2");
                ReportPropertyChanged("prec_unitario2");
            }
        }
        private global::System.Decimal _prec_unitario2;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_unitario3
        {
            get
            {
                return _prec_unitario3;
            }
            set
            {
                ReportPropertyChanging("prec_unitario3");
                _prec_unitario3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_unitario3");
                ReportPropertyChanged("prec_unitario3");
            }
        }
        private global::System.Decimal _prec_unitario3;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_embalagem1
        {
            get
            {
                return _prec_embalagem1;
            }
            set
            {
                ReportPropertyChanging("prec_embalagem1");
                _prec_embalagem1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_embalagem1");
                ReportPropertyChanged("prec_embalagem1");
            }
        }
        private global::System.Decimal _prec_embalagem1;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_embalagem2
        {
            get
            {
                return _prec_embalagem2;
            }
            set
            {
                ReportPropertyChanging("prec_embalagem2");
                _prec_embalagem2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_embalagem2");
                ReportPropertyChanged("prec_embalagem2");
            }
        }
        private global::System.Decimal _prec_embalagem2;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_embalagem3
        {
            get
            {
                return _prec_embalagem3;
            }
            set
            {
                ReportPropertyChanging("prec_embalagem3");
                _prec_embalagem3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_embalagem3");
                ReportPropertyChanged("prec_embalagem3");
            }
        }
        private global::System.Decimal _prec_embalagem3;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_preco_unitario1
        {
            get
            {
                return _perc_preco_unitario1;
            }
            set
            {
                ReportPropertyChanging("perc_preco_unitario1");
                _perc_preco_unitario1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_preco_unitario1");
                ReportPropertyChanged("perc_preco_unitario1");
            }
        }
        private global::System.Decimal _perc_preco_unitario1;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_preco_unitario2
        {
            get
            {
                return _perc_preco_unitario2;
            }
            set
            {
                ReportPropertyChanging("perc_preco_unitario2");
                _perc_preco_unitario2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_preco_unitario2");
                ReportPropertyChanged("perc_preco_unitario2");
            }
        }
        private global::System.Decimal _perc_preco_unitario2;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_preco_unitario3
        {
            get
            {
                return _perc_preco_unitario3;
            }
            set
            {
                ReportPropertyChanging("perc_preco_unitario3");
                _perc_preco_unitario3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_preco_unitario3");
                ReportPropertyChanged("perc_preco_unitario3");
            }
        }
        private global::System.Decimal _perc_preco_unitario3;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_preco_embalagem1
        {
            get
            {
                return _perc_preco_embalagem1;
            }
            set
            {
                ReportPropertyChanging("perc_preco_embalagem1");
                _perc_preco_embalagem1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_preco_embalagem1");
                ReportPropertyChanged("perc_preco_embalagem1");
            }
        }
        private global::System.Decimal _perc_preco_embalagem1;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_preco_embalagem2
        {
            get
            {
                return _perc_preco_embalagem2;
            }
            set
            {
                ReportPropertyChanging("perc_preco_embalagem2");
                _perc_preco_embalagem2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_preco_embalagem2");
                ReportPropertyChanged("perc_preco_embalagem2");
            }
        }
        private global::System.Decimal _perc_preco_embalagem2;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> perc_preco_embalagem3
        {
            get
            {
                return _perc_preco_embalagem3;
            }
            set
            {
                ReportPropertyChanging("perc_preco_embalagem3");
                _perc_preco_embalagem3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_preco_embalagem3");
                ReportPropertyChanged("perc_preco_embalagem3");
            }
        }
        private global::System.Nullable<global::System.Decimal> _perc_preco_embalagem3;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_unidade_fracionavel
        {
            get
            {
                return _stat_unidade_fracionavel;
            }
            set
            {
                ReportPropertyChanging("stat_unidade_fracionavel");
                _stat_unidade_fracionavel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_unidade_fracionavel");
                ReportPropertyChanged("stat_unidade_fracionavel");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_unidade_fracionavel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_venda_por_metro_linear
        {
            get
            {
                return _stat_venda_por_metro_linear;
            }
            set
            {
                ReportPropertyChanging("stat_venda_por_metro_linear");
                _stat_venda_por_metro_linear = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_venda_por_metro_linear");
                ReportPropertyChanged("stat_venda_por_metro_linear");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_venda_por_metro_linear;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_cubicagem
        {
            get
            {
                return _stat_cubicagem;
            }
            set
            {
                ReportPropertyChanging("stat_cubicagem");
                _stat_cubicagem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_cubicagem");
                ReportPropertyChanged("stat_cubicagem");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_cubicagem;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_grade_tamanho
        {
            get
            {
                return _stat_grade_tamanho;
            }
            set
            {
                ReportPropertyChanging("stat_grade_tamanho");
                _stat_grade_tamanho = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_grade_tamanho");
                ReportPropertyChanged("stat_grade_tamanho");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_grade_tamanho;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_grade_cor
        {
            get
            {
                return _stat_grade_cor;
            }
            set
            {
                ReportPropertyChanging("stat_grade_cor");
                _stat_grade_cor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_grade_cor");
                ReportPropertyChanged("stat_grade_cor");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_grade_cor;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_grade_lote
        {
            get
            {
                return _stat_grade_lote;
            }
            set
            {
                ReportPropertyChanging("stat_grade_lote");
                _stat_grade_lote = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_grade_lote");
                ReportPropertyChanged("stat_grade_lote");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_grade_lote;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_grade_vencimento
        {
            get
            {
                return _stat_grade_vencimento;
            }
            set
            {
                ReportPropertyChanging("stat_grade_vencimento");
                _stat_grade_vencimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_grade_vencimento");
                ReportPropertyChanged("stat_grade_vencimento");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_grade_vencimento;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_produto_balanca
        {
            get
            {
                return _stat_produto_balanca;
            }
            set
            {
                ReportPropertyChanging("stat_produto_balanca");
                _stat_produto_balanca = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_produto_balanca");
                ReportPropertyChanged("stat_produto_balanca");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_produto_balanca;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String tipo_produto
        {
            get
            {
                return _tipo_produto;
            }
            set
            {
                ReportPropertyChanging("tipo_produto");
                _tipo_produto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "tipo_produto");
                ReportPropertyChanged("tipo_produto");
            }
        }
        private global::System.String _tipo_produto;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_estoque_supra_plus
        {
            get
            {
                return _qtde_estoque_supra_plus;
            }
            set
            {
                ReportPropertyChanging("qtde_estoque_supra_plus");
                _qtde_estoque_supra_plus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_estoque_supra_plus");
                ReportPropertyChanged("qtde_estoque_supra_plus");
            }
        }
        private global::System.Decimal _qtde_estoque_supra_plus;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_estoque_balcao
        {
            get
            {
                return _qtde_estoque_balcao;
            }
            set
            {
                ReportPropertyChanging("qtde_estoque_balcao");
                _qtde_estoque_balcao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_estoque_balcao");
                ReportPropertyChanged("qtde_estoque_balcao");
            }
        }
        private global::System.Decimal _qtde_estoque_balcao;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_estoque_inicial
        {
            get
            {
                return _qtde_estoque_inicial;
            }
            set
            {
                ReportPropertyChanging("qtde_estoque_inicial");
                _qtde_estoque_inicial = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_estoque_inicial");
                ReportPropertyChanged("qtde_estoque_inicial");
            }
        }
        private global::System.Decimal _qtde_estoque_inicial;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_estoque_atual
        {
            get
            {
                return _data_estoque_atual;
            }
            set
            {
                ReportPropertyChanging("data_estoque_atual");
                _data_estoque_atual = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_estoque_atual");
                ReportPropertyChanged("data_estoque_atual");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_estoque_atual;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_cadastro
        {
            get
            {
                return _data_cadastro;
            }
            set
            {
                ReportPropertyChanging("data_cadastro");
                _data_cadastro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_cadastro;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.TimeSpan> hora_cadastro
        {
            get
            {
                return _hora_cadastro;
            }
            set
            {
                ReportPropertyChanging("hora_cadastro");
                _hora_cadastro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "hora_cadastro");
                ReportPropertyChanged("hora_cadastro");
            }
        }
        private global::System.Nullable<global::System.TimeSpan> _hora_cadastro;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_alteracao
        {
            get
            {
                return _data_alteracao;
            }
            set
            {
                ReportPropertyChanging("data_alteracao");
                _data_alteracao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_alteracao");
                ReportPropertyChanged("data_alteracao");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_alteracao;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.TimeSpan> hora_alteracao
        {
            get
            {
                return _hora_alteracao;
            }
            set
            {
                ReportPropertyChanging("hora_alteracao");
                _hora_alteracao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "hora_alteracao");
                ReportPropertyChanged("hora_alteracao");
            }
        }
        private global::System.Nullable<global::System.TimeSpan> _hora_alteracao;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_preco
        {
            get
            {
                return _data_preco;
            }
            set
            {
                ReportPropertyChanging("data_preco");
                _data_preco = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_preco");
                ReportPropertyChanged("data_preco");
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_preco;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.TimeSpan> hora_preco
        {
            get
            {
                return _hora_preco;
            }
            set
            {
                ReportPropertyChanging("hora_preco");
                _hora_preco = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "hora_preco");
                ReportPropertyChanged("hora_preco");
            }
        }
        private global::System.Nullable<global::System.TimeSpan> _hora_preco;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String tipo_controle_estoque
        {
            get
            {
                return _tipo_controle_estoque;
            }
            set
            {
                ReportPropertyChanging("tipo_controle_estoque");
                _tipo_controle_estoque = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "tipo_controle_estoque");
                ReportPropertyChanged("tipo_controle_estoque");
            }
        }
        private global::System.String _tipo_controle_estoque;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_ficha_retirada
        {
            get
            {
                return _stat_ficha_retirada;
            }
            set
            {
                ReportPropertyChanging("stat_ficha_retirada");
                _stat_ficha_retirada = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_ficha_retirada");
                ReportPropertyChanged("stat_ficha_retirada");
            }
        }
        private global::System.Boolean _stat_ficha_retirada;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_fornecedor_exclusivo
        {
            get
            {
                return _codi_fornecedor_exclusivo;
            }
            set
            {
                ReportPropertyChanging("codi_fornecedor_exclusivo");
                _codi_fornecedor_exclusivo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_fornecedor_exclusivo");
                ReportPropertyChanged("codi_fornecedor_exclusivo");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_fornecedor_exclusivo;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_custo_fixo
        {
            get
            {
                return _perc_custo_fixo;
            }
            set
            {
                ReportPropertyChanging("perc_custo_fixo");
                _perc_custo_fixo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_custo_fixo");
                ReportPropertyChanged("perc_custo_fixo");
            }
        }
        private global::System.Decimal _perc_custo_fixo;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_ipi
        {
            get
            {
                return _perc_ipi;
            }
            set
            {
                ReportPropertyChanging("perc_ipi");
                _perc_ipi = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_ipi");
                ReportPropertyChanged("perc_ipi");
            }
        }
        private global::System.Decimal _perc_ipi;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_frete
        {
            get
            {
                return _perc_frete;
            }
            set
            {
                ReportPropertyChanging("perc_frete");
                _perc_frete = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_frete");
                ReportPropertyChanged("perc_frete");
            }
        }
        private global::System.Decimal _perc_frete;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_icms_credito
        {
            get
            {
                return _perc_icms_credito;
            }
            set
            {
                ReportPropertyChanging("perc_icms_credito");
                _perc_icms_credito = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_icms_credito");
                ReportPropertyChanged("perc_icms_credito");
            }
        }
        private global::System.Decimal _perc_icms_credito;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_icms_st
        {
            get
            {
                return _perc_icms_st;
            }
            set
            {
                ReportPropertyChanging("perc_icms_st");
                _perc_icms_st = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_icms_st");
                ReportPropertyChanged("perc_icms_st");
            }
        }
        private global::System.Decimal _perc_icms_st;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_icms_venda
        {
            get
            {
                return _perc_icms_venda;
            }
            set
            {
                ReportPropertyChanging("perc_icms_venda");
                _perc_icms_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_icms_venda");
                ReportPropertyChanged("perc_icms_venda");
            }
        }
        private global::System.Decimal _perc_icms_venda;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_imposto_federal
        {
            get
            {
                return _perc_imposto_federal;
            }
            set
            {
                ReportPropertyChanging("perc_imposto_federal");
                _perc_imposto_federal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_imposto_federal");
                ReportPropertyChanged("perc_imposto_federal");
            }
        }
        private global::System.Decimal _perc_imposto_federal;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_issqn
        {
            get
            {
                return _perc_issqn;
            }
            set
            {
                ReportPropertyChanging("perc_issqn");
                _perc_issqn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_issqn");
                ReportPropertyChanged("perc_issqn");
            }
        }
        private global::System.Decimal _perc_issqn;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_comissao_venda
        {
            get
            {
                return _perc_comissao_venda;
            }
            set
            {
                ReportPropertyChanging("perc_comissao_venda");
                _perc_comissao_venda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_comissao_venda");
                ReportPropertyChanged("perc_comissao_venda");
            }
        }
        private global::System.Decimal _perc_comissao_venda;
    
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
                ReportPropertyChanging("codi_natureza_receita_pis_cofins");
                _codi_natureza_receita_pis_cofins = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_natureza_receita_pis_cofins");
                ReportPropertyChanged("codi_natureza_receita_pis_cofins");
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_natureza_receita_pis_cofins;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_banho_petvet
        {
            get
            {
                return _stat_banho_petvet;
            }
            set
            {
                ReportPropertyChanging("stat_banho_petvet");
                _stat_banho_petvet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_banho_petvet");
                ReportPropertyChanged("stat_banho_petvet");
            }
        }
        private global::System.Boolean _stat_banho_petvet;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_tosa_petvet
        {
            get
            {
                return _stat_tosa_petvet;
            }
            set
            {
                ReportPropertyChanging("stat_tosa_petvet");
                _stat_tosa_petvet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_tosa_petvet");
                ReportPropertyChanged("stat_tosa_petvet");
            }
        }
        private global::System.Boolean _stat_tosa_petvet;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_clinico_petvet
        {
            get
            {
                return _stat_clinico_petvet;
            }
            set
            {
                ReportPropertyChanging("stat_clinico_petvet");
                _stat_clinico_petvet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_clinico_petvet");
                ReportPropertyChanged("stat_clinico_petvet");
            }
        }
        private global::System.Boolean _stat_clinico_petvet;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_vacina_petvet
        {
            get
            {
                return _stat_vacina_petvet;
            }
            set
            {
                ReportPropertyChanging("stat_vacina_petvet");
                _stat_vacina_petvet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_vacina_petvet");
                ReportPropertyChanged("stat_vacina_petvet");
            }
        }
        private global::System.Boolean _stat_vacina_petvet;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 dias_para_retorno_petvet
        {
            get
            {
                return _dias_para_retorno_petvet;
            }
            set
            {
                ReportPropertyChanging("dias_para_retorno_petvet");
                _dias_para_retorno_petvet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "dias_para_retorno_petvet");
                ReportPropertyChanged("dias_para_retorno_petvet");
            }
        }
        private global::System.Int16 _dias_para_retorno_petvet;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_vermifugo_petvet
        {
            get
            {
                return _stat_vermifugo_petvet;
            }
            set
            {
                ReportPropertyChanging("stat_vermifugo_petvet");
                _stat_vermifugo_petvet = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_vermifugo_petvet");
                ReportPropertyChanged("stat_vermifugo_petvet");
            }
        }
        private global::System.Boolean _stat_vermifugo_petvet;
    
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
                ReportPropertyChanging("info_adicionais");
                _info_adicionais = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "info_adicionais");
                ReportPropertyChanged("info_adicionais");
            }
        }
        private global::System.String _info_adicionais;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_produto_anp
        {
            get
            {
                return _nume_produto_anp;
            }
            set
            {
                ReportPropertyChanging("nume_produto_anp");
                _nume_produto_anp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_produto_anp");
                ReportPropertyChanged("nume_produto_anp");
            }
        }
        private global::System.String _nume_produto_anp;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String desc_produto_anp
        {
            get
            {
                return _desc_produto_anp;
            }
            set
            {
                ReportPropertyChanging("desc_produto_anp");
                _desc_produto_anp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "desc_produto_anp");
                ReportPropertyChanged("desc_produto_anp");
            }
        }
        private global::System.String _desc_produto_anp;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_estoque_deposito
        {
            get
            {
                return _qtde_estoque_deposito;
            }
            set
            {
                ReportPropertyChanging("qtde_estoque_deposito");
                _qtde_estoque_deposito = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_estoque_deposito");
                ReportPropertyChanged("qtde_estoque_deposito");
            }
        }
        private global::System.Decimal _qtde_estoque_deposito;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_estoque_total
        {
            get
            {
                return _qtde_estoque_total;
            }
            set
            {
                ReportPropertyChanging("qtde_estoque_total");
                _qtde_estoque_total = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_estoque_total");
                ReportPropertyChanged("qtde_estoque_total");
            }
        }
        private global::System.Decimal _qtde_estoque_total;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_seguros
        {
            get
            {
                return _perc_seguros;
            }
            set
            {
                ReportPropertyChanging("perc_seguros");
                _perc_seguros = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_seguros");
                ReportPropertyChanged("perc_seguros");
            }
        }
        private global::System.Decimal _perc_seguros;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_outras
        {
            get
            {
                return _perc_outras;
            }
            set
            {
                ReportPropertyChanging("perc_outras");
                _perc_outras = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_outras");
                ReportPropertyChanged("perc_outras");
            }
        }
        private global::System.Decimal _perc_outras;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 codi_barras
        {
            get
            {
                return _codi_barras;
            }
            set
            {
                ReportPropertyChanging("codi_barras");
                _codi_barras = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_barras");
                ReportPropertyChanged("codi_barras");
            }
        }
        private global::System.Int64 _codi_barras;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal peso_kg_unidade
        {
            get
            {
                return _peso_kg_unidade;
            }
            set
            {
                ReportPropertyChanging("peso_kg_unidade");
                _peso_kg_unidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "peso_kg_unidade");
                ReportPropertyChanged("peso_kg_unidade");
            }
        }
        private global::System.Decimal _peso_kg_unidade;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_procedimento_medico
        {
            get
            {
                return _stat_procedimento_medico;
            }
            set
            {
                ReportPropertyChanging("stat_procedimento_medico");
                _stat_procedimento_medico = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_procedimento_medico");
                ReportPropertyChanged("stat_procedimento_medico");
            }
        }
        private global::System.Boolean _stat_procedimento_medico;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_sessao_laser
        {
            get
            {
                return _stat_sessao_laser;
            }
            set
            {
                ReportPropertyChanging("stat_sessao_laser");
                _stat_sessao_laser = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_sessao_laser");
                ReportPropertyChanged("stat_sessao_laser");
            }
        }
        private global::System.Boolean _stat_sessao_laser;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_sessao_estetica
        {
            get
            {
                return _stat_sessao_estetica;
            }
            set
            {
                ReportPropertyChanging("stat_sessao_estetica");
                _stat_sessao_estetica = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_sessao_estetica");
                ReportPropertyChanged("stat_sessao_estetica");
            }
        }
        private global::System.Boolean _stat_sessao_estetica;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal metr_frente
        {
            get
            {
                return _metr_frente;
            }
            set
            {
                ReportPropertyChanging("metr_frente");
                _metr_frente = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "metr_frente");
                ReportPropertyChanged("metr_frente");
            }
        }
        private global::System.Decimal _metr_frente;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal metr_fundo
        {
            get
            {
                return _metr_fundo;
            }
            set
            {
                ReportPropertyChanging("metr_fundo");
                _metr_fundo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "metr_fundo");
                ReportPropertyChanged("metr_fundo");
            }
        }
        private global::System.Decimal _metr_fundo;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal metr_direita
        {
            get
            {
                return _metr_direita;
            }
            set
            {
                ReportPropertyChanging("metr_direita");
                _metr_direita = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "metr_direita");
                ReportPropertyChanged("metr_direita");
            }
        }
        private global::System.Decimal _metr_direita;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal metr_esquerda
        {
            get
            {
                return _metr_esquerda;
            }
            set
            {
                ReportPropertyChanging("metr_esquerda");
                _metr_esquerda = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "metr_esquerda");
                ReportPropertyChanged("metr_esquerda");
            }
        }
        private global::System.Decimal _metr_esquerda;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String lote_imovel
        {
            get
            {
                return _lote_imovel;
            }
            set
            {
                ReportPropertyChanging("lote_imovel");
                _lote_imovel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "lote_imovel");
                ReportPropertyChanged("lote_imovel");
            }
        }
        private global::System.String _lote_imovel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String quad_imovel
        {
            get
            {
                return _quad_imovel;
            }
            set
            {
                ReportPropertyChanging("quad_imovel");
                _quad_imovel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "quad_imovel");
                ReportPropertyChanged("quad_imovel");
            }
        }
        private global::System.String _quad_imovel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_rua_imovel
        {
            get
            {
                return _nome_rua_imovel;
            }
            set
            {
                ReportPropertyChanging("nome_rua_imovel");
                _nome_rua_imovel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_rua_imovel");
                ReportPropertyChanged("nome_rua_imovel");
            }
        }
        private global::System.String _nome_rua_imovel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal area_imovel
        {
            get
            {
                return _area_imovel;
            }
            set
            {
                ReportPropertyChanging("area_imovel");
                _area_imovel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "area_imovel");
                ReportPropertyChanged("area_imovel");
            }
        }
        private global::System.Decimal _area_imovel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 prox_troca_km
        {
            get
            {
                return _prox_troca_km;
            }
            set
            {
                ReportPropertyChanging("prox_troca_km");
                _prox_troca_km = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prox_troca_km");
                ReportPropertyChanged("prox_troca_km");
            }
        }
        private global::System.Int32 _prox_troca_km;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_produto_cozinha
        {
            get
            {
                return _stat_produto_cozinha;
            }
            set
            {
                ReportPropertyChanging("stat_produto_cozinha");
                _stat_produto_cozinha = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_produto_cozinha");
                ReportPropertyChanged("stat_produto_cozinha");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_produto_cozinha;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> stat_produto_bebida
        {
            get
            {
                return _stat_produto_bebida;
            }
            set
            {
                ReportPropertyChanging("stat_produto_bebida");
                _stat_produto_bebida = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_produto_bebida");
                ReportPropertyChanged("stat_produto_bebida");
            }
        }
        private global::System.Nullable<global::System.Boolean> _stat_produto_bebida;
    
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
                ReportPropertyChanging("codi_redu_conta_contabil");
                _codi_redu_conta_contabil = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_redu_conta_contabil");
                ReportPropertyChanged("codi_redu_conta_contabil");
            }
        }
        private global::System.Int32 _codi_redu_conta_contabil;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal prec_unitario_minimo
        {
            get
            {
                return _prec_unitario_minimo;
            }
            set
            {
                ReportPropertyChanging("prec_unitario_minimo");
                _prec_unitario_minimo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_unitario_minimo");
                ReportPropertyChanged("prec_unitario_minimo");
            }
        }
        private global::System.Decimal _prec_unitario_minimo;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal qtde_estoque_minimo
        {
            get
            {
                return _qtde_estoque_minimo;
            }
            set
            {
                ReportPropertyChanging("qtde_estoque_minimo");
                _qtde_estoque_minimo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_estoque_minimo");
                ReportPropertyChanged("qtde_estoque_minimo");
            }
        }
        private global::System.Decimal _qtde_estoque_minimo;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String stat_atual_imovel
        {
            get
            {
                return _stat_atual_imovel;
            }
            set
            {
                ReportPropertyChanging("stat_atual_imovel");
                _stat_atual_imovel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "stat_atual_imovel");
                ReportPropertyChanged("stat_atual_imovel");
            }
        }
        private global::System.String _stat_atual_imovel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_codigo_produto_anvisa
        {
            get
            {
                return _nume_codigo_produto_anvisa;
            }
            set
            {
                ReportPropertyChanging("nume_codigo_produto_anvisa");
                _nume_codigo_produto_anvisa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_codigo_produto_anvisa");
                ReportPropertyChanged("nume_codigo_produto_anvisa");
            }
        }
        private global::System.String _nume_codigo_produto_anvisa;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> prec_maximo_consumidor
        {
            get
            {
                return _prec_maximo_consumidor;
            }
            set
            {
                ReportPropertyChanging("prec_maximo_consumidor");
                _prec_maximo_consumidor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "prec_maximo_consumidor");
                ReportPropertyChanged("prec_maximo_consumidor");
            }
        }
        private global::System.Nullable<global::System.Decimal> _prec_maximo_consumidor;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_inativo
        {
            get
            {
                return _stat_inativo;
            }
            set
            {
                ReportPropertyChanging("stat_inativo");
                _stat_inativo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_inativo");
                ReportPropertyChanged("stat_inativo");
            }
        }
        private global::System.Boolean _stat_inativo;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal perc_mistura_biodiesel
        {
            get
            {
                return _perc_mistura_biodiesel;
            }
            set
            {
                ReportPropertyChanging("perc_mistura_biodiesel");
                _perc_mistura_biodiesel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "perc_mistura_biodiesel");
                ReportPropertyChanged("perc_mistura_biodiesel");
            }
        }
        private global::System.Decimal _perc_mistura_biodiesel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.SByte indi_importacao_combustivel
        {
            get
            {
                return _indi_importacao_combustivel;
            }
            set
            {
                ReportPropertyChanging("indi_importacao_combustivel");
                _indi_importacao_combustivel = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "indi_importacao_combustivel");
                ReportPropertyChanged("indi_importacao_combustivel");
            }
        }
        private global::System.SByte _indi_importacao_combustivel;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String abre_uf_produtor_importador
        {
            get
            {
                return _abre_uf_produtor_importador;
            }
            set
            {
                ReportPropertyChanging("abre_uf_produtor_importador");
                _abre_uf_produtor_importador = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "abre_uf_produtor_importador");
                ReportPropertyChanged("abre_uf_produtor_importador");
            }
        }
        private global::System.String _abre_uf_produtor_importador;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_icms_mono_un
        {
            get
            {
                return _valo_icms_mono_un;
            }
            set
            {
                ReportPropertyChanging("valo_icms_mono_un");
                _valo_icms_mono_un = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_icms_mono_un");
                ReportPropertyChanged("valo_icms_mono_un");
            }
        }
        private global::System.Decimal _valo_icms_mono_un;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_icms_mono_retencao_un
        {
            get
            {
                return _valo_icms_mono_retencao_un;
            }
            set
            {
                ReportPropertyChanging("valo_icms_mono_retencao_un");
                _valo_icms_mono_retencao_un = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_icms_mono_retencao_un");
                ReportPropertyChanged("valo_icms_mono_retencao_un");
            }
        }
        private global::System.Decimal _valo_icms_mono_retencao_un;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private global::System.Int16 _codi_empresa;

        #endregion

    }
}
#pragma warning restore 1591
