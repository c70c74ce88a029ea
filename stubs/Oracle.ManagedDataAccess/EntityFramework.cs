// Stand-in for Oracle.ManagedDataAccess.EntityFramework (the Oracle managed provider's Entity
// Framework 6 services). The connection factory and provider services below work on the
// stand-in client classes (Client.cs), which hand on to MySqlConnector and a local MariaDB in
// sql_mode=ORACLE; SQL is written by SqlGenerator.cs.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Xml;
using Oracle.ManagedDataAccess.Client;

namespace Oracle.ManagedDataAccess.EntityFramework
{
    /// <summary>
    /// Makes the connection for a context whose name matches no configured connection string:
    /// a name is taken as the Oracle data source, a text holding '=' as a whole connection string.
    /// </summary>
    public class OracleConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            if (nameOrConnectionString != null && nameOrConnectionString.Contains("="))
            {
                return new OracleConnection(nameOrConnectionString);
            }
            return new OracleConnection("Data Source=" + nameOrConnectionString);
        }
    }

    public sealed class EFOracleProviderServices : DbProviderServices
    {
        public static readonly EFOracleProviderServices Instance = new EFOracleProviderServices();

        private EFOracleProviderServices() { }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            bool wasClosed = connection.State != System.Data.ConnectionState.Open;
            if (wasClosed)
            {
                connection.Open();
            }
            try
            {
                return connection.ServerVersion;
            }
            finally
            {
                if (wasClosed)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// An Oracle schema exists for Entity Framework's initializer when the connection opens;
        /// a connection that fails to open reports its own error.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, System.Data.Entity.Core.Metadata.Edm.StoreItemCollection storeItemCollection)
        {
            GetDbProviderManifestToken(connection);
            return true;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new OracleProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            OracleCommand command = new OracleCommand();
            List<DbParameter> parameters;
            command.CommandText = SqlGenerator.Generate(commandTree, out parameters);
            command.CommandType = commandTree is DbFunctionCommandTree ? System.Data.CommandType.StoredProcedure : System.Data.CommandType.Text;
            foreach (KeyValuePair<string, TypeUsage> parameter in commandTree.Parameters)
            {
                OracleParameter oracleParameter = new OracleParameter();
                oracleParameter.ParameterName = parameter.Key;
                oracleParameter.DbType = OracleProviderManifest.GetDbType(parameter.Value);
                command.Parameters.Add(oracleParameter);
            }
            foreach (DbParameter parameter in parameters)
            {
                command.Parameters.Add(parameter);
            }
            return CreateCommandDefinition(command);
        }
    }

    /// <summary>The Oracle column types the models map to, and their EDM counterparts.</summary>
    internal sealed class OracleProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// This manifest lists only these store types, while the Oracle provider's own manifest
        /// also has types such as char, nclob and timestamp, so a column declared with one of those
        /// has no entry here.
        /// </summary>
        private const string ManifestXml =
            "<ProviderManifest Namespace=\"Oracle\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>" +
            "<Type Name=\"number\" PrimitiveTypeKind=\"Decimal\"><FacetDescriptions><Precision Minimum=\"1\" Maximum=\"38\" DefaultValue=\"38\" Constant=\"false\" /><Scale Minimum=\"0\" Maximum=\"38\" DefaultValue=\"0\" Constant=\"false\" /></FacetDescriptions></Type>" +
            "<Type Name=\"bool\" PrimitiveTypeKind=\"Boolean\" />" +
            "<Type Name=\"int16\" PrimitiveTypeKind=\"Int16\" />" +
            "<Type Name=\"int32\" PrimitiveTypeKind=\"Int32\" />" +
            "<Type Name=\"int64\" PrimitiveTypeKind=\"Int64\" />" +
            "<Type Name=\"binary_float\" PrimitiveTypeKind=\"Single\" />" +
            "<Type Name=\"binary_double\" PrimitiveTypeKind=\"Double\" />" +
            "<Type Name=\"varchar2\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength Minimum=\"1\" Maximum=\"4000\" DefaultValue=\"4000\" Constant=\"false\" /><Unicode DefaultValue=\"false\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"nvarchar2\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength Minimum=\"1\" Maximum=\"2000\" DefaultValue=\"2000\" Constant=\"false\" /><Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"clob\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength DefaultValue=\"2147483647\" Constant=\"true\" /><Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"date\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision DefaultValue=\"0\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"raw\" PrimitiveTypeKind=\"Binary\"><FacetDescriptions><MaxLength Minimum=\"1\" Maximum=\"2000\" DefaultValue=\"2000\" Constant=\"false\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"blob\" PrimitiveTypeKind=\"Binary\"><FacetDescriptions><MaxLength DefaultValue=\"2147483647\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"guid\" PrimitiveTypeKind=\"Guid\" />" +
            "</Types></ProviderManifest>";

        private static readonly Dictionary<PrimitiveTypeKind, string> StoreTypeNames = new Dictionary<PrimitiveTypeKind, string>
        {
            { PrimitiveTypeKind.Boolean, "bool" },
            { PrimitiveTypeKind.Byte, "int16" },
            { PrimitiveTypeKind.SByte, "int16" },
            { PrimitiveTypeKind.Int16, "int16" },
            { PrimitiveTypeKind.Int32, "int32" },
            { PrimitiveTypeKind.Int64, "int64" },
            { PrimitiveTypeKind.Decimal, "number" },
            { PrimitiveTypeKind.Single, "binary_float" },
            { PrimitiveTypeKind.Double, "binary_double" },
            { PrimitiveTypeKind.DateTime, "date" },
            { PrimitiveTypeKind.Guid, "guid" },
        };

        public OracleProviderManifest() : base(XmlReader.Create(new StringReader(ManifestXml))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            PrimitiveType edmType = (PrimitiveType)((PrimitiveType)storeType.EdmType).GetEdmPrimitiveType();
            Facet facet;
            switch (edmType.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    bool isMax = storeType.EdmType.Name == "clob";
                    if (!isMax && storeType.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int)
                    {
                        return TypeUsage.CreateStringTypeUsage(edmType, storeType.EdmType.Name == "nvarchar2", false, (int)facet.Value);
                    }
                    return TypeUsage.CreateStringTypeUsage(edmType, storeType.EdmType.Name != "varchar2", false);
                case PrimitiveTypeKind.Binary:
                    if (storeType.EdmType.Name == "raw" && storeType.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int)
                    {
                        return TypeUsage.CreateBinaryTypeUsage(edmType, false, (int)facet.Value);
                    }
                    return TypeUsage.CreateBinaryTypeUsage(edmType, false);
                case PrimitiveTypeKind.Decimal:
                    Facet precision, scale;
                    if (storeType.Facets.TryGetValue("Precision", false, out precision) && precision.Value is byte
                        && storeType.Facets.TryGetValue("Scale", false, out scale) && scale.Value is byte)
                    {
                        return TypeUsage.CreateDecimalTypeUsage(edmType, (byte)precision.Value, (byte)scale.Value);
                    }
                    return TypeUsage.CreateDecimalTypeUsage(edmType);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(edmType, null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edmType);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveType primitive = (PrimitiveType)edmType.EdmType;
            Facet facet;
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    bool unicode = !edmType.Facets.TryGetValue("Unicode", false, out facet) || facet.IsUnbounded || facet.Value == null || (bool)facet.Value;
                    if (edmType.Facets.TryGetValue("MaxLength", false, out facet) && !facet.IsUnbounded && facet.Value is int && (int)facet.Value <= 4000)
                    {
                        return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["varchar2"], unicode, false, (int)facet.Value);
                    }
                    return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["clob"], true, false);
                case PrimitiveTypeKind.Binary:
                    if (edmType.Facets.TryGetValue("MaxLength", false, out facet) && !facet.IsUnbounded && facet.Value is int && (int)facet.Value <= 2000)
                    {
                        return TypeUsage.CreateBinaryTypeUsage(StoreTypeNameToStorePrimitiveType["raw"], false, (int)facet.Value);
                    }
                    return TypeUsage.CreateBinaryTypeUsage(StoreTypeNameToStorePrimitiveType["blob"], false);
                case PrimitiveTypeKind.Decimal:
                    Facet precision, scale;
                    if (edmType.Facets.TryGetValue("Precision", false, out precision) && precision.Value is byte
                        && edmType.Facets.TryGetValue("Scale", false, out scale) && scale.Value is byte)
                    {
                        return TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["number"], (byte)precision.Value, (byte)scale.Value);
                    }
                    return TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["number"], 38, 4);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["date"]);
                default:
                    string name;
                    if (StoreTypeNames.TryGetValue(primitive.PrimitiveTypeKind, out name))
                    {
                        return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
                    }
                    throw new NotSupportedException("The Oracle stand-in has no column type for " + primitive.Name + ".");
            }
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Only the store schema for database-first tooling is asked for here; code-first
            // models never read it, so there is none to give.
            throw new ProviderIncompatibleException("The Oracle stand-in has no store schema description (" + informationType + ").");
        }

        internal static System.Data.DbType GetDbType(TypeUsage type)
        {
            PrimitiveType primitive = type.EdmType as PrimitiveType;
            switch (primitive == null ? PrimitiveTypeKind.String : primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return System.Data.DbType.Boolean;
                case PrimitiveTypeKind.Byte: return System.Data.DbType.Byte;
                case PrimitiveTypeKind.Int16: return System.Data.DbType.Int16;
                case PrimitiveTypeKind.Int32: return System.Data.DbType.Int32;
                case PrimitiveTypeKind.Int64: return System.Data.DbType.Int64;
                case PrimitiveTypeKind.Decimal: return System.Data.DbType.Decimal;
                case PrimitiveTypeKind.Single: return System.Data.DbType.Single;
                case PrimitiveTypeKind.Double: return System.Data.DbType.Double;
                case PrimitiveTypeKind.DateTime: return System.Data.DbType.DateTime;
                case PrimitiveTypeKind.Binary: return System.Data.DbType.Binary;
                case PrimitiveTypeKind.Guid: return System.Data.DbType.Guid;
                default: return System.Data.DbType.String;
            }
        }
    }
}
