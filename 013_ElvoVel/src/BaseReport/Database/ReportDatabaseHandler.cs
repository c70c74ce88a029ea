/*
 * Reads lookup data for reports from the database: localized labels, equipment names and level
 * prompts, user, department, work group, time unit and person names, RTF texts, images, and the
 * customer logo and number. Most lookups load a whole table into a private list on first use and
 * then search only that list, so later calls make no query. These caches live as long as the
 * instance. GetLangSuffix chooses the column suffix for many of these queries, so the first such
 * lookup also triggers the language query. Text values placed inside SQL strings go through
 * EscapeSqlText first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLibraries.DatabaseManager;
using ElvoVel.BaseReport.EquipmentModels;
using ElvoVel.BaseReport.Model;
using ElvoVel.WorkOrderReport.Model;
using JTImageRes;
using NordeNia;

namespace ElvoVel.BaseReport.Database
{
    public class ReportDatabaseHandler
    {
        protected DatabaseHandler DatabaseHandler;
        /// <summary>
        /// Cached logo. It stays null when loading fails, so the next read of CompanyLogo tries
        /// again.
        /// </summary>
        private Image companyLogo;

        /// <summary>
        /// Lookup caches. Each one is null until its loader first runs, and none is ever cleared
        /// afterwards.
        /// </summary>
        private List<PersonnellCategory> programusers;
        private List<Prompt> prompts;
        private List<Code> departments;
        private List<Code> workgroups;
        private List<Code> condvalueTexts;
        private List<Code> units;
        private List<Person> persons;
        /// <summary>
        /// LanguageSuffix is never empty after the first GetLangSuffix call, so it is queried once.
        /// CustomerID is queried again on each call while it is still empty.
        /// </summary>
        private string LanguageSuffix;
        private string CustomerID;

        public ReportDatabaseHandler(DatabaseHandler databaseHandler)
        {
            DatabaseHandler = databaseHandler;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal: it's becomes
        /// it''s. A null value is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Returns every label of a report in the current user's language, ordered by text_code.
        /// The text column is chosen by suffix, for example text_en. DBNull values become ""
        /// through ToString.
        /// </summary>
        public List<LocalizedText> GetLocalizedTexts(string reportName)
        {
            string sql = string.Format("select text_code, text_{0} as text from localized_text where object_name = '{1}' order by 1", GetLangSuffix(), EscapeSqlText(reportName));
            DataTable dt = DatabaseHandler.GetDataTable(sql);
            List<LocalizedText> texts = new List<LocalizedText>();
            foreach (DataRow row in dt.Rows)
            {
                LocalizedText text = new LocalizedText();
                text.TextCode = row["text_code"].ToString();
                text.Text = row["text"].ToString();
                texts.Add(text);
            }
            return texts;
        }

        /// <summary>
        /// Same query narrowed to one text_code. It returns an empty list when no row matches, and
        /// can return several entries if the table holds duplicates.
        /// </summary>
        public List<LocalizedText> GetLocalizedTexts(string reportName, string textCode)
        {
            string sql = string.Format("select text_code, text_{0} as text from localized_text where object_name = '{1}' and text_code = '{2}'", GetLangSuffix(), EscapeSqlText(reportName), EscapeSqlText(textCode));
            DataTable dt = DatabaseHandler.GetDataTable(sql);
            List<LocalizedText> texts = new List<LocalizedText>();
            foreach (DataRow row in dt.Rows)
            {
                LocalizedText text = new LocalizedText();
                text.TextCode = row["text_code"].ToString();
                text.Text = row["text"].ToString();
                texts.Add(text);
            }
            return texts;
        }

        /// <summary>
        /// Joins the non-empty columns k1 to k10 with dots, then adds " - " and navn. For example,
        /// k1="A", k2="", k3="7" and navn="Pump" give "A.7 - Pump". It returns "" for a non-numeric
        /// id, for no matching row, or for more than one row.
        /// </summary>
        public string GetEquipmentName(string objid)
        {
            string result = "";
            long numericId;
            // Parsing to long means only a number is concatenated into the SQL.
            if (!long.TryParse(objid, out numericId))
                return result;
            DataTable dt = DatabaseHandler.GetDataTable("select * from utstyr where objid = " + numericId.ToString());
            if (dt != null && dt.Rows.Count == 1)
            {
                DataRow row = dt.Rows[0];
                for (int i = 1; i <= 10; i++)
                {
                    if (row["k" + i.ToString()].ToString().Length > 0)
                        result = result + row["k" + i.ToString()].ToString() + ".";
                }
                // If every k column is empty, result stays "".
                result = result.Trim('.');
                // When every k column is empty, this produces " - " followed by the name.
                result = result + " - " + row["navn"].ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns the label for an equipment hierarchy level. The labels come from rows with
        /// kategori 'U', which are read once and cached. The first match wins, and an unknown level
        /// gives "".
        /// </summary>
        public string GetEquipmentPrompt(string level)
        {
            if (prompts == null)
            {
                prompts = new List<Prompt>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t200obj_hier where kategori = 'U'");
                foreach (DataRow row in dt.Rows)
                {
                    Prompt prompt = new Prompt();
                    prompt.Level = row["nivaa"].ToString();
                    prompt.Name = row["ledetekst_" + GetLangSuffix()].ToString();
                    prompts.Add(prompt);
                }
            }

            if (prompts.Count > 0)
            {
                List<Prompt> eq = prompts.Where(p => p.Level == level).ToList();
                if (eq != null && eq.Count > 0)
                    return eq[0].Name;
            }
            return "";
        }

        /// <summary>
        /// Returns the stored text, or "" when the record is not found. The stream and the RTF flag
        /// are discarded.
        /// </summary>
        public string GetRTFText(string[] s_params, string tableName, string fieldName)
        {
            MemoryStream memsream;
            bool rtf;
            string text;
            if (GetRTFTextFromDatabase(tableName, fieldName, s_params, out memsream, out rtf, out text))
                return text;
            else
                return "";
        }

        /// <summary>
        /// Fetches the text from tablename.fieldname through cDBDoc.GetTextFromDB, with the key
        /// values in s_params. It returns false only for the "NotFound" result. Any exception is
        /// caught, and the method still returns true with rtfText empty.
        /// </summary>
        public bool GetRTFTextFromDatabase(string tablename, string fieldname, string[] s_params, out MemoryStream text_stream_mem, out bool b_rtf, out string rtfText)
        {
            text_stream_mem = new MemoryStream();
            b_rtf = false;
            rtfText = "";
            string ret = "OK";
            bool b_OK = true;

            try
            {
                ret = cDBDoc.GetTextFromDB(JTDBConn.cActiveConn.ActiveConn, ref text_stream_mem, s_params, tablename, fieldname);
                if (ret == "NotFound")
                {
                    return false;
                }

                if (text_stream_mem != null)
                {
                    // Reads from the start, wherever the fetch left the stream position.
                    text_stream_mem.Position = 0;
                    if (text_stream_mem.Length > 0)
                    {
                        try
                        {
                            // Compares the first five bytes with the RTF header "{\rtf".
                            byte[] by = new byte[5];
                            text_stream_mem.Read(by, 0, 5);
                            byte[] byrtf = System.Text.Encoding.Default.GetBytes("{\\rtf");
                            for (int i = 0; i < 5; i++)
                            {
                                if (byrtf[i] != by[i])
                                {
                                    b_rtf = false;
                                }
                            }
                            // Rewinds again so the header bytes are included in rtfText.
                            // StreamReader decodes the whole stream with its default encoding
                            // detection.
                            text_stream_mem.Position = 0;
                            StreamReader sr = new StreamReader(text_stream_mem);
                            rtfText = sr.ReadToEnd();
                        }
                        catch (Exception)
                        {
                            rtfText = "";
                        }
                    }
                }
            }
            catch (Exception)
            {
                rtfText = "";
            }
            return true;
        }

        /// <summary>
        /// Lets a WinForms RichTextBox parse the RTF and returns its plain text. Text that is not
        /// valid RTF makes the Rtf setter throw.
        /// </summary>
        public string ConvertRTFToString(string rtf)
        {
            RichTextBox txt = new RichTextBox();
            txt.Rtf = rtf;
            return txt.Text;
        }

        /// <summary>
        /// A null, empty or "0" id gets the generic "Document" resource image. Any other id is
        /// loaded from the database, so an ObjectImage with ImageId 0 shows the placeholder.
        /// </summary>
        public Image GetImage(string imageId)
        {
            if (string.IsNullOrEmpty(imageId) || imageId == "0")
            {
                return cJTImageRes.GetJTImage("Document");
            }
            else
            {
                return cImages.GetImageFromDB(JTDBConn.cActiveConn.ActiveConn, imageId);
            }
        }

        /// <summary>
        /// Chooses a resource icon from the file name through cFunctions.GetDocumentFileIcon.
        /// Without a file name it falls back to "Document".
        /// </summary>
        public Image GetDocumentIcon(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string icon = cFunctions.GetDocumentFileIcon(fileName);
                return cJTImageRes.GetJTImage(icon);
            }
            else
                return cJTImageRes.GetJTImage("Document");
        }

        /// <summary>
        /// On first read, loads the logo blob from the jt_kunde row with pos '1' and caches it. Any
        /// failure is caught and the property returns null, and a later read tries again.
        /// </summary>
        public Image CompanyLogo
        {
            get
            {
                if (companyLogo == null)
                {
                    try
                    {
                        MemoryStream text_stream_mem = null;
                        // ReadBlob fills the stream by ref. If no usable image comes back, the
                        // exception from the Bitmap constructor is caught below and companyLogo
                        // stays null.
                        string strRet = DatabaseHandler.ReadBlob("select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'", ref text_stream_mem);
                        companyLogo = null;
                        Bitmap newBitMap = new Bitmap(text_stream_mem);
                        // The bitmap is copied so the cached image no longer depends on the memory
                        // stream, which is closed right after.
                        companyLogo = new Bitmap(newBitMap);
                        newBitMap.Dispose();
                        text_stream_mem.Close();
                        if (strRet != "OK")
                        {
                            throw new DatabaseException(strRet);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return companyLogo;
            }
        }

        /// <summary>
        /// Returns the name for a user id. Unlike the other lookups, this cache fills one id at a
        /// time and keeps only names that were found, so an unknown id is queried again on every
        /// call and gives "".
        /// </summary>
        public string GetUserName(string code)
        {
            if (programusers == null)
                programusers = new List<PersonnellCategory>();
           
            bool foundInCache = false;

            if (programusers.Count > 0)
            {
                List<PersonnellCategory> eq = programusers.Where(p => p.Code == code).ToList();
                if (eq != null && eq.Count > 0)
                {
                    foundInCache = true;
                    return eq[0].Name;
                }
            }

            if (!foundInCache)
            {
                string name = "";
                DatabaseHandler.GetText("select navn from t11bruker where brukerid = '" + EscapeSqlText(code) + "'", ref name);
                if (!string.IsNullOrEmpty(name))
                {
                    PersonnellCategory category = new PersonnellCategory();
                    category.Code = code;
                    category.Name = name;
                    programusers.Add(category);
                }
                return name;
            }
            else
                return "";
        }

        /// <summary>
        /// Loads every t23jobb_kategori row once, ordered by jobbkat_k, and returns "code -
        /// description", for example "10 - Workshop". An unknown code gives "". Status is stored
        /// but plays no part in the lookup.
        /// </summary>
        public string GetDepartment(string code)
        {
            if (departments == null)
            {
                departments = new List<Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t23jobb_kategori order by jobbkat_k");
                foreach (DataRow row in dt.Rows)
                {
                    Code category = new Code();
                    category.CodeValue = row["jobbkat_k"].ToString();
                    category.Description = row["beskrivelse_" + GetLangSuffix()].ToString();
                    category.Status = row["status"].ToString();
                    departments.Add(category);
                }
            }

            if (departments.Count > 0)
            {
                List<Code> eq = departments.Where(p => p.CodeValue == code).ToList();
                if (eq != null && eq.Count > 0)
                    return eq[0].CodeValue + " - " + eq[0].Description;
            }
            return "";
        }

        /// <summary>
        /// Same pattern for work groups from arbeidsgruppe: it returns "code - description", or ""
        /// when nothing matches.
        /// </summary>
        public string GetWorkGroup(string code)
        {
            if (workgroups == null)
            {
                workgroups = new List<Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from arbeidsgruppe order by kode");
                foreach (DataRow row in dt.Rows)
                {
                    Code category = new Code();
                    category.CodeValue = row["kode"].ToString();
                    category.Description = row["beskrivelse_" + GetLangSuffix()].ToString();
                    workgroups.Add(category);
                }
            }

            if (workgroups.Count > 0)
            {
                List<Code> eq = workgroups.Where(p => p.CodeValue == code).ToList();
                if (eq != null && eq.Count > 0)
                    return eq[0].CodeValue + " - " + eq[0].Description;
            }
            return "";
        }

        /// <summary>
        /// Keys are built as maletype-&gt;rang, so callers must pass that form: maletype "T1" with
        /// rang 3 is found as "T1-&gt;3". Only the description is returned.
        /// </summary>
        public string GetTextForTaskValue(string code)
        {
            if (condvalueTexts == null)
            {
                condvalueTexts = new List<Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t158maletype_verdi order by maletype, rang");
                foreach (DataRow row in dt.Rows)
                {
                    Code category = new Code();
                    category.CodeValue = row["maletype"].ToString() + "->" + row["rang"].ToString();
                    category.Description = row["beskrivelse_" + GetLangSuffix()].ToString();
                    condvalueTexts.Add(category);
                }
            }

            if (condvalueTexts.Count > 0)
            {
                List<Code> eq = condvalueTexts.Where(p => p.CodeValue == code).ToList();
                if (eq != null && eq.Count > 0)
                    return eq[0].Description;
            }
            return "";
        }

        /// <summary>
        /// Loads the person cache by passing an empty code, which searches nothing, and then
        /// returns the whole list.
        /// </summary>
        public List<Person> AllPersons
        {
            get
            {
                if (persons == null)
                {
                    GetPersonNameFromCode("");
                }
                return persons;
            }
        }

        /// <summary>
        /// Caches only persons with firma_k 'INTERN'. IsActive is true only for status "A", and
        /// each of the three permission flags is true only for "J". An empty code loads the cache
        /// and returns "" without searching, while a null code throws at code.Length after loading.
        /// </summary>
        public string GetPersonNameFromCode(string code)
        {
            if (persons == null)
            {
                persons = new List<Person>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t146person where firma_k = 'INTERN' order by person_k");
                foreach (DataRow row in dt.Rows)
                {
                    Person category = new Person();
                    category.Code = row["person_k"].ToString();
                    category.Name = row["person_t"].ToString();
                    category.IsActive = (row["status"].ToString() == "A");
                    category.CanBeResponsibleForExecution = (row["ansvutfor"].ToString() == "J");
                    category.CanBeResponsiblePerson = (row["ansvbestill"].ToString() == "J");
                    category.CanExecute = (row["utfor"].ToString() == "J");
                    persons.Add(category);
                }
            }

            if (persons.Count > 0 && code.Length > 0)
            {
                List<Person> eq = persons.Where(p => p.Code == code).ToList();
                if (eq != null && eq.Count > 0)
                    return eq[0].Name;
            }
            return "";
        }

        /// <summary>
        /// Uses the same approach as AllPersons: an empty code loads the department cache.
        /// </summary>
        public List<Model.Code> AllDepartments
        {
            get
            {
                if (departments == null)
                {
                    GetDepartment("");
                }
                return departments;
            }
        }

        /// <summary>
        /// Only the "en" suffix gives English words. Every other suffix, including se and de, gets
        /// "Ja" or "Nei".
        /// </summary>
        public string BoolToYesNo(bool x)
        {
            if (x)
            {
                if (GetLangSuffix() == "en")
                    return "Yes";
                else
                    return "Ja";
            }
            else
            {
                if (GetLangSuffix() == "en")
                    return "No";
                else
                    return "Nei";
            }
        }

        /// <summary>
        /// Follows the same rule: English text for "en", and the Norwegian strings for any other
        /// suffix.
        /// </summary>
        internal string WorkingAllDay(bool x)
        {
            if (x)
            {
                if (GetLangSuffix() == "en")
                    return "All day";
                else
                    return "Hele dagen";
            }
            else
            {
                if (GetLangSuffix() == "en")
                    return "Part of day";
                else
                    return "Deler av dagen";
            }
        }

        /// <summary>
        /// Unlike the other lookups, this also searches an empty cache, with the same "" result
        /// when nothing matches.
        /// </summary>
        public string TimeUnit(string code)
        {
            if (units == null)
            {
                units = new List<Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from tidsenheter");
                foreach (DataRow row in dt.Rows)
                {
                    Code category = new Code();
                    category.CodeValue = row["kode"].ToString();
                    category.Description = row["beskrivelse_" + GetLangSuffix()].ToString();
                    units.Add(category);
                }
            }

            List<Code> eq = units.Where(p => p.CodeValue == code).ToList();
            if (eq != null && eq.Count > 0)
                return eq[0].Description;
            else
                return "";
        }

        /// <summary>
        /// Maps the current user's sprak value to a column suffix: "English" to en, "Svenska" to
        /// se, "Deutsch" to de, "Espanol" to es and "Francais" to fr. Anything else, including an
        /// empty result, maps to no. The result is cached per instance, so a change of language
        /// needs a new handler.
        /// </summary>
        public string GetLangSuffix()
        {
            if (string.IsNullOrEmpty(LanguageSuffix))
            {
                string lang = "";
                DatabaseHandler.GetText("select sprak from t11bruker where brukerid = '" + EscapeSqlText(cStartData.JTUser) + "'", ref lang);
                if (lang == "English")
                    LanguageSuffix = "en";
                else if (lang == "Svenska")
                    LanguageSuffix = "se";
                else if (lang == "Deutsch")
                    LanguageSuffix = "de";
                else if (lang == "Espanol")
                    LanguageSuffix = "es";
                else if (lang == "Francais")
                    LanguageSuffix = "fr";
                else
                    LanguageSuffix = "no";
            }
            return LanguageSuffix;
        }

        /// <summary>
        /// Reads kundenr from jt_kunde with no where clause and caches it.
        /// </summary>
        public string CustomerNumber()
        {
            if (string.IsNullOrEmpty(CustomerID))
                DatabaseHandler.GetText("select kundenr from jt_kunde", ref CustomerID);
            return CustomerID;
        }
    }
}
