/*
 * Creates connections, commands, data adapters and parameters for the provider type that is set:
 * OLEDB and SQLServer objects are built here, and any other type is passed to the base class. The
 * objects go into inherited fields through the protected properties. CreateDataAdapter must run
 * before the Fill and Update methods, which cast the stored adapter back to its concrete class.
 * The OLEDB table fill also needs a select command with a connection. TranslateSQL separately
 * rewrites Oracle-style SQL for MSAccess or SQLServer targets, and it chooses by provider rather
 * than providerType. Connect and close failures come back as message strings, not exceptions.
 */
using System;
using System.Data;
using System.Data.OleDb; 
using System.Data.SqlClient;
using JTDBConn;

namespace CommonLibraries.DatabaseManager
{    
  /// <summary>
  /// Wraps either OLE DB or SqlClient objects behind the ADO.NET interfaces. The choice rests on
  /// providerType: "OLEDB" and "SQLServer" are built here, any other value ("Oracle.NET") is
  /// handed on to the twin in JTDBConn, whose fields the ones below are.
  /// </summary>
  public class DatabaseProvider : cDBProviderSpecific
  {
    /// <summary>
    /// Each property reads and writes an inherited field, so objects created here and those created
    /// by the base-class branches share the same storage.
    /// </summary>
    protected string providerType { get { return s_providertype; } set { s_providertype = value; } }
    protected string provider { get { return s_provider; } set { s_provider = value; } }
    protected IDbCommand selectCommand { get { return selectcommand; } set { selectcommand = value; } }
    protected IDbCommand updateCommand { get { return updatecommand; } set { updatecommand = value; } }
    protected IDbCommand insertCommand { get { return insertcommand; } set { insertcommand = value; } }
    protected IDbCommand deleteCommand { get { return deletecommand; } set { deletecommand = value; } }
    protected IDbCommand nonqueryCommand { get { return nonquerycommand; } set { nonquerycommand = value; } }
    protected IDbCommand storedProcedureCommand { get { return storedprocedurecommand; } set { storedprocedurecommand = value; } }
    protected IDbDataAdapter dataAdapter { get { return DataAdapter; } set { DataAdapter = value; } }
    protected IDbTransaction transaction { get { return jttransaction; } set { jttransaction = value; } }
     
