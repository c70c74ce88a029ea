/*
 * Wraps one database connection and keeps a cached command of each kind (select, insert, update,
 * delete, non-query, stored procedure), all built through the provider-specific base class, with
 * the select command and data adapter created by the constructors and the others on first use. A
 * caller prepares a command with a New...Command method, then adds parameters with the
 * NewParameter methods, then runs it with the matching Execute... method or hands a DataTable to
 * the adapter; the order matters because preparing a command clears its parameters.
 * isInTransaction and jttransaction are shared by all commands: anything prepared or read while a
 * transaction is open is enlisted in it, and writes made during it set needsCommit until Commit or
 * Rollback. Most public methods catch exceptions and return the message, or "OK" on success,
 * instead of throwing.
 */
using System;
using System.Data;
using System.IO;

namespace JTDBConn
{
	/// <summary>
	/// The database connection every part uses, most often through cActiveConn.ActiveConn. It keeps
	/// one cached command of each kind (select, insert, update, delete, non-query, stored procedure)
	/// on cDBProviderSpecific and reports errors as status strings rather than exceptions.
	/// </summary>
	public class cDBConn : cDBProviderSpecific, IDisposable
	{
		/// <summary>
		/// Holds what CreateJTConnection returned, or the exception message if a constructor
		/// failed; DBStatus may later replace an "OK" here with the connection state.
		/// </summary>
		protected string databaseStatus;
		/// <summary>
		/// Set only by BeginTransaction and cleared by a successful Commit or Rollback or a failed
		/// begin; PrepareCommand and the reader methods enlist their commands in jttransaction
		/// while it is true.
		/// </summary>
		protected bool isInTransaction;
		/// <summary>
		/// Set by the write methods only while a transaction is open; Commit and Rollback clear it
		/// even when no transaction was open.
		/// </summary>
		protected bool needsCommit;
		private string lastQuery = "";

		/// <summary>
		/// The last statement run through GetDataSet or GetConfigDataSet.
		/// </summary>
		public string LastQuery { get { return lastQuery; } }

