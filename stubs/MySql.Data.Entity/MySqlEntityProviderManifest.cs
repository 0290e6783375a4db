// Stand-in for the MySQL provider of System.Data.Entity (EF4): the provider manifest. The store types come from the
// embedded ProviderManifest.xml; GetEdmType/GetStoreType map between them and the EDM primitive types.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Metadata.Edm;
using System.Linq;
using System.Xml;

namespace MySql.Data.Entity
{
    public sealed class MySqlEntityProviderManifest : DbXmlEnabledProviderManifest
    {
        private const char EscapeChar = '~';
        private readonly Dictionary<string, PrimitiveType> storeTypes;

        public MySqlEntityProviderManifest() : base(ReadManifest())
        {
            storeTypes = GetStoreTypes().ToDictionary(t => t.Name, StringComparer.OrdinalIgnoreCase);
        }

        private static XmlReader ReadManifest() =>
            XmlReader.Create(typeof(MySqlEntityProviderManifest).Assembly.GetManifestResourceStream("MySql.Data.Entity.ProviderManifest.xml"));

        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new ProviderIncompatibleException("The MySQL provider stand-in holds no " + informationType + ".");
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var store = (PrimitiveType)storeType.EdmType;
            var edm = PrimitiveType.GetEdmPrimitiveType(store.PrimitiveTypeKind);
            Facet f;
            switch (store.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    bool fixedLength = store.Name == "char";
                    if ((store.Name == "varchar" || fixedLength) && storeType.Facets.TryGetValue("MaxLength", false, out f) && !f.IsUnbounded && f.Value != null)
                        return TypeUsage.CreateStringTypeUsage(edm, true, fixedLength, (int)f.Value);
                    return TypeUsage.CreateStringTypeUsage(edm, true, fixedLength);
                case PrimitiveTypeKind.Decimal:
                    Facet s;
                    if (storeType.Facets.TryGetValue("Precision", false, out f) && f.Value != null && !f.IsUnbounded
                        && storeType.Facets.TryGetValue("Scale", false, out s) && s.Value != null && !s.IsUnbounded)
                        return TypeUsage.CreateDecimalTypeUsage(edm, (byte)f.Value, (byte)s.Value);
                    return TypeUsage.CreateDecimalTypeUsage(edm);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(edm, null);
                case PrimitiveTypeKind.Time:
                    return TypeUsage.CreateTimeTypeUsage(edm, null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            Facet f;
            switch (kind)
            {
                case PrimitiveTypeKind.String:
                    if (edmType.Facets.TryGetValue("MaxLength", false, out f) && !f.IsUnbounded && f.Value != null && (int)f.Value <= 65535)
                        return TypeUsage.CreateStringTypeUsage(storeTypes["varchar"], true, false, (int)f.Value);
                    return TypeUsage.CreateStringTypeUsage(storeTypes["longtext"], true, false);
                case PrimitiveTypeKind.Decimal:
                    Facet s;
                    if (edmType.Facets.TryGetValue("Precision", false, out f) && f.Value != null && !f.IsUnbounded
                        && edmType.Facets.TryGetValue("Scale", false, out s) && s.Value != null && !s.IsUnbounded)
                        return TypeUsage.CreateDecimalTypeUsage(storeTypes["decimal"], (byte)f.Value, (byte)s.Value);
                    return TypeUsage.CreateDecimalTypeUsage(storeTypes["decimal"]);
                case PrimitiveTypeKind.Binary: return TypeUsage.CreateBinaryTypeUsage(storeTypes["longblob"], false);
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDateTimeTypeUsage(storeTypes["datetime"], null);
                case PrimitiveTypeKind.Time: return TypeUsage.CreateTimeTypeUsage(storeTypes["time"], null);
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(storeTypes["bool"]);
                case PrimitiveTypeKind.SByte: return TypeUsage.CreateDefaultTypeUsage(storeTypes["tinyint"]);
                case PrimitiveTypeKind.Byte: return TypeUsage.CreateDefaultTypeUsage(storeTypes["utinyint"]);
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(storeTypes["smallint"]);
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(storeTypes["int"]);
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(storeTypes["bigint"]);
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(storeTypes["double"]);
                case PrimitiveTypeKind.Single: return TypeUsage.CreateDefaultTypeUsage(storeTypes["float"]);
                default: throw new NotSupportedException("No MySQL store type for EDM type " + kind + ".");
            }
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = EscapeChar;
            return true;
        }

        public override string EscapeLikeArgument(string argument) =>
            argument.Replace("~", "~~").Replace("%", "~%").Replace("_", "~_");
    }
}
