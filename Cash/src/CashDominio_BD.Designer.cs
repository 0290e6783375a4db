#pragma warning disable 1591

using System;

namespace Cash
{
    #region Entities
    
    /// <summary>
    /// Não há documentação disponível.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_instituicao_financeira")]
    public partial class cash_instituicao_financeira : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Criar um novo objeto de cash_instituicao_financeira
        /// </summary>
        /// <param name="codi_instituicao_financeira">Valor inicial da propriedade codi_instituicao_financeira</param>
        /// <param name="indi_prioridade">Valor inicial da propriedade indi_prioridade</param>
        public static cash_instituicao_financeira Createcash_instituicao_financeira(global::System.Int16 codi_instituicao_financeira, global::System.Int16 indi_prioridade)
        {
            global::Cash.cash_instituicao_financeira cash_instituicao_financeira = new global::Cash.cash_instituicao_financeira();
            cash_instituicao_financeira.codi_instituicao_financeira = codi_instituicao_financeira;
            cash_instituicao_financeira.indi_prioridade = indi_prioridade;
            return cash_instituicao_financeira;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_instituicao_financeira
        {
            get
            {
                return _codi_instituicao_financeira;
            }
            set
            {
                if (_codi_instituicao_financeira != value)
                {
                    Oncodi_instituicao_financeiraChanging(value);
                    ReportPropertyChanging("codi_instituicao_financeira");
                    _codi_instituicao_financeira = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_instituicao_financeira");
                    ReportPropertyChanged("codi_instituicao_financeira");
                    Oncodi_instituicao_financeiraChanged();
                }
            }
        }
        private global::System.Int16 _codi_instituicao_financeira;
        partial void Oncodi_instituicao_financeiraChanging(global::System.Int16 value);
        partial void Oncodi_instituicao_financeiraChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_instituicao_financeira
        {
            get
            {
                return _nome_instituicao_financeira;
            }
            set
            {
                Onnome_instituicao_financeiraChanging(value);
                ReportPropertyChanging("nome_instituicao_financeira");
                _nome_instituicao_financeira = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_instituicao_financeira");
                ReportPropertyChanged("nome_instituicao_financeira");
                Onnome_instituicao_financeiraChanged();
            }
        }
        private global::System.String _nome_instituicao_financeira;
        partial void Onnome_instituicao_financeiraChanging(global::System.String value);
        partial void Onnome_instituicao_financeiraChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_razao_social
        {
            get
            {
                return _nome_razao_social;
            }
            set
            {
                Onnome_razao_socialChanging(value);
                ReportPropertyChanging("nome_razao_social");
                _nome_razao_social = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nome_razao_social");
                ReportPropertyChanged("nome_razao_social");
                Onnome_razao_socialChanged();
            }
        }
        private global::System.String _nome_razao_social;
        partial void Onnome_razao_socialChanging(global::System.String value);
        partial void Onnome_razao_socialChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_cnpj
        {
            get
            {
                return _nume_cnpj;
            }
            set
            {
                Onnume_cnpjChanging(value);
                ReportPropertyChanging("nume_cnpj");
                _nume_cnpj = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_cnpj");
                ReportPropertyChanged("nume_cnpj");
                Onnume_cnpjChanged();
            }
        }
        private global::System.String _nume_cnpj;
        partial void Onnume_cnpjChanging(global::System.String value);
        partial void Onnume_cnpjChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_ie
        {
            get
            {
                return _nume_ie;
            }
            set
            {
                Onnume_ieChanging(value);
                ReportPropertyChanging("nume_ie");
                _nume_ie = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
                Onnume_ieChanged();
            }
        }
        private global::System.String _nume_ie;
        partial void Onnume_ieChanging(global::System.String value);
        partial void Onnume_ieChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nume_telefone
        {
            get
            {
                return _nume_telefone;
            }
            set
            {
                Onnume_telefoneChanging(value);
                ReportPropertyChanging("nume_telefone");
                _nume_telefone = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "nume_telefone");
                ReportPropertyChanged("nume_telefone");
                Onnume_telefoneChanged();
            }
        }
        private global::System.String _nume_telefone;
        partial void Onnume_telefoneChanging(global::System.String value);
        partial void Onnume_telefoneChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_logradouro
        {
            get
            {
                return _ende_logradouro;
            }
            set
            {
                Onende_logradouroChanging(value);
                ReportPropertyChanging("ende_logradouro");
                _ende_logradouro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
                Onende_logradouroChanged();
            }
        }
        private global::System.String _ende_logradouro;
        partial void Onende_logradouroChanging(global::System.String value);
        partial void Onende_logradouroChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_numero
        {
            get
            {
                return _ende_numero;
            }
            set
            {
                Onende_numeroChanging(value);
                ReportPropertyChanging("ende_numero");
                _ende_numero = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_numero");
                ReportPropertyChanged("ende_numero");
                Onende_numeroChanged();
            }
        }
        private global::System.String _ende_numero;
        partial void Onende_numeroChanging(global::System.String value);
        partial void Onende_numeroChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_complemento
        {
            get
            {
                return _ende_complemento;
            }
            set
            {
                Onende_complementoChanging(value);
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
                Onende_complementoChanged();
            }
        }
        private global::System.String _ende_complemento;
        partial void Onende_complementoChanging(global::System.String value);
        partial void Onende_complementoChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_cep
        {
            get
            {
                return _ende_cep;
            }
            set
            {
                Onende_cepChanging(value);
                ReportPropertyChanging("ende_cep");
                _ende_cep = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
                Onende_cepChanged();
            }
        }
        private global::System.String _ende_cep;
        partial void Onende_cepChanging(global::System.String value);
        partial void Onende_cepChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ende_bairro
        {
            get
            {
                return _ende_bairro;
            }
            set
            {
                Onende_bairroChanging(value);
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
                Onende_bairroChanged();
            }
        }
        private global::System.String _ende_bairro;
        partial void Onende_bairroChanging(global::System.String value);
        partial void Onende_bairroChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                Oncodi_municipioChanging(value);
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
                Oncodi_municipioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_municipio;
        partial void Oncodi_municipioChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_municipioChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 indi_prioridade
        {
            get
            {
                return _indi_prioridade;
            }
            set
            {
                Onindi_prioridadeChanging(value);
                ReportPropertyChanging("indi_prioridade");
                _indi_prioridade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "indi_prioridade");
                ReportPropertyChanged("indi_prioridade");
                Onindi_prioridadeChanged();
            }
        }
        private global::System.Int16 _indi_prioridade;
        partial void Onindi_prioridadeChanging(global::System.Int16 value);
        partial void Onindi_prioridadeChanged();
    
        #endregion

    
        #region Navigation Properties
    
        #endregion
    
    }
    
    /// <summary>
    /// Não há documentação disponível.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_meio_pagamento")]
    public partial class cash_meio_pagamento : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Criar um novo objeto de cash_meio_pagamento
        /// </summary>
        /// <param name="codi_meio_pagamento">Valor inicial da propriedade codi_meio_pagamento</param>
        /// <param name="nume_modalidade">Valor inicial da propriedade nume_modalidade</param>
        public static cash_meio_pagamento Createcash_meio_pagamento(global::System.Int16 codi_meio_pagamento, global::System.Int16 nume_modalidade)
        {
            global::Cash.cash_meio_pagamento cash_meio_pagamento = new global::Cash.cash_meio_pagamento();
            cash_meio_pagamento.codi_meio_pagamento = codi_meio_pagamento;
            cash_meio_pagamento.nume_modalidade = nume_modalidade;
            return cash_meio_pagamento;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_meio_pagamento
        {
            get
            {
                return _codi_meio_pagamento;
            }
            set
            {
                if (_codi_meio_pagamento != value)
                {
                    Oncodi_meio_pagamentoChanging(value);
                    ReportPropertyChanging("codi_meio_pagamento");
                    _codi_meio_pagamento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_meio_pagamento");
                    ReportPropertyChanged("codi_meio_pagamento");
                    Oncodi_meio_pagamentoChanged();
                }
            }
        }
        private global::System.Int16 _codi_meio_pagamento;
        partial void Oncodi_meio_pagamentoChanging(global::System.Int16 value);
        partial void Oncodi_meio_pagamentoChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 nume_modalidade
        {
            get
            {
                return _nume_modalidade;
            }
            set
            {
                Onnume_modalidadeChanging(value);
                ReportPropertyChanging("nume_modalidade");
                _nume_modalidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "nume_modalidade");
                ReportPropertyChanged("nume_modalidade");
                Onnume_modalidadeChanged();
            }
        }
        private global::System.Int16 _nume_modalidade;
        partial void Onnume_modalidadeChanging(global::System.Int16 value);
        partial void Onnume_modalidadeChanged();
    
        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento_item")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::Cash.cash_meio_pagamento_item> cash_meio_pagamento_item
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::Cash.cash_meio_pagamento_item>("CashModelo.cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento_item");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::Cash.cash_meio_pagamento_item>("CashModelo.cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento_item", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// Não há documentação disponível.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_meio_pagamento_item")]
    public partial class cash_meio_pagamento_item : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Criar um novo objeto de cash_meio_pagamento_item
        /// </summary>
        /// <param name="codi_meio_pagamento_item">Valor inicial da propriedade codi_meio_pagamento_item</param>
        public static cash_meio_pagamento_item Createcash_meio_pagamento_item(global::System.Int16 codi_meio_pagamento_item)
        {
            global::Cash.cash_meio_pagamento_item cash_meio_pagamento_item = new global::Cash.cash_meio_pagamento_item();
            cash_meio_pagamento_item.codi_meio_pagamento_item = codi_meio_pagamento_item;
            return cash_meio_pagamento_item;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_meio_pagamento_item
        {
            get
            {
                return _codi_meio_pagamento_item;
            }
            set
            {
                if (_codi_meio_pagamento_item != value)
                {
                    Oncodi_meio_pagamento_itemChanging(value);
                    ReportPropertyChanging("codi_meio_pagamento_item");
                    _codi_meio_pagamento_item = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_meio_pagamento_item");
                    ReportPropertyChanged("codi_meio_pagamento_item");
                    Oncodi_meio_pagamento_itemChanged();
                }
            }
        }
        private global::System.Int16 _codi_meio_pagamento_item;
        partial void Oncodi_meio_pagamento_itemChanging(global::System.Int16 value);
        partial void Oncodi_meio_pagamento_itemChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_meio_pagamento
        {
            get
            {
                return _codi_meio_pagamento;
            }
            set
            {
                Oncodi_meio_pagamentoChanging(value);
                ReportPropertyChanging("codi_meio_pagamento");
                _codi_meio_pagamento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_meio_pagamento");
                ReportPropertyChanged("codi_meio_pagamento");
                Oncodi_meio_pagamentoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_meio_pagamento;
        partial void Oncodi_meio_pagamentoChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_meio_pagamentoChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_instituicao_financeira
        {
            get
            {
                return _codi_instituicao_financeira;
            }
            set
            {
                Oncodi_instituicao_financeiraChanging(value);
                ReportPropertyChanging("codi_instituicao_financeira");
                _codi_instituicao_financeira = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_instituicao_financeira");
                ReportPropertyChanged("codi_instituicao_financeira");
                Oncodi_instituicao_financeiraChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_instituicao_financeira;
        partial void Oncodi_instituicao_financeiraChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_instituicao_financeiraChanged();
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_banco_caixa
        {
            get
            {
                return _codi_banco_caixa;
            }
            set
            {
                Oncodi_banco_caixaChanging(value);
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
                Oncodi_banco_caixaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_banco_caixa;
        partial void Oncodi_banco_caixaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_banco_caixaChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_instituicao_financeiracash_meio_pagamento_item", "cash_instituicao_financeira")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::Cash.cash_instituicao_financeira cash_instituicao_financeira
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_instituicao_financeira>("CashModelo.cash_instituicao_financeiracash_meio_pagamento_item", "cash_instituicao_financeira").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_instituicao_financeira>("CashModelo.cash_instituicao_financeiracash_meio_pagamento_item", "cash_instituicao_financeira").Value = value;
            }
        }
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Cash.cash_instituicao_financeira> cash_instituicao_financeiraReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_instituicao_financeira>("CashModelo.cash_instituicao_financeiracash_meio_pagamento_item", "cash_instituicao_financeira");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Cash.cash_instituicao_financeira>("CashModelo.cash_instituicao_financeiracash_meio_pagamento_item", "cash_instituicao_financeira", value);
                }
            }
        }
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::Cash.cash_meio_pagamento cash_meio_pagamento
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_meio_pagamento>("CashModelo.cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_meio_pagamento>("CashModelo.cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento").Value = value;
            }
        }
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Cash.cash_meio_pagamento> cash_meio_pagamentoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Cash.cash_meio_pagamento>("CashModelo.cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Cash.cash_meio_pagamento>("CashModelo.cash_meio_pagamentocash_meio_pagamento_item", "cash_meio_pagamento", value);
                }
            }
        }
    
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_meio_pagamento_itemcash_banco_caixa", "cash_banco_caixa")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::Titanium.cash_banco_caixa cash_banco_caixa
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Titanium.cash_banco_caixa>("CashModelo.cash_meio_pagamento_itemcash_banco_caixa", "cash_banco_caixa").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Titanium.cash_banco_caixa>("CashModelo.cash_meio_pagamento_itemcash_banco_caixa", "cash_banco_caixa").Value = value;
            }
        }
        /// <summary>
        /// Não há documentação disponível.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Titanium.cash_banco_caixa> cash_banco_caixaReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Titanium.cash_banco_caixa>("CashModelo.cash_meio_pagamento_itemcash_banco_caixa", "cash_banco_caixa");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Titanium.cash_banco_caixa>("CashModelo.cash_meio_pagamento_itemcash_banco_caixa", "cash_banco_caixa", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
#pragma warning restore 1591
