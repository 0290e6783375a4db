#pragma warning disable 1591

namespace Cash
{
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using Titanium;
    
    
    /// <summary>
    /// Derives from ObjectContext, so each instance owns its own connection, state manager and
    /// identity map. Entities loaded or added through one instance are not visible to another
    /// instance until they are saved and read again there. The context is disposable, and its
    /// tracked entities can lazy load only while it is open.
    /// </summary>
    public class CashEntidades : ObjectContext
    {
        /// <summary>
        /// Initializes a new CashEntidades object using the connection string found in the 'CashEntidades' section of the application configuration file.
        /// </summary>
        public CashEntidades() : 
                base("name=CashEntidades", "CashEntidades")
        {
            // Lazy loading makes the first read of a navigation property on an entity tracked here
            // run a query for the related rows. Without it, such properties stay empty unless they
            // were loaded by Include or LoadProperty.
            this.ContextOptions.LazyLoadingEnabled = true;
            // Runs after the base constructor, so the MetadataWorkspace already exists. All three
            // constructors end with this same pair of steps, so the context behaves the same
            // whichever overload the caller picks.
            CarregaRelacionamentos();
        }
        
        /// <summary>
        /// Initialize a new CashEntidades object.
        /// </summary>
        public CashEntidades(string connectionString) : 
                base(connectionString, "CashEntidades")
        {
            // The string goes unchanged to the base class. It may be a full entity connection
            // string or a "name=" reference to a configured one. The default container name stays
            // CashEntidades, so the set names used by the properties below resolve the same way as
            // with the parameterless constructor.
            this.ContextOptions.LazyLoadingEnabled = true;
            // Loads the metadata here as well, so a context built from an explicit connection
            // string still knows the relationships before its first save.
            CarregaRelacionamentos();
        }
        
        /// <summary>
        /// Initialize a new CashEntidades object.
        /// </summary>
        public CashEntidades(EntityConnection connection) : 
                base(connection, "CashEntidades")
        {
            // With an EntityConnection the caller supplies both the metadata workspace and the
            // store connection. Lazy loading is still switched on here, as in the other overloads.
            this.ContextOptions.LazyLoadingEnabled = true;
            // Loads this assembly's types into the workspace that came with the supplied
            // connection. A connection built elsewhere therefore still sees the relationships
            // declared in this assembly.
            CarregaRelacionamentos();
        }

        /// <summary>
        /// The relationships between Cash's classes and Titanium's (cash_centro_custo, geral_relacionamento, ...) are declared
        /// in this assembly; EF reads an assembly's classes only when one of them is first used, so a context that saves a
        /// Titanium row before touching any Cash class would not know them. They are read here when the context is made (EF keeps
        /// what it has read of an assembly, so later contexts find them already loaded).
        /// </summary>
        private void CarregaRelacionamentos()
        {
            // Uses typeof(CashEntidades).Assembly rather than the calling assembly. The load
            // therefore targets the assembly holding this context and its entity classes,
            // whichever code created the context.
            this.MetadataWorkspace.LoadFromAssembly(typeof(CashEntidades).Assembly);
        }

        #region Metadados

        #region cash_centro_custo

        /// <summary>
        /// Null until cash_centro_custo is first read, then holds that set for the rest of this
        /// context's life. Nothing in the class resets it.
        /// </summary>
        private ObjectSet<cash_centro_custo> _cash_centro_custo;

        /// <summary>
        /// Query root for cash_centro_custo. Each enumeration of a query built on it runs against
        /// the database, and the ObjectSet itself holds no rows. Returned entities are attached to
        /// this context, so later changes to them are saved by SaveChanges here.
        /// </summary>
        public ObjectSet<cash_centro_custo> cash_centro_custo
        {
            get
            {
                // The first read finds null and builds the set, and every later read skips this
                // branch. For example, reading the property twice returns the same instance both
                // times.
                if ((_cash_centro_custo == null))
                {
                    // The string must equal an entity set name in the CashEntidades container, and
                    // that set must hold cash_centro_custo. If either is wrong, CreateObjectSet
                    // throws on this first read rather than when the context is built.
                    _cash_centro_custo = base.CreateObjectSet<cash_centro_custo>("cash_centro_custo");
                }
                // Returns the cached instance. A setting changed on it, such as MergeOption,
                // therefore stays in effect for later reads through this property.
                return _cash_centro_custo;
            }
        }

        #endregion

        #region cash_cheque_recebido

        private ObjectSet<cash_cheque_recebido> _cash_cheque_recebido;

        /// <summary>
        /// Query root for cash_cheque_recebido, built on first read. With the default merge option,
        /// a row already tracked here keeps its in-memory values when a later query returns it
        /// again.
        /// </summary>
        public ObjectSet<cash_cheque_recebido> cash_cheque_recebido
        {
            get
            {
                if ((_cash_cheque_recebido == null))
                {
                    _cash_cheque_recebido = base.CreateObjectSet<cash_cheque_recebido>("cash_cheque_recebido");
                }
                return _cash_cheque_recebido;
            }
        }

        #endregion

        #region cash_cheque_proprio

        private ObjectSet<cash_cheque_proprio> _cash_cheque_proprio;

        /// <summary>
        /// Query root for cash_cheque_proprio. Navigation properties of rows read from it load on
        /// first touch because lazy loading is on for this context.
        /// </summary>
        public ObjectSet<cash_cheque_proprio> cash_cheque_proprio
        {
            get
            {
                if ((_cash_cheque_proprio == null))
                {
                    _cash_cheque_proprio = base.CreateObjectSet<cash_cheque_proprio>("cash_cheque_proprio");
                }
                return _cash_cheque_proprio;
            }
        }

        #endregion

        #region cash_cheque_proprio_emitente

        private ObjectSet<cash_cheque_proprio_emitente> _cash_cheque_proprio_emitente;

        /// <summary>
        /// Query root for cash_cheque_proprio_emitente, cached after first use. Include on it can
        /// fetch related rows in the same query instead of one lazy query per entity.
        /// </summary>
        public ObjectSet<cash_cheque_proprio_emitente> cash_cheque_proprio_emitente
        {
            get
            {
                if ((_cash_cheque_proprio_emitente == null))
                {
                    _cash_cheque_proprio_emitente = base.CreateObjectSet<cash_cheque_proprio_emitente>("cash_cheque_proprio_emitente");
                }
                return _cash_cheque_proprio_emitente;
            }
        }

        #endregion

        #region cash_conta_corrente

        private ObjectSet<cash_conta_corrente> _cash_conta_corrente;

        /// <summary>
        /// Query root for cash_conta_corrente. Its DeleteObject marks a tracked entity Deleted, and
        /// the row is removed at the next SaveChanges on this context.
        /// </summary>
        public ObjectSet<cash_conta_corrente> cash_conta_corrente
        {
            get
            {
                if ((_cash_conta_corrente == null))
                {
                    _cash_conta_corrente = base.CreateObjectSet<cash_conta_corrente>("cash_conta_corrente");
                }
                return _cash_conta_corrente;
            }
        }

        #endregion

        #region cash_conta_corrente_transferencia

        private ObjectSet<cash_conta_corrente_transferencia> _cash_conta_corrente_transferencia;

        /// <summary>
        /// Query root for cash_conta_corrente_transferencia, created once per context. Entities
        /// obtained from it are saved or discarded together with everything else tracked here.
        /// </summary>
        public ObjectSet<cash_conta_corrente_transferencia> cash_conta_corrente_transferencia
        {
            get
            {
                if ((_cash_conta_corrente_transferencia == null))
                {
                    _cash_conta_corrente_transferencia = base.CreateObjectSet<cash_conta_corrente_transferencia>("cash_conta_corrente_transferencia");
                }
                return _cash_conta_corrente_transferencia;
            }
        }

        #endregion

        #region cash_conta_operacional

        private ObjectSet<cash_conta_operacional> _cash_conta_operacional;

        /// <summary>
        /// Query root for cash_conta_operacional. Attach on this set adds an existing entity as
        /// Unchanged, whereas AddTocash_conta_operacional stages an insert.
        /// </summary>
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

        #endregion

        #region cash_conta_pagar

        private ObjectSet<cash_conta_pagar> _cash_conta_pagar;

        /// <summary>
        /// Query root for cash_conta_pagar, built lazily from the set name below. A query built on
        /// it sends no SQL until it is enumerated or a method such as First or Count runs.
        /// </summary>
        public ObjectSet<cash_conta_pagar> cash_conta_pagar
        {
            get
            {
                if ((_cash_conta_pagar == null))
                {
                    _cash_conta_pagar = base.CreateObjectSet<cash_conta_pagar>("cash_conta_pagar");
                }
                return _cash_conta_pagar;
            }
        }

        #endregion

        #region cash_conta_pagar_dedu_acres

        private ObjectSet<cash_conta_pagar_dedu_acres> _cash_conta_pagar_dedu_acres;

        /// <summary>
        /// Query root for cash_conta_pagar_dedu_acres. The set name string and the type argument
        /// must agree with the model, or the first read throws.
        /// </summary>
        public ObjectSet<cash_conta_pagar_dedu_acres> cash_conta_pagar_dedu_acres
        {
            get
            {
                if ((_cash_conta_pagar_dedu_acres == null))
                {
                    _cash_conta_pagar_dedu_acres = base.CreateObjectSet<cash_conta_pagar_dedu_acres>("cash_conta_pagar_dedu_acres");
                }
                return _cash_conta_pagar_dedu_acres;
            }
        }

        #endregion

        #region cash_conta_pagar_pagamento

        private ObjectSet<cash_conta_pagar_pagamento> _cash_conta_pagar_pagamento;

        /// <summary>
        /// Query root for cash_conta_pagar_pagamento, cached in its private field. Every query
        /// built from it shares this context's connection.
        /// </summary>
        public ObjectSet<cash_conta_pagar_pagamento> cash_conta_pagar_pagamento
        {
            get
            {
                if ((_cash_conta_pagar_pagamento == null))
                {
                    _cash_conta_pagar_pagamento = base.CreateObjectSet<cash_conta_pagar_pagamento>("cash_conta_pagar_pagamento");
                }
                return _cash_conta_pagar_pagamento;
            }
        }

        #endregion

        #region cash_conta_pagar_rateio

        private ObjectSet<cash_conta_pagar_rateio> _cash_conta_pagar_rateio;

