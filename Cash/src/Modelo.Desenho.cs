/*
 * Three entity classes for the Entity Framework ObjectContext model "CashModelo": a split row that
 * belongs to a received cheque, a cheque status lookup, and a card-payment reconciliation record.
 * Each class derives from EntityObject and has a static Create factory that fills only its
 * non-nullable scalar properties. Every scalar setter runs the same sequence: a Changing partial
 * hook, ReportPropertyChanging, the assignment through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a Changed partial hook. Key properties skip that sequence when the
 * value is unchanged. The split class also reaches its parent cheque through the
 * RelationshipManager, addressed by association and role names that must match the model.
 */
namespace Cash
{
	using System;
	using System.Data.Objects;
	using System.Data.Objects.DataClasses;
	using System.Data.EntityClient;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	
	/// <summary>
	/// No Metadoc comments were found for type 'cash_cheque_recebido_rateio'
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_cheque_recebido_rateio")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class cash_cheque_recebido_rateio : EntityObject
	{
		/// <summary>
		/// Create a new cash_cheque_recebido_rateio object.
		/// </summary>
		/// <param name="codi_cheque_recebido_rateio">Initial value of the codi_cheque_recebido_rateio property.</param>
		/// <param name="codi_conta_radar">Initial value of the codi_conta_radar property.</param>
		public static cash_cheque_recebido_rateio Createcash_cheque_recebido_rateio(global::System.Int32 codi_cheque_recebido_rateio, global::System.Int32 codi_conta_radar)
		{
			// The factory sets only the key and the one required column; every Nullable member
			// stays null until assigned. Values go through the public setters, so the hooks run
			// here too. For example, Createcash_cheque_recebido_rateio(0, 7) leaves the key at its
			// default 0 with no hook call, because the setter's equality guard sees no change;
			// codi_conta_radar becomes 7 and both of its hooks run.
			cash_cheque_recebido_rateio cash_cheque_recebido_rateio = new cash_cheque_recebido_rateio();
			cash_cheque_recebido_rateio.codi_cheque_recebido_rateio = codi_cheque_recebido_rateio;
			cash_cheque_recebido_rateio.codi_conta_radar = codi_conta_radar;
			return cash_cheque_recebido_rateio;
		}
		/// <summary>
		/// No Metadoc comments were found for property codi_cheque_recebido_rateio
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 codi_cheque_recebido_rateio
		{
			get
			{
				return _codi_cheque_recebido_rateio;
			}
			set
			{
				// The guard makes the key setter a no-op when the value is unchanged. Reassigning
				// the same key, as a deserializer or the factory may do, then never reaches
				// ReportPropertyChanging. The change tracker refuses a key change on an entity
				// that is attached to a context.
				if (_codi_cheque_recebido_rateio != value)
				{
					// The Changing hook receives the proposed value while the field still holds
					// the old one, so an implementation can compare the two. An exception thrown
					// here stops the setter before anything is reported or stored.
					Oncodi_cheque_recebido_rateioChanging(value);
					// The string must match the property name in the model exactly, since the
					// change tracker uses it to find the member; the same string appears in all
					// three report and validation calls.
					ReportPropertyChanging("codi_cheque_recebido_rateio");
					// For a non-nullable Int32 there is nothing to reject, so SetValidValue hands
					// the value back as it is; the call keeps the pattern uniform across the
					// properties.
					_codi_cheque_recebido_rateio = StructuralObject.SetValidValue(value, "codi_cheque_recebido_rateio");
					// ReportPropertyChanged must follow the assignment, because the tracker reads
					// the new value at this point; moving it above the assignment would record the
					// old value.
					ReportPropertyChanged("codi_cheque_recebido_rateio");
					Oncodi_cheque_recebido_rateioChanged();
				}
			}
		}
		/// <summary>
		/// Holds the entity key; it is 0 on a new instance until the factory or a materializer sets
		/// it.
		/// </summary>
		private global::System.Int32 _codi_cheque_recebido_rateio;
		#region Partial Methods
		
		/// <summary>
		/// Partial methods with no implementing declaration are removed at compile time together
		/// with their call sites, so these hooks cost nothing unless another part of the partial
		/// class supplies a body.
		/// </summary>
		partial void Oncodi_cheque_recebido_rateioChanging(global::System.Int32 value);
		partial void Oncodi_cheque_recebido_rateioChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_cheque_recebido
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> codi_cheque_recebido
		{
			get
			{
				return _codi_cheque_recebido;
			}
			set
			{
				// Non-key setters have no equality guard: assigning the same value still runs both
				// hooks and both reports.
				Oncodi_cheque_recebidoChanging(value);
				ReportPropertyChanging("codi_cheque_recebido");
				// The property is mapped with IsNullable=true, so null passes validation and
				// clears the foreign-key column value.
				_codi_cheque_recebido = StructuralObject.SetValidValue(value, "codi_cheque_recebido");
				ReportPropertyChanged("codi_cheque_recebido");
				Oncodi_cheque_recebidoChanged();
			}
		}
		private Nullable<global::System.Int32> _codi_cheque_recebido;
		#region Partial Methods
		
		partial void Oncodi_cheque_recebidoChanging(Nullable<global::System.Int32> value);
		partial void Oncodi_cheque_recebidoChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_centro_custo
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int16> codi_centro_custo
		{
			get
			{
				return _codi_centro_custo;
			}
			set
			{
				Oncodi_centro_custoChanging(value);
				ReportPropertyChanging("codi_centro_custo");
				// The cost-centre code and the other codes below are Int16, so they range from
				// -32768 to 32767, while the cheque and key codes in this class are Int32.
				_codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
				ReportPropertyChanged("codi_centro_custo");
				Oncodi_centro_custoChanged();
			}
		}
		private Nullable<global::System.Int16> _codi_centro_custo;
		#region Partial Methods
		
		partial void Oncodi_centro_custoChanging(Nullable<global::System.Int16> value);
		partial void Oncodi_centro_custoChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_conta_operacional
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int16> codi_conta_operacional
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
		private Nullable<global::System.Int16> _codi_conta_operacional;
		#region Partial Methods
		
		partial void Oncodi_conta_operacionalChanging(Nullable<global::System.Int16> value);
		partial void Oncodi_conta_operacionalChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_conta_contabil_debito
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int16> codi_conta_contabil_debito
		{
			get
			{
				return _codi_conta_contabil_debito;
			}
			set
			{
				Oncodi_conta_contabil_debitoChanging(value);
				ReportPropertyChanging("codi_conta_contabil_debito");
				// The debit and credit account codes are independent columns; nothing in this
				// class checks one against the other.
				_codi_conta_contabil_debito = StructuralObject.SetValidValue(value, "codi_conta_contabil_debito");
				ReportPropertyChanged("codi_conta_contabil_debito");
				Oncodi_conta_contabil_debitoChanged();
			}
		}
		private Nullable<global::System.Int16> _codi_conta_contabil_debito;
		#region Partial Methods
		
		partial void Oncodi_conta_contabil_debitoChanging(Nullable<global::System.Int16> value);
		partial void Oncodi_conta_contabil_debitoChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_conta_contabil_credito
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int16> codi_conta_contabil_credito
		{
			get
			{
				return _codi_conta_contabil_credito;
			}
			set
			{
				Oncodi_conta_contabil_creditoChanging(value);
				ReportPropertyChanging("codi_conta_contabil_credito");
				_codi_conta_contabil_credito = StructuralObject.SetValidValue(value, "codi_conta_contabil_credito");
				ReportPropertyChanged("codi_conta_contabil_credito");
				Oncodi_conta_contabil_creditoChanged();
			}
		}
		private Nullable<global::System.Int16> _codi_conta_contabil_credito;
		#region Partial Methods
		
		partial void Oncodi_conta_contabil_creditoChanging(Nullable<global::System.Int16> value);
		partial void Oncodi_conta_contabil_creditoChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_veiculo_maquina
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
				Oncodi_veiculo_maquinaChanging(value);
				ReportPropertyChanging("codi_veiculo_maquina");
				// Same sequence as the other nullable Int16 codes; null is accepted.
				_codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
				ReportPropertyChanged("codi_veiculo_maquina");
				Oncodi_veiculo_maquinaChanged();
			}
		}
		private Nullable<global::System.Int16> _codi_veiculo_maquina;
		#region Partial Methods
		
		partial void Oncodi_veiculo_maquinaChanging(Nullable<global::System.Int16> value);
		partial void Oncodi_veiculo_maquinaChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_safra
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int16> codi_safra
		{
			get
			{
				return _codi_safra;
			}
			set
			{
				Oncodi_safraChanging(value);
				ReportPropertyChanging("codi_safra");
				// Same sequence as the other nullable Int16 codes; null is accepted.
				_codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
				ReportPropertyChanged("codi_safra");
				Oncodi_safraChanged();
			}
		}
		private Nullable<global::System.Int16> _codi_safra;
		#region Partial Methods
		
		partial void Oncodi_safraChanging(Nullable<global::System.Int16> value);
		partial void Oncodi_safraChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property valo_rateio
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Decimal> valo_rateio
		{
			get
			{
				return _valo_rateio;
			}
			set
			{
				Onvalo_rateioChanging(value);
				ReportPropertyChanging("valo_rateio");
				// The split amount is a nullable decimal, so a row can exist with no amount. No
				// total across sibling rows is computed or checked here.
				_valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
				ReportPropertyChanged("valo_rateio");
				Onvalo_rateioChanged();
			}
		}
		private Nullable<global::System.Decimal> _valo_rateio;
		#region Partial Methods
		
		partial void Onvalo_rateioChanging(Nullable<global::System.Decimal> value);
		partial void Onvalo_rateioChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property codi_conta_radar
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
				// This column is required but not a key, so it has no equality guard. The factory
				// takes it as a parameter because a new row would otherwise carry the default 0.
				Oncodi_conta_radarChanging(value);
				ReportPropertyChanging("codi_conta_radar");
				_codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
				ReportPropertyChanged("codi_conta_radar");
				Oncodi_conta_radarChanged();
			}
		}
		private global::System.Int32 _codi_conta_radar;
		#region Partial Methods
		
		partial void Oncodi_conta_radarChanging(global::System.Int32 value);
		partial void Oncodi_conta_radarChanged();
		#endregion
		
		
		/// <summary>
		/// No Metadoc comments were found for property cash_cheque_recebido
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido")]
		public cash_cheque_recebido cash_cheque_recebido
		{
			get
			{
				// Resolves the parent cheque through the association
				// "CashModelo.cash_cheque_recebido_rateiocash_cheque_recebido", role
				// "cash_cheque_recebido". It returns whatever the reference currently holds, which
				// is null when no parent is related or loaded.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido>("CashModelo.cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido").Value;
			}
			// Assigning a cheque relates this row to it through the same reference; assigning null
			// removes the relationship.
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido>("CashModelo.cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido").Value = value;
			}
		}
		/// <summary>
		/// No Metadoc comments were found for property cash_cheque_recebidoReference
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<cash_cheque_recebido> cash_cheque_recebidoReference
		{
			get
			{
				// Returns the EntityReference object itself rather than its Value, so callers can
				// load the parent or read its EntityKey without materializing it. Both getters
				// must use the same association and role strings.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_cheque_recebido>("CashModelo.cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido");
			}
			set
			{
				// A null value, such as one from a deserializer with no reference data, is ignored
				// and leaves the current reference in place. A non-null reference is adopted as
				// this entity's end of the association.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_cheque_recebido>("CashModelo.cash_cheque_recebido_rateiocash_cheque_recebido", "cash_cheque_recebido", value);
				}
			}
		}
	}

        /// <summary>
        /// No Metadoc comments were found for type 'cash_cheque_recebido_status'
        /// </summary>
        [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_cheque_recebido_status")]
        [Serializable()]
        [DataContractAttribute(IsReference=true)]
        public partial class cash_cheque_recebido_status : EntityObject
        {
            /// <summary>
            /// Create a new cash_cheque_recebido_status object.
            /// </summary>
            /// <param name="codi_cheque_status">Initial value of the codi_cheque_status property.</param>
            /// <param name="stat_visivel_venda">Initial value of the stat_visivel_venda property.</param>
            public static cash_cheque_recebido_status Createcash_cheque_recebido_status(global::System.Int16 codi_cheque_status, global::System.Boolean stat_visivel_venda)
            {
                // Sets the Int16 key and the required boolean; the two string columns remain null.
                cash_cheque_recebido_status cash_cheque_recebido_status = new cash_cheque_recebido_status();
                cash_cheque_recebido_status.codi_cheque_status = codi_cheque_status;
                cash_cheque_recebido_status.stat_visivel_venda = stat_visivel_venda;
                return cash_cheque_recebido_status;
            }
            /// <summary>
            /// No Metadoc comments were found for property codi_cheque_status
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
            [DataMemberAttribute()]
            public global::System.Int16 codi_cheque_status
            {
                get
                {
                    return _codi_cheque_status;
                }
                set
                {
                    // Same key guard as the other entities: an unchanged status code produces no
                    // hook calls and no change report.
                    if (_codi_cheque_status != value)
                    {
                        Oncodi_cheque_statusChanging(value);
                        ReportPropertyChanging("codi_cheque_status");
                        _codi_cheque_status = StructuralObject.SetValidValue(value, "codi_cheque_status");
                        ReportPropertyChanged("codi_cheque_status");
                        Oncodi_cheque_statusChanged();
                    }
                }
            }
            private global::System.Int16 _codi_cheque_status;
            #region Partial Methods
            
            partial void Oncodi_cheque_statusChanging(global::System.Int16 value);
            partial void Oncodi_cheque_statusChanged();
            #endregion
            
            
            /// <summary>
            /// No Metadoc comments were found for property abre_cheque_status
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public global::System.String abre_cheque_status
            {
                get
                {
                    return _abre_cheque_status;
                }
                set
                {
                    Onabre_cheque_statusChanging(value);
                    ReportPropertyChanging("abre_cheque_status");
                    // The overload with true as its second argument accepts null because the
                    // column is nullable; with false it would throw a ConstraintException on null.
                    _abre_cheque_status = StructuralObject.SetValidValue(value, true, "abre_cheque_status");
                    ReportPropertyChanged("abre_cheque_status");
                    Onabre_cheque_statusChanged();
                }
            }
            private global::System.String _abre_cheque_status;
            #region Partial Methods
            
            partial void Onabre_cheque_statusChanging(global::System.String value);
            partial void Onabre_cheque_statusChanged();
            #endregion
            
            
            /// <summary>
            /// No Metadoc comments were found for property desc_cheque_status
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public global::System.String desc_cheque_status
            {
                get
                {
                    return _desc_cheque_status;
                }
                set
                {
                    Ondesc_cheque_statusChanging(value);
                    ReportPropertyChanging("desc_cheque_status");
                    // Same nullable-string validation as abre_cheque_status, so null or empty text
                    // is stored as given.
                    _desc_cheque_status = StructuralObject.SetValidValue(value, true, "desc_cheque_status");
                    ReportPropertyChanged("desc_cheque_status");
                    Ondesc_cheque_statusChanged();
                }
            }
            private global::System.String _desc_cheque_status;
            #region Partial Methods
            
            partial void Ondesc_cheque_statusChanging(global::System.String value);
            partial void Ondesc_cheque_statusChanged();
            #endregion
            
            
            /// <summary>
            /// No Metadoc comments were found for property stat_visivel_venda
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
            [DataMemberAttribute()]
            public global::System.Boolean stat_visivel_venda
            {
                get
                {
                    return _stat_visivel_venda;
                }
                set
                {
                    // The boolean is required, but as a non-key setter it still reports the change
                    // when assigned its current value.
                    Onstat_visivel_vendaChanging(value);
                    ReportPropertyChanging("stat_visivel_venda");
                    _stat_visivel_venda = StructuralObject.SetValidValue(value, "stat_visivel_venda");
                    ReportPropertyChanged("stat_visivel_venda");
                    Onstat_visivel_vendaChanged();
                }
            }
            private global::System.Boolean _stat_visivel_venda;
            #region Partial Methods
            
            partial void Onstat_visivel_vendaChanging(global::System.Boolean value);
            partial void Onstat_visivel_vendaChanged();
            #endregion

        }

		/// <summary>
		/// No Metadoc comments were found for type 'cash_conciliacao_tef'
		/// </summary>
		[EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conciliacao_tef")]
		[Serializable()]
		[DataContractAttribute(IsReference=true)]
		public partial class cash_conciliacao_tef : EntityObject
		{
			/// <summary>
			/// Create a new cash_conciliacao_tef object.
			/// </summary>
			/// <param name="codi_conciliacao_tef">Initial value of the codi_conciliacao_tef property.</param>
			/// <param name="tipo_meio_pagamento">Initial value of the tipo_meio_pagamento property.</param>
			/// <param name="valo_recebido">Initial value of the valo_recebido property.</param>
			/// <param name="valo_taxa">Initial value of the valo_taxa property.</param>
			/// <param name="valo_bruto">Initial value of the valo_bruto property.</param>
			public static cash_conciliacao_tef Createcash_conciliacao_tef(global::System.Int32 codi_conciliacao_tef, global::System.SByte tipo_meio_pagamento, global::System.Decimal valo_recebido, global::System.Decimal valo_taxa, global::System.Decimal valo_bruto)
			{
				// The factory demands all five non-nullable columns, including the three amounts.
				// codi_empresa, both dates and codi_venda_parcela stay null until assigned.
				cash_conciliacao_tef cash_conciliacao_tef = new cash_conciliacao_tef();
				cash_conciliacao_tef.codi_conciliacao_tef = codi_conciliacao_tef;
				cash_conciliacao_tef.tipo_meio_pagamento = tipo_meio_pagamento;
				cash_conciliacao_tef.valo_recebido = valo_recebido;
				cash_conciliacao_tef.valo_taxa = valo_taxa;
				cash_conciliacao_tef.valo_bruto = valo_bruto;
				return cash_conciliacao_tef;
			}
			/// <summary>
			/// No Metadoc comments were found for property codi_conciliacao_tef
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
			[DataMemberAttribute()]
			public global::System.Int32 codi_conciliacao_tef
			{
				get
				{
					return _codi_conciliacao_tef;
				}
				set
				{
					// Key guard, as in the other entities, keeps an unchanged reconciliation code
					// from triggering change reports.
					if (_codi_conciliacao_tef != value)
					{
						Oncodi_conciliacao_tefChanging(value);
						ReportPropertyChanging("codi_conciliacao_tef");
						_codi_conciliacao_tef = StructuralObject.SetValidValue(value, "codi_conciliacao_tef");
						ReportPropertyChanged("codi_conciliacao_tef");
						Oncodi_conciliacao_tefChanged();
					}
				}
			}
			private global::System.Int32 _codi_conciliacao_tef;
			#region Partial Methods
			
			partial void Oncodi_conciliacao_tefChanging(global::System.Int32 value);
			partial void Oncodi_conciliacao_tefChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property codi_empresa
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
					// Nullable Int16 code, null allowed.
					Oncodi_empresaChanging(value);
					ReportPropertyChanging("codi_empresa");
					_codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
					ReportPropertyChanged("codi_empresa");
					Oncodi_empresaChanged();
				}
			}
			private Nullable<global::System.Int16> _codi_empresa;
			#region Partial Methods
			
			partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
			partial void Oncodi_empresaChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property tipo_meio_pagamento
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
			[DataMemberAttribute()]
			public global::System.SByte tipo_meio_pagamento
			{
				get
				{
					return _tipo_meio_pagamento;
				}
				set
				{
					// SByte limits this code to -128..127, and the column is required, so it
					// always holds a value, 0 when not set.
					Ontipo_meio_pagamentoChanging(value);
					ReportPropertyChanging("tipo_meio_pagamento");
					_tipo_meio_pagamento = StructuralObject.SetValidValue(value, "tipo_meio_pagamento");
					ReportPropertyChanged("tipo_meio_pagamento");
					Ontipo_meio_pagamentoChanged();
				}
			}
			private global::System.SByte _tipo_meio_pagamento;
			#region Partial Methods
			
			partial void Ontipo_meio_pagamentoChanging(global::System.SByte value);
			partial void Ontipo_meio_pagamentoChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property valo_recebido
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
			[DataMemberAttribute()]
			public global::System.Decimal valo_recebido
			{
				get
				{
					return _valo_recebido;
				}
				set
				{
					// The received amount is stored as given. Nothing here derives it from
					// valo_bruto and valo_taxa, so setting valo_bruto to 100.00 and valo_taxa to
					// 3.00 leaves valo_recebido unchanged until it is assigned.
					Onvalo_recebidoChanging(value);
					ReportPropertyChanging("valo_recebido");
					_valo_recebido = StructuralObject.SetValidValue(value, "valo_recebido");
					ReportPropertyChanged("valo_recebido");
					Onvalo_recebidoChanged();
				}
			}
			private global::System.Decimal _valo_recebido;
			#region Partial Methods
			
			partial void Onvalo_recebidoChanging(global::System.Decimal value);
			partial void Onvalo_recebidoChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property valo_taxa
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
			[DataMemberAttribute()]
			public global::System.Decimal valo_taxa
			{
				get
				{
					return _valo_taxa;
				}
				set
				{
					// The fee amount is independent of the other two amounts in this class; no
					// recalculation runs when it changes.
					Onvalo_taxaChanging(value);
					ReportPropertyChanging("valo_taxa");
					_valo_taxa = StructuralObject.SetValidValue(value, "valo_taxa");
					ReportPropertyChanged("valo_taxa");
					Onvalo_taxaChanged();
				}
			}
			private global::System.Decimal _valo_taxa;
			#region Partial Methods
			
			partial void Onvalo_taxaChanging(global::System.Decimal value);
			partial void Onvalo_taxaChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property data_lancamento
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
			[DataMemberAttribute()]
			public Nullable<global::System.DateTime> data_lancamento
			{
				get
				{
					return _data_lancamento;
				}
				set
				{
					// A nullable DateTime; null means no date is recorded, and the value is stored
					// without conversion.
					Ondata_lancamentoChanging(value);
					ReportPropertyChanging("data_lancamento");
					_data_lancamento = StructuralObject.SetValidValue(value, "data_lancamento");
					ReportPropertyChanged("data_lancamento");
					Ondata_lancamentoChanged();
				}
			}
			private Nullable<global::System.DateTime> _data_lancamento;
			#region Partial Methods
			
			partial void Ondata_lancamentoChanging(Nullable<global::System.DateTime> value);
			partial void Ondata_lancamentoChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property valo_bruto
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
			[DataMemberAttribute()]
			public global::System.Decimal valo_bruto
			{
				get
				{
					return _valo_bruto;
				}
				set
				{
					// The gross amount is required and set by the factory, but like the other
					// decimals it is checked only for type, not for sign or consistency with the
					// other amounts.
					Onvalo_brutoChanging(value);
					ReportPropertyChanging("valo_bruto");
					_valo_bruto = StructuralObject.SetValidValue(value, "valo_bruto");
					ReportPropertyChanged("valo_bruto");
					Onvalo_brutoChanged();
				}
			}
			private global::System.Decimal _valo_bruto;
			#region Partial Methods
			
			partial void Onvalo_brutoChanging(global::System.Decimal value);
			partial void Onvalo_brutoChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property codi_venda_parcela
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
			[DataMemberAttribute()]
			public Nullable<global::System.Int32> codi_venda_parcela
			{
				get
				{
					return _codi_venda_parcela;
				}
				set
				{
					// A nullable Int32 link value with no navigation property here; it is kept as
					// a plain scalar.
					Oncodi_venda_parcelaChanging(value);
					ReportPropertyChanging("codi_venda_parcela");
					_codi_venda_parcela = StructuralObject.SetValidValue(value, "codi_venda_parcela");
					ReportPropertyChanged("codi_venda_parcela");
					Oncodi_venda_parcelaChanged();
				}
			}
			private Nullable<global::System.Int32> _codi_venda_parcela;
			#region Partial Methods
			
			partial void Oncodi_venda_parcelaChanging(Nullable<global::System.Int32> value);
			partial void Oncodi_venda_parcelaChanged();
			#endregion
			
			
			/// <summary>
			/// No Metadoc comments were found for property data_recebimento
			/// </summary>
			[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
			[DataMemberAttribute()]
			public Nullable<global::System.DateTime> data_recebimento
			{
				get
				{
					return _data_recebimento;
				}
				set
				{
					// The second nullable date; no ordering between data_lancamento and
					// data_recebimento is enforced in this class.
					Ondata_recebimentoChanging(value);
					ReportPropertyChanging("data_recebimento");
					_data_recebimento = StructuralObject.SetValidValue(value, "data_recebimento");
					ReportPropertyChanged("data_recebimento");
					Ondata_recebimentoChanged();
				}
			}
			private Nullable<global::System.DateTime> _data_recebimento;
			#region Partial Methods
			
			partial void Ondata_recebimentoChanging(Nullable<global::System.DateTime> value);
			partial void Ondata_recebimentoChanged();
			#endregion
		}
}
