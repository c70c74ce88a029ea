/*
 * Wraps one DatabaseConnection and forwards nearly every call to it, returning that connection's
 * status strings instead of throwing. Construction settles the provider and provider type
 * (argument, then application setting, then a literal) and chooses credentials: either explicit
 * ones, or a credential-less connection that falls back to the configured default user when its
 * status is not "OK". The handler keeps no command state of its own, so all command, parameter and
 * execute calls for one statement must go to the same handler. GetConfigDataSet builds SQL from
 * fragments, and CloneCurrentConnection rebuilds a handler from the values the properties expose.
 */
using System;
using System.Data;
using System.IO;

namespace CommonLibraries.DatabaseManager
{
	public class DatabaseHandler
	{
		private Settings appsettings;
		/// <summary>
		/// Assigned in every constructor and used by every instance method except GetConfigDataSet,
		/// which goes through GetDataSet.
		/// </summary>
		private DatabaseConnection conn;

		private string providerType;
		private string provider;
		private string user;
		private string password;
		private string databaseName;
		/// <summary>
		/// Set to true only when the credential-less connection in the database/provider
		/// constructor reports "OK"; it stays false on every other path.
		/// </summary>
		private bool isOSUser;
		/// <summary>
		/// Updated only by GetDataSet, so it is also set by GetConfigDataSet but not by
		/// GetDataTable or the other query methods.
		/// </summary>
		private string lastQuery = "";


		#region properties
		public string LastQuery	{get{return lastQuery;}}

		public bool IsOSUser		{get{return isOSUser;}}
		/// <summary>
		/// The credential-less constructors never assign user or password, so this and Password
		/// stay null there, even when the default user was used.
		/// </summary>
		public string DBJTUser	{get{return user;}}
		public string DatabaseName	{get{return databaseName;}}
		public string Password		{get{return password;}}
		public string ProviderType	{get{return providerType;}}
		public string Provider		{get{return provider;}}
		#endregion

		#region constructors
		/// <summary>
		/// Credentials are passed on as given, with no fallback. For example, a provider of "" with
		/// an empty DBProvider setting resolves to "OraOLEDB.Oracle.1".
		/// </summary>
		public DatabaseHandler(string currentUser, string database, string currentPassword,
			string currentProviderType, string currentProvider)
		{
			appsettings = Settings.Default;

			provider = currentProvider;
			providerType = currentProviderType;
			user = currentUser;
			password = currentPassword;
			databaseName = database;

			
			// The null check and the length check both matter, so an empty string counts as not
			// given and the setting is used instead.
			if (provider == null || provider.Length == 0)
			{
				provider = appsettings.DBProvider;
				if (provider == null || provider.Length == 0)
				{
					provider = "OraOLEDB.Oracle.1";
				}
			}

			if (providerType == null || providerType.Length == 0)
			{
				providerType = appsettings.DBProviderType;
				if (providerType == null || providerType.Length == 0)
				{
					providerType = "OLEDB";
				}
			}

			// The connection gets the resolved provider values, not the raw arguments.
			conn = new DatabaseConnection(user, database, password, providerType, provider);

			// The connection gets its back-reference only after it is fully built.
			conn.DatabaseHandler = this;
		}

		public DatabaseHandler(string database, string currentProviderType, string currentProvider)
		{
			appsettings = Settings.Default;

			provider = currentProvider;
			providerType = currentProviderType;
			databaseName = database;

			if (provider == null || provider.Length == 0)
			{
				provider = appsettings.DBProvider;
				if (provider == null || provider.Length == 0)
				{
					provider = "OraOLEDB.Oracle.1";
				}
			}

			if (providerType == null || providerType.Length == 0)
			{
				providerType = appsettings.DBProviderType;
				if (providerType == null || providerType.Length == 0)
				{
					providerType = "OLEDB";
				}
			}

			conn = new DatabaseConnection(database, providerType, provider);

			// Any status other than exactly "OK" triggers the retry. The status of the second
			// connection is not checked here, so a failing default login only shows up through
			// later status strings.
			if (conn.DBStatus() != "OK") 
			{
				string defaultUser = appsettings.DefaultUser;
				string defaultPwd = appsettings.DefaultPwd;

				conn = null;

				conn = new DatabaseConnection(defaultUser, database, defaultPwd, providerType, provider);
			}
			else
			{
				isOSUser = true;
			}

			// The back-reference is set on whichever connection was kept.
			conn.DatabaseHandler = this;
		}