		/// <summary>
		/// Constructor for a connection without user and password (OS logon or a file database)
		/// </summary>
		/// <param name="database"> Current database or file</param>
		/// <param name="currentProviderType">OLEDB, Oracle.NET or SQLServer</param>
		/// <param name="currentProvider">MSAccess, MSExcel, SQLServer or an OLEDB provider name</param>
		public cDBConn(string database, string currentProviderType, string currentProvider)
		{
		    // A failure anywhere below is not rethrown; databaseStatus gets the message, and
		    // selectcommand or the adapter may be left uncreated, so callers must check DBStatus
		    // before use.
		    try
		    {
				// s_provider is read later by NextObjectId and NextSequenceId to pick the SQL
				// dialect for sequences.
				s_providertype = currentProviderType;
				s_provider = currentProvider;
				databaseStatus = CreateJTConnection(database, currentProvider, currentProviderType);
				// The select command and adapter exist from construction on, which is why
				// GetDataSet, GetText and the other readers never create them.
				CreateJTSelectCommand();
				selectcommand.Connection = conn;
				CreateJTDataAdapter();
				DataAdapter.SelectCommand = selectcommand;
			}
			catch(Exception exception)
			{
				databaseStatus = exception.Message;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="user">User name</param>
		/// <param name="database">Current database</param>
		/// <param name="password">Password</param>
		/// <param name="currentProviderType">OLEDB, Oracle.NET or SQLServer</param>
		/// <param name="currentProvider"> MSAccess or OraOLEDB.Oracle.1</param>
		public cDBConn(string user, string database, string password, string currentProviderType, string currentProvider)
		{
		   try
			{
				// Set before connecting, as in the other constructor, so the provider-specific
				// base sees them.
				s_providertype = currentProviderType;
				s_provider = currentProvider;
				databaseStatus = CreateJTConnection(user, database, password, currentProvider);

				// Get current database and user name if they are not set
				if (cActiveConn.CurrentDB == null || cActiveConn.CurrentDB.Length == 0)
				{
					// Only the first connection made while cActiveConn.CurrentDB is empty records
					// the upper-cased database and user; later connections leave them as they are.
					// A null user or database throws here and is caught below, leaving the select
					// command uncreated.
					cActiveConn.CurrentDB = database.ToUpper();
					cActiveConn.CurrentUser = user.ToUpper();
				}
				CreateJTSelectCommand();
				selectcommand.Connection = conn;
				CreateJTDataAdapter();
				DataAdapter.SelectCommand = selectcommand;
			}
			catch(Exception exception)
			{
				databaseStatus = exception.Message;
			}
		}

		/// <summary>
		/// The "WebService" provider type names its service account and URL; no provider class here
		/// serves it, so the database is opened as by the constructor without them.
		/// </summary>
		public cDBConn(string database, string currentProviderType, string currentProvider, string wsUser, string wsPassword, string wsUrl)
			: this(database, currentProviderType, currentProvider)
		{
		}

		/// <summary>
		/// The service account and URL are ignored; this opens the database exactly as the
		/// five-argument constructor does.
		/// </summary>
		public cDBConn(string user, string database, string password, string currentProviderType, string currentProvider, string wsUser, string wsPassword, string wsUrl)
			: this(user, database, password, currentProviderType, currentProvider)
		{
		}

		/// <summary>
		/// The cached command a parameter goes to; any commandType not listed is the select.
		/// </summary>
		private IDbCommand CommandFor(string commandType)
		{
			// The comparisons are exact and case-sensitive, so "insert" gets the select command.
			// The command returned is null if its New...Command method has not run yet.
			if (commandType == "Insert")
				return this.insertcommand;
			if (commandType == "Update")
				return this.updatecommand;
			if (commandType == "Delete")
				return this.deletecommand;
			if (commandType == "StoredProc")
				return this.storedprocedurecommand;
			return this.selectcommand;
		}

		/// <summary>
		/// Cancel and Parameters.Clear run on every prepare, so parameters must be added after the
		/// New...Command call, never before it.
		/// </summary>
		private void PrepareCommand(IDbCommand command, string sql)
		{
			command.Cancel();
			command.Parameters.Clear();
			command.CommandText = TranslateSQL(sql); // transformation
			// Enlisting or detaching on each prepare keeps the command in step with the current
			// transaction state.
			command.Transaction = isInTransaction ? jttransaction : null;
		}

		#region NewParameter
		/// <summary>
		/// commandType picks the target command; any value not listed falls back to selectcommand.
		/// A direction outside "In", "Return" and "Out" keeps the parameter's default direction,
		/// and a null value leaves Value unset.
		/// </summary>
		public void NewParameterValueStoredProc(string commandType, string name, string type, int size, object value, string direction)
		{
			IDbCommand command = CommandFor(commandType);
			// No suffix is added to the name here, unlike NewParameterNew and NewParameterOld.
			IDbDataParameter param = this.CreateNewParameter(ref command, name, type, size, name);

			// Direction strings are matched case-sensitively; "in" or "Output" keep the provider's
			// default direction.
			if (direction == "In")
			{
				param.Direction = ParameterDirection.Input;
			}
			else if(direction == "Return")
			{
				param.Direction = ParameterDirection.ReturnValue;
			}
			else if(direction == "Out")
			{
				param.Direction = ParameterDirection.Output;
			}
			if (value != null)
			{
				param.Value = value;
			}
		}

		/// <summary>
		/// This reads only from storedprocedurecommand, and only after ExecuteStoredProcedureSQL
		/// has run.
		/// </summary>
		public object GetOutParameter(string name)
		{
			IDbCommand command = this.storedprocedurecommand;
			// The name must be the one given to NewParameterValueStoredProc, which adds no suffix.
			IDbDataParameter param = (IDbDataParameter)command.Parameters[name];
			return param.Value;
		}

		public void NewParameterValue(string commandType, string name, string type, int size, object value)
		{
			IDbCommand command = CommandFor(commandType);
			IDbDataParameter param = this.CreateNewParameter(ref command, name, type, size, name);

			if (value != null)
			{
				param.Value = value;
			}
		}

		public void NewParameterNew(string commandType, string name, string type, int size)
		{
			IDbCommand command = CommandFor(commandType);
			// SQL must refer to this parameter with the "_new" suffix; the plain name is passed
			// separately as the last argument to CreateNewParameter.
			IDbDataParameter param = this.CreateNewParameter(ref command, name + "_new", type, size, name);
			param.SourceVersion = DataRowVersion.Current;
		}

		/// <summary>
		/// This is bound to the original row version, as used in WHERE clauses of updates and
		/// deletes. "StoredProc" is not handled here and falls through to selectcommand.
		/// </summary>
		public void NewParameterOld(string commandType, string name, string type, int size)
		{
			// An "_old" parameter asked for "StoredProc" lands on selectcommand, where the next
			// GetDataSet or GetText clears it.
			IDbCommand command = CommandFor(commandType == "StoredProc" ? "Select" : commandType);
			IDbDataParameter param = this.CreateNewParameter(ref command, name + "_old", type, size, name);
			param.SourceVersion = DataRowVersion.Original;
		}

		/// <summary>
		/// Same as NewParameterNew: "_new" suffix, bound to the current row version.
		/// </summary>
		public void NewParameter(string commandType, string name, string type, int size)
		{
			IDbCommand command = CommandFor(commandType);
			IDbDataParameter param = this.CreateNewParameter(ref command, name + "_new", type, size, name);
			param.SourceVersion = DataRowVersion.Current;
		}
		#endregion NewParameter

		#region NewCommands
		public void NewUpdateCommand(string sql)
		{
			// Each write command is created once and reused; the connection is attached only when
			// it is created.
			if (updatecommand == null)
			{
				CreateJTUpdateCommand();
				updatecommand.Connection = conn;
			}
			PrepareCommand(updatecommand, sql);

			// Registering the command on the adapter is what lets UpdateTable send modified rows
			// through this SQL.
			DataAdapter.UpdateCommand = updatecommand;
		}

		public void NewInsertCommand(string sql)
		{
			if (insertcommand == null)
			{
				CreateJTInsertCommand();
				insertcommand.Connection = conn;
			}
			PrepareCommand(insertcommand, sql);
			DataAdapter.InsertCommand = insertcommand;
		}

		/// <summary>
		/// The non-query command is not registered on the adapter; only ExecuteNonQuerySQL runs it.
		/// </summary>
		public void NewNonQueryCommand(string sql)
		{
			if (nonquerycommand == null)
			{
				CreateJTNonQueryCommand();
				nonquerycommand.Connection = conn;
			}
			PrepareCommand(nonquerycommand, sql);
		}

		public void NewStoredProcedureCommand(string sql)
		{
			if (storedprocedurecommand == null)
			{
				CreateStoredProcedureCommand();
				storedprocedurecommand.Connection = conn;
			}
			PrepareCommand(storedprocedurecommand, sql);
			// Set after PrepareCommand, so sql is taken as the procedure name; the command keeps
			// this type on later calls.
			storedprocedurecommand.CommandType = CommandType.StoredProcedure;
		}

		public void NewDeleteCommand(string sql)
		{
			if (deletecommand == null)
			{
				CreateJTDeleteCommand();
				deletecommand.Connection = conn;
			}
			PrepareCommand(deletecommand, sql);
			DataAdapter.DeleteCommand = deletecommand;
		}

		public void NewSelectCommand(string sql)
		{
			if (selectcommand == null)
			{
				CreateJTSelectCommand();
				selectcommand.Connection = conn;
			}
			PrepareCommand(selectcommand, sql);
			DataAdapter.SelectCommand = selectcommand;
		}
		#endregion NewCommands

		/// <summary>
		/// Calling this while a transaction is open does nothing and returns "OK"; there is no
		/// nesting.
		/// </summary>
		public string BeginTransaction()
		{
			string DBMessage = "OK";
			try
			{
				if (!isInTransaction)
				{
					jttransaction = conn.BeginTransaction();
					isInTransaction = true;
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
				// A failed begin leaves the connection outside any transaction, so later commands
				// run unenlisted.
				isInTransaction = false;
			}
			return DBMessage;
		}

		/// <summary>
		/// Without an open transaction this still returns "OK" and clears needsCommit. If the
		/// commit throws, isInTransaction stays true and needsCommit keeps its value.
		/// </summary>
		public string Commit()
		{
			string DBMessage = "OK";
			try
			{
				if (isInTransaction)
				{
					jttransaction.Commit();
					isInTransaction = false;
				}
				needsCommit = false;
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			return DBMessage;
		}

		public bool NeedsCommit()
		{
			return needsCommit;
		}

		/// <summary>
		/// Only the select, update, insert and delete commands are cancelled; the non-query and
		/// stored-procedure commands are not touched.
		/// </summary>
		public string Cancel()
		{
			string DBMessage = "OK";
			try
			{
				if (selectcommand != null)
				{
					selectcommand.Cancel();
				}
				if (updatecommand != null)
				{
					updatecommand.Cancel();
				}
				if (insertcommand != null)
				{
					insertcommand.Cancel();
				}
				if (deletecommand != null)
				{
					deletecommand.Cancel();
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			return DBMessage;
		}

		public string Rollback()
		{
			string DBMessage = "OK";
			try
			{
				if (isInTransaction)
				{
					jttransaction.Rollback();
					isInTransaction = false;
				}
				needsCommit = false;
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			return DBMessage;
		}

		public string DBStatus()
		{
			// Example: a connection built with "OK" that later closes returns "The connection
			// status is Closed", and that text stays in databaseStatus even if the connection is
			// reopened. An error message from construction is never overwritten.
			if (conn != null && (conn.State == ConnectionState.Closed || conn.State == ConnectionState.Broken))
			{
				if (databaseStatus == "OK")
				{
					databaseStatus = "The connection status is " + conn.State.ToString();
				}
			}
			return databaseStatus;
		}

		/// <summary>
		/// Reads the live connection state, whereas DBStatus may return a stored message.
		/// </summary>
		public ConnectionState State
		{
			get
			{
				return conn.State;
			}
		}

		/// <summary>
		/// On failure numberOfRowsAffected keeps its old value. If NewInsertCommand was never
		/// called, insertcommand is null and the resulting exception message is returned.
		/// </summary>
		public string ExecuteInsertSQL(ref int numberOfRowsAffected)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				numberOfRowsAffected = insertcommand.ExecuteNonQuery();
				if (isInTransaction)
				{
					needsCommit = true;
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}

			return DBMessage;

		}

		/// <summary>
		/// Runs whatever NewNonQueryCommand prepared; on failure the row count is left unchanged.
		/// </summary>
		public string ExecuteNonQuerySQL(ref int numberOfRowsAffected)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				numberOfRowsAffected = nonquerycommand.ExecuteNonQuery();
				if (isInTransaction)
				{
					needsCommit = true;
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}

			return DBMessage;

		}

		/// <summary>
		/// After this runs, output and return parameters can be read with GetOutParameter.
		/// </summary>
		public string ExecuteStoredProcedureSQL(ref int numberOfRowsAffected)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				numberOfRowsAffected = storedprocedurecommand.ExecuteNonQuery();
				if (isInTransaction)
				{
					needsCommit = true;
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}

			return DBMessage;

		}

		/// <summary>
		/// Same pattern as ExecuteInsertSQL, but on updatecommand, which NewUpdateCommand must have
		/// prepared.
		/// </summary>
		public string ExecuteUpdateSQL(ref int numberOfRowsAffected)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				numberOfRowsAffected = updatecommand.ExecuteNonQuery();
				if (isInTransaction)
				{
					needsCommit = true;
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}

			return DBMessage;
		}

		/// <summary>
		/// Same pattern as ExecuteInsertSQL, but on deletecommand, which NewDeleteCommand must have
		/// prepared.
		/// </summary>
		public string ExecuteDeleteSQL(ref int numberOfRowsAffected)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				numberOfRowsAffected = deletecommand.ExecuteNonQuery();
				if (isInTransaction)
				{
					needsCommit = true;
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			return DBMessage;
		}


		/// <summary>
		/// The table is passed by ref but never replaced; only its deleted rows are sent.
		/// </summary>
		public string DeleteFromTable(ref DataTable dataTable)
		{
			return UpdateRows(dataTable, DataViewRowState.Deleted, "Delete");
		}

		public string InsertIntoTable(ref DataTable dataTable)
		{
			return UpdateRows(dataTable, DataViewRowState.Added, "Insert");
		}

		
		public string UpdateTable(ref DataTable dataTable)
		{
			return UpdateRows(dataTable, DataViewRowState.ModifiedCurrent, "Update");
		}

		/// <summary>Sends the table's rows in the given state through the adapter's commands.</summary>
		private string UpdateRows(DataTable dataTable, DataViewRowState state, string action)
		{
			// Select("", "", state) picks only the rows in that state, e.g. ModifiedCurrent for
			// UpdateTable, and the adapter runs the command set by the matching New...Command
			// call.
			try
			{
				UpdateDataAdapter(dataTable.Select("", "", state));
				if (isInTransaction)
				{
					needsCommit = true;
				}
				return "OK";
			}
			catch (Exception exc)
			{
				// Example: a failed update on table ORDERS returns "<message> - Update failed -
				// table: ORDERS".
				return exc.Message + " - " + action + " failed - table: " + dataTable.TableName;
			}
		}

		/// <summary>
		/// Runs whatever selectcommand already holds, so parameters added with the NewParameter
		/// methods stay in place. GetDataSet, by contrast, clears them before setting new SQL.
		/// </summary>
		public string GetDataSetForSelectCommand(ref DataSet dataset, string tableName)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";

				// Make sure the transaction is included
				if (isInTransaction)
				{
					// The transaction is set here because this method skips PrepareCommand, which
					// normally does it.
					selectcommand.Transaction = this.jttransaction;
				}
				else
				{
					selectcommand.Transaction = null;
				}

				// A null tableName uses the FillDataAdapter overload without a table name.
				if (tableName != null)
				{
					FillDataAdapter(dataset, tableName);
				}
				else
				{
					FillDataAdapter(dataset);
				}
			}
			catch(Exception exc)
			{
				if (tableName != null)
				{
					DBMessage = exc.Message + " - Table: " + tableName;
				}
				else
				{
					DBMessage = exc.Message;
				}
			}
			finally
			{
				// dont't do anything
			}

			return DBMessage;
		}

		public string GetDataSet(ref DataSet dataset, string tableName, string sql)
		{
			string DBMessage;
			// Stored before the try, so LastQuery holds the SQL, untranslated, even when it fails.
			lastQuery = sql;
			try
			{
				DBMessage = "OK";
				PrepareCommand(selectcommand, sql);
				
				if (tableName != null)
				{
					FillDataAdapter(dataset, tableName);
				}
				else
				{
					FillDataAdapter(dataset);
				}
			}
			catch(Exception exc)
			{
				if (tableName != null)
				{
					DBMessage = exc.Message + " - Table: " + tableName;
				}
				else
				{
					DBMessage = exc.Message;
				}
			}
			finally
			{
				// dont't do anything
			}

			return DBMessage;
		}
		public string GetDataTable(ref DataTable dataTable, string sql)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				// GetDataTable does not update LastQuery, unlike GetDataSet.
				PrepareCommand(selectcommand, sql);

				FillDataAdapter(dataTable);

			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			finally
			{
				// dont't do anything
			}

			return DBMessage;
		}