    /// <summary>
    /// All rewrites are case-sensitive substring replacements applied in the order below, each on
    /// the output of the one before, so a later pattern can match text an earlier one produced. A
    /// guard that finds nothing only skips a Replace that would change nothing. SQL for any other
    /// provider comes back unchanged.
    /// </summary>
    public string TranslateSQL(string sql)
    {
       string strSQL = sql;
       
       if (provider == "MSAccess" || provider == "SQLServer") 
       {
          if (strSQL.IndexOf("||") > -1)
          {
             // Example: "a || b" becomes "a + b".
             strSQL = strSQL.Replace("||","+");
          }
          // The check ignores case, but only the spellings NVL(, nvl( and Nvl( are rewritten.
          if (strSQL.ToUpper().IndexOf("NVL(") > -1)
          {
             strSQL = strSQL.Replace("NVL(","ISNULL(");       
             strSQL = strSQL.Replace("nvl(","ISNULL(");
             strSQL = strSQL.Replace("Nvl(","ISNULL(");
          }
          if (strSQL.IndexOf("substr(") > -1)
          {
             strSQL = strSQL.Replace("substr(","substring(");             
             // Replacing substr( also turned dbms_lob.substr( into dbms_lob.substring(, and this
             // line puts it back. Trace: dbms_lob.substr(c,10,1) becomes
             // dbms_lob.substring(c,10,1), then dbms_lob.substr(c,10,1), and further down
             // dbo.dbms_lob_substr(c,10,1).
             strSQL = strSQL.Replace("dbms_lob.substring(","dbms_lob.substr(");
          }
          // The leading space is part of the pattern, so a length( that comes right after a
          // parenthesis or a comma is left as it is.
          if (strSQL.IndexOf(" length(") > -1)
          {
             strSQL = strSQL.Replace(" length("," len(");
          }
          // Only lowercase sysdate is matched, so SYSDATE passes through unchanged.
          if (strSQL.IndexOf("sysdate") > -1)
          {
             strSQL = strSQL.Replace("sysdate","getdate()");
          }          
          // Package-qualified names become dbo-prefixed names with the dot turned into an
          // underscore. For example, jobt_dbpk.is_number(x) becomes dbo.jobt_dbpk_is_number(x)
          // further down.
          if (strSQL.IndexOf("gardeto_util.styring_navn") > -1)
          {
             strSQL = strSQL.Replace("gardeto_util.styring_navn","dbo.gardeto_util_styring_navn");
          }          
          if (strSQL.IndexOf("gardeto_util.getftaconseqtext") > -1)
          {
             strSQL = strSQL.Replace("gardeto_util.getftaconseqtext","dbo.gardeto_util_getftaconseqtext");
          }            
          if (strSQL.IndexOf("gardeto_fakt.CheckValidLeaseData") > -1)
          {
             strSQL = strSQL.Replace("gardeto_fakt.CheckValidLeaseData","dbo.gardeto_fakt_CheckValidLeaseData");
          }          
          // This must stay ahead of "gardeto_fakt.CheckValidInvoice", whose pattern is a prefix of
          // this one.
          if (strSQL.IndexOf("gardeto_fakt.CheckValidInvoiceBase") > -1)
          {
             strSQL = strSQL.Replace("gardeto_fakt.CheckValidInvoiceBase","dbo.gardeto_fakt_CheckValidInvoiceBase");
          }
          // The longer gardeto_fakt names must be replaced before "gardeto_fakt.Invoice". Otherwise that
          // shorter pattern would hit them first, turning "gardeto_fakt.InvoiceStandardGen" into
          // "dbo.gardeto_fakt_InvoiceStandardGen" with the rest of the name split. After replacement
          // the dot becomes an underscore, so the shorter pattern no longer matches.
          if (strSQL.IndexOf("gardeto_fakt.InvoiceStandardGen") > -1)
          {
             strSQL = strSQL.Replace("gardeto_fakt.InvoiceStandardGen","dbo.gardeto_fakt_InvoiceStandardGen");
          }
          if (strSQL.IndexOf("gardeto_fakt.InvoiceStandardInv") > -1)
          {
             strSQL = strSQL.Replace("gardeto_fakt.InvoiceStandardInv","dbo.gardeto_fakt_InvoiceStandardInv");
          }
          if (strSQL.IndexOf("gardeto_fakt.GenerateInvoice") > -1)
          {
             strSQL = strSQL.Replace("gardeto_fakt.GenerateInvoice","dbo.gardeto_fakt_GenerateInvoice");
          }
          if (strSQL.IndexOf("gardeto_fakt.Invoice") > -1)
          {
             strSQL = strSQL.Replace("gardeto_fakt.Invoice","dbo.gardeto_fakt_Invoice");
          }
          if (strSQL.IndexOf("gardeto_fakt.CheckValidInvoice") > -1)
          {
             strSQL = strSQL.Replace("gardeto_fakt.CheckValidInvoice","dbo.gardeto_fakt_CheckValidInvoice");
          }
          if (strSQL.IndexOf("dbms_lob.getlength") > -1)
          {
             strSQL = strSQL.Replace("dbms_lob.getlength","dbo.dbms_lob_getlength");
          }          
          // Also catches the dbms_lob.substr( text restored in the substr( branch above.
          if (strSQL.IndexOf("dbms_lob.substr") > -1)
          {
             strSQL = strSQL.Replace("dbms_lob.substr","dbo.dbms_lob_substr");
          }                    
          if (strSQL.IndexOf("jobt_dbpk.is_number") > -1)
          {
             strSQL = strSQL.Replace("jobt_dbpk.is_number","dbo.jobt_dbpk_is_number");
          }
          if (strSQL.IndexOf("jobt_dbpk.finnokoperiode") > -1)
          {
             strSQL = strSQL.Replace("jobt_dbpk.finnokoperiode","dbo.jobt_dbpk_finnokoperiode");
          }
          if (strSQL.IndexOf("jobt_dbpk.finnomradeobject") > -1)
          {
             strSQL = strSQL.Replace("jobt_dbpk.finnomradeobject","dbo.jobt_dbpk_finnomradeobject");
          }
          if (strSQL.IndexOf("jobt_dbpk.finnutstyrkode") > -1)
          {
             strSQL = strSQL.Replace("jobt_dbpk.finnutstyrkode","dbo.jobt_dbpk_finnutstyrkode");
          }
          if (strSQL.IndexOf("jobt_dbpk.checkcondlimit") > -1)
          {
             strSQL = strSQL.Replace("jobt_dbpk.checkcondlimit","dbo.jobt_dbpk_checkcondlimit");
          }
          // A TIMESTAMP column is renamed only when a comma, space or equals sign follows, in
          // all-upper or all-lower case. For example, "SELECT ID, TIMESTAMP FROM T" becomes
          // "SELECT ID, TIMESTAMP_FIELD FROM T". One at the very end of the text or before a
          // parenthesis keeps its name.
          if (strSQL.IndexOf("TIMESTAMP,") > -1)
          {
             strSQL = strSQL.Replace("TIMESTAMP,","TIMESTAMP_FIELD,");
          }
          if (strSQL.IndexOf("TIMESTAMP ") > -1)
          {
             strSQL = strSQL.Replace("TIMESTAMP ","TIMESTAMP_FIELD ");
          }
          if (strSQL.IndexOf("TIMESTAMP=") > -1)
          {
             strSQL = strSQL.Replace("TIMESTAMP=","TIMESTAMP_FIELD=");
          }
          if (strSQL.IndexOf("timestamp,") > -1)
          {
             strSQL = strSQL.Replace("timestamp,","timestamp_field,");
          }
          if (strSQL.IndexOf("timestamp ") > -1)
          {
             strSQL = strSQL.Replace("timestamp ","timestamp_field ");
          }
          if (strSQL.IndexOf("timestamp=") > -1)
          {
             strSQL = strSQL.Replace("timestamp=","timestamp_field=");
          }
          // A parenthesized SELECT inside an INSERT is unwrapped. The replacement removes the
          // opening parenthesis, and the last character of the whole text is dropped, so that
          // character must be the matching closing one. Example: "INSERT INTO T (A)(SELECT A FROM
          // S)" becomes "INSERT INTO T (A)SELECT A FROM S".
          if (strSQL.IndexOf("INSERT INTO") > -1)
          {
             if (strSQL.IndexOf(")(SELECT") > -1)
             {
                strSQL = strSQL.Replace(")(SELECT",")SELECT");
                strSQL = strSQL.Substring(0,strSQL.Length-1);
             }
             if (strSQL.IndexOf(") (SELECT") > -1)
             {
                // The space goes too. If both forms appear, each drops one trailing character, two
                // in all.
                strSQL = strSQL.Replace(") (SELECT",")SELECT");
                strSQL = strSQL.Substring(0,strSQL.Length-1);
             }             
          }
       }
       
       return strSQL;
    }
    /// <summary>
    /// Casts the stored adapter to the class for providerType, so CreateDataAdapter must have run
    /// under the same providerType or the cast throws InvalidCastException. Only the rows given are
    /// passed to Update.
    /// </summary>
    public void UpdateDataAdapter (DataRow[] datarows )
    {
       if (providerType == "OLEDB")
       {
          ((OleDbDataAdapter)dataAdapter).Update(datarows);
       } 
       else if (providerType == "SQLServer")
       {
          ((SqlDataAdapter)dataAdapter).Update(datarows);
       }
       else
       {
          base.UpdateDataAdapter(datarows);
       }
    }
    
