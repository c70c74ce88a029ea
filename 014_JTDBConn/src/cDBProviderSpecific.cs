/*
 * Wraps three ADO.NET providers (OLE DB, OracleClient and SqlClient) behind one class, so callers
 * work through IDbConnection, IDbCommand and IDbDataAdapter fields. The s_providertype string
 * picks which concrete connection, command, adapter and parameter type is built and which type the
 * shared fields are cast back to. The needed order is: choose the provider type, open conn with
 * CreateJTConnection, build the adapter and commands with the CreateJT methods, add parameters,
 * then Fill or Update. The Fill and Update casts throw if the adapter was built under a different
 * provider type. TranslateSQL separately rewrites Oracle-flavoured SQL text when s_provider names
 * Access or SQL Server. The connection methods report failure as a returned message instead of
 * throwing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Web;
using System.Xml.XPath;

 
namespace JTDBConn
{
    public class cDBProviderSpecific
    {
        /// <summary>
        /// Provider family read by every method except TranslateSQL and the first
        /// CreateJTConnection overload; only "OLEDB", "Oracle.NET" and "SQLServer" are recognised,
        /// and any other value makes the dispatching methods do nothing or return null.
        /// </summary>
        protected string s_providertype;
        /// <summary>
        /// Target database read only by TranslateSQL; it is separate from s_providertype, so an OLE
        /// DB connection to Access is described by "OLEDB" here plus "MSAccess" in this field.
        /// </summary>
        protected string s_provider;
        /// <summary>
        /// The open connection shared by all methods; each CreateJTConnection call replaces it
        /// without closing the previous one.
        /// </summary>
        protected IDbConnection conn;
        protected IDbCommand selectcommand;
        protected IDbCommand updatecommand;
        protected IDbCommand insertcommand;
        protected IDbCommand deletecommand;
        protected IDbCommand nonquerycommand;
        protected IDbCommand storedprocedurecommand;
        /// <summary>
        /// Built by CreateJTDataAdapter and cast back to the concrete adapter type by the Fill and
        /// Update methods, so it must be created under the same s_providertype.
        /// </summary>
        protected IDbDataAdapter DataAdapter;
        protected IDbTransaction jttransaction;
        /// <summary>
        /// Rewrites are plain case-sensitive substring replacements applied in sequence, so later
        /// steps see the output of earlier ones. For providers other than MSAccess and SQLServer
        /// the text is returned unchanged. Example: "select nvl(a,0) || b from t where d &lt;
        /// sysdate" becomes "select ISNULL(a,0) + b from t where d &lt; getdate()".
        /// </summary>
        public string TranslateSQL(string s_sql)
        {
            string s_sqlnew = s_sql;
            if ((s_provider == "MSAccess") || (s_provider == "SQLServer"))
            {
                // Every "||" is replaced, including any inside string literals.
                if (s_sqlnew.IndexOf("||") > -1)
                    s_sqlnew = s_sqlnew.Replace("||", "+");
                // The test ignores case, but only the three spellings below are replaced, so a
                // mixed form such as "nVl(" passes the test and stays as it is.
                if (s_sqlnew.ToUpper().IndexOf("NVL(") > -1)
                {
                    s_sqlnew = s_sqlnew.Replace("NVL(", "ISNULL(");
                    s_sqlnew = s_sqlnew.Replace("nvl(", "ISNULL(");
                    s_sqlnew = s_sqlnew.Replace("Nvl(", "ISNULL(");
                }
                // This also turns "dbms_lob.substr(" into "dbms_lob.substring(", which the
                // dbms_lob step further down turns back before adding its prefix.
                if (s_sqlnew.IndexOf("substr(") > -1)
                    s_sqlnew = s_sqlnew.Replace("substr(", "substring(");
                // The leading space is required, so "(length(x)" or ",length(x)" is not rewritten.
                if (s_sqlnew.IndexOf(" length(") > -1)
                    s_sqlnew = s_sqlnew.Replace(" length(", " len(");
                if (s_sqlnew.IndexOf("sysdate") > -1)
                    s_sqlnew = s_sqlnew.Replace("sysdate", "getdate()");
                // Each package rewrite swaps the dot for an underscore. A shorter pattern further
                // down, such as "gardeto_fakt.Invoice", therefore cannot match text already rewritten
                // and add a second "dbo." prefix.
                if (s_sqlnew.IndexOf("gardeto_util.styring_navn") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_util.styring_navn", "dbo.gardeto_util_styring_navn");
                if (s_sqlnew.IndexOf("gardeto_fakt.CheckValidLeaseData") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_fakt.CheckValidLeaseData", "dbo.gardeto_fakt_CheckValidLeaseData");
                if (s_sqlnew.IndexOf("gardeto_fakt.CheckValidInvoiceBase") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_fakt.CheckValidInvoiceBase", "dbo.gardeto_fakt_CheckValidInvoiceBase");
                if (s_sqlnew.IndexOf("gardeto_fakt.InvoiceStandardGen") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_fakt.InvoiceStandardGen", "dbo.gardeto_fakt_InvoiceStandardGen");
                if (s_sqlnew.IndexOf("gardeto_fakt.InvoiceStandardInv") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_fakt.InvoiceStandardInv", "dbo.gardeto_fakt_InvoiceStandardInv");
                if (s_sqlnew.IndexOf("gardeto_fakt.GenerateInvoice") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_fakt.GenerateInvoice", "dbo.gardeto_fakt_GenerateInvoice");
                if (s_sqlnew.IndexOf("gardeto_fakt.Invoice") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_fakt.Invoice", "dbo.gardeto_fakt_Invoice");
                // Runs after "gardeto_fakt.CheckValidInvoiceBase" has become
                // "gardeto_fakt_CheckValidInvoiceBase", so it only matches the plain name.
                if (s_sqlnew.IndexOf("gardeto_fakt.CheckValidInvoice") > -1)
                    s_sqlnew = s_sqlnew.Replace("gardeto_fakt.CheckValidInvoice", "dbo.gardeto_fakt_CheckValidInvoice");
                if (s_sqlnew.IndexOf("dbms_lob.getlength") > -1)
                    s_sqlnew = s_sqlnew.Replace("dbms_lob.getlength", "dbo.dbms_lob_getlength");
                // The test sees the "dbms_lob.substring(" form made by the substr step, because
                // that form still contains "dbms_lob.substr". Example: "dbms_lob.substr(c,10,1)"
                // becomes "dbms_lob.substring(c,10,1)" earlier, then "dbo.dbms_lob_substr(c,10,1)"
                // here.
                if (s_sqlnew.IndexOf("dbms_lob.substr") > -1)
                    s_sqlnew = s_sqlnew.Replace("dbms_lob.substring(", "dbms_lob.substr(").Replace("dbms_lob.substr", "dbo.dbms_lob_substr");
                if (s_sqlnew.IndexOf("jobt_dbpk.is_number") > -1)
                    s_sqlnew = s_sqlnew.Replace("jobt_dbpk.is_number", "dbo.jobt_dbpk_is_number");
                if (s_sqlnew.IndexOf("jobt_dbpk.finnutstyrkode") > -1)
                    s_sqlnew = s_sqlnew.Replace("jobt_dbpk.finnutstyrkode", "dbo.jobt_dbpk_finnutstyrkode");
                // Handle timestamp, duplicate field name in SQLServer
                if (s_sqlnew.IndexOf("TIMESTAMP,") > -1)
                    s_sqlnew = s_sqlnew.Replace("TIMESTAMP,", "TIMESTAMP_FIELD,");
                // The keyword is renamed only when a comma, space or equals sign follows it.
                // "SELECT TIMESTAMP, ID" becomes "SELECT TIMESTAMP_FIELD, ID", while "TIMESTAMP)"
                // or "TIMESTAMP" at the end of the text is left alone.
                if (s_sqlnew.IndexOf("TIMESTAMP ") > -1)
                    s_sqlnew = s_sqlnew.Replace("TIMESTAMP ", "TIMESTAMP_FIELD ");
                if (s_sqlnew.IndexOf("TIMESTAMP=") > -1)
                    s_sqlnew = s_sqlnew.Replace("TIMESTAMP=", "TIMESTAMP_FIELD=");
                if (s_sqlnew.IndexOf("timestamp,") > -1)
                    s_sqlnew = s_sqlnew.Replace("timestamp,", "timestamp_field,");
                if (s_sqlnew.IndexOf("timestamp ") > -1)
                    s_sqlnew = s_sqlnew.Replace("timestamp ", "timestamp_field ");
                if (s_sqlnew.IndexOf("timestamp=") > -1)
                    s_sqlnew = s_sqlnew.Replace("timestamp=", "timestamp_field=");
                // Turns Oracle's parenthesised subquery insert into a bare INSERT ... SELECT.
                // "INSERT INTO t (a)(SELECT a FROM u)" becomes "INSERT INTO t (a)SELECT a FROM u"
                // after the replacement, and then the last character, the closing parenthesis, is
                // dropped.
                if (s_sqlnew.IndexOf("INSERT INTO") > -1)
                {
                    if (s_sqlnew.IndexOf(")(SELECT") > -1)
                    {
                        s_sqlnew = s_sqlnew.Replace(")(SELECT", ")SELECT");
                        // Removes whatever the final character is, so the statement must end with
                        // the subquery's closing parenthesis with no trailing space or semicolon.
                        s_sqlnew = s_sqlnew.Substring(0, s_sqlnew.Length - 1);
                    }
                    if (s_sqlnew.IndexOf(") (SELECT") > -1)
                    {
                        s_sqlnew = s_sqlnew.Replace(") (SELECT", ")SELECT");
                        // If both the spaced and unspaced forms occur, each block trims one
                        // character, so two are removed in all.
                        s_sqlnew = s_sqlnew.Substring(0, s_sqlnew.Length - 1);
                    }

                }
            }
            return s_sqlnew;
        }

        /// <summary>
        /// Sends inserts, updates and deletes for the given rows through DataAdapter. It needs
        /// CreateJTDataAdapter to have run with the same provider type, or the cast throws. An
        /// unrecognised provider type does nothing.
        /// </summary>
        public void UpdateDataAdapter(DataRow[] datarows)
        {
            if (s_providertype == "OLEDB")
            {
                // The cast gives access to the typed Update(DataRow[]) overload, which
                // IDbDataAdapter does not declare.
                OleDbDataAdapter oledbda = (OleDbDataAdapter)DataAdapter;
                oledbda.Update(datarows);
            }
            else if (s_providertype == "Oracle.NET")
            {
                OracleDataAdapter odpda = (OracleDataAdapter)DataAdapter;
                odpda.Update(datarows);
            }
            else if (s_providertype == "SQLServer")
            {
                SqlDataAdapter sqlda = (SqlDataAdapter)DataAdapter;
                sqlda.Update(datarows);
            }
        }

        /// <summary>
        /// Loads the adapter's select result into the named table of ds, creating the table if it
        /// is absent. As with the other Fill overloads, the adapter's type must match
        /// s_providertype.
        /// </summary>
        public void FillDataAdapter(DataSet ds, string s_tablename)
        {
            if (s_providertype == "OLEDB")
            {
                selectcommand.Connection.State.ToString();
                OleDbDataAdapter oledbda = (OleDbDataAdapter)DataAdapter;
                oledbda.Fill(ds, s_tablename);
            }
            else if (s_providertype == "Oracle.NET")
            {
                OracleDataAdapter odpda = (OracleDataAdapter)DataAdapter;
                odpda.Fill(ds, s_tablename);
            }
            else if (s_providertype == "SQLServer")
            {
                SqlDataAdapter sqlda = (SqlDataAdapter)DataAdapter;
                sqlda.Fill(ds, s_tablename);
            }

        }
        /// <summary>
        /// Fills ds without a table name, so the adapter's default table naming applies.
        /// </summary>
        public void FillDataAdapter(DataSet ds)
        {
            if (s_providertype == "OLEDB")
            {
                OleDbDataAdapter oledbda = (OleDbDataAdapter)DataAdapter;
                oledbda.Fill(ds);
            }
            else if (s_providertype == "Oracle.NET")
            {
                OracleDataAdapter odpda = (OracleDataAdapter)DataAdapter;
                odpda.Fill(ds);
            }
            else if (s_providertype == "SQLServer")
            {
                SqlDataAdapter sqlda = (SqlDataAdapter)DataAdapter;
                sqlda.Fill(ds);
            }
        }
        /// <summary>
        /// Fills a single DataTable directly instead of a DataSet.
        /// </summary>
        public void FillDataAdapter(DataTable dt)
        {
            if (s_providertype == "OLEDB")
            {
                OleDbDataAdapter oledbda = (OleDbDataAdapter)DataAdapter;
                oledbda.Fill(dt);
            }
            else if (s_providertype == "Oracle.NET")
            {
                OracleDataAdapter odpda = (OracleDataAdapter)DataAdapter;
                odpda.Fill(dt);
            }
            else if (s_providertype == "SQLServer")
            {
                SqlDataAdapter sqlda = (SqlDataAdapter)DataAdapter;
                sqlda.Fill(dt);
            }
        }
  
        /// <summary>
        /// Dispatches on the dbprovidertype argument, not on the field, and leaves s_providertype
        /// unchanged. The other methods do not recognise "ACE.OLEDB", so after this branch the
        /// field must hold "OLEDB" for the Fill, Close and command methods to act on the
        /// connection. Returns "OK" or the exception message.
        /// </summary>
        public string CreateJTConnection(string jtdb, string dbprovider, string dbprovidertype)
        {
            string s_return = "OK";
            try
            {
                // Under the OLE DB branches, MSAccess and MSExcel treat jtdb as a file path.
                // SQLServer treats it as a raw fragment such as "Data Source=srv;Initial
                // Catalog=db". Any other provider name is used as the OLE DB provider itself, with
                // jtdb as the data source when it is not empty.
                if (dbprovidertype == "OLEDB")
                {
                    conn = new OleDbConnection();
                    if (dbprovider == "MSAccess")
                        conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + jtdb; 
                    else if (dbprovider == "MSExcel")
                        conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + jtdb +
                                                "; Jet OLEDB:Engine Type=5;Extended Properties=Excel 8.0;";
                    else if (dbprovider == "SQLServer")
                        conn.ConnectionString = "Provider=SQLOLEDB;" + jtdb + ";Integrated Security=SSPI;";
                    else if (jtdb != "")
                        conn.ConnectionString = "Provider=" + dbprovider + ";MultipleActiveResultSets=True;Data Source=" + jtdb + ";OSAuthent=1";
                    else
                        conn.ConnectionString = "Provider=" + dbprovider + ";OSAuthent=1";
                }
                else if (dbprovidertype == "ACE.OLEDB")
                {
                    conn = new OleDbConnection();
                    if (dbprovider == "MSAccess")
                        conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + jtdb; 
                    else if (dbprovider == "MSExcel")
                        conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + jtdb +
                                                "; Jet OLEDB:Engine Type=5;Extended Properties=Excel 8.0;";
                    else if (dbprovider == "SQLServer")
                        conn.ConnectionString = "Provider=SQLOLEDB;" + jtdb + ";Integrated Security=SSPI;";
                    else if (jtdb != "")
                        conn.ConnectionString = "Provider=" + dbprovider + ";MultipleActiveResultSets=True;Data Source=" + jtdb + ";OSAuthent=1";
                    else
                        conn.ConnectionString = "Provider=" + dbprovider + ";OSAuthent=1";
                }
                else if (dbprovidertype == "Oracle.NET")
                {
                    // jtdb is the data source name here, with integrated security; an empty jtdb
                    // leaves only the security setting.
                    conn = new OracleConnection();
                    if (jtdb != "")
                        conn.ConnectionString = "Data Source=" + jtdb + ";Integrated Security=yes";
                    else
                        conn.ConnectionString = "Integrated Security=yes";
                }
                else if (dbprovidertype == "SQLServer")
                {
                    // For SqlClient, jtdb is appended verbatim as connection-string pairs, so it
                    // must already be in key=value form.
                    conn = new SqlConnection();
                    if (jtdb != "")
                        conn.ConnectionString = "Persist Security Info=False;Integrated Security=true;" + jtdb;
                    else
                        conn.ConnectionString = "OSAuthent=1";
                }
                // Only the first connection string is recorded in cActiveConn; later calls leave
                // it as it is. It is recorded before Open, so a string whose Open fails can still
                // be stored.
                if (cActiveConn.ConnectionString == null || cActiveConn.ConnectionString.Length == 0)
                {
                    cActiveConn.ConnectionString = conn.ConnectionString;
                }
                // A failure here, or a null conn when no branch matched, is caught below and
                // returned as the message.
                conn.Open();
            }
            catch (Exception e)
            {
                s_return = e.Message;
            }
            return s_return;
        }
        /// <summary>
        /// Unlike the other overload, this one dispatches on the s_providertype field. User and
        /// password are quoted as connection string values. Returns "OK" or the exception message.
        /// </summary>
        public string CreateJTConnection(string jtuser, string jtdb, string jtpassword, string dbprovider)
        {
            string s_return = "OK";
            try
            {
                // Only plain "OLEDB" is handled here; there is no ACE or MSExcel branch. For
                // MSAccess the user and password are not placed in the string.
                if (s_providertype == "OLEDB")
                {
                    conn = new OleDbConnection();
                    if (dbprovider == "MSAccess")
                        conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + jtdb; 
                    else if (dbprovider == "SQLServer")
                        conn.ConnectionString = "Provider=SQLOLEDB;" + jtdb + ";" + ConnPair("User id", jtuser) + ";" + ConnPair("Password", jtpassword) + ";";
                    else
                        conn.ConnectionString = "Provider=" + dbprovider + ";MultipleActiveResultSets=True;" + ConnPair("User ID", jtuser) +
                                                ";Data Source=" + jtdb + ";" + ConnPair("Password", jtpassword);
                }
                else if (s_providertype == "Oracle.NET")
                {
                    conn = new OracleConnection();
                    conn.ConnectionString = ConnPair("User ID", jtuser) + ";Data Source=" + jtdb + ";" + ConnPair("Password", jtpassword);
                }
                else if (s_providertype == "SQLServer")
                {
                    conn = new SqlConnection();
                    if (jtdb != "")
                        conn.ConnectionString = "Persist Security Info=False;" + ConnPair("User ID", jtuser) + ";" + ConnPair("Password", jtpassword) + ";" + jtdb;
                    else
                        conn.ConnectionString = "OSAuthent=1";
                }
                // Same first-connection recording as in the other overload.
                if (cActiveConn.ConnectionString == null || cActiveConn.ConnectionString.Length == 0)
                {
                    cActiveConn.ConnectionString = conn.ConnectionString;
                }
                conn.Open();
            }
            catch (Exception e)
            {
                s_return = e.Message;
            }
            return s_return;
        }
        /// <summary>
        /// Casts conn to the type named by s_providertype and closes it. If conn is null the call
        /// throws, and the message is returned instead of "OK". If s_providertype is not
        /// recognised, nothing is closed and "OK" is still returned.
        /// </summary>
        public string CloseJTConnection()
        {
            string s_return = "OK";
            try
            {
                if (s_providertype == "OLEDB")
                {
                    OleDbConnection oledbconn = (OleDbConnection)conn;
                    oledbconn.Close();
                }
                else if (s_providertype == "Oracle.NET")
                {
                    OracleConnection oraconn = (OracleConnection)conn;
                    oraconn.Close();
                }
                else if (s_providertype == "SQLServer")
                {
                    SqlConnection sqlconn = (SqlConnection)conn;
                    sqlconn.Close();
                }
            }
            catch (Exception e)
            {
                s_return = e.Message;
            }
            return s_return;
        }

        /// <summary>
        /// Returns a new command that is not attached to conn or to any transaction; the caller
        /// must set its Connection. Returns null for an unrecognised provider type.
        /// </summary>
        public IDbCommand CreateNewCommand()
        {
            IDbCommand dbc = null;
            if (s_providertype == "OLEDB")
            {
                dbc = new OleDbCommand();
            }
            else if (s_providertype == "Oracle.NET")
            {
                dbc = new OracleCommand();
            }
            else if (s_providertype == "SQLServer")
            {
                dbc = new SqlCommand();
            }
            return dbc;
        }
        /// <summary>
        /// Replaces selectcommand with a fresh, unconnected command. An unrecognised provider type
        /// leaves the previous command in place. The other CreateJT command builders follow the
        /// same pattern for their own fields.
        /// </summary>
        public void CreateJTSelectCommand()
        {
            if (s_providertype == "OLEDB")
            {
                selectcommand = new OleDbCommand();
            }
            else if (s_providertype == "Oracle.NET")
            {
                selectcommand = new OracleCommand();
            }
            else if (s_providertype == "SQLServer")
            {
                selectcommand = new SqlCommand();
            }
        }
        public void CreateJTUpdateCommand()
        {
            if (s_providertype == "OLEDB")
            {
                updatecommand = new OleDbCommand();
            }
            else if (s_providertype == "Oracle.NET")
            {
                updatecommand = new OracleCommand();
            }
            else if (s_providertype == "SQLServer")
            {
                updatecommand = new SqlCommand();
            }
        }
        public void CreateJTInsertCommand()
        {
            if (s_providertype == "OLEDB")
            {
                insertcommand = new OleDbCommand();
            }
            else if (s_providertype == "Oracle.NET")
            {
                insertcommand = new OracleCommand();
            }
            else if (s_providertype == "SQLServer")
            {
                insertcommand = new SqlCommand();
            }
        }
        public void CreateStoredProcedureCommand()
        {
            if (s_providertype == "OLEDB")
            {
                storedprocedurecommand = new OleDbCommand();
            }
            else if (s_providertype == "Oracle.NET")
            {
                storedprocedurecommand = new OracleCommand();
            }
            else if (s_providertype == "SQLServer")
            {
                storedprocedurecommand = new SqlCommand();
            }
        }
        public void CreateJTNonQueryCommand()
        {
            if (s_providertype == "OLEDB")
            {
                nonquerycommand = new OleDbCommand();
            }
            else if (s_providertype == "Oracle.NET")
            {
                nonquerycommand = new OracleCommand();
            }
            else if (s_providertype == "SQLServer")
            {
                nonquerycommand = new SqlCommand();
            }
        }
        public void CreateJTDeleteCommand()
        {
            if (s_providertype == "OLEDB")
            {
                deletecommand = new OleDbCommand();
            }
            else if (s_providertype == "Oracle.NET")
            {
                deletecommand = new OracleCommand();
            }
            else if (s_providertype == "SQLServer")
            {
                deletecommand = new SqlCommand();
            }
        }
        /// <summary>
        /// Must run before any Fill or Update call, and under the same s_providertype, because
        /// those methods cast DataAdapter to the matching concrete type.
        /// </summary>
        public void CreateJTDataAdapter()
        {
            if (s_providertype == "OLEDB")
            {
                DataAdapter = new OleDbDataAdapter();
            }
            else if (s_providertype == "Oracle.NET")
            {
                DataAdapter = new OracleDataAdapter();
            }
            else if (s_providertype == "SQLServer")
            {
                DataAdapter = new SqlDataAdapter();
            }
        }

        /// <summary>
        /// Type names are matched case-sensitively, and any unknown name falls back to VarChar.
        /// There is no "number" case here, so "number" also becomes VarChar, unlike the Oracle and
        /// SQL Server maps.
        /// </summary>
        public OleDbType GetOLEDBParType(string s_type)
        {
            OleDbType oledbtype;
            if (s_type == "varchar2")
                oledbtype = OleDbType.VarChar;
            else if (s_type == "int")
                oledbtype = OleDbType.Integer;
            else if (s_type == "double")
                oledbtype = OleDbType.Double;
            else if (s_type == "date")
                oledbtype = OleDbType.Date;
            else if (s_type == "bigint")
                oledbtype = OleDbType.BigInt;
            else if (s_type == "blob")
                oledbtype = OleDbType.Binary;
            else
                oledbtype = OleDbType.VarChar;
            return oledbtype;
        }
        /// <summary>
        /// "bigint" maps to Number in this map, while the OLE DB and SQL Server maps use a 64-bit
        /// type.
        /// </summary>
        public OracleType GetOracleNETParType(string s_type)
        {
            OracleType odbtype;
            if (s_type == "varchar2")
                odbtype = OracleType.VarChar;
            else if (s_type == "int")
                odbtype = OracleType.Int32;
            else if (s_type == "number")
                odbtype = OracleType.Number;
            else if (s_type == "double")
                odbtype = OracleType.Double;
            else if (s_type == "date")
                odbtype = OracleType.DateTime;
            else if (s_type == "bigint")
                odbtype = OracleType.Number;
            else if (s_type == "blob")
                odbtype = OracleType.Blob;
            else
                odbtype = OracleType.VarChar;
            return odbtype;
        }
        /// <summary>
        /// Used by CreateNewParameter for the SqlClient branch. "number" and "double" both map to
        /// Float, and "blob" maps to Image.
        /// </summary>
        public SqlDbType GetOracleSqlParType(string s_type)
        {
            SqlDbType sqldbtype;
            if (s_type == "varchar2")
                sqldbtype = SqlDbType.VarChar;
            else if (s_type == "int")
                sqldbtype = SqlDbType.Int;
            else if (s_type == "number")
                sqldbtype = SqlDbType.Float;
            else if (s_type == "double")
                sqldbtype = SqlDbType.Float;
            else if (s_type == "date")
                sqldbtype = SqlDbType.DateTime;
            else if (s_type == "bigint")
                sqldbtype = SqlDbType.BigInt;
            else if (s_type == "blob")
                sqldbtype = SqlDbType.Image;
            else
                sqldbtype = SqlDbType.VarChar;
            return sqldbtype;
    }

        /// <summary>
        /// Adds a typed parameter to dbc and returns it. s_col is the source column the adapter
        /// reads the value from during Update. dbc must be the concrete command type for
        /// s_providertype, or the cast throws. dbc is only read, never reassigned, despite being
        /// passed by ref. Returns null and adds nothing for an unrecognised provider type.
        /// </summary>
        public IDbDataParameter CreateNewParameter(ref IDbCommand dbc, string s_name, string s_type, int i_size, string s_col)
        {
            IDbDataParameter parameter = null;
            if (s_providertype == "OLEDB")
            {
                parameter = ((OleDbCommand)dbc).Parameters.Add(s_name, GetOLEDBParType(s_type), i_size, s_col);
            }
            else if (s_providertype == "Oracle.NET")
            {
                parameter = ((OracleCommand)dbc).Parameters.Add(s_name, GetOracleNETParType(s_type), i_size, s_col);
            }
            else if (s_providertype == "SQLServer")
            {
                parameter = ((SqlCommand)dbc).Parameters.Add(s_name, GetOracleSqlParType(s_type), i_size, s_col);
            }
            return parameter;
        }

        /// <summary>
        /// Formats one key=value pair using DbConnectionStringBuilder's escaping, so a value with
        /// separators cannot split into extra keys. For example, the password a;b is written as
        /// Password="a;b" rather than ending the pair at the semicolon.
        /// </summary>
        protected static string ConnPair(string key, string value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(sb, key, value);
            return sb.ToString();
        }
    }
}
