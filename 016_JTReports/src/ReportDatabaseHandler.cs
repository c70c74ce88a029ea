/*
 * Reads report resources from the database: a company logo from a blob column, and the localized
 * texts for a named report. The language column is chosen from a suffix in start data. Each result
 * row becomes a LocalizedText, ordered by text code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using CommonLibraries.DatabaseManager;
using System.IO;
namespace JTReports
{
    public class ReportDatabaseHandler
    {
        public static Image GetCompanyLogo()
        {
            Image companyLogo = null;

            MemoryStream stream = null;

            string sqlBlob = "select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'";
                
            // Any status other than "OK" returns null, and so does a null stream, so callers must
            // handle a missing logo.
            if (ActiveDatabase.DatabaseHandler.ReadBlob(sqlBlob, ref stream) != "OK")
                return null;
            if (stream != null)
            {
                // The image is copied into a new Bitmap because a Bitmap built on a stream needs
                // that stream kept open, and this stream is closed right after.
                using (Bitmap source = new Bitmap(stream))
                    companyLogo = new Bitmap(source);
                stream.Close();
            }

            return companyLogo;
        }

        public static List<LocalizedText> GetLocalizedTexts(string reportName)
        {
            // Single quotes in the name are doubled so it stays one SQL literal; for example, A'B
            // becomes 'A''B'. A null name is treated as empty.
            string sql = string.Format("select text_code, text_{0} as text from localized_text where object_name = '{1}' order by 1", NordeNia.cStartData.LangSuffix, (reportName ?? string.Empty).Replace("'", "''"));

            DataTable dt = ActiveDatabase.DatabaseHandler.GetDataTable(sql);

            var localizedTexts = new List<LocalizedText>();

            foreach (DataRow dr in dt.Rows)
            {
                var localizedText = GetLocalizedTextFromDataRow(dr);

                localizedTexts.Add(localizedText);
            }

            return localizedTexts;
        }

        private static LocalizedText GetLocalizedTextFromDataRow(DataRow dataRow)
        {
            var localizedText = new LocalizedText
            {
                TextCode = dataRow["text_code"].ToString(),
                Text = dataRow["text"].ToString()
            };

            return localizedText;
        }
    }
}
