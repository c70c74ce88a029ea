using System;
using System.Linq;
using System.Data.Entity.Infrastructure;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Validation;
using DatabaseManager.Models;
using System.Threading;
using System.Security.Claims;

namespace DatabaseManager
{
    /*******************************************************//**
     * \brief Class, for creating DatabaseContext.
     * 
     * Creates a DatabaseContext using a connectionstring from
     * the webconfig. Replaces Data Source with the one from the
     * claimsprincipal if set.
     ***********************************************************/
    public class ContextFactory : IDbContextFactory<DravoRiaContext>
    {
        /// <summary>
        /// Log entries go to the logger named "DatabaseContext", so NLog rules must target that
        /// name to capture them.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetLogger("DatabaseContext");

        /*******************************************************//**
         * \brief Creates a Dravoria database context.
         * \return DravoRiaContext Newly generated database context.
         ***********************************************************/
        public DravoRiaContext Create()
        {
            /********** READ CONNECTIONSTRING FROM CONFIG **********/
            string connectionString = ConfigurationManager.AppSettings.Get("DefaultConnection");

            // The value read above is the name of an entry in connectionStrings, not a full
            // connection string.
            connectionString = CreateConnectionString(connectionString);

            DravoRiaContext ctx = new DravoRiaContext(connectionString);
            // Sends every SQL statement that Entity Framework generates to the debug log.
            ctx.Database.Log = s => logger.Debug(s);
            logger.Debug(String.Format("Created context with connection @ {0}", ctx.DatabaseName));
            return ctx;
        }

        /*******************************************************//**
         * \brief Creates connectionstring given from the webconfig.
         * \param string databaseConfiguration The configured magicstring.
         * \return string EntityConnectionString.
         * 
         * Replaces Data Source in the string with the one from the
         * claimsprincipal if set. If environment wasn't set in the
         * request the default setting of the application 
         * (databaseconfiguration) will be applied.
         ***********************************************************/
        private string CreateConnectionString(string databaseConfiguration)
        {
            /********** SET SPECIFIC DATABASE PRESET FROM LIST IN CLAIM IN PRINCIPAL **********/
            var userPrincipal = Thread.CurrentPrincipal as ClaimsPrincipal;
            // The "db" claim holds the data source to use for this user's request.
            string datasource = userPrincipal?.FindFirst("db")?.Value;
            if (string.IsNullOrWhiteSpace(datasource))
            {
                // Without a "db" claim, the connection string name is returned unchanged and
                // DbContext looks it up by name.
                return databaseConfiguration;
            }
            ConnectionStringSettings connectionSettings = ConfigurationManager.ConnectionStrings[databaseConfiguration];
            string conString = ConfigurationManager.ConnectionStrings[databaseConfiguration].ConnectionString;
            string findString = "Data Source=";
            int pos1 = conString.IndexOf(findString);
            // Searches from the start of "Data Source=" so that only the semicolon ending its
            // value counts.
            int pos2 = conString.IndexOf(";", pos1);
            string end = string.Empty;
            if(pos2 < 0)
            {
                // No semicolon means Data Source is the last setting, so its value runs to the end
                // of the string.
                end = conString.Substring(pos1 + findString.Length);
            }
            else
            {
                // Example: in "User Id=u;Data Source=OLD;Password=p", pos1 is 10, the value starts
                // at 22 and pos2 is 25, so the value is "OLD".
                end = conString.Substring(pos1 + findString.Length, pos2 - (pos1 + findString.Length));
            }
            
            // Every occurrence of the old value in the string is replaced by the data source from
            // the claim.
            conString = conString.Replace(end, datasource);
            return conString;
        }
    }
}
