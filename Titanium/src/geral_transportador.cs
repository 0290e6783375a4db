/*
 * Defines an Entity Framework entity that holds one carrier record: an Int16 key, optional
 * contact, address and owner data, and plate, registration, tare and capacity data for a main
 * vehicle and up to three trailers. Every scalar property follows the same pattern: the setter
 * reports the change to the framework, passes the value through StructuralObject.SetValidValue,
 * stores it in a private backing field and then reports that the change is done. That lets the
 * change tracker of an attached context and any PropertyChanging/PropertyChanged listeners see
 * each edit. Creategeral_transportador builds a detached instance with every non-nullable scalar
 * filled in. Two navigation properties reach the related municipality and carrier-company entities
 * through the RelationshipManager that EntityObject provides.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Titanium
{
    /// <summary>
    /// The EDM attribute ties this CLR class to the "geral_transportador" entity type in the
    /// "TitaniumModelo" conceptual namespace, so property names here must match the model.
    /// IsReference=true makes DataContract serialization keep object identity, so a graph that
    /// reaches the same entity twice, or loops back through a navigation property, is written with
    /// references and not duplicated.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_transportador")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class geral_transportador : EntityObject
    {
        /// <summary>
        /// Factory that takes the key and the twelve non-nullable numeric columns (tare, kg
        /// capacity and m3 capacity for the vehicle and each of three trailers) and returns a new
        /// detached entity. It does not add the object to any context, and it leaves every nullable
        /// property null. Callers that add the result to a context and save still have to set
        /// whatever the database needs beyond these thirteen values.
        /// </summary>
        public static geral_transportador Creategeral_transportador(global::System.Int16 codi_transportador, global::System.Int32 tara_veiculo, global::System.Int32 capa_carga_kg_veiculo, global::System.Decimal capa_carga_m3_veiculo, global::System.Int32 tara_carreta1, global::System.Int32 capa_carga_kg_carreta1, global::System.Decimal capa_carga_m3_carreta1, global::System.Int32 tara_carreta2, global::System.Int32 capa_carga_kg_carreta2, global::System.Decimal capa_carga_m3_carreta2, global::System.Int32 tara_carreta3, global::System.Int32 capa_carga_kg_carreta3, global::System.Decimal capa_carga_m3_carreta3)
        {
            // A fresh instance starts with every backing field at its CLR default: 0 for the
            // Int16, Int32 and Decimal fields and null for the strings and nullable types.
            geral_transportador geral_transportador = new geral_transportador();
            // Assigning through the public setter and not the field still runs the key setter's
            // equality guard. With codi_transportador = 0, the value equals the default 0, so no
            // change is reported and the field simply stays 0. Any other value, for example 12,
            // reports changing, stores 12 and reports changed.
            geral_transportador.codi_transportador = codi_transportador;
            // The vehicle's tare and capacities go through setters that have no equality guard, so
            // each assignment reports a change even when the value is 0. On a detached object this
            // only raises the property events.
            geral_transportador.tara_veiculo = tara_veiculo;
            geral_transportador.capa_carga_kg_veiculo = capa_carga_kg_veiculo;
            geral_transportador.capa_carga_m3_veiculo = capa_carga_m3_veiculo;
            // Trailer 1 values are set the same way. The factory requires figures for all three
            // trailers, so a carrier with fewer trailers still gets explicit numbers, usually
            // zeros, for the unused ones.
            geral_transportador.tara_carreta1 = tara_carreta1;
            geral_transportador.capa_carga_kg_carreta1 = capa_carga_kg_carreta1;
            geral_transportador.capa_carga_m3_carreta1 = capa_carga_m3_carreta1;
            geral_transportador.tara_carreta2 = tara_carreta2;
            geral_transportador.capa_carga_kg_carreta2 = capa_carga_kg_carreta2;
            geral_transportador.capa_carga_m3_carreta2 = capa_carga_m3_carreta2;
            geral_transportador.tara_carreta3 = tara_carreta3;
            geral_transportador.capa_carga_kg_carreta3 = capa_carga_kg_carreta3;
            geral_transportador.capa_carga_m3_carreta3 = capa_carga_m3_carreta3;
            // The caller receives a fully populated instance for the non-nullable columns. Strings
            // such as nome_transportador and plac_veiculo are still null here.
            return geral_transportador;
        }
        #region Propriedades Primitivas
        /// <summary>
        /// EntityKeyProperty=true makes this value the entity's identity within an ObjectContext.
        /// Two instances with the same codi_transportador cannot both be attached to one context,
        /// and with Int16 the usable range is -32768 to 32767.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_transportador
        {
            get
            {
                return _codi_transportador;
            }
            set
            {
                // Only the key setter compares before reporting. Assigning the current key again
                // is a no-op, so re-setting a key on an already tracked entity to the same value
                // does not pass through the framework's key-change checks.
                if (_codi_transportador != value)
                {
                    // ReportPropertyChanging has to run before the field changes, so the framework
                    // and listeners can record the original value. Calling it after the assignment
                    // would lose the old value.
                    ReportPropertyChanging("codi_transportador");
                    // For a non-nullable Int16, SetValidValue returns the value unchanged. The
                    // property name argument is only used for error reporting.
                    _codi_transportador = StructuralObject.SetValidValue(value, "codi_transportador");
                    // ReportPropertyChanged completes the pair opened by ReportPropertyChanging.
                    // It marks the property modified for the change tracker and raises
                    // PropertyChanged for bound UI.
                    ReportPropertyChanged("codi_transportador");
                }
            }
        }
        /// <summary>
        /// Backing store for the key. It is written only through the setter above, except by the
        /// framework's own materialization.
        /// </summary>
        private global::System.Int16 _codi_transportador;
        /// <summary>
        /// A nullable Int16 column that holds an identifier of a carrier company. It stays a plain
        /// scalar: nothing in this class copies it into the geral_transportadora navigation
        /// reference or reads it back from there.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_transportadora
        {
            get
            {
                return _codi_transportadora;
            }
            set
            {
                // Unlike the key, this setter has no equality check, so assigning the same value
                // (including null to null) still reports a change and marks the property modified
                // on a tracked entity.
                ReportPropertyChanging("codi_transportadora");
                // The Nullable<Int16> overload of SetValidValue accepts null, so clearing this
                // field is allowed.
                _codi_transportadora = StructuralObject.SetValidValue(value, "codi_transportadora");
                ReportPropertyChanged("codi_transportadora");
            }
        }
        private Nullable<global::System.Int16> _codi_transportadora;
        /// <summary>
        /// A nullable Int16 identifier with the same setter pattern as codi_transportadora. Null is
        /// accepted and every assignment is reported.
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
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        /// <summary>
        /// The first of many string columns. All of them are declared IsNullable=true in both the
        /// EDM attribute and the SetValidValue call.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_transportador
        {
            get
            {
                return _nome_transportador;
            }
            set
            {
                ReportPropertyChanging("nome_transportador");
                // The second argument to SetValidValue is isNullable. With true, a null string is
                // stored as null. Passing false would make SetValidValue throw a
                // ConstraintException on null, so the attribute and this argument must change
                // together if the column ever becomes required.
                _nome_transportador = StructuralObject.SetValidValue(value, true, "nome_transportador");
                ReportPropertyChanged("nome_transportador");
            }
        }
        private global::System.String _nome_transportador;
        /// <summary>
        /// A string document number. Nothing in this class validates its format or length, so any
        /// string, including an empty one, is stored as given.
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
                ReportPropertyChanging("nume_cpf");
                _nume_cpf = StructuralObject.SetValidValue(value, true, "nume_cpf");
                ReportPropertyChanged("nume_cpf");
            }
        }
        private global::System.String _nume_cpf;
        /// <summary>
        /// Stored as a string with no format check, like the other document-number fields.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String n_rg_transportador
        {
            get
            {
                return _n_rg_transportador;
            }
            set
            {
                ReportPropertyChanging("n_rg_transportador");
                _n_rg_transportador = StructuralObject.SetValidValue(value, true, "n_rg_transportador");
                ReportPropertyChanged("n_rg_transportador");
            }
        }
        private global::System.String _n_rg_transportador;
        /// <summary>
        /// Street address text. The number, complement, district and postal code are kept in
        /// separate string properties further down, and the class does not combine them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_transportador
        {
            get
            {
                return _ende_transportador;
            }
            set
            {
                ReportPropertyChanging("ende_transportador");
                _ende_transportador = StructuralObject.SetValidValue(value, true, "ende_transportador");
                ReportPropertyChanged("ende_transportador");
            }
        }
        private global::System.String _ende_transportador;
        /// <summary>
        /// A nullable Int16 municipality code held as a plain scalar. The sistema_municipio
        /// navigation property below is separate: nothing here copies this code into that reference
        /// or back, so a caller who changes one has to keep the other consistent.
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
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
            }
        }
        private Nullable<global::System.Int16> _codi_municipio;
        /// <summary>
        /// This property and the next two hold phone numbers as free text, so formatting characters
        /// are kept as entered and none of them is required.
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
                ReportPropertyChanging("fone_primario");
                _fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
            }
        }
        private global::System.String _fone_primario;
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
                ReportPropertyChanging("fone_secundario");
                _fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
            }
        }
        private global::System.String _fone_secundario;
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
                ReportPropertyChanging("fone_celular");
                _fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
            }
        }
        private global::System.String _fone_celular;
        /// <summary>
        /// The main vehicle's plate. The trailer plates, plac_carreta1 to plac_carreta3, are
        /// independent strings, and the class does not check for duplicates between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_veiculo
        {
            get
            {
                return _plac_veiculo;
            }
            set
            {
                ReportPropertyChanging("plac_veiculo");
                _plac_veiculo = StructuralObject.SetValidValue(value, true, "plac_veiculo");
                ReportPropertyChanged("plac_veiculo");
            }
        }
        private global::System.String _plac_veiculo;
        /// <summary>
        /// Free-text vehicle model, nullable and unvalidated like the other descriptive strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mode_veiculo
        {
            get
            {
                return _mode_veiculo;
            }
            set
            {
                ReportPropertyChanging("mode_veiculo");
                _mode_veiculo = StructuralObject.SetValidValue(value, true, "mode_veiculo");
                ReportPropertyChanged("mode_veiculo");
            }
        }
        private global::System.String _mode_veiculo;
        /// <summary>
        /// Free-text notes. No length is enforced here, so any limit comes only from the database
        /// column when changes are saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_transportador
        {
            get
            {
                return _obse_transportador;
            }
            set
            {
                ReportPropertyChanging("obse_transportador");
                _obse_transportador = StructuralObject.SetValidValue(value, true, "obse_transportador");
                ReportPropertyChanged("obse_transportador");
            }
        }
        private global::System.String _obse_transportador;
        /// <summary>
        /// Address number kept as a string, so non-numeric values are accepted.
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
                ReportPropertyChanging("ende_nume");
                _ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
            }
        }
        private global::System.String _ende_nume;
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
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
            }
        }
        private global::System.String _ende_complemento;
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
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
            }
        }
        private global::System.String _ende_bairro;
        /// <summary>
        /// Postal code as a string. No mask or length is applied in this class.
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
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
            }
        }
        private global::System.String _ende_cep;
        /// <summary>
        /// First trailer plate. Its state, body type, registration numbers and weights are spread
        /// further down among the trailer-1 properties, and not next to this one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_carreta1
        {
            get
            {
                return _plac_carreta1;
            }
            set
            {
                ReportPropertyChanging("plac_carreta1");
                _plac_carreta1 = StructuralObject.SetValidValue(value, true, "plac_carreta1");
                ReportPropertyChanged("plac_carreta1");
            }
        }
        private global::System.String _plac_carreta1;
        /// <summary>
        /// Second trailer plate, same pattern as plac_carreta1. Null means no plate was recorded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_carreta2
        {
            get
            {
                return _plac_carreta2;
            }
            set
            {
                ReportPropertyChanging("plac_carreta2");
                _plac_carreta2 = StructuralObject.SetValidValue(value, true, "plac_carreta2");
                ReportPropertyChanged("plac_carreta2");
            }
        }
        private global::System.String _plac_carreta2;
        /// <summary>
        /// Third trailer plate, the last of the three trailer slots the model supports.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_carreta3
        {
            get
            {
                return _plac_carreta3;
            }
            set
            {
                ReportPropertyChanging("plac_carreta3");
                _plac_carreta3 = StructuralObject.SetValidValue(value, true, "plac_carreta3");
                ReportPropertyChanged("plac_carreta3");
            }
        }
        private global::System.String _plac_carreta3;
        /// <summary>
        /// The owner fields are independent of the carrier fields above. The class does not copy
        /// the carrier's name or document into them when they are empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_proprietario
        {
            get
            {
                return _nome_proprietario;
            }
            set
            {
                ReportPropertyChanging("nome_proprietario");
                _nome_proprietario = StructuralObject.SetValidValue(value, true, "nome_proprietario");
                ReportPropertyChanged("nome_proprietario");
            }
        }
        private global::System.String _nome_proprietario;
        /// <summary>
        /// The owner's CPF and CNPJ are separate nullable strings. The class does not require
        /// exactly one of them, so both or neither may be filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_cpf_proprietario
        {
            get
            {
                return _nume_cpf_proprietario;
            }
            set
            {
                ReportPropertyChanging("nume_cpf_proprietario");
                _nume_cpf_proprietario = StructuralObject.SetValidValue(value, true, "nume_cpf_proprietario");
                ReportPropertyChanged("nume_cpf_proprietario");
            }
        }
        private global::System.String _nume_cpf_proprietario;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_cnpj_proprietario
        {
            get
            {
                return _nume_cnpj_proprietario;
            }
            set
            {
                ReportPropertyChanging("nume_cnpj_proprietario");
                _nume_cnpj_proprietario = StructuralObject.SetValidValue(value, true, "nume_cnpj_proprietario");
                ReportPropertyChanged("nume_cnpj_proprietario");
            }
        }
        private global::System.String _nume_cnpj_proprietario;
        /// <summary>
        /// Plate state for the main vehicle. It is a free string, so the class does not restrict it
        /// to valid state abbreviations.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_uf_veiculo
        {
            get
            {
                return _plac_uf_veiculo;
            }
            set
            {
                ReportPropertyChanging("plac_uf_veiculo");
                _plac_uf_veiculo = StructuralObject.SetValidValue(value, true, "plac_uf_veiculo");
                ReportPropertyChanged("plac_uf_veiculo");
            }
        }
        private global::System.String _plac_uf_veiculo;
        /// <summary>
        /// A registration number kept as a string, so leading zeros are preserved as typed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_rntrc_veiculo
        {
            get
            {
                return _nume_rntrc_veiculo;
            }
            set
            {
                ReportPropertyChanging("nume_rntrc_veiculo");
                _nume_rntrc_veiculo = StructuralObject.SetValidValue(value, true, "nume_rntrc_veiculo");
                ReportPropertyChanged("nume_rntrc_veiculo");
            }
        }
        private global::System.String _nume_rntrc_veiculo;
        /// <summary>
        /// This property and the next one hold body and wheel-type codes as strings. The class does
        /// not check them against any list.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_carroceria_veiculo
        {
            get
            {
                return _tipo_carroceria_veiculo;
            }
            set
            {
                ReportPropertyChanging("tipo_carroceria_veiculo");
                _tipo_carroceria_veiculo = StructuralObject.SetValidValue(value, true, "tipo_carroceria_veiculo");
                ReportPropertyChanged("tipo_carroceria_veiculo");
            }
        }
        private global::System.String _tipo_carroceria_veiculo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_rodado_veiculo
        {
            get
            {
                return _tipo_rodado_veiculo;
            }
            set
            {
                ReportPropertyChanging("tipo_rodado_veiculo");
                _tipo_rodado_veiculo = StructuralObject.SetValidValue(value, true, "tipo_rodado_veiculo");
                ReportPropertyChanged("tipo_rodado_veiculo");
            }
        }
        private global::System.String _tipo_rodado_veiculo;
        /// <summary>
        /// The first of the non-nullable numeric columns, all of which the factory requires. The
        /// Int32 overload of SetValidValue performs no range check, so negative or zero tare values
        /// are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 tara_veiculo
        {
            get
            {
                return _tara_veiculo;
            }
            set
            {
                ReportPropertyChanging("tara_veiculo");
                _tara_veiculo = StructuralObject.SetValidValue(value, "tara_veiculo");
                ReportPropertyChanged("tara_veiculo");
            }
        }
        private global::System.Int32 _tara_veiculo;
        /// <summary>
        /// Load capacity in kilograms as an Int32, a whole number unrelated to tara_veiculo in
        /// code. The class does not compare or add the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 capa_carga_kg_veiculo
        {
            get
            {
                return _capa_carga_kg_veiculo;
            }
            set
            {
                ReportPropertyChanging("capa_carga_kg_veiculo");
                _capa_carga_kg_veiculo = StructuralObject.SetValidValue(value, "capa_carga_kg_veiculo");
                ReportPropertyChanged("capa_carga_kg_veiculo");
            }
        }
        private global::System.Int32 _capa_carga_kg_veiculo;
        /// <summary>
        /// Volume capacity as Decimal. Any precision or scale limit belongs to the store column,
        /// not to this setter, so extra decimal places are accepted here and only matter when the
        /// value is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal capa_carga_m3_veiculo
        {
            get
            {
                return _capa_carga_m3_veiculo;
            }
            set
            {
                ReportPropertyChanging("capa_carga_m3_veiculo");
                _capa_carga_m3_veiculo = StructuralObject.SetValidValue(value, "capa_carga_m3_veiculo");
                ReportPropertyChanged("capa_carga_m3_veiculo");
            }
        }
        private global::System.Decimal _capa_carga_m3_veiculo;
        /// <summary>
        /// Start of the trailer-1 block: state, body type, two registration strings, then tare, kg
        /// capacity and m3 capacity. The trailer-2 and trailer-3 blocks repeat this order exactly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_uf_carreta1
        {
            get
            {
                return _plac_uf_carreta1;
            }
            set
            {
                ReportPropertyChanging("plac_uf_carreta1");
                _plac_uf_carreta1 = StructuralObject.SetValidValue(value, true, "plac_uf_carreta1");
                ReportPropertyChanged("plac_uf_carreta1");
            }
        }
        private global::System.String _plac_uf_carreta1;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_carroceria_carreta1
        {
            get
            {
                return _tipo_carroceria_carreta1;
            }
            set
            {
                ReportPropertyChanging("tipo_carroceria_carreta1");
                _tipo_carroceria_carreta1 = StructuralObject.SetValidValue(value, true, "tipo_carroceria_carreta1");
                ReportPropertyChanged("tipo_carroceria_carreta1");
            }
        }
        private global::System.String _tipo_carroceria_carreta1;
        /// <summary>
        /// Trailer-1 registration number, stored as an unvalidated nullable string like the
        /// vehicle's.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_rntrc_carreta1
        {
            get
            {
                return _nume_rntrc_carreta1;
            }
            set
            {
                ReportPropertyChanging("nume_rntrc_carreta1");
                _nume_rntrc_carreta1 = StructuralObject.SetValidValue(value, true, "nume_rntrc_carreta1");
                ReportPropertyChanged("nume_rntrc_carreta1");
            }
        }
        private global::System.String _nume_rntrc_carreta1;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_renavam_carreta1
        {
            get
            {
                return _nume_renavam_carreta1;
            }
            set
            {
                ReportPropertyChanging("nume_renavam_carreta1");
                _nume_renavam_carreta1 = StructuralObject.SetValidValue(value, true, "nume_renavam_carreta1");
                ReportPropertyChanged("nume_renavam_carreta1");
            }
        }
        private global::System.String _nume_renavam_carreta1;
        /// <summary>
        /// Non-nullable trailer tare. Because Int32 cannot be null, a missing trailer is shown only
        /// by a convention such as 0, not by null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 tara_carreta1
        {
            get
            {
                return _tara_carreta1;
            }
            set
            {
                ReportPropertyChanging("tara_carreta1");
                _tara_carreta1 = StructuralObject.SetValidValue(value, "tara_carreta1");
                ReportPropertyChanged("tara_carreta1");
            }
        }
        private global::System.Int32 _tara_carreta1;
        /// <summary>
        /// Trailer-1 kg capacity, an Int32 set by the factory and not nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 capa_carga_kg_carreta1
        {
            get
            {
                return _capa_carga_kg_carreta1;
            }
            set
            {
                ReportPropertyChanging("capa_carga_kg_carreta1");
                _capa_carga_kg_carreta1 = StructuralObject.SetValidValue(value, "capa_carga_kg_carreta1");
                ReportPropertyChanged("capa_carga_kg_carreta1");
            }
        }
        private global::System.Int32 _capa_carga_kg_carreta1;
        /// <summary>
        /// Trailer-1 volume capacity. It is Decimal like the vehicle's and carries no null state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal capa_carga_m3_carreta1
        {
            get
            {
                return _capa_carga_m3_carreta1;
            }
            set
            {
                ReportPropertyChanging("capa_carga_m3_carreta1");
                _capa_carga_m3_carreta1 = StructuralObject.SetValidValue(value, "capa_carga_m3_carreta1");
                ReportPropertyChanged("capa_carga_m3_carreta1");
            }
        }
        private global::System.Decimal _capa_carga_m3_carreta1;
        /// <summary>
        /// Trailer-2 block. It mirrors the trailer-1 properties one for one with the suffix 2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_uf_carreta2
        {
            get
            {
                return _plac_uf_carreta2;
            }
            set
            {
                ReportPropertyChanging("plac_uf_carreta2");
                _plac_uf_carreta2 = StructuralObject.SetValidValue(value, true, "plac_uf_carreta2");
                ReportPropertyChanged("plac_uf_carreta2");
            }
        }
        private global::System.String _plac_uf_carreta2;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_carroceria_carreta2
        {
            get
            {
                return _tipo_carroceria_carreta2;
            }
            set
            {
                ReportPropertyChanging("tipo_carroceria_carreta2");
                _tipo_carroceria_carreta2 = StructuralObject.SetValidValue(value, true, "tipo_carroceria_carreta2");
                ReportPropertyChanged("tipo_carroceria_carreta2");
            }
        }
        private global::System.String _tipo_carroceria_carreta2;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_rntrc_carreta2
        {
            get
            {
                return _nume_rntrc_carreta2;
            }
            set
            {
                ReportPropertyChanging("nume_rntrc_carreta2");
                _nume_rntrc_carreta2 = StructuralObject.SetValidValue(value, true, "nume_rntrc_carreta2");
                ReportPropertyChanged("nume_rntrc_carreta2");
            }
        }
        private global::System.String _nume_rntrc_carreta2;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_renavam_carreta2
        {
            get
            {
                return _nume_renavam_carreta2;
            }
            set
            {
                ReportPropertyChanging("nume_renavam_carreta2");
                _nume_renavam_carreta2 = StructuralObject.SetValidValue(value, true, "nume_renavam_carreta2");
                ReportPropertyChanged("nume_renavam_carreta2");
            }
        }
        private global::System.String _nume_renavam_carreta2;
        /// <summary>
        /// Trailer-2 tare. Like trailer 1, it has no nullable form, so the factory's value (often
        /// 0) stays until someone changes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 tara_carreta2
        {
            get
            {
                return _tara_carreta2;
            }
            set
            {
                ReportPropertyChanging("tara_carreta2");
                _tara_carreta2 = StructuralObject.SetValidValue(value, "tara_carreta2");
                ReportPropertyChanged("tara_carreta2");
            }
        }
        private global::System.Int32 _tara_carreta2;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 capa_carga_kg_carreta2
        {
            get
            {
                return _capa_carga_kg_carreta2;
            }
            set
            {
                ReportPropertyChanging("capa_carga_kg_carreta2");
                _capa_carga_kg_carreta2 = StructuralObject.SetValidValue(value, "capa_carga_kg_carreta2");
                ReportPropertyChanged("capa_carga_kg_carreta2");
            }
        }
        private global::System.Int32 _capa_carga_kg_carreta2;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal capa_carga_m3_carreta2
        {
            get
            {
                return _capa_carga_m3_carreta2;
            }
            set
            {
                ReportPropertyChanging("capa_carga_m3_carreta2");
                _capa_carga_m3_carreta2 = StructuralObject.SetValidValue(value, "capa_carga_m3_carreta2");
                ReportPropertyChanged("capa_carga_m3_carreta2");
            }
        }
        private global::System.Decimal _capa_carga_m3_carreta2;
        /// <summary>
        /// Trailer-3 block, the last set of trailer columns, with the same shape as trailers 1 and
        /// 2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_uf_carreta3
        {
            get
            {
                return _plac_uf_carreta3;
            }
            set
            {
                ReportPropertyChanging("plac_uf_carreta3");
                _plac_uf_carreta3 = StructuralObject.SetValidValue(value, true, "plac_uf_carreta3");
                ReportPropertyChanged("plac_uf_carreta3");
            }
        }
        private global::System.String _plac_uf_carreta3;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_carroceria_carreta3
        {
            get
            {
                return _tipo_carroceria_carreta3;
            }
            set
            {
                ReportPropertyChanging("tipo_carroceria_carreta3");
                _tipo_carroceria_carreta3 = StructuralObject.SetValidValue(value, true, "tipo_carroceria_carreta3");
                ReportPropertyChanged("tipo_carroceria_carreta3");
            }
        }
        private global::System.String _tipo_carroceria_carreta3;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_rntrc_carreta3
        {
            get
            {
                return _nume_rntrc_carreta3;
            }
            set
            {
                ReportPropertyChanging("nume_rntrc_carreta3");
                _nume_rntrc_carreta3 = StructuralObject.SetValidValue(value, true, "nume_rntrc_carreta3");
                ReportPropertyChanged("nume_rntrc_carreta3");
            }
        }
        private global::System.String _nume_rntrc_carreta3;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_renavam_carreta3
        {
            get
            {
                return _nume_renavam_carreta3;
            }
            set
            {
                ReportPropertyChanging("nume_renavam_carreta3");
                _nume_renavam_carreta3 = StructuralObject.SetValidValue(value, true, "nume_renavam_carreta3");
                ReportPropertyChanged("nume_renavam_carreta3");
            }
        }
        private global::System.String _nume_renavam_carreta3;
        /// <summary>
        /// Trailer-3 tare, required by the factory and stored without a range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 tara_carreta3
        {
            get
            {
                return _tara_carreta3;
            }
            set
            {
                ReportPropertyChanging("tara_carreta3");
                _tara_carreta3 = StructuralObject.SetValidValue(value, "tara_carreta3");
                ReportPropertyChanged("tara_carreta3");
            }
        }
        private global::System.Int32 _tara_carreta3;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 capa_carga_kg_carreta3
        {
            get
            {
                return _capa_carga_kg_carreta3;
            }
            set
            {
                ReportPropertyChanging("capa_carga_kg_carreta3");
                _capa_carga_kg_carreta3 = StructuralObject.SetValidValue(value, "capa_carga_kg_carreta3");
                ReportPropertyChanged("capa_carga_kg_carreta3");
            }
        }
        private global::System.Int32 _capa_carga_kg_carreta3;
        /// <summary>
        /// The last non-nullable scalar. Together with the key and the eleven numeric properties
        /// before it, this makes up the thirteen parameters of Creategeral_transportador.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal capa_carga_m3_carreta3
        {
            get
            {
                return _capa_carga_m3_carreta3;
            }
            set
            {
                ReportPropertyChanging("capa_carga_m3_carreta3");
                _capa_carga_m3_carreta3 = StructuralObject.SetValidValue(value, "capa_carga_m3_carreta3");
                ReportPropertyChanged("capa_carga_m3_carreta3");
            }
        }
        private global::System.Decimal _capa_carga_m3_carreta3;
        /// <summary>
        /// The main vehicle's RENAVAM comes after the trailer blocks, although the other vehicle
        /// fields appear earlier. The order has no effect on behavior, since the EDM mapping goes
        /// by name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_renavam_veiculo
        {
            get
            {
                return _nume_renavam_veiculo;
            }
            set
            {
                ReportPropertyChanging("nume_renavam_veiculo");
                _nume_renavam_veiculo = StructuralObject.SetValidValue(value, true, "nume_renavam_veiculo");
                ReportPropertyChanged("nume_renavam_veiculo");
            }
        }
        private global::System.String _nume_renavam_veiculo;
        /// <summary>
        /// Creation timestamp, nullable. Nothing in this class fills it automatically, so it stays
        /// null unless the caller sets it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_cadastro
        {
            get
            {
                return _data_hora_cadastro;
            }
            set
            {
                ReportPropertyChanging("data_hora_cadastro");
                _data_hora_cadastro = StructuralObject.SetValidValue(value, "data_hora_cadastro");
                ReportPropertyChanged("data_hora_cadastro");
            }
        }
        private Nullable<global::System.DateTime> _data_hora_cadastro;
        /// <summary>
        /// User name recorded at creation. It is a free string with no link to any user entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_usuario_cadastro
        {
            get
            {
                return _nome_usuario_cadastro;
            }
            set
            {
                ReportPropertyChanging("nome_usuario_cadastro");
                _nome_usuario_cadastro = StructuralObject.SetValidValue(value, true, "nome_usuario_cadastro");
                ReportPropertyChanged("nome_usuario_cadastro");
            }
        }
        private global::System.String _nome_usuario_cadastro;
        /// <summary>
        /// Last-change timestamp. Like data_hora_cadastro, it is only set when a caller assigns it,
        /// and the setter does not refresh it on edits to other properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_hora_alteracao
        {
            get
            {
                return _data_hora_alteracao;
            }
            set
            {
                ReportPropertyChanging("data_hora_alteracao");
                _data_hora_alteracao = StructuralObject.SetValidValue(value, "data_hora_alteracao");
                ReportPropertyChanged("data_hora_alteracao");
            }
        }
        private Nullable<global::System.DateTime> _data_hora_alteracao;
        /// <summary>
        /// User name of the last change, kept as plain text and never updated by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_usuario_alteracao
        {
            get
            {
                return _nome_usuario_alteracao;
            }
            set
            {
                ReportPropertyChanging("nome_usuario_alteracao");
                _nome_usuario_alteracao = StructuralObject.SetValidValue(value, true, "nome_usuario_alteracao");
                ReportPropertyChanged("nome_usuario_alteracao");
            }
        }
        private global::System.String _nome_usuario_alteracao;
        #endregion
        #region Propriedades de Navegação
        /// <summary>
        /// Navigation property to the related municipality. XmlIgnore and SoapIgnore keep it out of
        /// XML and SOAP serialization, so those formats do not follow the relationship. DataMember
        /// includes it in DataContract serialization, where IsReference=true handles cycles.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_transportadorsistema_municipio", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get
            {
                // Looks up the EntityReference for the named association and end, and returns its
                // Value. Value is null when no related entity is attached or it has not been
                // loaded, so callers may need sistema_municipioReference.Load() first.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.geral_transportadorsistema_municipio", "sistema_municipio").Value;
            }
            // Assigning Value through the RelationshipManager records the relationship on both
            // sides for the change tracker. Assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.geral_transportadorsistema_municipio", "sistema_municipio").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, which offers Load, IsLoaded and EntityKey without
        /// touching the related object. Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get
            {
                // Uses the same association and end names as the sistema_municipio property, so
                // both reach the same relationship and must be renamed together with the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.geral_transportadorsistema_municipio", "sistema_municipio");
            }
            set
            {
                // A null assignment is ignored silently, so setting this property to null neither
                // clears nor replaces the existing reference. Non-null values go to
                // InitializeRelatedReference, the path used when a deserialized reference is
                // attached back.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.geral_transportadorsistema_municipio", "sistema_municipio", value);
                }
            }
        }
        /// <summary>
        /// Navigation to the related carrier-company entity, with the same serialization attributes
        /// as sistema_municipio. XML and SOAP skip it, and DataContract includes it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_transportadorgeral_transportadora", "geral_transportadora")]
        public geral_transportadora geral_transportadora
        {
            get
            {
                // Returns null when no related company is attached or loaded. It is not tied to
                // the scalar codi_transportadora in this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportadora>("TitaniumModelo.geral_transportadorgeral_transportadora", "geral_transportadora").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportadora>("TitaniumModelo.geral_transportadorgeral_transportadora", "geral_transportadora").Value = value;
            }
        }
        /// <summary>
        /// Handle for the company relationship, with Load and EntityKey access, hidden from
        /// designers like sistema_municipioReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_transportadora> geral_transportadoraReference
        {
            get
            {
                // The association name "TitaniumModelo.geral_transportadorgeral_transportadora"
                // and end "geral_transportadora" have to match the model exactly. A mismatch only
                // surfaces at run time, when the RelationshipManager is asked for the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportadora>("TitaniumModelo.geral_transportadorgeral_transportadora", "geral_transportadora");
            }
            set
            {
                // Same rule as for the municipality reference: null is skipped, and only a
                // non-null EntityReference is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_transportadora>("TitaniumModelo.geral_transportadorgeral_transportadora", "geral_transportadora", value);
                }
            }
        }
        #endregion
    }
}