        /// <summary>
        /// Query root for cash_conta_pagar_rateio. Rows returned are tracked until this context is
        /// disposed or they are detached.
        /// </summary>
        public ObjectSet<cash_conta_pagar_rateio> cash_conta_pagar_rateio
        {
            get
            {
                if ((_cash_conta_pagar_rateio == null))
                {
                    _cash_conta_pagar_rateio = base.CreateObjectSet<cash_conta_pagar_rateio>("cash_conta_pagar_rateio");
                }
                return _cash_conta_pagar_rateio;
            }
        }

        #endregion

        #region cash_conta_receber

        private ObjectSet<cash_conta_receber> _cash_conta_receber;

        /// <summary>
        /// Query root for cash_conta_receber. Because lazy loading is on, walking navigation
        /// properties over many of its rows can issue one query per related entity.
        /// </summary>
        public ObjectSet<cash_conta_receber> cash_conta_receber
        {
            get
            {
                if ((_cash_conta_receber == null))
                {
                    _cash_conta_receber = base.CreateObjectSet<cash_conta_receber>("cash_conta_receber");
                }
                return _cash_conta_receber;
            }
        }

        #endregion

        #region cash_conta_receber_dedu_acres

        private ObjectSet<cash_conta_receber_dedu_acres> _cash_conta_receber_dedu_acres;

        /// <summary>
        /// Query root for cash_conta_receber_dedu_acres, created on the first read of this
        /// property. Later reads return the same set.
        /// </summary>
        public ObjectSet<cash_conta_receber_dedu_acres> cash_conta_receber_dedu_acres
        {
            get
            {
                if ((_cash_conta_receber_dedu_acres == null))
                {
                    _cash_conta_receber_dedu_acres = base.CreateObjectSet<cash_conta_receber_dedu_acres>("cash_conta_receber_dedu_acres");
                }
                return _cash_conta_receber_dedu_acres;
            }
        }

        #endregion

        #region cash_conta_receber_rateio

        private ObjectSet<cash_conta_receber_rateio> _cash_conta_receber_rateio;

        /// <summary>
        /// Query root for cash_conta_receber_rateio. Changes made to its entities stay in memory
        /// until SaveChanges on this context writes them.
        /// </summary>
        public ObjectSet<cash_conta_receber_rateio> cash_conta_receber_rateio
        {
            get
            {
                if ((_cash_conta_receber_rateio == null))
                {
                    _cash_conta_receber_rateio = base.CreateObjectSet<cash_conta_receber_rateio>("cash_conta_receber_rateio");
                }
                return _cash_conta_receber_rateio;
            }
        }

        #endregion

        #region cash_cheque_proprio_rateio

        private ObjectSet<cash_cheque_proprio_rateio> _cash_cheque_proprio_rateio;

        /// <summary>
        /// Query root for cash_cheque_proprio_rateio, built lazily. ObjectSet methods such as
        /// AddObject and DeleteObject on it act on this same context.
        /// </summary>
        public ObjectSet<cash_cheque_proprio_rateio> cash_cheque_proprio_rateio
        {
            get
            {
                if ((_cash_cheque_proprio_rateio == null))
                {
                    _cash_cheque_proprio_rateio = base.CreateObjectSet<cash_cheque_proprio_rateio>("cash_cheque_proprio_rateio");
                }
                return _cash_cheque_proprio_rateio;
            }
        }

        #endregion

        #region cash_cheque_recebido_status

        private ObjectSet<cash_cheque_recebido_status> _cash_cheque_recebido_status;

        /// <summary>
        /// Query root for cash_cheque_recebido_status. A tracked entity read again through this set
        /// comes back as the same object instance, not as a copy.
        /// </summary>
        public ObjectSet<cash_cheque_recebido_status> cash_cheque_recebido_status
        {
            get
            {
                if ((_cash_cheque_recebido_status == null))
                {
                    _cash_cheque_recebido_status = base.CreateObjectSet<cash_cheque_recebido_status>("cash_cheque_recebido_status");
                }
                return _cash_cheque_recebido_status;
            }
        }

        #endregion

        #region geral_relacionamento

        private ObjectSet<geral_relacionamento> _geral_relacionamento;

        /// <summary>
        /// Query root for geral_relacionamento. Metadata from this assembly is loaded in every
        /// constructor, so a query or save here sees the relationships declared alongside the Cash
        /// classes.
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

        #endregion

        #region cash_conta_receber_recebimento

        private ObjectSet<cash_conta_receber_recebimento> _cash_conta_receber_recebimento;

        /// <summary>
        /// Query root for cash_conta_receber_recebimento, cached after creation. Filtering with
        /// LINQ Where on it is translated to SQL rather than run in memory.
        /// </summary>
        public ObjectSet<cash_conta_receber_recebimento> cash_conta_receber_recebimento
        {
            get
            {
                if ((_cash_conta_receber_recebimento == null))
                {
                    _cash_conta_receber_recebimento = base.CreateObjectSet<cash_conta_receber_recebimento>("cash_conta_receber_recebimento");
                }
                return _cash_conta_receber_recebimento;
            }
        }

        #endregion

        #region sistema_banco

        private ObjectSet<sistema_banco> _sistema_banco;

        /// <summary>
        /// Query root for sistema_banco, created on first read. Queries through it go through the
        /// same state manager as every other set of this context.
        /// </summary>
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

        #endregion

        #region cash_cheque_proprio_layout

        private ObjectSet<cash_cheque_proprio_layout> _cash_cheque_proprio_layout;

        /// <summary>
        /// Query root for cash_cheque_proprio_layout. Any misspelled set name for it would surface
        /// only on the first read, since creation is deferred to here.
        /// </summary>
        public ObjectSet<cash_cheque_proprio_layout> cash_cheque_proprio_layout
        {
            get
            {
                if ((_cash_cheque_proprio_layout == null))
                {
                    _cash_cheque_proprio_layout = base.CreateObjectSet<cash_cheque_proprio_layout>("cash_cheque_proprio_layout");
                }
                return _cash_cheque_proprio_layout;
            }
        }

        #endregion

        #region cash_carteira_cobranca

        private ObjectSet<cash_carteira_cobranca> _cash_carteira_cobranca;

        /// <summary>
        /// Query root for cash_carteira_cobranca, cached in its field. Detach on this set stops
        /// tracking an entity, so later changes to it are not saved.
        /// </summary>
        public ObjectSet<cash_carteira_cobranca> cash_carteira_cobranca
        {
            get
            {
                if ((_cash_carteira_cobranca == null))
                {
                    _cash_carteira_cobranca = base.CreateObjectSet<cash_carteira_cobranca>("cash_carteira_cobranca");
                }
                return _cash_carteira_cobranca;
            }
        }

        #endregion

        #region geral_veiculo_maquina

        private ObjectSet<geral_veiculo_maquina> _geral_veiculo_maquina;

        /// <summary>
        /// Query root for geral_veiculo_maquina, created lazily. Related rows of its entities load
        /// on access while the context remains open.
        /// </summary>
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

        #endregion

        #region cash_conta_corrente_rateio

        private ObjectSet<cash_conta_corrente_rateio> _cash_conta_corrente_rateio;

        /// <summary>
        /// Query root for cash_conta_corrente_rateio. The ObjectSet instance is reused, so no query
        /// state leaks between calls, since each LINQ expression makes a new query object.
        /// </summary>
        public ObjectSet<cash_conta_corrente_rateio> cash_conta_corrente_rateio
        {
            get
            {
                if ((_cash_conta_corrente_rateio == null))
                {
                    _cash_conta_corrente_rateio = base.CreateObjectSet<cash_conta_corrente_rateio>("cash_conta_corrente_rateio");
                }
                return _cash_conta_corrente_rateio;
            }
        }

        #endregion

        #region cash_conta_cliente

        private ObjectSet<cash_conta_cliente> _cash_conta_cliente;

        /// <summary>
        /// Query root for cash_conta_cliente, built once. A row deleted through it and then saved
        /// is no longer returned by later queries here.
        /// </summary>
        public ObjectSet<cash_conta_cliente> cash_conta_cliente
        {
            get
            {
                if ((_cash_conta_cliente == null))
                {
                    _cash_conta_cliente = base.CreateObjectSet<cash_conta_cliente>("cash_conta_cliente");
                }
                return _cash_conta_cliente;
            }
        }

        #endregion

        #region cash_banco_caixa

        private ObjectSet<cash_banco_caixa> _cash_banco_caixa;

        /// <summary>
        /// Query root for cash_banco_caixa, cached per context. Its rows join this context's single
        /// change tracker, so one SaveChanges covers them along with the other sets.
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

        #endregion

        #region geral_cargo

        private ObjectSet<geral_cargo> _geral_cargo;

        /// <summary>
        /// Query root for geral_cargo, created on first read. Rows loaded here keep their original
        /// values, so SaveChanges sends only the changed columns.
        /// </summary>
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

        #endregion

        #region geral_funcionario

        private ObjectSet<geral_funcionario> _geral_funcionario;

        /// <summary>
        /// Query root for geral_funcionario. Include on this set avoids a separate lazy query for
        /// each related object of every employee row returned.
        /// </summary>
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

        #endregion

        #region farms_safra

        private ObjectSet<farms_safra> _farms_safra;

        /// <summary>
        /// Query root for farms_safra, built lazily from its set name. Entities read here belong to
        /// this context until it is disposed.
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

        #endregion

        #region cash_conta_pagar_provisao

        private ObjectSet<cash_conta_pagar_provisao> _cash_conta_pagar_provisao;

        /// <summary>
        /// Query root for cash_conta_pagar_provisao. Like the other set properties, it creates its
        /// ObjectSet only when first asked and reuses it after that.
        /// </summary>
        public ObjectSet<cash_conta_pagar_provisao> cash_conta_pagar_provisao
        {
            get
            {
                if ((_cash_conta_pagar_provisao == null))
                {
                    _cash_conta_pagar_provisao = base.CreateObjectSet<cash_conta_pagar_provisao>("cash_conta_pagar_provisao");
                }
                return _cash_conta_pagar_provisao;
            }
        }

        #endregion

        #region cash_conta_pagar_provisao_rateio

        private ObjectSet<cash_conta_pagar_provisao_rateio> _cash_conta_pagar_provisao_rateio;