    public void FillDataAdapter ( DataSet dataset, string tablename)
    {    
       string testCon;
       
       if (providerType == "OLEDB")
       {
          // Reads selectCommand.Connection, so this branch throws NullReferenceException unless a
          // select command with a connection is set before the fill.
          testCon = selectCommand.Connection.State.ToString();
          ((OleDbDataAdapter)dataAdapter).Fill(dataset, tablename);
       } 
       else if (providerType == "SQLServer")
       {
          ((SqlDataAdapter)dataAdapter).Fill(dataset, tablename);
       }
       else
       {
          base.FillDataAdapter(dataset, tablename);
       }
    }  
    
    /// <summary>
    /// No table name is given, so the adapter's default mapping names the tables, for example
    /// "Table" for the first result set.
    /// </summary>
    public void FillDataAdapter ( DataSet dataset)
    {    
       if (providerType == "OLEDB")
       {
          ((OleDbDataAdapter)dataAdapter).Fill(dataset);
       } 
       else if (providerType == "SQLServer")
       {
          ((SqlDataAdapter)dataAdapter).Fill(dataset);
       }
       else
       {
          base.FillDataAdapter(dataset);
       }
    }   
    
    /// <summary>
    /// Fills the given table directly. The adapter must already exist for the current providerType,
    /// as for the other fills.
    /// </summary>
    public void FillDataAdapter ( DataTable dataTable )
    {    
       if (providerType == "OLEDB")
       {
          ((OleDbDataAdapter)dataAdapter).Fill(dataTable);
       } 
       else if (providerType == "SQLServer")
       {
          ((SqlDataAdapter)dataAdapter).Fill(dataTable);
       }
       else
       {
          base.FillDataAdapter(dataTable);
       }
    }   
    
