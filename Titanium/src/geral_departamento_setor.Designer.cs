using System;
using System.Data.Objects.DataClasses;

namespace Titanium
{
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_departamento_setor")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class geral_departamento_setor : System.Data.Objects.DataClasses.EntityObject
    {
        #region Métodos de fábrica
        /// <summary>
        /// Criar um novo objeto geral_departamento_setor.
        /// </summary>
        public static geral_departamento_setor Creategeral_departamento_setor(global::System.Int16 codi_departamento_setor, global::System.Int32 nume_conta_salario_base, global::System.Int32 nume_conta_outros_proventos, global::System.Int16 nume_conta_pro_labore, global::System.Int32 nume_conta_salario_familia, global::System.Int32 nume_conta_ferias, global::System.Int32 nume_conta_decimo_terceiro)
        {
            geral_departamento_setor geral_departamento_setor = new geral_departamento_setor();
            geral_departamento_setor.codi_departamento_setor = codi_departamento_setor;
            geral_departamento_setor.nume_conta_salario_base = nume_conta_salario_base;
            geral_departamento_setor.nume_conta_outros_proventos = nume_conta_outros_proventos;
            geral_departamento_setor.nume_conta_pro_labore = nume_conta_pro_labore;
            geral_departamento_setor.nume_conta_salario_familia = nume_conta_salario_familia;
            geral_departamento_setor.nume_conta_ferias = nume_conta_ferias;
            geral_departamento_setor.nume_conta_decimo_terceiro = nume_conta_decimo_terceiro;
            return geral_departamento_setor;
        }
        #endregion
        #region Propriedades primitivas
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 codi_departamento_setor
        {
            get
            {
                return _codi_departamento_setor;
            }
            set
            {
                if (_codi_departamento_setor != value)
                {
                    ReportPropertyChanging("codi_departamento_setor");
                    _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                    ReportPropertyChanged("codi_departamento_setor");
                }
            }
        }
        private global::System.Int16 _codi_departamento_setor;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String nome_departamento_setor
        {
            get
            {
                return _nome_departamento_setor;
            }
            set
            {
                ReportPropertyChanging("nome_departamento_setor");
                _nome_departamento_setor = StructuralObject.SetValidValue(value, true, "nome_departamento_setor");
                ReportPropertyChanged("nome_departamento_setor");
            }
        }
        private global::System.String _nome_departamento_setor;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16? codi_conta_operacional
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
        private global::System.Int16? _codi_conta_operacional;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16? codi_centro_custo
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
        private global::System.Int16? _codi_centro_custo;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_salario_base
        {
            get
            {
                return _nume_conta_salario_base;
            }
            set
            {
                ReportPropertyChanging("nume_conta_salario_base");
                _nume_conta_salario_base = StructuralObject.SetValidValue(value, "nume_conta_salario_base");
                ReportPropertyChanged("nume_conta_salario_base");
            }
        }
        private global::System.Int32 _nume_conta_salario_base;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_outros_proventos
        {
            get
            {
                return _nume_conta_outros_proventos;
            }
            set
            {
                ReportPropertyChanging("nume_conta_outros_proventos");
                _nume_conta_outros_proventos = StructuralObject.SetValidValue(value, "nume_conta_outros_proventos");
                ReportPropertyChanged("nume_conta_outros_proventos");
            }
        }
        private global::System.Int32 _nume_conta_outros_proventos;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 nume_conta_pro_labore
        {
            get
            {
                return _nume_conta_pro_labore;
            }
            set
            {
                ReportPropertyChanging("nume_conta_pro_labore");
                _nume_conta_pro_labore = StructuralObject.SetValidValue(value, "nume_conta_pro_labore");
                ReportPropertyChanged("nume_conta_pro_labore");
            }
        }
        private global::System.Int16 _nume_conta_pro_labore;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_salario_familia
        {
            get
            {
                return _nume_conta_salario_familia;
            }
            set
            {
                ReportPropertyChanging("nume_conta_salario_familia");
                _nume_conta_salario_familia = StructuralObject.SetValidValue(value, "nume_conta_salario_familia");
                ReportPropertyChanged("nume_conta_salario_familia");
            }
        }
        private global::System.Int32 _nume_conta_salario_familia;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_ferias
        {
            get
            {
                return _nume_conta_ferias;
            }
            set
            {
                ReportPropertyChanging("nume_conta_ferias");
                _nume_conta_ferias = StructuralObject.SetValidValue(value, "nume_conta_ferias");
                ReportPropertyChanged("nume_conta_ferias");
            }
        }
        private global::System.Int32 _nume_conta_ferias;
        
        [System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nume_conta_decimo_terceiro
        {
            get
            {
                return _nume_conta_decimo_terceiro;
            }
            set
            {
                ReportPropertyChanging("nume_conta_decimo_terceiro");
                _nume_conta_decimo_terceiro = StructuralObject.SetValidValue(value, "nume_conta_decimo_terceiro");
                ReportPropertyChanged("nume_conta_decimo_terceiro");
            }
        }
        private global::System.Int32 _nume_conta_decimo_terceiro;

        #endregion
        #region Propriedades de navegação
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_departamento_setorcash_centro_custo", "cash_centro_custo")]
        public cash_centro_custo cash_centro_custo
        {
            get
            {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("TitaniumModelo.geral_departamento_setorcash_centro_custo", "cash_centro_custo").Value;
            }
            set
            {
                ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("TitaniumModelo.geral_departamento_setorcash_centro_custo", "cash_centro_custo").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Data.Objects.DataClasses.EntityReference<cash_centro_custo> cash_centro_custoReference
        {
            get
            {
                return ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("TitaniumModelo.geral_departamento_setorcash_centro_custo", "cash_centro_custo");
            }
            set
            {
                if ((value != null))
                {
                    ((System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_centro_custo>("TitaniumModelo.geral_departamento_setorcash_centro_custo", "cash_centro_custo", value);
                }
            }
        }

        #endregion

    }
}
