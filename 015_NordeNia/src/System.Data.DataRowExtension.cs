using System;
using NordeNia;
using System.Data;


namespace NordeNia
{
	/// <summary>
	/// Loads paragraph text BLOBs into data rows and data tables
	/// </summary>
    public class cDBParagraph
    {
        private const string kLeaParagraphTable = "LEAPARAGRAPH";
        private const string kLeaParagraphID = "LEAPARAGRAPH_ID";
        private const string kLeaseParaTable = "LEASEPARA";
        private const string kLeaseParaID = "LEALEASE_ID";
        private const string kParagraphText = "PARAGRAPH_TEXT";

	#region constructors

		/// <summary>
		/// Constructor.
		/// </summary>
        public cDBParagraph() 
        { 
		}

		#endregion
        //NOTE: This function should always be called within an active transaction since the 
        // OUTPUT blob param will not be transferred otherwise.Outside of a transaction this works though in net
        //  but does not when DB is accessed from mobile client.
        public static string FillBLOBInParagraphRow(JTDBConn.cDBConn connection, ref System.Data.DataRow dataRow, string tableName)
        {
            string retVal = "OK";

            if (dataRow == null)
            {
                retVal = "dataRow object is null in cDBParagraph";
                return retVal;
            }


            try
            {
                System.IO.MemoryStream tempMS = null;
                // Names are matched case-insensitively against the upper-case constants; a null
                // tableName throws here and is returned as the exception message.
                switch (tableName.ToUpperInvariant())
                {
                    case kLeaParagraphTable:
                        retVal = JTDBLob.cLobEvents.GetBlobAsMS(connection, true, false, ref tempMS, dataRow[kLeaParagraphID].ToString(),
                                                             kLeaParagraphTable, kParagraphText);
                        break;
                    case kLeaseParaTable:
                        // LEASEPARA rows are keyed by paragraph ID plus lease ID, in this order.
                        string[] keyArray = { dataRow[kLeaParagraphID].ToString(), dataRow[kLeaseParaID].ToString() };
                        retVal =  JTDBLob.cLobEvents.GetBlobAsMS(connection, true, false, ref tempMS, keyArray,
                                                             kLeaseParaTable, kParagraphText);
                        break;
                    default:
                        retVal = "Invalid tablename for getting paragraph BLOB"; 
                        break;
                }
                // A missing BLOB is not an error here: the row stays unchanged and the call
                // reports OK.
                if (retVal == "NotFound")
                {
                    retVal = "OK"; // No paragraph found, OK for this case
                }
                if (retVal == "OK" && tempMS != null)
                {
                    // The stream is only copied into byte[] columns; a column of any other type is
                    // left untouched, though the stream is still closed.
                    if (dataRow.Table.Columns[kParagraphText].DataType == typeof(System.Byte[])) // Data type is byte array (normal case)
                    {
                      dataRow[kParagraphText] = tempMS.ToArray();
                    }
 
                    tempMS.Close();

                }
            }
            catch (JTDBConn.cDBException exc)
            {
                retVal = exc.JTMessage;

            }
            catch (Exception e)
            {
                retVal = e.Message;
            } 
            return retVal;
        } 
        //NOTE: This function should always be called within an active transaction since the 
        // OUTPUT blob param will not be transferred otherwise.Outside of a transaction this works though in net
        //  but does not when DB is accessed from mobile client.
        public static string  FillBLOBInParagraphTable(JTDBConn.cDBConn connection, ref System.Data.DataTable dataTable, bool reloadAllRows)
        {
            // Uses the DataTable's own name to choose the BLOB table, so that name must be
            // LEAPARAGRAPH or LEASEPARA; a null dataTable throws here.
            string tableName = dataTable.TableName;
           return FillBLOBInParagraphTable(connection, ref dataTable, tableName, reloadAllRows);
        }

        public static string FillBLOBInParagraphTable(JTDBConn.cDBConn connection, ref System.Data.DataTable dataTable, string tableName, bool reloadAllRows)
        {
            string retVal = "OK";
            // The name is checked before the null table check, so an invalid name is reported even
            // when dataTable is null.
            if (!(tableName.ToUpperInvariant() == kLeaParagraphTable || tableName.ToUpperInvariant() == kLeaseParaTable))
            {
                retVal = "Invalid table name for getting paragraph BLOBs";
                return retVal;
            }

            if (dataTable == null)
            {
                retVal = "Datatable object is null in cDBParagraph";
                return retVal;
            }
            // Loop through all rows and fetch associated document   
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                System.Data.DataRow dataRow = dataTable.Rows[i];
                // Plain | rather than ||, so both null checks always run; DBNull comes from a SQL
                // read and null from a file read on the mobile client.
                if ((dataRow[kParagraphText] == System.DBNull.Value || dataRow[kParagraphText] == null) | reloadAllRows)
                       // DBNull when reading from sql db,  Null when reading from file in mobile client                    
                {
                    string retField = cDBParagraph.FillBLOBInParagraphRow(connection, ref dataRow, tableName);
                    if (retField != "OK")
                    {
                        // Later failures overwrite earlier ones, so only the last non-OK message
                        // comes back while the remaining rows are still attempted.
                        retVal = retField;
                    }
                }
            }

            return retVal;

        }

        public static string GetTextFromBytes(byte[] arrayWithText)
        {
            if (arrayWithText == null)
            {
                // A null array yields an empty string rather than null.
                return "";
            }
            else
            {
                // Decodes with the machine's ANSI code page, so the text depends on the system
                // locale it runs under.
                return System.Text.Encoding.Default.GetString(arrayWithText);
            }
           
        }
    }
}