        /// <summary>
        /// Query root for cash_conta_pagar_provisao_rateio, cached in its field. Queries on it are
        /// translated against the CashEntidades model loaded by the constructor.
        /// </summary>
        public ObjectSet<cash_conta_pagar_provisao_rateio> cash_conta_pagar_provisao_rateio
        {
            get
            {
                if ((_cash_conta_pagar_provisao_rateio == null))
                {
                    _cash_conta_pagar_provisao_rateio = base.CreateObjectSet<cash_conta_pagar_provisao_rateio>("cash_conta_pagar_provisao_rateio");
                }
                return _cash_conta_pagar_provisao_rateio;
            }
        }

        #endregion

        #region cash_evento_folha_pagamento

        private ObjectSet<cash_evento_folha_pagamento> _cash_evento_folha_pagamento;

        /// <summary>
        /// Query root for cash_evento_folha_pagamento. A query that returns no rows gives an empty
        /// result, while First on an empty result throws.
        /// </summary>
        public ObjectSet<cash_evento_folha_pagamento> cash_evento_folha_pagamento
        {
            get
            {
                if ((_cash_evento_folha_pagamento == null))
                {
                    _cash_evento_folha_pagamento = base.CreateObjectSet<cash_evento_folha_pagamento>("cash_evento_folha_pagamento");
                }
                return _cash_evento_folha_pagamento;
            }
        }

        #endregion

        #region cash_folha_pagamento

        private ObjectSet<cash_folha_pagamento> _cash_folha_pagamento;

        /// <summary>
        /// Query root for cash_folha_pagamento, created once per context. Its entities participate
        /// in the same SaveChanges transaction as all other tracked entities.
        /// </summary>
        public ObjectSet<cash_folha_pagamento> cash_folha_pagamento
        {
            get
            {
                if ((_cash_folha_pagamento == null))
                {
                    _cash_folha_pagamento = base.CreateObjectSet<cash_folha_pagamento>("cash_folha_pagamento");
                }
                return _cash_folha_pagamento;
            }
        }

        #endregion

        #region cash_folha_pagamento_periodo

        private ObjectSet<cash_folha_pagamento_periodo> _cash_folha_pagamento_periodo;

        /// <summary>
        /// Query root for cash_folha_pagamento_periodo. Reading it only builds the set, and no
        /// database round trip happens until a query runs.
        /// </summary>
        public ObjectSet<cash_folha_pagamento_periodo> cash_folha_pagamento_periodo
        {
            get
            {
                if ((_cash_folha_pagamento_periodo == null))
                {
                    _cash_folha_pagamento_periodo = base.CreateObjectSet<cash_folha_pagamento_periodo>("cash_folha_pagamento_periodo");
                }
                return _cash_folha_pagamento_periodo;
            }
        }

        #endregion

        #region cash_bandeira_cartao

        private ObjectSet<cash_bandeira_cartao> _cash_bandeira_cartao;

        /// <summary>
        /// Query root for cash_bandeira_cartao, cached after first use. Its AddObject is an
        /// alternative to AddTocash_bandeira_cartao and stages the same insert.
        /// </summary>
        public ObjectSet<cash_bandeira_cartao> cash_bandeira_cartao
        {
            get
            {
                if ((_cash_bandeira_cartao == null))
                {
                    _cash_bandeira_cartao = base.CreateObjectSet<cash_bandeira_cartao>("cash_bandeira_cartao");
                }
                return _cash_bandeira_cartao;
            }
        }

        #endregion

        #region cash_cheque_recebido_rateio

        private ObjectSet<cash_cheque_recebido_rateio> _cash_cheque_recebido_rateio;

        /// <summary>
        /// Query root for cash_cheque_recebido_rateio. Navigation properties of its rows are
        /// fetched lazily while this context is open.
        /// </summary>
        public ObjectSet<cash_cheque_recebido_rateio> cash_cheque_recebido_rateio
        {
            get
            {
                if ((_cash_cheque_recebido_rateio == null))
                {
                    _cash_cheque_recebido_rateio = base.CreateObjectSet<cash_cheque_recebido_rateio>("cash_cheque_recebido_rateio");
                }
                return _cash_cheque_recebido_rateio;
            }
        }

        #endregion

        #region cash_forma_pagamento

        private ObjectSet<cash_forma_pagamento> _cash_forma_pagamento;

        /// <summary>
        /// Query root for cash_forma_pagamento, built on first read. An entity in the Added state
        /// is not returned by database queries through this set until it has been saved.
        /// </summary>
        public ObjectSet<cash_forma_pagamento> cash_forma_pagamento
        {
            get
            {
                if ((_cash_forma_pagamento == null))
                {
                    _cash_forma_pagamento = base.CreateObjectSet<cash_forma_pagamento>("cash_forma_pagamento");
                }
                return _cash_forma_pagamento;
            }
        }

        #endregion

        #region sistema_municipio

        private ObjectSet<sistema_municipio> _sistema_municipio;

        /// <summary>
        /// Query root for sistema_municipio, cached in its field. Rows already tracked are resolved
        /// to their existing instances when read again.
        /// </summary>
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

        #endregion

        #region cash_caixa_diario

        private ObjectSet<cash_caixa_diario> _cash_caixa_diario;

        /// <summary>
        /// Query root for cash_caixa_diario, created lazily. A SaveChanges failure leaves changes
        /// to its entities pending in this context.
        /// </summary>
        public ObjectSet<cash_caixa_diario> cash_caixa_diario
        {
            get
            {
                if ((_cash_caixa_diario == null))
                {
                    _cash_caixa_diario = base.CreateObjectSet<cash_caixa_diario>("cash_caixa_diario");
                }
                return _cash_caixa_diario;
            }
        }

        #endregion

        #region cash_caixa_diario_controle

        private ObjectSet<cash_caixa_diario_controle> _cash_caixa_diario_controle;

        /// <summary>
        /// Query root for cash_caixa_diario_controle. The set string passed below must stay in step
        /// with the entity set name in the model.
        /// </summary>
        public ObjectSet<cash_caixa_diario_controle> cash_caixa_diario_controle
        {
            get
            {
                if ((_cash_caixa_diario_controle == null))
                {
                    _cash_caixa_diario_controle = base.CreateObjectSet<cash_caixa_diario_controle>("cash_caixa_diario_controle");
                }
                return _cash_caixa_diario_controle;
            }
        }

        #endregion

        #region cash_caixa_diario_rateio

        private ObjectSet<cash_caixa_diario_rateio> _cash_caixa_diario_rateio;

        /// <summary>
        /// Query root for cash_caixa_diario_rateio, built once. Each LINQ query composed on it
        /// starts from the full set and applies only the caller's filters.
        /// </summary>
        public ObjectSet<cash_caixa_diario_rateio> cash_caixa_diario_rateio
        {
            get
            {
                if ((_cash_caixa_diario_rateio == null))
                {
                    _cash_caixa_diario_rateio = base.CreateObjectSet<cash_caixa_diario_rateio>("cash_caixa_diario_rateio");
                }
                return _cash_caixa_diario_rateio;
            }
        }

        #endregion

        #region supra_venda

        private ObjectSet<supra_venda> _supra_venda;

        /// <summary>
        /// Query root for supra_venda, cached per context. Include can preload related rows of each
        /// sale in one query, instead of one lazy query per navigation.
        /// </summary>
        public ObjectSet<supra_venda> supra_venda
        {
            get
            {
                if ((_supra_venda == null))
                {
                    _supra_venda = base.CreateObjectSet<supra_venda>("supra_venda");
                }
                return _supra_venda;
            }
        }

        #endregion

        #region supra_venda_parcela

        private ObjectSet<supra_venda_parcela> _supra_venda_parcela;

        /// <summary>
        /// Query root for supra_venda_parcela, created on first read. Rows are tracked by this
        /// context and written back by its SaveChanges.
        /// </summary>
        public ObjectSet<supra_venda_parcela> supra_venda_parcela
        {
            get
            {
                if ((_supra_venda_parcela == null))
                {
                    _supra_venda_parcela = base.CreateObjectSet<supra_venda_parcela>("supra_venda_parcela");
                }
                return _supra_venda_parcela;
            }
        }

        #endregion

        #region cash_agrupamento_conta_receber

        private ObjectSet<cash_agrupamento_conta_receber> _cash_agrupamento_conta_receber;

        /// <summary>
        /// Query root for cash_agrupamento_conta_receber. Deleting through this set only marks the
        /// entity, and the row is removed when changes are saved.
        /// </summary>
        public ObjectSet<cash_agrupamento_conta_receber> cash_agrupamento_conta_receber
        {
            get
            {
                if ((_cash_agrupamento_conta_receber == null))
                {
                    _cash_agrupamento_conta_receber = base.CreateObjectSet<cash_agrupamento_conta_receber>("cash_agrupamento_conta_receber");
                }
                return _cash_agrupamento_conta_receber;
            }
        }

        #endregion

        #region cash_agrupamento_conta_receber_item

        private ObjectSet<cash_agrupamento_conta_receber_item> _cash_agrupamento_conta_receber_item;

        /// <summary>
        /// Query root for cash_agrupamento_conta_receber_item, cached after creation. Its entities
        /// lazy load their navigation properties while the context is alive.
        /// </summary>
        public ObjectSet<cash_agrupamento_conta_receber_item> cash_agrupamento_conta_receber_item
        {
            get
            {
                if ((_cash_agrupamento_conta_receber_item == null))
                {
                    _cash_agrupamento_conta_receber_item = base.CreateObjectSet<cash_agrupamento_conta_receber_item>("cash_agrupamento_conta_receber_item");
                }
                return _cash_agrupamento_conta_receber_item;
            }
        }

        #endregion

        #region cash_agrupamento_conta_receber_recebimento

        private ObjectSet<cash_agrupamento_conta_receber_recebimento> _cash_agrupamento_conta_receber_recebimento;

        /// <summary>
        /// Query root for cash_agrupamento_conta_receber_recebimento. The long set name must match
        /// the model exactly, including underscores.
        /// </summary>
        public ObjectSet<cash_agrupamento_conta_receber_recebimento> cash_agrupamento_conta_receber_recebimento
        {
            get
            {
                if ((_cash_agrupamento_conta_receber_recebimento == null))
                {
                    _cash_agrupamento_conta_receber_recebimento = base.CreateObjectSet<cash_agrupamento_conta_receber_recebimento>("cash_agrupamento_conta_receber_recebimento");
                }
                return _cash_agrupamento_conta_receber_recebimento;
            }
        }

