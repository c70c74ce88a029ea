/*
 * Registers files, image bytes or typed links as document objects and relates them to an equipment
 * or job object. The public save methods funnel into SaveFile, which picks paths, reuses a known
 * record for a single file or stores the content and calls SaveOneObject to insert the document
 * row, then writes the relation. FetchDocumentLink feeds SaveOneDocumentLink, which does the same
 * for links and can roll back. SaveOneObject leaves the id, reference and revision in inewObjid,
 * s_ref and s_rev for the relation insert, and chosen_docobjects collects the saved or reused ids.
 * Results are strings, "OK" on success.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;
using JTImageRes;

namespace SeldaNex
{
    public class cJTSaveDocObject
    {
        /// <summary>
        /// Running title for an image series: each non-series SaveOneObject call appends ";" plus
        /// the file name, e.g. saving a.jpg then b.jpg gives ";a.jpg;b.jpg", which the series row
        /// later uses as its title. Nothing in this class resets it, so it keeps growing across
        /// calls on one instance.
        /// </summary>
        private string s_seriename = "";
        /// <summary>
        /// Reference and revision (with s_rev) of the object last created or reused; SaveOneObject
        /// and the existing-record lookups set them, and SaveEquip_rel or SaveJob_rel write them
        /// into the relation row.
        /// </summary>
        private string s_ref;
        private string s_rev;
        /// <summary>
        /// When true, dok_dato is included in both inserts with d_date; SaveFile sets it from an
        /// image's recorded date or for a series, and SaveOneObject forces it on whenever FileDate
        /// was assigned.
        /// </summary>
        private bool b_date;
        private string s_date;
        private string s_path;
        /// <summary>
        /// Id of the stored image or document content that the new row points to through image_id
        /// or doc_id; it stays 0 when nothing is stored, as for links or when UseDocumentPath is
        /// "J".
        /// </summary>
        private int i_docobjid;
        private string s_prosj_ref;
        private bool b_showwait = true;
        /// <summary>
        /// True when the single file being saved already has a document object, so SaveFile reuses
        /// that object instead of storing content and inserting a new row.
        /// </summary>
        private bool b_dochasrows;
        private int no_of_files;
        /// <summary>
        /// Paths to process: the dialog's selection, a one-element array for a given file name, or
        /// OpenFile's single "cancel" entry when the dialog was dismissed.
        /// </summary>
        private string[] s_paths;
        /// <summary>
        /// Set when several images are saved as one series; per-image equipment relations are then
        /// skipped and one BILDESERIE object holding them is created after the loop.
        /// </summary>
        private bool imageserie;
        private DateTime d_date;
        /// <summary>
        /// Object id of the row SaveOneObject last inserted or of the existing object just reused;
        /// SaveFile hands it back to the caller through i_newobjid.
        /// </summary>
        private int inewObjid;
        /// <summary>
        /// Ids, boxed as int, of objects saved or reused by this instance, in order; read by
        /// SavedDocObjects, the image-series step and the property window's navigation. Only the
        /// series step clears it, so ids from earlier calls stay in it.
        /// </summary>
        private ArrayList chosen_docobjects;
        private cDBConn activeconn;
        /// <summary>
        /// Set once SaveOneObject has inserted a row and not cleared in this class; together with
        /// b_showpropwd it decides whether the property window opens.
        /// </summary>
        private bool b_newdocsaved;
        private string s_mobile_id = "";
        private cDocForm docfrm;
        /// <summary>
        /// Position in chosen_docobjects of the object currently loaded into docfrm while the user
        /// navigates.
        /// </summary>
        private int i_shownindex;
        private bool b_showpropwd;
        /// <summary>
        /// Set by the FileDate setter; once true, SaveOneObject uses d_filedate as the document
        /// date for every later insert on this instance.
        /// </summary>
        private bool b_filedate;
        private DateTime d_filedate = System.DateTime.Now;

        /// <summary>
        /// Reading before any assignment returns the time the instance was created, since
        /// d_filedate is initialised with DateTime.Now.
        /// </summary>
        public DateTime FileDate
        {
            get { return d_filedate; }
            set { b_filedate = true; d_filedate = value; }
        }

        public string MobileId
        {
            get { return s_mobile_id; }
            set { s_mobile_id = value; }

        }

        /// <summary>
        /// Wraps each collected id in a cNodeType with only NodeCode set, e.g. ids 12 and 15 give
        /// two nodes with NodeCode "12" and "15"; returns null rather than an empty list when
        /// nothing was collected. Every entry must be a boxed int for the cast to succeed.
        /// </summary>
        public ArrayList SavedDocObjects
        {
            get 
            {
                if (chosen_docobjects != null && chosen_docobjects.Count > 0)
                {
                    ArrayList myad = new ArrayList();
                    cNodeType nt;
                    for (int i = 0; i < chosen_docobjects.Count; i++)
                    {
                        nt = new cNodeType();
                        nt.NodeCode = ((int)chosen_docobjects[i]).ToString();
                        myad.Add(nt);
                    }
                    return myad;
                }
                return null; 
            }

        }

        /// <summary>
        /// Defaults to a call not made from a document, with the wait screen shown during saving.
        /// </summary>
        public cJTSaveDocObject(cDBConn conn)
            : this(conn, false)
        {
        }

        public cJTSaveDocObject(cDBConn conn, bool b_fromdoc)
            : this(conn, b_fromdoc, true)
        {
        }

        /// <summary>
        /// The property window after saving is only enabled when the call is not made from a
        /// document and the ShowPropNewDoc parameter is "J"; otherwise b_showpropwd keeps its
        /// default of false.
        /// </summary>
        public cJTSaveDocObject(cDBConn conn, bool b_fromdoc, bool b_usewait)
        {
            this.activeconn = conn;
            this.b_showwait = b_usewait;
            chosen_docobjects = new ArrayList();

            if (b_fromdoc)
            {
                this.b_showpropwd = false;
            }
            else
            {
                if (cStartData.GetJTParameter("ShowPropNewDoc") == "J")
                {
                    this.b_showpropwd = true;
                }
            }
        }

        /// <summary>
        /// Builds the rows from the current field state (s_path, i_docobjid, s_prosj_ref, b_date
        /// and d_date) rather than from arguments, so callers set those fields first and call
        /// BeginTransaction themselves. On success inewObjid, s_ref and s_rev describe the new
        /// object for the caller's relation insert; any failure is caught and returned as text.
        /// </summary>
        private string SaveOneObject(string pic_type, string s_regsom, int i_objid, string s_docname, string s_externalDoc)
        {
            // get dok_ref
            // create new dokobject (insert into t110dok_dokument)
            // if reg_som = Dokument insert into t250dok_revisjon

            string s_ret = "OK";

            try
            {
                int iuniqueid;

                // Every new object starts at revision "0" with an empty reference, so a reference
                // lookup that yields nothing ends in NOREFFOUND below.
                s_rev = "0";
                s_ref = "";

                // The series row is tagged with metatype BILDESERIE; other rows carry the caller's
                // pic_type, such as "STD" for links or "MAIL".
                string s_metatype = pic_type;
                if (s_regsom == "BILDESERIE")
                {
                    s_metatype = "BILDESERIE";
                }

                // get reference
                if (s_regsom.ToUpper() == "DOKUMENT" || s_regsom.ToUpper() == "MAIL" || s_regsom.ToUpper() == "DOKMAL")
                {
                    // Document-like kinds, compared case-insensitively, take their reference from
                    // HentNyRef; images and series take it from genererNyRef.
                    s_ret = cDocument.HentNyRef(activeconn, ref s_ref, true);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                }
                else
                {
                    s_ret = cDocument.genererNyRef(activeconn, ref s_ref);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                }

                if (s_ref.Length > 0)
                {
                    string s_doctag;
                    // The title defaults to the file name, which is also appended to the series
                    // title; the series row takes the collected series title and points at no
                    // stored content, so i_docobjid is reset to 0.
                    if (s_regsom != "BILDESERIE")
                    {
                        s_doctag = System.IO.Path.GetFileName(s_path);
                        s_seriename = s_seriename + ";" + s_doctag;
                    }
                    else
                    {
                        s_doctag = s_seriename;
                        i_docobjid = 0;
                    }

                    // check parameter
                    if (cStartData.UseFilenameAsImagename != "J")
                    {
                        // With UseFilenameAsImagename not "J", images and series get an empty
                        // title; UseFilenameAsDocname does the same for documents, where
                        // "Dokument" also matches because of ToUpper. MAIL and DOKMAL rows keep
                        // the file name.
                        if (s_regsom.ToUpper() == "BILDE" || s_regsom.ToUpper() == "BILDESERIE")
                        {
                            s_doctag = "";
                        }
                    }
                    if (cStartData.UseFilenameAsDocname != "J")
                    {
                        if (s_regsom.ToUpper() == "DOKUMENT")
                        {
                            s_doctag = "";
                        }
                    }

                    // An explicit name, such as the one typed for a link, overrides all of the
                    // title rules above.
                    if (s_docname != null && s_docname.Length > 0)
                    {
                        s_doctag = s_docname;
                    }


                    // Create dokobject
                    // --------------------
                    inewObjid = 0;
                    // The id is reserved before the insert so the same value can go into objectid,
                    // the revision row's dok_objectid and chosen_docobjects.
                    s_ret = activeconn.NextObjectId(ref inewObjid);
                    if (s_ret != "OK")
                    {
                        throw new cDBException (s_ret);
                    }

                    // Series ids are not collected here; SaveFile adds the series id itself after
                    // linking the images to it.
                    if (s_regsom != "BILDESERIE")
                    {
                        chosen_docobjects.Add(inewObjid);
                    }

                    string s_meta1 = "";
                    // meta1 holds the related equipment's name, looked up only when an object id
                    // was given; 0 leaves it empty.
                    if (i_objid != 0)
                    {
                        s_meta1 = cCommonSQL.EquipmentName(this.activeconn, i_objid.ToString(), false);
                    }


                    // Create insert query.
                    if (b_filedate)
                    {
                        // A date set through FileDate always wins over the date the caller chose
                        // and also turns b_date on.
                        b_date = true;
                        d_date = d_filedate;
                    }

                    string s_insertdocquery = null;
                    // The two statements differ only in dok_dato: 19 placeholders with it and 18
                    // without. The parameters below are added in column order, with dok_dato only
                    // when b_date is set, so their count always matches the chosen statement.
                    if (b_date)
                    {
                        s_insertdocquery = "insert into t110dok_dokument (" +
                                "objectid, dok_ref, rev, dok_filnavn, mobile_id," +
                                "metatype, dok_tittel, prosj_ref, reg_id," +
                                "reg_dato, deling, meta1, dok_dato, image_id," +
                                "doc_id, reg_som, " + cStartData.timestampfieldname + ", edocs, ekstern_ref) values (" +
                                "?, ?, ?, ?, ?," +
                                "?, ?, ?, ?," +
                                "?, ?, ?, ?, ?," +
                                "?, ?, ?, ?, ?)";
                    }
                    else
                    {
                        s_insertdocquery = "insert into t110dok_dokument (" +
                                "objectid, dok_ref, rev, dok_filnavn, mobile_id," +
                                "metatype, dok_tittel, prosj_ref, reg_id," +
                                "reg_dato, deling, meta1, image_id, " +
                                "doc_id, reg_som, " + cStartData.timestampfieldname + ", edocs, ekstern_ref) values (" +
                                "?, ?, ?, ?, ?," +
                                "?, ?, ?, ?," +
                                "?, ?, ?, ?, ?, " +
                                "?, ?, ?, ?)";
                    }




                    string s_insertrevquery = null;
                    // Only the exact value "Dokument" gets a revision row; MAIL, DOKMAL, BILDE and
                    // series rows do not. Its placeholder count follows b_date the same way as the
                    // main insert.
                    if (s_regsom == "Dokument")
                    {
                        if (b_date)
                        {
                            s_insertrevquery = "insert into t250dok_revisjon (" +
                                "dok_objectid, rev, dok_filnavn, dok_dato, reg_dato, " +
                                "reg_av, doc_id, status) values (" +
                                "?, ?, ?, ?, ?, " +
                                "?, ?, ?)";
                        }
                        else
                        {
                            s_insertrevquery = "insert into t250dok_revisjon (" +
                                "dok_objectid, rev, dok_filnavn, reg_dato, " +
                                "reg_av, doc_id, status) values (" +
                                "?, ?, ?, ?, " +
                                "?, ?, ?)";
                        }
                    }



                    int imageid = 0;
                    int iPicid = 0;
                    // The stored content id goes to image_id for a single image and to doc_id for
                    // document, mail and template rows; a series row has 0 in both.
                    if (s_regsom == "BILDE")
                    {
                        imageid = i_docobjid;
                    }
                    if (s_regsom == "Dokument" || s_regsom == "MAIL" || s_regsom == "DOKMAL")
                    {
                        iPicid = i_docobjid;
                    }


                    //Insert
                    activeconn.NewInsertCommand(s_insertdocquery);
                    //objectid
                    activeconn.NewParameterValue("Insert", "objectid", "int", 0, inewObjid);
                    // dok_ref
                    activeconn.NewParameterValue("Insert", "dok_ref", "varchar2", 35, s_ref);
                    // rev
                    activeconn.NewParameterValue("Insert", "rev", "varchar2", 3, s_rev);
                    // dok_filnavn
                    activeconn.NewParameterValue("Insert", "dok_filnavn", "varchar2", 2000, s_path);
                    // mobile_id
                    activeconn.NewParameterValue("Insert", "mobile_id", "varchar2", 60, s_mobile_id);
                    // metatype
                    activeconn.NewParameterValue("Insert", "metatype", "varchar2", 10, s_metatype);
                    // dok_tittel
                    activeconn.NewParameterValue("Insert", "dok_tittel", "varchar2", 500, s_doctag);
                    // prosj_ref
                    activeconn.NewParameterValue("Insert", "prosj_ref", "varchar2", 18, s_prosj_ref);
                    // reg_id
                    activeconn.NewParameterValue("Insert", "reg_id", "varchar2", 10, cStartData.JTUser);
                    // reg_dato
                    activeconn.NewParameterValue("Insert", "reg_dato", "date", 70,System.DateTime.Now);
                    // deling
                    activeconn.NewParameterValue("Insert", "deling", "varchar2", 1, "S");
                    // meta1
                    activeconn.NewParameterValue("Insert", "meta1", "varchar2", 255, s_meta1);
                    // dok_dato if b_date
                    if (b_date)
                    {
                        activeconn.NewParameterValue("Insert", "dok_dato", "date", 70, d_date);
                    }
                    // image_id
                    activeconn.NewParameterValue("Insert", "image_id", "int", 0, imageid);
                    // doc_id
                    activeconn.NewParameterValue("Insert", "doc_id", "int", 0, iPicid);
                    // reg_som
                    activeconn.NewParameterValue("Insert", "reg_som", "varchar2", 30, s_regsom);
                    // timestamp
                    activeconn.NewParameterValue("Insert", cStartData.timestampfieldname, "varchar2", 30, cFunctions.JTTicks().ToString());
                    // edocs
                    if (s_externalDoc == "eDOCS")
                    {
                        // For an eDOCS link the path is also written as the external reference;
                        // every other row gets "N" and an empty reference.
                        activeconn.NewParameterValue("Insert", "edocs", "varchar2", 1, "J");
                        activeconn.NewParameterValue("Insert", "ekstern_ref", "varchar2", 60, s_path);
                    }
                    else
                    {
                        activeconn.NewParameterValue("Insert", "edocs", "varchar2", 1, "N");
                        activeconn.NewParameterValue("Insert", "ekstern_ref", "varchar2", 60, "");
                    }
                    



                    // Execute insert
                    iuniqueid = 0;
                    s_ret = activeconn.ExecuteInsertSQL(ref iuniqueid);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }


                    if (s_regsom == "Dokument")
                    {
                        activeconn.NewInsertCommand(s_insertrevquery);
                        // dok_objectid
                        activeconn.NewParameterValue("Insert", "dok_objectid", "int", 0, inewObjid);
                        // rev
                        activeconn.NewParameterValue("Insert", "rev", "int", 0, 0);
                        // dok_filnavn
                        activeconn.NewParameterValue("Insert", "dok_filnavn", "varchar2", 2000, s_path);
                        // dok_dato if b_date
                        if (b_date)
                        {
                            activeconn.NewParameterValue("Insert", "dok_dato", "date", 70, d_date);
                        }
                        // reg_dato
                        activeconn.NewParameterValue("Insert", "reg_dato", "date", 70, System.DateTime.Now);
                        // reg_av
                        activeconn.NewParameterValue("Insert", "reg_av", "varchar2", 10, cStartData.JTUser);
                        // doc_id
                        activeconn.NewParameterValue("Insert", "doc_id", "int", 0, iPicid);
                        // status
                        activeconn.NewParameterValue("Insert", "status", "varchar2", 1, "K");



                        // Execute insert
                        iuniqueid = 0;
                        s_ret = activeconn.ExecuteInsertSQL(ref iuniqueid);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }

                    }

                    // Marks that at least one new row exists, which lets SaveFile and
                    // SaveOneDocumentLink open the property window.
                    b_newdocsaved = true;

                }
                else
                {
                    throw new cDBException("NOREFFOUND");
                }

            }
            catch (cDBException dbe)
            {
                // Errors come back as text, either the cDBException's JTMessage or the plain
                // exception message, and are not rethrown.
                s_ret = dbe.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }


            return s_ret;

        }

        /// <summary>
        /// Routes by event name, testing in this order, so "JTSaveDocLink" goes to the first branch
        /// and not to the link prompt. A name ending in "DocTemplate" keeps the caller's type
        /// unless it is exactly "DocTemplate", which forces DOKMAL. "DocDB" needs its own test
        /// because "XDocDB" does not end in "Doc". An unknown event returns "OK" without saving.
        /// </summary>
        public string SaveNewDocObject(string pic_type, int i_objid, ref int i_newobjid, string s_dt, string s_event)
        {
            if (s_event.StartsWith("JTSave"))
            {
                return SaveFile(pic_type, i_objid, ref i_newobjid, s_dt, null, null);
            }
            else if (s_event.EndsWith("DocTemplate"))
            {
                string s_doctype = s_dt;
                if (s_event == "DocTemplate")
                {
                    s_doctype = "DOKMAL";
                }
                return SaveFile(pic_type, i_objid, ref i_newobjid, s_doctype, null, null);

            }
            else if (s_event.EndsWith("Doc") || s_event.EndsWith("DocDB"))
            {
                return SaveFile(pic_type, i_objid, ref i_newobjid, s_dt, null, null);
            }
            else if (s_event.EndsWith("Image") || s_event.EndsWith("ImageDB"))
            {
                return SaveFile(pic_type, i_objid, ref i_newobjid, s_dt, null, null);
            }
            else if (s_event.EndsWith("DocLink"))
            {
                return FetchDocumentLink();
            }
            return "OK";

        }

        /// <summary>
        /// Saves a known path without a file dialog and without relating it to any object, as the
        /// object id is 0 and pic_type is null.
        /// </summary>
        public string SaveNewDocFromFile(ref int i_newobjid, string s_doctype, string s_filename)
        {
            return SaveFile(null, 0, ref i_newobjid, s_doctype, s_filename, null);
        }

        /// <summary>
        /// With bytes present the existing-record check is skipped; for images the bytes are
        /// stored, while s_filename is still recorded as the row's path and title.
        /// </summary>
        public string SaveNewDocFromBytes(string pic_type, int i_objid, ref int i_newobjid, string s_doctype, byte[] img_bytes, string s_filename)
        {
            return SaveFile(pic_type, i_objid, ref i_newobjid, s_doctype, s_filename, img_bytes);
        }

        /// <summary>
        /// Saves each path in turn, calling BeginTransaction before each one, then closes the wait
        /// screen, optionally groups images into a series and finally may open the property window.
        /// On success i_newobjid receives the last object id, e.g. the third of three files, or the
        /// series id; on failure it is left unchanged.
        /// </summary>
        private string SaveFile(string pic_type, int i_objid, ref int i_newobjid, string s_doctype, string s_filename, byte[] img_bytes)
        {
            string s_ret = "OK";
            cJTWaitScreen fm = null;
            try
            {
                // Per-call state is reset here, but chosen_docobjects is not, so the list still
                // holds ids from earlier calls.
                i_docobjid = 0;
                s_prosj_ref = "";
                b_dochasrows = false;


                no_of_files = 0;
                // No path and no bytes means the user picks files; a dismissed dialog yields the
                // single entry "cancel", which the loop turns into a CANCEL error.
                if (s_filename == null && img_bytes == null)
                {
                    s_paths = OpenFile(s_doctype);
                    no_of_files = s_paths.Length;
                }
                else
                {
                    if (img_bytes == null)
                    {
                        string[] s_selpaths_s = { s_filename };
                        s_paths = s_selpaths_s;
                        no_of_files = 1;
                    }
                    else
                    {
                        string[] s_selpaths_s = { s_filename };
                        s_paths = s_selpaths_s;
                        no_of_files = 1;
                    }
                }
                imageserie = false;


                // The series question is asked only for more than one image; declining saves them
                // as separate objects, each related to the equipment.
                if (no_of_files > 1 && s_doctype == "IMAGE")
                {
                    if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKSAVEIMAGESERIE"), cStartData.JTFormTitle) == "Yes")
                    {
                        imageserie = true;
                    }
                }

                string s_txt = string.Empty;
                if (s_doctype == "IMAGE")
                {
                    s_txt = cJTApplicationText.GetUserMessage("SAVINGIMAGES1");
                }
                else
                {
                    s_txt = cJTApplicationText.GetUserMessage("SAVINGDOCS");
                }

                // The wait screen is only created when the instance was built with b_usewait true.
                if (this.b_showwait)
                {
                    fm = new cJTWaitScreen(s_txt);
                    fm.Show();
                    fm.RefreshText();
                }

                int j = 0;

                for (int k = 0; k < s_paths.Length; k++)
                {
                    b_dochasrows = false;
                    s_path = s_paths[k];
                    if (s_path == "cancel")
                    {
                        throw new cDBException("CANCEL");
                    }

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    if (no_of_files == 1)   // Only 1 to save, will first check for existing docs or images
                    {
                        // Only a single path read from disk is checked for an existing object; the
                        // id column of the returned row is dok_objectid for documents and
                        // templates and objectid otherwise. A match reuses its reference, revision
                        // and id instead of creating anything.
                        if (img_bytes == null)
                        {
                            DataRow dr_ret = null;
                            string s_db_objectid = "objectid";
                            if (s_doctype == "DOCUMENT" || s_doctype == "DOKMAL")
                            {
                                s_db_objectid = "dok_objectid";
                            }

                            b_dochasrows = cDocument.CheckExistingDocObject(activeconn, s_path, ref dr_ret, s_doctype);
                            if (b_dochasrows)
                            {
                                if (dr_ret != null)
                                {
                                    s_ret = cDocument.GetDocumentRef(activeconn, cFunctions.ObjectIdToString(dr_ret[s_db_objectid]), ref s_ref);
                                    if (s_ret != "OK")
                                    {
                                        throw new cDBException(s_ret);
                                    }

                                    s_rev = dr_ret["rev"].ToString();
                                    inewObjid = cFunctions.ObjectIdToInt(dr_ret[s_db_objectid]);
                                }
                                else
                                {
                                    // A positive check that returned no row is treated as not
                                    // existing, so a new object is created.
                                    b_dochasrows = false;
                                }
                            }
                        }
                    }

                    // The content insert, the document row and the relation for this path are all
                    // issued after this call.
                    activeconn.BeginTransaction();

                    if (!b_dochasrows)
                    {
                        // Images are stored through cImages, from the bytes when given; other
                        // types store the file text through cDBDoc unless UseDocumentPath is "J",
                        // in which case only the path is recorded and i_docobjid stays 0.
                        if (s_doctype == "IMAGE")
                        {
                            if (img_bytes != null)
                            {
                                s_ret = cImages.SaveImageToDB(activeconn, ref i_docobjid, s_path, img_bytes);
                            }
                            else
                            {
                                s_ret = cImages.SaveImageToDB(activeconn, ref i_docobjid, s_path);
                            }
                        }
                        else
                        {
                            if (cStartData.GetJTParameter("UseDocumentPath") != "J")
                            {
                                s_ret = cDBDoc.InsertDBText(activeconn, ref i_docobjid, s_path);
                            }
                        }
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }


                        // Proceeds when content was stored or when a non-image is saved by path
                        // only; otherwise an Exception without a message ends the call with the
                        // framework's default text.
                        if (i_docobjid > 0 || ((s_doctype != "IMAGE") && cStartData.GetJTParameter("UseDocumentPath") == "J"))
                        {
                            // The registration kind follows the type: "IMAGE" gives "BILDE" and
                            // "DOKMAL" gives "DOKMAL" whatever the pic_type; otherwise pic_type
                            // "MAIL" gives "MAIL", e.g. with type "DOCUMENT", and anything else
                            // gives "Dokument".
                            string s_regsom = "Dokument";
                            b_date = false;
                            if (pic_type == "MAIL")
                            {
                                s_regsom = "MAIL";
                            }
                            if (s_doctype == "IMAGE")
                            {
                                s_regsom = "BILDE";
                                b_date = false;
                                d_date = System.DateTime.Now;

                                s_date = "";
                                // An image's date comes from its image_org row; b_date is only
                                // turned on when that text parses, so a null or unparsable date
                                // saves the row without dok_dato unless FileDate was set.
                                s_ret = activeconn.GetText("select dato from image_org where " + cStartData.ImageFieldName + " = " + i_docobjid.ToString(), ref s_date);
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                                if (s_date != null)
                                {
                                    try
                                    {
                                        d_date = Convert.ToDateTime(s_date);
                                        b_date = true;
                                    }
                                    catch
                                    {
                                        b_date = false;
                                    }
                                }
                            }
                            else if (s_doctype == "DOKMAL")
                            {
                                s_regsom = "DOKMAL";
                            }

                            // InsertDocObject
                            s_ret = SaveOneObject(pic_type, s_regsom, i_objid, null, "");
                            if (s_ret != "OK")
                            {
                                throw new cDBException(s_ret);
                            }

                            // SaveXXX_rel
                            if (!imageserie && i_objid != 0)
                            {
                                // Within a series the per-image relation is skipped and only the
                                // series object is related after the loop; an object id of 0 means
                                // no relation at all.
                                s_ret = SaveEquip_rel(i_objid, s_ref, s_rev);
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                            }
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    else
                    {
                        // A reused object is collected and related like a new one, with the
                        // reference and revision read from its existing row.
                        chosen_docobjects.Add(inewObjid);
                        if (!imageserie && i_objid != 0)
                        {
                            s_ret = SaveEquip_rel(i_objid, s_ref, s_rev);
                            if (s_ret != "OK")
                            {
                                throw new cDBException(s_ret);
                            }
                        }
                    }



                    // j is the 1-based count of paths done, shown in the wait screen text.
                    j = (k + 1);

                    string s_txt2 = "Saving";
                    if (s_doctype == "IMAGE")
                    {
                        s_txt2 = cJTApplicationText.GetUserMessage("SAVINGIMAGES", j.ToString());
                    }
                    else
                    {
                        s_txt2 = cJTApplicationText.GetUserMessage("SAVINGDOCUMENTS", j.ToString());
                    }

                    if (this.b_showwait)
                    {
                        fm.RefreshText(s_txt2);
                    }


                }  // end loop all selected docs

                // The wait screen is closed before the series step, and fm is nulled so the
                // cleanup after the catch only acts when an error skipped this block.
                if (this.b_showwait && (fm != null))
                {
                    fm.Hide();
                    fm.Close();
                    fm.Dispose();
                    fm = null;
                }

                if (imageserie)
                {
                    // The series row is dated now, or with the FileDate when one was set, and
                    // always carries dok_dato.
                    this.d_date = System.DateTime.Now;
                    b_date = true;

                    s_ret = SaveOneObject(pic_type, "BILDESERIE", i_objid, null, "");
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    // Each collected id is linked under the series with relation type DOCFOLDER,
                    // then the list is replaced by the series id alone, so SavedDocObjects and the
                    // property window see only the series.
                    for (int n = 0; n < chosen_docobjects.Count; n++)
                    {
                        s_ret = cObject.InsertNewObjectRelation(this.activeconn, inewObjid.ToString(), chosen_docobjects[n].ToString(), "DOCFOLDER");
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                    }

                    chosen_docobjects.Clear();
                    chosen_docobjects.Add(inewObjid);
                    if (i_objid != 0)
                    {
                        // The series, not its images, is related to the equipment, using the
                        // reference and revision of the series row.
                        s_ret = SaveEquip_rel(i_objid, s_ref, s_rev);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                    }
                }

                i_newobjid = inewObjid;



            }
            catch (cDBException dbe)
            {
                s_ret = dbe.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            finally
            {
                // Restores the wait cursor set inside the loop on every exit path, including
                // errors and cancel.
                Cursor.Current = Cursors.Default;
            }

            if (this.b_showwait && (fm != null))
            {
                fm.Hide();
                fm.Close();
                fm.Dispose();
                fm = null;
            }

            if (b_showpropwd && this.b_newdocsaved)
            {
                if (chosen_docobjects != null && chosen_docobjects.Count > 0)
                {

                    cNodeType nt = new cNodeType();
                    if (s_doctype == "DOCUMENT")
                    {
                        nt.ObjectCategory = "D";
                    }
                    else if (s_doctype == "IMAGE")
                    {
                        nt.ObjectCategory = "I";
                    }
                    else if (s_doctype == "DOKMAL")
                    {
                        nt.ObjectCategory = "DOKMAL";
                    }
                    nt.NodeCode = chosen_docobjects[0].ToString();
                    if (chosen_docobjects.Count > 1)
                    {
                        nt.NodeProperty1 = "ShowNavigate";
                    }
                    nt.CalledFromObject = "SaveDocObject";
                    i_shownindex = 0;
                    cObjectWindow wd = new cObjectWindow(this.activeconn, nt, "Get");
                    if (chosen_docobjects.Count > 1)
                    {
                        wd.jtnavigate += new EventHandler(docwd_jtnavigate);
                        this.docfrm = (cDocForm)wd.ObjectForm;
                    }
                    if (wd != null && !wd.IsDisposed)
                    {
                        wd.ShowDialog();
                    }
                    wd.Dispose();
                    wd = null;
                }
            }



            return s_ret;
        }

        /// <summary>
        /// Asks for a link with a browse button, then for a display name unless the link already
        /// exists, and saves it without relating it to any object. Cancelling the first prompt
        /// returns "Cancel"; an empty entry returns the NOVALUEINFIELD text.
        /// </summary>
        private string FetchDocumentLink()
        {
            string s_ret = "OK";
            try
            {
                string s_filepath = "";
                string s_docname = "";
                string s_externalDoc = "";

                // Input external link
                cJTInputBox fm = new cJTInputBox(cJTApplicationText.GetUserMessage("INPLINK"));
                fm.AddBrowseButton();
                fm.InputValue = "";
                fm.ShowDialog();

                if (fm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (fm.InputValue == "")
                    {
                        throw new Exception(cJTApplicationText.GetUserMessage("NOVALUEINFIELD"));
                    }
                    else
                    {
                        s_filepath = fm.InputValue;
                        // With eDOCS switched on, the link is flagged as external, so
                        // SaveOneObject writes edocs "J" and the path as ekstern_ref.
                        if (cStartData.eDOCS == "J")
                        {
                            s_externalDoc = "eDOCS";
                        }

                        // Check if it already exists in db.
                        DataRow dr_ret = null;
                        bool b_exist = cDocument.CheckExistingDocObject(activeconn, fm.InputValue, ref dr_ret, "DOCUMENT", false);
                        if (b_exist)
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("DOCEXISTSOLDWILLBEUSED"), cStartData.JTFormTitle);
                            // For an existing link SaveOneDocumentLink finds the same row again
                            // and, with object id 0, only collects its id without inserting
                            // anything.
                            if (s_filepath.Length > 0)
                            {
                                int i_newobjid = 0;
                                s_ret = SaveOneDocumentLink("STD", 0, ref i_newobjid, "DOCUMENT", s_filepath, s_docname, s_externalDoc);
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                            }
                        }
                        else
                        {
                            // The name prompt reuses the dialog without the browse button,
                            // prefilled with the eDOCS TempValue, with the path when
                            // UseFilenameAsDocname is "J", or left empty.
                            fm.RemoveBrowseButton();
                            if (cStartData.eDOCS == "J")
                            {
                                fm.InputValue = fm.TempValue;
                            }
                            else if (cStartData.UseFilenameAsDocname == "J")
                            {
                                fm.InputValue = s_filepath;
                            }
                            else
                            {
                                fm.InputValue = "";
                            }
                            fm.TextLabel = cJTApplicationText.GetUserMessage("INPLINKNAME");
                            fm.ShowDialog();

                            if (fm.DialogResult == System.Windows.Forms.DialogResult.OK)
                            {
                                if (fm.InputValue == "")
                                {
                                    throw new Exception(cJTApplicationText.GetUserMessage("NOVALUEINFIELD"));
                                }
                                else
                                {
                                    s_docname = fm.InputValue;
                                    if (s_filepath.Length > 0)
                                    {
                                        int i_newobjid = 0;
                                        s_ret = SaveOneDocumentLink("STD", 0, ref i_newobjid, "DOCUMENT", s_filepath, s_docname, s_externalDoc);
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    s_ret = "Cancel";
                }

                fm.Dispose();
                fm = null;

            }
            catch (cDBException dbe)
            {
                s_ret = dbe.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }

            return s_ret;
        }

        /// <summary>
        /// Overload that always creates the row when the link is new.
        /// </summary>
        public string SaveOneDocumentLink(string pic_type, int i_objid, ref int i_newobjid, string s_doctype, string s_filename, string s_docname, string s_externalDoc)
        {
            return SaveOneDocumentLink(pic_type, i_objid, ref i_newobjid, s_doctype, s_filename, s_docname, true, s_externalDoc);
        }

        /// <summary>
        /// Saves or reuses one link record and relates it to i_objid, then may show the property
        /// window in "GetUnSaved" mode. i_newobjid is not assigned by this method.
        /// </summary>
        public string SaveOneDocumentLink(string pic_type, int i_objid, ref int i_newobjid, string s_doctype, string s_filename, string s_docname, bool b_savedoc , string s_externalDoc )
        {

            s_path = s_filename;
            string s_ret = "OK";

            try
            {
                // Check if it already exists in db.
                DataRow dr_ret = null;
                // List size before this call, so a cancel can drop just the ids added here, e.g. 4
                // before and 5 after removes the single entry at index 4.
                int i_listcount = chosen_docobjects.Count;
                bool b_exist = cDocument.CheckExistingDocObject(activeconn, s_path, ref dr_ret, s_doctype, false);
                if (b_exist)
                {
                    if (dr_ret != null)
                    {
                        // Documents are keyed by dok_objectid in the returned row, every other
                        // type by objectid.
                        string s_db_objectid = "objectid";
                        if (s_doctype == "DOCUMENT")
                        {
                            s_db_objectid = "dok_objectid";
                        }
                        s_ret = cDocument.GetDocumentRef(activeconn, cFunctions.ObjectIdToString(dr_ret[s_db_objectid]),ref s_ref);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }

                        s_rev = dr_ret["rev"].ToString();
                        inewObjid = cFunctions.ObjectIdToInt(dr_ret[s_db_objectid]);
                        chosen_docobjects.Add(inewObjid);

                    }
                    else
                    {
                        b_exist = false;
                    }
                }

                activeconn.BeginTransaction();
                if (b_savedoc)
                {
                    if (!b_exist)
                    {
                        // A new link row has no stored content and no document date unless
                        // FileDate was set, and is always registered as "Dokument" with pic_type
                        // "STD".
                        i_docobjid = 0;
                        b_date = false;
                        // InsertDocObject
                        s_ret = SaveOneObject("STD", "Dokument", 0, s_docname, s_externalDoc);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                    }
                }

                // SaveXXX_rel
                if ((b_exist || b_savedoc) && i_objid.ToString().Length > 0 && i_objid.ToString() != "0")
                {
                    // i_objid.ToString() is never empty, so only a non-zero id leads to a
                    // relation. Job history and job specification tables get a t132dok_jobb row,
                    // tables whose name contains "utstyr" get a t114dok_utstyr row, and any other
                    // table gets none.
                    string relObjTable = cObject.GetObjectTable(activeconn, i_objid.ToString());
                    if (relObjTable == "t24jobb_historikk" || relObjTable=="t29jobb_spesifikasjon")
                    {
                        s_ret = SaveJob_rel(i_objid, s_ref, s_rev, null, null);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                    }
                    else if (relObjTable.IndexOf("utstyr") > -1)
                    {
                        s_ret = SaveEquip_rel(i_objid, s_ref, s_rev);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                    }
                }

                if (b_showpropwd && this.b_newdocsaved)
                {
                    if (chosen_docobjects != null && chosen_docobjects.Count > 0)
                    {


                        cNodeType nt = new cNodeType();
                        if (s_doctype == "DOCUMENT")
                        {
                            nt.ObjectCategory = "D";
                        }
                        else if (s_doctype == "IMAGE")
                        {
                            nt.ObjectCategory = "I";
                        }
                        nt.NodeCode = chosen_docobjects[0].ToString();
                        if (chosen_docobjects.Count > 1)
                        {
                            nt.NodeProperty1 = "ShowNavigate";
                        }
                        i_shownindex = 0;
                        cObjectWindow objectdoc = new cObjectWindow(this.activeconn, nt, "GetUnSaved");
                        if (chosen_docobjects.Count > 1)
                        {
                            objectdoc.jtnavigate += new EventHandler(docwd_jtnavigate);
                            this.docfrm = (cDocForm)objectdoc.ObjectForm;
                        }
                        if (objectdoc != null && !objectdoc.IsDisposed)
                        {
                            // Cancelling the window rolls back the open transaction and forgets
                            // the ids collected in this call, returning "Cancel".
                            if (objectdoc.ShowDialog() == DialogResult.Cancel)
                            {
                                this.activeconn.Rollback();
                                chosen_docobjects.RemoveRange(i_listcount, chosen_docobjects.Count - i_listcount);
                                s_ret = "Cancel";
                            }
                            objectdoc.Dispose();
                        }
                        objectdoc = null;
                    }
                }
            }
            catch (cDBException dbe)
            {
                // Every failure rolls back before its message is returned.
                this.activeconn.Rollback();
                s_ret = dbe.JTMessage;
            }
            catch ( Exception e )
            {
                this.activeconn.Rollback();
                s_ret = e.Message;
            }

            return s_ret;
        }


        /// <summary>
        /// Drops the connection and id list references and disposes the navigation form if it is
        /// still open.
        /// </summary>
        public void Dispose()
        {
            this.activeconn = null;
            this.chosen_docobjects = null;
            if (this.docfrm != null)
            {
                if (!this.docfrm.IsDisposed)
                {
                    this.docfrm.Dispose();
                }
                this.docfrm = null;
            }
        }

        /// <summary>
        /// Handles the window's Next and Previous requests: offers to save pending changes on the
        /// form, then loads the neighbouring id. The bounds keep i_shownindex inside the list, e.g.
        /// with three ids, Next at index 2 and Previous at 0 do nothing.
        /// </summary>
        private void docwd_jtnavigate(object sender, EventArgs e)
        {
            if (this.docfrm != null)
            {
                if (((cJTEventArgs)e).EventType == "Next")
                {
                    if (this.i_shownindex < (this.chosen_docobjects.Count - 1))
                    {
                        if (this.docfrm.SaveChanges() == "Save")
                        {
                            this.docfrm.Save();
                        }
                        i_shownindex++;
                        this.docfrm.GetData(this.chosen_docobjects[i_shownindex].ToString());
                    }
                }
                else if (((cJTEventArgs)e).EventType == "Previous")
                {
                    if (this.i_shownindex > 0)
                    {
                        if (this.docfrm.SaveChanges() == "Save")
                        {
                            this.docfrm.Save();
                        }
                        i_shownindex--;
                        this.docfrm.GetData(this.chosen_docobjects[i_shownindex].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Inserts an equipment relation row for the given reference and revision, flagged
        /// dyn_knytning 'J'; a value below 1 returned through ExecuteInsertSQL's ref argument is
        /// reported as ERRORREL.
        /// </summary>
        private string SaveEquip_rel(int i_objid, string s_ref, string s_rev)
        {
            try
            {
                string strsql = "insert into t114dok_utstyr (objid, dok_ref, rev, dyn_knytning) values(?, ?, ?, 'J')";
                activeconn.NewInsertCommand(strsql);
                activeconn.NewParameterValue("Insert", "objid", "int", 20, i_objid);
                activeconn.NewParameterValue("Insert", "dok_ref", "varchar2", 35, s_ref);
                activeconn.NewParameterValue("Insert", "rev", "varchar2", 3, s_rev);
                int i_exequal = 0;
                string s_ret = activeconn.ExecuteInsertSQL(ref i_exequal);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }

                if (i_exequal < 1)
                {
                    throw new cDBException("ERRORREL");
                }

                return "OK";
            }
            catch (cDBException dbe)
            {
                return dbe.JTMessage;
            }
            catch (Exception e)
            {
                return e.Message;
            }

        }

        /// <summary>
        /// Works like SaveEquip_rel but writes a t132dok_jobb row keyed by objectid.
        /// </summary>
        private string SaveJob_rel(int i_objid, string s_ref, string s_rev, string s_jobbspes, string s_jobbordre)
        {
            try
            {
                string strsql = "insert into t132dok_jobb (objectid, dok_ref, rev, dyn_knytning) values(?, ?, ?, 'J')";
                activeconn.NewInsertCommand(strsql);
                activeconn.NewParameterValue("Insert", "objectid", "int", 20, i_objid);
                activeconn.NewParameterValue("Insert", "dok_ref", "varchar2", 35, s_ref);
                activeconn.NewParameterValue("Insert", "rev", "varchar2", 3, s_rev);
                int i_exequal = 0;
                string s_ret = activeconn.ExecuteInsertSQL(ref i_exequal);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }

                if (i_exequal < 1)
                {
                    throw new cDBException("ERRORREL");
                }

                return "OK";
            }
            catch (cDBException dbe)
            {
                return dbe.JTMessage;
            }
            catch (Exception e)
            {
                return e.Message;
            }

        }

        /// <summary>
        /// Opens a multi-select file dialog, filtered to common image formats only for IMAGE. A
        /// dismissed dialog returns the one-element array {"cancel"}, which SaveFile treats as the
        /// CANCEL signal and not as a path.
        /// </summary>
        private string[] OpenFile(string s_doctype)
        {

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            if (s_doctype == "IMAGE")
            {
                openFileDialog1.Filter = "Alle filer (*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|Windows-punktgrafikk (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG-format (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Tag Image File (*.tif;*.tiff)|*.tif;*.tiff";
            }

            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog1.FileNames;
            }
            else
            {
                string[] s_selpaths_s = { "cancel" };
                return s_selpaths_s;
            }
        }

    }
}