    /// <summary>
    /// Returns "OK" once the connection is open, and otherwise the text of the caught exception;
    /// nothing is thrown. The provider parameter hides the property of the same name: it picks the
    /// connection-string form, while providerType picks the connection class.
    /// </summary>
    public string CreateJTConnection(string database, string provider)   
    {
       string returnMessage = "OK";  
        
       try
       {
          if (providerType == "OLEDB") 
          {   
             conn = new OleDbConnection(); 
             if (provider == "MSAccess" )
             {                        
                // database is used as the Data Source value exactly as given.
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database;
             } 
             else if (provider == "MSExcel")
             {
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database + "; Jet OLEDB:Engine Type=5;Extended Properties=Excel 8.0;";
             }
             else if (provider == "SQLServer")
             {
                // Here database is spliced in as a raw connection-string fragment, so it must
                // carry its own keyword=value pairs.
                conn.ConnectionString = "Provider=SQLOLEDB;" + database + ";Integrated Security=SSPI;";                
             }
             else 
             {
                // With an empty database, both Data Source and MultipleActiveResultSets are left
                // out.
                if (database != "")
                {
                   conn.ConnectionString = "Provider=" + provider + ";MultipleActiveResultSets=True;Data Source=" + database + ";OSAuthent=1";                         
                }
                else
                {
                   conn.ConnectionString = "Provider=" + provider + ";OSAuthent=1"; 
                };
             }      
          }  
          else if (providerType == "SQLServer")
          {                   
             conn = new SqlConnection();    
             if (database != "")
             {
                // database is again appended as raw keyword=value pairs, after the
                // integrated-security settings.
                conn.ConnectionString = "Persist Security Info=False;Integrated Security=true;" + database;  
             }
             else
             {
                conn.ConnectionString = "OSAuthent=1";
             };                          
          }
          else
          {
             // Any other type, such as "Oracle.NET", is built and opened by the twin in JTDBConn.
             returnMessage = base.CreateJTConnection(database, provider, providerType);
          }
          
          // Only the first connection string is kept in ActiveDatabase; later calls leave the
          // earlier value in place.
          if (ActiveDatabase.ConnectionString == null ||
              ActiveDatabase.ConnectionString.Length == 0)
          {
             ActiveDatabase.ConnectionString = conn.ConnectionString;
          }
       
          // A failure text from the base call skips Open, and a connection that is already open is
          // not opened again.
          if (returnMessage == "OK" && conn.State != ConnectionState.Open)
          {
             conn.Open();
          }
       }
       catch (Exception exc)
       {
          // Any failure, whether in building or opening, becomes the returned text. If Open fails,
          // conn stays assigned but is not open.
          returnMessage = exc.Message;
       } 
       
       return returnMessage;
    }    
    
    /// <summary>
    /// Follows the same flow as the integrated-security overload, with credentials added through
    /// ConnPair. MSExcel has no case here and falls to the generic Provider= form, and the base
    /// call does not receive providerType.
    /// </summary>
    public string CreateJTConnection(string user, string database, string password, string provider)
    {       
       string returnMessage = "OK";  
        
       try
       {
          if (providerType == "OLEDB") 
          {   
             conn = new OleDbConnection(); 
             if (provider == "MSAccess" )
             {                        
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database;
             } 
             else if (provider == "SQLServer")
             {
                // database is a raw fragment here too, while user and password go through ConnPair
                // under the keys shown.
                conn.ConnectionString = "Provider=SQLOLEDB;" + database + ";" + ConnPair("User id", user) + ";" + ConnPair("Password", password) + ";";
             
             }
             else 
             {
                conn.ConnectionString = "Provider=" + provider + ";MultipleActiveResultSets=True;" + ConnPair("User ID", user) + ";Data Source=" + database + ";" + ConnPair("Password", password); 
             }                 
          }  
          else if (providerType == "SQLServer")
          {                   
             conn = new SqlConnection();    
             if (database != "")
             {
                conn.ConnectionString = "Persist Security Info=False;" + ConnPair("User ID", user) + ";" + ConnPair("Password", password) + ";" + database;  
             }
             else
             {
                conn.ConnectionString = "OSAuthent=1";
             };                          
          }
          else
          {
             returnMessage = base.CreateJTConnection(user, database, password, provider);
          }
          
          if (ActiveDatabase.ConnectionString == null ||
              ActiveDatabase.ConnectionString.Length == 0)
          {
             ActiveDatabase.ConnectionString = conn.ConnectionString;
          }
       
          if (returnMessage == "OK" && conn.State != ConnectionState.Open)
          {
             conn.Open();
          }
       }
       catch (Exception exc)
       {
          returnMessage = exc.Message;
       } 
       
       return returnMessage;
    }
    
