/*
 * Keeps one "pro" record and the records tied to it in the inherited DataSet ds_object, reads them
 * from the active database connection, writes edits back, and deletes records along with the rows
 * that point at them. The constructor always builds the table layout first with CreateDataSet. It
 * then either adds a blank "pro" row, or calls GetData, which fills "pro" first and the child
 * tables after it. Save applies deletes, then updates, then inserts, and returns "OK" or an error
 * text. The static members build the three root tree nodes, run the simple and advanced searches,
 * and perform deletes inside a single transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using JTImageRes;

namespace WELDEBEX.Objektklasser {
    /// <summary>
    /// All state lives in ds_object. Members that read Rows[0] of "pro" need that table to hold a
    /// row, which is true after a "New" construction or after GetData finds a match; after a failed
    /// lookup the table is empty and they throw.
    /// </summary>
    public class Eiendom : cObject {
        #region properties
        /// <summary>
        /// The getter always returns "PRO". The setter stores the value in the base class, but this
        /// getter ignores it, so assignments never change the category this class reports.
        /// </summary>
        public override string ObjectCategory { get { return "PRO"; } set { base.ObjectCategory = value; } }
        /// <summary>
        /// ToString on a DBNull gives "", so a new row whose pro_code is not yet set yields an
        /// empty code. Save and SaveNewProOrg use that empty result to decide which child rows
        /// still need the code filled in.
        /// </summary>
        public string ProCode {
            get { return ds_object.Tables["pro"].Rows[0]["pro_code"].ToString(); }
        }
        public string ProName {
            get { return ds_object.Tables["pro"].Rows[0]["name"].ToString(); }
        }
        /// <summary>
        /// A null or empty url column gives "", the same value ToString already returns, so callers
        /// never receive null.
        /// </summary>
        public string Url {
            get {
                if (ds_object.Tables["pro"].Rows[0]["url"].ToString().Length > 0) {
                    return ds_object.Tables["pro"].Rows[0]["url"].ToString();
                } else {
                    return "";
                }
            }
        }
        #endregion
        #region dataset
        /// <summary>
        /// Builds the schema only and loads no data. The columns added by hand here are extras that
        /// are filled by computation or separate loaders. The same column names appear again in the
        /// column lists Save passes to the NordeNia.HelpClasses write helpers.
        /// </summary>
        private void CreateDataSet() {
            ds_object = new DataSet();

            // The five area columns are filled in GetData by summing building, floor and room
            // rows; they are not read from "pro" itself.
            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("pro"));
            ds_object.Tables["pro"].Columns.Add(new DataColumn("area_bya", typeof(double)));
            ds_object.Tables["pro"].Columns.Add(new DataColumn("area_bta", typeof(double)));
            ds_object.Tables["pro"].Columns.Add(new DataColumn("area_bra", typeof(double)));
            ds_object.Tables["pro"].Columns.Add(new DataColumn("area_ka_bra", typeof(double)));
            ds_object.Tables["pro"].Columns.Add(new DataColumn("area_nta", typeof(double)));

            // Holds thumbnail bytes that UpdateImage sets from image_id, or the default image when
            // image_id is empty.
            ds_object.Tables["pro"].Columns.Add(new DataColumn("image", typeof(byte[])));

            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("proorg"));
            // Both tables are built from the "protrans" layout. GetTransactions fills "protranss"
            // with kjop_salg = 'S' rows and "protransk" with kjop_salg = 'K' rows.
            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("protranss", "protrans"));
            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("protransk", "protrans"));

            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("proground"));
            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("proproground"));
            // These columns match the aliases of s_progroundsql, which joins each link row to its
            // proground row so the grounds can be shown and edited in one table.
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("ssid", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("komm", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("gnr", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("bnr", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("snr", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("fnr", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("name", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("area", typeof(double)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("purchase_cost", typeof(double)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("date_acquired", typeof(DateTime)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("repurchase_cost", typeof(double)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("market_value", typeof(double)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("market_val_date", typeof(DateTime)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("market_val_by", typeof(string)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("book_value", typeof(double)));
            ds_object.Tables["proproground"].Columns.Add(new DataColumn("book_date", typeof(DateTime)));

            // By default a DataRelation also adds a unique constraint on pro.pro_code and a
            // foreign key on the child column. Child rows therefore need a pro_code that exists in
            // "pro" (or null), which is why GetData loads "pro" before any child table.
            ds_object.Relations.Add(new DataRelation("pro_proproground", ds_object.Tables["pro"].Columns["pro_code"],
                 ds_object.Tables["proproground"].Columns["pro_code"]));

            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("probld"));
            // Filled by GetBldImages with a half-size JPEG of each building's list thumbnail.
            ds_object.Tables["probld"].Columns.Add(new DataColumn("image", typeof(byte[])));
            ds_object.Relations.Add(new DataRelation("pro_probld", ds_object.Tables["pro"].Columns["pro_code"],
                ds_object.Tables["probld"].Columns["pro_code"]));
            // Each (pro_code, probld_code) pair must be unique in this table; adding a second row
            // with the same pair throws a ConstraintException.
            ds_object.Tables["probld"].PrimaryKey = new DataColumn[] {ds_object.Tables["probld"].Columns["pro_code"],
                ds_object.Tables["probld"].Columns["probld_code"]};

            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("lealease"));
            // lealease has no pro_code of its own. GetContracts selects the requested code as a
            // literal into this column so the pro_lealease foreign key finds its parent row.
            ds_object.Tables["lealease"].Columns.Add(new DataColumn("pro_code", typeof(string)));
            ds_object.Relations.Add(new DataRelation("pro_lealease", ds_object.Tables["pro"].Columns["pro_code"],
                ds_object.Tables["lealease"].Columns["pro_code"]));
            ds_object.Tables["lealease"].PrimaryKey = new DataColumn[] {ds_object.Tables["lealease"].Columns["lealease_id"]};

            // Image links: kode_1 holds the pro_code and kode_2 the document id. The extra columns
            // come from t110dok_dokument in GetData, and HelpClasses.GetImages fills the image
            // column.
            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("objekt_rel_tekst_i", "objekt_rel_tekst"));
            ds_object.Tables["objekt_rel_tekst_i"].Columns.Add(new DataColumn("dok_tittel", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_i"].Columns.Add(new DataColumn("image_id", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_i"].Columns.Add(new DataColumn("image", typeof(byte[])));
            ds_object.Relations.Add(new DataRelation("pro_objekt_rel_tekst_i", ds_object.Tables["pro"].Columns["pro_code"],
                ds_object.Tables["objekt_rel_tekst_i"].Columns["kode_1"]));
            ds_object.Tables["objekt_rel_tekst_i"].PrimaryKey = new DataColumn[] {
            ds_object.Tables["objekt_rel_tekst_i"].Columns["kode_1"],
            ds_object.Tables["objekt_rel_tekst_i"].Columns["kode_2"]
            };

            // Document links use the same kode_1/kode_2 key as the image table, but with the
            // document's reference fields and an icon that HelpClasses.GetDocIcons fills in.
            ds_object.Tables.Add(NordeNia.HelpClasses.CreateDataTable("objekt_rel_tekst_d", "objekt_rel_tekst"));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_ref", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("rev", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_tittel", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_type", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_filnavn", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("doc_id", typeof(string)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("icon", typeof(byte[])));
            ds_object.Relations.Add(new DataRelation("pro_objekt_rel_tekst_d", ds_object.Tables["pro"].Columns["pro_code"],
                ds_object.Tables["objekt_rel_tekst_d"].Columns["kode_1"]));
            ds_object.Tables["objekt_rel_tekst_d"].PrimaryKey = new DataColumn[] {
                ds_object.Tables["objekt_rel_tekst_d"].Columns["kode_1"],
                ds_object.Tables["objekt_rel_tekst_d"].Columns["kode_2"]
            };

            // Built with a plain DataTable, so it has only these six columns. They match the
            // aliases of both halves of the UNION in GetEvents.
            ds_object.Tables.Add(new DataTable("prohendelser"));
            ds_object.Tables["prohendelser"].Columns.Add(new DataColumn("objectid", typeof(int)));
            ds_object.Tables["prohendelser"].Columns.Add(new DataColumn("overskrift", typeof(string)));
            ds_object.Tables["prohendelser"].Columns.Add(new DataColumn("forfdato", typeof(DateTime)));
            ds_object.Tables["prohendelser"].Columns.Add(new DataColumn("status_navn", typeof(string)));
            ds_object.Tables["prohendelser"].Columns.Add(new DataColumn("status_k", typeof(string)));
            ds_object.Tables["prohendelser"].Columns.Add(new DataColumn("pro_code", typeof(string)));
            // No event row may lack pro_code, and the foreign key needs it too. GetEvents supplies
            // it as a literal in each SELECT.
            ds_object.Tables["prohendelser"].Columns["pro_code"].AllowDBNull = false;
            ds_object.Relations.Add(new DataRelation("pro_hendelser", ds_object.Tables["pro"].Columns["pro_code"],
                ds_object.Tables["prohendelser"].Columns["pro_code"]));

        }
        #endregion
        #region save
        /// <summary>
        /// Runs only from Save after the "pro" insert, so ProCode is known by then. Only Added rows
        /// get a missing proorg_id from the "PROORG__PROORG_ID" sequence and a missing pro_code
        /// from ProCode. Rows that already carry values keep them.
        /// </summary>
        private void SaveNewProOrg() {
            foreach (DataRow dr in ds_object.Tables["proorg"].Rows) {
                if (dr.RowState == DataRowState.Added) {
                    if (dr["proorg_id"].ToString().Length == 0) {
                        dr["proorg_id"] = NordeNia.HelpClasses.NextSequenceId("PROORG__PROORG_ID");
                    }
                    if (dr["pro_code"].ToString().Length == 0) {
                        dr["pro_code"] = ProCode;
                    }
                }
            }
            NordeNia.HelpClasses.InsertIntoTable(ds_object, "proorg");
        }
        /// <summary>
        /// Works in three phases, each entered only when the DataSet holds rows in that state:
        /// deletes, then updates, then inserts. Any helper failure is turned into a cDBException
        /// and aborts the remaining steps. The method returns the JTMessage for those, the Message
        /// for any other exception, or "OK" on success.
        /// </summary>
        public override string Save() {
            string sreturn = "OK";
            try {
                // Child tables are deleted before "pro", so the parent row is removed last. The
                // last list in each call names the hand-added columns from CreateDataSet.
                if (ds_object.HasChanges(DataRowState.Deleted)) {
                    NordeNia.HelpClasses.DeleteFromTable(ds_object, "objekt_rel_tekst_i", "objekt_rel_tekst", null,
                        new List<string> { "dok_tittel", "image_id", "image" });
                    NordeNia.HelpClasses.DeleteFromTable(ds_object, "objekt_rel_tekst_d", "objekt_rel_tekst", null,
                        new List<string> { "dok_ref", "rev", "dok_tittel", "dok_type", "dok_filnavn", "doc_id", "icon" });
                    NordeNia.HelpClasses.DeleteFromTable(ds_object, "proproground", "proproground", null,
                        new List<string> { "ssid", "komm", "gnr", "bnr", "snr", "fnr", "name", "area", "purchase_cost",
                            "date_acquired","repurchase_cost","market_value","market_val_date","market_val_by","book_value","book_date"});
                    NordeNia.HelpClasses.DeleteFromTable(ds_object, "proorg", "proorg", new List<string> { "proorg_id" }, null);
                    NordeNia.HelpClasses.DeleteFromTable(ds_object, "pro", "pro", new List<string> { "pro_code" },
                        new List<string> { "area_bya", "area_bta", "area_bra", "area_ka_bra", "area_nta", "image" });
                }
                // Edited ground data is handed to GrunnEiendom.UpdateProGrounds before the link
                // table is updated. A result other than "OK" stops Save here and the text is
                // returned.
                if (ds_object.HasChanges(DataRowState.Modified)) {
                    NordeNia.HelpClasses.UpdateTable(ds_object, "pro", "pro", new List<string> { "pro_code" },
                        new List<string> { "area_bya", "area_bta", "area_bra", "area_ka_bra", "area_nta", "image" });
                    NordeNia.HelpClasses.UpdateTable(ds_object, "proorg", "proorg", new List<string> { "proorg_id" }, null);
                    sreturn = GrunnEiendom.UpdateProGrounds(ds_object.Tables["proproground"]);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    NordeNia.HelpClasses.UpdateTable(ds_object, "proproground", "proproground", null,
                        new List<string> { "ssid", "komm", "gnr", "bnr", "snr", "fnr", "name", "area", "purchase_cost",
                            "date_acquired","repurchase_cost","market_value","market_val_date","market_val_by","book_value","book_date"});
                }
                // The parent "pro" row is inserted first so its code exists for the children.
                // proorg, ground and document-link inserts follow.
                if (ds_object.HasChanges(DataRowState.Added)) {
                    NordeNia.HelpClasses.InsertIntoTable(ds_object, "pro", "pro", new List<string> { "pro_code" },
                        new List<string> { "area_bya", "area_bta", "area_bra", "area_ka_bra", "area_nta", "image" });
                    SaveNewProOrg();
                    DataTable dt_grounds = ds_object.Tables["proproground"];
                    // GrunnEiendom.SaveNewProGrounds receives the whole link table before the link
                    // rows themselves are inserted. Its non-"OK" result aborts the remaining
                    // inserts.
                    sreturn = GrunnEiendom.SaveNewProGrounds(dt_grounds);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    // Link rows added for a new property may still have an empty pro_code. They
                    // get ProCode here, just before the insert. Rows that already have a code are
                    // left as they are.
                    foreach (DataRow dr in dt_grounds.Rows) {
                        if (dr["pro_code"].ToString().Length == 0) {
                            dr["pro_code"] = ProCode;
                        }
                    }
                    NordeNia.HelpClasses.InsertIntoTable(ds_object, "proproground", "proproground", null,
                        new List<string> { "ssid", "komm", "gnr", "bnr", "snr", "fnr", "name", "area", "purchase_cost",
                            "date_acquired","repurchase_cost","market_value","market_val_date","market_val_by","book_value","book_date"});
                    NordeNia.HelpClasses.InsertIntoTable(ds_object, "objekt_rel_tekst_i", "objekt_rel_tekst", null,
                        new List<string> { "dok_tittel", "image_id", "image" });
                    NordeNia.HelpClasses.InsertIntoTable(ds_object, "objekt_rel_tekst_d", "objekt_rel_tekst", null,
                        new List<string> { "dok_ref", "rev", "dok_tittel", "dok_type", "dok_filnavn", "doc_id", "icon" });
                }
            } catch (cDBException dbex) {
                sreturn = dbex.JTMessage;
            } catch (Exception e) {
                sreturn = e.Message;
            }
            return sreturn;
        }
        #endregion
        #region images
        /// <summary>
        /// Related child tables are cleared before "pro". With the relations' foreign keys
        /// enforced, DataTable.Clear on a parent that still has child rows throws, so this order
        /// matters.
        /// </summary>
        public void ClearDataset() {
            ds_object.Tables["prohendelser"].Clear();
            ds_object.Tables["objekt_rel_tekst_d"].Clear();
            ds_object.Tables["objekt_rel_tekst_i"].Clear();
            ds_object.Tables["lealease"].Clear();
            ds_object.Tables["probld"].Clear();
            ds_object.Tables["proproground"].Clear();
            ds_object.Tables["pro"].Clear();
        }
        /// <summary>
        /// Needs a "pro" row. A non-empty image_id fetches the thumbnail bytes from the database;
        /// otherwise the helper's default image is stored in the column.
        /// </summary>
        public void UpdateImage() {
            string image_id = "0";
            string s_returns = "OK";
            if (ds_object.Tables["pro"].Rows[0]["image_id"].ToString().Length > 0) {
                image_id = ds_object.Tables["pro"].Rows[0]["image_id"].ToString();
                ds_object.Tables["pro"].Rows[0]["image"] = cImages.GetThumbnailToByte(JTDBConn.cActiveConn.ActiveConn, image_id, out s_returns);
            } else {
                ds_object.Tables["pro"].Rows[0]["image"] = HelpClasses.DefaultImage();
            }
        }
        /// <summary>
        /// For each building row with an image_id, it fetches the list thumbnail, scales it to half
        /// size with bicubic interpolation, and stores it as JPEG bytes. Rows without an image_id
        /// get the default image.
        /// </summary>
        public void GetBldImages() {
            string image_id = "0";
            foreach (DataRow dr in ds_object.Tables["probld"].Rows) {
                if (dr["image_id"].ToString().Length > 0) {
                    image_id = dr["image_id"].ToString();
                    Image img = cImages.GetThbForListFromDB(JTDBConn.cActiveConn.ActiveConn, image_id );

                    int ImageWidth = img.Width;
                    int ImageHeight = img.Height;
                    // The integer cast truncates: a 101x75 thumbnail becomes 50x37. A side of 1
                    // pixel becomes 0, which the Bitmap constructor rejects with an
                    // ArgumentException; GetBuildings catches that and returns its message.
                    int toImageWidth = (int)((double)ImageWidth / 2);
                    int toImageHeight = (int)((double)ImageHeight / 2);

                    Bitmap bm = new Bitmap(toImageWidth, toImageHeight);
                    Graphics gr = System.Drawing.Graphics.FromImage(bm);
                    gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gr.DrawImage(img, 0, 0, toImageWidth, toImageHeight);

                    gr.Dispose();
                    MemoryStream ms = new MemoryStream();
                    bm.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    dr["image"] = ms.ToArray();
                } else {
                    dr["image"] = HelpClasses.DefaultImage();
                }
            }
        }
        #endregion
        #region retrieve
        /// <summary>
        /// ssid joins komm, gnr, bnr, fnr and snr in that order, with '/' before each part after
        /// komm, and skips null parts. For example komm '0301', gnr '12', bnr and fnr null, snr '3'
        /// gives '0301/12/3'. GetData replaces the {pro_code} placeholder with the quoted code.
        /// </summary>
        string s_progroundsql = "select proproground.pro_code as pro_code, proproground.proground_code as proground_code" + 
            ", case when komm is null then  '' else komm end || case when gnr is null then '' else  '/' || gnr end || case when bnr is null then '' else '/' || bnr end || case when fnr is null then '' else '/' || fnr end || case when snr is null then '' else '/' || snr end as ssid" + 
            ", proground.komm as komm, proground.gnr as gnr, proground.bnr as bnr, proground.snr as snr, proground.fnr as fnr, proground.name as name" +
            ", proground.area as area, proground.purchase_cost as purchase_cost, proground.date_acquired as date_acquired" + 
            ", proground.repurchase_cost as repurchase_cost, proground.market_value as market_value, proground.market_val_date as market_val_date" + 
            ", proground.market_val_by as market_val_by, proground.book_value as book_value, proground.book_date as book_date" + 
            " from proproground inner join proground on proproground.proground_code = proground.proground_code" + 
            " where proproground.pro_code = '{pro_code}'";
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; O'Hara
        /// becomes O''Hara. A null passes through unchanged, and string concatenation then adds
        /// nothing, so the literal becomes ''.
        /// </summary>
        private static string QuoteSql(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// With b_refresh false, rows already in "probld" are kept. The filled image column would
        /// otherwise leave the rows marked Modified. AcceptChanges marks them unchanged, so Save
        /// does not see them as updates.
        /// </summary>
        public string GetBuildings(string pro_code, bool b_refresh) {
            string sreturn = "OK";
            try {
                if (b_refresh) {
                    ds_object.Tables["probld"].Clear();
                }
                sreturn = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "probld", "select * from probld where pro_code = '" + QuoteSql(pro_code) + "'");
                if (sreturn != "OK") {
                    throw new cDBException(sreturn);
                }
                if (ds_object.Tables["probld"].Rows.Count > 0) {
                    GetBldImages();
                    ds_object.Tables["probld"].AcceptChanges();
                }
            } catch (cDBException dbex) {
                sreturn = dbex.JTMessage;
            } catch (Exception e) {
                sreturn = e.Message;
            }
            return sreturn;
        }
        /// <summary>
        /// Sales ('S') and purchases ('K') are loaded into separate tables. Both queries find their
        /// transactions through protransrel rows carrying this pro_code.
        /// </summary>
        public string GetTransactions(string pro_code, bool b_refresh) {
            string sreturn = "OK";
            try {
                if (b_refresh) {
                    ds_object.Tables["protranss"].Clear();
                    ds_object.Tables["protransk"].Clear();
                }
                sreturn = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "protranss", "select * from protrans" +
                     " where kjop_salg = 'S' and protrans_id in (select protrans_id from protransrel where pro_code = '" + QuoteSql(pro_code) + "')");
                if (sreturn != "OK") {
                    throw new cDBException(sreturn);
                }
                sreturn = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "protransk", "select * from protrans" +
                      " where kjop_salg = 'K' and protrans_id in (select protrans_id from protransrel where pro_code = '" + QuoteSql(pro_code) + "')");
                if (sreturn != "OK") {
                    throw new cDBException(sreturn);
                }
            } catch (cDBException dbex) {
                sreturn = dbex.JTMessage;
            } catch (Exception e) {
                sreturn = e.Message;
            }
            return sreturn;
        }
        /// <summary>
        /// Leases are found through leasepro. The requested pro_code is selected as a literal
        /// column so every row links back to the "pro" parent.
        /// </summary>
        public string GetContracts(string pro_code, bool b_refresh) {
            string sreturn = "OK";
            try {
                if (b_refresh) {
                    ds_object.Tables["lealease"].Clear();
                }
                sreturn = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "lealease", "select lealease.*, '" + QuoteSql(pro_code) + "' pro_code from lealease where ('validlease' = 'validlease') and " +
                    "lealease_id in (select lealease_id from leasepro where pro_code = '" + QuoteSql(pro_code) + "')");
                if (sreturn != "OK") {
                    throw new cDBException(sreturn);
                }
            } catch (cDBException dbex) {
                sreturn = dbex.JTMessage;
            } catch (Exception e) {
                sreturn = e.Message;
            }
            return sreturn;
        }
        /// <summary>
        /// Combines job-history rows with job-plan rows whose status_k is 'B' or 'F'; UNION also
        /// removes identical rows. For history rows the date is pabegynt_dato when systemstatus is
        /// 'L', and plan_dato otherwise. The status description column is chosen by appending
        /// cStartData.LangSuffix to "beskrivelse_".
        /// </summary>
        public string GetEvents(string pro_code, bool b_refresh) {
            string sreturn = "OK";
            try {
                if (b_refresh) {
                    ds_object.Tables["prohendelser"].Clear();
                }
                string srctext = "select " +
                "j.objectid as objectid, j.navn as overskrift, case when j.systemstatus = 'L' then j.pabegynt_dato else j.plan_dato end as forfdato" +
                ", s.beskrivelse_" + cStartData.LangSuffix + " as status_navn, j.status_k as status_k, '" + QuoteSql(pro_code) + "' as pro_code" +
                " from t24jobb_historikk j, jtjobbstatusnavn s where j.status_k = s.kode and pro_code = '" + QuoteSql(pro_code) + "'" +
                " union select " +
                "j.js_objectid as objectid, j.overskrift as overskrift, j.forfdato as forfdato" +
                ", s.beskrivelse_" + cStartData.LangSuffix + " as status_navn, j.status_k as status_k, '" + QuoteSql(pro_code) + "' as pro_code" +
                " from t100jobbplan j, jtjobbstatusnavn s where j.status_k = s.kode and j.status_k in ('B','F') and pro_code = '" + QuoteSql(pro_code) + "' " +
                "";
                sreturn = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "prohendelser", srctext);
                if (sreturn != "OK") {
                    throw new cDBException(sreturn);
                }
            } catch (cDBException dbex) {
                sreturn = dbex.JTMessage;
            } catch (Exception e) {
                sreturn = e.Message;
            }
            return sreturn;
        }
        /// <summary>
        /// Loads "pro" first. Only when a row is found does it set the object id and privilege,
        /// compute the area sums, and then load every child table. Errors are shown to the user
        /// through cUserMessage instead of being returned.
        /// </summary>
        public void GetData(string pro_code) {
            string s_returns = "OK";
            try {
                s_returns = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "pro", "select * from pro where pro_code = '" + QuoteSql(pro_code) + "'");
                if (s_returns != "OK") {
                    throw new cDBException(s_returns);
                }
                if (ds_object.Tables["pro"].Rows.Count > 0) {
                    sobjectid = pro_code;
                    // The privilege is computed from the loaded row for the "EBA" area, which is
                    // the same area DeleteEBAObject checks for delete rights.
                    _objectuserpriv = HelpClasses.CheckValidPrivilegies("EBA", "pro", ds_object.Tables["pro"].Rows[0]);
                    DataTable dt_help = new DataTable();
                    // Only buildings whose delete_flag, with "0" as the nvl default, equals 0 are
                    // counted. SQL SUM over no rows still returns one row holding NULL, so
                    // area_bya then becomes DBNull rather than 0.
                    JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref dt_help, "select sum(bya) area from probld where pro_code='" +
                       QuoteSql(pro_code) + "' and " + NordeNia.gardetoDBC.gardetoNvl("delete_flag", "0") + " = 0");
                    if (dt_help.Rows.Count > 0) {
                        ds_object.Tables["pro"].Rows[0]["area_bya"] = dt_help.Rows[0][0];
                    }
                    dt_help.Clear();
                    // bta is summed over floors joined to their buildings, and a floor or building
                    // counts only when both delete flags are 0. The same pattern computes bra and
                    // ka_bra below.
                    JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref dt_help, "SELECT SUM(bta) area FROM probld INNER JOIN probldfloor" +
                       " ON probld.probld_code=probldfloor.probld_code WHERE probld.pro_code='" +
                       QuoteSql(pro_code) + "' AND " + NordeNia.gardetoDBC.gardetoNvl("probld.delete_flag", "0") + " = 0" +
                       " AND " + NordeNia.gardetoDBC.gardetoNvl("probldfloor.delete_flag", "0") + " = 0");
                    if (dt_help.Rows.Count > 0) {
                        ds_object.Tables["pro"].Rows[0]["area_bta"] = dt_help.Rows[0][0];
                    }
                    dt_help.Clear();
                    JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref dt_help, "SELECT SUM(bra) area FROM probld INNER JOIN probldfloor" +
                       " ON probld.probld_code=probldfloor.probld_code WHERE probld.pro_code='" +
                       QuoteSql(pro_code) + "' AND " + NordeNia.gardetoDBC.gardetoNvl("probld.delete_flag", "0") + " = 0" +
                       " AND " + NordeNia.gardetoDBC.gardetoNvl("probldfloor.delete_flag", "0") + " = 0");
                    if (dt_help.Rows.Count > 0) {
                        ds_object.Tables["pro"].Rows[0]["area_bra"] = dt_help.Rows[0][0];
                    }
                    dt_help.Clear();
                    JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref dt_help, "SELECT SUM(ka_bra) area FROM probld INNER JOIN probldfloor" +
                       " ON probld.probld_code=probldfloor.probld_code WHERE probld.pro_code='" +
                       QuoteSql(pro_code) + "' AND " + NordeNia.gardetoDBC.gardetoNvl("probld.delete_flag", "0") + " = 0" +
                       " AND " + NordeNia.gardetoDBC.gardetoNvl("probldfloor.delete_flag", "0") + " = 0");
                    if (dt_help.Rows.Count > 0) {
                        ds_object.Tables["pro"].Rows[0]["area_ka_bra"] = dt_help.Rows[0][0];
                    }
                    dt_help.Clear();
                    // nta is summed over rooms instead of floors. The column has no alias, which
                    // does not matter because the result is read by index 0.
                    JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref dt_help, "SELECT SUM(nta) FROM probld INNER JOIN probldrom" +
                       " ON probld.probld_code=probldrom.probld_code WHERE probld.pro_code='" +
                       QuoteSql(pro_code) + "' AND " + NordeNia.gardetoDBC.gardetoNvl("probld.delete_flag", "0") + " = 0" +
                       " AND " + NordeNia.gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0");
                    if (dt_help.Rows.Count > 0) {
                        ds_object.Tables["pro"].Rows[0]["area_nta"] = dt_help.Rows[0][0];
                    }
                    // Writing the five area values marks the loaded row Modified. Accepting here
                    // leaves the fresh row Unchanged, so Save only writes real user edits.
                    ds_object.Tables["pro"].AcceptChanges();
                    s_returns = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "proorg", "select * from proorg where pro_code = '" + QuoteSql(pro_code) + "'");
                    if (s_returns != "OK") {
                        throw new cDBException(s_returns);
                    }
                    // The placeholder is replaced with the quoted code, giving the same literal
                    // form used by the other queries in this method.
                    s_returns = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "proproground", s_progroundsql.Replace("{pro_code}", QuoteSql(pro_code)));
                    if (s_returns != "OK") {
                        throw new cDBException(s_returns);
                    }

                    // pro_trans , pro_building
                    s_returns = GetTransactions(pro_code, false);
                    // These loaders catch their own errors and return a message instead of
                    // throwing, so a failure in one does not stop the loads that follow.
                    s_returns = GetBuildings(pro_code, false);
                    s_returns = GetContracts(pro_code, false);
                    // Links objekt_rel_tekst to t110dok_dokument by comparing kode_2 with the
                    // document objectid converted to text. Only 'PRO_IMAGE' links whose kode_1 is
                    // this property are kept.
                    s_returns = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_tekst_i", "select" +
                            " objekt_rel_tekst.kode_1, objekt_rel_tekst.kode_2, objekt_rel_tekst.reltype" +
                            ", t110dok_dokument.dok_tittel, t110dok_dokument.image_id from objekt_rel_tekst" +
                            ", t110dok_dokument where objekt_rel_tekst.kode_2 = " + NordeNia.gardetoDBC.gardetoNumberToString("t110dok_dokument.objectid") +
                            " and objekt_rel_tekst.kode_1 = '" + QuoteSql(pro_code) + "' and objekt_rel_tekst.reltype = 'PRO_IMAGE'");
                    if (s_returns != "OK") {
                        throw new cDBException(s_returns);
                    }

                    // Runs only after the link rows exist, because the helper works on the rows
                    // already loaded into this table.
                    HelpClasses.GetImages(ref ds_object, "objekt_rel_tekst_i");
                    // Same join as the image query, but for 'PRO_DOC' links, with the document's
                    // reference, revision, type and file fields.
                    s_returns = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_tekst_d", "select objekt_rel_tekst.kode_1, objekt_rel_tekst.kode_2" +
                            ", objekt_rel_tekst.reltype, t110dok_dokument.dok_ref, t110dok_dokument.rev, t110dok_dokument.dok_tittel" +
                            ", t110dok_dokument.dok_type, t110dok_dokument.dok_filnavn, t110dok_dokument.doc_id from objekt_rel_tekst" +
                            ", t110dok_dokument where objekt_rel_tekst.kode_2 = " + NordeNia.gardetoDBC.gardetoNumberToString("t110dok_dokument.objectid") +
                            " and objekt_rel_tekst.kode_1 = '" + QuoteSql(pro_code) + "' and objekt_rel_tekst.reltype = 'PRO_DOC'");
                    if (s_returns != "OK") {
                        throw new cDBException(s_returns);
                    }
                    HelpClasses.GetDocIcons(ref ds_object, "objekt_rel_tekst_d");
                    s_returns = GetEvents(pro_code, false);
                } else {
                    // With no matching row the privilege becomes "Ingen" and the "pro" table stays
                    // empty.
                    _objectuserpriv = "Ingen";
                }
            } catch (cDBException dbex) {
                cUserMessage.ShowMessage(dbex.JTMessage);
            } catch (Exception e) {
                cUserMessage.ShowMessage(e.Message);
            }
        }
        #endregion
        #region new object
        /// <summary>
        /// A null sevent throws, because StartsWith is called on it. When jtnode is null the object
        /// keeps only the schema, or a blank row for "New" events.
        /// </summary>
        public Eiendom(cNodeType jtnode, string sevent) {
            s_objecttablename = "pro";
            CreateDataSet();
            activeconn = JTDBConn.cActiveConn.ActiveConn;
            // Any event beginning with "New" creates a blank row. When the node is a property
            // group ("PROGRP"), the row is put in that group through progroup_code.
            if (sevent.StartsWith("New")) {
                DataRow drow = ds_object.Tables["pro"].NewRow();
                if (jtnode != null) {
                    if (jtnode.ObjectCategory == "PROGRP") {
                        drow["progroup_code"] = jtnode.NodeCode;
                    }
                }
                ds_object.Tables["pro"].Rows.Add(drow);
            } else {
                if (jtnode != null) {
                    // For other events the node's NodeCode is treated as a pro_code and loaded.
                    GetData(jtnode.NodeCode);
                }
            }
        }
        #endregion
        #region general methods
        public static ArrayList ProNodes(DataSet ds) {
            ArrayList arn = new ArrayList();
            return arn;
        }
        /// <summary>
        /// Returns three level-1 root nodes in display order: groups, town districts, and all
        /// properties. The first two expand through their ObjTable. The third lists "pro" rows
        /// directly through its SQLText and cannot expand.
        /// </summary>
        public static ArrayList RootNodes() {
            ArrayList arn = new ArrayList();
            cNodeType jtn = new cNodeType();

            jtn.NodeName = "Eiendomsgrupper";
            jtn.ObjectCategory = "PROGRPROOT";
            jtn.ObjectCatType = "Node";
            jtn.NodeType = "PROGRPROOT";
            jtn.NodeLevel = 1;
            jtn.NodeCode = "Eiendomsgrupper";
            jtn.ShowList = true;
            jtn.DspName = "Eiendomsgrupper";
            jtn.NodeIconName = "MarketPlaceLevelSmall";
            jtn.ObjTable = "progroup";
            jtn.IsRoot = true;
            jtn.CanExpand = true;
            arn.Add(jtn);
            jtn = null;

            jtn = new cNodeType();
            jtn.NodeName = "Bydeler";
            jtn.ObjectCategory = "PROTOWNROOT";
            jtn.ObjectCatType = "Node";
            jtn.NodeType = "PROTOWNROOT";
            jtn.NodeLevel = 1;
            jtn.NodeCode = "Bydeler";
            jtn.ShowList = true;
            jtn.DspName = "Bydeler";
            jtn.NodeIconName = "WorldSmall";
            jtn.ObjTable = "protown";
            jtn.IsRoot = true;
            jtn.CanExpand = true;
            arn.Add(jtn);
            jtn = null;

            jtn = new cNodeType();
            jtn.NodeName = "Alle eiendommer";
            jtn.ObjectCategory = "PROROOT";
            jtn.ObjectCatType = "Node";
            jtn.NodeType = "PROROOT";
            jtn.NodeLevel = 1;
            jtn.NodeCode = "Alle eiendommer";
            jtn.ShowList = true;
            jtn.DspName = "Alle eiendommer";
            jtn.NodeIconName = "MarketPlaceSmall";
            jtn.UseSQLInTree = true;
            jtn.SQLText = "select * from pro order by pro_code";
            jtn.ObjTable = "pro";
            jtn.IsRoot = true;
            jtn.CanExpand = false;
            arn.Add(jtn);
            return arn;
        }
        #endregion
        #region search
        /// <summary>
        /// Looks up the class definition for s_cat + "SOK" first and falls back to s_cat itself;
        /// s_foundcat reports which one matched. For example, "pro" tries kategori 'PROSOK' and
        /// then 'PRO'. Only cDBException is caught, so any other exception passes to the caller.
        /// </summary>
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat, out string s_foundcat) {
            string sreturn = "OK";
            s_foundcat = s_cat;

            try {
                string srctext;
                DataSet dsx = new DataSet();
                srctext = "select * from objektklassedefinisjon where upper(kategori) = '" + s_cat.ToUpper() + "SOK' and hovedtabell = 'J'";
                sreturn = conn.GetDataSet(ref dsx, "objektklassedefinisjon", srctext);
                if (sreturn != "OK") {
                    throw new cDBException(sreturn);
                }
                if (dsx.Tables["objektklassedefinisjon"].Rows.Count == 0) {
                    srctext = "select * from objektklassedefinisjon where upper(kategori) = '" + s_cat.ToUpper() + "' and hovedtabell = 'J'";
                    sreturn = conn.GetDataSet(ref dsx, "objektklassedefinisjon", srctext);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                } else {
                    s_foundcat = s_cat + "SOK";
                }

                if (dsx.Tables["objektklassedefinisjon"].Rows.Count > 0) {
                    // Only the first matching definition row is used, for the database table name,
                    // the result table name, and the base select command.
                    string sdbtable = dsx.Tables["objektklassedefinisjon"].Rows[0]["db_tabellnavn"].ToString().ToLower();
                    string sdstable = dsx.Tables["objektklassedefinisjon"].Rows[0]["ds_tabellnavn"].ToString().ToLower();
                    string stablewhere = cJTGetDataLists.GetSelectCommand(dsx.Tables["objektklassedefinisjon"].Rows[0]["select_kommando"].ToString());
                    sreturn = conn.GetDataSet(ref dsx, sdbtable, "select * from isyfdvtabcolumns where" +
                                     " table_name = '" + sdbtable.ToUpper() + "' order by column_id");
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    if (dsx.Tables[sdbtable] != null) {
                        string s_cols = "";
                        Hashtable hash = new Hashtable();
                        foreach (DataRow dr in dsx.Tables[sdbtable].Rows) {
                            // Binary columns are left out of the select and the type map:
                            // VARBINARY types on SQL Server, and types ending in LOB on other
                            // providers.
                            if (cStartData.DBProvider == "SQLServer") {
                                if (!dr["data_type"].ToString().EndsWith("VARBINARY")) {
                                    // Hashtable.Add throws an ArgumentException on a repeated
                                    // column name, and that exception is not caught here.
                                    hash.Add(dr["column_name"].ToString().ToLower(), dr["data_type"].ToString());
                                    s_cols = s_cols + ", " + dr["column_name"].ToString().ToLower();
                                }
                            } else {
                                if (!dr["data_type"].ToString().EndsWith("LOB")) {
                                    hash.Add(dr["column_name"].ToString().ToLower(), dr["data_type"].ToString());
                                    s_cols = s_cols + ", " + dr["column_name"].ToString().ToLower();
                                }
                            }
                        }
                        if (s_cols.Length > 0) {
                            // Drops the leading ", " left by the loop; ", pro_code, name" becomes
                            // "pro_code, name".
                            s_cols = s_cols.Substring(2);
                            string s_where = "";
                            s_where = BuildAdvancedSearchWhere(qry_list, s_cat.ToUpper(), s_cat.ToUpper(), hash);
                            if (s_where.Length > 0) {
                                string s_tablesearch = "select " + s_cols + " from " + sdbtable;
                                // The definition's filter is appended only when it starts with the
                                // lowercase word "where".
                                if (stablewhere.StartsWith("where")) {
                                    s_tablesearch = s_tablesearch + " " + stablewhere;
                                }
                                // Three marker columns are spliced in before "from". With s_cat
                                // "PRO" and columns "pro_code, name" this gives "select pro_code,
                                // name, 'PRO' as searchtype, null as searchdato, 'PRO' as
                                // searchkategori from pro", and the search condition is then added
                                // with AND.
                                srctext = NordeNia.cFunctions.AddWhereAnd(s_tablesearch.Replace("from " + sdbtable,
                                    ", '" + s_cat + "' as searchtype, null as searchdato" +
                                    ", '" + s_cat + "' as searchkategori from " + sdbtable),
                                    s_where);
                                sreturn = conn.GetDataSet(ref ds, sdstable, srctext);
                                if (sreturn != "OK") {
                                    throw new cDBException(sreturn);
                                }
                            }
                        }
                    }
                }
            } catch (cDBException dbex) {
                sreturn = dbex.JTMessage;
            }

            return sreturn;
        }
        /// <summary>
        /// An empty s_value returns "OK" without querying and leaves ds untouched. Errors are shown
        /// to the user and their text is returned as well. Only cDBException is caught.
        /// </summary>
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value) {
            string sreturn = "OK";
            try {
                if (s_value.Length > 0) {
                    DataSet dsx = new DataSet();
                    sreturn = conn.GetDataSet(ref dsx, "pro", "select * from isyfdvtabcolumns where" +
                                     " table_name = 'PRO' order by column_id");
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }

                    string s_cols = "";
                    if (dsx.Tables["pro"] != null) {
                        foreach (DataRow dr in dsx.Tables["pro"].Rows) {
                            if (cStartData.DBProvider == "SQLServer") {
                                if (!dr["data_type"].ToString().EndsWith("VARBINARY")) {
                                    s_cols = s_cols + ", " + dr["column_name"].ToString().ToLower();
                                }
                            } else {
                                if (!dr["data_type"].ToString().EndsWith("LOB")) {
                                    s_cols = s_cols + ", " + dr["column_name"].ToString().ToLower();
                                }
                            }
                        }
                        if (s_cols.Length > 0) {
                            // The query object is loaded with the "pro" table's search definition
                            // through cDBSearch.AddOneTable, and BuildSimpleSearchWhere then uses
                            // it to turn s_value into a condition.
                            cUserQuery usq = new cUserQuery(JTDBConn.cActiveConn.ActiveConn);
                            usq.QryList = new ArrayList();
                            Hashtable pars = new Hashtable();
                            cDBSearch.AddOneTable(JTDBConn.cActiveConn.ActiveConn, ref usq, "pro", ref pars);

                            s_cols = s_cols.Substring(2);
                            string s_where = "";
                            s_where = cObject.BuildSimpleSearchWhere(s_value, usq, "PRO");
                            if (s_where.Length > 0) {
                                // Adds the same searchtype, searchdato and searchkategori marker
                                // columns as AdvancedSearch, using the query object's
                                // ObjectCategory as the label.
                                string s_srctext = NordeNia.cFunctions.AddWhereAnd(("select " + s_cols + " from pro").Replace("from pro", ", '" + usq.ObjectCategory + "' as searchtype, null as searchdato" +
                                     ", '" + usq.ObjectCategory + "' as searchkategori from pro"), s_where);
                                sreturn = conn.GetDataSet(ref ds, "pro", s_srctext);
                                if (sreturn != "OK") {
                                    throw new cDBException(sreturn);
                                }
                            }
                        }
                    }
                }
            } catch (cDBException dbex) {
                cUserMessage.ShowMessage(dbex.JTMessage);
            }
            return sreturn;
        }
        #endregion
        #region delete
        /// <summary>
        /// Always asks the user for confirmation. "CANCEL" means the user declined, so no message
        /// is shown; any other non-"OK" result is shown, and the method returns false in both
        /// cases.
        /// </summary>
        public static bool DeleteEBAObject(cNodeType jtnode) {
            bool b_ok = true;
            string s_return = DeleteEBAObject(jtnode.NodeCode, jtnode.ObjectCategory, jtnode.NodeName, true);
            if (s_return != "OK") {
                if (s_return != "CANCEL") {
                    cUserMessage.ShowMessage(s_return);
                }
                return false;
            }
            return b_ok;
        }
        /// <summary>
        /// Returns "OK", "CANCEL", or an error text. Only top-level calls (b_ask true) prompt the
        /// user and open and commit the transaction. The recursive calls for a building's parts
        /// pass false, so they run inside the caller's transaction and under its single prompt.
        /// </summary>
        public static string DeleteEBAObject(string nodecode, string nodecat, string nodename, bool b_ask) {
            string sreturn = "OK";
            try {
                if (!cStartData.CheckDeletePriv("EBA")) {
                    throw new cDBException(NordeNia.cJTApplicationText.GetUserMessage("PRODELETE"));
                }
                if (b_ask) {
                    if (cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("ASKDELETE" + nodecat) + " (" + nodename +
                        ")", cStartData.JTAppMainName).ToLower() == "no") {
                        throw new cDBException("CANCEL");
                    }
                }
                string s_where = "", s_set = "";
                string s_table = nodecat.ToLower();
                // For a property, every reference is found by pro_code and cleared by setting
                // pro_code to null.
                if (nodecat == "PRO") {
                    string spro_code = nodecode;
                    s_where = "pro_code = '" + QuoteSql(spro_code) + "'";
                    s_set = "pro_code = null";
                } else if (nodecat.StartsWith("PROBLD")) {
                    // Any other PROBLD category leaves s_where empty, so the method then does
                    // nothing and returns "OK".
                    if (s_table == "probldrom" || s_table == "probldfloor" || s_table == "probldzone" ||
                        s_table == "probldflat" || s_table == "probld") {
                        string sprobld_code = nodecode;
                        string s_detail_code = "";
                        if (nodecode.Contains("->")) {
                            sprobld_code = nodecode.Substring(0, nodecode.IndexOf("->"));
                            s_detail_code = nodecode.Substring(nodecode.IndexOf("->") + 2);
                        }
                        s_table = nodecat.ToLower();
                        s_where = "probld_code = '" + QuoteSql(sprobld_code) + "'";
                        s_set = s_table + "_code = null";
                        if (s_detail_code.Length > 0) {
                            s_where = s_where + " and " + s_table + "_code = '" + QuoteSql(s_detail_code) + "'";
                        }
                    }
                }
                if (s_where.Length > 0) {
                    // A lease still linked through leasepro blocks the delete before any
                    // transaction starts.
                    if (HelpClasses.GetDBInt("select count(*) from leasepro where " + s_where) > 0) {
                        throw new cDBException(NordeNia.cJTApplicationText.GetUserMessage("CANNOTDELPRO"));
                    }
                    if (b_ask) {
                        JTDBConn.cActiveConn.ActiveConn.BeginTransaction();
                    }
                    // A building first deletes its rooms, zones, floors and flats through
                    // recursive calls. Each part is passed as a composite code, and any failure
                    // aborts the whole delete.
                    if (nodecat == "PROBLD") {
                        DataTable dt = HelpClasses.GetDataTable("select probld_code, probldrom_code from probldrom where probld_code = '" + QuoteSql(nodecode) + "'");
                        foreach (DataRow dr in dt.Rows) {
                            sreturn = DeleteEBAObject(dr["probld_code"].ToString() + "->" + dr["probldrom_code"].ToString(), "PROBLDROM",
                                dr["probldrom_code"].ToString(), false);
                            if (sreturn != "OK") {
                                throw new cDBException(sreturn);
                            }
                        }
                        dt = HelpClasses.GetDataTable("select probld_code, probldzone_code from probldzone where probld_code = '" + QuoteSql(nodecode) + "'");
                        foreach (DataRow dr in dt.Rows) {
                            sreturn = DeleteEBAObject(dr["probld_code"].ToString() + "->" + dr["probldzone_code"].ToString(), "PROBLDZONE",
                                dr["probldzone_code"].ToString(), false);
                            if (sreturn != "OK") {
                                throw new cDBException(sreturn);
                            }
                        }
                        dt = HelpClasses.GetDataTable("select probld_code, probldfloor_code from probldfloor where probld_code = '" + QuoteSql(nodecode) + "'");
                        foreach (DataRow dr in dt.Rows) {
                            sreturn = DeleteEBAObject(dr["probld_code"].ToString() + "->" + dr["probldfloor_code"].ToString(), "PROBLDFLOOR",
                                dr["probldfloor_code"].ToString(), false);
                            if (sreturn != "OK") {
                                throw new cDBException(sreturn);
                            }
                        }
                        dt = HelpClasses.GetDataTable("select probld_code, probldflat_code from probldflat where probld_code = '" + QuoteSql(nodecode) + "'");
                        foreach (DataRow dr in dt.Rows) {
                            sreturn = DeleteEBAObject(dr["probld_code"].ToString() + "->" + dr["probldflat_code"].ToString(), "PROBLDFLAT",
                                dr["probldflat_code"].ToString(), false);
                            if (sreturn != "OK") {
                                throw new cDBException(sreturn);
                            }
                        }

                    }
                    // These tables keep their rows; only the reference column named by s_set is
                    // set to null.
                    sreturn = HelpClasses.RunUpdateCommand("update ftadamlist set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    sreturn = HelpClasses.RunUpdateCommand("update t274tiltak set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    sreturn = HelpClasses.RunUpdateCommand("update t119feil set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    sreturn = HelpClasses.RunUpdateCommand("update t160tilstander set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    sreturn = HelpClasses.RunUpdateCommand("update t100jobbplan set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    sreturn = HelpClasses.RunUpdateCommand("update t24jobb_historikk set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    sreturn = HelpClasses.RunUpdateCommand("update t29jobb_spesifikasjon set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    sreturn = HelpClasses.RunUpdateCommand("update utstyr set " + s_set + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    // Transaction links are deleted rather than cleared.
                    sreturn = HelpClasses.RunDeleteCommand("delete from protransrel where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    // Room service rows for a deleted room are removed.
                    if (nodecat == "PROBLDROM") {
                        sreturn = HelpClasses.RunUpdateCommand("delete from ccromservice where " + s_where);
                        if (sreturn != "OK") {
                            throw new cDBException(sreturn);
                        }
                    }
                    if (nodecat == "PROBLD") {
                        sreturn = HelpClasses.RunDeleteCommand("delete from ccprobldpar where " + s_where);
                        if (sreturn != "OK") {
                            throw new cDBException(sreturn);
                        }
                    }
                    // For a property, land and building rows are detached rather than deleted. Its
                    // ground links and t278utvikling_eiendom rows are removed.
                    if (nodecat == "PRO") {
                        sreturn = HelpClasses.RunUpdateCommand("update ccromservice set " + s_set + " where " + s_where);
                        if (sreturn != "OK") {
                            throw new cDBException(sreturn);
                        }
                        sreturn = HelpClasses.RunUpdateCommand("update proland set " + s_set + " where " + s_where);
                        if (sreturn != "OK") {
                            throw new cDBException(sreturn);
                        }
                        sreturn = HelpClasses.RunUpdateCommand("update probld set " + s_set + " where " + s_where);
                        if (sreturn != "OK") {
                            throw new cDBException(sreturn);
                        }
                        sreturn = HelpClasses.RunDeleteCommand("delete from proproground where " + s_where);
                        if (sreturn != "OK") {
                            throw new cDBException(sreturn);
                        }
                        sreturn = HelpClasses.RunDeleteCommand("delete from t278utvikling_eiendom where " + s_where);
                        if (sreturn != "OK") {
                            throw new cDBException(sreturn);
                        }
                    }
                    // The record itself is deleted last, from the table named by the lowercased
                    // category, after every reference to it is cleared or removed.
                    sreturn = HelpClasses.RunDeleteCommand("delete from " + s_table + " where " + s_where);
                    if (sreturn != "OK") {
                        throw new cDBException(sreturn);
                    }
                    if (b_ask) {
                        JTDBConn.cActiveConn.ActiveConn.Commit();
                    }
                }
            } catch (cDBException dbex) {
                // Every error, including a declined prompt, rolls back the active connection and
                // returns the text.
                sreturn = dbex.JTMessage;
                JTDBConn.cActiveConn.ActiveConn.Rollback();
            } catch (Exception e) {
                sreturn = e.Message;
                JTDBConn.cActiveConn.ActiveConn.Rollback();
            }
            return sreturn;
        }
        #endregion
    }
}