		/// <summary>
		/// Both literals are non-empty, so the settings fallbacks never apply on this path.
		/// </summary>
		public DatabaseHandler(string database):this(database, "OLEDB", "OraOLEDB.Oracle.1")
		{

		}
			#endregion

		#region create SQL commands

		public void NewParameterValue(string commandType, string name, string type, int size, Object value)
		{
			conn.NewParameterValue(commandType, name, type, size, value);
		}

		public void NewParameterValueStoredProc(string commandType, string name, string type, int size, Object value, string direction)
		{
			conn.NewParameterValueStoredProc(commandType, name, type, size, value, direction);
		}

		public Object GetOutParameter(string name)
		{
			return conn.GetOutParameter(name);
		}

		public void NewParameterNew(string commandType, string name, string type, int size)
		{
			conn.NewParameterNew(commandType, name, type, size);
		}

		public void NewParameterOld(string commandType, string name, string type, int size)
		{
			conn.NewParameterOld(commandType, name, type, size);
		}

		public void NewParameter(string commandType, string name, string type, int size)
		{
			conn.NewParameter(commandType, name, type, size);
		}

		public void NewUpdateCommand(string sql)
		{
			conn.NewUpdateCommand(sql);
		}

		public void NewInsertCommand(string sql)
		{
			conn.NewInsertCommand(sql);
		}

		public void NewNonQueryCommand(string sql)
		{
			conn.NewNonQueryCommand(sql);
		}

		public void NewStoredProcedureCommand(string sql)
		{
			conn.NewStoredProcedureCommand(sql);
		}		

		public void NewDeleteCommand(string sql)
		{
			conn.NewDeleteCommand(sql);
		}

		public void NewSelectCommand(string sql)
		{
			conn.NewSelectCommand(sql);
		}
		#endregion

		#region Methods

		public string BeginTransaction()
		{
			return conn.BeginTransaction();
		}

		public string Commit()
		{
			return conn.Commit();
		}

		public bool NeedsCommit()
		{
			return conn.NeedsCommit();
		}

		public string Cancel()
		{
			return conn.Cancel();
		}

		public string Rollback()
		{
			return conn.Rollback();
		}

		public string DBStatus()
		{
			return conn.DBStatus();
		}

		public string ExecuteInsertSQL(ref int numberOfRowsAffected)
		{
			return conn.ExecuteInsertSQL(ref numberOfRowsAffected);
		}

		public string ExecuteNonQuerySQL(ref int numberOfRowsAffected)
		{
			return conn.ExecuteNonQuerySQL(ref numberOfRowsAffected);
		}

		public string ExecuteStoredProcedureSQL(ref int numberOfRowsAffected)
		{
			return conn.ExecuteStoredProcedureSQL(ref numberOfRowsAffected);
		}

		public string ExecuteUpdateSQL(ref int numberOfRowsAffected)
		{
			return conn.ExecuteUpdateSQL(ref numberOfRowsAffected);
		}

		public string ExecuteDeleteSQL(ref int numberOfRowsAffected)
		{
			return conn.ExecuteDeleteSQL(ref numberOfRowsAffected);
		}

		public string DeleteFromTable(ref DataTable datatable)
		{
			return conn.DeleteFromTable(ref datatable);
		}

		public string InsertIntoTable(ref DataTable datatable)
		{
			return conn.InsertIntoTable(ref datatable);
		}

		public string UpdateTable(ref DataTable datatable)
		{
			return conn.UpdateTable(ref datatable);
		}

		public string GetDataSetForSelectCommand(ref DataSet dataset, string tableName)
		{
			return conn.GetDataSetForSelectCommand(ref dataset, tableName);
		}

		public string GetDataSet(ref DataSet dataset, string tableName, string sql)
		{
			// The SQL is recorded before the call, so LastQuery holds it even when the query fails
			// or throws.
			lastQuery = sql;
			return conn.GetDataSet(ref dataset, tableName, sql);
		}

		public string GetDataTable(ref DataTable datatable, string sql)
		{
			return conn.GetDataTable(ref datatable, sql);
		}