		public string GetText(string sql, ref string text)
		{
			string DBMessage;
			
			try
			{
				DBMessage = "OK";
				object val;

				PrepareCommand(selectcommand, sql);
				val = selectcommand.ExecuteScalar();
				// ExecuteScalar gives null when there is no row, reported as "NOTVALID"; a
				// database NULL is DBNull and becomes an empty string.
				if (val == null)
				{
					text = "NOTVALID";
				}
				else
				{
					text = val.ToString();
				}
				DBMessage = "OK";
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			finally
			{
				// dont't do anything
			}

			return DBMessage;

		}

		public string GetDate(string sql, ref string text)
		{
			string DBMessage;
			
			try
			{
				DBMessage = "OK";
				PrepareCommand(selectcommand, sql);
				// The cast throws on no row or a NULL column; the message is returned and text
				// keeps its old value. ToShortDateString formats with the current culture.
				DateTime dateTime = (DateTime)selectcommand.ExecuteScalar();
				text = dateTime.ToShortDateString();
				if (text == "")
				{
					text = "";
				}
				DBMessage = "OK";
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			finally
			{
				// dont't do anything
			}

			return DBMessage;

		}

		public string GetInteger(string sql, ref int number)
		{
			string DBMessage;
			object val;

			try
			{
				DBMessage = "OK";
				// number is reset before running, so it reads 0 when a later step fails.
				number = 0;
				PrepareCommand(selectcommand, sql);
				val = selectcommand.ExecuteScalar();
				// With no row ExecuteScalar returns null, which is not DBNull, and
				// Convert.ToInt32(null) gives 0; so both no row and NULL yield 0. A value beyond
				// the int range throws and its message is returned.
				if (val != DBNull.Value)
				{
					number = System.Convert.ToInt32(val);
				}
				else
				{
					number = 0;
				}

				DBMessage = "OK";
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			finally
			{
				// dont't do anything
			}

			return DBMessage;

		}


		public string NextObjectId(ref int newObjectId)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				// MSAccess and SQLServer both take the T-SQL stored-procedure form; every other
				// provider uses nextval from dual.
				if (s_provider == "MSAccess" || s_provider == "SQLServer")
				{
					// The batch declares an output variable, runs the sequence procedure into it
					// and selects it, so ExecuteScalar returns the new id.
					DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_objid_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newObjectId);
				}
				else
				{
					DBMessage = GetInteger("select objid_seq.nextval from dual", ref newObjectId);
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			finally
			{
			}
			return DBMessage;
		}

		public string NextSequenceId(ref int newobjectid, string sequenceName)
		{
			string DBMessage;
			try
			{
				DBMessage = "OK";
				// Names are matched case-sensitively; "OBJECT" reads the same sequence as
				// NextObjectId.
				if (sequenceName == "DOCUMENT")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_document_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select document_seq.nextval from dual", ref newobjectid);
					}
				}
				else if (sequenceName == "IMAGE")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_image_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select image_seq.nextval from dual", ref newobjectid);
					}
				}
				else if (sequenceName == "TILSTAVL")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_tilstavl_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select tilstavl_seq.nextval from dual", ref newobjectid);
					}
				}

				else if (sequenceName == "OBJECT")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_objid_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select objid_seq.nextval from dual", ref newobjectid);
					}
				}
				else if (sequenceName == "RESOURCE")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_resid_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select resid_seq.nextval from dual", ref newobjectid);
					}
				}
				else if (sequenceName == "MDSKJEMA")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_maledskjema_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select maledskjema_seq.nextval from dual", ref newobjectid);
					}
				}
				else if (sequenceName == "MDCHART")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_maledkurver_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select maledkurver_seq.nextval from dual", ref newobjectid);
					}
				}
				else if (sequenceName == "GISCONNECT")
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_gis_link_seq @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select gis_link_seq.nextval from dual", ref newobjectid);
					}
				}
				else if (!IsValidSequenceName(sequenceName))
				{
					DBMessage = "Invalid sequence name: " + sequenceName;
				}
				else
				{
					if (s_provider == "MSAccess" || s_provider == "SQLServer")
					{
						// Example: "my_seq" becomes "EXECUTE SEQSP_my_seq" here and "select
						// my_seq.nextval from dual" on other providers.
						DBMessage = GetInteger("DECLARE @CURVAL NUMERIC(38,0) EXECUTE SEQSP_" + sequenceName + " @CURVAL OUTPUT SELECT @CURVAL as 'curval'", ref newobjectid);
					}
					else
					{
						DBMessage = GetInteger("select " + sequenceName + ".nextval from dual", ref newobjectid);
					}
				}
			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
			}
			finally
			{
			}
			return DBMessage;
		}

		private static bool IsValidSequenceName(string sequenceName)
		{
			// Null or empty names are rejected; otherwise every character must be a letter, digit,
			// '_', '.', '$' or '#'. Example: "a.b$1" passes, "a b" fails on the space.
			// char.IsLetterOrDigit accepts any Unicode letter.
			if (string.IsNullOrEmpty(sequenceName))
			{
				return false;
			}
			foreach (char character in sequenceName)
			{
				if (!char.IsLetterOrDigit(character) && character != '_' && character != '.' && character != '$' && character != '#')
				{
					return false;
				}
			}
			return true;
		}

        public string ReadClob(string sql, ref string text)
        {
			// Returns this text without running sql and leaves text unchanged.
			return "Not in use";
		}

		public string ReadBlob(string sql, ref BinaryWriter binaryWriter)
		{
			IDataReader dataReader = null;
			IDbCommand dbCommand = null;
			string DBMessage = "OK";
			try
			{
				// A fresh command is used so the cached select command and its parameters are
				// untouched.
				dbCommand = CreateNewCommand();
				dbCommand.CommandText = TranslateSQL(sql); // transformation
				dbCommand.Connection = conn;
				if (isInTransaction)
				{
					dbCommand.Transaction = this.jttransaction;
				}

				dataReader = dbCommand.ExecuteReader (CommandBehavior.SequentialAccess);

				if (DBMessage != "OK")
				{
					throw (new cDBException(DBMessage));
				}

				bool hasRows = ((System.Data.Common.DbDataReader)dataReader).HasRows;

				if (dataReader.Read())
				{
					// Column 0 of the first row is copied in 100-byte chunks until a read returns
					// fewer bytes. Example: 250 bytes give reads of 100, 100 and 50; exactly 200
					// bytes give two full chunks and a final write of 0 bytes.
					int bufferSize = 100;
					byte[] outByte = new byte[bufferSize];
					long retval;
					long startIndex = 0;
					startIndex = 0;

					retval = dataReader.GetBytes(0, startIndex, outByte, 0, bufferSize);
					while (retval == bufferSize)
					{
						binaryWriter.Write(outByte);
						binaryWriter.Flush();
						startIndex += bufferSize;
						retval = dataReader.GetBytes(0, startIndex, outByte, 0, bufferSize);
					}
					
					binaryWriter.Write (outByte, 0, (int)retval);
					binaryWriter.Flush();				
				}
				else
				{
					// With no row the writer is left untouched and "NotFound" is returned.
					DBMessage = "NotFound";
				}

				if (!dataReader.IsClosed) dataReader.Close();
				
			}
			catch( cDBException dbe )
			{
				if (dataReader != null && !dataReader.IsClosed) dataReader.Close();
				DBMessage = dbe.JTMessage;
			}
			catch(Exception exc)
			{
				if (dataReader != null && !dataReader.IsClosed) dataReader.Close();
				DBMessage = exc.Message;
			}
			finally
			{
				// Runs on every path, so the reader and the fresh command are always disposed; the
				// IsClosed checks avoid closing twice.
				if (dataReader != null && !dataReader.IsClosed) dataReader.Close();
				if (dataReader != null) 
				{
					// The reader came from dbCommand, not selectcommand, yet selectcommand is
					// cancelled here as well whenever a reader was opened.
					selectcommand.Cancel();
					dataReader.Dispose();
					dataReader = null;
				}
				if (dbCommand != null)
				{
					dbCommand.Dispose();
					dbCommand = null;
				}
			}

			return DBMessage;
		}
		
		/// <summary>
		/// Get a datareader. Use it with only for blob or clob
		/// </summary>
		public string GetDataReader(string sql, ref IDataReader dataReader)
		{
			IDbCommand dbCommand = null;
			string DBMessage = "OK";
			try
			{
				dbCommand = CreateNewCommand();
				dbCommand.CommandText = TranslateSQL(sql); // transformation
				dbCommand.Connection = conn;
				if (isInTransaction)
				{
					dbCommand.Transaction = this.jttransaction;
				}

				// The caller owns the returned reader and must close it; the command created here
				// is not disposed. SequentialAccess means columns must be read in order.
				dataReader = dbCommand.ExecuteReader (CommandBehavior.SequentialAccess);

			}
			catch(Exception exc)
			{
				DBMessage = exc.Message;
				if (dataReader != null && !dataReader.IsClosed) dataReader.Close();
			}

			return DBMessage;
		}

		/// <summary>
		/// Reads the whole blob of column 0 of the first row into a new memory stream.
		/// </summary>
		public string ReadBlob(string sql, ref MemoryStream memoryStream)
		{
			// After the read the stream's position is at its end; callers must reset Position
			// before reading from it.
			memoryStream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(memoryStream);
			return ReadBlob(sql, ref w);
		}

		/// <summary>
		/// Reads a configuration table. Only a non-empty where gets " where " inserted; the sort
		/// text is appended as it is, so it must carry its own leading space.
		/// </summary>
		public string GetConfigDataSet(ref DataSet dataset, string tableName, string sourceTable, string select, string where, string sort, string configType)
		{
			string SQL;
			// where must not be null, since this line is outside any try. Example: select "select
			// * from t", where "a=1", sort " order by b" give "select * from t where a=1 order by
			// b".
			if (where.Length > 0)
			{
				SQL = select + " where " + where + sort;
			}
			else
			{
				SQL = select + sort;
			}
			return GetDataSet(ref dataset, tableName, SQL);
		}

		/// <summary>
		/// Closes through the base class; Dispose instead closes and disposes conn directly.
		/// </summary>
		public string CloseDB()
		{
			return CloseJTConnection();
		}

		public void Dispose()
		{
			conn.Close();
			conn.Dispose();
		}
	}

}