        #endregion

        #region cash_cartao_prepago

        private ObjectSet<cash_cartao_prepago> _cash_cartao_prepago;

        /// <summary>
        /// Query root for cash_cartao_prepago, built lazily. A row tracked here is returned as the
        /// same instance by every later query in this context.
        /// </summary>
        public ObjectSet<cash_cartao_prepago> cash_cartao_prepago
        {
            get
            {
                if ((_cash_cartao_prepago == null))
                {
                    _cash_cartao_prepago = base.CreateObjectSet<cash_cartao_prepago>("cash_cartao_prepago");
                }
                return _cash_cartao_prepago;
            }
        }

        #endregion

        #region supra_devolucao_venda

        private ObjectSet<supra_devolucao_venda> _supra_devolucao_venda;

        /// <summary>
        /// Query root for supra_devolucao_venda, created once. Changes to its entities are sent
        /// only when SaveChanges runs on this context.
        /// </summary>
        public ObjectSet<supra_devolucao_venda> supra_devolucao_venda
        {
            get
            {
                if ((_supra_devolucao_venda == null))
                {
                    _supra_devolucao_venda = base.CreateObjectSet<supra_devolucao_venda>("supra_devolucao_venda");
                }
                return _supra_devolucao_venda;
            }
        }

        #endregion

        #region supra_departamento_produto

        private ObjectSet<supra_departamento_produto> _supra_departamento_produto;

        /// <summary>
        /// Query root for supra_departamento_produto, cached in its field. Queries over it run on
        /// this context's connection.
        /// </summary>
        public ObjectSet<supra_departamento_produto> supra_departamento_produto
        {
            get
            {
                if ((_supra_departamento_produto == null))
                {
                    _supra_departamento_produto = base.CreateObjectSet<supra_departamento_produto>("supra_departamento_produto");
                }
                return _supra_departamento_produto;
            }
        }

        #endregion

        #region supra_venda_item

        private ObjectSet<supra_venda_item> _supra_venda_item;

        /// <summary>
        /// Query root for supra_venda_item. With lazy loading on, each item's unloaded references
        /// trigger their own query when first read.
        /// </summary>
        public ObjectSet<supra_venda_item> supra_venda_item
        {
            get
            {
                if ((_supra_venda_item == null))
                {
                    _supra_venda_item = base.CreateObjectSet<supra_venda_item>("supra_venda_item");
                }
                return _supra_venda_item;
            }
        }

        #endregion

        #region supra_produto

        private ObjectSet<supra_produto> _supra_produto;

        /// <summary>
        /// Query root for supra_produto, built on first read. Its Attach, AddObject and
        /// DeleteObject all change state in this same context.
        /// </summary>
        public ObjectSet<supra_produto> supra_produto
        {
            get
            {
                if ((_supra_produto == null))
                {
                    _supra_produto = base.CreateObjectSet<supra_produto>("supra_produto");
                }
                return _supra_produto;
            }
        }

        #endregion

        #region supra_venda_item_nao_cad

        private ObjectSet<supra_venda_item_nao_cad> _supra_venda_item_nao_cad;

        /// <summary>
        /// Query root for supra_venda_item_nao_cad, cached per context. The set name string and
        /// type argument must agree with the model.
        /// </summary>
        public ObjectSet<supra_venda_item_nao_cad> supra_venda_item_nao_cad
        {
            get
            {
                if ((_supra_venda_item_nao_cad == null))
                {
                    _supra_venda_item_nao_cad = base.CreateObjectSet<supra_venda_item_nao_cad>("supra_venda_item_nao_cad");
                }
                return _supra_venda_item_nao_cad;
            }
        }

        #endregion

        #region geral_departamento_setor

        private ObjectSet<geral_departamento_setor> _geral_departamento_setor;

        /// <summary>
        /// Query root for geral_departamento_setor, created lazily. Tracked rows keep pending edits
        /// even when a later query returns the same rows.
        /// </summary>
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

        #endregion

        #region cash_folha_adiantamento

        private ObjectSet<cash_folha_adiantamento> _cash_folha_adiantamento;

        /// <summary>
        /// Query root for cash_folha_adiantamento. Reading the property costs nothing after the
        /// first time, because the instance is cached.
        /// </summary>
        public ObjectSet<cash_folha_adiantamento> cash_folha_adiantamento
        {
            get
            {
                if ((_cash_folha_adiantamento == null))
                {
                    _cash_folha_adiantamento = base.CreateObjectSet<cash_folha_adiantamento>("cash_folha_adiantamento");
                }
                return _cash_folha_adiantamento;
            }
        }

        #endregion

        #region cash_conta_pagar_agrupamento

        private ObjectSet<cash_conta_pagar_agrupamento> _cash_conta_pagar_agrupamento;

        /// <summary>
        /// Query root for cash_conta_pagar_agrupamento, built once. Its entities are saved with the
        /// rest of this context in one SaveChanges call.
        /// </summary>
        public ObjectSet<cash_conta_pagar_agrupamento> cash_conta_pagar_agrupamento
        {
            get
            {
                if ((_cash_conta_pagar_agrupamento == null))
                {
                    _cash_conta_pagar_agrupamento = base.CreateObjectSet<cash_conta_pagar_agrupamento>("cash_conta_pagar_agrupamento");
                }
                return _cash_conta_pagar_agrupamento;
            }
        }

        #endregion

        #region cash_conta_pagar_agrupamento_item

        private ObjectSet<cash_conta_pagar_agrupamento_item> _cash_conta_pagar_agrupamento_item;

        /// <summary>
        /// Query root for cash_conta_pagar_agrupamento_item, cached after first read. Related rows
        /// load on access while the context is open.
        /// </summary>
        public ObjectSet<cash_conta_pagar_agrupamento_item> cash_conta_pagar_agrupamento_item
        {
            get
            {
                if ((_cash_conta_pagar_agrupamento_item == null))
                {
                    _cash_conta_pagar_agrupamento_item = base.CreateObjectSet<cash_conta_pagar_agrupamento_item>("cash_conta_pagar_agrupamento_item");
                }
                return _cash_conta_pagar_agrupamento_item;
            }
        }

        #endregion

        #region cash_conta_pagar_agrupamento_pagamento

        private ObjectSet<cash_conta_pagar_agrupamento_pagamento> _cash_conta_pagar_agrupamento_pagamento;

        /// <summary>
        /// Query root for cash_conta_pagar_agrupamento_pagamento. Include on it can bring related
        /// rows in the same round trip.
        /// </summary>
        public ObjectSet<cash_conta_pagar_agrupamento_pagamento> cash_conta_pagar_agrupamento_pagamento
        {
            get
            {
                if ((_cash_conta_pagar_agrupamento_pagamento == null))
                {
                    _cash_conta_pagar_agrupamento_pagamento = base.CreateObjectSet<cash_conta_pagar_agrupamento_pagamento>("cash_conta_pagar_agrupamento_pagamento");
                }
                return _cash_conta_pagar_agrupamento_pagamento;
            }
        }

        #endregion

        #region geral_unidade_medida

        private ObjectSet<geral_unidade_medida> _geral_unidade_medida;

        /// <summary>
        /// Query root for geral_unidade_medida, created lazily. Rows returned join this context's
        /// identity map.
        /// </summary>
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

        #endregion

        #region supra_mapa_bomba

        private ObjectSet<supra_mapa_bomba> _supra_mapa_bomba;

        /// <summary>
        /// Query root for supra_mapa_bomba, cached in its field. Deleting through it marks the
        /// entity, and SaveChanges issues the delete.
        /// </summary>
        public ObjectSet<supra_mapa_bomba> supra_mapa_bomba
        {
            get
            {
                if ((_supra_mapa_bomba == null))
                {
                    _supra_mapa_bomba = base.CreateObjectSet<supra_mapa_bomba>("supra_mapa_bomba");
                }
                return _supra_mapa_bomba;
            }
        }

        #endregion

        #region cash_caixa_diario_estoque_produto

        private ObjectSet<cash_caixa_diario_estoque_produto> _cash_caixa_diario_estoque_produto;

        /// <summary>
        /// Query root for cash_caixa_diario_estoque_produto, built on first read. A bad set name
        /// here would throw only at that first read.
        /// </summary>
        public ObjectSet<cash_caixa_diario_estoque_produto> cash_caixa_diario_estoque_produto
        {
            get
            {
                if ((_cash_caixa_diario_estoque_produto == null))
                {
                    _cash_caixa_diario_estoque_produto = base.CreateObjectSet<cash_caixa_diario_estoque_produto>("cash_caixa_diario_estoque_produto");
                }
                return _cash_caixa_diario_estoque_produto;
            }
        }

        #endregion

        #region supra_mapa_bomba_item

        private ObjectSet<supra_mapa_bomba_item> _supra_mapa_bomba_item;

        /// <summary>
        /// Query root for supra_mapa_bomba_item. Its entities lazy load navigation properties until
        /// the context is disposed.
        /// </summary>
        public ObjectSet<supra_mapa_bomba_item> supra_mapa_bomba_item
        {
            get
            {
                if ((_supra_mapa_bomba_item == null))
                {
                    _supra_mapa_bomba_item = base.CreateObjectSet<supra_mapa_bomba_item>("supra_mapa_bomba_item");
                }
                return _supra_mapa_bomba_item;
            }
        }

        #endregion

        #region cash_vale_haver

        private ObjectSet<cash_vale_haver> _cash_vale_haver;

        /// <summary>
        /// Query root for cash_vale_haver, cached per context. A query on it is sent when
        /// enumerated, not when the LINQ expression is written.
        /// </summary>
        public ObjectSet<cash_vale_haver> cash_vale_haver
        {
            get
            {
                if ((_cash_vale_haver == null))
                {
                    _cash_vale_haver = base.CreateObjectSet<cash_vale_haver>("cash_vale_haver");
                }
                return _cash_vale_haver;
            }
        }

        #endregion

        #region cash_balanco_financeiro

        private ObjectSet<cash_balanco_financeiro> _cash_balanco_financeiro;