    /// <summary>
    /// Returns "OK" or the exception text. Types other than "OLEDB" and "SQLServer" are closed by
    /// the twin in JTDBConn.
    /// </summary>
    public string CloseConnection()
    {       
       string returnMessage = "OK";  
        
       try
       {
          // conn is cast to the class for providerType. A conn of another class makes the cast
          // throw, and the catch returns that as text.
          if (providerType == "OLEDB") 
          {          
             ((OleDbConnection)conn).Close(); 
          }  
          else if (providerType == "SQLServer")
          {
             ((SqlConnection)conn).Close();        
          }  
          else
          {
             returnMessage = CloseJTConnection();
          }
       }
       catch (Exception exc)
       {
          returnMessage = exc.Message;
       } 
       
       return returnMessage;     
    }  
    
    public DatabaseProvider()
    {
    }
    
    /// <summary>
    /// Types other than "OLEDB" and "SQLServer" get their command from the twin in JTDBConn, which
    /// returns null for a type it does not know either.
    /// </summary>
    public IDbCommand CreateNewCommand ()
    {
       // For OLEDB and SQLServer, each call returns a fresh command with no connection, and it is
       // not stored in any field, unlike the Create...Command methods below.
       IDbCommand command = null;
       
       if (providerType == "OLEDB") 
       {          
          OleDbCommand cmd = new OleDbCommand ();
          command = cmd;
       }       
       else if (providerType == "SQLServer")
       {
          SqlCommand cmd = new SqlCommand ();
          command = cmd;                   
       } 
       else
       {
          command = base.CreateNewCommand();
       }
       
       return command;
    }
    
    /// <summary>
    /// Replaces any earlier select command with a new one. Neither connection nor command text is
    /// set here.
    /// </summary>
    public void CreateSelectCommand ()
    {
       if (providerType == "OLEDB") 
       {          
          OleDbCommand cmd = new OleDbCommand ();
          selectCommand = cmd;
       }  
       else if (providerType == "SQLServer")
       {
          SqlCommand cmd = new SqlCommand ();
          selectCommand = cmd;       
       } 
       else
       {
          CreateJTSelectCommand();
       }
    }     

    public void CreateUpdateCommand ()
    {
       if (providerType == "OLEDB") 
       {          
          OleDbCommand cmd = new OleDbCommand ();
          updateCommand = cmd;
       }  
       else if (providerType == "SQLServer")
       {
          SqlCommand cmd = new SqlCommand ();
          updateCommand = cmd;       
       } 
       else
       {
          CreateJTUpdateCommand();
       }
    }
    
    public void CreateInsertCommand ()
    {
       if (providerType == "OLEDB") 
       {          
          OleDbCommand cmd = new OleDbCommand ();
          insertCommand = cmd;
       }  
       else if (providerType == "SQLServer")
       {
          SqlCommand cmd = new SqlCommand ();
          insertCommand = cmd;       
       } 
       else
       {
          CreateJTInsertCommand();
       }
    } 
    
    /// <summary>
    /// Unlike the other methods here, the fallback calls the base method of the same name instead
    /// of a CreateJT method.
    /// </summary>
    public void CreateStoredProcedureCommand ()
    {
       if (providerType == "OLEDB") 
       {          
          OleDbCommand cmd = new OleDbCommand ();
          storedProcedureCommand = cmd;
       }  
       else if (providerType == "SQLServer")
       {
          SqlCommand cmd = new SqlCommand ();
          storedProcedureCommand = cmd;       
       } 
       else
       {
          base.CreateStoredProcedureCommand();
       }
    }  
    
