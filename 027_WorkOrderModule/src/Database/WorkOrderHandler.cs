/*
 * Reads job-history work orders with their executing persons, images, documents and tasks, and
 * writes orders and persons back through DataTable round-trips. All members are static and share
 * one connection field. GetWorkOrders, CompanyLogo, GetUserName and the code lookups fill that
 * field from the active connection or a newly built one. SaveWorkOrder, SavePersons, the text
 * readers and GetImage use the field as it stands, so one of the filling methods must run first.
 * Each code lookup loads its table once into a static list and answers later calls from memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NordeNia;
using JTDBConn;
using WorkOrderModule.Model;
using System.Windows.Forms;
using JTImageRes;
using System.IO;
using System.Text;
using System.Drawing;
using System.Globalization;

namespace WorkOrderModule.Database
{
    public class WorkOrderHandler
    {
        /// <summary>
        /// Set lazily by several methods and never reset, so the first connection found is kept for
        /// the life of the process.
        /// </summary>
        private static cDBConn connection;

        /// <summary>
        /// Cache for CompanyLogo; while it is null, each get tries the read again.
        /// </summary>
        private static Image companyLogo;
        /// <summary>
        /// Code-to-name cache filled by GetUserName; only non-empty names are added.
        /// </summary>
        private static List<Person> persons;
        /// <summary>
        /// Each code list is loaded in full by its lookup on first use and kept afterwards, even
        /// when the table returned no rows.
        /// </summary>
        private static List<Code> causes;
        private static List<Code> conditions;
        private static List<Code> requirements;
        private static List<Code> priorities;
        private static List<Code> departments;
        /// <summary>
        /// Passing a null id leaves every query unfiltered, so all work orders are returned.
        /// </summary>
        public static List<WorkOrder> GetWorkOrders()
        {
            return GetWorkOrders(null);
        }

        /// <summary>
        /// Parses the id as a 64-bit integer in invariant culture and writes it back, so only a
        /// plain number reaches the SQL text: "00123" becomes "123", " 42 " becomes "42" and "-7"
        /// stays "-7". Non-numeric input throws FormatException and too large a value throws
        /// OverflowException.
        /// </summary>
        private static string ToIdLiteral(string objectid)
        {
            return long.Parse(objectid, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs five queries, optionally limited to one work order: orders, personnel resources,
        /// image documents, other documents and task values. It maps each DataTable to model
        /// objects and attaches the child rows to the order whose ID matches their WorkOrderID.
        /// </summary>
        public static List<WorkOrder> GetWorkOrders(string objectid)
        {
            // The application's active connection is preferred; a new one is built only when none
            // is set.
            if (connection == null)
            {
                connection = cActiveConn.ActiveConn;
            }
            if (connection == null)
            {
                connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
            }

            // The normalized id is concatenated into all five queries below.
            if (objectid != null)
            {
                objectid = ToIdLiteral(objectid);
            }

            // The subselects fill the facility name and address in two ways: through the parent
            // equipment row when the object is an UTEOBJ, or directly from utstyr and proland when
            // the object id points there. Each subselect yields null when its join finds no row.
            string selectStatement = "select t24jobb_historikk.*, (select u2.navn from utstyr u1 inner join utstyr u2 on u1.parent_objid = u2.objid where u1.kategori = 'UTEOBJ' and u1.objid = t24jobb_historikk.objid) anleggnavn, (select p.address_1 from utstyr u1 inner join proland p on u1.parent_objid = p.objectid where u1.kategori = 'UTEOBJ' and u1.objid = t24jobb_historikk.objid) anleggaddresse, (select navn from utstyr where kategori = 'U' and utstyr_k = 'PROLAND' and utstyr.objid = t24jobb_historikk.objid) anleggnavndirekte, (select address_1 from proland where proland.objectid = t24jobb_historikk.objid) anleggadressedirekte, (select navn from utstyr where kategori = 'UTEOBJ' and utstyr.objid = t24jobb_historikk.objid) utstyrnavn from t24jobb_historikk" + (objectid != null ? " where objectid = " + objectid : "");
            DataTable dtWorkOrders = HelpClasses.GetDataTable(connection, selectStatement);

            // Only resources with restype 'P' are read, joined to their category for the Norwegian
            // description.
            DataTable dtPersons = HelpClasses.GetDataTable(connection, "select r.ressnr, r.restype, r.objectid, r.kode, r.antall_est, r.antall, r.timer_est, r.timer, k.beskrivelse_no from t135ressurser r inner join t41personell_kategori k on r.kode = k.perskat_k where r.restype = 'P'" + (objectid != null ? " and r.objectid = " + objectid : ""));

            // The image and document queries differ only in reg_som and the columns selected.
            // Joining on both dok_ref and rev ties each link to one document revision.
            DataTable dtImages = HelpClasses.GetDataTable(connection, "select dj.objectid, d.dok_tittel, d.image_id from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'BILDE' " + (objectid != null ? " and dj.objectid = " + objectid : ""));

            DataTable dtDocuments = HelpClasses.GetDataTable(connection, "select dj.objectid, d.dok_tittel, d.dok_filnavn, d.dok_kategori, d.doc_id from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'Dokument' " + (objectid != null ? " and dj.objectid = " + objectid : ""));

            // Task values link to the work order through job_objectid, so that column carries the
            // filter.
            DataTable dtTasks = HelpClasses.GetDataTable(connection, "select tv.tilst_objectid, tv.verdinr, tv.job_objectid, t.paramnr, t.beskrivelse, tv.avlest_dato, tv.avlest_av, tv.verdi from t161tilstander_verdi tv inner join t160tilstander t on tv.tilst_objectid = t.objectid " + (objectid != null ? " where tv.job_objectid = " + objectid : ""));

            var workorders = dtWorkOrders.ToList<WorkOrder>(DatabaseMappings.WorkOrderMapping()).ToList<WorkOrder>();

            var executingPersons = dtPersons.ToList<ExecutingPerson>(DatabaseMappings.PersonCategoryMapping()).ToList<ExecutingPerson>();

            var images = dtImages.ToList<WorkOrderImage>(DatabaseMappings.ImagesMapping()).ToList<WorkOrderImage>();

            var documents = dtDocuments.ToList<WorkOrderDocument>(DatabaseMappings.DocumentsMapping()).ToList<WorkOrderDocument>();

            var tasks = dtTasks.ToList<WorkOrderTasks>(DatabaseMappings.TasksMapping()).ToList<WorkOrderTasks>();

            // Every loaded order is flagged as stored, so SaveWorkOrder updates it instead of
            // inserting. Each child list is filtered per order and is empty, not null, when
            // nothing matches.
            foreach (WorkOrder wo in workorders)
            {
                wo.ExistsInDatabase = true;

                wo.ExecutingPersons = executingPersons.Where(p => p.WorkOrderID == wo.ID).ToList();

                wo.RelatedImages = images.Where(i => i.WorkOrderID == wo.ID).ToList();

                wo.RelatedDocuments = documents.Where(i => i.WorkOrderID == wo.ID).ToList();

                wo.Tasks = tasks.Where(i => i.WorkOrderID == wo.ID).ToList();
            }

            return workorders;
        }


        /// <summary>
        /// Copies the mapped properties of T into one DataRow. It first adds any missing column to
        /// the row's table, typed from the property: int and int? give int, decimal gives decimal,
        /// DateTime gives DateTime, bool gives int and anything else gives string. It then writes
        /// each object's mapped values through SetDataCell. Properties absent from the mapping are
        /// skipped. Every object targets the same drnew, and callers pass a one-element list.
        /// </summary>
        public static void SetDataRow<T>(DataRow drnew, Dictionary<string, string> mappings, List<T> listOfObjects)
        {
            var propertyList = typeof(T).GetProperties().ToList();
            foreach (var p in propertyList)
            {
                if (mappings.ContainsKey(p.Name))
                {
                    // Only missing columns are added; columns that came from the database keep
                    // their own type.
                    if (!drnew.Table.Columns.Contains(mappings[p.Name]))
                    {
                        if (p.PropertyType == typeof(int) || p.PropertyType == typeof(int?))
                        {
                            drnew.Table.Columns.Add(mappings[p.Name], typeof(int));
                        }
                        else if (p.PropertyType == typeof(decimal) || p.PropertyType == typeof(decimal?))
                        {
                            drnew.Table.Columns.Add(mappings[p.Name], typeof(decimal));
                        }
                        else if (p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(DateTime?))
                        {
                            drnew.Table.Columns.Add(mappings[p.Name], typeof(DateTime));
                        }
                        else if (p.PropertyType == typeof(bool) || p.PropertyType == typeof(Boolean))
                        {
                            drnew.Table.Columns.Add(mappings[p.Name], typeof(int));
                        }
                        else
                        {
                            drnew.Table.Columns.Add(mappings[p.Name], typeof(string));
                        }
                    }
                }
            }

            foreach (var o in listOfObjects)
            {
                foreach (var p in propertyList)
                {
                    if (mappings.ContainsKey(p.Name))
                    {
                        var val = p.GetValue(o, null);
                        // The property type decides which Convert call normalizes the boxed value
                        // before SetDataCell. For example, a decimal? holding 12.5 is written as
                        // decimal 12.5, while strings and other types pass through unchanged in
                        // the last branch.
                        if (p.PropertyType == typeof(int) || p.PropertyType == typeof(int?) && val != null)
                        {
                            drnew.SetDataCell(mappings[p.Name], Convert.ToInt32(val));
                        }
                        else if (p.PropertyType == typeof(decimal) || p.PropertyType == typeof(decimal?) && val != null)
                        {
                            drnew.SetDataCell(mappings[p.Name], Convert.ToDecimal(val));
                        }
                        else if (p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(DateTime?) && val != null)
                        {
                            drnew.SetDataCell(mappings[p.Name], Convert.ToDateTime(val));
                        }
                        else if (p.PropertyType == typeof(bool) || p.PropertyType == typeof(Boolean) && val != null)
                        {
                            drnew.SetDataCell(mappings[p.Name], Convert.ToBoolean(val));
                        }
                        else
                        {
                            drnew.SetDataCell(mappings[p.Name], val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one order in a list and returns the list overload's "OK".
        /// </summary>
        public static string SaveWorkOrder(WorkOrder woToSave)
        {
            return SaveWorkOrder(new List<WorkOrder>() { woToSave });
        }

        /// <summary>
        /// For each order, ExistsInDatabase chooses the path: load the stored row by objectid and
        /// update it, or fill a new row and insert it. The order's persons are saved afterwards
        /// either way. The method returns "OK" after the loop.
        /// </summary>
        public static string SaveWorkOrder(List<WorkOrder> wosToSave)
        {
            foreach (var wo in wosToSave)
            {
                // A new table and DataSet are built on each pass, so each save carries only this
                // order's row.
                DataTable dt = HelpClasses.CreateDataTable(connection, "t24jobb_historikk", "t24jobb_historikk");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                if (wo.ExistsInDatabase)
                {
                    HelpClasses.GetDataForTable(connection, ref dt, "select * from t24jobb_historikk where objectid = " + wo.ID.ToString());
                    // If a flagged order's row is not found, nothing is written for the order, but
                    // its persons are still saved below.
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        List<WorkOrder> listWo = new List<WorkOrder>();
                        listWo.Add(wo);
                        SetDataRow<WorkOrder>(dr, DatabaseMappings.WorkOrderMapping(), listWo);

                        HelpClasses.UpdateTable(connection, ds, "t24jobb_historikk", "t24jobb_historikk", null, null);
                    }
                }
                else
                {
                    // The row gets its values before it is attached to the table. wo.ID is then
                    // passed to SavePersons as it stands, with no id read back after the insert.
                    DataRow dr = dt.NewRow();
                    List<WorkOrder> listWo = new List<WorkOrder>();
                    listWo.Add(wo);
                    SetDataRow<WorkOrder>(dr, DatabaseMappings.WorkOrderMapping(), listWo);
                    dt.Rows.Add(dr);

                    HelpClasses.InsertIntoTable(connection, ds, "t24jobb_historikk", "t24jobb_historikk", null, null);
                }

                // Save all Persons
                SavePersons(wo.ID, wo.ExecutingPersons);
            }



            return "OK";
        }

        /// <summary>
        /// Saves each person's resource row, keyed by work order id and ResourceID. An existing row
        /// is overwritten with the mapped person properties and updated; otherwise a new row is
        /// inserted. Each person costs one query and one write. An empty list writes nothing and
        /// still returns "OK".
        /// </summary>
        public static string SavePersons(int workOrderId, List<ExecutingPerson> persons)
        {
            foreach (var person in persons)
            {
                DataTable dt = HelpClasses.CreateDataTable(connection, "t135ressurser", "t135ressurser");
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                HelpClasses.GetDataForTable(connection, ref dt, "select * from t135ressurser where objectid = " + workOrderId.ToString() + " and ressnr = " + person.ResourceID.ToString());
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    List<ExecutingPerson> per = new List<ExecutingPerson>();
                    per.Add(person);
                    SetDataRow<ExecutingPerson>(dr, DatabaseMappings.PersonCategoryMapping(), per);

                    HelpClasses.UpdateTable(connection, ds, "t135ressurser", "t135ressurser", null, null);
                }
                else
                {
                    DataRow dr = dt.NewRow();
                    List<ExecutingPerson> per = new List<ExecutingPerson>();
                    per.Add(person);
                    SetDataRow<ExecutingPerson>(dr, DatabaseMappings.PersonCategoryMapping(), per);
                    dt.Rows.Add(dr);

                    HelpClasses.InsertIntoTable(connection, ds, "t135ressurser", "t135ressurser", null, null);
                }



            }


            return "OK";
        }

        /** TEXTS **/

        public static string GetWorkOrderStandardText(string objectid)
        {
            string str_text = "";
            MemoryStream text_stream_mem;
            bool b_rtf;
            string rtfText;

            // The single key value selects the job-history row whose JOBSPES_T field is read; a
            // missing row gives "".
            String[] s_get_params = { objectid };

            if (!GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "JOBSPES_T", s_get_params, out text_stream_mem, out b_rtf, out rtfText))
            {
                return "";
            }

            return rtfText;
        }

        /// <summary>
        /// Reads the TEKST field the same way. It returns "" when the row is missing, and also when
        /// reading fails, because the helper then leaves rtfText empty.
        /// </summary>
        public static string GetWorkOrderText(string objectid)
        {
            string str_text = "";
            MemoryStream text_stream_mem;
            bool b_rtf;
            string rtfText;

            String[] s_get_params = { objectid };

            if (!GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "TEKST", s_get_params, out text_stream_mem, out b_rtf, out rtfText))
            {
                return "";
            }

            return rtfText;
        }

        /// <summary>
        /// Finds the order just before this one in the same js_objectid group, meaning the highest
        /// jobbordre below this row's, and reads that row's TEKST. For example, with jobbordre 1, 2
        /// and 4 in one group and this row at 4, the max is 2, and the object id of the row
        /// numbered 2 is read.
        /// </summary>
        public static string GetPreviousWorkOrderText(string objectid)
        {
            objectid = ToIdLiteral(objectid);
            int previousVersionNumber = HelpClasses.GetDBInt(connection, "select max(j1.jobbordre) from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid and j1.jobbordre < j2.jobbordre where j2.objectid = " + objectid + " and j1.objectid <> " + objectid);
            // Joining on js_objectid again confines the number lookup to this order's group.
            int previousVersionObjectId = HelpClasses.GetDBInt(connection, "select j1.objectid from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid where j2.objectid = " + objectid + " and j1.jobbordre = " + previousVersionNumber);
            string str_text = "";
            MemoryStream text_stream_mem = new MemoryStream();
            bool b_rtf;
            string rtfText;

            String[] s_get_params = { previousVersionObjectId.ToString() };

            if (!GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "TEKST", s_get_params, out text_stream_mem, out b_rtf, out rtfText))
            {
                return "";
            }

            return rtfText;
        }

        /// <summary>
        /// Reads the HMS_TEKST field of the job-history row; a missing row gives "".
        /// </summary>
        public static string GetHESText(string objectid)
        {
            string str_text = "";
            MemoryStream text_stream_mem;
            bool b_rtf;
            string rtfText;

            String[] s_get_params = { objectid };

            if (!GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "HMS_TEKST", s_get_params, out text_stream_mem, out b_rtf, out rtfText))
            {
                return "";
            }

            return rtfText;
        }

        /// <summary>
        /// Task texts sit on a value row, so the key has two parts, object id then value number,
        /// passed in that order.
        /// </summary>
        public static string GetTaskText(string objectid, string valuenumber)
        {
            string str_text = "";
            MemoryStream text_stream_mem;
            bool b_rtf;
            string rtfText;

            String[] s_get_params = { objectid, valuenumber };

            if (!GetRTFTextFromDatabase("T161TILSTANDER_VERDI", "AKSJON_TEKST", s_get_params, out text_stream_mem, out b_rtf, out rtfText))
            {
                return "";
            }

            return rtfText;
        }

        /// <summary>
        /// Reads a text field through cDBDoc into a memory stream and returns it as a string. It
        /// returns false only when the reader reports "NotFound". Any other outcome returns true,
        /// including an exception, which leaves rtfText empty. b_rtf is set when the first five
        /// bytes equal "{\rtf" in the default encoding, and the text is returned either way.
        /// </summary>
        private static bool GetRTFTextFromDatabase(string tablename, string fieldname, string[] s_params, out MemoryStream text_stream_mem, out bool b_rtf, out string rtfText)
        {
            text_stream_mem = new MemoryStream();
            b_rtf = false;
            rtfText = "";

            try
            {
                if (cDBDoc.GetTextFromDB(connection, ref text_stream_mem, s_params, tablename, fieldname) == "NotFound")
                {
                    return false;
                }

                if (text_stream_mem != null)
                {
                    // Rewinds so the header check starts at the first byte, whatever position the
                    // reader left.
                    text_stream_mem.Position = 0;
                    if (text_stream_mem.Length > 0)
                    {
                        try
                        {
                            // A stream shorter than five bytes leaves the rest of the buffer as
                            // zeros, which cannot match the header bytes, so b_rtf ends false.
                            byte[] buffer = new byte[5];
                            text_stream_mem.Read(buffer, 0, 5);
                            byte[] RTFTestBa = System.Text.Encoding.Default.GetBytes("{\\rtf");
                            b_rtf = true;
                            for (int i_char = 0; i_char < 5; i_char++)
                            {
                                if (RTFTestBa[i_char] != buffer[i_char])
                                    b_rtf = false;
                            }
                            // Rewinds again so the whole text, header included, is decoded.
                            // StreamReader detects a byte order mark and otherwise reads UTF-8.
                            text_stream_mem.Position = 0;
                            StreamReader sr = new StreamReader(text_stream_mem);
                            rtfText = sr.ReadToEnd();
                        }
                        catch (Exception e)
                        {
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
        /// A null, empty or "0" id means no stored image, so the generic Document icon is returned.
        /// Any other id reads that image's thumbnail over the shared connection.
        /// </summary>
        public static Image GetImage(string imageId)
        {
            if (string.IsNullOrEmpty(imageId) || imageId == "0")
            {
                // The instance is discarded; it is created only when IsInitialized is false, so
                // later calls skip this step.
                if (!cJTImageRes.IsInitialized)
                    new cJTImageRes();

                return cJTImageRes.GetJTImage("Document");
            }
            else
            {
                return cImages.GetThbFromDB(connection, imageId);
            }
        }

        /// <summary>
        /// Picks the icon that cFunctions.GetDocumentFileIcon chooses for the file name, or the
        /// Document icon when there is no name.
        /// </summary>
        public static Image GetDocumentIcon(string fileName)
        {
            if (!cJTImageRes.IsInitialized)
                new cJTImageRes();

            if (!string.IsNullOrEmpty(fileName))
            {
                return cJTImageRes.GetJTImage(cFunctions.GetDocumentFileIcon(fileName));
            }
            else
            {
                return cJTImageRes.GetJTImage("Document");
            }
        }

        /// <summary>
        /// Reads the logo blob from the jt_kunde row with pos '1' and a non-empty firmalogo, then
        /// caches a bitmap copy. All exceptions are swallowed. If reading or decoding fails before
        /// the copy is stored, the get returns null and the next get tries again.
        /// </summary>
        public static Image CompanyLogo
        {
            get
            {
                if (companyLogo == null)
                {
                    try
                    {
                        if (connection == null)
                        {
                            connection = cActiveConn.ActiveConn;
                        }
                        if (connection == null)
                        {
                            connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
                        }

                        MemoryStream ms = null;
                        string logo = connection.ReadBlob("select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'", ref ms);
                        companyLogo = null;
                        using (Bitmap newBitMap = new Bitmap(ms))
                        {
                            // A copy, as the bitmap read from the stream needs it open.
                            companyLogo = new Bitmap(newBitMap);
                        }
                        // Closing is possible here because companyLogo holds its own copy of the
                        // image.
                        ms.Close();

                        // The status is checked only after the copy is stored, so the exception
                        // thrown here is caught below and does not clear companyLogo.
                        if (logo != "OK")
                        {
                            throw new cDBException(logo);
                        }
                    }
                    catch (Exception err) { }
                }

                return companyLogo;
            }
        }

        /// <summary>
        /// Returns a user's name from t11bruker by code and caches hits, so each found code is
        /// queried once. A code with no name is not cached and is queried again on every call.
        /// Quotes in the code are doubled before it goes into the string literal, so ab'c becomes
        /// ab''c.
        /// </summary>
        public static string GetUserName(string code)
        {
            if (persons == null)
            {
                persons = new List<Person>();
            }

            bool isInList = false;
            if (persons.Count > 0)
            {
                // The match is exact and case-sensitive, and the first cached entry wins.
                var found = persons.Where(p => p.Code == code).ToList();
                if (found != null && found.Count > 0)
                {
                    isInList = true;
                    return found[0].Name;
                }
            }

            if (!isInList)
            {
                if (connection == null)
                {
                    connection = cActiveConn.ActiveConn;
                }
                if (connection == null)
                {
                    connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
                }
                string safeCode = code == null ? null : code.Replace("'", "''");
                string name = HelpClasses.GetDBText(connection, "select navn from t11bruker where brukerid = '" + safeCode + "'").ToString();
                if (!string.IsNullOrEmpty(name))
                {
                    Person person = new Person();
                    person.Code = code;
                    person.Name = name;
                    persons.Add(person);
                }
                return name;
            }

            return "";
        }

        /// <summary>
        /// Maps a cause code to its Norwegian description from t124arsak. The whole table is read
        /// on the first call; unknown codes give "".
        /// </summary>
        public static string GetCause(string code)
        {
            if (causes == null)
            {
                causes = new List<Code>();

                if (connection == null)
                {
                    connection = cActiveConn.ActiveConn;
                }
                if (connection == null)
                {
                    connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
                }
                // Columns are read by name, and a DBNull value turns into "" through ToString.
                var rows = HelpClasses.GetDataTable(connection, "select * from t124arsak order by arsak_k").Rows;
                foreach (DataRow dr in rows)
                {
                    Code codeObj = new Code();
                    codeObj.CodeValue = dr["arsak_k"].ToString();
                    codeObj.Description = dr["beskrivelse_no"].ToString();
                    causes.Add(codeObj);
                }
            }

            // A table that loaded empty stays cached empty, so every later call returns "" without
            // another query.
            if (causes.Count > 0)
            {
                var code1 = causes.Where(p => p.CodeValue == code).ToList();
                if (code1 != null && code1.Count > 0)
                {
                    return code1[0].Description;
                }
            }

            return "";
        }


        /// <summary>
        /// Uses the same cached lookup as GetCause, over t123omstendighet keyed on omstendig_k.
        /// </summary>
        public static string GetCondition(string code)
        {
            if (conditions == null)
            {
                conditions = new List<Code>();

                if (connection == null)
                {
                    connection = cActiveConn.ActiveConn;
                }
                if (connection == null)
                {
                    connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
                }
                var rows = HelpClasses.GetDataTable(connection, "select * from t123omstendighet order by omstendig_k").Rows;
                foreach (DataRow dr in rows)
                {
                    Code codeObj = new Code();
                    codeObj.CodeValue = dr["omstendig_k"].ToString();
                    codeObj.Description = dr["beskrivelse_no"].ToString();
                    conditions.Add(codeObj);
                }
            }

            if (conditions.Count > 0)
            {
                var code1 = conditions.Where(p => p.CodeValue == code).ToList();
                if (code1 != null && code1.Count > 0)
                {
                    return code1[0].Description;
                }
            }

            return "";
        }


        /// <summary>
        /// Uses the same cached lookup over t268personsikkerhet, keyed on kode.
        /// </summary>
        public static string GetRequirement(string code)
        {
            if (requirements == null)
            {
                requirements = new List<Code>();

                if (connection == null)
                {
                    connection = cActiveConn.ActiveConn;
                }
                if (connection == null)
                {
                    connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
                }
                var rows = HelpClasses.GetDataTable(connection, "select * from t268personsikkerhet order by kode").Rows;
                foreach (DataRow dr in rows)
                {
                    Code codeObj = new Code();
                    codeObj.CodeValue = dr["kode"].ToString();
                    codeObj.Description = dr["beskrivelse_no"].ToString();
                    requirements.Add(codeObj);
                }
            }

            if (requirements.Count > 0)
            {
                var code1 = requirements.Where(p => p.CodeValue == code).ToList();
                if (code1 != null && code1.Count > 0)
                {
                    return code1[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Only priorities of kategori 'J' are cached. The result joins code and label, so code "2"
        /// with label "Normal" gives "2 - Normal".
        /// </summary>
        public static string GetPriority(string code)
        {
            if (priorities == null)
            {
                priorities = new List<Code>();

                if (connection == null)
                {
                    connection = cActiveConn.ActiveConn;
                }
                if (connection == null)
                {
                    connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
                }
                var rows = HelpClasses.GetDataTable(connection, "select * from jtprioritet where kategori = 'J' order by kode").Rows;
                foreach (DataRow dr in rows)
                {
                    Code codeObj = new Code();
                    codeObj.CodeValue = dr["kode"].ToString();
                    codeObj.Description = dr["ledetekst_no"].ToString();
                    priorities.Add(codeObj);
                }
            }

            if (priorities.Count > 0)
            {
                var code1 = priorities.Where(p => p.CodeValue == code).ToList();
                if (code1 != null && code1.Count > 0)
                {
                    return code1[0].CodeValue + " - " + code1[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Uses the same cached lookup over t23jobb_kategori, keyed on jobbkat_k, and returns the
        /// description alone.
        /// </summary>
        public static string GetDepartment(string code)
        {
            if (departments == null)
            {
                departments = new List<Code>();

                if (connection == null)
                {
                    connection = cActiveConn.ActiveConn;
                }
                if (connection == null)
                {
                    connection = new cDBConn("DB_USER", "DB_PASSWORD", "DB_NAME", null, null);
                }
                var rows = HelpClasses.GetDataTable(connection, "select * from t23jobb_kategori order by jobbkat_k").Rows;
                foreach (DataRow dr in rows)
                {
                    Code codeObj = new Code();
                    codeObj.CodeValue = dr["jobbkat_k"].ToString();
                    codeObj.Description = dr["beskrivelse_no"].ToString();
                    departments.Add(codeObj);
                }
            }

            if (departments.Count > 0)
            {
                var code1 = departments.Where(p => p.CodeValue == code).ToList();
                if (code1 != null && code1.Count > 0)
                {
                    return code1[0].Description;
                }
            }

            return "";
        }
    }
}
