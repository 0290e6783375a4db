/*
 * Maps one row of cash_conta_pagar_agrupamento_item, a line that relates a
 * cash_conta_pagar_agrupamento header to a cash_conta_pagar entity and carries its own addition,
 * deduction, settled and open amounts. Scalar setters follow the same hook, change-report and
 * SetValidValue sequence as the header entity, with an equality guard only on the key. The factory
 * requires the key and the four non-nullable amounts and leaves both nullable link codes null. The
 * header reference shares its relationship name with the header's item collection, so a change on
 * either side shows on the other.
 */
namespace Cash
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc comments were found for type 'cash_conta_pagar_agrupamento_item'.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CashModelo", Name="cash_conta_pagar_agrupamento_item")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class cash_conta_pagar_agrupamento_item : EntityObject
    {
        /// <summary>
        /// Create a new cash_conta_pagar_agrupamento_item object.
        /// </summary>
        /// <param name="codi_conta_pagar_agrupamento_item">Initial value of the codi_conta_pagar_agrupamento_item property.</param>
        /// <param name="valo_acrescimo">Initial value of the valo_acrescimo property.</param>
        /// <param name="valo_deducao">Initial value of the valo_deducao property.</param>
        /// <param name="valo_liquidado">Initial value of the valo_liquidado property.</param>
        /// <param name="valo_aberto">Initial value of the valo_aberto property.</param>
        public static cash_conta_pagar_agrupamento_item Createcash_conta_pagar_agrupamento_item(global::System.Int32 codi_conta_pagar_agrupamento_item, global::System.Decimal valo_acrescimo, global::System.Decimal valo_deducao, global::System.Decimal valo_liquidado, global::System.Decimal valo_aberto)
        {
            // On the default instance the two nullable codes are null and all four amounts are 0
            // before the assignments below run through the public setters.
            cash_conta_pagar_agrupamento_item cash_conta_pagar_agrupamento_item = new cash_conta_pagar_agrupamento_item();
            // The key setter skips equal values, so passing 0 leaves the default 0 without any
            // hook or change report. A value such as 42 runs the full sequence.
            cash_conta_pagar_agrupamento_item.codi_conta_pagar_agrupamento_item = codi_conta_pagar_agrupamento_item;
            // The four amounts are stored as passed. Nothing here sums items into the header's
            // valo_acrescimo, valo_deducao, valo_liquidado or valo_aberto, or computes this item's
            // valo_aberto from the others.
            cash_conta_pagar_agrupamento_item.valo_acrescimo = valo_acrescimo;
            cash_conta_pagar_agrupamento_item.valo_deducao = valo_deducao;
            cash_conta_pagar_agrupamento_item.valo_liquidado = valo_liquidado;
            cash_conta_pagar_agrupamento_item.valo_aberto = valo_aberto;
            // codi_conta_pagar_agrupamento and codi_conta_pagar are not parameters, so a
            // factory-made item starts with both codes null and neither navigation reference set.
            return cash_conta_pagar_agrupamento_item;
        }
        /// <summary>
        /// No Metadoc comments were found for property 'codi_conta_pagar_agrupamento_item'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_conta_pagar_agrupamento_item
        {
            get
            {
                return _codi_conta_pagar_agrupamento_item;
            }
            set
            {
                // Only the key setter compares first, so reassigning the same key raises nothing.
                // The amount and code setters below report every assignment, even an identical
                // one.
                if (_codi_conta_pagar_agrupamento_item != value)
                {
                    // The hook sees the new value while the field still holds the old one. If an
                    // implementation throws, no change report is made and the key stays as it was.
                    Oncodi_conta_pagar_agrupamento_itemChanging(value);
                    ReportPropertyChanging("codi_conta_pagar_agrupamento_item");
                    _codi_conta_pagar_agrupamento_item = StructuralObject.SetValidValue(value, "codi_conta_pagar_agrupamento_item");
                    ReportPropertyChanged("codi_conta_pagar_agrupamento_item");
                    Oncodi_conta_pagar_agrupamento_itemChanged();
                }
            }
        }
        private global::System.Int32 _codi_conta_pagar_agrupamento_item;
        partial void Oncodi_conta_pagar_agrupamento_itemChanging(global::System.Int32 value);
        partial void Oncodi_conta_pagar_agrupamento_itemChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'codi_conta_pagar_agrupamento'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_pagar_agrupamento
        {
            get
            {
                return _codi_conta_pagar_agrupamento;
            }
            set
            {
                // Nullable Int32, matching the header's Int32 key; null is accepted and reported
                // like any value. This setter writes only the column and does not itself touch the
                // cash_conta_pagar_agrupamento reference below.
                Oncodi_conta_pagar_agrupamentoChanging(value);
                ReportPropertyChanging("codi_conta_pagar_agrupamento");
                _codi_conta_pagar_agrupamento = StructuralObject.SetValidValue(value, "codi_conta_pagar_agrupamento");
                ReportPropertyChanged("codi_conta_pagar_agrupamento");
                Oncodi_conta_pagar_agrupamentoChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_conta_pagar_agrupamento;
        partial void Oncodi_conta_pagar_agrupamentoChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_conta_pagar_agrupamentoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'codi_conta_pagar'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> codi_conta_pagar
        {
            get
            {
                return _codi_conta_pagar;
            }
            set
            {
                // Same rules as the header code: null is valid, there is no equality guard, and
                // the cash_conta_pagar reference is not written here.
                Oncodi_conta_pagarChanging(value);
                ReportPropertyChanging("codi_conta_pagar");
                _codi_conta_pagar = StructuralObject.SetValidValue(value, "codi_conta_pagar");
                ReportPropertyChanged("codi_conta_pagar");
                Oncodi_conta_pagarChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _codi_conta_pagar;
        partial void Oncodi_conta_pagarChanging(global::System.Nullable<global::System.Int32> value);
        partial void Oncodi_conta_pagarChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_acrescimo'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_acrescimo
        {
            get
            {
                return _valo_acrescimo;
            }
            set
            {
                // No range check applies, so negative amounts are accepted. Each amount setter
                // writes only its own field.
                Onvalo_acrescimoChanging(value);
                ReportPropertyChanging("valo_acrescimo");
                _valo_acrescimo = StructuralObject.SetValidValue(value, "valo_acrescimo");
                ReportPropertyChanged("valo_acrescimo");
                Onvalo_acrescimoChanged();
            }
        }
        private global::System.Decimal _valo_acrescimo;
        partial void Onvalo_acrescimoChanging(global::System.Decimal value);
        partial void Onvalo_acrescimoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_deducao'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_deducao
        {
            get
            {
                return _valo_deducao;
            }
            set
            {
                Onvalo_deducaoChanging(value);
                ReportPropertyChanging("valo_deducao");
                _valo_deducao = StructuralObject.SetValidValue(value, "valo_deducao");
                ReportPropertyChanged("valo_deducao");
                Onvalo_deducaoChanged();
            }
        }
        private global::System.Decimal _valo_deducao;
        partial void Onvalo_deducaoChanging(global::System.Decimal value);
        partial void Onvalo_deducaoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_liquidado'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_liquidado
        {
            get
            {
                return _valo_liquidado;
            }
            set
            {
                // Setting valo_liquidado leaves valo_aberto unchanged; the two are independent
                // columns in this class.
                Onvalo_liquidadoChanging(value);
                ReportPropertyChanging("valo_liquidado");
                _valo_liquidado = StructuralObject.SetValidValue(value, "valo_liquidado");
                ReportPropertyChanged("valo_liquidado");
                Onvalo_liquidadoChanged();
            }
        }
        private global::System.Decimal _valo_liquidado;
        partial void Onvalo_liquidadoChanging(global::System.Decimal value);
        partial void Onvalo_liquidadoChanged();
    
        /// <summary>
        /// No Metadoc comments were found for property 'valo_aberto'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_aberto
        {
            get
            {
                return _valo_aberto;
            }
            set
            {
                // A change here is reported for this item only; the header's valo_aberto keeps its
                // own value.
                Onvalo_abertoChanging(value);
                ReportPropertyChanging("valo_aberto");
                _valo_aberto = StructuralObject.SetValidValue(value, "valo_aberto");
                ReportPropertyChanged("valo_aberto");
                Onvalo_abertoChanged();
            }
        }
        private global::System.Decimal _valo_aberto;
        partial void Onvalo_abertoChanging(global::System.Decimal value);
        partial void Onvalo_abertoChanged();

        #region Navigation Properties
    
        /// <summary>
        /// No Metadoc comments were found for property 'cash_conta_pagar_agrupamento'.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento")]
        public cash_conta_pagar_agrupamento cash_conta_pagar_agrupamento
        {
            get
            {
                // Reads the header through the EntityReference for the relationship shared with
                // the header's item collection. Value is null when no header is related or none
                // has been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento").Value;
            }
            // Assigning a header relates this item to it, and relationship fixup adds this item to
            // that header's cash_conta_pagar_agrupamento_item collection. Null removes the
            // relation. codi_conta_pagar_agrupamento is a separate property this setter does not
            // write.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc comments were found for property 'cash_conta_pagar_agrupamentoReference'.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar_agrupamento> cash_conta_pagar_agrupamentoReference
        {
            get
            {
                // Returns the EntityReference object itself, for Load, IsLoaded and EntityKey
                // access. It uses the same relationship and role strings as the property above, so
                // both address one reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento");
            }
            set
            {
                // Null is silently ignored. A non-null EntityReference goes to
                // InitializeRelatedReference rather than changing which header is related.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar_agrupamento>("CashModelo.cash_conta_pagar_agrupamentocash_conta_pagar_agrupamento_item", "cash_conta_pagar_agrupamento", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadoc comments were found for property 'cash_conta_pagar'.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CashModelo", "cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar")]
        public cash_conta_pagar cash_conta_pagar
        {
            get
            {
                // Reads the related cash_conta_pagar through a different relationship,
                // cash_conta_pagar_agrupamento_itemcash_conta_pagar. Value is null when nothing is
                // related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar").Value;
            }
            // Assigning Value relates or, with null, unrelates the cash_conta_pagar. The
            // codi_conta_pagar column is left for its own setter.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc comments were found for property 'cash_conta_pagarReference'.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_conta_pagar> cash_conta_pagarReference
        {
            get
            {
                // Same relationship and role strings as cash_conta_pagar, so this returns the very
                // reference that property reads and writes.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar");
            }
            set
            {
                // As with the header reference, a null assignment changes nothing, and a non-null
                // one is installed through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_pagar>("CashModelo.cash_conta_pagar_agrupamento_itemcash_conta_pagar", "cash_conta_pagar", value);
                }
            }
        }

        #endregion

    }
}
