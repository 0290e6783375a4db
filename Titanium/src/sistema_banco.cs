/*
 * Maps the sistema_banco entity type of TitaniumModelo onto an Entity Framework EntityObject: a
 * required short key plus two optional strings, with each setter reporting its change to the
 * tracking context.
 */
namespace Titanium
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_banco")]
    public class sistema_banco : EntityObject
    {
        /// <summary>
        /// Sets only the key. For example, Createsistema_banco(1) yields codi_banco 1 with both
        /// strings null.
        /// </summary>
        public static sistema_banco Createsistema_banco(short codi_banco)
        {
            sistema_banco sistema_banco = new sistema_banco();
            sistema_banco.codi_banco = codi_banco;
            return sistema_banco;
        }
        private short _codi_banco;
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_banco
        {
            get
            {
                return this._codi_banco;
            }
            set
            {
                // Re-assigning the current key is skipped so it is not reported as an edit of a
                // key member, which the change tracker does not allow once the entity is attached.
                if ((this._codi_banco != value))
                {
                    this.ReportPropertyChanging("codi_banco");
                    this._codi_banco = StructuralObject.SetValidValue(value, "codi_banco");
                    this.ReportPropertyChanged("codi_banco");
                }
            }
        }
        /// <summary>
        /// Kept as a string, so any leading zeros in the value survive unchanged.
        /// </summary>
        private string _nume_codigo_compensacao;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_codigo_compensacao
        {
            get
            {
                return this._nume_codigo_compensacao;
            }
            set
            {
                this.ReportPropertyChanging("nume_codigo_compensacao");
                // True tells SetValidValue to accept null; no length or format check happens here.
                this._nume_codigo_compensacao = StructuralObject.SetValidValue(value, true, "nume_codigo_compensacao");
                this.ReportPropertyChanged("nume_codigo_compensacao");
            }
        }
        private string _nome_banco;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_banco
        {
            get
            {
                return this._nome_banco;
            }
            set
            {
                this.ReportPropertyChanging("nome_banco");
                this._nome_banco = StructuralObject.SetValidValue(value, true, "nome_banco");
                this.ReportPropertyChanged("nome_banco");
            }
        }
    }
}
