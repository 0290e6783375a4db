/*
 * Represents one row of the geral_relacionamento entity in the CashModelo Entity Framework model,
 * and derives from EntityObject so that an ObjectContext can track it. Each scalar property keeps
 * a private backing field. Its setter runs a partial Changing hook, reports the coming change,
 * validates through StructuralObject.SetValidValue, reports completion and then runs a partial
 * Changed hook, and that order has to be kept for tracking to record values correctly.
 * Creategeral_relacionamento fills the non-nullable members through those same setters. The
 * navigation properties store nothing themselves: they hand out collections and a reference held
 * by the RelationshipManager, looked up by association names that must match the model.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Cash
{
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="geral_relacionamento")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class geral_relacionamento : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new geral_relacionamento object.
        /// </summary>
        /// <param name="codi_relacionamento">Initial value of the codi_relacionamento property.</param>
        /// <param name="stat_ativo">Initial value of the stat_ativo property.</param>
        /// <param name="stat_restricao">Initial value of the stat_restricao property.</param>
        /// <param name="codi_conta_radar">Initial value of the codi_conta_radar property.</param>
        /// <param name="stat_checar_debito_online">Initial value of the stat_checar_debito_online property.</param>
        /// <param name="esta_civil">Initial value of the esta_civil property.</param>
        /// <param name="stat_nf_consumo">Initial value of the stat_nf_consumo property.</param>
        /// <param name="stat_usa_credito_outorgado_mt">Initial value of the stat_usa_credito_outorgado_mt property.</param>
        /// <param name="codi_cnae">Initial value of the codi_cnae property.</param>
        public static geral_relacionamento Creategeral_relacionamento(global::System.Int16 codi_relacionamento, global::System.Boolean stat_ativo, global::System.Boolean stat_restricao, global::System.Int32 codi_conta_radar, global::System.Boolean stat_checar_debito_online, global::System.String esta_civil, global::System.Boolean stat_nf_consumo, global::System.Boolean stat_usa_credito_outorgado_mt, global::System.Int32 codi_cnae)
        {
            // The object is built with the parameterless constructor and then filled through the
            // public setters rather than the fields, so hooks and change notifications run for
            // each value. Only the nine members that the model marks non-nullable are supplied,
            // and every other property stays null. Nothing here attaches the entity to a context.
            geral_relacionamento geral_relacionamento = new geral_relacionamento();
            // The key setter skips equal values, so passing 0 changes nothing: the new field
            // already holds 0, and no hooks or notifications fire for the key. Passing 5 runs the
            // full setter sequence once.
            geral_relacionamento.codi_relacionamento = codi_relacionamento;
            geral_relacionamento.stat_ativo = stat_ativo;
            geral_relacionamento.stat_restricao = stat_restricao;
            geral_relacionamento.codi_conta_radar = codi_conta_radar;
            geral_relacionamento.stat_checar_debito_online = stat_checar_debito_online;
            // esta_civil is the only string the model forbids to be null. A null argument makes
            // its setter throw before this method returns, so a partly filled object never reaches
            // the caller.
            geral_relacionamento.esta_civil = esta_civil;
            geral_relacionamento.stat_nf_consumo = stat_nf_consumo;
            geral_relacionamento.stat_usa_credito_outorgado_mt = stat_usa_credito_outorgado_mt;
            geral_relacionamento.codi_cnae = codi_cnae;
            // The returned object is detached. It reaches the database only after the caller adds
            // it to a context and saves.
            return geral_relacionamento;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// codi_relacionamento is the entity's only key member and is declared Int16, so keys range
        /// from -32768 to 32767. A larger number can only arrive through an explicit cast, which
        /// wraps in an unchecked context: for example, (short)40000 becomes -25536.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_relacionamento
        {
            get
            {
                // The getter returns the field directly, with no tracker call or loading involved.
                return _codi_relacionamento;
            }
            set
            {
                // Only the key setter compares before writing. Assigning the current value returns
                // at once, so code can reassign the same key to an attached entity without effect.
                // A real change still goes through ReportPropertyChanging, where the tracker of a
                // context that holds the entity in a state other than added rejects edits to key
                // members.
                if (_codi_relacionamento != value)
                {
                    // The Changing hook runs first and receives the incoming value while the field
                    // still holds the old one. An implementation in another part of the partial
                    // class can therefore compare the two, or throw to stop the assignment before
                    // anything is reported.
                    Oncodi_relacionamentoChanging(value);
                    // This call must come before the field write, so that the tracker and
                    // PropertyChanging listeners see the value as it was before the change.
                    ReportPropertyChanging("codi_relacionamento");
                    // For a non-nullable Int16, SetValidValue has no constraint to check and
                    // returns the value unchanged.
                    _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                    // This is reported only after the field holds the new value, so
                    // PropertyChanged listeners that read the property see the update, and the
                    // tracker can mark the member as modified.
                    ReportPropertyChanged("codi_relacionamento");
                    // The Changed hook runs last, after both notifications, so it observes the
                    // final stored value.
                    Oncodi_relacionamentoChanged();
                }
            }
        }
        /// <summary>
        /// Holds 0 until set. An entity made with new that is never given a key keeps 0.
        /// </summary>
        private global::System.Int16 _codi_relacionamento;
        /// <summary>
        /// These are partial method declarations. If no other part of this partial class implements
        /// them, calls to them do nothing and their argument is not evaluated.
        /// </summary>
        partial void Oncodi_relacionamentoChanging(global::System.Int16 value);
        partial void Oncodi_relacionamentoChanged();
        
        /// <summary>
        /// codi_empresa is a nullable Int16. Unlike the key, its setter has no equality guard, so
        /// every assignment, including one of the current value, is reported and raises both
        /// notifications.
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
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                // The Nullable overload of SetValidValue passes null through. Assigning null
                // clears the value, and it is stored as null rather than 0.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        /// <summary>
        /// Null until assigned, which differs from a stored 0.
        /// </summary>
        private global::System.Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
        
        /// <summary>
        /// tipo_fisica_juridica is an optional string. Passing true as the second SetValidValue
        /// argument declares null acceptable, so null and the empty string are both stored exactly
        /// as given. Nothing here trims the text or checks its length or content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_fisica_juridica
        {
            get
            {
                return _tipo_fisica_juridica;
            }
            set
            {
                Ontipo_fisica_juridicaChanging(value);
                ReportPropertyChanging("tipo_fisica_juridica");
                _tipo_fisica_juridica = StructuralObject.SetValidValue(value, true, "tipo_fisica_juridica");
                ReportPropertyChanged("tipo_fisica_juridica");
                Ontipo_fisica_juridicaChanged();
            }
        }
        private global::System.String _tipo_fisica_juridica;
        partial void Ontipo_fisica_juridicaChanging(global::System.String value);
        partial void Ontipo_fisica_juridicaChanged();
        
        /// <summary>
        /// tipo_relacionamento uses the same optional-string pattern. Nothing in this class limits
        /// which values it holds or ties it to tipo_fisica_juridica.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_relacionamento
        {
            get
            {
                return _tipo_relacionamento;
            }
            set
            {
                Ontipo_relacionamentoChanging(value);
                ReportPropertyChanging("tipo_relacionamento");
                // Whatever string arrives, including whitespace only, is stored unchanged.
                _tipo_relacionamento = StructuralObject.SetValidValue(value, true, "tipo_relacionamento");
                ReportPropertyChanged("tipo_relacionamento");
                Ontipo_relacionamentoChanged();
            }
        }
        private global::System.String _tipo_relacionamento;
        partial void Ontipo_relacionamentoChanging(global::System.String value);
        partial void Ontipo_relacionamentoChanged();
        
        /// <summary>
        /// nume_codigo_reduzido is stored as a nullable Int16, not a string, so leading zeros a
        /// caller types are lost once the text is parsed. It shares the -32768 to 32767 range of
        /// the other Int16 members.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> nume_codigo_reduzido
        {
            get
            {
                return _nume_codigo_reduzido;
            }
            set
            {
                Onnume_codigo_reduzidoChanging(value);
                ReportPropertyChanging("nume_codigo_reduzido");
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
                Onnume_codigo_reduzidoChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _nume_codigo_reduzido;
        partial void Onnume_codigo_reduzidoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Onnume_codigo_reduzidoChanged();
        
        /// <summary>
        /// nume_cnpj is kept as a string, so leading zeros and punctuation survive exactly as
        /// assigned. This class applies no format or content validation to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                // Null is accepted because the second argument is true, so an entity can be saved
                // with nume_cnpj empty.
                _nume_cnpj = StructuralObject.SetValidValue(value, true, "nume_cnpj");
                ReportPropertyChanged("nume_cnpj");
                Onnume_cnpjChanged();
            }
        }
        private global::System.String _nume_cnpj;
        partial void Onnume_cnpjChanging(global::System.String value);
        partial void Onnume_cnpjChanged();
        
        /// <summary>
        /// nume_cpf sits beside nume_cnpj, and no rule here requires exactly one of them to be
        /// filled: both may be null, or both set at once.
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
                Onnume_cpfChanging(value);
                ReportPropertyChanging("nume_cpf");
                _nume_cpf = StructuralObject.SetValidValue(value, true, "nume_cpf");
                ReportPropertyChanged("nume_cpf");
                Onnume_cpfChanged();
            }
        }
        private global::System.String _nume_cpf;
        partial void Onnume_cpfChanging(global::System.String value);
        partial void Onnume_cpfChanged();
        
        /// <summary>
        /// nume_ie accepts null and any text. Like the other non-key setters, it reports every
        /// assignment even when the value does not change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _nume_ie = StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
                Onnume_ieChanged();
            }
        }
        private global::System.String _nume_ie;
        partial void Onnume_ieChanging(global::System.String value);
        partial void Onnume_ieChanged();
        
        /// <summary>
        /// nume_rg is another optional free-text string. Its value is stored as assigned, with no
        /// normalisation.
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
                Onnume_rgChanging(value);
                ReportPropertyChanging("nume_rg");
                _nume_rg = StructuralObject.SetValidValue(value, true, "nume_rg");
                ReportPropertyChanged("nume_rg");
                Onnume_rgChanged();
            }
        }
        private global::System.String _nume_rg;
        partial void Onnume_rgChanging(global::System.String value);
        partial void Onnume_rgChanged();
        
        /// <summary>
        /// The factory does not require nome_razao_social, and the model marks it nullable, so
        /// nothing in this class prevents saving an entity with it null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _nome_razao_social = StructuralObject.SetValidValue(value, true, "nome_razao_social");
                ReportPropertyChanged("nome_razao_social");
                Onnome_razao_socialChanged();
            }
        }
        private global::System.String _nome_razao_social;
        partial void Onnome_razao_socialChanging(global::System.String value);
        partial void Onnome_razao_socialChanged();
        
        /// <summary>
        /// nome_fantasia is independent of nome_razao_social. Setting one never copies to or clears
        /// the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_fantasia
        {
            get
            {
                return _nome_fantasia;
            }
            set
            {
                Onnome_fantasiaChanging(value);
                ReportPropertyChanging("nome_fantasia");
                _nome_fantasia = StructuralObject.SetValidValue(value, true, "nome_fantasia");
                ReportPropertyChanged("nome_fantasia");
                Onnome_fantasiaChanged();
            }
        }
        private global::System.String _nome_fantasia;
        partial void Onnome_fantasiaChanging(global::System.String value);
        partial void Onnome_fantasiaChanged();
        
        /// <summary>
        /// nome_contato and func_contato are separate optional strings. Either may be filled
        /// without the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_contato
        {
            get
            {
                return _nome_contato;
            }
            set
            {
                Onnome_contatoChanging(value);
                ReportPropertyChanging("nome_contato");
                _nome_contato = StructuralObject.SetValidValue(value, true, "nome_contato");
                ReportPropertyChanged("nome_contato");
                Onnome_contatoChanged();
            }
        }
        private global::System.String _nome_contato;
        partial void Onnome_contatoChanging(global::System.String value);
        partial void Onnome_contatoChanged();
        
        /// <summary>
        /// func_contato stores any text, or null, with no link checked against nome_contato.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String func_contato
        {
            get
            {
                return _func_contato;
            }
            set
            {
                Onfunc_contatoChanging(value);
                ReportPropertyChanging("func_contato");
                _func_contato = StructuralObject.SetValidValue(value, true, "func_contato");
                ReportPropertyChanged("func_contato");
                Onfunc_contatoChanged();
            }
        }
        private global::System.String _func_contato;
        partial void Onfunc_contatoChanging(global::System.String value);
        partial void Onfunc_contatoChanged();
        
        /// <summary>
        /// ende_logradouro, ende_nume, ende_complemento and ende_bairro each hold an independent
        /// optional string. None of these setters reads any other member.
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
                Onende_logradouroChanging(value);
                ReportPropertyChanging("ende_logradouro");
                _ende_logradouro = StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
                Onende_logradouroChanged();
            }
        }
        private global::System.String _ende_logradouro;
        partial void Onende_logradouroChanging(global::System.String value);
        partial void Onende_logradouroChanged();
        
        /// <summary>
        /// ende_nume is a string rather than a number, so values containing letters or symbols are
        /// stored as given.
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
                Onende_numeChanging(value);
                ReportPropertyChanging("ende_nume");
                _ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
                Onende_numeChanged();
            }
        }
        private global::System.String _ende_nume;
        partial void Onende_numeChanging(global::System.String value);
        partial void Onende_numeChanged();
        
        /// <summary>
        /// ende_complemento may be null while the other ende_ members are filled.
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
                Onende_complementoChanging(value);
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
                Onende_complementoChanged();
            }
        }
        private global::System.String _ende_complemento;
        partial void Onende_complementoChanging(global::System.String value);
        partial void Onende_complementoChanged();
        
        /// <summary>
        /// ende_bairro follows the same nullable string pattern as the rest of the ende_ group.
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
                Onende_bairroChanging(value);
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
                Onende_bairroChanged();
            }
        }
        private global::System.String _ende_bairro;
        partial void Onende_bairroChanging(global::System.String value);
        partial void Onende_bairroChanged();
        
        /// <summary>
        /// codi_municipio is a nullable Int16 kept in its own field. The setter's own code touches
        /// only _codi_municipio and does not read or write the sistema_municipio navigation
        /// property further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                Oncodi_municipioChanging(value);
                ReportPropertyChanging("codi_municipio");
                // Null passes through unchanged, leaving the stored value empty rather than 0.
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
                Oncodi_municipioChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_municipio;
        partial void Oncodi_municipioChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_municipioChanged();
        
        /// <summary>
        /// ende_cep is a string, so leading zeros and any separator characters are preserved
        /// exactly as assigned.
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
                Onende_cepChanging(value);
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
                Onende_cepChanged();
            }
        }
        private global::System.String _ende_cep;
        partial void Onende_cepChanging(global::System.String value);
        partial void Onende_cepChanged();
        
        /// <summary>
        /// fone_primario, fone_secundario and fone_celular are three independent optional strings.
        /// No order is enforced, so fone_secundario may be set while fone_primario is null.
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
                Onfone_primarioChanging(value);
                ReportPropertyChanging("fone_primario");
                _fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
                Onfone_primarioChanged();
            }
        }
        private global::System.String _fone_primario;
        partial void Onfone_primarioChanging(global::System.String value);
        partial void Onfone_primarioChanged();
        
        /// <summary>
        /// fone_secundario accepts any text, or null, with no format check.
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
                Onfone_secundarioChanging(value);
                ReportPropertyChanging("fone_secundario");
                _fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
                Onfone_secundarioChanged();
            }
        }
        private global::System.String _fone_secundario;
        partial void Onfone_secundarioChanging(global::System.String value);
        partial void Onfone_secundarioChanged();
        
        /// <summary>
        /// fone_celular is stored as assigned, with no normalisation of spaces or symbols.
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
                Onfone_celularChanging(value);
                ReportPropertyChanging("fone_celular");
                _fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
                Onfone_celularChanged();
            }
        }
        private global::System.String _fone_celular;
        partial void Onfone_celularChanging(global::System.String value);
        partial void Onfone_celularChanged();
        
        /// <summary>
        /// mail_relacionamento is an optional string, and nothing here checks whether the text has
        /// any particular shape.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mail_relacionamento
        {
            get
            {
                return _mail_relacionamento;
            }
            set
            {
                Onmail_relacionamentoChanging(value);
                ReportPropertyChanging("mail_relacionamento");
                _mail_relacionamento = StructuralObject.SetValidValue(value, true, "mail_relacionamento");
                ReportPropertyChanged("mail_relacionamento");
                Onmail_relacionamentoChanged();
            }
        }
        private global::System.String _mail_relacionamento;
        partial void Onmail_relacionamentoChanging(global::System.String value);
        partial void Onmail_relacionamentoChanged();
        
        /// <summary>
        /// limi_total_cliente is a nullable Decimal, which keeps amounts such as 1500.75 exact,
        /// unlike double. Null and 0 are different states, so readers must test HasValue before
        /// using Value, which throws InvalidOperationException when no value is present.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> limi_total_cliente
        {
            get
            {
                return _limi_total_cliente;
            }
            set
            {
                Onlimi_total_clienteChanging(value);
                ReportPropertyChanging("limi_total_cliente");
                // The Nullable Decimal overload performs no range or sign check, so negative
                // amounts are stored as given.
                _limi_total_cliente = StructuralObject.SetValidValue(value, "limi_total_cliente");
                ReportPropertyChanged("limi_total_cliente");
                Onlimi_total_clienteChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _limi_total_cliente;
        partial void Onlimi_total_clienteChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onlimi_total_clienteChanged();
        
        /// <summary>
        /// obse_relacionamento is a free-text optional string, stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_relacionamento
        {
            get
            {
                return _obse_relacionamento;
            }
            set
            {
                Onobse_relacionamentoChanging(value);
                ReportPropertyChanging("obse_relacionamento");
                _obse_relacionamento = StructuralObject.SetValidValue(value, true, "obse_relacionamento");
                ReportPropertyChanged("obse_relacionamento");
                Onobse_relacionamentoChanged();
            }
        }
        private global::System.String _obse_relacionamento;
        partial void Onobse_relacionamentoChanging(global::System.String value);
        partial void Onobse_relacionamentoChanged();
        
        /// <summary>
        /// codi_banco1, nume_agencia1 and nume_conta1 form the first of three parallel sets, with
        /// suffixes 1 to 3. Each member is set on its own, so a set may be only partly filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_banco1
        {
            get
            {
                return _codi_banco1;
            }
            set
            {
                Oncodi_banco1Changing(value);
                ReportPropertyChanging("codi_banco1");
                // Null passes through, so the first set can hold agency and account text with no
                // codi_banco1.
                _codi_banco1 = StructuralObject.SetValidValue(value, "codi_banco1");
                ReportPropertyChanged("codi_banco1");
                Oncodi_banco1Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_banco1;
        partial void Oncodi_banco1Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_banco1Changed();
        
        /// <summary>
        /// nume_agencia1 is text, so leading zeros and any separators are kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_agencia1
        {
            get
            {
                return _nume_agencia1;
            }
            set
            {
                Onnume_agencia1Changing(value);
                ReportPropertyChanging("nume_agencia1");
                _nume_agencia1 = StructuralObject.SetValidValue(value, true, "nume_agencia1");
                ReportPropertyChanged("nume_agencia1");
                Onnume_agencia1Changed();
            }
        }
        private global::System.String _nume_agencia1;
        partial void Onnume_agencia1Changing(global::System.String value);
        partial void Onnume_agencia1Changed();
        
        /// <summary>
        /// nume_conta1 is text like nume_agencia1, and nothing checks it against codi_banco1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_conta1
        {
            get
            {
                return _nume_conta1;
            }
            set
            {
                Onnume_conta1Changing(value);
                ReportPropertyChanging("nume_conta1");
                _nume_conta1 = StructuralObject.SetValidValue(value, true, "nume_conta1");
                ReportPropertyChanged("nume_conta1");
                Onnume_conta1Changed();
            }
        }
        private global::System.String _nume_conta1;
        partial void Onnume_conta1Changing(global::System.String value);
        partial void Onnume_conta1Changed();
        
        /// <summary>
        /// codi_banco2, nume_agencia2 and nume_conta2 form the second parallel set, with the same
        /// nullable types as the first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_banco2
        {
            get
            {
                return _codi_banco2;
            }
            set
            {
                Oncodi_banco2Changing(value);
                ReportPropertyChanging("codi_banco2");
                _codi_banco2 = StructuralObject.SetValidValue(value, "codi_banco2");
                ReportPropertyChanged("codi_banco2");
                Oncodi_banco2Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_banco2;
        partial void Oncodi_banco2Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_banco2Changed();
        
        /// <summary>
        /// nume_agencia2 is an optional string, independent of the first and third sets.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_agencia2
        {
            get
            {
                return _nume_agencia2;
            }
            set
            {
                Onnume_agencia2Changing(value);
                ReportPropertyChanging("nume_agencia2");
                _nume_agencia2 = StructuralObject.SetValidValue(value, true, "nume_agencia2");
                ReportPropertyChanged("nume_agencia2");
                Onnume_agencia2Changed();
            }
        }
        private global::System.String _nume_agencia2;
        partial void Onnume_agencia2Changing(global::System.String value);
        partial void Onnume_agencia2Changed();
        
        /// <summary>
        /// nume_conta2 is stored as given, and nothing compares it with nume_conta1 or nume_conta3.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_conta2
        {
            get
            {
                return _nume_conta2;
            }
            set
            {
                Onnume_conta2Changing(value);
                ReportPropertyChanging("nume_conta2");
                _nume_conta2 = StructuralObject.SetValidValue(value, true, "nume_conta2");
                ReportPropertyChanged("nume_conta2");
                Onnume_conta2Changed();
            }
        }
        private global::System.String _nume_conta2;
        partial void Onnume_conta2Changing(global::System.String value);
        partial void Onnume_conta2Changed();
        
        /// <summary>
        /// data_cadastro is a nullable DateTime. SetValidValue passes it through without changing
        /// its Kind or time part, and nothing in this class fills it when the entity is created, so
        /// it stays null unless assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_cadastro
        {
            get
            {
                return _data_cadastro;
            }
            set
            {
                Ondata_cadastroChanging(value);
                ReportPropertyChanging("data_cadastro");
                _data_cadastro = StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
                Ondata_cadastroChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_cadastro;
        partial void Ondata_cadastroChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_cadastroChanged();
        
        /// <summary>
        /// data_nascimento has no range check, so a date after data_cadastro, or in the future, is
        /// accepted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> data_nascimento
        {
            get
            {
                return _data_nascimento;
            }
            set
            {
                Ondata_nascimentoChanging(value);
                ReportPropertyChanging("data_nascimento");
                _data_nascimento = StructuralObject.SetValidValue(value, "data_nascimento");
                ReportPropertyChanged("data_nascimento");
                Ondata_nascimentoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _data_nascimento;
        partial void Ondata_nascimentoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void Ondata_nascimentoChanged();
        
        /// <summary>
        /// codi_conta_operacional is a nullable Int16 code. Null and 0 are distinct stored states.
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
                Oncodi_conta_operacionalChanging(value);
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
                Oncodi_conta_operacionalChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_operacional;
        partial void Oncodi_conta_operacionalChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_operacionalChanged();
        
        /// <summary>
        /// codi_conta_contabil is stored independently of codi_conta_operacional. Neither setter
        /// touches the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_conta_contabil
        {
            get
            {
                return _codi_conta_contabil;
            }
            set
            {
                Oncodi_conta_contabilChanging(value);
                ReportPropertyChanging("codi_conta_contabil");
                _codi_conta_contabil = StructuralObject.SetValidValue(value, "codi_conta_contabil");
                ReportPropertyChanged("codi_conta_contabil");
                Oncodi_conta_contabilChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_conta_contabil;
        partial void Oncodi_conta_contabilChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_conta_contabilChanged();
        
        /// <summary>
        /// codi_centro_custo is a nullable Int16 with the same -32768 to 32767 range as the other
        /// short codes.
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
                Oncodi_centro_custoChanging(value);
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
                Oncodi_centro_custoChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_centro_custo;
        partial void Oncodi_centro_custoChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_centro_custoChanged();
        
        /// <summary>
        /// codi_veiculo_maquina is a nullable Int16. Null passes through its setter unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                Oncodi_veiculo_maquinaChanging(value);
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
                Oncodi_veiculo_maquinaChanged();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_veiculo_maquina;
        partial void Oncodi_veiculo_maquinaChanging(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_veiculo_maquinaChanged();
        
        /// <summary>
        /// stat_ativo is a non-nullable Boolean. An instance made with new starts false, so it
        /// stays false unless the factory or a later assignment supplies true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_ativo
        {
            get
            {
                return _stat_ativo;
            }
            set
            {
                Onstat_ativoChanging(value);
                ReportPropertyChanging("stat_ativo");
                _stat_ativo = StructuralObject.SetValidValue(value, "stat_ativo");
                ReportPropertyChanged("stat_ativo");
                Onstat_ativoChanged();
            }
        }
        private global::System.Boolean _stat_ativo;
        partial void Onstat_ativoChanging(global::System.Boolean value);
        partial void Onstat_ativoChanged();
        
        /// <summary>
        /// stat_restricao defaults to false for an instance made with new. Nothing here relates it
        /// to stat_ativo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_restricao
        {
            get
            {
                return _stat_restricao;
            }
            set
            {
                Onstat_restricaoChanging(value);
                ReportPropertyChanging("stat_restricao");
                _stat_restricao = StructuralObject.SetValidValue(value, "stat_restricao");
                ReportPropertyChanged("stat_restricao");
                Onstat_restricaoChanged();
            }
        }
        private global::System.Boolean _stat_restricao;
        partial void Onstat_restricaoChanging(global::System.Boolean value);
        partial void Onstat_restricaoChanged();
        
        /// <summary>
        /// obse_adicionais is a second free-text field, separate from obse_relacionamento. Setting
        /// one never affects the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_adicionais
        {
            get
            {
                return _obse_adicionais;
            }
            set
            {
                Onobse_adicionaisChanging(value);
                ReportPropertyChanging("obse_adicionais");
                _obse_adicionais = StructuralObject.SetValidValue(value, true, "obse_adicionais");
                ReportPropertyChanged("obse_adicionais");
                Onobse_adicionaisChanged();
            }
        }
        private global::System.String _obse_adicionais;
        partial void Onobse_adicionaisChanging(global::System.String value);
        partial void Onobse_adicionaisChanged();
        
        /// <summary>
        /// Each limi_ value is stored on its own, and no setter here reads or adjusts another. Any
        /// consistency among limi_total_cliente, limi_disponivel, limi_usado and limi_pre_pago must
        /// therefore be kept by calling code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> limi_disponivel
        {
            get
            {
                return _limi_disponivel;
            }
            set
            {
                Onlimi_disponivelChanging(value);
                ReportPropertyChanging("limi_disponivel");
                _limi_disponivel = StructuralObject.SetValidValue(value, "limi_disponivel");
                ReportPropertyChanged("limi_disponivel");
                Onlimi_disponivelChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _limi_disponivel;
        partial void Onlimi_disponivelChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onlimi_disponivelChanged();
        
        /// <summary>
        /// limi_usado is a nullable Decimal. Assigning it does not recompute limi_disponivel.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> limi_usado
        {
            get
            {
                return _limi_usado;
            }
            set
            {
                Onlimi_usadoChanging(value);
                ReportPropertyChanging("limi_usado");
                _limi_usado = StructuralObject.SetValidValue(value, "limi_usado");
                ReportPropertyChanged("limi_usado");
                Onlimi_usadoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _limi_usado;
        partial void Onlimi_usadoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onlimi_usadoChanged();
        
        /// <summary>
        /// limi_pre_pago is a nullable Decimal, independent of the other limi_ members.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> limi_pre_pago
        {
            get
            {
                return _limi_pre_pago;
            }
            set
            {
                Onlimi_pre_pagoChanging(value);
                ReportPropertyChanging("limi_pre_pago");
                _limi_pre_pago = StructuralObject.SetValidValue(value, "limi_pre_pago");
                ReportPropertyChanged("limi_pre_pago");
                Onlimi_pre_pagoChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _limi_pre_pago;
        partial void Onlimi_pre_pagoChanging(global::System.Nullable<global::System.Decimal> value);
        partial void Onlimi_pre_pagoChanged();
        
        /// <summary>
        /// Unlike most codi_ members, codi_id_detran_mt is a string, so values are compared and
        /// stored as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String codi_id_detran_mt
        {
            get
            {
                return _codi_id_detran_mt;
            }
            set
            {
                Oncodi_id_detran_mtChanging(value);
                ReportPropertyChanging("codi_id_detran_mt");
                _codi_id_detran_mt = StructuralObject.SetValidValue(value, true, "codi_id_detran_mt");
                ReportPropertyChanged("codi_id_detran_mt");
                Oncodi_id_detran_mtChanged();
            }
        }
        private global::System.String _codi_id_detran_mt;
        partial void Oncodi_id_detran_mtChanging(global::System.String value);
        partial void Oncodi_id_detran_mtChanged();
        
        /// <summary>
        /// nome_autorizado1 to nome_autorizado5 are five parallel optional strings. No order is
        /// enforced, so nome_autorizado3 may be set while 1 and 2 are null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_autorizado1
        {
            get
            {
                return _nome_autorizado1;
            }
            set
            {
                Onnome_autorizado1Changing(value);
                ReportPropertyChanging("nome_autorizado1");
                _nome_autorizado1 = StructuralObject.SetValidValue(value, true, "nome_autorizado1");
                ReportPropertyChanged("nome_autorizado1");
                Onnome_autorizado1Changed();
            }
        }
        private global::System.String _nome_autorizado1;
        partial void Onnome_autorizado1Changing(global::System.String value);
        partial void Onnome_autorizado1Changed();
        
        /// <summary>
        /// nome_autorizado2 is stored as given, with no check for duplicates among the five.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_autorizado2
        {
            get
            {
                return _nome_autorizado2;
            }
            set
            {
                Onnome_autorizado2Changing(value);
                ReportPropertyChanging("nome_autorizado2");
                _nome_autorizado2 = StructuralObject.SetValidValue(value, true, "nome_autorizado2");
                ReportPropertyChanged("nome_autorizado2");
                Onnome_autorizado2Changed();
            }
        }
        private global::System.String _nome_autorizado2;
        partial void Onnome_autorizado2Changing(global::System.String value);
        partial void Onnome_autorizado2Changed();
        
        /// <summary>
        /// nome_autorizado3 is an optional string in the same group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_autorizado3
        {
            get
            {
                return _nome_autorizado3;
            }
            set
            {
                Onnome_autorizado3Changing(value);
                ReportPropertyChanging("nome_autorizado3");
                _nome_autorizado3 = StructuralObject.SetValidValue(value, true, "nome_autorizado3");
                ReportPropertyChanged("nome_autorizado3");
                Onnome_autorizado3Changed();
            }
        }
        private global::System.String _nome_autorizado3;
        partial void Onnome_autorizado3Changing(global::System.String value);
        partial void Onnome_autorizado3Changed();
        
        /// <summary>
        /// nome_autorizado4 uses the same nullable string handling as the rest of the group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_autorizado4
        {
            get
            {
                return _nome_autorizado4;
            }
            set
            {
                Onnome_autorizado4Changing(value);
                ReportPropertyChanging("nome_autorizado4");
                _nome_autorizado4 = StructuralObject.SetValidValue(value, true, "nome_autorizado4");
                ReportPropertyChanged("nome_autorizado4");
                Onnome_autorizado4Changed();
            }
        }
        private global::System.String _nome_autorizado4;
        partial void Onnome_autorizado4Changing(global::System.String value);
        partial void Onnome_autorizado4Changed();
        
        /// <summary>
        /// nome_autorizado5 is the last of the five. This class keeps no count of how many are
        /// filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_autorizado5
        {
            get
            {
                return _nome_autorizado5;
            }
            set
            {
                Onnome_autorizado5Changing(value);
                ReportPropertyChanging("nome_autorizado5");
                _nome_autorizado5 = StructuralObject.SetValidValue(value, true, "nome_autorizado5");
                ReportPropertyChanged("nome_autorizado5");
                Onnome_autorizado5Changed();
            }
        }
        private global::System.String _nome_autorizado5;
        partial void Onnome_autorizado5Changing(global::System.String value);
        partial void Onnome_autorizado5Changed();
        
        /// <summary>
        /// codi_conta_radar is a non-nullable Int32 supplied by the factory. An instance made with
        /// new holds 0 until it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_radar
        {
            get
            {
                return _codi_conta_radar;
            }
            set
            {
                Oncodi_conta_radarChanging(value);
                ReportPropertyChanging("codi_conta_radar");
                // The Int32 overload has nothing to reject, so any int, negative or zero, is
                // stored.
                _codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
                ReportPropertyChanged("codi_conta_radar");
                Oncodi_conta_radarChanged();
            }
        }
        private global::System.Int32 _codi_conta_radar;
        partial void Oncodi_conta_radarChanging(global::System.Int32 value);
        partial void Oncodi_conta_radarChanged();
        
        /// <summary>
        /// stat_checar_debito_online is a non-nullable Boolean, passed to the factory, and false by
        /// default otherwise.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_checar_debito_online
        {
            get
            {
                return _stat_checar_debito_online;
            }
            set
            {
                Onstat_checar_debito_onlineChanging(value);
                ReportPropertyChanging("stat_checar_debito_online");
                _stat_checar_debito_online = StructuralObject.SetValidValue(value, "stat_checar_debito_online");
                ReportPropertyChanged("stat_checar_debito_online");
                Onstat_checar_debito_onlineChanged();
            }
        }
        private global::System.Boolean _stat_checar_debito_online;
        partial void Onstat_checar_debito_onlineChanging(global::System.Boolean value);
        partial void Onstat_checar_debito_onlineChanged();
        
        /// <summary>
        /// The model marks esta_civil non-nullable, and the setter enforces this by passing false
        /// to SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String esta_civil
        {
            get
            {
                return _esta_civil;
            }
            set
            {
                Onesta_civilChanging(value);
                ReportPropertyChanging("esta_civil");
                // With false as the second argument, null throws ConstraintException. By that
                // point the Changing hook and ReportPropertyChanging have already run, so
                // PropertyChanging listeners were told of a change that never happens. The field
                // keeps its old value and no Changed notification follows. An empty string is not
                // null and is accepted.
                _esta_civil = StructuralObject.SetValidValue(value, false, "esta_civil");
                ReportPropertyChanged("esta_civil");
                Onesta_civilChanged();
            }
        }
        /// <summary>
        /// Null on a fresh instance until the factory or a setter assigns it, even though the
        /// setter itself refuses null.
        /// </summary>
        private global::System.String _esta_civil;
        partial void Onesta_civilChanging(global::System.String value);
        partial void Onesta_civilChanged();
        
        /// <summary>
        /// nome_filiacao is an optional string, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_filiacao
        {
            get
            {
                return _nome_filiacao;
            }
            set
            {
                Onnome_filiacaoChanging(value);
                ReportPropertyChanging("nome_filiacao");
                _nome_filiacao = StructuralObject.SetValidValue(value, true, "nome_filiacao");
                ReportPropertyChanged("nome_filiacao");
                Onnome_filiacaoChanged();
            }
        }
        private global::System.String _nome_filiacao;
        partial void Onnome_filiacaoChanging(global::System.String value);
        partial void Onnome_filiacaoChanged();
        
        /// <summary>
        /// nome_conjuge is independent of esta_civil, and nothing here requires or clears it based
        /// on that value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_conjuge
        {
            get
            {
                return _nome_conjuge;
            }
            set
            {
                Onnome_conjugeChanging(value);
                ReportPropertyChanging("nome_conjuge");
                _nome_conjuge = StructuralObject.SetValidValue(value, true, "nome_conjuge");
                ReportPropertyChanged("nome_conjuge");
                Onnome_conjugeChanged();
            }
        }
        private global::System.String _nome_conjuge;
        partial void Onnome_conjugeChanging(global::System.String value);
        partial void Onnome_conjugeChanged();
        
        /// <summary>
        /// codi_banco3, nume_agencia3 and nume_conta3 form the third parallel set, built the same
        /// way as sets 1 and 2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int16> codi_banco3
        {
            get
            {
                return _codi_banco3;
            }
            set
            {
                Oncodi_banco3Changing(value);
                ReportPropertyChanging("codi_banco3");
                _codi_banco3 = StructuralObject.SetValidValue(value, "codi_banco3");
                ReportPropertyChanged("codi_banco3");
                Oncodi_banco3Changed();
            }
        }
        private global::System.Nullable<global::System.Int16> _codi_banco3;
        partial void Oncodi_banco3Changing(global::System.Nullable<global::System.Int16> value);
        partial void Oncodi_banco3Changed();
        
        /// <summary>
        /// nume_agencia3 is text, so leading zeros are kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_agencia3
        {
            get
            {
                return _nume_agencia3;
            }
            set
            {
                Onnume_agencia3Changing(value);
                ReportPropertyChanging("nume_agencia3");
                _nume_agencia3 = StructuralObject.SetValidValue(value, true, "nume_agencia3");
                ReportPropertyChanged("nume_agencia3");
                Onnume_agencia3Changed();
            }
        }
        private global::System.String _nume_agencia3;
        partial void Onnume_agencia3Changing(global::System.String value);
        partial void Onnume_agencia3Changed();
        
        /// <summary>
        /// nume_conta3 accepts null even when codi_banco3 is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_conta3
        {
            get
            {
                return _nume_conta3;
            }
            set
            {
                Onnume_conta3Changing(value);
                ReportPropertyChanging("nume_conta3");
                _nume_conta3 = StructuralObject.SetValidValue(value, true, "nume_conta3");
                ReportPropertyChanged("nume_conta3");
                Onnume_conta3Changed();
            }
        }
        private global::System.String _nume_conta3;
        partial void Onnume_conta3Changing(global::System.String value);
        partial void Onnume_conta3Changed();
        
        /// <summary>
        /// refe_comercial1 to refe_comercial3 are three parallel optional strings, each set without
        /// regard to the others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String refe_comercial1
        {
            get
            {
                return _refe_comercial1;
            }
            set
            {
                Onrefe_comercial1Changing(value);
                ReportPropertyChanging("refe_comercial1");
                _refe_comercial1 = StructuralObject.SetValidValue(value, true, "refe_comercial1");
                ReportPropertyChanged("refe_comercial1");
                Onrefe_comercial1Changed();
            }
        }
        private global::System.String _refe_comercial1;
        partial void Onrefe_comercial1Changing(global::System.String value);
        partial void Onrefe_comercial1Changed();
        
        /// <summary>
        /// refe_comercial2 may be filled while refe_comercial1 is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String refe_comercial2
        {
            get
            {
                return _refe_comercial2;
            }
            set
            {
                Onrefe_comercial2Changing(value);
                ReportPropertyChanging("refe_comercial2");
                _refe_comercial2 = StructuralObject.SetValidValue(value, true, "refe_comercial2");
                ReportPropertyChanged("refe_comercial2");
                Onrefe_comercial2Changed();
            }
        }
        private global::System.String _refe_comercial2;
        partial void Onrefe_comercial2Changing(global::System.String value);
        partial void Onrefe_comercial2Changed();
        
        /// <summary>
        /// refe_comercial3 is the last of the commercial group, with the same nullable handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String refe_comercial3
        {
            get
            {
                return _refe_comercial3;
            }
            set
            {
                Onrefe_comercial3Changing(value);
                ReportPropertyChanging("refe_comercial3");
                _refe_comercial3 = StructuralObject.SetValidValue(value, true, "refe_comercial3");
                ReportPropertyChanged("refe_comercial3");
                Onrefe_comercial3Changed();
            }
        }
        private global::System.String _refe_comercial3;
        partial void Onrefe_comercial3Changing(global::System.String value);
        partial void Onrefe_comercial3Changed();
        
        /// <summary>
        /// refe_pessoal1 to refe_pessoal3 mirror the refe_comercial group as three independent
        /// optional strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String refe_pessoal1
        {
            get
            {
                return _refe_pessoal1;
            }
            set
            {
                Onrefe_pessoal1Changing(value);
                ReportPropertyChanging("refe_pessoal1");
                _refe_pessoal1 = StructuralObject.SetValidValue(value, true, "refe_pessoal1");
                ReportPropertyChanged("refe_pessoal1");
                Onrefe_pessoal1Changed();
            }
        }
        private global::System.String _refe_pessoal1;
        partial void Onrefe_pessoal1Changing(global::System.String value);
        partial void Onrefe_pessoal1Changed();
        
        /// <summary>
        /// refe_pessoal2 is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String refe_pessoal2
        {
            get
            {
                return _refe_pessoal2;
            }
            set
            {
                Onrefe_pessoal2Changing(value);
                ReportPropertyChanging("refe_pessoal2");
                _refe_pessoal2 = StructuralObject.SetValidValue(value, true, "refe_pessoal2");
                ReportPropertyChanged("refe_pessoal2");
                Onrefe_pessoal2Changed();
            }
        }
        private global::System.String _refe_pessoal2;
        partial void Onrefe_pessoal2Changing(global::System.String value);
        partial void Onrefe_pessoal2Changed();
        
        /// <summary>
        /// refe_pessoal3 completes the group, and no count or order is tracked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String refe_pessoal3
        {
            get
            {
                return _refe_pessoal3;
            }
            set
            {
                Onrefe_pessoal3Changing(value);
                ReportPropertyChanging("refe_pessoal3");
                _refe_pessoal3 = StructuralObject.SetValidValue(value, true, "refe_pessoal3");
                ReportPropertyChanged("refe_pessoal3");
                Onrefe_pessoal3Changed();
            }
        }
        private global::System.String _refe_pessoal3;
        partial void Onrefe_pessoal3Changing(global::System.String value);
        partial void Onrefe_pessoal3Changed();
        
        /// <summary>
        /// stat_nf_consumo is a non-nullable Boolean supplied by the factory, and false on an
        /// instance made with new.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_nf_consumo
        {
            get
            {
                return _stat_nf_consumo;
            }
            set
            {
                Onstat_nf_consumoChanging(value);
                ReportPropertyChanging("stat_nf_consumo");
                _stat_nf_consumo = StructuralObject.SetValidValue(value, "stat_nf_consumo");
                ReportPropertyChanged("stat_nf_consumo");
                Onstat_nf_consumoChanged();
            }
        }
        private global::System.Boolean _stat_nf_consumo;
        partial void Onstat_nf_consumoChanging(global::System.Boolean value);
        partial void Onstat_nf_consumoChanged();
        
        /// <summary>
        /// nome_pais_exterior, codi_pais_exterior, esta_uf_exterior and nome_cidade_exterior are
        /// independent optional strings. Nothing here requires them to be filled together, or
        /// clears the ende_ members or codi_municipio when they are set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_pais_exterior
        {
            get
            {
                return _nome_pais_exterior;
            }
            set
            {
                Onnome_pais_exteriorChanging(value);
                ReportPropertyChanging("nome_pais_exterior");
                _nome_pais_exterior = StructuralObject.SetValidValue(value, true, "nome_pais_exterior");
                ReportPropertyChanged("nome_pais_exterior");
                Onnome_pais_exteriorChanged();
            }
        }
        private global::System.String _nome_pais_exterior;
        partial void Onnome_pais_exteriorChanging(global::System.String value);
        partial void Onnome_pais_exteriorChanged();
        
        /// <summary>
        /// Unlike most codi_ members, codi_pais_exterior is a string, so its value is kept exactly
        /// as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String codi_pais_exterior
        {
            get
            {
                return _codi_pais_exterior;
            }
            set
            {
                Oncodi_pais_exteriorChanging(value);
                ReportPropertyChanging("codi_pais_exterior");
                _codi_pais_exterior = StructuralObject.SetValidValue(value, true, "codi_pais_exterior");
                ReportPropertyChanged("codi_pais_exterior");
                Oncodi_pais_exteriorChanged();
            }
        }
        private global::System.String _codi_pais_exterior;
        partial void Oncodi_pais_exteriorChanging(global::System.String value);
        partial void Oncodi_pais_exteriorChanged();
        
        /// <summary>
        /// stat_usa_credito_outorgado_mt is a non-nullable Boolean that the factory requires. It
        /// defaults to false otherwise.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_usa_credito_outorgado_mt
        {
            get
            {
                return _stat_usa_credito_outorgado_mt;
            }
            set
            {
                Onstat_usa_credito_outorgado_mtChanging(value);
                ReportPropertyChanging("stat_usa_credito_outorgado_mt");
                _stat_usa_credito_outorgado_mt = StructuralObject.SetValidValue(value, "stat_usa_credito_outorgado_mt");
                ReportPropertyChanged("stat_usa_credito_outorgado_mt");
                Onstat_usa_credito_outorgado_mtChanged();
            }
        }
        private global::System.Boolean _stat_usa_credito_outorgado_mt;
        partial void Onstat_usa_credito_outorgado_mtChanging(global::System.Boolean value);
        partial void Onstat_usa_credito_outorgado_mtChanged();
        
        /// <summary>
        /// esta_uf_exterior is an optional string, with no length limit applied by this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String esta_uf_exterior
        {
            get
            {
                return _esta_uf_exterior;
            }
            set
            {
                Onesta_uf_exteriorChanging(value);
                ReportPropertyChanging("esta_uf_exterior");
                _esta_uf_exterior = StructuralObject.SetValidValue(value, true, "esta_uf_exterior");
                ReportPropertyChanged("esta_uf_exterior");
                Onesta_uf_exteriorChanged();
            }
        }
        private global::System.String _esta_uf_exterior;
        partial void Onesta_uf_exteriorChanging(global::System.String value);
        partial void Onesta_uf_exteriorChanged();
        
        /// <summary>
        /// nome_cidade_exterior may be set without nome_pais_exterior.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_cidade_exterior
        {
            get
            {
                return _nome_cidade_exterior;
            }
            set
            {
                Onnome_cidade_exteriorChanging(value);
                ReportPropertyChanging("nome_cidade_exterior");
                _nome_cidade_exterior = StructuralObject.SetValidValue(value, true, "nome_cidade_exterior");
                ReportPropertyChanged("nome_cidade_exterior");
                Onnome_cidade_exteriorChanged();
            }
        }
        private global::System.String _nome_cidade_exterior;
        partial void Onnome_cidade_exteriorChanging(global::System.String value);
        partial void Onnome_cidade_exteriorChanged();
        
        /// <summary>
        /// codi_cnae is a non-nullable Int32 and the last factory parameter. An instance made with
        /// new holds 0 until it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_cnae
        {
            get
            {
                return _codi_cnae;
            }
            set
            {
                Oncodi_cnaeChanging(value);
                ReportPropertyChanging("codi_cnae");
                _codi_cnae = StructuralObject.SetValidValue(value, "codi_cnae");
                ReportPropertyChanged("codi_cnae");
                Oncodi_cnaeChanged();
            }
        }
        private global::System.Int32 _codi_cnae;
        partial void Oncodi_cnaeChanging(global::System.Int32 value);
        partial void Oncodi_cnaeChanged();
        
        /// <summary>
        /// tipo_contrato is an optional string, stored as assigned, with no restriction on its
        /// values here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_contrato
        {
            get
            {
                return _tipo_contrato;
            }
            set
            {
                Ontipo_contratoChanging(value);
                ReportPropertyChanging("tipo_contrato");
                _tipo_contrato = StructuralObject.SetValidValue(value, true, "tipo_contrato");
                ReportPropertyChanged("tipo_contrato");
                Ontipo_contratoChanged();
            }
        }
        private global::System.String _tipo_contrato;
        partial void Ontipo_contratoChanging(global::System.String value);
        partial void Ontipo_contratoChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// Exposes the cash_cheque_proprio entities linked through the association named in the
        /// attribute. XmlIgnore and SoapIgnore leave it out of XML and SOAP serialization, while
        /// DataMember keeps it for data-contract serialization. There, IsReference=true on the
        /// class lets back-references between the two ends serialize without looping forever.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_propriogeral_relacionamento", "cash_cheque_proprio")]
        public EntityCollection<cash_cheque_proprio> cash_cheque_proprio
        {
            get
            {
                // The getter asks the RelationshipManager for the collection under the fully
                // qualified association name and the target role. Both strings must match the
                // model exactly, or the call fails at run time. Which items the collection holds
                // depends on what has been loaded or added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_cheque_proprio>("CashModelo.cash_cheque_propriogeral_relacionamento", "cash_cheque_proprio");
            }
            set
            {
                // A non-null value is used only to initialize the collection, as when a serializer
                // rebuilds the object. Assigning null is silently ignored and never clears the
                // relationship, so to remove linked items, call Remove or Clear on the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_cheque_proprio>("CashModelo.cash_cheque_propriogeral_relacionamento", "cash_cheque_proprio", value);
                }
            }
        }

        /// <summary>
        /// cash_conta_pagar uses the same collection pattern as cash_cheque_proprio, through its
        /// own association name.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagargeral_relacionamento", "cash_conta_pagar")]
        public EntityCollection<cash_conta_pagar> cash_conta_pagar
        {
            get
            {
                // The association name and role must match the model; one wrong character fails
                // only at run time, not at build.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_pagar>("CashModelo.cash_conta_pagargeral_relacionamento", "cash_conta_pagar");
            }
            set
            {
                // As with the other collections, null is ignored rather than clearing the linked
                // cash_conta_pagar items.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_pagar>("CashModelo.cash_conta_pagargeral_relacionamento", "cash_conta_pagar", value);
                }
            }
        }

        /// <summary>
        /// cash_conta_receber is a third collection built the same way, and is excluded from XML
        /// and SOAP output.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_recebergeral_relacionamento", "cash_conta_receber")]
        public EntityCollection<cash_conta_receber> cash_conta_receber
        {
            get
            {
                // The getter returns the RelationshipManager's collection for this end; nothing is
                // cached in a field of this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_receber>("CashModelo.cash_conta_recebergeral_relacionamento", "cash_conta_receber");
            }
            set
            {
                // A null assignment leaves the existing cash_conta_receber links in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_receber>("CashModelo.cash_conta_recebergeral_relacionamento", "cash_conta_receber", value);
                }
            }
        }

        /// <summary>
        /// cash_conta_cliente is the last of the four collection navigation properties, following
        /// the same pattern.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_clientegeral_relacionamento", "cash_conta_cliente")]
        public EntityCollection<cash_conta_cliente> cash_conta_cliente
        {
            get
            {
                // Items appear here only once they are loaded or added through the context or the
                // collection itself.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<cash_conta_cliente>("CashModelo.cash_conta_clientegeral_relacionamento", "cash_conta_cliente");
            }
            set
            {
                // A non-null value initializes the collection; null does nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<cash_conta_cliente>("CashModelo.cash_conta_clientegeral_relacionamento", "cash_conta_cliente", value);
                }
            }
        }

        /// <summary>
        /// sistema_municipio is the only single-valued navigation property. It goes through an
        /// EntityReference rather than a collection.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "geral_relacionamentosistema_municipio", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get
            {
                // Returns the reference's Value, which is null when no related entity is attached
                // or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("CashModelo.geral_relacionamentosistema_municipio", "sistema_municipio").Value;
            }
            // The setter writes Value directly, so assigning null removes the current link, unlike
            // the collection setters, which ignore null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("CashModelo.geral_relacionamentosistema_municipio", "sistema_municipio").Value = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides this member from designers and property grids. It exposes the
        /// EntityReference itself, which offers Load and IsLoaded, for example to fetch the related
        /// entity on demand before reading sistema_municipio.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get
            {
                // Uses the same association name and role as sistema_municipio, so both properties
                // act on one underlying reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("CashModelo.geral_relacionamentosistema_municipio", "sistema_municipio");
            }
            set
            {
                // A null value is ignored. A non-null reference is used only to initialize this
                // relationship end, as during deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("CashModelo.geral_relacionamentosistema_municipio", "sistema_municipio", value);
                }
            }
        }

        #endregion
    }
}
