/*
 * Serves as the base for report models. At construction it loads the company logo and the
 * localized texts for the named report, then answers text lookups by code, falling back to a
 * default. It also gives subclasses two helpers that double single quotes for SQL and filter
 * strings.
 */
using System.Data;
using System.Drawing;
using System.IO;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace JTReports
{
    public class ReportModel
    {
        // kontruktører, feltvariabler og egenskaper
        ////////////////////////////////////////////////////////////////////////
        public Image CompanyLogo { get; private set; }

        private DataTable LocalizedTextTable { get; set; }

        private string ReportName { get; set; }

        public ReportModel(string reportName)
        {
            // ReportName must be set before LoadLocalizedTextTableFromDatabase runs, because that
            // query filters on it.
            ReportName = reportName;
            CompanyLogo = LoadCompanyLogoFromDatabase();
            LocalizedTextTable = LoadLocalizedTextTableFromDatabase();
        }

        // metoder for dataobjektet
        ////////////////////////////////////////////////////////////////////////
        public string GetLocalizedText(string textCode, string defaultText)
        {
            string text = "";

            // A failed load leaves the table null, so every lookup then returns defaultText.
            if (LocalizedTextTable == null || LocalizedTextTable.Rows.Count == 0)
            {
                return defaultText;
            }

            // Quotes are doubled for the DataTable filter, so the code can't becomes text_code =
            // 'can''t'.
            string filterExpression = string.Format("text_code = '{0}'", EscapeQuotes(textCode));
            DataRow[] dataRow = LocalizedTextTable.Select(filterExpression);

            if (dataRow.Length == 0)
            {
                text = defaultText;
            }
            else
            {
                // If a code appears more than once, the first row wins; the table arrives sorted
                // by text_code.
                text = dataRow[0]["text"].ToString();
            }

            return text;
        }

        protected static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected static string ToSqlLiteral(string value)
        {
            // A null value becomes the bare keyword null, and abc becomes 'abc'.
            return value == null ? "null" : "'" + value.Replace("'", "''") + "'";
        }

        // private metoder
        ////////////////////////////////////////////////////////////////////////
        private Image LoadCompanyLogoFromDatabase()
        {
            Image image = null;
            MemoryStream ms = null;

            // Only rows with a non-empty firmalogo and pos '1' qualify.
            string sqlSentence = "select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'";

            // Any status other than OK leaves the logo null.
            if (ActiveDatabase.databaseHandler.ReadBlob(sqlSentence, ref ms) != "OK")
            {
                return image;
            }

            if (ms != null)
            {
                // The Bitmap built from the stream is copied, so the stream can then be closed.
                using (Bitmap streamBitmap = new Bitmap(ms))
                {
                    image = new Bitmap(streamBitmap);
                }
                ms.Close();
            }

            return image;
        }

        private DataTable LoadLocalizedTextTableFromDatabase()
        {
            DataTable dataTable = new DataTable();
            string sqlSentence = string.Format("select text_code, text_{0} as text from localized_text where object_name = '{1}' order by 1", cStartData.LangSuffix, EscapeQuotes(ReportName));

            if (ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence) != "OK")
            {
                return null;
            }

            return dataTable;
        }
    }
}
