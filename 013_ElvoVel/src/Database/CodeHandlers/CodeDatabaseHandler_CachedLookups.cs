/*
 * Resolves codes from several database code tables to display texts, each table loaded into its
 * own static list on the first lookup and searched in memory after that. Nothing here clears these
 * lists, so later table changes are not seen while the process runs. Language-dependent
 * descriptions come from the column chosen by cStartData.LangSuffix at load time. Unknown codes
 * give an empty string, or null for the object-returning lookups. The class also reads RTF or
 * plain task texts, images and icons, a cached company logo, and user names cached one at a time.
 */
using CommonLibraries.DatabaseManager;
using ElvoVel.Model.CommonClasses;
using ElvoVel.Model.WorkOrderModels;
using NordeNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace ElvoVel.Database.CodeHandlers
{
    public class CodeDatabaseHandler
    {
        /// <summary>
        /// Cache keyed by a composite "maletype-&gt;rang" string rather than a single column.
        /// </summary>
        private static List<Code> condvalueTexts;

        /// <summary>
        /// The code must use the same composite form: maletype 3 with rang 2 is looked up as
        /// "3-&gt;2".
        /// </summary>
        public static string GetTextForTaskValue(string code)
        {
            // The list is created before it is filled, so an empty table leaves an empty, non-null
            // list and no reload is tried.
            if (condvalueTexts == null)
            {
                condvalueTexts = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from t158maletype_verdi order by maletype, rang");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["maletype"].ToString() + "->" + dr["rang"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    condvalueTexts.Add(c);
                }
            }
            if (condvalueTexts.Count > 0)
            {
                // The first match wins, so if keys repeat, the one that comes first in the SQL
                // order by is used.
                List<Code> list = condvalueTexts.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        /// <summary>
        /// Looks up the T161TILSTANDER_VERDI row by objectid and valuenumber and returns its text
        /// as stored, RTF or plain. It returns "" when the row is not found. The RTF flag and the
        /// stream are discarded.
        /// </summary>
        public static string GetTaskText(string objectid, string valuenumber, string fieldname)
        {
            MemoryStream text_stream_mem = null;
            bool rtf = false;
            string rtfText = null;

            if (GetRTFTextFromDatabase("T161TILSTANDER_VERDI", fieldname, new string[] { objectid, valuenumber }, out text_stream_mem, out rtf, out rtfText))
                return rtfText;
            return "";
        }

        /// <summary>
        /// Returns false only when GetTextFromDB reports "NotFound". Every other outcome returns
        /// true, including other messages and caught exceptions, so true does not mean rtfText has
        /// content. b_rtf is true when the first five bytes equal "{\rtf".
        /// </summary>
        public static bool GetRTFTextFromDatabase(string tablename, string fieldname, string[] s_params,
                                                  out MemoryStream text_stream_mem, out bool b_rtf,
                                                  out string rtfText)
        {
            // Every out value is set first so each return path, including the early false, has
            // defined outputs; the stream is passed by ref, so GetTextFromDB may replace it.
            text_stream_mem = new MemoryStream();
            b_rtf = false;
            rtfText = "";
            string s_msg = "OK";
            bool ok = true;

            try
            {
                s_msg = cDBDoc.GetTextFromDB(ActiveDatabase.DatabaseHandler, ref text_stream_mem, s_params, tablename, fieldname);

                if (s_msg == "NotFound")
                {
                    return false;
                }

                // The by-ref call may leave the stream null, so it is checked before use.
                if (text_stream_mem != null)
                {
                    text_stream_mem.Position = 0;
                    if (text_stream_mem.Length > 0)
                    {
                        try
                        {
                            // If the stream holds fewer than five bytes, the unread slots stay
                            // zero and cannot match the header, so b_rtf stays false.
                            byte[] b = new byte[5];
                            text_stream_mem.Read(b, 0, 5);
                            // "{\rtf" is all ASCII and encodes to exactly five bytes, matching the
                            // five compared below.
                            byte[] c = Encoding.Default.GetBytes("{\\rtf");
                            b_rtf = true;
                            for (int i = 0; i < 5; i++)
                            {
                                if (c[i] != b[i])
                                    b_rtf = false;
                            }

                            // Rewinds after the header check so the returned text includes the
                            // header as well.
                            text_stream_mem.Position = 0;
                            // The reader is not disposed, which leaves text_stream_mem open for
                            // the caller that receives it through the out parameter.
                            StreamReader s = new StreamReader(text_stream_mem);
                            rtfText = s.ReadToEnd();
                        }
                        catch (Exception e)
                        {
                            // A read failure gives empty text, but the method still returns true.
                            rtfText = "";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                rtfText = "";
            }

            return true;
        }

        /// <summary>
        /// Cached logo; it stays null after a failed load, so the next CompanyLogo access tries
        /// again.
        /// </summary>
        private static Image companyLogo;

        /// <summary>
        /// Null, empty or "0" ids mean there is no image and get the generic "Document" icon. Any
        /// other id is loaded from the database on every call without caching.
        /// </summary>
        public static Image GetImage(string imageId)
        {
            if (string.IsNullOrEmpty(imageId) || imageId == "0")
            {
                return JTImageRes.cJTImageRes.GetJTImage("Document");
            }
            else
                return cImages.GetImageFromDB(ActiveDatabase.DatabaseHandler, imageId);
        }

        /// <summary>
        /// cFunctions maps the file name to an icon key; an empty or null name falls back to the
        /// "Document" icon.
        /// </summary>
        public static Image GetDocumentIcon(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string file = cFunctions.GetDocumentFileIcon(fileName);
                return JTImageRes.cJTImageRes.GetJTImage(file);
            }
            return JTImageRes.cJTImageRes.GetJTImage("Document");
        }

        public static Image CompanyLogo
        {
            get
            {
                if (companyLogo == null)
                {
                    try
                    {
                        Image image;
                        MemoryStream stream = null;
                        // Reads the logo blob from the jt_kunde row with pos '1', skipping rows
                        // whose blob is empty.
                        string s = ActiveDatabase.DatabaseHandler.ReadBlob("select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'", ref stream);
                        companyLogo = null;
                        Bitmap bm;
                        // The bitmap is copied because a Bitmap built from a stream needs that
                        // stream open for its lifetime, and the stream is closed just below. A
                        // null or non-image stream makes construction throw, which ends in the
                        // empty catch.
                        using (Bitmap src = new Bitmap(stream))
                            bm = new Bitmap(src);
                        image = bm;
                        companyLogo = image;
                        stream.Close();
                        if (s != "OK")
                        {
                            throw new DatabaseException(s);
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
        /// Filled one user per successful lookup instead of loading the whole table up front.
        /// </summary>
        private static List<PersonnellCategory> programusers;

        /// <summary>
        /// Checks the cache first, then queries t11bruker by user id. Only non-empty names are
        /// cached, so an unknown id queries the database on each call and returns whatever the
        /// query gave.
        /// </summary>
        public static string GetUserName(string code)
        {
            bool founduser = false;
            if (programusers == null)
                programusers = new List<PersonnellCategory>();
            if (programusers.Count > 0)
            {
                List<PersonnellCategory> list = programusers.Where(p => p.Code == code).ToList();
                if (list != null && list.Count > 0)
                {
                    founduser = true;
                    return list[0].Name;
                }
            }

            if (!founduser)
            {
                // A null code becomes empty, and doubled quotes keep the value inside the SQL
                // literal: a'b becomes 'a''b'.
                string navn = HelpClasses.GetDBText("select navn from t11bruker where brukerid = '" + (code ?? "").Replace("'", "''") + "'").ToString();
                if (!string.IsNullOrEmpty(navn))
                {
                    PersonnellCategory category = new PersonnellCategory();
                    category.Name = navn;
                    category.Code = code;
                    programusers.Add(category);
                }
                return navn;
            }

            return "";
        }

        /// <summary>
        /// Holds full category objects so the name and price lookups below share one load.
        /// </summary>
        private static List<PersonnellCategory> personnellcategories;

        /// <summary>
        /// Each of these lists stays null until its own lookup first runs, and after that it is
        /// reused.
        /// </summary>
        private static List<Article> articles;
        private static List<Code> requirements;
        private static List<Code> departments;
        private static List<Code> workgroups;
        private static List<Code> statuses;
        private static List<Code> suppliers;

        /// <summary>
        /// Resolves a code from t268personsikkerhet to its description in the current language.
        /// </summary>
        public static string GetRequirement(string code)
        {
            if (requirements == null)
            {
                requirements = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from t268personsikkerhet order by kode");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["kode"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    requirements.Add(c);
                }
            }
            if (requirements.Count > 0)
            {
                List<Code> list = requirements.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        /// <summary>
        /// Resolves a job category code to its description. The same load also fills
        /// AllDepartments.
        /// </summary>
        public static string GetDepartment(string code)
        {
            if (departments == null)
            {
                departments = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from t23jobb_kategori order by jobbkat_k");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["jobbkat_k"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    // Status is stored for callers of AllDepartments; the lookup here ignores it.
                    c.Status = dr["status"].ToString();
                    departments.Add(c);
                }
            }
            if (departments.Count > 0)
            {
                List<Code> list = departments.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        /// <summary>
        /// Resolves a code from arbeidsgruppe to its description in the current language.
        /// </summary>
        public static string GetWorkGroup(string code)
        {
            if (workgroups == null)
            {
                workgroups = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from arbeidsgruppe order by kode");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["kode"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    workgroups.Add(c);
                }
            }
            if (workgroups.Count > 0)
            {
                List<Code> list = workgroups.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        /// <summary>
        /// Supplier names come from levnavn, which has no language suffix, so they are the same in
        /// every language.
        /// </summary>
        public static string GetSupplier(string code)
        {
            if (suppliers == null)
            {
                suppliers = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from t33leverandor order by lev_k");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["lev_k"].ToString();
                    c.Description = dr["levnavn"].ToString();
                    suppliers.Add(c);
                }
            }
            if (suppliers.Count > 0)
            {
                List<Code> list = suppliers.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";
        }

        /// <summary>
        /// Returns the cached object itself, so a caller that changes it changes what later lookups
        /// return. An unknown code gives null.
        /// </summary>
        public static PersonnellCategory GetPersonnellCategoryForCode(string code)
        {
            if (personnellcategories == null)
            {
                personnellcategories = new List<PersonnellCategory>();
                DataTable dt = HelpClasses.GetDataTable("select * from t41personell_kategori order by perskat_k");
                foreach (DataRow dr in dt.Rows)
                {
                    PersonnellCategory a = new PersonnellCategory();
                    a.Code = dr["perskat_k"].ToString();
                    a.Name = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    // An empty or DBNull price (DBNull converts to "") becomes 0; a stored 450
                    // becomes 450.
                    a.PricePrHour = dr["pris"].ToString().Length > 0 ? Convert.ToDecimal(dr["pris"]) : 0;
                    personnellcategories.Add(a);
                }
            }
            if (personnellcategories.Count > 0)
            {
                List<PersonnellCategory> list = personnellcategories.Where(p => p.Code == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0];
            }

            return null;
        }

        public static decimal GetPersonCategoryPrice(string code)
        {
            PersonnellCategory member = GetPersonnellCategoryForCode(code);
            // Both an unknown category and a null price give 0.
            return member != null ? member.PricePrHour ?? 0 : 0;
        }

        public static string GetPersonCategoryName(string code)
        {
            PersonnellCategory member = GetPersonnellCategoryForCode(code);
            return member != null ? member.Name : "";
        }

        /// <summary>
        /// Shared by the price, name and unit getters below, so one load serves all three.
        /// </summary>
        private static Article GetArticleForCode(string code)
        {
            if (articles == null)
            {
                articles = new List<Article>();
                DataTable dt = HelpClasses.GetDataTable("select * from t45reserve_del order by resdel_k");
                foreach (DataRow dr in dt.Rows)
                {
                    Article a = new Article();
                    a.Code = dr["resdel_k"].ToString();
                    a.Name = dr["navn"].ToString();
                    a.Unit = dr["enhet"].ToString();
                    // Same empty-to-zero rule as category prices.
                    a.PricePrUnit = dr["pris"].ToString().Length > 0 ? Convert.ToDecimal(dr["pris"]) : 0;
                    articles.Add(a);
                }
            }
            if (articles.Count > 0)
            {
                List<Article> list = articles.Where(p => p.Code == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0];
            }

            return null;
        }

        public static decimal GetArticlePrice(string code)
        {
            Article member = GetArticleForCode(code);
            return member != null ? member.PricePrUnit ?? 0 : 0;
        }

        public static string GetArticleName(string code)
        {
            Article member = GetArticleForCode(code);
            return member != null ? member.Name : "";
        }

        public static string GetArticleUnit(string code)
        {
            Article member = GetArticleForCode(code);
            return member != null ? member.Unit : "";
        }

        /// <summary>
        /// Reads the same table as WorkOrderCodesDatabasHandler.GetStatusText but keeps its own
        /// separate cache.
        /// </summary>
        public static string GetStatuses(string code)
        {
            if (statuses == null)
            {
                statuses = new List<Code>();
                DataTable dt = HelpClasses.GetDataTable("select * from jtjobbstatusnavn order by kode");
                foreach (DataRow dr in dt.Rows)
                {
                    Code c = new Code();
                    c.CodeValue = dr["kode"].ToString();
                    c.Description = dr["beskrivelse_" + cStartData.LangSuffix].ToString();
                    statuses.Add(c);
                }
            }
            if (statuses.Count > 0)
            {
                List<Code> list = statuses.Where(p => p.CodeValue == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Description;
            }

            return "";

        }

        private static List<Person> persons;
        /// <summary>
        /// Calling GetPersonNameFromCode with "" only triggers the load, because an empty code
        /// skips the search. The live cached list is returned, so changes made by callers persist.
        /// </summary>
        public static List<Person> AllPersons
        {
            get
            {
                if (persons == null)
                    GetPersonNameFromCode("");

                return persons;
            }
        }

        /// <summary>
        /// Same load trick as AllPersons, through GetDepartment with an empty code.
        /// </summary>
        public static List<Code> AllDepartments
        {
            get
            {
                if (departments == null)
                    GetDepartment("");

                return departments;
            }
        }

        /// <summary>
        /// Loads only persons whose firma_k is INTERN. An empty code returns "" without searching,
        /// and a null code throws at code.Length once the list exists.
        /// </summary>
        public static string GetPersonNameFromCode(string code)
        {
            if (persons == null)
            {
                persons = new List<Person>();
                DataTable dt = HelpClasses.GetDataTable("select * from t146person where firma_k = 'INTERN' order by person_k");
                foreach (DataRow dr in dt.Rows)
                {
                    Person a = new Person();
                    a.Code = dr["person_k"].ToString();
                    a.Name = dr["person_t"].ToString();
                    // Only the exact values "A" and "J" set these flags; any other value,
                    // including empty, gives false.
                    a.IsActive = dr["status"].ToString() == "A";
                    a.CanBeResponsibleForExecution = dr["ansvutfor"].ToString() == "J";
                    a.CanBeResponsiblePerson = dr["ansvbestill"].ToString() == "J";
                    a.CanExecute = dr["utfor"].ToString() == "J";
                    persons.Add(a);
                }
            }
            if (persons.Count > 0 && code.Length > 0)
            {
                List<Person> list = persons.Where(p => p.Code == code).ToList();
                if (list != null && list.Count > 0)
                    return list[0].Name;
            }

            return "";

        }
    }
}
