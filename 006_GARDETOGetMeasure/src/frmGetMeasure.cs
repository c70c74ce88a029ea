using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Globalization;
namespace GARDETOGetMeasure
{
	/// <summary>
	/// All work runs in static members called from Main. Main reads the jt_kunde configuration,
	/// reads the CSV, stores each reading, then updates the last value per measuring point.
	/// </summary>
	public class frmGetMeasure : System.Windows.Forms.Form
	{
		#region Variable declaration

		private static string s_user = String.Empty; 
		private static string s_pw = String.Empty;
		private static string s_db = String.Empty;
		/// <summary>
		/// This column name goes into the SQL text of every tag lookup. It is replaced by
		/// csv_jttagfieldname when that is set.
		/// </summary>
		private static string s_JTTagFieldName = "beskrivelse";		//field in t160tilstander to search on for matching the csv file TAG
        /// <summary>
        /// Stays null unless csv_type is set in jt_kunde.
        /// </summary>
        private static string s_csvType;							//determines which reader mode to use. Can be _EN for english headers.

        public static string CSV_ReaderMode
        {
            get { return s_csvType; }
            set { s_csvType = value; }
        }
		#endregion		
		#region Windows Forms Designer generated code
		private System.ComponentModel.IContainer components = null;
		public frmGetMeasure()
        {
			InitializeComponent();
		}
		#endregion		
		#region MAIN Entry Point
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			#region Variable declaration

			string s_LogPath = String.Empty;
			string s_CsvPath = String.Empty;
			string s_result = "OK";
			string s_serviceName = "Get Measuring Data.exe";
			string s_logFile = String.Empty;
			string s_csvFile = String.Empty;
			string s_csvSeparator = ",";
			int i_csvTagColNo = 0;
			int i_csvDateColNo = 1;
			int i_csvValColNo = 2;

			DataTable dtCSV = new DataTable();
			DataTable dtAllTags = new DataTable();
			
			#endregion		
			//Prepare the application's eventlog 
			if(!EventLog.SourceExists(s_serviceName))
			{
				EventLog.CreateEventSource(s_serviceName,"Application");
			}
			EventLog eLog = new EventLog();
			eLog.Source = s_serviceName;

