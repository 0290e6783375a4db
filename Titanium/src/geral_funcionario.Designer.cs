namespace Titanium
{
using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_funcionario")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class geral_funcionario : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Criar um novo geral_funcionario objeto.
        /// </summary>
        /// <param name="codi_funcionario">Valor inicial da propriedade codi_funcionario</param>
        /// <param name="codi_departamento_setor">Valor inicial da propriedade codi_departamento_setor</param>
        /// <param name="codi_conta_operacional">Valor inicial da propriedade codi_conta_operacional</param>
        /// <param name="stat_atend_clinico">Valor inicial da propriedade stat_atend_clinico</param>
        /// <param name="stat_conta_comissao">Valor inicial da propriedade stat_conta_comissao</param>
        public static geral_funcionario Creategeral_funcionario(global::System.Int16 codi_funcionario, global::System.Int16 codi_departamento_setor, global::System.Int16 codi_conta_operacional, global::System.Boolean stat_atend_clinico, global::System.Boolean stat_conta_comissao)
        {
            geral_funcionario geral_funcionario = new geral_funcionario();
            geral_funcionario.codi_funcionario = codi_funcionario;
            geral_funcionario.codi_departamento_setor = codi_departamento_setor;
            geral_funcionario.codi_conta_operacional = codi_conta_operacional;
            geral_funcionario.stat_atend_clinico = stat_atend_clinico;
            geral_funcionario.stat_conta_comissao = stat_conta_comissao;
            return geral_funcionario;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_funcionario
        {
            get
            {
                return _codi_funcionario;
            }
            set
            {
                if (_codi_funcionario != value)
                {
                    codi_funcionarioChanging(value);
                    ReportPropertyChanging("codi_funcionario");
                    _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                    ReportPropertyChanged("codi_funcionario");
                    codi_funcionarioChanged();
                }
            }
        }
        private global::System.Int16 _codi_funcionario;
        partial void codi_funcionarioChanging(global::System.Int16 value);
        partial void codi_funcionarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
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
                codi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                codi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void codi_empresaChanging(Nullable<global::System.Int16> value);
        partial void codi_empresaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_funcionario
        {
            get
            {
                return _nome_funcionario;
            }
            set
            {
                nome_funcionarioChanging(value);
                ReportPropertyChanging("nome_funcionario");
                _nome_funcionario = StructuralObject.SetValidValue(value, true, "nome_funcionario");
                ReportPropertyChanged("nome_funcionario");
                nome_funcionarioChanged();
            }
        }
        private global::System.String _nome_funcionario;
        partial void nome_funcionarioChanging(global::System.String value);
        partial void nome_funcionarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_admissao
        {
            get
            {
                return _data_admissao;
            }
            set
            {
                data_admissaoChanging(value);
                ReportPropertyChanging("data_admissao");
                _data_admissao = StructuralObject.SetValidValue(value, "data_admissao");
                ReportPropertyChanged("data_admissao");
                data_admissaoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_admissao;
        partial void data_admissaoChanging(Nullable<global::System.DateTime> value);
        partial void data_admissaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_saida
        {
            get
            {
                return _data_saida;
            }
            set
            {
                data_saidaChanging(value);
                ReportPropertyChanging("data_saida");
                _data_saida = StructuralObject.SetValidValue(value, "data_saida");
                ReportPropertyChanged("data_saida");
                data_saidaChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_saida;
        partial void data_saidaChanging(Nullable<global::System.DateTime> value);
        partial void data_saidaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_funcionario
        {
            get
            {
                return _obse_funcionario;
            }
            set
            {
                obse_funcionarioChanging(value);
                ReportPropertyChanging("obse_funcionario");
                _obse_funcionario = StructuralObject.SetValidValue(value, true, "obse_funcionario");
                ReportPropertyChanged("obse_funcionario");
                obse_funcionarioChanged();
            }
        }
        private global::System.String _obse_funcionario;
        partial void obse_funcionarioChanging(global::System.String value);
        partial void obse_funcionarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> sala_fixo
        {
            get
            {
                return _sala_fixo;
            }
            set
            {
                sala_fixoChanging(value);
                ReportPropertyChanging("sala_fixo");
                _sala_fixo = StructuralObject.SetValidValue(value, "sala_fixo");
                ReportPropertyChanged("sala_fixo");
                sala_fixoChanged();
            }
        }
        private Nullable<global::System.Decimal> _sala_fixo;
        partial void sala_fixoChanging(Nullable<global::System.Decimal> value);
        partial void sala_fixoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_cargo
        {
            get
            {
                return _codi_cargo;
            }
            set
            {
                codi_cargoChanging(value);
                ReportPropertyChanging("codi_cargo");
                _codi_cargo = StructuralObject.SetValidValue(value, "codi_cargo");
                ReportPropertyChanged("codi_cargo");
                codi_cargoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_cargo;
        partial void codi_cargoChanging(Nullable<global::System.Int16> value);
        partial void codi_cargoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                codi_veiculo_maquinaChanging(value);
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
                codi_veiculo_maquinaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_veiculo_maquina;
        partial void codi_veiculo_maquinaChanging(Nullable<global::System.Int16> value);
        partial void codi_veiculo_maquinaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                codi_usuarioChanging(value);
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
                codi_usuarioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_usuario;
        partial void codi_usuarioChanging(Nullable<global::System.Int16> value);
        partial void codi_usuarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> stat_vendedor
        {
            get
            {
                return _stat_vendedor;
            }
            set
            {
                stat_vendedorChanging(value);
                ReportPropertyChanging("stat_vendedor");
                _stat_vendedor = StructuralObject.SetValidValue(value, "stat_vendedor");
                ReportPropertyChanged("stat_vendedor");
                stat_vendedorChanged();
            }
        }
        private Nullable<global::System.Boolean> _stat_vendedor;
        partial void stat_vendedorChanging(Nullable<global::System.Boolean> value);
        partial void stat_vendedorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_desligamento
        {
            get
            {
                return _data_desligamento;
            }
            set
            {
                data_desligamentoChanging(value);
                ReportPropertyChanging("data_desligamento");
                _data_desligamento = StructuralObject.SetValidValue(value, "data_desligamento");
                ReportPropertyChanged("data_desligamento");
                data_desligamentoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_desligamento;
        partial void data_desligamentoChanging(Nullable<global::System.DateTime> value);
        partial void data_desligamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario_desligamento
        {
            get
            {
                return _codi_usuario_desligamento;
            }
            set
            {
                codi_usuario_desligamentoChanging(value);
                ReportPropertyChanging("codi_usuario_desligamento");
                _codi_usuario_desligamento = StructuralObject.SetValidValue(value, "codi_usuario_desligamento");
                ReportPropertyChanged("codi_usuario_desligamento");
                codi_usuario_desligamentoChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_usuario_desligamento;
        partial void codi_usuario_desligamentoChanging(Nullable<global::System.Int16> value);
        partial void codi_usuario_desligamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_nascimento
        {
            get
            {
                return _data_nascimento;
            }
            set
            {
                data_nascimentoChanging(value);
                ReportPropertyChanging("data_nascimento");
                _data_nascimento = StructuralObject.SetValidValue(value, "data_nascimento");
                ReportPropertyChanged("data_nascimento");
                data_nascimentoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_nascimento;
        partial void data_nascimentoChanging(Nullable<global::System.DateTime> value);
        partial void data_nascimentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_pai
        {
            get
            {
                return _nome_pai;
            }
            set
            {
                nome_paiChanging(value);
                ReportPropertyChanging("nome_pai");
                _nome_pai = StructuralObject.SetValidValue(value, true, "nome_pai");
                ReportPropertyChanged("nome_pai");
                nome_paiChanged();
            }
        }
        private global::System.String _nome_pai;
        partial void nome_paiChanging(global::System.String value);
        partial void nome_paiChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_mae
        {
            get
            {
                return _nome_mae;
            }
            set
            {
                nome_maeChanging(value);
                ReportPropertyChanging("nome_mae");
                _nome_mae = StructuralObject.SetValidValue(value, true, "nome_mae");
                ReportPropertyChanged("nome_mae");
                nome_maeChanged();
            }
        }
        private global::System.String _nome_mae;
        partial void nome_maeChanging(global::System.String value);
        partial void nome_maeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_cpf
        {
            get
            {
                return _nume_cpf;
            }
            set
            {
                nume_cpfChanging(value);
                ReportPropertyChanging("nume_cpf");
                _nume_cpf = StructuralObject.SetValidValue(value, true, "nume_cpf");
                ReportPropertyChanged("nume_cpf");
                nume_cpfChanged();
            }
        }
        private global::System.String _nume_cpf;
        partial void nume_cpfChanging(global::System.String value);
        partial void nume_cpfChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_rg
        {
            get
            {
                return _nume_rg;
            }
            set
            {
                nume_rgChanging(value);
                ReportPropertyChanging("nume_rg");
                _nume_rg = StructuralObject.SetValidValue(value, true, "nume_rg");
                ReportPropertyChanged("nume_rg");
                nume_rgChanged();
            }
        }
        private global::System.String _nume_rg;
        partial void nume_rgChanging(global::System.String value);
        partial void nume_rgChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_pis
        {
            get
            {
                return _nume_pis;
            }
            set
            {
                nume_pisChanging(value);
                ReportPropertyChanging("nume_pis");
                _nume_pis = StructuralObject.SetValidValue(value, true, "nume_pis");
                ReportPropertyChanged("nume_pis");
                nume_pisChanged();
            }
        }
        private global::System.String _nume_pis;
        partial void nume_pisChanging(global::System.String value);
        partial void nume_pisChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_reservista
        {
            get
            {
                return _nume_reservista;
            }
            set
            {
                nume_reservistaChanging(value);
                ReportPropertyChanging("nume_reservista");
                _nume_reservista = StructuralObject.SetValidValue(value, true, "nume_reservista");
                ReportPropertyChanged("nume_reservista");
                nume_reservistaChanged();
            }
        }
        private global::System.String _nume_reservista;
        partial void nume_reservistaChanging(global::System.String value);
        partial void nume_reservistaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_cnh
        {
            get
            {
                return _nume_cnh;
            }
            set
            {
                nume_cnhChanging(value);
                ReportPropertyChanging("nume_cnh");
                _nume_cnh = StructuralObject.SetValidValue(value, true, "nume_cnh");
                ReportPropertyChanged("nume_cnh");
                nume_cnhChanged();
            }
        }
        private global::System.String _nume_cnh;
        partial void nume_cnhChanging(global::System.String value);
        partial void nume_cnhChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> vali_cnh
        {
            get
            {
                return _vali_cnh;
            }
            set
            {
                vali_cnhChanging(value);
                ReportPropertyChanging("vali_cnh");
                _vali_cnh = StructuralObject.SetValidValue(value, "vali_cnh");
                ReportPropertyChanged("vali_cnh");
                vali_cnhChanged();
            }
        }
        private Nullable<global::System.DateTime> _vali_cnh;
        partial void vali_cnhChanging(Nullable<global::System.DateTime> value);
        partial void vali_cnhChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ctps_numero
        {
            get
            {
                return _ctps_numero;
            }
            set
            {
                ctps_numeroChanging(value);
                ReportPropertyChanging("ctps_numero");
                _ctps_numero = StructuralObject.SetValidValue(value, true, "ctps_numero");
                ReportPropertyChanged("ctps_numero");
                ctps_numeroChanged();
            }
        }
        private global::System.String _ctps_numero;
        partial void ctps_numeroChanging(global::System.String value);
        partial void ctps_numeroChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ctps_serie
        {
            get
            {
                return _ctps_serie;
            }
            set
            {
                ctps_serieChanging(value);
                ReportPropertyChanging("ctps_serie");
                _ctps_serie = StructuralObject.SetValidValue(value, true, "ctps_serie");
                ReportPropertyChanged("ctps_serie");
                ctps_serieChanged();
            }
        }
        private global::System.String _ctps_serie;
        partial void ctps_serieChanging(global::System.String value);
        partial void ctps_serieChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ctps_emissao
        {
            get
            {
                return _ctps_emissao;
            }
            set
            {
                ctps_emissaoChanging(value);
                ReportPropertyChanging("ctps_emissao");
                _ctps_emissao = StructuralObject.SetValidValue(value, "ctps_emissao");
                ReportPropertyChanged("ctps_emissao");
                ctps_emissaoChanged();
            }
        }
        private Nullable<global::System.DateTime> _ctps_emissao;
        partial void ctps_emissaoChanging(Nullable<global::System.DateTime> value);
        partial void ctps_emissaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ctps_uf
        {
            get
            {
                return _ctps_uf;
            }
            set
            {
                ctps_ufChanging(value);
                ReportPropertyChanging("ctps_uf");
                _ctps_uf = StructuralObject.SetValidValue(value, true, "ctps_uf");
                ReportPropertyChanged("ctps_uf");
                ctps_ufChanged();
            }
        }
        private global::System.String _ctps_uf;
        partial void ctps_ufChanging(global::System.String value);
        partial void ctps_ufChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_nacionalidade
        {
            get
            {
                return _codi_nacionalidade;
            }
            set
            {
                codi_nacionalidadeChanging(value);
                ReportPropertyChanging("codi_nacionalidade");
                _codi_nacionalidade = StructuralObject.SetValidValue(value, "codi_nacionalidade");
                ReportPropertyChanged("codi_nacionalidade");
                codi_nacionalidadeChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_nacionalidade;
        partial void codi_nacionalidadeChanging(Nullable<global::System.Int16> value);
        partial void codi_nacionalidadeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_chegada_brasil
        {
            get
            {
                return _data_chegada_brasil;
            }
            set
            {
                data_chegada_brasilChanging(value);
                ReportPropertyChanging("data_chegada_brasil");
                _data_chegada_brasil = StructuralObject.SetValidValue(value, "data_chegada_brasil");
                ReportPropertyChanged("data_chegada_brasil");
                data_chegada_brasilChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_chegada_brasil;
        partial void data_chegada_brasilChanging(Nullable<global::System.DateTime> value);
        partial void data_chegada_brasilChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String sexo_masc_fem
        {
            get
            {
                return _sexo_masc_fem;
            }
            set
            {
                sexo_masc_femChanging(value);
                ReportPropertyChanging("sexo_masc_fem");
                _sexo_masc_fem = StructuralObject.SetValidValue(value, true, "sexo_masc_fem");
                ReportPropertyChanged("sexo_masc_fem");
                sexo_masc_femChanged();
            }
        }
        private global::System.String _sexo_masc_fem;
        partial void sexo_masc_femChanging(global::System.String value);
        partial void sexo_masc_femChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String esta_civil
        {
            get
            {
                return _esta_civil;
            }
            set
            {
                esta_civilChanging(value);
                ReportPropertyChanging("esta_civil");
                _esta_civil = StructuralObject.SetValidValue(value, true, "esta_civil");
                ReportPropertyChanged("esta_civil");
                esta_civilChanged();
            }
        }
        private global::System.String _esta_civil;
        partial void esta_civilChanging(global::System.String value);
        partial void esta_civilChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_logradouro
        {
            get
            {
                return _ende_logradouro;
            }
            set
            {
                ende_logradouroChanging(value);
                ReportPropertyChanging("ende_logradouro");
                _ende_logradouro = StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
                ende_logradouroChanged();
            }
        }
        private global::System.String _ende_logradouro;
        partial void ende_logradouroChanging(global::System.String value);
        partial void ende_logradouroChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_nume
        {
            get
            {
                return _ende_nume;
            }
            set
            {
                ende_numeChanging(value);
                ReportPropertyChanging("ende_nume");
                _ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
                ende_numeChanged();
            }
        }
        private global::System.String _ende_nume;
        partial void ende_numeChanging(global::System.String value);
        partial void ende_numeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_complemento
        {
            get
            {
                return _ende_complemento;
            }
            set
            {
                ende_complementoChanging(value);
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
                ende_complementoChanged();
            }
        }
        private global::System.String _ende_complemento;
        partial void ende_complementoChanging(global::System.String value);
        partial void ende_complementoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_bairro
        {
            get
            {
                return _ende_bairro;
            }
            set
            {
                ende_bairroChanging(value);
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
                ende_bairroChanged();
            }
        }
        private global::System.String _ende_bairro;
        partial void ende_bairroChanging(global::System.String value);
        partial void ende_bairroChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                codi_municipioChanging(value);
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
                codi_municipioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_municipio;
        partial void codi_municipioChanging(Nullable<global::System.Int16> value);
        partial void codi_municipioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_cep
        {
            get
            {
                return _ende_cep;
            }
            set
            {
                ende_cepChanging(value);
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
                ende_cepChanged();
            }
        }
        private global::System.String _ende_cep;
        partial void ende_cepChanging(global::System.String value);
        partial void ende_cepChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fone_primario
        {
            get
            {
                return _fone_primario;
            }
            set
            {
                fone_primarioChanging(value);
                ReportPropertyChanging("fone_primario");
                _fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
                fone_primarioChanged();
            }
        }
        private global::System.String _fone_primario;
        partial void fone_primarioChanging(global::System.String value);
        partial void fone_primarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fone_secundario
        {
            get
            {
                return _fone_secundario;
            }
            set
            {
                fone_secundarioChanging(value);
                ReportPropertyChanging("fone_secundario");
                _fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
                fone_secundarioChanged();
            }
        }
        private global::System.String _fone_secundario;
        partial void fone_secundarioChanging(global::System.String value);
        partial void fone_secundarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fone_celular
        {
            get
            {
                return _fone_celular;
            }
            set
            {
                fone_celularChanging(value);
                ReportPropertyChanging("fone_celular");
                _fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
                fone_celularChanged();
            }
        }
        private global::System.String _fone_celular;
        partial void fone_celularChanging(global::System.String value);
        partial void fone_celularChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mail_funcionario
        {
            get
            {
                return _mail_funcionario;
            }
            set
            {
                mail_funcionarioChanging(value);
                ReportPropertyChanging("mail_funcionario");
                _mail_funcionario = StructuralObject.SetValidValue(value, true, "mail_funcionario");
                ReportPropertyChanged("mail_funcionario");
                mail_funcionarioChanged();
            }
        }
        private global::System.String _mail_funcionario;
        partial void mail_funcionarioChanging(global::System.String value);
        partial void mail_funcionarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_aviso_previo
        {
            get
            {
                return _data_aviso_previo;
            }
            set
            {
                data_aviso_previoChanging(value);
                ReportPropertyChanging("data_aviso_previo");
                _data_aviso_previo = StructuralObject.SetValidValue(value, "data_aviso_previo");
                ReportPropertyChanged("data_aviso_previo");
                data_aviso_previoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_aviso_previo;
        partial void data_aviso_previoChanging(Nullable<global::System.DateTime> value);
        partial void data_aviso_previoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_afastamento
        {
            get
            {
                return _data_afastamento;
            }
            set
            {
                data_afastamentoChanging(value);
                ReportPropertyChanging("data_afastamento");
                _data_afastamento = StructuralObject.SetValidValue(value, "data_afastamento");
                ReportPropertyChanged("data_afastamento");
                data_afastamentoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_afastamento;
        partial void data_afastamentoChanging(Nullable<global::System.DateTime> value);
        partial void data_afastamentoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_demissao
        {
            get
            {
                return _tipo_demissao;
            }
            set
            {
                tipo_demissaoChanging(value);
                ReportPropertyChanging("tipo_demissao");
                _tipo_demissao = StructuralObject.SetValidValue(value, true, "tipo_demissao");
                ReportPropertyChanged("tipo_demissao");
                tipo_demissaoChanged();
            }
        }
        private global::System.String _tipo_demissao;
        partial void tipo_demissaoChanging(global::System.String value);
        partial void tipo_demissaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> sala_inicial
        {
            get
            {
                return _sala_inicial;
            }
            set
            {
                sala_inicialChanging(value);
                ReportPropertyChanging("sala_inicial");
                _sala_inicial = StructuralObject.SetValidValue(value, "sala_inicial");
                ReportPropertyChanged("sala_inicial");
                sala_inicialChanged();
            }
        }
        private Nullable<global::System.Decimal> _sala_inicial;
        partial void sala_inicialChanging(Nullable<global::System.Decimal> value);
        partial void sala_inicialChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> sala_quinzenal
        {
            get
            {
                return _sala_quinzenal;
            }
            set
            {
                sala_quinzenalChanging(value);
                ReportPropertyChanging("sala_quinzenal");
                _sala_quinzenal = StructuralObject.SetValidValue(value, "sala_quinzenal");
                ReportPropertyChanged("sala_quinzenal");
                sala_quinzenalChanged();
            }
        }
        private Nullable<global::System.Decimal> _sala_quinzenal;
        partial void sala_quinzenalChanging(Nullable<global::System.Decimal> value);
        partial void sala_quinzenalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> sala_adicional
        {
            get
            {
                return _sala_adicional;
            }
            set
            {
                sala_adicionalChanging(value);
                ReportPropertyChanging("sala_adicional");
                _sala_adicional = StructuralObject.SetValidValue(value, "sala_adicional");
                ReportPropertyChanged("sala_adicional");
                sala_adicionalChanged();
            }
        }
        private Nullable<global::System.Decimal> _sala_adicional;
        partial void sala_adicionalChanging(Nullable<global::System.Decimal> value);
        partial void sala_adicionalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String grau_instrucao
        {
            get
            {
                return _grau_instrucao;
            }
            set
            {
                grau_instrucaoChanging(value);
                ReportPropertyChanging("grau_instrucao");
                _grau_instrucao = StructuralObject.SetValidValue(value, true, "grau_instrucao");
                ReportPropertyChanged("grau_instrucao");
                grau_instrucaoChanged();
            }
        }
        private global::System.String _grau_instrucao;
        partial void grau_instrucaoChanging(global::System.String value);
        partial void grau_instrucaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_remuneracao
        {
            get
            {
                return _tipo_remuneracao;
            }
            set
            {
                tipo_remuneracaoChanging(value);
                ReportPropertyChanging("tipo_remuneracao");
                _tipo_remuneracao = StructuralObject.SetValidValue(value, true, "tipo_remuneracao");
                ReportPropertyChanged("tipo_remuneracao");
                tipo_remuneracaoChanged();
            }
        }
        private global::System.String _tipo_remuneracao;
        partial void tipo_remuneracaoChanging(global::System.String value);
        partial void tipo_remuneracaoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String turn_trabalho
        {
            get
            {
                return _turn_trabalho;
            }
            set
            {
                turn_trabalhoChanging(value);
                ReportPropertyChanging("turn_trabalho");
                _turn_trabalho = StructuralObject.SetValidValue(value, true, "turn_trabalho");
                ReportPropertyChanged("turn_trabalho");
                turn_trabalhoChanged();
            }
        }
        private global::System.String _turn_trabalho;
        partial void turn_trabalhoChanging(global::System.String value);
        partial void turn_trabalhoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hora_semanal
        {
            get
            {
                return _hora_semanal;
            }
            set
            {
                hora_semanalChanging(value);
                ReportPropertyChanging("hora_semanal");
                _hora_semanal = StructuralObject.SetValidValue(value, true, "hora_semanal");
                ReportPropertyChanged("hora_semanal");
                hora_semanalChanged();
            }
        }
        private global::System.String _hora_semanal;
        partial void hora_semanalChanging(global::System.String value);
        partial void hora_semanalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hora_entrada
        {
            get
            {
                return _hora_entrada;
            }
            set
            {
                hora_entradaChanging(value);
                ReportPropertyChanging("hora_entrada");
                _hora_entrada = StructuralObject.SetValidValue(value, true, "hora_entrada");
                ReportPropertyChanged("hora_entrada");
                hora_entradaChanged();
            }
        }
        private global::System.String _hora_entrada;
        partial void hora_entradaChanging(global::System.String value);
        partial void hora_entradaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String peri_intervalo
        {
            get
            {
                return _peri_intervalo;
            }
            set
            {
                peri_intervaloChanging(value);
                ReportPropertyChanging("peri_intervalo");
                _peri_intervalo = StructuralObject.SetValidValue(value, true, "peri_intervalo");
                ReportPropertyChanged("peri_intervalo");
                peri_intervaloChanged();
            }
        }
        private global::System.String _peri_intervalo;
        partial void peri_intervaloChanging(global::System.String value);
        partial void peri_intervaloChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String hora_saida
        {
            get
            {
                return _hora_saida;
            }
            set
            {
                hora_saidaChanging(value);
                ReportPropertyChanging("hora_saida");
                _hora_saida = StructuralObject.SetValidValue(value, true, "hora_saida");
                ReportPropertyChanged("hora_saida");
                hora_saidaChanged();
            }
        }
        private global::System.String _hora_saida;
        partial void hora_saidaChanging(global::System.String value);
        partial void hora_saidaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String peri_descanso
        {
            get
            {
                return _peri_descanso;
            }
            set
            {
                peri_descansoChanging(value);
                ReportPropertyChanging("peri_descanso");
                _peri_descanso = StructuralObject.SetValidValue(value, true, "peri_descanso");
                ReportPropertyChanged("peri_descanso");
                peri_descansoChanged();
            }
        }
        private global::System.String _peri_descanso;
        partial void peri_descansoChanging(global::System.String value);
        partial void peri_descansoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_dep_irr
        {
            get
            {
                return _nume_dep_irr;
            }
            set
            {
                nume_dep_irrChanging(value);
                ReportPropertyChanging("nume_dep_irr");
                _nume_dep_irr = StructuralObject.SetValidValue(value, "nume_dep_irr");
                ReportPropertyChanged("nume_dep_irr");
                nume_dep_irrChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_dep_irr;
        partial void nume_dep_irrChanging(Nullable<global::System.Int16> value);
        partial void nume_dep_irrChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_dep_salario_familia
        {
            get
            {
                return _nume_dep_salario_familia;
            }
            set
            {
                nume_dep_salario_familiaChanging(value);
                ReportPropertyChanging("nume_dep_salario_familia");
                _nume_dep_salario_familia = StructuralObject.SetValidValue(value, "nume_dep_salario_familia");
                ReportPropertyChanged("nume_dep_salario_familia");
                nume_dep_salario_familiaChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_dep_salario_familia;
        partial void nume_dep_salario_familiaChanging(Nullable<global::System.Int16> value);
        partial void nume_dep_salario_familiaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> stat_auxilio_energia
        {
            get
            {
                return _stat_auxilio_energia;
            }
            set
            {
                stat_auxilio_energiaChanging(value);
                ReportPropertyChanging("stat_auxilio_energia");
                _stat_auxilio_energia = StructuralObject.SetValidValue(value, "stat_auxilio_energia");
                ReportPropertyChanged("stat_auxilio_energia");
                stat_auxilio_energiaChanged();
            }
        }
        private Nullable<global::System.Boolean> _stat_auxilio_energia;
        partial void stat_auxilio_energiaChanging(Nullable<global::System.Boolean> value);
        partial void stat_auxilio_energiaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String stat_funcionario
        {
            get
            {
                return _stat_funcionario;
            }
            set
            {
                stat_funcionarioChanging(value);
                ReportPropertyChanging("stat_funcionario");
                _stat_funcionario = StructuralObject.SetValidValue(value, true, "stat_funcionario");
                ReportPropertyChanged("stat_funcionario");
                stat_funcionarioChanged();
            }
        }
        private global::System.String _stat_funcionario;
        partial void stat_funcionarioChanging(global::System.String value);
        partial void stat_funcionarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_departamento_setor
        {
            get
            {
                return _codi_departamento_setor;
            }
            set
            {
                codi_departamento_setorChanging(value);
                ReportPropertyChanging("codi_departamento_setor");
                _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                ReportPropertyChanged("codi_departamento_setor");
                codi_departamento_setorChanged();
            }
        }
        private global::System.Int16 _codi_departamento_setor;
        partial void codi_departamento_setorChanging(global::System.Int16 value);
        partial void codi_departamento_setorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                codi_conta_operacionalChanging(value);
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
                codi_conta_operacionalChanged();
            }
        }
        private global::System.Int16 _codi_conta_operacional;
        partial void codi_conta_operacionalChanging(global::System.Int16 value);
        partial void codi_conta_operacionalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_rfid_funcionario
        {
            get
            {
                return _nume_rfid_funcionario;
            }
            set
            {
                nume_rfid_funcionarioChanging(value);
                ReportPropertyChanging("nume_rfid_funcionario");
                _nume_rfid_funcionario = StructuralObject.SetValidValue(value, true, "nume_rfid_funcionario");
                ReportPropertyChanged("nume_rfid_funcionario");
                nume_rfid_funcionarioChanged();
            }
        }
        private global::System.String _nume_rfid_funcionario;
        partial void nume_rfid_funcionarioChanging(global::System.String value);
        partial void nume_rfid_funcionarioChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_atend_clinico
        {
            get
            {
                return _stat_atend_clinico;
            }
            set
            {
                stat_atend_clinicoChanging(value);
                ReportPropertyChanging("stat_atend_clinico");
                _stat_atend_clinico = StructuralObject.SetValidValue(value, "stat_atend_clinico");
                ReportPropertyChanged("stat_atend_clinico");
                stat_atend_clinicoChanged();
            }
        }
        private global::System.Boolean _stat_atend_clinico;
        partial void stat_atend_clinicoChanging(global::System.Boolean value);
        partial void stat_atend_clinicoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_conta_comissao
        {
            get
            {
                return _stat_conta_comissao;
            }
            set
            {
                stat_conta_comissaoChanging(value);
                ReportPropertyChanging("stat_conta_comissao");
                _stat_conta_comissao = StructuralObject.SetValidValue(value, "stat_conta_comissao");
                ReportPropertyChanged("stat_conta_comissao");
                stat_conta_comissaoChanged();
            }
        }
        private global::System.Boolean _stat_conta_comissao;
        partial void stat_conta_comissaoChanging(global::System.Boolean value);
        partial void stat_conta_comissaoChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_funcionariogeral_cargo", "geral_cargo")]
        public geral_cargo geral_cargo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_cargo>("TitaniumModelo.geral_funcionariogeral_cargo", "geral_cargo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_cargo>("TitaniumModelo.geral_funcionariogeral_cargo", "geral_cargo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_cargo> geral_cargoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_cargo>("TitaniumModelo.geral_funcionariogeral_cargo", "geral_cargo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_cargo>("TitaniumModelo.geral_funcionariogeral_cargo", "geral_cargo", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariogeral_funcionario", "sistema_usuario")]
        public sistema_usuario sistema_usuario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariogeral_funcionario", "sistema_usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariogeral_funcionario", "sistema_usuario").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_usuario> sistema_usuarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariogeral_funcionario", "sistema_usuario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariogeral_funcionario", "sistema_usuario", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_funcionariogeral_departamento_setor", "geral_departamento_setor")]
        public geral_departamento_setor geral_departamento_setor
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_funcionariogeral_departamento_setor", "geral_departamento_setor").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_funcionariogeral_departamento_setor", "geral_departamento_setor").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_departamento_setor> geral_departamento_setorReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_funcionariogeral_departamento_setor", "geral_departamento_setor");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_funcionariogeral_departamento_setor", "geral_departamento_setor", value);
                }
            }
        }

        #endregion

    
    }
}