        /// <summary>
        /// Query root for cash_balanco_financeiro, created once. Changes to its tracked rows wait
        /// for SaveChanges on this context.
        /// </summary>
        public ObjectSet<cash_balanco_financeiro> cash_balanco_financeiro
        {
            get
            {
                if ((_cash_balanco_financeiro == null))
                {
                    _cash_balanco_financeiro = base.CreateObjectSet<cash_balanco_financeiro>("cash_balanco_financeiro");
                }
                return _cash_balanco_financeiro;
            }
        }

        #endregion

        #region cash_balanco_financeiro_controle

        private ObjectSet<cash_balanco_financeiro_controle> _cash_balanco_financeiro_controle;

        /// <summary>
        /// Query root for cash_balanco_financeiro_controle. The same instance serves every read of
        /// this property on one context.
        /// </summary>
        public ObjectSet<cash_balanco_financeiro_controle> cash_balanco_financeiro_controle
        {
            get
            {
                if ((_cash_balanco_financeiro_controle == null))
                {
                    _cash_balanco_financeiro_controle = base.CreateObjectSet<cash_balanco_financeiro_controle>("cash_balanco_financeiro_controle");
                }
                return _cash_balanco_financeiro_controle;
            }
        }

        #endregion

        #region supra_bomba_combustivel

        private ObjectSet<supra_bomba_combustivel> _supra_bomba_combustivel;

        /// <summary>
        /// Query root for supra_bomba_combustivel, built lazily. Attach on it adds an existing
        /// entity without staging an insert.
        /// </summary>
        public ObjectSet<supra_bomba_combustivel> supra_bomba_combustivel
        {
            get
            {
                if ((_supra_bomba_combustivel == null))
                {
                    _supra_bomba_combustivel = base.CreateObjectSet<supra_bomba_combustivel>("supra_bomba_combustivel");
                }
                return _supra_bomba_combustivel;
            }
        }

        #endregion

        #region sistema_usuario

        private ObjectSet<sistema_usuario> _sistema_usuario;

        /// <summary>
        /// Query root for sistema_usuario, cached in its field. Rows read here are tracked, so
        /// edits to them are saved by this context's SaveChanges.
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

        #endregion

        #region cash_folha_decimo_terceiro

        private ObjectSet<cash_folha_decimo_terceiro> _cash_folha_decimo_terceiro;

        /// <summary>
        /// Query root for cash_folha_decimo_terceiro, created on first read. Related rows load
        /// lazily while the context remains open.
        /// </summary>
        public ObjectSet<cash_folha_decimo_terceiro> cash_folha_decimo_terceiro
        {
            get
            {
                if ((_cash_folha_decimo_terceiro == null))
                {
                    _cash_folha_decimo_terceiro = base.CreateObjectSet<cash_folha_decimo_terceiro>("cash_folha_decimo_terceiro");
                }
                return _cash_folha_decimo_terceiro;
            }
        }

        #endregion

        #region cash_boleto_cobranca

        private ObjectSet<cash_boleto_cobranca> _cash_boleto_cobranca;

        /// <summary>
        /// Query root for cash_boleto_cobranca. Entities in the Added state are not returned by its
        /// database queries before they are saved.
        /// </summary>
        public ObjectSet<cash_boleto_cobranca> cash_boleto_cobranca
        {
            get
            {
                if ((_cash_boleto_cobranca == null))
                {
                    _cash_boleto_cobranca = base.CreateObjectSet<cash_boleto_cobranca>("cash_boleto_cobranca");
                }
                return _cash_boleto_cobranca;
            }
        }

        #endregion

        #region farms_venda_grao_comercial

        private ObjectSet<farms_venda_grao_comercial> _farms_venda_grao_comercial;

        /// <summary>
        /// Query root for farms_venda_grao_comercial, cached per context. Include fetches related
        /// rows together instead of lazily one at a time.
        /// </summary>
        public ObjectSet<farms_venda_grao_comercial> farms_venda_grao_comercial
        {
            get
            {
                if ((_farms_venda_grao_comercial == null))
                {
                    _farms_venda_grao_comercial = base.CreateObjectSet<farms_venda_grao_comercial>("farms_venda_grao_comercial");
                }
                return _farms_venda_grao_comercial;
            }
        }

        #endregion

        #region farms_venda_grao_comercial_recebimento

        private ObjectSet<farms_venda_grao_comercial_recebimento> _farms_venda_grao_comercial_recebimento;

        /// <summary>
        /// Query root for farms_venda_grao_comercial_recebimento, built once. It shares connection
        /// and change tracking with all other sets here.
        /// </summary>
        public ObjectSet<farms_venda_grao_comercial_recebimento> farms_venda_grao_comercial_recebimento
        {
            get
            {
                if ((_farms_venda_grao_comercial_recebimento == null))
                {
                    _farms_venda_grao_comercial_recebimento = base.CreateObjectSet<farms_venda_grao_comercial_recebimento>("farms_venda_grao_comercial_recebimento");
                }
                return _farms_venda_grao_comercial_recebimento;
            }
        }

        #endregion

        #region cash_conta_comissao

        private ObjectSet<cash_conta_comissao> _cash_conta_comissao;

        /// <summary>
        /// Query root for cash_conta_comissao, created lazily. A tracked row queried again comes
        /// back as the instance already in memory.
        /// </summary>
        public ObjectSet<cash_conta_comissao> cash_conta_comissao
        {
            get
            {
                if ((_cash_conta_comissao == null))
                {
                    _cash_conta_comissao = base.CreateObjectSet<cash_conta_comissao>("cash_conta_comissao");
                }
                return _cash_conta_comissao;
            }
        }

        #endregion

        #region cash_conta_receber_arquivo

        private ObjectSet<cash_conta_receber_arquivo> _cash_conta_receber_arquivo;

        /// <summary>
        /// Query root for cash_conta_receber_arquivo. The set name passed to CreateObjectSet must
        /// match the model, or the first read throws.
        /// </summary>
        public ObjectSet<cash_conta_receber_arquivo> cash_conta_receber_arquivo
        {
            get
            {
                if ((_cash_conta_receber_arquivo == null))
                {
                    _cash_conta_receber_arquivo = base.CreateObjectSet<cash_conta_receber_arquivo>("cash_conta_receber_arquivo");
                }
                return _cash_conta_receber_arquivo;
            }
        }

        #endregion

        #region cash_conta_receber_rateio_arquivo

        private ObjectSet<cash_conta_receber_rateio_arquivo> _cash_conta_receber_rateio_arquivo;

        /// <summary>
        /// Query root for cash_conta_receber_rateio_arquivo, cached after creation. Its rows are
        /// saved with the rest of this context.
        /// </summary>
        public ObjectSet<cash_conta_receber_rateio_arquivo> cash_conta_receber_rateio_arquivo
        {
            get
            {
                if ((_cash_conta_receber_rateio_arquivo == null))
                {
                    _cash_conta_receber_rateio_arquivo = base.CreateObjectSet<cash_conta_receber_rateio_arquivo>("cash_conta_receber_rateio_arquivo");
                }
                return _cash_conta_receber_rateio_arquivo;
            }
        }

        #endregion

        #region cash_conta_receber_recebimento_arquivo

        private ObjectSet<cash_conta_receber_recebimento_arquivo> _cash_conta_receber_recebimento_arquivo;

        /// <summary>
        /// Query root for cash_conta_receber_recebimento_arquivo, built on first read. Detach on it
        /// stops change tracking for one entity.
        /// </summary>
        public ObjectSet<cash_conta_receber_recebimento_arquivo> cash_conta_receber_recebimento_arquivo
        {
            get
            {
                if ((_cash_conta_receber_recebimento_arquivo == null))
                {
                    _cash_conta_receber_recebimento_arquivo = base.CreateObjectSet<cash_conta_receber_recebimento_arquivo>("cash_conta_receber_recebimento_arquivo");
                }
                return _cash_conta_receber_recebimento_arquivo;
            }
        }

        #endregion

        #region cash_caixa_diario_manual_conta_rateio

        private ObjectSet<cash_caixa_diario_manual_conta_rateio> _cash_caixa_diario_manual_conta_rateio;

        /// <summary>
        /// Query root for cash_caixa_diario_manual_conta_rateio, cached in its field. Navigation
        /// properties of its rows load on first access.
        /// </summary>
        public ObjectSet<cash_caixa_diario_manual_conta_rateio> cash_caixa_diario_manual_conta_rateio
        {
            get
            {
                if ((_cash_caixa_diario_manual_conta_rateio == null))
                {
                    _cash_caixa_diario_manual_conta_rateio = base.CreateObjectSet<cash_caixa_diario_manual_conta_rateio>("cash_caixa_diario_manual_conta_rateio");
                }
                return _cash_caixa_diario_manual_conta_rateio;
            }
        }

        #endregion

        #region cash_caixa_diario_manual_rateio

        private ObjectSet<cash_caixa_diario_manual_rateio> _cash_caixa_diario_manual_rateio;

        /// <summary>
        /// Query root for cash_caixa_diario_manual_rateio, created once per context. Deletes
        /// through it take effect at SaveChanges.
        /// </summary>
        public ObjectSet<cash_caixa_diario_manual_rateio> cash_caixa_diario_manual_rateio
        {
            get
            {
                if ((_cash_caixa_diario_manual_rateio == null))
                {
                    _cash_caixa_diario_manual_rateio = base.CreateObjectSet<cash_caixa_diario_manual_rateio>("cash_caixa_diario_manual_rateio");
                }
                return _cash_caixa_diario_manual_rateio;
            }
        }

        #endregion

        #region cash_instituicao_financeira

        private ObjectSet<cash_instituicao_financeira> _cash_instituicao_financeira;

        /// <summary>
        /// Query root for cash_instituicao_financeira, built lazily. LINQ filters on it become SQL
        /// rather than in-memory work.
        /// </summary>
        public ObjectSet<cash_instituicao_financeira> cash_instituicao_financeira
        {
            get
            {
                if ((_cash_instituicao_financeira == null))
                {
                    _cash_instituicao_financeira = base.CreateObjectSet<cash_instituicao_financeira>("cash_instituicao_financeira");
                }
                return _cash_instituicao_financeira;
            }
        }

        #endregion

        #region cash_meio_pagamento

        private ObjectSet<cash_meio_pagamento> _cash_meio_pagamento;

