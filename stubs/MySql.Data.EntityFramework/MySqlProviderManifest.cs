// Part of the stand-in for the MySql.Data.EntityFramework package (see MySqlProviderServices.cs):
// the MySQL store types of ProviderManifest.xml and their EDM types.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace MySql.Data.EntityFramework
{
    public class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "5.5";

        public MySqlProviderManifest()
            : base(XmlReader.Create(typeof(MySqlProviderManifest).Assembly.GetManifestResourceStream("MySql.Data.EntityFramework.ProviderManifest.xml")))
        {
        }

        /// <summary>
        /// The store schema descriptions serve only model-generating tools, which are not supported.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            // The package returns the store schema definition and mapping readers here. This stub
            // throws for every information type.
            throw new ProviderIncompatibleException("The provider gives no " + informationType + ".");
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edmType = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            switch (storeType.EdmType.Name)
            {
                case "varchar":
                    int? maxLength = MaxLength(storeType);
                    if (maxLength.HasValue)
                        return TypeUsage.CreateStringTypeUsage(edmType, true, false, maxLength.Value);
                    return TypeUsage.CreateStringTypeUsage(edmType, true, false);
                case "text":
                    return TypeUsage.CreateStringTypeUsage(edmType, true, false);
                case "decimal":
                    return TypeUsage.CreateDecimalTypeUsage(edmType, FacetByte(storeType, "Precision", 10), FacetByte(storeType, "Scale", 0));
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edmType);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            switch (((PrimitiveType)edmType.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return StoreType("bool");
                case PrimitiveTypeKind.Byte: return StoreType("utinyint");
                case PrimitiveTypeKind.Int32: return StoreType("int");
                case PrimitiveTypeKind.Int64: return StoreType("bigint");
                case PrimitiveTypeKind.Single: return StoreType("float");
                case PrimitiveTypeKind.Double: return StoreType("double");
                case PrimitiveTypeKind.DateTime: return StoreType("datetime");
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["decimal"], FacetByte(edmType, "Precision", 10), FacetByte(edmType, "Scale", 0));
                case PrimitiveTypeKind.String:
                    int? length = MaxLength(edmType);
                    if (length <= 65535)
                        return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["varchar"], true, false, length.Value);
                    return StoreType("text");
                default:
                    throw new NotSupportedException("No MySQL store type for " + edmType.EdmType.Name + ".");
            }
        }

        TypeUsage StoreType(string name)
        {
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
        }

        static int? MaxLength(TypeUsage type)
        {
            Facet facet;
            if (type.Facets.TryGetValue("MaxLength", false, out facet) && !facet.IsUnbounded && facet.Value != null)
                return (int)facet.Value;
            return null;
        }

        static byte FacetByte(TypeUsage type, string name, byte defaultValue)
        {
            Facet facet;
            return type.Facets.TryGetValue(name, false, out facet) && facet.Value != null ? Convert.ToByte(facet.Value) : defaultValue;
        }
    }
}