		/// <summary>
		/// The rows of a query (used by 013_ElvoVel and 016_JTReports). A query that fails gives the
		/// rows read so far, as the ref form leaves its table.
		/// </summary>
		public DataTable GetDataTable(string sql)
		{
			DataTable datatable = new DataTable();
			conn.GetDataTable(ref datatable, sql);
			return datatable;
		}

		public string GetText(string sql, ref string text)
		{
			return conn.GetText(sql, ref text);
		}

		public string GetDate(string sql, ref string text)
		{
			return conn.GetDate(sql, ref text);
		}

		public string GetInteger(string sql, ref int number)
		{
			return conn.GetInteger(sql, ref number);
		}

		/// <summary>
		/// The number a query returns (used by 013_ElvoVel); 0 when the query fails.
		/// </summary>
		public int GetInteger(string sql)
		{
			int number = 0;
			conn.GetInteger(sql, ref number);
			return number;
		}

		public string NextObjectId(ref int newObjectId)
		{
			return conn.NextObjectId(ref newObjectId);
		}

		public string NextSequenceId(ref int newObjectId, string sequenceName)
		{
			return conn.NextSequenceId(ref newObjectId, sequenceName);
		}

		public string ReadClob(string sql, ref string text)
		{
			return conn.ReadClob(sql, ref text);
		}

		/// <summary>
		/// Whatever stream the caller passed is replaced. If the connection writes through the
		/// writer, the new stream's position is left at the end, so reset Position before reading
		/// it back.
		/// </summary>
		public string ReadBlob(string sql, ref MemoryStream memoryStream)
		{
			memoryStream = new MemoryStream();

			BinaryWriter w = new BinaryWriter(memoryStream);

			return conn.ReadBlob(sql, ref w);
		}

		public string GetDataReader(string sql, ref IDataReader dataReader)
		{
			return conn.GetDataReader(sql, ref dataReader);
		}

		public string WriteBLOBToFile(string sql, ref string path)
		{
			// FileMode.Create overwrites an existing file at path. The ref path itself is never
			// changed.
			FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
			BinaryWriter w = new BinaryWriter(fs);

			string returnstr = conn.ReadBlob(sql, ref w);

			// The writer is closed before the file stream, so its buffered bytes are written
			// first.
			w.Close();
			fs.Close();

			return returnstr;
		}
		
		public void CloseDB()
		{
			conn.CloseConnection();
		}

		public string TranslateSQL(string sql)
		{
			return conn.TranslateSQL(sql);
		}
		#endregion

		#region IDISPOSABLE METHODS

		public void Dispose()
		{
			conn.Dispose();
		}

		#endregion

		/// <summary>
		/// The fragments are joined with no spacing except " where ", so sort must bring its own
		/// leading space. Example: "select * from T", "A=1", " order by A" gives "select * from T
		/// where A=1 order by A". An empty where gives select + sort, and a null where throws
		/// inside the try, so its message is returned.
		/// </summary>
		public string GetConfigDataSet(ref DataSet dataset, string tableName, string sourceTable, string select, string where, string sort, string configType)
		{
			string	SQL = "";
			string	str = "OK";

			try
			{
				if (where.Length > 0)
				{
					SQL = select + " where " + where + sort;
				}
				else
				{
					SQL = select + sort;
				}

				str = GetDataSet(ref dataset, tableName, SQL);
			}
			catch(DatabaseException e)
			{
				str = e.DatabaseMessage;
			}
			catch(Exception e)
			{
				str = e.Message;
			}

			return str;
		}

		/// <summary>
		/// When isOSUser is true, user and password are ignored and the credential-less constructor
		/// runs again, so it may fall back to the default user once more. A handler that already
		/// took that fallback reports false with a null user, so cloning it calls the
		/// explicit-credential constructor with null credentials.
		/// </summary>
		public static DatabaseHandler CloneCurrentConnection(bool isOSUser, string user,
			string database, string password, string providerType, string provider)
		{
			DatabaseHandler d;

			if(isOSUser)
			{
				d = new DatabaseHandler(database,providerType,provider);				
			}
			else
			{
				d = new DatabaseHandler(user, database, password, providerType,provider);
			}

			return(d);
		}

	}
}
