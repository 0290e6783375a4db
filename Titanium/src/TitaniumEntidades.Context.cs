/*
 * Provides the Entity Framework object context for the Titanium data model, built on
 * ObjectContext, so callers can query and insert the model's entity types. Each entity set has a
 * private cached ObjectSet field, a read-only property that creates that set on first read, and an
 * AddTo method that schedules a new entity for insertion. The three constructors differ only in
 * how the connection is supplied: a named configuration entry, a full connection string, or an
 * existing EntityConnection. Each of them switches lazy loading on. Sets and added entities live
 * only as long as this context instance, and nothing is written to the database until the
 * inherited SaveChanges is called.
 */
namespace Titanium
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    
    /// <summary>
    /// Unit of work and gateway to the database: it tracks every entity it loads or is given, and a
    /// single SaveChanges call writes all pending inserts, updates and deletes. The base class is
    /// not built for concurrent use, and the getters below take no locks, so each thread or request
    /// should get its own instance.
    /// </summary>
    public class TitaniumEntidades : ObjectContext
    {
        /// <summary>
        /// The "name=TitaniumEntidades" form makes Entity Framework look up a connection string
        /// with that name in the application configuration file; it does not fall back to a default
        /// if the entry is missing. The second argument sets the default container, and every
        /// entity set name used in this class is resolved against it.
        /// </summary>
        public TitaniumEntidades()
            : base("name=TitaniumEntidades", "TitaniumEntidades")
        {
            // With lazy loading on, reading a navigation property that has not been loaded yet
            // sends a query at that moment. The context must therefore still be open when related
            // data is first read; reading it after the context is disposed fails instead of
            // returning empty data.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// The string must be a complete EntityClient connection string, naming the metadata, the
        /// provider and the provider connection string, or the same "name=..." form used by the
        /// parameterless constructor. A plain ADO.NET connection string is not enough, because the
        /// model metadata could not be found.
        /// </summary>
        public TitaniumEntidades(string connectionString)
            : base(connectionString, "TitaniumEntidades")
        {
            // None of the constructors chains to another, so each one sets this flag itself. A new
            // constructor must set it too, or code that relies on navigation properties filling
            // themselves in would get empty references or collections.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// The supplied connection must already carry metadata that defines the "TitaniumEntidades"
        /// container, or resolving any entity set name below will fail. Sharing one
        /// EntityConnection across contexts lets them use the same underlying database connection.
        /// </summary>
        public TitaniumEntidades(EntityConnection connection)
            : base(connection, "TitaniumEntidades")
        {
            // Same setting as the other constructors, so lazy loading does not depend on which
            // constructor built the context.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Backing caches for the set properties. Each one stays null until its property is first
        /// read and is never reset, so one context builds a given ObjectSet at most once.
        /// </summary>
        private ObjectSet<geral_contato> _geral_contato;
        private ObjectSet<geral_contato_grupo> _geral_contato_grupo;
        private ObjectSet<geral_relacionamento> _geral_relacionamento;
        private ObjectSet<geral_transportador> _geral_transportador;
        private ObjectSet<geral_transportadora> _geral_transportadora;
        private ObjectSet<sistema_ambiente> _sistema_ambiente;
        private ObjectSet<sistema_banco> _sistema_banco;
        private ObjectSet<sistema_clientepacto> _sistema_clientepacto;
        private ObjectSet<sistema_mensagem> _sistema_mensagem;
        private ObjectSet<sistema_mensagem_leitura> _sistema_mensagem_leitura;
        private ObjectSet<sistema_municipio> _sistema_municipio;
        private ObjectSet<sistema_permissao> _sistema_permissao;
        private ObjectSet<sistema_usuario> _sistema_usuario;
        private ObjectSet<geral_cargo> _geral_cargo;
        private ObjectSet<geral_funcionario> _geral_funcionario;
        private ObjectSet<geral_vendedor_representante> _geral_vendedor_representante;
        private ObjectSet<geral_marcacao_ponto> _geral_marcacao_ponto;
        private ObjectSet<sistema_trava> _sistema_trava;
        private ObjectSet<geral_marca_fabricante> _geral_marca_fabricante;
        private ObjectSet<geral_unidade_medida> _geral_unidade_medida;
        private ObjectSet<sistema_empresa> _sistema_empresa;
        private ObjectSet<geral_motorista_operador> _geral_motorista_operador;
        private ObjectSet<geral_veiculo_maquina> _geral_veiculo_maquina;
        private ObjectSet<sistema_ponto_de_acesso> _sistema_ponto_de_acesso;
        private ObjectSet<cash_banco_caixa> _cash_banco_caixa;
        private ObjectSet<fiscal_cnae> _fiscal_cnae;
        private ObjectSet<cash_centro_custo> _cash_centro_custo;
        private ObjectSet<cash_conta_operacional> _cash_conta_operacional;
        private ObjectSet<geral_departamento_setor> _geral_departamento_setor;
        private ObjectSet<geral_carta_frete> _geral_carta_frete;
        private ObjectSet<sistema_log_edicao> _sistema_log_edicao;
        private ObjectSet<sistema_licenca_liberacao> _sistema_licenca_liberacao;
        private ObjectSet<sistema_licenca_software> _sistema_licenca_software;
        private ObjectSet<sistema_usuario_banco_caixa_permissao> _sistema_usuario_banco_caixa_permissao;
        private ObjectSet<frota_pesagem> _frota_pesagem;
        private ObjectSet<farms_fazenda> _farms_fazenda;
        private ObjectSet<fiscal_emissor_nf> _fiscal_emissor_nf;
        private ObjectSet<geral_categoria_imobilizado> _geral_categoria_imobilizado;
        private ObjectSet<geral_relacionamento_anotacao_item> _geral_relacionamento_anotacao_item;
        private ObjectSet<frota_bomba_combustivel> _frota_bomba_combustivel;
        private ObjectSet<farms_safra> _farms_safra;
        private ObjectSet<farms_especie> _farms_especie;
        /// <summary>
        /// Adding an entity set to this class takes three matching parts: a field here, a caching
        /// property, and an AddTo method. All three must use the same entity set name string as the
        /// model.
        /// </summary>
        private ObjectSet<farms_talhao> _farms_talhao;

        /// <summary>
        /// The getter does not touch the database. It returns an IQueryable ObjectSet, and a LINQ
        /// query against it runs only when the result is enumerated. Each enumeration runs the
        /// query again.
        /// </summary>
        public ObjectSet<geral_contato> geral_contato
        {
            get
            {
                // Lazy creation: the first read builds the set and later reads skip this branch.
                // With no lock, two threads reading at the same time could each build a set, which
                // is one more reason a context must not be shared between threads.
                if ((_geral_contato == null))
                {
                    // The string must match the entity set name in the "TitaniumEntidades"
                    // container exactly. For example, a typo such as "geral_contatos" would not
                    // fail at compile time, but this first read would throw because no such set
                    // exists.
                    _geral_contato = base.CreateObjectSet<geral_contato>("geral_contato");
                }
                // Later reads return this same instance, so any options set on it, such as
                // MergeOption, last for the rest of the context's life.
                return _geral_contato;
            }
        }

        public ObjectSet<geral_contato_grupo> geral_contato_grupo
        {
            get
            {
                if ((_geral_contato_grupo == null))
                {
                    _geral_contato_grupo = base.CreateObjectSet<geral_contato_grupo>("geral_contato_grupo");
                }
                return _geral_contato_grupo;
            }
        }

        /// <summary>
        /// Rows that come back from queries on this set are tracked by key. Under the default merge
        /// option, a second query that returns the same key gives back the already tracked object,
        /// and unsaved local changes are not overwritten.
        /// </summary>
        public ObjectSet<geral_relacionamento> geral_relacionamento
        {
            get
            {
                if ((_geral_relacionamento == null))
                {
                    _geral_relacionamento = base.CreateObjectSet<geral_relacionamento>("geral_relacionamento");
                }
                return _geral_relacionamento;
            }
        }

        public ObjectSet<geral_transportador> geral_transportador
        {
            get
            {
                if ((_geral_transportador == null))
                {
                    _geral_transportador = base.CreateObjectSet<geral_transportador>("geral_transportador");
                }
                return _geral_transportador;
            }
        }

        public ObjectSet<geral_transportadora> geral_transportadora
        {
            get
            {
                if ((_geral_transportadora == null))
                {
                    _geral_transportadora = base.CreateObjectSet<geral_transportadora>("geral_transportadora");
                }
                return _geral_transportadora;
            }
        }

        /// <summary>
        /// Related data can be loaded eagerly with Include on this set. Since lazy loading is on,
        /// leaving it out still works, but each first access to a navigation property costs one
        /// more query.
        /// </summary>
        public ObjectSet<sistema_ambiente> sistema_ambiente
        {
            get
            {
                if ((_sistema_ambiente == null))
                {
                    _sistema_ambiente = base.CreateObjectSet<sistema_ambiente>("sistema_ambiente");
                }
                return _sistema_ambiente;
            }
        }

        public ObjectSet<sistema_banco> sistema_banco
        {
            get
            {
                if ((_sistema_banco == null))
                {
                    _sistema_banco = base.CreateObjectSet<sistema_banco>("sistema_banco");
                }
                return _sistema_banco;
            }
        }

        public ObjectSet<sistema_clientepacto> sistema_clientepacto
        {
            get
            {
                if ((_sistema_clientepacto == null))
                {
                    _sistema_clientepacto = base.CreateObjectSet<sistema_clientepacto>("sistema_clientepacto");
                }
                return _sistema_clientepacto;
            }
        }

        /// <summary>
        /// Entities read through this set can be removed with DeleteObject. The row is only deleted
        /// when SaveChanges runs, and until then the object stays tracked in the Deleted state.
        /// </summary>
        public ObjectSet<sistema_mensagem> sistema_mensagem
        {
            get
            {
                if ((_sistema_mensagem == null))
                {
                    _sistema_mensagem = base.CreateObjectSet<sistema_mensagem>("sistema_mensagem");
                }
                return _sistema_mensagem;
            }
        }

        public ObjectSet<sistema_mensagem_leitura> sistema_mensagem_leitura
        {
            get
            {
                if ((_sistema_mensagem_leitura == null))
                {
                    _sistema_mensagem_leitura = base.CreateObjectSet<sistema_mensagem_leitura>("sistema_mensagem_leitura");
                }
                return _sistema_mensagem_leitura;
            }
        }

        public ObjectSet<sistema_municipio> sistema_municipio
        {
            get
            {
                if ((_sistema_municipio == null))
                {
                    _sistema_municipio = base.CreateObjectSet<sistema_municipio>("sistema_municipio");
                }
                return _sistema_municipio;
            }
        }

        public ObjectSet<sistema_permissao> sistema_permissao
        {
            get
            {
                if ((_sistema_permissao == null))
                {
                    _sistema_permissao = base.CreateObjectSet<sistema_permissao>("sistema_permissao");
                }
                return _sistema_permissao;
            }
        }

        /// <summary>
        /// Calling AddObject on this ObjectSet has the same effect as AddTosistema_usuario below,
        /// because both register the entity under the "sistema_usuario" entity set.
        /// </summary>
        public ObjectSet<sistema_usuario> sistema_usuario
        {
            get
            {
                if ((_sistema_usuario == null))
                {
                    _sistema_usuario = base.CreateObjectSet<sistema_usuario>("sistema_usuario");
                }
                return _sistema_usuario;
            }
        }

        public ObjectSet<geral_cargo> geral_cargo
        {
            get
            {
                if ((_geral_cargo == null))
                {
                    _geral_cargo = base.CreateObjectSet<geral_cargo>("geral_cargo");
                }
                return _geral_cargo;
            }
        }

        public ObjectSet<geral_funcionario> geral_funcionario
        {
            get
            {
                if ((_geral_funcionario == null))
                {
                    _geral_funcionario = base.CreateObjectSet<geral_funcionario>("geral_funcionario");
                }
                return _geral_funcionario;
            }
        }

        public ObjectSet<geral_vendedor_representante> geral_vendedor_representante
        {
            get
            {
                if ((_geral_vendedor_representante == null))
                {
                    _geral_vendedor_representante = base.CreateObjectSet<geral_vendedor_representante>("geral_vendedor_representante");
                }
                return _geral_vendedor_representante;
            }
        }

        public ObjectSet<geral_marcacao_ponto> geral_marcacao_ponto
        {
            get
            {
                if ((_geral_marcacao_ponto == null))
                {
                    _geral_marcacao_ponto = base.CreateObjectSet<geral_marcacao_ponto>("geral_marcacao_ponto");
                }
                return _geral_marcacao_ponto;
            }
        }

        /// <summary>
        /// Attach on this set lets an entity that was built or loaded elsewhere be tracked as
        /// Unchanged, with no insert. This differs from AddTosistema_trava, which always schedules
        /// an insert.
        /// </summary>
        public ObjectSet<sistema_trava> sistema_trava
        {
            get
            {
                if ((_sistema_trava == null))
                {
                    _sistema_trava = base.CreateObjectSet<sistema_trava>("sistema_trava");
                }
                return _sistema_trava;
            }
        }

        public ObjectSet<geral_marca_fabricante> geral_marca_fabricante
        {
            get
            {
                if ((_geral_marca_fabricante == null))
                {
                    _geral_marca_fabricante = base.CreateObjectSet<geral_marca_fabricante>("geral_marca_fabricante");
                }
                return _geral_marca_fabricante;
            }
        }

        public ObjectSet<geral_unidade_medida> geral_unidade_medida
        {
            get
            {
                if ((_geral_unidade_medida == null))
                {
                    _geral_unidade_medida = base.CreateObjectSet<geral_unidade_medida>("geral_unidade_medida");
                }
                return _geral_unidade_medida;
            }
        }

        /// <summary>
        /// The set is tied to this context. Entities obtained from it cannot be tracked by another
        /// context until they are detached from this one.
        /// </summary>
        public ObjectSet<sistema_empresa> sistema_empresa
        {
            get
            {
                if ((_sistema_empresa == null))
                {
                    _sistema_empresa = base.CreateObjectSet<sistema_empresa>("sistema_empresa");
                }
                return _sistema_empresa;
            }
        }

        public ObjectSet<geral_motorista_operador> geral_motorista_operador
        {
            get
            {
                if ((_geral_motorista_operador == null))
                {
                    _geral_motorista_operador = base.CreateObjectSet<geral_motorista_operador>("geral_motorista_operador");
                }
                return _geral_motorista_operador;
            }
        }

        public ObjectSet<geral_veiculo_maquina> geral_veiculo_maquina
        {
            get
            {
                if ((_geral_veiculo_maquina == null))
                {
                    _geral_veiculo_maquina = base.CreateObjectSet<geral_veiculo_maquina>("geral_veiculo_maquina");
                }
                return _geral_veiculo_maquina;
            }
        }

        public ObjectSet<sistema_ponto_de_acesso> sistema_ponto_de_acesso
        {
            get
            {
                if ((_sistema_ponto_de_acesso == null))
                {
                    _sistema_ponto_de_acesso = base.CreateObjectSet<sistema_ponto_de_acesso>("sistema_ponto_de_acesso");
                }
                return _sistema_ponto_de_acesso;
            }
        }

        /// <summary>
        /// Like every property here, this one is created on demand, so a context that never reads
        /// it never builds the set.
        /// </summary>
        public ObjectSet<cash_banco_caixa> cash_banco_caixa
        {
            get
            {
                if ((_cash_banco_caixa == null))
                {
                    _cash_banco_caixa = base.CreateObjectSet<cash_banco_caixa>("cash_banco_caixa");
                }
                return _cash_banco_caixa;
            }
        }

        public ObjectSet<fiscal_cnae> fiscal_cnae
        {
            get
            {
                if ((_fiscal_cnae == null))
                {
                    _fiscal_cnae = base.CreateObjectSet<fiscal_cnae>("fiscal_cnae");
                }
                return _fiscal_cnae;
            }
        }

        public ObjectSet<cash_centro_custo> cash_centro_custo
        {
            get
            {
                if ((_cash_centro_custo == null))
                {
                    _cash_centro_custo = base.CreateObjectSet<cash_centro_custo>("cash_centro_custo");
                }
                return _cash_centro_custo;
            }
        }

        public ObjectSet<cash_conta_operacional> cash_conta_operacional
        {
            get
            {
                if ((_cash_conta_operacional == null))
                {
                    _cash_conta_operacional = base.CreateObjectSet<cash_conta_operacional>("cash_conta_operacional");
                }
                return _cash_conta_operacional;
            }
        }

        public ObjectSet<geral_departamento_setor> geral_departamento_setor
        {
            get
            {
                if ((_geral_departamento_setor == null))
                {
                    _geral_departamento_setor = base.CreateObjectSet<geral_departamento_setor>("geral_departamento_setor");
                }
                return _geral_departamento_setor;
            }
        }

        /// <summary>
        /// Queries on this set use the connection chosen by the constructor. The database
        /// connection is opened for each query or save and closed afterwards, unless the caller
        /// opened it explicitly.
        /// </summary>
        public ObjectSet<geral_carta_frete> geral_carta_frete
        {
            get
            {
                if ((_geral_carta_frete == null))
                {
                    _geral_carta_frete = base.CreateObjectSet<geral_carta_frete>("geral_carta_frete");
                }
                return _geral_carta_frete;
            }
        }

        public ObjectSet<sistema_log_edicao> sistema_log_edicao
        {
            get
            {
                if ((_sistema_log_edicao == null))
                {
                    _sistema_log_edicao = base.CreateObjectSet<sistema_log_edicao>("sistema_log_edicao");
                }
                return _sistema_log_edicao;
            }
        }

        public ObjectSet<sistema_licenca_liberacao> sistema_licenca_liberacao
        {
            get
            {
                if ((_sistema_licenca_liberacao == null))
                {
                    _sistema_licenca_liberacao = base.CreateObjectSet<sistema_licenca_liberacao>("sistema_licenca_liberacao");
                }
                return _sistema_licenca_liberacao;
            }
        }

        public ObjectSet<sistema_licenca_software> sistema_licenca_software
        {
            get
            {
                if ((_sistema_licenca_software == null))
                {
                    _sistema_licenca_software = base.CreateObjectSet<sistema_licenca_software>("sistema_licenca_software");
                }
                return _sistema_licenca_software;
            }
        }

        /// <summary>
        /// The entity set name is the longest one in the class, and the string passed to
        /// CreateObjectSet must match it character for character.
        /// </summary>
        public ObjectSet<sistema_usuario_banco_caixa_permissao> sistema_usuario_banco_caixa_permissao
        {
            get
            {
                if ((_sistema_usuario_banco_caixa_permissao == null))
                {
                    _sistema_usuario_banco_caixa_permissao = base.CreateObjectSet<sistema_usuario_banco_caixa_permissao>("sistema_usuario_banco_caixa_permissao");
                }
                return _sistema_usuario_banco_caixa_permissao;
            }
        }

        public ObjectSet<frota_pesagem> frota_pesagem
        {
            get
            {
                if ((_frota_pesagem == null))
                {
                    _frota_pesagem = base.CreateObjectSet<frota_pesagem>("frota_pesagem");
                }
                return _frota_pesagem;
            }
        }

        /// <summary>
        /// Sets whose names start with farms_ follow the same caching pattern as the rest. Their
        /// entities take part in the same SaveChanges call as all other sets, so changes across
        /// prefixes are saved together.
        /// </summary>
        public ObjectSet<farms_fazenda> farms_fazenda
        {
            get
            {
                if ((_farms_fazenda == null))
                {
                    _farms_fazenda = base.CreateObjectSet<farms_fazenda>("farms_fazenda");
                }
                return _farms_fazenda;
            }
        }

        public ObjectSet<fiscal_emissor_nf> fiscal_emissor_nf
        {
            get
            {
                if ((_fiscal_emissor_nf == null))
                {
                    _fiscal_emissor_nf = base.CreateObjectSet<fiscal_emissor_nf>("fiscal_emissor_nf");
                }
                return _fiscal_emissor_nf;
            }
        }

        public ObjectSet<geral_categoria_imobilizado> geral_categoria_imobilizado
        {
            get
            {
                if ((_geral_categoria_imobilizado == null))
                {
                    _geral_categoria_imobilizado = base.CreateObjectSet<geral_categoria_imobilizado>("geral_categoria_imobilizado");
                }
                return _geral_categoria_imobilizado;
            }
        }

        public ObjectSet<geral_relacionamento_anotacao_item> geral_relacionamento_anotacao_item
        {
            get
            {
                if ((_geral_relacionamento_anotacao_item == null))
                {
                    _geral_relacionamento_anotacao_item = base.CreateObjectSet<geral_relacionamento_anotacao_item>("geral_relacionamento_anotacao_item");
                }
                return _geral_relacionamento_anotacao_item;
            }
        }

        public ObjectSet<frota_bomba_combustivel> frota_bomba_combustivel
        {
            get
            {
                if ((_frota_bomba_combustivel == null))
                {
                    _frota_bomba_combustivel = base.CreateObjectSet<frota_bomba_combustivel>("frota_bomba_combustivel");
                }
                return _frota_bomba_combustivel;
            }
        }

        /// <summary>
        /// Navigation properties on entities from this set load lazily through the context that
        /// produced them, so the owning context must stay alive while they are used.
        /// </summary>
        public ObjectSet<farms_safra> farms_safra
        {
            get
            {
                if ((_farms_safra == null))
                {
                    _farms_safra = base.CreateObjectSet<farms_safra>("farms_safra");
                }
                return _farms_safra;
            }
        }

        public ObjectSet<farms_especie> farms_especie
        {
            get
            {
                if ((_farms_especie == null))
                {
                    _farms_especie = base.CreateObjectSet<farms_especie>("farms_especie");
                }
                return _farms_especie;
            }
        }

        /// <summary>
        /// This is the last set property. Its field was the last one declared, and its AddTo method
        /// is the last method in the class.
        /// </summary>
        public ObjectSet<farms_talhao> farms_talhao
        {
            get
            {
                if ((_farms_talhao == null))
                {
                    _farms_talhao = base.CreateObjectSet<farms_talhao>("farms_talhao");
                }
                return _farms_talhao;
            }
        }
    
        /// <summary>
        /// AddObject puts the entity into the Added state under the named entity set; the INSERT
        /// happens only on SaveChanges. Related objects reachable from it that are not yet tracked
        /// are added along with it. A null entity, or one already tracked by this context, is
        /// rejected with an exception.
        /// </summary>
        public void AddTogeral_contato(geral_contato geral_contato)
        {
            // The set name here must be the same string the matching property passes to
            // CreateObjectSet, so an entity added here shows up among the entities that set
            // tracks.
            base.AddObject("geral_contato", geral_contato);
        }
    
        public void AddTogeral_contato_grupo(geral_contato_grupo geral_contato_grupo)
        {
            base.AddObject("geral_contato_grupo", geral_contato_grupo);
        }
    
        public void AddTogeral_relacionamento(geral_relacionamento geral_relacionamento)
        {
            base.AddObject("geral_relacionamento", geral_relacionamento);
        }
    
        public void AddTogeral_transportador(geral_transportador geral_transportador)
        {
            base.AddObject("geral_transportador", geral_transportador);
        }
    
        public void AddTogeral_transportadora(geral_transportadora geral_transportadora)
        {
            base.AddObject("geral_transportadora", geral_transportadora);
        }
    
        public void AddTosistema_ambiente(sistema_ambiente sistema_ambiente)
        {
            base.AddObject("sistema_ambiente", sistema_ambiente);
        }
    
        public void AddTosistema_banco(sistema_banco sistema_banco)
        {
            base.AddObject("sistema_banco", sistema_banco);
        }
    
        public void AddTosistema_clientepacto(sistema_clientepacto sistema_clientepacto)
        {
            base.AddObject("sistema_clientepacto", sistema_clientepacto);
        }
    
        public void AddTosistema_mensagem(sistema_mensagem sistema_mensagem)
        {
            base.AddObject("sistema_mensagem", sistema_mensagem);
        }
    
        public void AddTosistema_mensagem_leitura(sistema_mensagem_leitura sistema_mensagem_leitura)
        {
            base.AddObject("sistema_mensagem_leitura", sistema_mensagem_leitura);
        }
    
        public void AddTosistema_municipio(sistema_municipio sistema_municipio)
        {
            base.AddObject("sistema_municipio", sistema_municipio);
        }
    
        public void AddTosistema_permissao(sistema_permissao sistema_permissao)
        {
            base.AddObject("sistema_permissao", sistema_permissao);
        }
    
        /// <summary>
        /// If the same new object is added twice, the second call fails because it is already
        /// tracked. Creating two separate objects with the same key values instead leads to a
        /// conflict when SaveChanges runs.
        /// </summary>
        public void AddTosistema_usuario(sistema_usuario sistema_usuario)
        {
            base.AddObject("sistema_usuario", sistema_usuario);
        }
    
        public void AddTogeral_cargo(geral_cargo geral_cargo)
        {
            base.AddObject("geral_cargo", geral_cargo);
        }
    
        public void AddTogeral_funcionario(geral_funcionario geral_funcionario)
        {
            base.AddObject("geral_funcionario", geral_funcionario);
        }
    
        public void AddTogeral_vendedor_representante(geral_vendedor_representante geral_vendedor_representante)
        {
            base.AddObject("geral_vendedor_representante", geral_vendedor_representante);
        }
    
        public void AddTogeral_marcacao_ponto(geral_marcacao_ponto geral_marcacao_ponto)
        {
            base.AddObject("geral_marcacao_ponto", geral_marcacao_ponto);
        }
    
        public void AddTosistema_trava(sistema_trava sistema_trava)
        {
            base.AddObject("sistema_trava", sistema_trava);
        }
    
        public void AddTogeral_marca_fabricante(geral_marca_fabricante geral_marca_fabricante)
        {
            base.AddObject("geral_marca_fabricante", geral_marca_fabricante);
        }
    
        public void AddTogeral_unidade_medida(geral_unidade_medida geral_unidade_medida)
        {
            base.AddObject("geral_unidade_medida", geral_unidade_medida);
        }
    
        /// <summary>
        /// Entities added here stay in memory until SaveChanges. Disposing the context first drops
        /// the pending insert, and nothing is written.
        /// </summary>
        public void AddTosistema_empresa(sistema_empresa sistema_empresa)
        {
            base.AddObject("sistema_empresa", sistema_empresa);
        }
    
        public void AddTogeral_motorista_operador(geral_motorista_operador geral_motorista_operador)
        {
            base.AddObject("geral_motorista_operador", geral_motorista_operador);
        }
    
        public void AddTogeral_veiculo_maquina(geral_veiculo_maquina geral_veiculo_maquina)
        {
            base.AddObject("geral_veiculo_maquina", geral_veiculo_maquina);
        }
    
        public void AddTosistema_ponto_de_acesso(sistema_ponto_de_acesso sistema_ponto_de_acesso)
        {
            base.AddObject("sistema_ponto_de_acesso", sistema_ponto_de_acesso);
        }
    
        public void AddTocash_banco_caixa(cash_banco_caixa cash_banco_caixa)
        {
            base.AddObject("cash_banco_caixa", cash_banco_caixa);
        }
    
        public void AddTofiscal_cnae(fiscal_cnae fiscal_cnae)
        {
            base.AddObject("fiscal_cnae", fiscal_cnae);
        }
    
        public void AddTocash_centro_custo(cash_centro_custo cash_centro_custo)
        {
            base.AddObject("cash_centro_custo", cash_centro_custo);
        }
    
        public void AddTocash_conta_operacional(cash_conta_operacional cash_conta_operacional)
        {
            base.AddObject("cash_conta_operacional", cash_conta_operacional);
        }
    
        public void AddTogeral_departamento_setor(geral_departamento_setor geral_departamento_setor)
        {
            base.AddObject("geral_departamento_setor", geral_departamento_setor);
        }
    
        public void AddTogeral_carta_frete(geral_carta_frete geral_carta_frete)
        {
            base.AddObject("geral_carta_frete", geral_carta_frete);
        }
    
        public void AddTosistema_log_edicao(sistema_log_edicao sistema_log_edicao)
        {
            base.AddObject("sistema_log_edicao", sistema_log_edicao);
        }
    
        public void AddTosistema_licenca_liberacao(sistema_licenca_liberacao sistema_licenca_liberacao)
        {
            base.AddObject("sistema_licenca_liberacao", sistema_licenca_liberacao);
        }
    
        public void AddTosistema_licenca_software(sistema_licenca_software sistema_licenca_software)
        {
            base.AddObject("sistema_licenca_software", sistema_licenca_software);
        }
    
        public void AddTosistema_usuario_banco_caixa_permissao(sistema_usuario_banco_caixa_permissao sistema_usuario_banco_caixa_permissao)
        {
            base.AddObject("sistema_usuario_banco_caixa_permissao", sistema_usuario_banco_caixa_permissao);
        }
    
        /// <summary>
        /// The entity goes to the "frota_pesagem" set. Generated keys, if the model defines any,
        /// are filled in only after SaveChanges succeeds, so before that the key holds whatever
        /// value it was given.
        /// </summary>
        public void AddTofrota_pesagem(frota_pesagem frota_pesagem)
        {
            base.AddObject("frota_pesagem", frota_pesagem);
        }
    
        public void AddTofarms_fazenda(farms_fazenda farms_fazenda)
        {
            base.AddObject("farms_fazenda", farms_fazenda);
        }
    
        public void AddTofiscal_emissor_nf(fiscal_emissor_nf fiscal_emissor_nf)
        {
            base.AddObject("fiscal_emissor_nf", fiscal_emissor_nf);
        }
    
        public void AddTogeral_categoria_imobilizado(geral_categoria_imobilizado geral_categoria_imobilizado)
        {
            base.AddObject("geral_categoria_imobilizado", geral_categoria_imobilizado);
        }
    
        public void AddTogeral_relacionamento_anotacao_item(geral_relacionamento_anotacao_item geral_relacionamento_anotacao_item)
        {
            base.AddObject("geral_relacionamento_anotacao_item", geral_relacionamento_anotacao_item);
        }
    
        public void AddTofrota_bomba_combustivel(frota_bomba_combustivel frota_bomba_combustivel)
        {
            base.AddObject("frota_bomba_combustivel", frota_bomba_combustivel);
        }
    
        public void AddTofarms_safra(farms_safra farms_safra)
        {
            base.AddObject("farms_safra", farms_safra);
        }
    
        public void AddTofarms_especie(farms_especie farms_especie)
        {
            base.AddObject("farms_especie", farms_especie);
        }
    
        public void AddTofarms_talhao(farms_talhao farms_talhao)
        {
            // If SaveChanges fails, for example on a constraint violation, the batch is rolled
            // back and the entity stays in the Added state, so the caller can correct it and save
            // again or detach it.
            base.AddObject("farms_talhao", farms_talhao);
        }
    }
}
