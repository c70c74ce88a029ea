/*
 * Registers, in code, Entity Framework provider services for SQL Server and Oracle managed data
 * access, together with the Oracle ADO.NET provider factory.
 */
using System.Data.Entity.SqlServer;
using Oracle.ManagedDataAccess.Client;
using System.Data.Entity.Core.Common;
using System.Data.Common;
using Oracle.ManagedDataAccess.EntityFramework;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DatabaseManager
{
    public class EFConfiguration: System.Data.Entity.DbConfiguration
    {
        //Constructor for Configuration used with Entity Framework
        public EFConfiguration()
        {
            // Connection strings that are not named entries in the config file are turned into
            // connections by this factory, so they yield Oracle connections.
            SetDefaultConnectionFactory(new OracleConnectionFactory());
            SetProviderServices("System.Data.SqlClient", System.Data.Entity.SqlServer.SqlProviderServices.Instance);
            SetProviderServices("Oracle.ManagedDataAccess.Client", (DbProviderServices)EFOracleProviderServices.Instance);
            SetProviderFactory("Oracle.ManagedDataAccess.Client", (DbProviderFactory)OracleClientFactory.Instance);
        }
    }
}