        /// <summary>
        /// Query root for cash_meio_pagamento, cached after first use. Its rows belong to this
        /// context's identity map until disposal.
        /// </summary>
        public ObjectSet<cash_meio_pagamento> cash_meio_pagamento
        {
            get
            {
                if ((_cash_meio_pagamento == null))
                {
                    _cash_meio_pagamento = base.CreateObjectSet<cash_meio_pagamento>("cash_meio_pagamento");
                }
                return _cash_meio_pagamento;
            }
        }

        #endregion

        #region cash_meio_pagamento_item

        private ObjectSet<cash_meio_pagamento_item> _cash_meio_pagamento_item;

        /// <summary>
        /// Query root for cash_meio_pagamento_item. Reading it repeatedly returns the instance
        /// created on the first read.
        /// </summary>
        public ObjectSet<cash_meio_pagamento_item> cash_meio_pagamento_item
        {
            get
            {
                if ((_cash_meio_pagamento_item == null))
                {
                    _cash_meio_pagamento_item = base.CreateObjectSet<cash_meio_pagamento_item>("cash_meio_pagamento_item");
                }
                return _cash_meio_pagamento_item;
            }
        }

        #endregion

        #region supra_contrato_recorrencia

        private ObjectSet<supra_contrato_recorrencia> _supra_contrato_recorrencia;

        /// <summary>
        /// Query root for supra_contrato_recorrencia, created lazily. Edits to its tracked rows are
        /// sent only by SaveChanges here.
        /// </summary>
        public ObjectSet<supra_contrato_recorrencia> supra_contrato_recorrencia
        {
            get
            {
                if ((_supra_contrato_recorrencia == null))
                {
                    _supra_contrato_recorrencia = base.CreateObjectSet<supra_contrato_recorrencia>("supra_contrato_recorrencia");
                }
                return _supra_contrato_recorrencia;
            }
        }

        #endregion

        #region supra_contrato_recorrencia_item

        private ObjectSet<supra_contrato_recorrencia_item> _supra_contrato_recorrencia_item;

        /// <summary>
        /// Query root for supra_contrato_recorrencia_item, cached in its field. Include on it can
        /// avoid one lazy query per related object.
        /// </summary>
        public ObjectSet<supra_contrato_recorrencia_item> supra_contrato_recorrencia_item
        {
            get
            {
                if ((_supra_contrato_recorrencia_item == null))
                {
                    _supra_contrato_recorrencia_item = base.CreateObjectSet<supra_contrato_recorrencia_item>("supra_contrato_recorrencia_item");
                }
                return _supra_contrato_recorrencia_item;
            }
        }

        #endregion

        #region cash_conciliacao_tef

        private ObjectSet<cash_conciliacao_tef> _cash_conciliacao_tef;

        /// <summary>
        /// Query root for cash_conciliacao_tef, built on first read. It follows the same
        /// create-once pattern as the other set properties, and nothing resets the field.
        /// </summary>
        public ObjectSet<cash_conciliacao_tef> cash_conciliacao_tef
        {
            get
            {
                if ((_cash_conciliacao_tef == null))
                {
                    _cash_conciliacao_tef = base.CreateObjectSet<cash_conciliacao_tef>("cash_conciliacao_tef");
                }
                return _cash_conciliacao_tef;
            }
        }

