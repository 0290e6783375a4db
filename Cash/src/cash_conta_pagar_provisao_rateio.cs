/*
 * Maps the cash_conta_pagar_provisao_rateio entity of the CashModelo model in the same Entity
 * Framework style: an integer key, one required integer, and nullable short, int and decimal
 * columns, with each setter reporting the change to the tracker before and after writing its
 * field. It declares no navigation properties, so among the shown classes the only mapped path
 * between it and cash_conta_pagar_provisao is that entity's collection.
 */
namespace Cash
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Serializable, a data contract with IsReference=true so shared references survive
    /// serialization, and EdmEntityType naming the model type this class maps.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="CashModelo", Name="cash_conta_pagar_provisao_rateio")]
    public class cash_conta_pagar_provisao_rateio : EntityObject
    {
        /// <summary>
        /// Creates a detached entity holding only the non-nullable members;
        /// Createcash_conta_pagar_provisao_rateio(3, 12) gives key 3 and codi_conta_radar 12, with
        /// valo_rateio and the other nullable columns null. The key goes through the guarded
        /// setter, while the codi_conta_radar setter reports a change even when the value is 0.
        /// </summary>
        public static cash_conta_pagar_provisao_rateio Createcash_conta_pagar_provisao_rateio(int codi_conta_pagar_provisao_rateio, int codi_conta_radar)
        {
            var cash_conta_pagar_provisao_rateio = new cash_conta_pagar_provisao_rateio();
            cash_conta_pagar_provisao_rateio.codi_conta_pagar_provisao_rateio = codi_conta_pagar_provisao_rateio;
            cash_conta_pagar_provisao_rateio.codi_conta_radar = codi_conta_radar;
            return cash_conta_pagar_provisao_rateio;
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int codi_conta_pagar_provisao_rateio
        {
            get
            {
                return _codi_conta_pagar_provisao_rateio;
            }
            set
            {
                // Skipping equal values keeps a repeated assignment of the current key from
                // reaching ReportPropertyChanging, where a key change on a tracked entity is
                // rejected.
                if (_codi_conta_pagar_provisao_rateio != value)
                {
                    ReportPropertyChanging("codi_conta_pagar_provisao_rateio");
                    _codi_conta_pagar_provisao_rateio = StructuralObject.SetValidValue(value, "codi_conta_pagar_provisao_rateio");
                    ReportPropertyChanged("codi_conta_pagar_provisao_rateio");
                }
            }
        }

        private int _codi_conta_pagar_provisao_rateio;
        private Nullable<int> _codi_conta_pagar_provisao;

        /// <summary>
        /// A nullable int, the same CLR type as the key of cash_conta_pagar_provisao; null is
        /// stored as is.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> codi_conta_pagar_provisao
        {
            get
            {
                return _codi_conta_pagar_provisao;
            }
            set
            {
                ReportPropertyChanging("codi_conta_pagar_provisao");
                _codi_conta_pagar_provisao = StructuralObject.SetValidValue(value, "codi_conta_pagar_provisao");
                ReportPropertyChanged("codi_conta_pagar_provisao");
            }
        }

        private global::System.Nullable<short> _codi_centro_custo;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_centro_custo
        {
            get
            {
                return _codi_centro_custo;
            }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }

        private global::System.Nullable<short> _codi_conta_operacional;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_conta_operacional
        {
            get
            {
                return _codi_conta_operacional;
            }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }

        private global::System.Nullable<short> _codi_veiculo_maquina;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_veiculo_maquina
        {
            get
            {
                return _codi_veiculo_maquina;
            }
            set
            {
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
            }
        }

        private global::System.Nullable<short> _codi_safra;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<short> codi_safra
        {
            get
            {
                return _codi_safra;
            }
            set
            {
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
            }
        }

        private global::System.Nullable<decimal> _valo_rateio;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<decimal> valo_rateio
        {
            get
            {
                return _valo_rateio;
            }
            set
            {
                // No range or sign check is made, and nothing in this class compares the value
                // with valo_total of cash_conta_pagar_provisao.
                ReportPropertyChanging("valo_rateio");
                _valo_rateio = StructuralObject.SetValidValue(value, "valo_rateio");
                ReportPropertyChanged("valo_rateio");
            }
        }

        private int _codi_conta_radar;

        /// <summary>
        /// Non-nullable like the key but not part of it, so its setter has no equality guard and
        /// the value may change on a tracked entity; a new entity holds 0 until it is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int codi_conta_radar
        {
            get
            {
                return _codi_conta_radar;
            }
            set
            {
                ReportPropertyChanging("codi_conta_radar");
                _codi_conta_radar = StructuralObject.SetValidValue(value, "codi_conta_radar");
                ReportPropertyChanged("codi_conta_radar");
            }
        }
    }
}
