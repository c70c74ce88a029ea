/*
 * Static helpers that turn ADO.NET DataSets into parameterized SQL run through a cDBConn, run
 * ad-hoc SQL, build column schemas from a metadata view, work out access rights, fill image bytes
 * and stamp audit columns. The write paths share one scheme. GenerateFieldList,
 * GenerateInsertParamsList and GenerateUpdateParamsList write one placeholder per column.
 * GenerateParameters must then register parameters on the connection in that same order, after the
 * New*Command call that sets the statement. Overloads without a connection argument use
 * cActiveConn.ActiveConn. LogChanges reads Original row versions, so it must run before the rows
 * are saved and accepted; SaveLog then inserts the log tables it filled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using JTImageRes;
using JTUserMessage;
using JTDBConn;
using JTDBLobs;

namespace NordeNia
{
	public class HelpClasses
	{
		/// <summary>
		/// Metadata of one key column, kept so that its "old" parameter can be added after all the
		/// SET parameters, in key-list order.
		/// </summary>
		private struct oldparam
		{
			public string colname;
			public string coltype;
			public int collength;
		}
		/// <summary>
		/// Status string of the last GetDataTable call, exposed through ResultMessage; each call
		/// overwrites it.
		/// </summary>
		private static string resultMessage = "OK";
		/// <summary>
		/// When false, LogChanges does nothing: no log rows are added and no fields are stamped.
		/// </summary>
		public static bool SetLogFields = true;
		public HelpClasses()
		{
		}
		
		public static string ResultMessage
		{
			get
			{
				return HelpClasses.resultMessage;
			}
		}
		public static Image DefaultImageI()
		{
			return cJTImageRes.GetJTImage("Angi_Bilde");
		}
		/// <summary>
		/// Scales the default image to a tenth of each side and returns it as JPEG bytes; for
		/// example, 640x480 becomes 64x48. Each side must be at least 10 pixels, because a
		/// truncated size of 0 makes new Bitmap throw.
		/// </summary>
		public static byte[] DefaultImage()
		{
			Image picture = cJTImageRes.GetJTImage("Angi_Bilde");
			
			int w_in = picture.Width;
			int h_in = picture.Height;

			int w_out = (int)(w_in * 0.1);
			int h_out = (int)(h_in * 0.1);

			Bitmap resizedPicture = new Bitmap(w_out, h_out);
			Graphics g = Graphics.FromImage(resizedPicture);

			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.DrawImage(picture, 0, 0, w_out, h_out);
			g.Dispose();

			MemoryStream ms = new MemoryStream();
			resizedPicture.Save(ms, ImageFormat.Jpeg);
			return ms.ToArray();
		}
		/// <summary>
		/// Returns "?,?,?" with one mark for each column that GenerateFieldList would list, so the
		/// VALUES list matches the column list in count and order. Columns named in dspfields are
		/// skipped, and so are columns whose type JTDataType does not map. dspfields is matched
		/// against lower-case column names.
		/// </summary>
		public static string GenerateInsertParamsList(DataSet ds, string s_tablename, List<string> dspfields)
		{
			string s_fieldlist = "";
			foreach (DataColumn dataColumn in ds.Tables[s_tablename].Columns)
			{
				if(dspfields == null || !dspfields.Contains(dataColumn.ColumnName.ToLower()))
				{
					if (JTDataType(dataColumn.DataType.ToString()).Length > 0)
					{
						s_fieldlist += ",?";
					}
				}
			}
			// Strips the leading comma; an empty result stays empty.
			if(s_fieldlist.Length > 1)
			{
				s_fieldlist = s_fieldlist.Substring(1);
			}
			return s_fieldlist;
		}
		/// <summary>
		/// Builds the SET part of an UPDATE by appending " = ?," plus the next column name. It then
		/// drops the first five characters and closes with " = ? ". For columns id, navn and dato,
		/// " = ?,id = ?,navn = ?,dato" becomes "id = ?,navn = ?,dato = ? ". It uses the same column
		/// filter as the other list builders.
		/// </summary>
		public static string GenerateUpdateParamsList(DataSet ds, string s_tablename, List<string> dspfields)
		{
			string s_fieldlist = "";
			
			foreach (DataColumn dataColumn in ds.Tables[s_tablename].Columns)
			{
				if(dspfields == null || !dspfields.Contains(dataColumn.ColumnName.ToLower()))
				{
					if (JTDataType(dataColumn.DataType.ToString()).Length > 0)
					{
						s_fieldlist = s_fieldlist + " = ?," + dataColumn.ColumnName.ToLower();
					}
				}
			}
			if(s_fieldlist.Length > 1)
			{
				s_fieldlist = s_fieldlist.Substring(5) + " = ? ";
			}
			return s_fieldlist;
		}
		/// <summary>
		/// Comma-separated lower-case column names, each preceded by s_prefix, for columns that are
		/// neither in dspfields nor of an unmapped type. A missing table gives an empty string
		/// instead of an exception.
		/// </summary>
		public static string GenerateFieldList(DataSet ds, string s_tablename, string s_prefix, List<string> dspfields)
		{
			string s_fieldlist = "";
			DataTable dataTable = ds.Tables[s_tablename];
			if (dataTable != null)
			{
				foreach (DataColumn dataColumn in dataTable.Columns)
				{
					if(dspfields == null || !dspfields.Contains(dataColumn.ColumnName.ToLower()))
					{
						if (JTDataType(dataColumn.DataType.ToString()).Length > 0)
						{
							s_fieldlist = s_fieldlist + "," + s_prefix + dataColumn.ColumnName.ToLower();
						}
					}
				}
				if(s_fieldlist.Length > 1)
				{
					s_fieldlist = s_fieldlist.Substring(1);
				}
			}
			return s_fieldlist;
		}
		
		/// <summary>
		/// Maps a .NET type name taken from DataColumn.DataType to the type name passed to cDBConn
		/// parameters. An empty result means the column is left out of every generated list and
		/// parameter set.
		/// </summary>
		public static string JTDataType(string s_type)
		{
			if (s_type == "System.Boolean")
			{
				return "varchar2";
			}
			if (s_type == "System.Byte")
			{
				return "int";
			}
			if (s_type == "System.Char")
			{
				return "varchar2";
			}
			if (s_type == "System.DateTime")
			{
				return "date";
			}
			if (s_type == "System.Decimal")
			{
				return "varchar2";
			}
			if (s_type == "System.Double")
			{
				return "double";
			}
			if (s_type == "System.Int16")
			{
				return "int";
			}
			if (s_type == "System.Int32")
			{
				return "int";
			}
			if (s_type == "System.Int64")
			{
				return "int";
			}
			if (s_type == "System.SByte")
			{
				return "int";
			}
			if (s_type == "System.Single")
			{
				return "double";
			}
			if (s_type == "System.String")
			{
				return "varchar2";
			}
			if (s_type == "System.TimeSpan")
			{
				return "double";
			}
			if (s_type == "System.UInt16")
			{
				return "int";
			}
			if (s_type == "System.UInt32")
			{
				return "int";
			}
			if (s_type == "System.UInt64")
			{
				return "int";
			}
			if (s_type == "System.Byte[]")
			{
				return "blob";
			}
			return "";
		}
		/// <summary>
		/// Maps a lower-case database type name from the metadata view to a .NET column type.
		/// Numeric names give double, "date" and "datetime" give DateTime, "byte[]" gives a byte
		/// array, and any other name gives string.
		/// </summary>
		public static System.Type GetNetDataType(string s_type, string s_scale)
		{
			if (s_type == "number" || s_type == "int" || s_type == "float" || s_type == "numeric")
			{
				return typeof(double);
			}
			if (s_type == "date" || s_type == "datetime")
			{
				return typeof(System.DateTime);
			}
			if (s_type == "byte[]")
			{
				return typeof(byte[]);
			}
			return typeof(string);
		}

		/// <summary>
		/// Doubles single quotes so that a value can sit inside a quoted SQL literal; null becomes
		/// an empty literal.
		/// </summary>
		private static string EscapeLiteral(string s_value)
		{
			if (s_value == null)
			{
				return "";
			}
			return s_value.Replace("'", "''");
		}
		
		/// <summary>
		/// Registers parameters for the statement last set on conn, in the order of its
		/// placeholders. For Insert, every mapped column goes through NewParameter in column order.
		/// For Update, every mapped column is added in column order, key columns through
		/// NewParameterNew, and then each key is added again through NewParameterOld in pk_fields
		/// order for the WHERE part. For Delete, only the Old key parameters are added. pk_fields
		/// entries match only when they are lower case.
		/// </summary>
		public static void GenerateParameters(cDBConn conn, DataSet ds, string s_tablename, string s_dmlevent, List<string> pk_fields, List<string> dspfields)
		{
			DataTable dataTable = ds.Tables[s_tablename];
			Hashtable htoldparams = new Hashtable();
			
			foreach (DataColumn dataColumn in dataTable.Columns)
			{
				if(dspfields == null || !dspfields.Contains(dataColumn.ColumnName.ToLower()))
				{
					string s_datatype = JTDataType(dataColumn.DataType.ToString());
					if (s_datatype.Length > 0)
					{
						if(pk_fields != null && pk_fields.Contains(dataColumn.ColumnName.ToLower()))
						{
							if(s_dmlevent == "Insert" || s_dmlevent == "Update")
							{
								conn.NewParameterNew(s_dmlevent, dataColumn.ColumnName, s_datatype, dataColumn.MaxLength);
							}
							oldparam p;
							p.colname = dataColumn.ColumnName;
							p.coltype = s_datatype;
							p.collength = dataColumn.MaxLength;
							// The metadata is stored by lower-case name so that the loop below can
							// add the old parameters in pk_fields order rather than in column
							// order.
							htoldparams.Add(dataColumn.ColumnName.ToLower(), p);
						}
						else if(s_dmlevent == "Insert" || s_dmlevent == "Update")
						{
							conn.NewParameter(s_dmlevent, dataColumn.ColumnName, s_datatype, dataColumn.MaxLength);
						}
					}
				}
			}
			
			// Keys that are missing from the table or skipped through dspfields get no parameter.
			if(pk_fields != null)
			{
				foreach(string s_pkfld in pk_fields)
				{
					if(htoldparams.ContainsKey(s_pkfld.ToLower()))
					{
						oldparam p = (oldparam)htoldparams[s_pkfld.ToLower()];
						conn.NewParameterOld(s_dmlevent, p.colname, p.coltype, p.collength);
					}
				}
			}
		}
		public static DataTable CreateDataTable( string tablename )
		{
			return CreateDataTable( tablename, tablename );
		}
		public static DataTable CreateDataTable( string tablename, string table_dbname )
		{
			return CreateDataTable(cActiveConn.ActiveConn, tablename, table_dbname);
		}
		/// <summary>
		/// Builds an empty DataTable, named with the lower-cased tablename, with one column per row
		/// of isyfdvtabcolumns for table_dbname, in column_id order. Every exception is caught.
		/// Callers get null when the query fails or returns no table, and get the columns added so
		/// far if a later row fails.
		/// </summary>
		public static DataTable CreateDataTable( cDBConn conn, string tablename, string table_dbname )
		{
			string s_message = "OK";
			DataTable returnTable = null;
			try
			{ 
				/*** DataSet must always be used, never directly a datatble ***/
				DataSet tempSet = new DataSet();
				// The database name is upper-cased before it goes into the literal, since it is
				// compared as a string.
				s_message = conn.GetDataSet(ref tempSet, tablename, "select * from isyfdvtabcolumns where table_name = '" + EscapeLiteral(table_dbname.ToUpper()) + "' order by column_id");
				if (s_message != "OK")
				{
					throw new cDBException(s_message);
				}
				if (tempSet.Tables.Count > 0)
				{
					returnTable = new DataTable(tablename.ToLower());
					foreach (DataRow dataRow in tempSet.Tables[0].Rows)
					{
						// On SQL Server, types ending in VARBINARY are skipped. Other providers
						// skip types ending in LOB, and that comparison is made without
						// upper-casing.
						if (cStartData.DBProvider == "SQLServer") 
						{
							if (!dataRow["data_type"].ToString().ToUpper().EndsWith("VARBINARY"))
							{
								DataColumn dataColumn = new DataColumn(dataRow["column_name"].ToString().ToLower(),
									GetNetDataType(dataRow["data_type"].ToString().ToLower(), 
									dataRow["data_scale"].ToString().ToLower()));
								// A length is applied only to string columns that have a
								// data_length value; numeric and date columns keep the default
								// MaxLength.
								if (dataRow["data_length"].ToString().Length > 0 && dataColumn.DataType == typeof(string))
								{
									dataColumn.MaxLength = Convert.ToInt32(dataRow["data_length"]);
								}
								returnTable.Columns.Add(dataColumn);
							}
						}
						else if (!dataRow["data_type"].ToString().EndsWith("LOB"))
						{
							DataColumn dataColumn = new DataColumn(dataRow["column_name"].ToString().ToLower(),
								GetNetDataType(dataRow["data_type"].ToString().ToLower(), 
								dataRow["data_scale"].ToString().ToLower()));
							if (dataRow["data_length"].ToString().Length > 0 && dataColumn.DataType == typeof(string))
							{
								dataColumn.MaxLength = Convert.ToInt32(dataRow["data_length"]);
							}
							returnTable.Columns.Add(dataColumn);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return returnTable;
		}
		public static string DeleteFromTable(DataSet ds, string s_tablename)
		{
			return DeleteFromTable(ds, s_tablename, s_tablename, null, null);
		}
		/// <summary>
		/// Sets a DELETE whose WHERE part compares each key to a parameter, then hands the table to
		/// conn.DeleteFromTable. Keys come from in_isyepkfields when given; otherwise from the
		/// DataTable.PrimaryKey names; failing those, from the isyfdvtabpkfields rows by position,
		/// lower-cased. A status other than "OK" throws cDBException, so a normal return always
		/// yields "OK".
		/// </summary>
		public static string DeleteFromTable(DataSet ds, string s_tablename, string s_tabdbname, List<string> in_isyepkfields, List<string> dspfields)
		{
			string s_message = "OK";
			DataTable dataTable = ds.Tables[s_tablename];
			string s_wherepart = "";
			List<string> isyepkfields = in_isyepkfields;
			if(isyepkfields == null)
			{
				isyepkfields = new List<string>();
				foreach (DataColumn dataColumn in dataTable.PrimaryKey)
				{
					isyepkfields.Add(dataColumn.ColumnName);
				}
				if(isyepkfields == null || isyepkfields.Count == 0)
				{
					DataTable tmptable = GetDataTable("select column_name from isyfdvtabpkfields where table_name = '" + EscapeLiteral(s_tabdbname.ToUpper()) + "' order by position");
					if(tmptable.Rows.Count > 0)
					{
						foreach (DataRow dataRow in tmptable.Rows)
						{
							isyepkfields.Add(dataRow[0].ToString().ToLower());
						}
					}
				}
			}
			
			if(isyepkfields != null)
			{
				foreach (string s_pkfld in isyepkfields)
				{
					// For example, keys id and ver give " and id = ? and ver = ?", and the
					// Substring(5) below drops the first " and ".
					s_wherepart = s_wherepart + " and " + s_pkfld + " = ?" ;

				}
			}
			
			if (s_wherepart.Length > 0)
			{
				s_wherepart = s_wherepart.Substring(5);
			}
			
			string s_sql = "Delete from " + s_tabdbname + " where " + s_wherepart;
			// The command must exist before GenerateParameters adds parameters to it.
			cActiveConn.ActiveConn.NewDeleteCommand(s_sql);
			GenerateParameters(cActiveConn.ActiveConn, ds, s_tablename, "Delete", isyepkfields, dspfields);

			s_message = cActiveConn.ActiveConn.DeleteFromTable(ref dataTable);
			if(s_message != "OK")
			{
				throw new cDBException(s_message);
			}
			return s_message;
		}
		
		public static string InsertIntoTable(DataSet ds, string s_tablename)
		{
			return InsertIntoTable(ds, s_tablename, s_tablename, null, null);
		}

		public static string InsertIntoTable(DataSet ds, string s_tablename, string s_tabdbname, List<string> in_isyepkfields, List<string> dspfields)
		{
			return InsertIntoTable(cActiveConn.ActiveConn, ds, s_tablename, s_tabdbname, in_isyepkfields, dspfields);
		}
		/// <summary>
		/// When a key list is given, each Added row is first checked against the database, and an
		/// existing key throws cDBException with the OBJEXISTS text. After that check, one INSERT
		/// built from GenerateFieldList and GenerateInsertParamsList is handed to
		/// conn.InsertIntoTable with the whole table.
		/// </summary>
		public static string InsertIntoTable(cDBConn conn, DataSet ds, string s_tablename, string s_tabdbname, List<string> in_isyepkfields, List<string> dspfields)
		{
			if(in_isyepkfields != null)
			{
				foreach (DataRow dataRow1 in ds.Tables[s_tablename].Rows)
				{
					if (dataRow1.RowState == DataRowState.Added)
					{
						string s_wherepart = "";
						string s_keyvalue = "";
						List<object> keyvalues = new List<object>();
	
						List<string> isyepkfields = in_isyepkfields;
						if(isyepkfields == null)
						{
							isyepkfields = new List<string>();
							foreach (DataColumn dataColumn in ds.Tables[s_tablename].PrimaryKey)
							{
								isyepkfields.Add(dataColumn.ColumnName);
							}
							if(isyepkfields == null || isyepkfields.Count == 0)
							{
								DataTable tmptable = GetDataTable(conn, "select column_name from isyfdvtabpkfields where table_name = '" + EscapeLiteral(s_tabdbname.ToUpper()) + "' order by position");
								if(tmptable.Rows.Count > 0)
								{
									foreach (DataRow dataRow in tmptable.Rows)
									{
										isyepkfields.Add(dataRow[0].ToString().ToLower());
									}
								}
							}
						}
						
						if(isyepkfields != null)
						{
							foreach (string s_pkfld in isyepkfields)
							{
								// Key columns that are missing from the table or empty in the row
								// are left out of the existence check.
								if(dataRow1.Table.Columns[s_pkfld] != null && dataRow1[s_pkfld].ToString().Length > 0)
								{
									if (dataRow1.Table.Columns[s_pkfld].DataType == typeof(string))
									{
										// String keys go in as escaped literals. For example, kode
										// "A'1" becomes " and kode = 'A''1'".
										s_wherepart = s_wherepart + " and " + s_pkfld + " = '" + EscapeLiteral(dataRow1[s_pkfld].ToString()) + "'";
									}
									else
									{
										// Non-string keys go in as parameters, so a date or a
										// decimal comma of the culture does not reach the SQL.
										s_wherepart = s_wherepart + " and " + s_pkfld + " = ?";
										keyvalues.Add(dataRow1[s_pkfld]);
									}
									// Collects ", value" for the message; the Substring(2) below
									// removes the first separator, giving for example "A'1, 5".
									s_keyvalue = s_keyvalue + ", " + dataRow1[s_pkfld].ToString() ;
								}
							}
						}
		
						if (s_wherepart.Length > 0)
						{
							// Substring(4) drops the first " and" and keeps its leading space. The
							// parameters are named p0, p1 and so on, in the order the non-string
							// keys appeared, and are typed "date" for DateTime values and "number"
							// otherwise.
							conn.NewSelectCommand("select count(*) from " + s_tabdbname + " where " + s_wherepart.Substring(4));
							for (int i = 0; i < keyvalues.Count; i++)
							{
								conn.NewParameterValue("Select", "p" + i.ToString(), keyvalues[i] is DateTime ? "date" : "number", 0, keyvalues[i]);
							}
							DataSet dscount = new DataSet();
							// If the count query does not return "OK", the check counts as passed
							// and the insert goes ahead.
							if(conn.GetDataSetForSelectCommand(ref dscount, "count") == "OK" && Convert.ToInt32(dscount.Tables["count"].Rows[0][0]) > 0)
							{
								throw new cDBException(cJTApplicationText.GetUserMessage("OBJEXISTS", s_keyvalue.Substring(2)));
							}
						}
					}
				}
			}
			string s_message = "OK";
			DataTable dataTable = ds.Tables[s_tablename];
			string s_sql = "Insert into " + s_tabdbname + " (" + GenerateFieldList(ds, s_tablename, "", dspfields) + ") values (" + GenerateInsertParamsList(ds, s_tablename, dspfields) + ")";
			conn.NewInsertCommand(s_sql);
			// A null key list makes every column, keys included, a plain parameter, matching the
			// VALUES list.
			GenerateParameters(conn, ds, s_tablename, "Insert", null, dspfields);
			s_message = conn.InsertIntoTable(ref dataTable);
			if(s_message != "OK")
			{
				throw new cDBException(s_message);
			}
			return s_message;
		}
		public static string UpdateTable(DataSet ds, string s_tablename)
		{
			return UpdateTable(ds, s_tablename, s_tablename, null, null);
		}
		public static string UpdateTable(DataSet ds, string s_tablename, string s_tabdbname, List<string> in_isyepkfields, List<string> dspfields)
		{
			return UpdateTable(cActiveConn.ActiveConn, ds, s_tablename, s_tabdbname, in_isyepkfields, dspfields);
		}
		/// <summary>
		/// Resolves keys the same way as DeleteFromTable and builds "Update t set a = ?,b = ? ...
		/// where k = ?". GenerateParameters then adds each mapped column followed by the original
		/// key values, in placeholder order. A status other than "OK" throws cDBException.
		/// </summary>
		public static string UpdateTable(cDBConn conn, DataSet ds, string s_tablename, string s_tabdbname, List<string> in_isyepkfields, List<string> dspfields)
		{
			string s_message = "OK";
			DataTable dataTable = ds.Tables[s_tablename];
			string s_wherepart = "";

			List<string> isyepkfields = in_isyepkfields;
			if(isyepkfields == null)
			{
				isyepkfields = new List<string>();
				foreach (DataColumn dataColumn in ds.Tables[s_tablename].PrimaryKey)
				{
					isyepkfields.Add(dataColumn.ColumnName);
				}
				if(isyepkfields == null || isyepkfields.Count == 0)
				{
					DataTable tmptable = GetDataTable(conn, "select column_name from isyfdvtabpkfields where table_name = '" + EscapeLiteral(s_tabdbname.ToUpper()) + "' order by position");
					if(tmptable.Rows.Count > 0)
					{
						foreach (DataRow dataRow in tmptable.Rows)
						{
							isyepkfields.Add(dataRow[0].ToString().ToLower());
						}
					}
				}
			}
			
			if(isyepkfields != null)
			{
				foreach (string s_pkfld in isyepkfields)
				{
					s_wherepart = s_wherepart + " and " + s_pkfld + " = ?" ;
				}
			}

			if (s_wherepart.Length > 0)
			{
				s_wherepart = s_wherepart.Substring(5);
			}
			
			string s_sql = "Update " + s_tabdbname + " set " + GenerateUpdateParamsList(ds, s_tablename, dspfields) + " where " + s_wherepart;
			
			conn.NewUpdateCommand(s_sql);
			GenerateParameters(conn, ds, s_tablename, "Update", isyepkfields, dspfields);
			s_message = conn.UpdateTable(ref dataTable);
			if(s_message != "OK")
			{
				throw new cDBException(s_message);
			}
			return s_message;
		}
		
		public static object GetDBText(string s_sql)
		{
			return GetDBText(cActiveConn.ActiveConn, s_sql);
		}
		/// <summary>
		/// Returns the text written by conn.GetText. It returns DBNull.Value instead when that text
		/// is empty or "NOTVALID", so the result can be stored straight into a DataRow.
		/// </summary>
		public static object GetDBText(cDBConn conn, string s_sql)
		{
			string s_tmpValue = "";
			conn.GetText(s_sql, ref s_tmpValue);
			if(s_tmpValue.Length == 0 || s_tmpValue == "NOTVALID")
			{
				return DBNull.Value;
			}
			else
			{
				return s_tmpValue;
			}
		}
		public static int GetDBInt(string s_sql)
		{
			return GetDBInt(cActiveConn.ActiveConn, s_sql);
		}
		/// <summary>
		/// Returns whatever conn.GetInteger writes, starting from 0; the status string it returns
		/// is not read.
		/// </summary>
		public static int GetDBInt(cDBConn conn, string s_sql)
		{
			int intValue = 0;
			conn.GetInteger(s_sql, ref intValue);
			return intValue;
		}
		
		/// <summary>
		/// Reads the first cell of the first row; no rows, or an empty cell, give 0.0.
		/// </summary>
		public static double GetDBDouble(string s_sql)
		{
			DataTable dataTable = new DataTable();
			cActiveConn.ActiveConn.GetDataTable(ref dataTable, s_sql);
			if (dataTable != null && dataTable.Rows.Count > 0 && dataTable.Rows[0][0].ToString().Length > 0)
			{
				return Convert.ToDouble(dataTable.Rows[0][0]);
			}
			else
			{
				return 0.0;
			}
		}

		public static int NextSequenceId(string s_seq)
		{
			return NextSequenceId(cActiveConn.ActiveConn, s_seq);
		}
		/// <summary>
		/// -1 is returned if conn.NextSequenceId leaves the value unchanged.
		/// </summary>
		public static int NextSequenceId(cDBConn conn, string s_seq)
		{
			int seqId = -1;
			conn.NextSequenceId(ref seqId, s_seq);
			return seqId;
		}
		public static string RunUpdateCommand(string s_sql)
		{
			return RunUpdateCommand(cActiveConn.ActiveConn, s_sql);
		}
		/// <summary>
		/// Sets s_sql as the update command and runs it, catching every exception so the caller
		/// receives only a status string. That string is "OK", the JTMessage of a cDBException, or
		/// another exception's Message. The Insert, Delete and non-query variants below follow the
		/// same pattern.
		/// </summary>
		public static string RunUpdateCommand(cDBConn conn, string s_sql)
		{
			string s_message = "OK";
			try
			{
				int rowsaffected = -1;
				conn.NewUpdateCommand(s_sql);
				s_message = conn.ExecuteUpdateSQL(ref rowsaffected);
				if(s_message != "OK")
				{
					throw new cDBException(s_message);
				}
			}
			catch (cDBException err)
			{
				s_message = err.JTMessage;
			}
			catch (Exception err)
			{
				s_message = err.Message;
			}
			return s_message;
		}
		public static string RunInsertCommand(string s_sql)
		{
			return RunInsertCommand(cActiveConn.ActiveConn, s_sql);
		}
		public static string RunInsertCommand(cDBConn conn, string s_sql)
		{
			string s_message = "OK";
			try
			{
				int rowsaffected = -1;
				conn.NewInsertCommand(s_sql);
				s_message = conn.ExecuteInsertSQL(ref rowsaffected);
				if(s_message != "OK")
				{
					throw new cDBException(s_message);
				}
			}
			catch (cDBException err)
			{
				s_message = err.JTMessage;
			}
			catch (Exception err)
			{
				s_message = err.Message;
			}
			return s_message;
		}
		public static string RunDeleteCommand(string s_sql)
		{
			return RunDeleteCommand(cActiveConn.ActiveConn, s_sql);
		}
		public static string RunDeleteCommand(cDBConn conn, string s_sql)
		{
			string s_message = "OK";
			try
			{
				int rowsaffected = -1;
				conn.NewDeleteCommand(s_sql);
				s_message = conn.ExecuteDeleteSQL(ref rowsaffected);
				if(s_message != "OK")
				{
					throw new cDBException(s_message);
				}
			}
			catch (cDBException err)
			{
				s_message = err.JTMessage;
			}
			catch (Exception err)
			{
				s_message = err.Message;
			}
			return s_message;
		}
		public static string RunSQLCommand(string s_sql)
		{
			return RunSQLCommand(cActiveConn.ActiveConn, s_sql);
		}
		public static string RunSQLCommand(cDBConn conn, string s_sql)
		{
			string s_message = "OK";
			try
			{
				int rowsaffected = -1;
				conn.NewNonQueryCommand(s_sql);
				s_message = conn.ExecuteNonQuerySQL(ref rowsaffected);
				if(s_message != "OK")
				{
					throw new cDBException(s_message);
				}
			}
			catch (cDBException err)
			{
				s_message = err.JTMessage;
			}
			catch (Exception err)
			{
				s_message = err.Message;
			}
			return s_message;
		}
		public static DataTable GetDataTable(string s_sql)
		{
			return GetDataTable(cActiveConn.ActiveConn, s_sql);
		}
		/// <summary>
		/// Returns a new table on each call and stores the status in resultMessage instead of
		/// returning it.
		/// </summary>
		public static DataTable GetDataTable(cDBConn conn, string s_sql)
		{
			DataTable dataTable1 = new DataTable();
			resultMessage = conn.GetDataTable(ref dataTable1, s_sql);
			return dataTable1;
		}
		/// <summary>
		/// Unlike GetDataTable, fills the caller's table and returns the status directly.
		/// </summary>
		public static string GetDataForTable(cDBConn conn, ref DataTable dt, string s_sql)
		{
			return conn.GetDataTable(ref dt, s_sql);
		}
		/// <summary>
		/// Ranks rights as "Ingen" &lt; "Les" &lt; "Skriv" &lt; "Slett". They are computed only
		/// when the current user differs from the database owner, compared case-insensitively;
		/// otherwise the initial "Ingen" is returned.
		/// </summary>
		public static string CheckValidPrivilegies(string s_modul, string s_table, DataRow dr_in)
		{
			string s_rettighet = "Ingen";
			// Starts at Slett and is lowered by each module check in turn. The select check runs
			// last, so a missing select right always gives Ingen.
			string s_dbpriv = "Slett";
			
			if(cActiveConn.CurrentUser.ToUpper() != cStartData.DBOwner.ToUpper())
			{
				if(! cStartData.CheckDeletePriv(s_modul))
				{
					s_dbpriv = "Skriv";
				}
				if(! cStartData.CheckUpdatePriv(s_modul))
				{
					s_dbpriv = "Les";
				}
				if(! cStartData.CheckSelectPriv(s_modul))
				{
					s_dbpriv = "Ingen";
				}
				
				DataTable dataTable = new DataTable();
				// Rows for all users ('%') sort before the user's own rows, and within each field
				// the '%' values come first. Because later matches overwrite earlier ones in the
				// loop, the most specific matching row wins.
				cActiveConn.ActiveConn.GetDataTable(ref dataTable, "select * from gardeto_bruker_rettigheter where (brukerid = '%' or brukerid = '" + EscapeLiteral(cStartData.JTUser) + "') and tabell_navn = '" + EscapeLiteral(s_table.ToUpper()) + "' order by case when brukerid = '%' then 0 else 1 end, felt_navn, case when verdi = '%' then 0 else 1 end");
				if(dataTable.Rows.Count > 0)
				{
					foreach(DataRow dataRow in dataTable.Rows)
					{
						string verdi = dataRow["verdi"].ToString().ToUpper();
						if(dr_in.Table.Columns.Contains(dataRow["felt_navn"].ToString().ToLower()))
						{
							// A row applies when dr_in has its field and the field value equals
							// verdi case-insensitively, or when verdi is '%'. If rule rows exist
							// but none applies, s_rettighet stays "Ingen".
							if(dr_in[dataRow["felt_navn"].ToString().ToLower()].ToString().ToUpper() == verdi || verdi == "%")
							{
								s_rettighet = dataRow["rettighet"].ToString();
							}
						}
					}
				}
				else
				{
					// No rule rows for the table means no row restriction, so only the module
					// rights decide the result.
					s_rettighet = "Slett";
				}
				
				// The result is the lower of the row right and s_dbpriv. For example, row Skriv
				// with dbpriv Les gives Les, and row Les with dbpriv Slett stays Les.
				if(s_rettighet == "Slett")
				{
					s_rettighet = s_dbpriv;
				}
				else if(s_rettighet == "Skriv")
				{
					if(s_dbpriv != "Slett")
					{
						s_rettighet = s_dbpriv;
					}
				}
				else if(s_rettighet == "Les")
				{
					if(s_dbpriv != "Slett" && s_dbpriv != "Skriv")
					{
						s_rettighet = s_dbpriv;
					}
				}
			}
			return s_rettighet;
		}
		
		/// <summary>
		/// Shows one debug message per Added, Modified or Deleted row. For Modified rows, it lists
		/// each column whose current and original values differ.
		/// </summary>
		public static void CheckHasChanges(DataSet ds)
		{
			foreach(DataTable dataTable in ds.Tables)
			{
				foreach(DataRow dataRow in dataTable.Rows)
				{
					if(dataRow.RowState == DataRowState.Added)
					{
						cUserMessage.ShowMessage("Debug: Rad lagt til i " + dataTable.TableName + " - " + dataRow[0].ToString());
					}
					if(dataRow.RowState == DataRowState.Modified)
					{
						string s_modfields = "";
						foreach(DataColumn dataColumn in dataTable.Columns)
						{
							if(!object.Equals(dataRow[dataColumn], dataRow[dataColumn, DataRowVersion.Original]))
							{
								if(s_modfields.Length == 0)
								{
									s_modfields = dataColumn.ColumnName + " Ny-> " + dataRow[dataColumn].ToString() + " Gammel-> " + dataRow[dataColumn, DataRowVersion.Original].ToString();
								}
								else
								{
									s_modfields = s_modfields + ", " + dataColumn.ColumnName + " Ny-> " + dataRow[dataColumn].ToString() + " Gammel-> " + dataRow[dataColumn, DataRowVersion.Original].ToString();
								}
							}
						}
						cUserMessage.ShowMessage("Debug: Rad modifisert i " + dataTable.TableName + " - " + dataRow[0].ToString() + "Felter: " + s_modfields);
					}
					if(dataRow.RowState == DataRowState.Deleted)
					{
						// Deleted rows have no current version, so the first column is read from
						// Original.
						cUserMessage.ShowMessage("Debug: Rad slettet i " + dataTable.TableName + " - " + dataRow[0, DataRowVersion.Original].ToString());
					}
				}
			}
		}
		
		public static void GetImages(ref DataSet _DataModel, string stable)
		{
			GetImages(ref _DataModel, stable, true);
		}
		/// <summary>
		/// Fills "image" with thumbnail bytes for rows that have an image_id but a null image. With
		/// b_accept true, AcceptChanges makes the filled bytes not count as edits; it also accepts
		/// any other pending changes in that table.
		/// </summary>
		public static void GetImages(ref DataSet _DataModel, string stable, bool b_accept)
		{
			string s_imageid = "";
			string s_message = "OK";
			
			foreach (DataRow dataRow in _DataModel.Tables[stable].Rows)
			{
				if((dataRow["image_id"].ToString().Length > 0) && dataRow["image"] == DBNull.Value)
				{
					s_imageid = dataRow["image_id"].ToString();
					
					dataRow["image"] = cImages.GetThumbnailToByte(cActiveConn.ActiveConn, s_imageid, out s_message);
				}
			}
			if(b_accept)
			{
				_DataModel.Tables[stable].AcceptChanges();
			}
		}
		
		public static void GetDocIcons(ref DataSet _DataModel, string stable)
		{
			GetDocIcons(ref _DataModel, stable, true);
		}

		/// <summary>
		/// Same pattern as GetImages: rows with a file name but no icon get the PNG bytes of the
		/// icon chosen for that file name.
		/// </summary>
		public static void GetDocIcons(ref DataSet _DataModel, string stable, bool b_accept)
		{
			
			foreach (DataRow dataRow in _DataModel.Tables[stable].Rows)
			{
				if((dataRow["dok_filnavn"].ToString().Length > 0) && dataRow["icon"] == DBNull.Value)
				{
					Image picture = cJTImageRes.GetJTImage(cFunctions.GetDocumentFileIcon(dataRow["dok_filnavn"].ToString()));
					MemoryStream ms = new MemoryStream();
					picture.Save(ms, ImageFormat.Png);
					dataRow["icon"] = ms.ToArray();
				}
			}
			if(b_accept)
			{
				_DataModel.Tables[stable].AcceptChanges();
			}
		}

		/// <summary>
		/// Clears each log table named by a value of ht_logtables; the keys are the logged tables.
		/// </summary>
		public static void ClearLogTables(ref DataSet _DataModel, Hashtable ht_logtables)
		{
			foreach (object o_key in ht_logtables.Keys)
			{
				_DataModel.Tables[ht_logtables[o_key].ToString()].Clear();
			}
		}
		/// <summary>
		/// Runs only when the DataSet has Added rows. Each log table is inserted without a key
		/// list, so no existence check runs. ht_nodbfields maps a log table name to a
		/// List&lt;string&gt; of lower-case columns to leave out.
		/// </summary>
		public static void SaveLog(ref DataSet _DataModel, Hashtable ht_logtables, Hashtable ht_nodbfields)
		{
			if(_DataModel.HasChanges(DataRowState.Added))
			{
				foreach (object o_key in ht_logtables.Keys)
				{
					if(ht_nodbfields != null && ht_nodbfields.ContainsKey(ht_logtables[o_key].ToString()))
					{
						InsertIntoTable(_DataModel, ht_logtables[o_key].ToString(), ht_logtables[o_key].ToString(), null, (List<string>)ht_nodbfields[ht_logtables[o_key].ToString()]);
					}
					else
					{
						InsertIntoTable(_DataModel, ht_logtables[o_key].ToString());
					}
				}
			}
		}
		
		public static void LogChanges(ref DataSet _DataModel, Hashtable ht_logtables)
		{
			// Runs Deleted first, then Modified, then Added.
			LogChanges(ref _DataModel, DataRowState.Deleted, ht_logtables);
			LogChanges(ref _DataModel, DataRowState.Modified, ht_logtables);
			LogChanges(ref _DataModel, DataRowState.Added, ht_logtables);
		}
		
		/// <summary>
		/// Handles the rows in state rowstate in each logged table. For Deleted and Modified rows
		/// with a non-empty log table mapping, it copies the Original values of the shared columns
		/// into a new row of that log table. For Added and Modified rows, it stamps the date_,
		/// user_ and osuser_ columns with the suffix "created" or "modified". The keys of
		/// ht_logtables must be lower case, because the mapping is read by the lower-cased table
		/// name.
		/// </summary>
		public static void LogChanges(ref DataSet _DataModel, DataRowState rowstate, Hashtable ht_logtables)
		{
			if (SetLogFields && _DataModel.HasChanges(rowstate))
			{
				string s_oper = "";
				if(rowstate == DataRowState.Added)
				{
					s_oper = "created";
				}
				else if(rowstate == DataRowState.Modified)
				{
					s_oper = "modified";
				}
				foreach (object obj1 in ht_logtables.Keys)
				{
					if (_DataModel.Tables.Contains(obj1.ToString()))
					{
						DataTable dataTable = _DataModel.Tables[obj1.ToString()];
						foreach (DataRow dataRow in dataTable.Rows)
						{
							if(dataRow.RowState == rowstate)
							{
								if(rowstate != DataRowState.Added && ht_logtables[dataTable.TableName.ToLower()].ToString().Length > 0)
								{
									DataRow logRow = _DataModel.Tables[ht_logtables[dataTable.TableName.ToLower()].ToString()].NewRow();
									
									foreach (DataColumn dataColumn in dataTable.Columns)
									{
										if(_DataModel.Tables[ht_logtables[dataTable.TableName.ToLower()].ToString()].Columns.Contains(dataColumn.ColumnName))
										{
											logRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName, DataRowVersion.Original];
										}
									}
									// A copied row with no date_modified takes date_created when
									// that has a value; otherwise it takes the current time.
									if(_DataModel.Tables[ht_logtables[dataTable.TableName.ToLower()].ToString()].Columns.Contains("date_modified") && logRow["date_modified"].ToString().Length == 0)
									{
										if(_DataModel.Tables[ht_logtables[dataTable.TableName.ToLower()].ToString()].Columns.Contains("date_created") && logRow["date_created"].ToString().Length > 0)
										{
											logRow["date_modified"] = logRow["date_created"];
										}
										else
										{
											logRow["date_modified"] = DateTime.Now;
										}
									}
									_DataModel.Tables[ht_logtables[dataTable.TableName.ToLower()].ToString()].Rows.Add(logRow);
								}
								// Deleted rows leave s_oper empty and are not stamped, because
								// writing to a deleted row would throw.
								if(s_oper.Length > 0)
								{
									if(dataTable.Columns.Contains("date_" + s_oper))
									{
										dataRow["date_" + s_oper] = DateTime.Now;
									}
									if(dataTable.Columns.Contains("user_" + s_oper))
									{
										dataRow["user_" + s_oper] = cStartData.JTUser;
									}
									if(dataTable.Columns.Contains("osuser_" + s_oper))
									{
										dataRow["osuser_" + s_oper] = cStartData.JTOSUser;
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Stamps date_modified, user_modified and osuser_modified on every Modified row in every
		/// table, when the DataSet has deleted or modified rows. It writes no log rows.
		/// </summary>
		public static void InsertLogRecords(ref DataSet _DataModel)
		{
			string s_oper = "modified";
			
			if (_DataModel.HasChanges(DataRowState.Deleted) || _DataModel.HasChanges(DataRowState.Modified))
			{
				foreach (DataTable dataTable in _DataModel.Tables)
				{
					foreach (DataRow dataRow in dataTable.Rows)
					{
						// Like LogChanges, only Modified rows are stamped; writing to a deleted row
						// would throw.
						if (dataRow.RowState == DataRowState.Modified)
						{
							if(dataTable.Columns.Contains("date_" + s_oper))
							{
								dataRow["date_" + s_oper] = DateTime.Now;
							}
							if(dataTable.Columns.Contains("user_" + s_oper))
							{
								dataRow["user_" + s_oper] = cStartData.JTUser;

							}
							if(dataTable.Columns.Contains("osuser_" + s_oper))
							{
								dataRow["osuser_" + s_oper] = cStartData.JTOSUser;
							}
						}
					}
				}
			}

		}
		
		/// <summary>
		/// Returns the next value for s_fieldname: the largest numeric digit part plus 1, padded
		/// with zeros to s_siffer digits and placed between the prefix and suffix. Any exception,
		/// including a non-numeric s_siffer or a failed query, gives "".
		/// </summary>
		public static string GetAutoNumber(string s_tablename, string s_fieldname, string s_siffer, string s_prefix, string s_suffix)
		{
			string s_result = "";
			
			try
			{
				int i_siffer = 0;
				if(s_siffer.Length > 0)
				{
					i_siffer = Convert.ToInt32(s_siffer);
				}
				int i_pref = s_prefix.Length;
				int i_suf = s_suffix.Length;
				
				string s_sql = "";
				if (i_pref > 0)
				{
					if (i_suf > 0)
					{
						// For example, with prefix "AB", 4 digits and suffix "X", only values of
						// length 7 are considered. Such a value must start with "AB", have "X" at
						// position 7 and a numeric substring at positions 3 to 6. If the largest
						// number found is 12, the result is "AB0013X".
						s_sql = "select " + gardetoDBC.gardetoNvl("max(" + gardetoDBC.gardetoToNum("substr(" + s_fieldname + ", " + (i_pref + 1) + ", " + i_siffer + ")") + ")", "0") + " + 1 from " + s_tablename + " where substr(" + s_fieldname + ", 1, " + i_pref + ") = '" + EscapeLiteral(s_prefix) + "' and substr(" + s_fieldname + ", " + (i_pref + i_siffer + 1) + ", " + i_suf + ") = '" + EscapeLiteral(s_suffix) + "' and length(" + s_fieldname + ") = " + (i_pref + i_suf + i_siffer) + " and jobt_dbpk.is_number(substr(" + s_fieldname + ", " + (i_pref + 1) + ", " + i_siffer + ")) = 1";
					}
					else
					{
						s_sql = "select " + gardetoDBC.gardetoNvl("max(" + gardetoDBC.gardetoToNum("substr(" + s_fieldname + ", " + (i_pref + 1) + ", " + i_siffer + ")") + ")", "0") + " + 1 from " + s_tablename + " where substr(" + s_fieldname + ", 1, " + i_pref + ") = '" + EscapeLiteral(s_prefix) + "' and length(" + s_fieldname + ") = " + (i_pref + i_siffer) + " and jobt_dbpk.is_number(substr(" + s_fieldname + ", " + (i_pref + 1) + ", " + i_siffer + ")) = 1";
					}
				}
				else
				{
					if (i_suf > 0)
					{
						s_sql = "select " + gardetoDBC.gardetoNvl("max(" + gardetoDBC.gardetoToNum("substr(" + s_fieldname + ", 1, " + i_siffer + ")") + ")", "0") + " + 1 from " + s_tablename + " where substr(" + s_fieldname + ", " + (i_siffer + 1) + ", " + i_suf + ") = '" + EscapeLiteral(s_suffix) + "' and length(" + s_fieldname + ") = " + (i_suf + i_siffer) + " and jobt_dbpk.is_number(substr(" + s_fieldname + ", 1, " + i_siffer + ")) = 1";
					}
					else if (i_siffer > 0)
					{
						// Without a prefix or suffix, only values exactly s_siffer characters long
						// and numeric are counted.
						s_sql = "select " + gardetoDBC.gardetoNvl("max(" + gardetoDBC.gardetoToNum("" + s_fieldname + "") + ")", "0") + " + 1 from " + s_tablename + " where length(" + s_fieldname + ") = " + i_siffer + " and jobt_dbpk.is_number(" + s_fieldname + ") = 1";
					}
					else
					{
						// With no digit count, the whole field's maximum plus 1 is used and
						// returned unpadded.
						s_sql = "select " + gardetoDBC.gardetoNvl("max(" + s_fieldname + ")", "0") + " + 1 from " + s_tablename;
					}
				}
				
				int i_newval = -1;
				string s_message = cActiveConn.ActiveConn.GetInteger(s_sql, ref i_newval);
				if (s_message != "OK")
				{
					throw new cDBException(s_message);
				}
				if(i_siffer > 0)
				{
					// PadLeft never truncates, so a new value of 10000 with 4 digits keeps five
					// digits.
					s_result = s_prefix + i_newval.ToString().PadLeft(i_siffer, '0') + s_suffix;
				}
				else
				{
					s_result = i_newval.ToString();
				}
			}
			catch (cDBException)
			{
			}
			catch (Exception)
			{
			}
			return s_result;
		}
	}
}