        #endregion

        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_centro_custo.
        /// </summary>
        public void AddTocash_centro_custo(cash_centro_custo cash_centro_custo)
        {
            // Puts the entity in the Added state under the cash_centro_custo set, with a temporary
            // key, so the next SaveChanges inserts it. A null argument throws. New objects
            // reachable through its navigation properties are added along with it.
            base.AddObject("cash_centro_custo", cash_centro_custo);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cheque_recebido.
        /// </summary>
        public void AddTocash_cheque_recebido(cash_cheque_recebido cash_cheque_recebido)
        {
            // Stages a cash_cheque_recebido insert. The call is equivalent to
            // cash_cheque_recebido.AddObject(entity) on the set property.
            base.AddObject("cash_cheque_recebido", cash_cheque_recebido);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cheque_proprio.
        /// </summary>
        public void AddTocash_cheque_proprio(cash_cheque_proprio cash_cheque_proprio)
        {
            // Stages a cash_cheque_proprio insert. An entity already tracked by another context
            // cannot be added here until it is detached there.
            base.AddObject("cash_cheque_proprio", cash_cheque_proprio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cheque_proprio_emitente.
        /// </summary>
        public void AddTocash_cheque_proprio_emitente(cash_cheque_proprio_emitente cash_cheque_proprio_emitente)
        {
            // Adds to cash_cheque_proprio_emitente. Store-generated key values are written back
            // into the entity after a successful SaveChanges.
            base.AddObject("cash_cheque_proprio_emitente", cash_cheque_proprio_emitente);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_corrente.
        /// </summary>
        public void AddTocash_conta_corrente(cash_conta_corrente cash_conta_corrente)
        {
            // Stages a cash_conta_corrente insert. If SaveChanges fails, the entity stays Added,
            // so a later save attempts the insert again.
            base.AddObject("cash_conta_corrente", cash_conta_corrente);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_corrente_transferencia.
        /// </summary>
        public void AddTocash_conta_corrente_transferencia(cash_conta_corrente_transferencia cash_conta_corrente_transferencia)
        {
            // Adds to cash_conta_corrente_transferencia. Until saved, the entity is visible only
            // through this context's ObjectStateManager, not through database queries.
            base.AddObject("cash_conta_corrente_transferencia", cash_conta_corrente_transferencia);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_operacional.
        /// </summary>
        public void AddTocash_conta_operacional(cash_conta_operacional cash_conta_operacional)
        {
            // Stages a cash_conta_operacional insert. The set name string must match the model, or
            // AddObject throws.
            base.AddObject("cash_conta_operacional", cash_conta_operacional);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar.
        /// </summary>
        public void AddTocash_conta_pagar(cash_conta_pagar cash_conta_pagar)
        {
            // Adds to cash_conta_pagar. New related objects reachable from the entity join the
            // same SaveChanges as this one.
            base.AddObject("cash_conta_pagar", cash_conta_pagar);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_dedu_acres.
        /// </summary>
        public void AddTocash_conta_pagar_dedu_acres(cash_conta_pagar_dedu_acres cash_conta_pagar_dedu_acres)
        {
            // Stages a cash_conta_pagar_dedu_acres insert. After a successful save the entity
            // moves from Added to Unchanged.
            base.AddObject("cash_conta_pagar_dedu_acres", cash_conta_pagar_dedu_acres);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_pagamento.
        /// </summary>
        public void AddTocash_conta_pagar_pagamento(cash_conta_pagar_pagamento cash_conta_pagar_pagamento)
        {
            // Adds to cash_conta_pagar_pagamento. No SQL runs here, because the insert is deferred
            // to SaveChanges on this context.
            base.AddObject("cash_conta_pagar_pagamento", cash_conta_pagar_pagamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_rateio.
        /// </summary>
        public void AddTocash_conta_pagar_rateio(cash_conta_pagar_rateio cash_conta_pagar_rateio)
        {
            // Stages a cash_conta_pagar_rateio insert. Passing null throws before anything is
            // tracked.
            base.AddObject("cash_conta_pagar_rateio", cash_conta_pagar_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_receber.
        /// </summary>
        public void AddTocash_conta_receber(cash_conta_receber cash_conta_receber)
        {
            // Adds to cash_conta_receber. Its temporary key is replaced by the stored key once
            // SaveChanges succeeds.
            base.AddObject("cash_conta_receber", cash_conta_receber);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_receber_dedu_acres.
        /// </summary>
        public void AddTocash_conta_receber_dedu_acres(cash_conta_receber_dedu_acres cash_conta_receber_dedu_acres)
        {
            // Stages a cash_conta_receber_dedu_acres insert. Objects linked to it and not yet
            // tracked are added too.
            base.AddObject("cash_conta_receber_dedu_acres", cash_conta_receber_dedu_acres);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_receber_rateio.
        /// </summary>
        public void AddTocash_conta_receber_rateio(cash_conta_receber_rateio cash_conta_receber_rateio)
        {
            // Adds to cash_conta_receber_rateio. The insert is part of the same SaveChanges
            // transaction as other pending changes.
            base.AddObject("cash_conta_receber_rateio", cash_conta_receber_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cheque_proprio_rateio.
        /// </summary>
        public void AddTocash_cheque_proprio_rateio(cash_cheque_proprio_rateio cash_cheque_proprio_rateio)
        {
            // Stages a cash_cheque_proprio_rateio insert. An entity tracked by a different context
            // must be detached there first.
            base.AddObject("cash_cheque_proprio_rateio", cash_cheque_proprio_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cheque_recebido_status.
        /// </summary>
        public void AddTocash_cheque_recebido_status(cash_cheque_recebido_status cash_cheque_recebido_status)
        {
            // Adds to cash_cheque_recebido_status. The entity remains Added until SaveChanges
            // succeeds.
            base.AddObject("cash_cheque_recebido_status", cash_cheque_recebido_status);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet geral_relacionamento.
        /// </summary>
        public void AddTogeral_relacionamento(geral_relacionamento geral_relacionamento)
        {
            // Stages a geral_relacionamento insert. Relationship metadata is loaded in the
            // constructors, so saving this row first still finds the relationships of the Cash
            // classes.
            base.AddObject("geral_relacionamento", geral_relacionamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_receber_recebimento.
        /// </summary>
        public void AddTocash_conta_receber_recebimento(cash_conta_receber_recebimento cash_conta_receber_recebimento)
        {
            // Adds to cash_conta_receber_recebimento. The row reaches the database only through a
            // later SaveChanges.
            base.AddObject("cash_conta_receber_recebimento", cash_conta_receber_recebimento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet sistema_banco.
        /// </summary>
        public void AddTosistema_banco(sistema_banco sistema_banco)
        {
            // Stages a sistema_banco insert. It is equivalent to sistema_banco.AddObject on the
            // set property.
            base.AddObject("sistema_banco", sistema_banco);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cheque_proprio_layout.
        /// </summary>
        public void AddTocash_cheque_proprio_layout(cash_cheque_proprio_layout cash_cheque_proprio_layout)
        {
            // Adds to cash_cheque_proprio_layout. A failed save leaves it pending for another
            // attempt.
            base.AddObject("cash_cheque_proprio_layout", cash_cheque_proprio_layout);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_carteira_cobranca.
        /// </summary>
        public void AddTocash_carteira_cobranca(cash_carteira_cobranca cash_carteira_cobranca)
        {
            // Stages a cash_carteira_cobranca insert, with a temporary key until saved.
            base.AddObject("cash_carteira_cobranca", cash_carteira_cobranca);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet geral_veiculo_maquina.
        /// </summary>
        public void AddTogeral_veiculo_maquina(geral_veiculo_maquina geral_veiculo_maquina)
        {
            // Adds to geral_veiculo_maquina. New objects reachable through its navigation
            // properties are staged along with it.
            base.AddObject("geral_veiculo_maquina", geral_veiculo_maquina);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_corrente_rateio.
        /// </summary>
        public void AddTocash_conta_corrente_rateio(cash_conta_corrente_rateio cash_conta_corrente_rateio)
        {
            // Stages a cash_conta_corrente_rateio insert. A null argument throws.
            base.AddObject("cash_conta_corrente_rateio", cash_conta_corrente_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_cliente.
        /// </summary>
        public void AddTocash_conta_cliente(cash_conta_cliente cash_conta_cliente)
        {
            // Adds to cash_conta_cliente. The insert waits for SaveChanges on this same context.
            base.AddObject("cash_conta_cliente", cash_conta_cliente);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_banco_caixa.
        /// </summary>
        public void AddTocash_banco_caixa(cash_banco_caixa cash_banco_caixa)
        {
            // Stages a cash_banco_caixa insert. Store-generated keys are filled in after the save
            // succeeds.
            base.AddObject("cash_banco_caixa", cash_banco_caixa);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet geral_cargo.
        /// </summary>
        public void AddTogeral_cargo(geral_cargo geral_cargo)
        {
            // Adds to geral_cargo. The entity moves to Unchanged once SaveChanges completes.
            base.AddObject("geral_cargo", geral_cargo);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet geral_funcionario.
        /// </summary>
        public void AddTogeral_funcionario(geral_funcionario geral_funcionario)
        {
            // Stages a geral_funcionario insert. Objects already tracked elsewhere cannot be added
            // here.
            base.AddObject("geral_funcionario", geral_funcionario);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet farms_safra.
        /// </summary>
        public void AddTofarms_safra(farms_safra farms_safra)
        {
            // Adds to farms_safra. The set name must match the model exactly for AddObject to
            // succeed.
            base.AddObject("farms_safra", farms_safra);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_provisao.
        /// </summary>
        public void AddTocash_conta_pagar_provisao(cash_conta_pagar_provisao cash_conta_pagar_provisao)
        {
            // Stages a cash_conta_pagar_provisao insert, saved with all other pending changes.
            base.AddObject("cash_conta_pagar_provisao", cash_conta_pagar_provisao);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_provisao_rateio.
        /// </summary>
        public void AddTocash_conta_pagar_provisao_rateio(cash_conta_pagar_provisao_rateio cash_conta_pagar_provisao_rateio)
        {
            // Adds to cash_conta_pagar_provisao_rateio. No database work happens until
            // SaveChanges.
            base.AddObject("cash_conta_pagar_provisao_rateio", cash_conta_pagar_provisao_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_evento_folha_pagamento.
        /// </summary>
        public void AddTocash_evento_folha_pagamento(cash_evento_folha_pagamento cash_evento_folha_pagamento)
        {
            // Stages a cash_evento_folha_pagamento insert. Linked new objects are added in the
            // same call.
            base.AddObject("cash_evento_folha_pagamento", cash_evento_folha_pagamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_folha_pagamento.
        /// </summary>
        public void AddTocash_folha_pagamento(cash_folha_pagamento cash_folha_pagamento)
        {
            // Adds to cash_folha_pagamento. It stays Added if SaveChanges throws.
            base.AddObject("cash_folha_pagamento", cash_folha_pagamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_folha_pagamento_periodo.
        /// </summary>
        public void AddTocash_folha_pagamento_periodo(cash_folha_pagamento_periodo cash_folha_pagamento_periodo)
        {
            // Stages a cash_folha_pagamento_periodo insert under a temporary key.
            base.AddObject("cash_folha_pagamento_periodo", cash_folha_pagamento_periodo);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_bandeira_cartao.
        /// </summary>
        public void AddTocash_bandeira_cartao(cash_bandeira_cartao cash_bandeira_cartao)
        {
            // Adds to cash_bandeira_cartao, the same as calling AddObject on the set property.
            base.AddObject("cash_bandeira_cartao", cash_bandeira_cartao);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cheque_recebido_rateio.
        /// </summary>
        public void AddTocash_cheque_recebido_rateio(cash_cheque_recebido_rateio cash_cheque_recebido_rateio)
        {
            // Stages a cash_cheque_recebido_rateio insert. A null argument throws.
            base.AddObject("cash_cheque_recebido_rateio", cash_cheque_recebido_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_forma_pagamento.
        /// </summary>
        public void AddTocash_forma_pagamento(cash_forma_pagamento cash_forma_pagamento)
        {
            // Adds to cash_forma_pagamento. Database queries do not return it until it is saved.
            base.AddObject("cash_forma_pagamento", cash_forma_pagamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet sistema_municipio.
        /// </summary>
        public void AddTosistema_municipio(sistema_municipio sistema_municipio)
        {
            // Stages a sistema_municipio insert, written by the next SaveChanges.
            base.AddObject("sistema_municipio", sistema_municipio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_caixa_diario.
        /// </summary>
        public void AddTocash_caixa_diario(cash_caixa_diario cash_caixa_diario)
        {
            // Adds to cash_caixa_diario. New related objects reachable from it are staged too.
            base.AddObject("cash_caixa_diario", cash_caixa_diario);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_caixa_diario_controle.
        /// </summary>
        public void AddTocash_caixa_diario_controle(cash_caixa_diario_controle cash_caixa_diario_controle)
        {
            // Stages a cash_caixa_diario_controle insert. The key is assigned by the save if the
            // store generates it.
            base.AddObject("cash_caixa_diario_controle", cash_caixa_diario_controle);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_caixa_diario_rateio.
        /// </summary>
        public void AddTocash_caixa_diario_rateio(cash_caixa_diario_rateio cash_caixa_diario_rateio)
        {
            // Adds to cash_caixa_diario_rateio, pending until SaveChanges on this context.
            base.AddObject("cash_caixa_diario_rateio", cash_caixa_diario_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_venda.
        /// </summary>
        public void AddTosupra_venda(supra_venda supra_venda)
        {
            // Stages a supra_venda insert. Entities still tracked by another context must be
            // detached there first.
            base.AddObject("supra_venda", supra_venda);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_venda_parcela.
        /// </summary>
        public void AddTosupra_venda_parcela(supra_venda_parcela supra_venda_parcela)
        {
            // Adds to supra_venda_parcela. It becomes Unchanged after a successful save.
            base.AddObject("supra_venda_parcela", supra_venda_parcela);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_agrupamento_conta_receber.
        /// </summary>
        public void AddTocash_agrupamento_conta_receber(cash_agrupamento_conta_receber cash_agrupamento_conta_receber)
        {
            // Stages a cash_agrupamento_conta_receber insert along with any new objects linked to
            // it.
            base.AddObject("cash_agrupamento_conta_receber", cash_agrupamento_conta_receber);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_agrupamento_conta_receber_item.
        /// </summary>
        public void AddTocash_agrupamento_conta_receber_item(cash_agrupamento_conta_receber_item cash_agrupamento_conta_receber_item)
        {
            // Adds to cash_agrupamento_conta_receber_item. The set name string must match the
            // model.
            base.AddObject("cash_agrupamento_conta_receber_item", cash_agrupamento_conta_receber_item);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_agrupamento_conta_receber_recebimento.
        /// </summary>
        public void AddTocash_agrupamento_conta_receber_recebimento(cash_agrupamento_conta_receber_recebimento cash_agrupamento_conta_receber_recebimento)
        {
            // Stages a cash_agrupamento_conta_receber_recebimento insert, deferred to SaveChanges.
            base.AddObject("cash_agrupamento_conta_receber_recebimento", cash_agrupamento_conta_receber_recebimento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_cartao_prepago.
        /// </summary>
        public void AddTocash_cartao_prepago(cash_cartao_prepago cash_cartao_prepago)
        {
            // Adds to cash_cartao_prepago. A failed save keeps it pending.
            base.AddObject("cash_cartao_prepago", cash_cartao_prepago);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_devolucao_venda.
        /// </summary>
        public void AddTosupra_devolucao_venda(supra_devolucao_venda supra_devolucao_venda)
        {
            // Stages a supra_devolucao_venda insert under a temporary key.
            base.AddObject("supra_devolucao_venda", supra_devolucao_venda);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_departamento_produto.
        /// </summary>
        public void AddTosupra_departamento_produto(supra_departamento_produto supra_departamento_produto)
        {
            // Adds to supra_departamento_produto. A null argument throws.
            base.AddObject("supra_departamento_produto", supra_departamento_produto);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_venda_item.
        /// </summary>
        public void AddTosupra_venda_item(supra_venda_item supra_venda_item)
        {
            // Stages a supra_venda_item insert, saved in the same transaction as other changes.
            base.AddObject("supra_venda_item", supra_venda_item);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_produto.
        /// </summary>
        public void AddTosupra_produto(supra_produto supra_produto)
        {
            // Adds to supra_produto, equivalent to supra_produto.AddObject.
            base.AddObject("supra_produto", supra_produto);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_venda_item_nao_cad.
        /// </summary>
        public void AddTosupra_venda_item_nao_cad(supra_venda_item_nao_cad supra_venda_item_nao_cad)
        {
            // Stages a supra_venda_item_nao_cad insert. Linked new objects join it.
            base.AddObject("supra_venda_item_nao_cad", supra_venda_item_nao_cad);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet geral_departamento_setor.
        /// </summary>
        public void AddTogeral_departamento_setor(geral_departamento_setor geral_departamento_setor)
        {
            // Adds to geral_departamento_setor, written when SaveChanges runs.
            base.AddObject("geral_departamento_setor", geral_departamento_setor);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_folha_adiantamento.
        /// </summary>
        public void AddTocash_folha_adiantamento(cash_folha_adiantamento cash_folha_adiantamento)
        {
            // Stages a cash_folha_adiantamento insert. It stays Added until a save succeeds.
            base.AddObject("cash_folha_adiantamento", cash_folha_adiantamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_agrupamento.
        /// </summary>
        public void AddTocash_conta_pagar_agrupamento(cash_conta_pagar_agrupamento cash_conta_pagar_agrupamento)
        {
            // Adds to cash_conta_pagar_agrupamento. Store-generated keys are written back after
            // saving.
            base.AddObject("cash_conta_pagar_agrupamento", cash_conta_pagar_agrupamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_agrupamento_item.
        /// </summary>
        public void AddTocash_conta_pagar_agrupamento_item(cash_conta_pagar_agrupamento_item cash_conta_pagar_agrupamento_item)
        {
            // Stages a cash_conta_pagar_agrupamento_item insert, pending in this context.
            base.AddObject("cash_conta_pagar_agrupamento_item", cash_conta_pagar_agrupamento_item);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_pagar_agrupamento_pagamento.
        /// </summary>
        public void AddTocash_conta_pagar_agrupamento_pagamento(cash_conta_pagar_agrupamento_pagamento cash_conta_pagar_agrupamento_pagamento)
        {
            // Adds to cash_conta_pagar_agrupamento_pagamento. The set name must match the model.
            base.AddObject("cash_conta_pagar_agrupamento_pagamento", cash_conta_pagar_agrupamento_pagamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet geral_unidade_medida.
        /// </summary>
        public void AddTogeral_unidade_medida(geral_unidade_medida geral_unidade_medida)
        {
            // Stages a geral_unidade_medida insert. A null argument throws.
            base.AddObject("geral_unidade_medida", geral_unidade_medida);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_mapa_bomba.
        /// </summary>
        public void AddTosupra_mapa_bomba(supra_mapa_bomba supra_mapa_bomba)
        {
            // Adds to supra_mapa_bomba, together with new objects reachable from it.
            base.AddObject("supra_mapa_bomba", supra_mapa_bomba);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_caixa_diario_estoque_produto.
        /// </summary>
        public void AddTocash_caixa_diario_estoque_produto(cash_caixa_diario_estoque_produto cash_caixa_diario_estoque_produto)
        {
            // Stages a cash_caixa_diario_estoque_produto insert, deferred to SaveChanges.
            base.AddObject("cash_caixa_diario_estoque_produto", cash_caixa_diario_estoque_produto);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_mapa_bomba_item.
        /// </summary>
        public void AddTosupra_mapa_bomba_item(supra_mapa_bomba_item supra_mapa_bomba_item)
        {
            // Adds to supra_mapa_bomba_item. It becomes Unchanged after a successful save.
            base.AddObject("supra_mapa_bomba_item", supra_mapa_bomba_item);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_vale_haver.
        /// </summary>
        public void AddTocash_vale_haver(cash_vale_haver cash_vale_haver)
        {
            // Stages a cash_vale_haver insert under a temporary key.
            base.AddObject("cash_vale_haver", cash_vale_haver);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_balanco_financeiro.
        /// </summary>
        public void AddTocash_balanco_financeiro(cash_balanco_financeiro cash_balanco_financeiro)
        {
            // Adds to cash_balanco_financeiro. A failed save leaves it Added.
            base.AddObject("cash_balanco_financeiro", cash_balanco_financeiro);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_balanco_financeiro_controle.
        /// </summary>
        public void AddTocash_balanco_financeiro_controle(cash_balanco_financeiro_controle cash_balanco_financeiro_controle)
        {
            // Stages a cash_balanco_financeiro_controle insert, written with other pending
            // changes.
            base.AddObject("cash_balanco_financeiro_controle", cash_balanco_financeiro_controle);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_bomba_combustivel.
        /// </summary>
        public void AddTosupra_bomba_combustivel(supra_bomba_combustivel supra_bomba_combustivel)
        {
            // Adds to supra_bomba_combustivel, equivalent to AddObject on its set property.
            base.AddObject("supra_bomba_combustivel", supra_bomba_combustivel);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet sistema_usuario.
        /// </summary>
        public void AddTosistema_usuario(sistema_usuario sistema_usuario)
        {
            // Stages a sistema_usuario insert. An entity tracked by another context cannot be
            // added.
            base.AddObject("sistema_usuario", sistema_usuario);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_folha_decimo_terceiro.
        /// </summary>
        public void AddTocash_folha_decimo_terceiro(cash_folha_decimo_terceiro cash_folha_decimo_terceiro)
        {
            // Adds to cash_folha_decimo_terceiro, pending until SaveChanges.
            base.AddObject("cash_folha_decimo_terceiro", cash_folha_decimo_terceiro);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_boleto_cobranca.
        /// </summary>
        public void AddTocash_boleto_cobranca(cash_boleto_cobranca cash_boleto_cobranca)
        {
            // Stages a cash_boleto_cobranca insert. Linked new objects are staged too.
            base.AddObject("cash_boleto_cobranca", cash_boleto_cobranca);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet farms_venda_grao_comercial.
        /// </summary>
        public void AddTofarms_venda_grao_comercial(farms_venda_grao_comercial farms_venda_grao_comercial)
        {
            // Adds to farms_venda_grao_comercial. A null argument throws.
            base.AddObject("farms_venda_grao_comercial", farms_venda_grao_comercial);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet farms_venda_grao_comercial_recebimento.
        /// </summary>
        public void AddTofarms_venda_grao_comercial_recebimento(farms_venda_grao_comercial_recebimento farms_venda_grao_comercial_recebimento)
        {
            // Stages a farms_venda_grao_comercial_recebimento insert under a temporary key.
            base.AddObject("farms_venda_grao_comercial_recebimento", farms_venda_grao_comercial_recebimento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_comissao.
        /// </summary>
        public void AddTocash_conta_comissao(cash_conta_comissao cash_conta_comissao)
        {
            // Adds to cash_conta_comissao, saved in the next SaveChanges transaction.
            base.AddObject("cash_conta_comissao", cash_conta_comissao);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_receber_arquivo.
        /// </summary>
        public void AddTocash_conta_receber_arquivo(cash_conta_receber_arquivo cash_conta_receber_arquivo)
        {
            // Stages a cash_conta_receber_arquivo insert. It is not returned by queries until
            // saved.
            base.AddObject("cash_conta_receber_arquivo", cash_conta_receber_arquivo);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_receber_rateio_arquivo.
        /// </summary>
        public void AddTocash_conta_receber_rateio_arquivo(cash_conta_receber_rateio_arquivo cash_conta_receber_rateio_arquivo)
        {
            // Adds to cash_conta_receber_rateio_arquivo. The set name must match the model.
            base.AddObject("cash_conta_receber_rateio_arquivo", cash_conta_receber_rateio_arquivo);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conta_receber_recebimento_arquivo.
        /// </summary>
        public void AddTocash_conta_receber_recebimento_arquivo(cash_conta_receber_recebimento_arquivo cash_conta_receber_recebimento_arquivo)
        {
            // Stages a cash_conta_receber_recebimento_arquivo insert, written by SaveChanges.
            base.AddObject("cash_conta_receber_recebimento_arquivo", cash_conta_receber_recebimento_arquivo);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_caixa_diario_manual_conta_rateio.
        /// </summary>
        public void AddTocash_caixa_diario_manual_conta_rateio(cash_caixa_diario_manual_conta_rateio cash_caixa_diario_manual_conta_rateio)
        {
            // Adds to cash_caixa_diario_manual_conta_rateio. A failed save keeps it pending.
            base.AddObject("cash_caixa_diario_manual_conta_rateio", cash_caixa_diario_manual_conta_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_caixa_diario_manual_rateio.
        /// </summary>
        public void AddTocash_caixa_diario_manual_rateio(cash_caixa_diario_manual_rateio cash_caixa_diario_manual_rateio)
        {
            // Stages a cash_caixa_diario_manual_rateio insert along with linked new objects.
            base.AddObject("cash_caixa_diario_manual_rateio", cash_caixa_diario_manual_rateio);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_instituicao_financeira.
        /// </summary>
        public void AddTocash_instituicao_financeira(cash_instituicao_financeira cash_instituicao_financeira)
        {
            // Adds to cash_instituicao_financeira. Store-generated keys are filled in after
            // saving.
            base.AddObject("cash_instituicao_financeira", cash_instituicao_financeira);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_meio_pagamento.
        /// </summary>
        public void AddTocash_meio_pagamento(cash_meio_pagamento cash_meio_pagamento)
        {
            // Stages a cash_meio_pagamento insert. A null argument throws.
            base.AddObject("cash_meio_pagamento", cash_meio_pagamento);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_meio_pagamento_item.
        /// </summary>
        public void AddTocash_meio_pagamento_item(cash_meio_pagamento_item cash_meio_pagamento_item)
        {
            // Adds to cash_meio_pagamento_item, pending until SaveChanges on this context.
            base.AddObject("cash_meio_pagamento_item", cash_meio_pagamento_item);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_contrato_recorrencia.
        /// </summary>
        public void AddTosupra_contrato_recorrencia(supra_contrato_recorrencia supra_contrato_recorrencia)
        {
            // Stages a supra_contrato_recorrencia insert under a temporary key.
            base.AddObject("supra_contrato_recorrencia", supra_contrato_recorrencia);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet supra_contrato_recorrencia_item.
        /// </summary>
        public void AddTosupra_contrato_recorrencia_item(supra_contrato_recorrencia_item supra_contrato_recorrencia_item)
        {
            // Adds to supra_contrato_recorrencia_item. It becomes Unchanged once saved.
            base.AddObject("supra_contrato_recorrencia_item", supra_contrato_recorrencia_item);
        }
    
        /// <summary>
        /// Adiciona um objeto ao EntitySet cash_conciliacao_tef.
        /// </summary>
        public void AddTocash_conciliacao_tef(cash_conciliacao_tef cash_conciliacao_tef)
        {
            // Stages a cash_conciliacao_tef insert, the last of the AddTo methods. Like every one
            // of them, it only marks the entity as Added, and nothing is written until SaveChanges
            // runs on this context.
            base.AddObject("cash_conciliacao_tef", cash_conciliacao_tef);
        }

        #endregion
    }
}

#pragma warning restore 1591
