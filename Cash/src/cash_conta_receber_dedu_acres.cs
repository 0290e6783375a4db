/*
 * Holds one cash_conta_receber_dedu_acres row of the CashModelo model as a change-tracked Entity
 * Framework object. Its setters run the same steps as the other entity class: a partial Changing
 * hook, ReportPropertyChanging, SetValidValue, ReportPropertyChanged, then a partial Changed hook.
 * The factory fills the seven non-nullable members, including two strings whose setters reject
 * null. Besides the scalar codi_conta_receber, the row reaches a related cash_conta_receber
 * through a navigation property backed by the relationship manager. A companion EntityReference
 * property exposes that same reference.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Serialization;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace Cash {
    [Serializable()]
    [EdmEntityType(NamespaceName="CashModelo", Name="cash_conta_receber_dedu_acres")]
    [DataContract(IsReference=true)]
    public partial class cash_conta_receber_dedu_acres: EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new cash_conta_receber_dedu_acres object.
        /// </summary>
        /// <param name="codi_conta_receber_dedu_acres">Initial value of the codi_conta_receber_dedu_acres property.</param>
        /// <param name="valo_dedu_acres">Initial value of the valo_dedu_acres property.</param>
        /// <param name="desc_dedu_acres">Initial value of the desc_dedu_acres property.</param>
        /// <param name="tipo_dedu_acres">Initial value of the tipo_dedu_acres property.</param>
        /// <param name="perc_multa">Initial value of the perc_multa property.</param>
        /// <param name="perc_juro_diario">Initial value of the perc_juro_diario property.</param>
        /// <param name="perc_deducao">Initial value of the perc_deducao property.</param>
        public static cash_conta_receber_dedu_acres Createcash_conta_receber_dedu_acres(global::System.Int32 codi_conta_receber_dedu_acres, global::System.Decimal valo_dedu_acres, global::System.String desc_dedu_acres, global::System.String tipo_dedu_acres, global::System.Decimal perc_multa, global::System.Decimal perc_juro_diario, global::System.Decimal perc_deducao)
        {
            // The factory assigns through the setters. If desc_dedu_acres or tipo_dedu_acres is
            // null, SetValidValue throws inside the factory and no object is returned.
            cash_conta_receber_dedu_acres cash_conta_receber_dedu_acres = new cash_conta_receber_dedu_acres();
            // The key goes through its guarded setter; passing 0 matches the field default, so
            // nothing is raised for it.
            cash_conta_receber_dedu_acres.codi_conta_receber_dedu_acres = codi_conta_receber_dedu_acres;
            cash_conta_receber_dedu_acres.valo_dedu_acres = valo_dedu_acres;
            cash_conta_receber_dedu_acres.desc_dedu_acres = desc_dedu_acres;
            cash_conta_receber_dedu_acres.tipo_dedu_acres = tipo_dedu_acres;
            cash_conta_receber_dedu_acres.perc_multa = perc_multa;
            cash_conta_receber_dedu_acres.perc_juro_diario = perc_juro_diario;
            cash_conta_receber_dedu_acres.perc_deducao = perc_deducao;
            return cash_conta_receber_dedu_acres;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 codi_conta_receber_dedu_acres
        {
            get
            {
                return _codi_conta_receber_dedu_acres;
            }
            set
            {
                // Equality guard: only a different key value runs the notifications. On an
                // attached entity that is not in the Added state, Entity Framework rejects such a
                // change in ReportPropertyChanging.
                if (_codi_conta_receber_dedu_acres != value)
                {
                    codi_conta_receber_dedu_acresChanging(value);
                    ReportPropertyChanging("codi_conta_receber_dedu_acres");
                    _codi_conta_receber_dedu_acres = StructuralObject.SetValidValue(value, "codi_conta_receber_dedu_acres");
                    ReportPropertyChanged("codi_conta_receber_dedu_acres");
                    codi_conta_receber_dedu_acresChanged();
                }
            }
        }
        private global::System.Int32 _codi_conta_receber_dedu_acres;
        partial void codi_conta_receber_dedu_acresChanging(global::System.Int32 value);
        partial void codi_conta_receber_dedu_acresChanged();
        
        /// <summary>
        /// A nullable Int32 kept separately from the cash_conta_receber navigation property below.
        /// Nothing in this class updates one when the other is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> codi_conta_receber
        {
            get
            {
                return _codi_conta_receber;
            }
            set
            {
                codi_conta_receberChanging(value);
                ReportPropertyChanging("codi_conta_receber");
                _codi_conta_receber = StructuralObject.SetValidValue(value, "codi_conta_receber");
                ReportPropertyChanged("codi_conta_receber");
                codi_conta_receberChanged();
            }
        }
        private  global::System.Nullable<global::System.Int32> _codi_conta_receber;
        partial void codi_conta_receberChanging(global::System.Nullable<global::System.Int32> value);
        partial void codi_conta_receberChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> data_dedu_acres
        {
            get
            {
                return _data_dedu_acres;
            }
            set
            {
                data_dedu_acresChanging(value);
                ReportPropertyChanging("data_dedu_acres");
                _data_dedu_acres = StructuralObject.SetValidValue(value, "data_dedu_acres");
                ReportPropertyChanged("data_dedu_acres");
                data_dedu_acresChanged();
            }
        }
        private  global::System.Nullable<global::System.DateTime> _data_dedu_acres;
        partial void data_dedu_acresChanging(global::System.Nullable<global::System.DateTime> value);
        partial void data_dedu_acresChanged();
        
        /// <summary>
        /// Non-nullable decimal with no sign or range check; a new instance built without the
        /// factory holds 0m.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Decimal valo_dedu_acres
        {
            get
            {
                return _valo_dedu_acres;
            }
            set
            {
                valo_dedu_acresChanging(value);
                ReportPropertyChanging("valo_dedu_acres");
                _valo_dedu_acres = StructuralObject.SetValidValue(value, "valo_dedu_acres");
                ReportPropertyChanged("valo_dedu_acres");
                valo_dedu_acresChanged();
            }
        }
        private  global::System.Decimal _valo_dedu_acres;
        partial void valo_dedu_acresChanging(global::System.Decimal value);
        partial void valo_dedu_acresChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String desc_dedu_acres
        {
            get
            {
                return _desc_dedu_acres;
            }
            set
            {
                desc_dedu_acresChanging(value);
                ReportPropertyChanging("desc_dedu_acres");
                // The false flag makes this string required. Passing null throws here, after the
                // Changing hook and ReportPropertyChanging have already run, so the field keeps
                // its old value and ReportPropertyChanged is never reached.
                _desc_dedu_acres = StructuralObject.SetValidValue(value, false, "desc_dedu_acres");
                ReportPropertyChanged("desc_dedu_acres");
                desc_dedu_acresChanged();
            }
        }
        private  global::System.String _desc_dedu_acres;
        partial void desc_dedu_acresChanging(global::System.String value);
        partial void desc_dedu_acresChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String tipo_dedu_acres
        {
            get
            {
                return _tipo_dedu_acres;
            }
            set
            {
                tipo_dedu_acresChanging(value);
                ReportPropertyChanging("tipo_dedu_acres");
                // Required like desc_dedu_acres: null throws at this point and leaves
                // _tipo_dedu_acres unchanged. Any non-null text is accepted.
                _tipo_dedu_acres = StructuralObject.SetValidValue(value, false, "tipo_dedu_acres");
                ReportPropertyChanged("tipo_dedu_acres");
                tipo_dedu_acresChanged();
            }
        }
        private  global::System.String _tipo_dedu_acres;
        partial void tipo_dedu_acresChanging(global::System.String value);
        partial void tipo_dedu_acresChanged();
        
        /// <summary>
        /// No range check: 2.5, 250 and -1 are all stored as given, and the setter computes nothing
        /// from the value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Decimal perc_multa
        {
            get
            {
                return _perc_multa;
            }
            set
            {
                perc_multaChanging(value);
                ReportPropertyChanging("perc_multa");
                _perc_multa = StructuralObject.SetValidValue(value, "perc_multa");
                ReportPropertyChanged("perc_multa");
                perc_multaChanged();
            }
        }
        private  global::System.Decimal _perc_multa;
        partial void perc_multaChanging(global::System.Decimal value);
        partial void perc_multaChanged();
        
        /// <summary>
        /// Stored independently of perc_multa and perc_deducao; no value is derived from another in
        /// this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Decimal perc_juro_diario
        {
            get
            {
                return _perc_juro_diario;
            }
            set
            {
                perc_juro_diarioChanging(value);
                ReportPropertyChanging("perc_juro_diario");
                _perc_juro_diario = StructuralObject.SetValidValue(value, "perc_juro_diario");
                ReportPropertyChanged("perc_juro_diario");
                perc_juro_diarioChanged();
            }
        }
        private  global::System.Decimal _perc_juro_diario;
        partial void perc_juro_diarioChanging(global::System.Decimal value);
        partial void perc_juro_diarioChanged();
        
        /// <summary>
        /// Non-nullable decimal that the factory sets; like the other perc_ members, it is not
        /// validated here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Decimal perc_deducao
        {
            get
            {
                return _perc_deducao;
            }
            set
            {
                perc_deducaoChanging(value);
                ReportPropertyChanging("perc_deducao");
                _perc_deducao = StructuralObject.SetValidValue(value, "perc_deducao");
                ReportPropertyChanged("perc_deducao");
                perc_deducaoChanged();
            }
        }
        private  global::System.Decimal _perc_deducao;
        partial void perc_deducaoChanging(global::System.Decimal value);
        partial void perc_deducaoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String usua_responsavel
        {
            get
            {
                return _usua_responsavel;
            }
            set
            {
                usua_responsavelChanging(value);
                ReportPropertyChanging("usua_responsavel");
                // The true flag lets null through, so this column may stay empty even on rows
                // created by the factory.
                _usua_responsavel = StructuralObject.SetValidValue(value, true, "usua_responsavel");
                ReportPropertyChanged("usua_responsavel");
                usua_responsavelChanged();
            }
        }
        private  global::System.String _usua_responsavel;
        partial void usua_responsavelChanging(global::System.String value);
        partial void usua_responsavelChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related entity out of XML and SOAP serialization,
        /// while DataMember keeps it in data-contract output. IsReference=true on the class lets
        /// that serializer preserve shared and cyclic references.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("CashModelo", "cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber")]
        public cash_conta_receber cash_conta_receber
        {
            get
            {
                // The relationship name and role strings must match the
                // EdmRelationshipNavigationProperty attribute above. The getter returns the
                // reference's Value, which is null when no entity is related or none has been
                // loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber").Value;
            }
            // Assigning hands the entity to the relationship manager, which relates the two ends;
            // assigning null removes the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber").Value = value;
            }
        }
        /// <summary>
        /// Hidden from designers and property grids by Browsable(false), yet still serialized
        /// through DataMember.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<cash_conta_receber> cash_conta_receberReference
        {
            get
            {
                // Returns the EntityReference object itself, which gives access to Load and to the
                // EntityKey when the related entity is not loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber");
            }
            set
            {
                // A null value is ignored, so this setter never clears the reference. A non-null
                // value is passed to InitializeRelatedReference, which Entity Framework uses to
                // take over a reference such as one rebuilt during deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_conta_receber>("CashModelo.cash_conta_recebercash_conta_receber_dedu_acres", "cash_conta_receber", value);
                }
            }
        }

        #endregion

    }
}