    public void CreateNonQueryCommand ()
    {
       if (providerType == "OLEDB") 
       {          
          OleDbCommand cmd = new OleDbCommand ();
          nonqueryCommand = cmd;
       }      
       else if (providerType == "SQLServer")
       {
          SqlCommand cmd = new SqlCommand ();
          nonqueryCommand = cmd;       
       } 
       else
       {
          CreateJTNonQueryCommand();
       }
    }    
    
    public void CreateDeleteCommand ()
    {
       if (providerType == "OLEDB") 
       {          
          OleDbCommand cmnd = new OleDbCommand();
          deleteCommand = cmnd;
       }    
       else if (providerType == "SQLServer")
       {
          SqlCommand cmnd = new SqlCommand();
          deleteCommand = cmnd;       
       } 
       else
       {
          CreateJTDeleteCommand();
       }
    }        
        
    /// <summary>
    /// Must run before any Fill or Update call. The new adapter gets no commands here.
    /// </summary>
    public void CreateDataAdapter()
    {
       if (providerType == "OLEDB") 
       {  
          OleDbDataAdapter adapter = new OleDbDataAdapter();
          dataAdapter = adapter; 
       }     
       else if (providerType == "SQLServer")
       {
          SqlDataAdapter adapter = new SqlDataAdapter();
          dataAdapter = adapter;       
       } 
       else
       {
          CreateJTDataAdapter();
       }
    }
        
    /// <summary>
    /// Matching is exact and case-sensitive, and any other name, including null, falls back to
    /// VarChar. For example, "blob" gives Binary, while "INT" or "number" give VarChar.
    /// </summary>
    public OleDbType GetOleDbType (string fieldType)
    {
       OleDbType oledbType;        

       if (fieldType == "varchar2")
       { 
          oledbType = OleDbType.VarChar; 
       }  
       else if (fieldType == "int")
       { 
          oledbType = OleDbType.Integer; 
       } 
       else if (fieldType == "double")
       { 
          oledbType = OleDbType.Double; 
       } 
       else if (fieldType == "date")
       { 
          oledbType = OleDbType.Date; 
       }
       else if (fieldType == "bigint")
       { 
          oledbType = OleDbType.BigInt; 
       }      
       else if (fieldType == "blob")
       { 
          oledbType = OleDbType.Binary; 
       }      
       else
       {
          oledbType = OleDbType.VarChar;        
       }
       
       return oledbType;
    } 
    
    
    /// <summary>
    /// Uses the same exact matching as GetOleDbType, but "number" and "double" both give Float and
    /// "blob" gives Image. Unknown names fall back to VarChar.
    /// </summary>
    public SqlDbType GetOracleSqlDbType (string fieldType)
    {
       SqlDbType sqlType;        

       if (fieldType == "varchar2")
       { 
          sqlType = SqlDbType.VarChar; 
       }  
       else if (fieldType == "int")
       { 
          sqlType = SqlDbType.Int; 
       } 
       else if (fieldType == "number")
       { 
          sqlType = SqlDbType.Float; 
       } 
       else if (fieldType == "double")
       { 
          sqlType = SqlDbType.Float; 
       } 
       else if (fieldType == "date")
       { 
          sqlType = SqlDbType.DateTime; 
       }       
       else if (fieldType == "bigint")
       { 
          sqlType = SqlDbType.BigInt; 
       }      
       else if (fieldType == "blob")
       { 
          sqlType = SqlDbType.Image; 
       }      
       else
       {
          sqlType = SqlDbType.VarChar;        
       }
       
       return sqlType;
    }  
    
    /// <summary>
    /// Parameters for OLE DB are built here; other provider types are handed on to the twin in
    /// JTDBConn. The command must be of the concrete type for providerType.
    /// </summary>
    public IDbDataParameter CreateNewParameter(ref IDbCommand command, string name, string type, int size, string column)
    {
       IDbDataParameter parameter = null; 
       OleDbParameter parameteroledb = null; 
       
       // Only OLEDB is handled here, so SQLServer also goes to the base. The parameter is added to
       // the command's own collection, tied to the source column, and returned; for example, type
       // "date" with column "D" gives a Date parameter mapped to D.
       if (providerType == "OLEDB") 
       {
          parameteroledb = ((OleDbCommand)command).Parameters.Add(name, GetOleDbType(type),size, column );
          parameter = parameteroledb;
       }  
       else
       {
          parameter = base.CreateNewParameter(ref command, name, type, size, column);
       }
       
       return parameter;
    }
  }
}