			try
			{
				//user, password and database are sent as arguments -> insert this data into the database handler.
				if(args == null || args.Length == 0 )
				{
					s_result = "Programfilen krever innparametere. Ingen innparametere gitt.";
					eLog.WriteEntry(s_result,EventLogEntryType.Error);
				}
				else if (args.Length == 3)
				{
					// Arguments come in the order user, password, database. The handler
					// constructor takes user, database, password.
					s_user = args[0];
					s_pw = args[1];
					s_db = args[2];

					//Open connection to the database 
					CommonLibraries.DatabaseManager.DatabaseHandler conn;
					conn = new CommonLibraries.DatabaseManager.DatabaseHandler(s_user, s_db, s_pw, null, null);

					//get logpath and csvpath from database
					string s_sql = "select path_log, path_csv, csv_separator, csv_Type, csv_tagcolno, csv_datecolno, csv_valuecolno, csv_jttagfieldname from jt_kunde";
					System.Data.DataSet dsPaths = new DataSet();
					string s_getDS = conn.GetDataSet(ref dsPaths, "jt_kunde", s_sql);
					if(s_getDS != "OK")
					{
						throw new Exception(s_getDS);
					}
					// Only the first row of jt_kunde is used. An empty result throws and ends in
					// the "Startup Error" entry.
					s_LogPath = dsPaths.Tables[0].Rows[0]["path_log"].ToString();
					s_CsvPath = dsPaths.Tables[0].Rows[0]["path_csv"].ToString();
					//separator
					string s_temp = string.Empty;
					// An empty configuration column keeps the default declared above: "," as
					// separator, and columns 0, 1 and 2.
					s_temp = dsPaths.Tables[0].Rows[0]["csv_separator"].ToString();
					if(s_temp.Length > 0)
					{
						s_csvSeparator = s_temp;
					}
                    //Tag field name
                    s_temp = string.Empty;
                    s_temp = dsPaths.Tables[0].Rows[0]["csv_jttagfieldname"].ToString();
                    if (s_temp.Length > 0)
                    {
                        s_JTTagFieldName = s_temp;
                    }
					//csv filetype
					s_temp = string.Empty;
					s_temp = dsPaths.Tables[0].Rows[0]["csv_type"].ToString();
					if(s_temp.Length > 0)
					{
						s_csvType = s_temp;
					}
					//Tag colno
					s_temp = string.Empty;
					s_temp = dsPaths.Tables[0].Rows[0]["csv_tagcolno"].ToString();
					if(s_temp.Length > 0)
					{
						// Convert.ToInt16 throws on non-numeric text or on values outside
						// -32768..32767, which ends the run.
						i_csvTagColNo = Convert.ToInt16(s_temp);
					}
					//Date colno
					s_temp = string.Empty;
					s_temp = dsPaths.Tables[0].Rows[0]["csv_datecolno"].ToString();
					if(s_temp.Length > 0)
					{
						i_csvDateColNo = Convert.ToInt16(s_temp);
					}
					//Value colno
					s_temp = string.Empty;
					s_temp = dsPaths.Tables[0].Rows[0]["csv_valuecolno"].ToString();
					if(s_temp.Length > 0)
					{
						i_csvValColNo = Convert.ToInt16(s_temp);
					}


					// File names are appended directly to the log path, so it must end with a
					// backslash. An empty path_log makes Substring throw, which ends the run.
					if(s_LogPath.Substring((s_LogPath.Length -1),1) != "\\")
					{
						s_LogPath = s_LogPath + "\\";
					}

					//check for systemvariables in path
					s_result = CheckForSystemvariable(ref s_LogPath);
					if(s_result != "OK")
					{
						throw new Exception(s_result);
					}

					NordeNia.cStartData.LogPath = s_LogPath; 
					if(!Directory.Exists(NordeNia.cStartData.LogPath))
					{
						s_result = "Overføring av måledata kunne ikke startes pga ugyldig filsti gitt for loggfiler: " + NordeNia.cStartData.LogPath;
						eLog.WriteEntry(s_result,EventLogEntryType.Error);
					}
					else
					{
						//Create log file
						using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTGetMeasuringData.log", false) ) 
						{
							//check for systemvariables in path
							s_result = CheckForSystemvariable(ref s_CsvPath);
							if(s_result != "OK")
							{
								l.add(DateTime.Now + ": " + s_result);
								throw new Exception(s_result);
							}
							NordeNia.cStartData.CsvPath = s_CsvPath;
							// The existence check runs on the path after variable expansion.
							if(!File.Exists(NordeNia.cStartData.CsvPath))
							{
								s_result = "Overføring av måledata kunne ikke startes pga ugyldig filsti gitt for csvfil: " + NordeNia.cStartData.CsvPath;
								l.add(DateTime.Now + ": " + s_result);
								throw new Exception(s_result);
							}

							//Get csv content
							if (CSV_ReaderMode == "General" | CSV_ReaderMode == "General_EN")
							{
								
								// "General" and "General_EN" use the configurable column layout.
								// Any other csv_type, including none, uses the fixed header
								// layout.
								s_result = GetCSVContentsGeneral(ref dtCSV, ref dtAllTags, i_csvTagColNo, i_csvDateColNo, i_csvValColNo, s_csvSeparator);
							}
							else
							{
								//use old method
								s_result = GetCSVContents(ref dtCSV, ref dtAllTags);
							}
							// Failures from reading or transfer are thrown without writing to the
							// log file. They reach the event log only through the outer catch.
							if (s_result != "OK")
							{
								throw new Exception(s_result);
							}
							//Insert data
							s_result = TransferDataToDravoRia(dtCSV, conn, eLog);
							if (s_result != "OK")
							{
								throw new Exception(s_result);
							}
							//Update last value
							s_result = UpdateLastRegValue(dtAllTags, conn, eLog);
							l.add(DateTime.Now + ": " + s_result);

							//Write to eventlog
							if(s_result == "OK")
							{
								eLog.WriteEntry(s_result, EventLogEntryType.Information);
							}
							else
							{
								eLog.WriteEntry(s_result,EventLogEntryType.Error);
								//copy the source file for backup (only when an error has occured)
								if(File.Exists(NordeNia.cStartData.CsvPath ))
								{
									// Reached only after reading and transfer both returned OK.
									// The backup copy is therefore made only when
									// UpdateLastRegValue reports a failure.
									File.Copy(NordeNia.cStartData.CsvPath , Path.GetDirectoryName(NordeNia.cStartData.CsvPath ) + "\\Error" + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".csv");
								}
							}
						}
					}
					conn.Dispose();
				}
				else
				{
					s_result = "Feil antall innparametere. Det kreves 3 men " + args.Length.ToString() + " er gitt.";
					eLog.WriteEntry(s_result,EventLogEntryType.Error);
				}
			}
			catch(Exception err) 
			{
				eLog.WriteEntry("Startup Error:" + err.Message, EventLogEntryType.Error);
			}
		}
		#endregion
		#region General procedures
		/// <summary>
		/// Get the data (csv content) to upload to dravoria
		/// </summary>
		/// <param name="dtCSV">Returns csv as a sorted (on tags) datatable [Tag, Date, Value]</param>
		/// <param name="dtAllTags">Returns csv as unsorted 1 column payload datatable [Tags]</param>
		/// <returns>string</returns>
        private static string GetCSVContents(ref DataTable dtCSV, ref DataTable dtAllTags)
		{
            DataTable dt = new DataTable();
			DataTable dtTags = new DataTable();
			DataTable dtReturn = new DataTable();
			string s_result = "OK";

            using (NordeNia.cCSVReader csv = new NordeNia.cCSVReader(NordeNia.cStartData.CsvPath, System.Text.Encoding.GetEncoding(1252)))
            {
                try
                {
                    // This layout always uses ';', whatever csv_separator says.
                    csv.Separator = ';';
                    string[] arr;
                    bool b_firstrun = true;
                    bool b_headerline = false;
                    int i = -1;

                    //put the csv content into a datatable
                    int i_NoOfCol = 2;
                    int i_TagNo = 1;

                    while ((arr = csv.GetCSVLine()) != null)
                    {
                        if (b_firstrun)
                        {
                            //make a column for very first column in csv (named Col1)
                            dt.Columns.Add("Col1");
                            i_NoOfCol = i_NoOfCol + 1;
                            //make a column to hold the tags (named Tags)
                            dtTags.Columns.Add("Tags");
                            // Only non-empty header cells become tags and get a column. The n-th
                            // non-empty cell takes its values from data column n, and column 0
                            // holds the date. Example: header ";A;B" with line "01.02.2020
                            // 10:00;5;7" gives (A, 01.02.2020 10:00, 5) and (B, 01.02.2020 10:00,
                            // 7). A filled first header cell also becomes a tag, read from column
                            // 1.
                            foreach (string s in arr)
                            {
                                i = i + 1;
                                DataRow dr = dtTags.NewRow();
                                if (s.Length > 0)
                                {
                                    //if tag is not empty (represented as optional headers representing columns in csv with no content)
                                    dr[0] = s;
                                    dtTags.Rows.Add(dr);
                                    //make n number of columns with names ColX as given by number of tags read.
                                    dt.Columns.Add("Col" + i_NoOfCol);
                                    i_NoOfCol = i_NoOfCol + 1;
                                }
                            }
                            b_firstrun = false;
                            b_headerline = true;
                        }
                        else
                        {
                            //we are on a line with values (dates and numerical)
                            if (!b_headerline)
                            {
                                DataRow dr = dt.NewRow();
                                //insert all values from the arr string array (represents the different tag values for each date) into corresponding column in datatable
                                for (int i_cols = 0; i_cols < dt.Columns.Count; i_cols++)
                                {
                                    if (arr.Length > 0)
                                    {
                                        dr[i_cols] = arr.GetValue(i_cols);
                                    }
                                }
                                //add row to datatable
                                dt.Rows.Add(dr);
                            }
                            // Cleared after the first line that follows the header, so that line
                            // is skipped; every later line is read as data.
                            b_headerline = false;
                        }
                    }
                    //sort the data (on tag) - dt holds the unsorted data
                    dtReturn.Columns.Add("Tag");
                    dtReturn.Columns.Add("Date");
                    dtReturn.Columns.Add("Value");
                    // Output is grouped by tag in header order, with one row per data line per
                    // tag. This grouping lets TransferDataToDravoRia look up each measuring point
                    // once.
                    foreach (System.Data.DataRow drTags in dtTags.Rows)
                    {
                        //get tag values
                        string s_tag = drTags["Tags"].ToString();
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            System.Data.DataRow drReturn = dtReturn.NewRow();
                            drReturn["Tag"] = s_tag;
                            drReturn["Date"] = dr[0];
                            drReturn["Value"] = dr[i_TagNo];
                            //insert row on datatable
                            dtReturn.Rows.Add(drReturn);
                        }
                        //next tag
                        i_TagNo = i_TagNo + 1; //the next column holds the next tags values
                    }
                }
                catch (Exception err)
                {
                    s_result = "CSV reader: " + err.Message;
                }
            }
			//return value
            dtAllTags = dtTags;
			dtCSV = dtReturn;
			return s_result;
		}
        /// <summary>
        /// Get the data (csv content) to upload to dravoria, using the configured column numbers for tag, date and value
        /// </summary>
        /// <param name="dtCSV">Returns csv as a datatable [Tag, Date, Value]</param>
        /// <param name="dtAllTags">Returns the tags as a 1 column datatable [Tags]</param>
        /// <param name="i_csvTagColNo">Column number of the tag</param>
        /// <param name="i_csvDateColNo">Column number of the date</param>
        /// <param name="i_csvValColNo">Column number of the value</param>
        /// <param name="s_separator">Separator used in the csv file</param>
        /// <returns>string</returns>
        private static string GetCSVContentsGeneral(ref DataTable dtCSV, ref DataTable dtAllTags, int i_csvTagColNo, int i_csvDateColNo, int i_csvValColNo, string s_separator)
        {
            //dt will hold the unsorted csv according to colnos for tags, date and values
            DataTable dt = new DataTable();
            DataTable dtTags = new DataTable();
            string s_result = "OK";
			
			using(NordeNia.cCSVReader csv = new NordeNia.cCSVReader(NordeNia.cStartData.CsvPath, System.Text.Encoding.GetEncoding(1252)))
			{
				try
				{
                    // Convert.ToChar needs a one-character string. A longer csv_separator throws
                    // and is reported as a CSV reader error.
                    csv.Separator = Convert.ToChar(s_separator);
                    // Column numbers are zero-based field positions. If two of them are equal, the
                    // tag check wins over the date check and the date check over the value check.
                    csv.TagColNo = i_csvTagColNo;
                    csv.DateColNo = i_csvDateColNo;
                    csv.ValColNo = i_csvValColNo;
					//make the columns
					dt.Columns.Add("Tag");
					dt.Columns.Add("Date");
					dt.Columns.Add("Value");
                    dtTags.Columns.Add("Tags");
					//put the csv content into a datatable
                    string[] arr;
                    while ((arr = csv.GetCSVLine()) != null)
                    {
                        if (arr.Length > 0)
                        {
                            DataRow dr = dt.NewRow();
                            DataRow drTag = dtTags.NewRow();
                            bool b_hasValue = false;
                            int i = 0;
                            foreach (string s in arr)
                            {
                                if (s.Length > 0)
                                {
                                    if (i == csv.TagColNo)
                                    {
                                        dr["Tag"] = s;
                                        drTag["Tags"] = s;
                                    }
                                    else if (i == csv.DateColNo)
                                    {
                                        dr["Date"] = s;
                                    }
                                    else if (i == csv.ValColNo)
                                    {
                                        //must check whether the value is valid (numeric)
                                        double f;
                                        if (double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out f) || double.TryParse(s, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out f) || double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out f))
                                        {
                                            dr["Value"] = f.ToString();
                                            b_hasValue = true;
                                        }
                                    }
                                }
                                i = i + 1;
                            }
                            // Only rows with a parsable value are kept; their tag and date may
                            // still be empty. dtTags gets one entry per kept row, so a tag appears
                            // once per reading.
                            if (b_hasValue)
                            {
                                dt.Rows.Add(dr);
                                dtTags.Rows.Add(drTag);
                            }
                        }
                    }
				}
				catch(Exception err)
				{
					s_result = "CSV reader: " + err.Message;
				}
			}
			dtAllTags = dtTags;
			dtCSV = dt;
			return s_result;
		}
        /// <summary>
        /// Escape a value for use inside a quoted SQL string literal
        /// </summary>
        /// <param name="s_value">The value to escape</param>
        /// <returns>string</returns>
        private static string SqlLiteral(string s_value)
        {
            // Doubles single quotes so the value can sit inside '...', e.g. a'b becomes a''b. null
            // is returned unchanged.
            return s_value == null ? s_value : s_value.Replace("'", "''");
        }
        /// <summary>
        /// Check whether the measuring exist in GARDETO DravoRia
        /// </summary>
        /// <param name="s_measurepoint">Name of the measuring point</param>
        /// <param name="conn">The connection handle to the database</param>
        /// <param name="iNoOfMatches">Returns the number of matching measuring points</param>
        /// <returns>bool</returns>
		private static bool DoesMeasurePointExist(string s_measurepoint, CommonLibraries.DatabaseManager.DatabaseHandler conn, ref int iNoOfMatches)
		{
			bool b_measurepointexist = true;
			
			// Both sides are upper-cased, so the match ignores case. iNoOfMatches receives the
			// count, and the caller rejects more than one match.
			string s_getInt_result = conn.GetInteger("select count(*) from t160tilstander where upper(" + s_JTTagFieldName + ") = upper('" + SqlLiteral(s_measurepoint) + "')", ref iNoOfMatches);
			if(s_getInt_result != "OK")
			{
				//error occurred
				b_measurepointexist = false;
				throw new CommonLibraries.DatabaseManager.DatabaseException(s_getInt_result);
			}
			if(iNoOfMatches > 0)
			{
				b_measurepointexist = true;
			}
			else
			{
				b_measurepointexist = false;
			}
			return b_measurepointexist;
		}
        /// <summary>
        /// Check wether a measuring value has to be updated or if a new record have to be inserted in the database.
        /// </summary>
        /// <param name="s_measurepoint">Name of the measuring point</param>
        /// <param name="s_measuredate">The measure date as read from the csv file</param>
        /// <param name="conn">The connection handle to the database</param>
        /// <param name="d_measuredate">Returns the parsed measure date</param>
        /// <returns>string</returns>
		private static string CheckMeasureValue(string s_measurepoint, string s_measuredate, CommonLibraries.DatabaseManager.DatabaseHandler conn, out System.DateTime d_measuredate)
		{
			string s_result = "OK";
			d_measuredate = new DateTime();
			try
			{
				//Ensure valid date
				DateTime temp_measuredate;
				temp_measuredate = new DateTime();
				// Formats are tried in this order with the invariant culture and must match
				// exactly; the first that fits wins. Formats without seconds give :00, e.g.
				// "2021.03.15 08:30" becomes 15 March 2021 08:30:00.
				bool b_dtSuccess = DateTime.TryParseExact(s_measuredate,"dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture ,DateTimeStyles.None , out temp_measuredate);
				if(!b_dtSuccess)
				{
					b_dtSuccess = DateTime.TryParseExact(s_measuredate,"yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture ,DateTimeStyles.None , out temp_measuredate);
					if(!b_dtSuccess)
					{
						b_dtSuccess = DateTime.TryParseExact(s_measuredate,"yyyy.MM.dd HH:mm", CultureInfo.InvariantCulture ,DateTimeStyles.None , out temp_measuredate);
						if(!b_dtSuccess)
						{
							b_dtSuccess = DateTime.TryParseExact(s_measuredate,"dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture ,DateTimeStyles.None , out temp_measuredate);
							if(!b_dtSuccess)
							{
								b_dtSuccess = DateTime.TryParseExact(s_measuredate,"dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture ,DateTimeStyles.None , out temp_measuredate);
								if(!b_dtSuccess)
								{
									b_dtSuccess = DateTime.TryParseExact(s_measuredate,"dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture ,DateTimeStyles.None , out temp_measuredate);
									if(!b_dtSuccess)
									{
										//invalid
										throw new Exception("Ugyldig datoformat: " + s_measuredate);
									}
								}
							}
						}
					}
				}
				d_measuredate = temp_measuredate;
				
				int i_objectID = 0;
				//Get objid
				s_result = conn.GetInteger("select objectid from t160tilstander where upper(" + s_JTTagFieldName + ") = upper('" + SqlLiteral(s_measurepoint) + "')", ref i_objectID);
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}
				
				int i_record = 0;
				//Check whether measure value already exist. Date must be returned NLS independently to compare correctly
				string s_sql = @"select count(*) from t161tilstander_verdi where tilst_objectid = " + i_objectID + " and to_char(avlest_dato,'dd.mm.yyyy HH24:Mi:ss') = to_char(to_date('" + temp_measuredate.ToString("dd.MM.yyyy HH:mm:ss") + "','dd.mm.yyyy HH24:Mi:ss'),'dd.mm.yyyy HH24:Mi:ss')";
				s_result = conn.GetInteger(s_sql, ref i_record);
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}

				// Callers switch on the exact strings "UPDATE" and "INSERT". Anything else is an
				// error text starting with "Checking value:".
				if(i_record > 0)
				{
					s_result = "UPDATE";
				}
				else
				{
					s_result = "INSERT";
				}
			}	
			catch(Exception err)
			{
				s_result = "Checking value: " + err.Message;
			}
			return s_result;
		}
        /// <summary>
        /// Update a table with measuring data (verdi) in the GARDETO database at the oracle server.
        /// </summary>
        /// <param name="conn">handle for toedb query services</param>
        /// <param name="s_measurepoint">Name of the measuring point to be updated</param>
        /// <param name="d_date">The measure date entry</param>
        /// <param name="s_value">The measure value entry</param>
        /// <returns>string</returns>
		private static string UpdateMeasuredata(CommonLibraries.DatabaseManager.DatabaseHandler conn, string s_measurepoint, System.DateTime d_date, string s_value)
		{
			string s_result = "OK";
			try
			{
				int i_objectID = 0;
				//Get objectid
				s_result = conn.GetInteger("select objectid from t160tilstander where upper(" + s_JTTagFieldName + ") = upper('" + SqlLiteral(s_measurepoint) + "')", ref i_objectID);
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}
				//Update query
				string s_sql = @"Update t161tilstander_verdi set verdi = ? where tilst_objectid = ? and avlest_dato = ? ";
				conn.NewUpdateCommand(s_sql);
				conn.NewParameterValue("Update", "verdi", "double", 0, s_value);
				conn.NewParameterValue("Update", "tilst_objectid", "int", 0, i_objectID);
				conn.NewParameterValue("Update", "avlest_dato", "date", 70, d_date);
				int i_affected = 0;
				s_result = conn.ExecuteUpdateSQL(ref i_affected);
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}
			}
			catch(Exception err)
			{
				s_result = "Update value: " + err.Message;
			}
			return s_result;
		}
        /// <summary>
        /// Insert data in the table with measuring data (verdi) in the GARDETO database at the oracle server.
        /// </summary>
        /// <param name="conn">handle for toedb query services</param>
        /// <param name="s_measurepoint">Measuring point to be updated</param>
        /// <param name="d_date">Date of measurement</param>
        /// <param name="s_values">The measured verdier</param>
        /// <returns>string</returns>
		private static string InsertMeasuredata(CommonLibraries.DatabaseManager.DatabaseHandler conn, string s_measurepoint, System.DateTime d_date, string s_values)
		{
			string s_result = "OK";
			try
			{
				int i_objectID = 0;
				int i_verdiNr = 0;
				int i_affected = 0;
				//Get objectid
				s_result = conn.GetInteger("select objectid from t160tilstander where upper(" + s_JTTagFieldName + ") = upper('" + SqlLiteral(s_measurepoint) + "')", ref i_objectID);
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}
				// 0 means no measuring point matched the tag.
				if(i_objectID == 0)
				{
					throw new Exception("Kunne ikke finne målepunkt");
				}
				//Get verdinr
				s_result = conn.GetInteger("select max(verdinr) verdinr from t161tilstander_verdi where tilst_objectid = " + i_objectID, ref i_verdiNr);
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}
				//Calculate next verdi no
				i_verdiNr = i_verdiNr + 1;

				//Insert query
				string s_sql = @"insert into t161tilstander_verdi (tilst_objectid, verdinr, avlest_av, avlest_dato, verdi, kort_beskrivelse) values (?,?,?,?,?,?)";
				double d_value = Convert.ToDouble(s_values);
				conn.NewInsertCommand(s_sql);
				conn.NewParameterValue("Insert", "tilst_objectid", "int", 0, i_objectID);
				conn.NewParameterValue("Insert", "verdinr", "int", 0, i_verdiNr);
				// The reader recorded is the database user given on the command line, upper-cased.
				conn.NewParameterValue("Insert", "avlest_av", "varchar2", 15, s_user.ToUpper());
				conn.NewParameterValue("Insert", "avlest_dato", "date", 70, d_date);
				conn.NewParameterValue("Insert", "verdi", "double", 0, s_values);
				conn.NewParameterValue("Insert", "kort_beskrivelse", "varchar2", 4000, "Imported");
				s_result = conn.ExecuteInsertSQL(ref i_affected);
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}
				//Commit
				s_result = conn.Commit();
				if(s_result != "OK")
				{
					throw new Exception(s_result);
				}
			}
			catch(Exception err)
			{
				s_result = "Insert value: " + err.Message;
			}
			return s_result;
		}
        /// <summary>
        /// Transfer data in the datatable to the GARDETO database on specified measuring points. 
        /// Data to be updated or inserted must not already exist. If data to be inserted already exist then the data will be updated.
        /// </summary>
        /// <param name="dtToDB">Datatable with collected data from CSV file. The datatable is designed as [Tag, Date, Value]</param>
        /// <param name="conn">The connection handle to the Oracle database.</param>
        /// <param name="eLog">Possible error messages are sent to the eventlog using this handle.</param>
        /// <returns>string</returns>
		private static string TransferDataToDravoRia(System.Data.DataTable dtToDB, CommonLibraries.DatabaseManager.DatabaseHandler conn, EventLog eLog)
		{
			string s_result = "OK";
			string s_tag = "";
			string s_value = "";
			string s_date = "";
            string s_tagCheck = "";
            bool b_CanUpdate = true;
            int iNoOfMatches = 1;
			string s_errMsg = "";
			try
			{
				// A failing row is logged and the loop goes on. Only an exception, such as the
				// DatabaseException from DoesMeasurePointExist, ends the loop for all remaining
				// rows. Main then skips UpdateLastRegValue.
				foreach(DataRow dr in dtToDB.Rows)
				{
					s_tag = dr["Tag"].ToString();
					s_value = dr["Value"].ToString();
					s_date = dr["Date"].ToString();
					// In GetCSVContentsGeneral order, rows keep their file order, so a tag that
					// reappears after another tag is looked up again. Rows without a value or a
					// date are only logged as empty.
					if(s_value != null && s_value.Trim() != string.Empty && s_date != null && s_date.Trim() != string.Empty)
					{
                        //only check the measuring point once for consecutive rows with the same tag
                        if(s_tagCheck != s_tag)
                        {
					        if(DoesMeasurePointExist(s_tag, conn, ref iNoOfMatches))
					        {
						        // A tag that matches more than one measuring point is skipped
						        // together with its following rows.
						        if(iNoOfMatches > 1)
						        {
							        using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTInsertMeasuringData.log", false) ) 
							        {
								        s_errMsg = DateTime.Now + ": Målepunktet " + s_tag + " er registrert flere enn en gang GARDETO DravoRia Måledata for dammer. Innlesing av måleverdier for dette punktet blir ikke gjort.";
								        l.add(s_errMsg);
								        eLog.WriteEntry(s_errMsg, EventLogEntryType.Error);
							        }
                                    b_CanUpdate = false;
						        }
						        else
						        {
							        //check whether to insert or update measure value
                                    string s_checkProc = "OK";
                                    DateTime d_Date = new DateTime();
							        // The date text is parsed inside CheckMeasureValue and
							        // returned as d_Date for the update or insert.
							        string s_checkVerdi = CheckMeasureValue(s_tag, s_date, conn, out d_Date);
							        switch(s_checkVerdi)
							        {
								        case "UPDATE":
									        s_checkProc = UpdateMeasuredata(conn, s_tag, d_Date, s_value);
									        break;
								        case "INSERT":
									        s_checkProc = InsertMeasuredata(conn, s_tag, d_Date, s_value);
									        break;
								        default:
									        using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTInsertMeasuringData.log", false) ) 
									        {
										        s_errMsg = DateTime.Now + ": En feil oppstod ved innsetting for målepunkt: " + s_tag + " -> Dato = " + dr["Date"].ToString() + ", Verdi = " + dr["Value"].ToString() + ". Melding: " + s_checkVerdi;
										        l.add(s_errMsg);
										        eLog.WriteEntry(s_errMsg, EventLogEntryType.Error);
									        }
									        break;
							        }
							        if(s_checkProc != "OK")
							        {
								        using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTInsertMeasuringData.log", false) ) 
								        {
									        s_errMsg = DateTime.Now + ": En feil oppstod ved innsetting for målepunkt: " + s_tag + " -> Dato = " + dr["Date"].ToString() + ", Verdi = " + dr["Value"].ToString() + ". Melding: " + s_checkProc;
									        l.add(s_errMsg);
									        eLog.WriteEntry(s_errMsg, EventLogEntryType.Error);
								        }
							        }
							        b_CanUpdate = true;
						        }
					        }
					        else
					        {
						        using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTInsertMeasuringData.log", false) ) 
						        {
                                    // Any csv_type containing "_EN" switches this message to
                                    // English; the other messages stay Norwegian.
                                    if(CSV_ReaderMode != null && CSV_ReaderMode.IndexOf("_EN") > -1)
                                    {
							            s_errMsg = DateTime.Now + ": Counter/Meter TAG " + s_tag + " is not registered in DravoRia";
                                    }
                                    else
                                    {
                                        s_errMsg = DateTime.Now + ": Målepunktet " + s_tag + " er ikke registrert i GARDETO DravoRia Måledata for dammer";
                                    }
							        l.add(s_errMsg);
							        eLog.WriteEntry(s_errMsg, EventLogEntryType.Error);
						        }
                                b_CanUpdate = false;
					        }
                        }
                        else
                        {
                            // b_CanUpdate keeps the outcome of the lookup made on the first filled
                            // row of this tag. It is false for an unknown or duplicated measuring point,
                            // so all following rows of that tag are skipped without another
                            // message.
                            if(b_CanUpdate)
                            {
                                //check whether to insert or update measure value
                                string s_checkProc = "OK";
                                DateTime d_Date = new DateTime();
							    string s_checkVerdi = CheckMeasureValue(s_tag, s_date, conn, out d_Date);
							    switch(s_checkVerdi)
							    {
								    case "UPDATE":
									    s_checkProc = UpdateMeasuredata(conn, s_tag, d_Date, s_value);
									    break;
								    case "INSERT":
									    s_checkProc = InsertMeasuredata(conn, s_tag, d_Date, s_value);
									    break;
								    default:
									    using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTInsertMeasuringData.log", false) ) 
									    {
										    s_errMsg = DateTime.Now + ": En feil oppstod ved innsetting for målepunkt: " + s_tag + " -> Dato = " + dr["Date"].ToString() + ", Verdi = " + dr["Value"].ToString() + ". Melding: " + s_checkVerdi;
										    l.add(s_errMsg);
										    eLog.WriteEntry(s_errMsg, EventLogEntryType.Error);
									    }
									    break;
							    }
							    if(s_checkProc != "OK")
							    {
								    using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTInsertMeasuringData.log", false) ) 
								    {
									    s_errMsg = DateTime.Now + ": En feil oppstod ved innsetting for målepunkt: " + s_tag + " -> Dato = " + dr["Date"].ToString() + ", Verdi = " + dr["Value"].ToString() + ". Melding: " + s_checkProc;
									    l.add(s_errMsg);
									    eLog.WriteEntry(s_errMsg, EventLogEntryType.Error);
								    }
							    }
                            }
                        }
                        //store tag for evaluation on the next run (an empty row looks up nothing)
                        s_tagCheck = s_tag;
					}
					else
					{
						//use a logger to log the incident. Rows are empty !!
						using(NordeNia.Logger l = new NordeNia.Logger(NordeNia.cStartData.LogPath + "JTInsertMeasuringData.log", false) ) 
						{
							s_errMsg = DateTime.Now + ": Tom rad.";
							l.add(s_errMsg);
						}
					}
				}
			}
			catch(Exception err)
			{
				s_result = "Main insert error: " + err.Message;
			}
			return s_result;
		}
        /// <summary>
        /// Update last measure value and last measure date fields in t160tilstande to the last measurement value for the different points to be updated.
        /// </summary>
        /// <param name="dtTags">Datatable with tags of GARDETO DravoRia Måledata</param>
        /// <param name="conn">The connection handle to the Oracle database.</param>
        /// <param name="eLog">Possible error messages are sent to the eventlog using this handle.</param>
        /// <returns>string</returns>
		private static string UpdateLastRegValue(System.Data.DataTable dtTags, CommonLibraries.DatabaseManager.DatabaseHandler conn, EventLog eLog)
		{
			string s_result = "OK";
			try
			{
				// The first failing tag ends the loop, and the remaining tags are not updated.
				foreach(DataRow row in dtTags.Rows)
				{
					string s_tag = row["Tags"].ToString();
					string s_regdato = string.Empty;
					string s_value = string.Empty;

					int i_objectID = 0;
					//Get objectid
					s_result = conn.GetInteger("select objectid from t160tilstander where upper(" + s_JTTagFieldName + ") = upper('" + SqlLiteral(s_tag) + "')", ref i_objectID);
					if(s_result != "OK")
					{
						throw new Exception(s_result);
					}
					if(i_objectID > 0)
					{
						DataSet ds = new DataSet();
						//Get biggest verdi based on date
						string s_sql = "select verdi, avlest_dato from t161tilstander_verdi where avlest_dato = (select max(t161.avlest_dato) from t161tilstander_verdi t161 where t161.tilst_objectid = " + i_objectID + ") and tilst_objectid = " + i_objectID;

						ds.Tables.Clear();				
						s_result = conn.GetDataSet(ref ds, "maxverdi",s_sql);
						if(s_result != "OK")
						{
							throw new Exception(s_result);
						}
						if(ds.Tables["maxverdi"].Rows.Count > 0)
						{
							if(ds.Tables[0].Rows[0][0].ToString().Length > 0)
							{
								s_value = ds.Tables[0].Rows[0][0].ToString();
								s_regdato = ds.Tables[0].Rows[0][1].ToString();
							}
						}

						//Update query
						string s_updateSQL = @"Update t160tilstander set siste_verdi = ?, siste_dato = ? where objectid = ? ";
						conn.NewUpdateCommand(s_updateSQL);
						conn.NewParameterValue("Update", "siste_verdi", "double", 0, s_value);
						conn.NewParameterValue("Update", "siste_dato", "date", 70, s_regdato);
						conn.NewParameterValue("Update", "objectid", "int", 0, i_objectID);
						int i_affected = 0;
						s_result = conn.ExecuteUpdateSQL(ref i_affected);
						if(s_result != "OK")
						{
							throw new Exception(s_result);
						}
					}
				}
			}
			catch(Exception err)
			{
				s_result = "Update last value error: " + err.Message;
			}
			return s_result;
		}
        /// <summary>
        /// Replace a file system variable (for example %videreinnkjor%) in a filepath with its value
        /// </summary>
        /// <param name="s_path">contains the entire filepath; returns the filepath with the variable replaced by its value</param>
        /// <returns>"OK" or an error message</returns>
		private static string CheckForSystemvariable(ref string s_path)
		{
			string s_result = "OK";
			string s_replacepath = s_path;
			try
			{
				// Only the first %name% pair is expanded, and text before the first % is not kept.
				// Example: "%DATA%\meas\" with DATA = "C:\Data" gives "C:\Data\meas\". A path
				// without a closing % is returned unchanged. An unknown variable gives an error
				// text.
				int i_pos = s_replacepath.IndexOf('%');
				if(i_pos > -1)
				{
					s_replacepath = s_replacepath.Substring(i_pos + 1);
					i_pos = s_replacepath.IndexOf('%');
					if(i_pos > -1)
					{
						string s_sysvar = s_replacepath.Substring(0, i_pos);
						s_replacepath = s_replacepath.Substring(i_pos + 1);
						s_sysvar = System.Environment.GetEnvironmentVariable(s_sysvar);
						if(s_sysvar == null)
						{
							throw new Exception("Ugydlig systemvariabel i filsti: " + s_path);
						}
						s_path = s_sysvar + s_replacepath;
					}
				}
			}
			catch(Exception err)
			{
				s_result = err.Message;
			}
			return s_result;
		}
		#endregion

        protected override void Dispose( bool disposing )
		{
		    if( disposing )
		    {
				if(components != null)
				{
					components.Dispose();
				}
		    }
		    base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }
	}
}
