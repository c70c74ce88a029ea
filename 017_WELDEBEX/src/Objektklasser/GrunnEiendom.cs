/*
 * Loads, edits and saves one land parcel (a row of the proground table) together with its related
 * data in a single DataSet, and also offers static helpers for bulk import and update of parcels,
 * tree root nodes, searches and deletion. The constructor builds the DataSet through
 * CreateDataSet. It then either adds a blank row, prefilled from a tree node if one is given, or
 * loads an existing parcel through GetData. GetData reads the main row and then calls the Get*
 * loaders that fill the roles, shared ownership, usage rights, development cases, transactions,
 * buildings, contracts, images and documents tables. Save writes pending deletes, then updates,
 * then inserts through HelpClasses, builds proground_code when it is blank, and reloads the roles.
 * Most methods report failure as a message string and return "OK" on success.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using NordeNia;
using JTDBConn;
using JTUserMessage;
#endregion

namespace WELDEBEX.Objektklasser
{
    /// <summary>
    /// One parcel object. All instance members share ds_object and sobjectid from cObject. The
    /// Rows[0] properties need the proground table to hold a row, either the new row the
    /// constructor adds or the one GetData loads.
    /// </summary>
    public class GrunnEiendom : cObject
    {
        /// <summary>
        /// Set only by GetData, from the imatrikkel column being "J". It stays false for a parcel
        /// created with a "New" event.
        /// </summary>
        private bool b_matrikkel;
        /// <summary>
        /// Passed as the last list argument to every HelpClasses insert, update and delete call for
        /// proground. These are the five columns CreateDataSet adds on top of
        /// HelpClasses.CreateDataTable("proground"). Of these, balanseverdi and tinglyst are
        /// computed by progroundsql.
        /// </summary>
        private List<string> dspfieldsproground = new List<string> { "kommunenr", "gardsnr", "bruksnr", "balanseverdi", "tinglyst" };
        /// <summary>
        /// Same role as dspfieldsproground, for the proorg table, where balanseverdi is the column
        /// computed by proorgsql.
        /// </summary>
        private List<string> dspfieldsproorg = new List<string> { "balanseverdi" };
        /// <summary>
        /// Any sevent starting with "New" creates an unsaved row. Every other value loads the
        /// parcel whose code is jtnode.NodeCode. With a null jtnode and a non-"New" event, the
        /// tables stay empty, and ProGroundCode, ProGroundName and Url then fail on Rows[0].
        /// </summary>
        public GrunnEiendom(cNodeType jtnode, string sevent)
        {
            s_objecttablename = "proground";
            //
            // Må opprette tabellene som datasettet skal inneholde
            //
            CreateDataSet();
            // StartsWith means "New", "NewFromMatrikkel" and any other "New..." value all take
            // this branch. Only "NewFromMatrikkel" gets the number prefill below.
            if (sevent.StartsWith("New"))
            {
                // Adding the row gives it RowState Added, which is what makes Save take its insert
                // branch and build or check proground_code.
                DataRow newrow = ds_object.Tables["proground"].NewRow();
                ds_object.Tables["proground"].Rows.Add(newrow);
                // A parcel created under a parcel-group node is placed in that group. Under any
                // other node category, progroundgroup_code is left empty.
                if (jtnode != null && jtnode.ObjectCategory == "PROGROUNDGRP")
                {
                    newrow["progroundgroup_code"] = jtnode.NodeCode;
                }
                if (sevent == "NewFromMatrikkel" && jtnode != null)
                {
                    // The node's data row is used first. NodeProperty1-3 are the fallback only
                    // when there is no row and NodeProperty1 is non-empty; otherwise komm, gnr,
                    // bnr and the code stay empty.
                    if (jtnode.NodeRow != null)
                    {
                        newrow["komm"] = jtnode.NodeRow["kommunenr"];
                        newrow["gnr"] = jtnode.NodeRow["gardsnr"];
                        newrow["bnr"] = jtnode.NodeRow["bruksnr"];
                        // The code has the form komm-gnr/bnr/0/0. For example, kommunenr "0301 ",
                        // gardsnr "12" and bruksnr "5" give "0301-12/5/0/0" once trimmed. The two
                        // trailing zeros fill the places of snr and fnr in the code form Save
                        // builds.
                        newrow["proground_code"] = jtnode.NodeRow["kommunenr"].ToString().Trim() + "-" + jtnode.NodeRow["gardsnr"].ToString().Trim() + "/" + jtnode.NodeRow["bruksnr"].ToString().Trim() + "/0/0";
                    }
                    else if (jtnode.NodeProperty1 != null && jtnode.NodeProperty1.Length > 0)
                    {
                        newrow["komm"] = jtnode.NodeProperty1;
                        newrow["gnr"] = jtnode.NodeProperty2;
                        newrow["bnr"] = jtnode.NodeProperty3;
                        // Same code form as the NodeRow branch, built from the three node
                        // properties after trimming.
                        newrow["proground_code"] = jtnode.NodeProperty1.Trim() + "-" + jtnode.NodeProperty2.Trim() + "/" + jtnode.NodeProperty3.Trim() + "/0/0";
                    }
                }
            }
            else
            {
                //
                // Ta opp variabel med node
                //
                if (jtnode != null)
                {
                    // GetData fills proground and all the related tables for this code. If no
                    // parcel matches, it leaves proground empty and sets the privilege to "Ingen".
                    GetData(jtnode.NodeCode);
                }
            }
        }
        /// <summary>
        /// Reads the first proground row. For a new parcel this is "" until Save builds the code,
        /// because a DBNull value turns into "" through ToString.
        /// </summary>
        public string ProGroundCode
        {
            get
            {
                return ds_object.Tables["proground"].Rows[0]["proground_code"].ToString();
            }
        }
        public string ProGroundName
        {
            get
            {
                return ds_object.Tables["proground"].Rows[0]["name"].ToString();
            }
        }
        /// <summary>
        /// Returns "" both for a DBNull url and for an empty one. Any other value is returned
        /// unchanged.
        /// </summary>
        public string Url
        {
            get
            {
                if (ds_object.Tables["proground"].Rows[0]["url"].ToString().Length > 0)
                {
                    return ds_object.Tables["proground"].Rows[0]["url"].ToString();
                }
                return "";
            }
        }
        /// <summary>
        /// True only after GetData has loaded a row whose imatrikkel is "J".
        /// </summary>
        public bool ExistsInMatrikkel
        {
            get
            {
                return b_matrikkel;
            }
        }
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal. For example,
        /// O'Neil becomes O''Neil. A null stays null, and concatenating it into the query string
        /// adds nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Replaces ds_object with a fresh DataSet, so any earlier tables and pending changes are
        /// dropped. Each table starts from HelpClasses.CreateDataTable and then gets the extra
        /// columns that the joins and subqueries in the Get* methods return. Where two names are
        /// given, the first is the DataSet table and the second is the database table, matching the
        /// pairs Save passes to HelpClasses.
        /// </summary>
        private void CreateDataSet()
        {
            ds_object = new DataSet();
            //
            // Tabellen som følger med felles inn/utlogging
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("proground"));
            //
            // Tomten
            //
            ds_object.Tables["proground"].Columns.Add(new DataColumn("kommunenr", typeof(System.String)));
            // kommunenr, gardsnr and bruksnr are extra proground columns listed in
            // dspfieldsproground, separate from the komm, gnr and bnr columns that Save and the
            // constructor fill.
            ds_object.Tables["proground"].Columns.Add(new DataColumn("gardsnr", typeof(System.String)));
            ds_object.Tables["proground"].Columns.Add(new DataColumn("bruksnr", typeof(System.String)));
            // balanseverdi is typed Double to hold progroundsql's price times area. tinglyst holds
            // its 'J' or 'N'.
            ds_object.Tables["proground"].Columns.Add(new DataColumn("balanseverdi", typeof(System.Double)));
            ds_object.Tables["proground"].Columns.Add(new DataColumn("tinglyst", typeof(System.String)));

            //
            // Roller
            ds_object.Tables.Add(HelpClasses.CreateDataTable("proorg"));
            // Filled by proorgsql's subquery: the role's area times the square-metre price of the
            // parcel's group.
            ds_object.Tables["proorg"].Columns.Add(new DataColumn("balanseverdi", typeof(System.Double)));
            //
            // Transaksjoner
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("protranss", "protrans"));
            // Both tables map to protrans. GetTransactions puts sales (kjop_salg 'S') into
            // protranss and purchases ('K') into protransk.
            ds_object.Tables.Add(HelpClasses.CreateDataTable("protransk", "protrans"));
            //
            // Utviklingssaker
            // Utviklingssakrelasjon
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("t278utvikling_eiendom"));
            // These columns come from GetDevCase's join and subqueries. nyimatr holds 'Ja' or
            // 'Nei'.
            ds_object.Tables["t278utvikling_eiendom"].Columns.Add(new DataColumn("name", typeof(System.String)));
            ds_object.Tables["t278utvikling_eiendom"].Columns.Add(new DataColumn("date_created", typeof(System.DateTime)));
            ds_object.Tables["t278utvikling_eiendom"].Columns.Add(new DataColumn("casetype_n", typeof(System.String)));
            ds_object.Tables["t278utvikling_eiendom"].Columns.Add(new DataColumn("casestatus_n", typeof(System.String)));
            ds_object.Tables["t278utvikling_eiendom"].Columns.Add(new DataColumn("nyimatr", typeof(System.String)));
            //
            // Rettigheter
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("pro"));
            //
            // Sameie
            ds_object.Tables.Add(HelpClasses.CreateDataTable("proproground"));
            //
            // Bruksretter
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("t276bruksrett_proground", "t276bruksrett"));
            // Filled from the prorettighet side of GetBruksretter's join. tinglystdsp holds 'Ja'
            // or 'Nei' from prorettighet.tinglyst.
            ds_object.Tables["t276bruksrett_proground"].Columns.Add(new DataColumn("prorettighet_id", typeof(System.Int32)));
            ds_object.Tables["t276bruksrett_proground"].Columns.Add(new DataColumn("merknad", typeof(System.String)));
            ds_object.Tables["t276bruksrett_proground"].Columns.Add(new DataColumn("tinglyst_dato", typeof(System.DateTime)));
            ds_object.Tables["t276bruksrett_proground"].Columns.Add(new DataColumn("bruksrettype", typeof(System.String)));
            ds_object.Tables["t276bruksrett_proground"].Columns.Add(new DataColumn("forvalter", typeof(System.String)));
            ds_object.Tables["t276bruksrett_proground"].Columns.Add(new DataColumn("tinglystdsp", typeof(System.String)));

            // Same extra columns as t276bruksrett_proground, for rights linked through
            // t282bruksrett_rel instead.
            ds_object.Tables.Add(HelpClasses.CreateDataTable("t282bruksrett_rel_proground", "t282bruksrett_rel"));
            ds_object.Tables["t282bruksrett_rel_proground"].Columns.Add(new DataColumn("prorettighet_id", typeof(System.Int32)));
            ds_object.Tables["t282bruksrett_rel_proground"].Columns.Add(new DataColumn("merknad", typeof(System.String)));
            ds_object.Tables["t282bruksrett_rel_proground"].Columns.Add(new DataColumn("tinglyst_dato", typeof(System.DateTime)));
            ds_object.Tables["t282bruksrett_rel_proground"].Columns.Add(new DataColumn("bruksrettype", typeof(System.String)));
            ds_object.Tables["t282bruksrett_rel_proground"].Columns.Add(new DataColumn("forvalter", typeof(System.String)));
            ds_object.Tables["t282bruksrett_rel_proground"].Columns.Add(new DataColumn("tinglystdsp", typeof(System.String)));
            //
            // Bygningstabell
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("probld"));
            // image receives the JPEG bytes or the default image from GetBldImages. probldgrp and
            // forvalter hold "description (code)" or "name (code)" text from GetBuildings.
            ds_object.Tables["probld"].Columns.Add(new DataColumn("image", typeof(System.Byte[])));
            ds_object.Tables["probld"].Columns.Add(new DataColumn("probldgrp", typeof(System.String)));
            ds_object.Tables["probld"].Columns.Add(new DataColumn("forvalter", typeof(System.String)));
            //
            // Husleieavtaler - driftsavtaler
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("lealease"));
            // Not a lease column: GetContracts selects the parcel code as a literal, so each lease
            // row carries the code it was loaded for.
            ds_object.Tables["lealease"].Columns.Add(new DataColumn("proground_code", typeof(System.String)));
            //
            // Tabeller fra objekt_rel_tekst, er som tabeller med bilder og filvedlegg
            //
            ds_object.Tables.Add(HelpClasses.CreateDataTable("objekt_rel_tekst_i", "objekt_rel_tekst"));
            // Image links. GetData selects dok_tittel and image_id, and then passes this table to
            // HelpClasses.GetImages.
            ds_object.Tables["objekt_rel_tekst_i"].Columns.Add(new DataColumn("dok_tittel", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_i"].Columns.Add(new DataColumn("image_id", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_i"].Columns.Add(new DataColumn("image", typeof(System.Byte[])));

            ds_object.Tables.Add(HelpClasses.CreateDataTable("objekt_rel_tekst_d", "objekt_rel_tekst"));
            // Document links. GetData fills the text columns, and then passes the table to
            // HelpClasses.GetDocIcons.
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_ref", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("rev", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_tittel", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_type", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("dok_filnavn", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("doc_id", typeof(System.String)));
            ds_object.Tables["objekt_rel_tekst_d"].Columns.Add(new DataColumn("icon", typeof(System.Byte[])));
        }
        /// <summary>
        /// Gives each added role row a sequence id if it has none, and the parcel's code if it has
        /// none, before inserting all proorg rows. Save calls it only after proground_code has been
        /// built and the parcel inserted, so ProGroundCode is no longer empty here.
        /// </summary>
        private string SaveNewProOrg()
        {
            foreach (DataRow row in ds_object.Tables["proorg"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    if (row["proorg_id"].ToString().Length == 0)
                    {
                        row["proorg_id"] = HelpClasses.NextSequenceId("PROORG__PROORG_ID");
                    }
                    if (row["proground_code"].ToString().Length == 0)
                    {
                        row["proground_code"] = ProGroundCode;
                    }
                }
            }
            return HelpClasses.InsertIntoTable(ds_object, "proorg", "proorg", new List<string> { "proorg_id" }, dspfieldsproorg);
        }
        /// <summary>
        /// The steps run in a fixed order: deletes, then updates, then inserts. Within the deletes,
        /// child tables go before proground. Within the inserts, proground goes before its roles
        /// and relation rows. Each HelpClasses call returns "OK" or an error text. Any other text
        /// is thrown as cDBException, so the remaining steps are skipped and the text is returned.
        /// Steps already done are not undone by this method.
        /// </summary>
        public override string Save()
        {
            string s_message = "OK";
            try
            {
                //
                // Ta alt som skal slettes
                //
                if (ds_object.HasChanges(DataRowState.Deleted))
                {
                    s_message = HelpClasses.DeleteFromTable(ds_object, "objekt_rel_tekst_i", "objekt_rel_tekst", null, new List<string> { "dok_tittel", "image_id", "image" });
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    s_message = HelpClasses.DeleteFromTable(ds_object, "objekt_rel_tekst_d", "objekt_rel_tekst", null, new List<string> { "dok_ref", "rev", "dok_tittel", "dok_type", "dok_filnavn", "doc_id", "icon" });
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    s_message = HelpClasses.DeleteFromTable(ds_object, "proorg", "proorg", new List<string> { "proorg_id" }, dspfieldsproorg);
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    // The usage-right links are keyed by the right's id plus relnr: equip_objectid
                    // for t276 and objid for t282.
                    s_message = HelpClasses.DeleteFromTable(ds_object, "t276bruksrett_proground", "t276bruksrett", new List<string> { "equip_objectid", "relnr" }, null);
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    s_message = HelpClasses.DeleteFromTable(ds_object, "t282bruksrett_rel_proground", "t282bruksrett_rel", new List<string> { "objid", "relnr" }, null);
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    // The parcel row is deleted last, after the image, document, role and
                    // usage-right rows that refer to its code.
                    s_message = HelpClasses.DeleteFromTable(ds_object, "proground", "proground", new List<string> { "proground_code" }, dspfieldsproground);
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                }
                // Only proground and proorg are written in this branch. Modified rows in other
                // tables set HasChanges but are not saved here. This is why GetBuildings accepts
                // its image changes.
                if (ds_object.HasChanges(DataRowState.Modified))
                {
                    s_message = HelpClasses.UpdateTable(ds_object, "proground", "proground", new List<string> { "proground_code" }, dspfieldsproground);
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    s_message = HelpClasses.UpdateTable(ds_object, "proorg", "proorg", new List<string> { "proorg_id" }, dspfieldsproorg);
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                }
                // Entered when any table has added rows. The proground insert below is still
                // called, and the first proground row must then exist for the code check.
                if (ds_object.HasChanges(DataRowState.Added))
                {
                    // A blank code is built only from komm, gnr and bnr, with an empty snr or fnr
                    // becoming 0. For example, 301/12/5 with snr 2 gives "301-12/5/2/0", as
                    // SaveNewProGrounds builds it.
                    if (ds_object.Tables["proground"].Rows[0]["proground_code"].ToString().Length == 0)
                    {
                        // All three numbers must be non-empty. Otherwise the save stops with this
                        // message before anything in the insert branch is written.
                        if (ds_object.Tables["proground"].Rows[0]["komm"].ToString().Length > 0 &&
                            ds_object.Tables["proground"].Rows[0]["gnr"].ToString().Length > 0 &&
                            ds_object.Tables["proground"].Rows[0]["bnr"].ToString().Length > 0)
                        {
                            //
                            // Bare en regel å opprette denne koden på...
                            string s_name = ds_object.Tables["proground"].Rows[0]["komm"].ToString().Trim() + "-" +
                                ds_object.Tables["proground"].Rows[0]["gnr"].ToString().Trim() + "/" +
                                ds_object.Tables["proground"].Rows[0]["bnr"].ToString().Trim() + "/" +
                               (ds_object.Tables["proground"].Rows[0]["snr"].ToString().Length > 0 ? ds_object.Tables["proground"].Rows[0]["snr"].ToString() : "0") + "/" +
                               (ds_object.Tables["proground"].Rows[0]["fnr"].ToString().Length > 0 ? ds_object.Tables["proground"].Rows[0]["fnr"].ToString() : "0");
                            // Written back into the row, so the insert, SaveNewProOrg and
                            // ProGroundCode all see the new code.
                            ds_object.Tables["proground"].Rows[0]["proground_code"] = s_name;
                        }
                        else
                        {
                            // The message says that municipality, farm and use numbers must be
                            // filled in to register a new parcel.
                            throw new JTDBConn.cDBException("Kommune, gårds- og bruksnummer må være utfylt for å registrere ny grunneiendom.");
                        }
                    }
                    // The parcel goes in before its roles and relation rows, which refer to its
                    // code.
                    s_message = HelpClasses.InsertIntoTable(ds_object, "proground", "proground", new List<string> { "proground_code" }, dspfieldsproground);
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    // Setting sobjectid lets the role reload at the end of Save find a parcel that
                    // was created in this call.
                    sobjectid = ProGroundCode;
                    // Adds ids and parcel codes to new role rows, then inserts them.
                    s_message = SaveNewProOrg();
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    //
                    // Relasjonstabellene
                    //
                    s_message = HelpClasses.InsertIntoTable(ds_object, "objekt_rel_tekst_i", "objekt_rel_tekst", null, new List<string> { "dok_tittel", "image_id", "image" });
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    // Document links share the objekt_rel_tekst table with the image links. Each
                    // is inserted with its own extra column list.
                    s_message = HelpClasses.InsertIntoTable(ds_object, "objekt_rel_tekst_d", "objekt_rel_tekst", null, new List<string> { "dok_ref", "rev", "dok_tittel", "dok_type", "dok_filnavn", "doc_id", "icon" });
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                }
                // The roles are reloaded so that sequence ids and computed balanseverdi show what
                // was stored. This runs even when nothing changed. sobjectid is set by GetData,
                // and for a brand-new parcel by the insert above.
                GetProorg(sobjectid, true);

            }
            catch (cDBException cdbe)
            {
                // JTMessage is the text a cDBException carries, which is the error text thrown
                // above. Other exceptions return their Message instead.
                s_message = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_message = e.Message;
            }
            return s_message;
        }
        /// <summary>
        /// Empties the parcel row and the buildings, leases, shared ownership, usage rights and
        /// image and document tables, along with any pending changes in them. proorg, protranss,
        /// protransk, t278utvikling_eiendom and pro keep their rows. After this call, the Rows[0]
        /// properties fail until proground is filled again.
        /// </summary>
        public void ClearDataset()
        {
            //
            // Rydde opp her etter avlesing
            //
            ds_object.Tables["objekt_rel_tekst_d"].Clear();
            ds_object.Tables["objekt_rel_tekst_i"].Clear();
            ds_object.Tables["lealease"].Clear();
            ds_object.Tables["probld"].Clear();
            ds_object.Tables["proproground"].Clear();

            ds_object.Tables["proground"].Clear();
            ds_object.Tables["t276bruksrett_proground"].Clear();
            ds_object.Tables["t282bruksrett_rel_proground"].Clear();
        }
        /// <summary>
        /// For each building row, a thumbnail is read when image_id is set. It is scaled to half
        /// its size with bicubic interpolation and stored as JPEG bytes in the image column; rows
        /// without image_id get HelpClasses.DefaultImage(). For example, a 200x150 thumbnail
        /// becomes 100x75, and a 201-pixel width becomes 100 because the cast truncates.
        /// </summary>
        public void GetBldImages()
        {
            // Only a holder: each row with an image_id overwrites it before use.
            string s_image_id = "0";
            #region Henter ut bildene
            foreach (DataRow ydatarow in ds_object.Tables["probld"].Rows)
            {
                if (ydatarow["image_id"].ToString().Length > 0)
                {
                    s_image_id = ydatarow["image_id"].ToString();
                    Image image = cImages.GetThbForListFromDB(cActiveConn.ActiveConn, s_image_id);
                    int img_breite = image.Width;
                    int img_hohe = image.Height;
                    // Half size, with the fraction dropped by the int cast.
                    int img_neueBreite = (int)(((double)img_breite) * 0.5d);
                    int img_neueHohe = (int)(((double)img_hohe) * 0.5d);
                    Bitmap img_neueBitMap = new Bitmap(img_neueBreite, img_neueHohe);
                    Graphics img_graph = Graphics.FromImage(img_neueBitMap);
                    img_graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    img_graph.DrawImage(image, 0, 0, img_neueBreite, img_neueHohe);
                    // The Graphics object is released before the bitmap is encoded, once drawing
                    // is finished.
                    img_graph.Dispose();
                    //
                    Bitmap imageconvert = img_neueBitMap;
                    MemoryStream ms = new MemoryStream();
                    imageconvert.Save(ms, ImageFormat.Jpeg);
                    // ToArray copies the stream's written bytes into the row, so the row holds a
                    // byte array and not the stream.
                    ydatarow["image"] = ms.ToArray();
                }
                else
                {
                    ydatarow["image"] = HelpClasses.DefaultImage();
                }
            }
            #endregion
        }
        /// <summary>
        /// The union returns the parcel's registered buildings, plus those matrikkel_bygg buildings
        /// whose kommunenr, gardsnr and bruksnr match the parcel's komm, gnr and bnr. The not
        /// exists clause leaves out a matrikkel building once a probld row with the same code is on
        /// this parcel. Matrikkel rows are labelled 'Bygning fra matrikkel' and have null area and
        /// manager.
        /// </summary>
        public string GetBuildings(string proground_code, bool b_refresh)
        {
            string s_message = "OK";
            try
            {
                // Without b_refresh the table is not cleared first, so rows already loaded stay in
                // it during the fill.
                if (b_refresh)
                {
                    ds_object.Tables["probld"].Clear();
                }
                //
                // Hente bygningene
                //
                string srecsql = "select probld.probld_code, probld.name, probld.address_1, probld.built_year, probld.bya, probld.ground_area, " +
                    "(select description || ' (' || probldgrp_code || ')' from probldgrp where probldgrp_code = probld.probldgrp_code) probldgrp, " +
                    "(select name || ' (' || ecoorg_code || ')' from ecoorg where ecoorg_code = probld.ecoorg_code) forvalter, probld.probld_status " +
                    "from probld where proground_code = '" + SqlText(proground_code) + "' " +
                    "union select matrikkel_bygg.bygningsnr probld_code, 'Bygning fra matrikkel' name, matrikkel_bygg.b_adresse address_1, matrikkel_bygg.byggeaar built_year, null bya, " +
                    "null ground_area, matrikkel_bygg.bygningstype probldgrp, null forvalter, matrikkel_bygg.byggstatus probld_status " +
                    "from matrikkel_bygg inner join proground on matrikkel_bygg.kommunenr = proground.komm and matrikkel_bygg.gardsnr = proground.gnr " +
                    "and matrikkel_bygg.bruksnr = proground.bnr where proground.proground_code = '" + SqlText(proground_code) + "' and not exists " +
                    "(select null from probld where probld.probld_code = matrikkel_bygg.bygningsnr and probld.proground_code = proground.proground_code)";
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "probld", srecsql);
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
                // Images are loaded only when buildings were found.
                if (ds_object.Tables["probld"].Rows.Count > 0)
                {
                    GetBldImages();
                    // Setting image counts as a row change. Accepting it keeps these loaded rows
                    // from looking modified, which would otherwise make Save's
                    // HasChanges(Modified) true.
                    ds_object.Tables["probld"].AcceptChanges();
                }
            }
            catch (cDBException cdbe)
            {
                s_message = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_message = e.Message;
            }
            return s_message;
        }
        /// <summary>
        /// Transactions are linked to the parcel through protransrel. Sales ('S') go to protranss
        /// and purchases ('K') to protransk. Each query stops the method at its own failure.
        /// </summary>
        public string GetTransactions(string proground_code, bool b_refresh)
        {
            string s_message = "OK";
            try
            {
                if (b_refresh)
                {
                    ds_object.Tables["protranss"].Clear();
                    ds_object.Tables["protransk"].Clear();
                }
                //
                // Transaksjoner
                //
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "protranss", "select * from protrans where kjop_salg = 'S' and protrans_id in " +
                    "(select protrans_id from protransrel where proground_code = '" + SqlText(proground_code) + "')");
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "protransk", "select * from protrans where kjop_salg = 'K' and protrans_id in " +
                    "(select protrans_id from protransrel where proground_code = '" + SqlText(proground_code) + "')");
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
            }
            catch (cDBException cdbe)
            {
                s_message = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_message = e.Message;
            }
            return s_message;
        }
        /// <summary>
        /// Leases are linked through leasepro. The literal 'validlease' = 'validlease' is always
        /// true, so only the lealease_id condition filters. The parcel code is selected as a column
        /// so each row carries it.
        /// </summary>
        public string GetContracts(string proground_code, bool b_refresh)
        {
            string s_message = "OK";
            try
            {
                if (b_refresh)
                {
                    ds_object.Tables["lealease"].Clear();
                }
                //
                // Husleieavtaler, driftsavtaler
                //
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "lealease", "select lealease.*, '" + SqlText(proground_code) + "' proground_code from lealease " +
                    "where ('validlease' = 'validlease') and lealease_id in (select lealease_id from leasepro where proground_code = '" + SqlText(proground_code) + "')");
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
            }
            catch (cDBException cdbe)
            {
                s_message = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_message = e.Message;
            }
            return s_message;
        }
        //
        // Hente en annen grunneiendoms rolleinnehavere
        //
        public string GetProorg(string proground_code, bool b_refresh)
        {
            string s_message = "OK";
            try
            {
                // Called with refresh by GetData and at the end of Save, so the roles are replaced
                // and not appended. The base query proorgsql has no trailing space, which is why
                // the appended condition starts with one.
                if (b_refresh)
                {
                    ds_object.Tables["proorg"].Clear();
                }
                //
                // Roller
                //
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "proorg", proorgsql + " where proground_code = '" + SqlText(proground_code) + "'");
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
            }
            catch (cDBException cdbe)
            {
                s_message = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_message = e.Message;
            }
            return s_message;
        }
        /// <summary>
        /// Loads usage rights that involve this parcel in two ways: through t276bruksrett, where
        /// equip_objectid is the right's id, and through t282bruksrett_rel, where objid is. The
        /// type description column is chosen by language, as beskrivelse_ plus
        /// cStartData.LangSuffix.
        /// </summary>
        public string GetBruksretter(string proground_code, bool b_refresh)
        {
            string s_message = "OK";
            try
            {
                if (b_refresh)
                {
                    ds_object.Tables["t276bruksrett_proground"].Clear();
                    ds_object.Tables["t282bruksrett_rel_proground"].Clear();
                }
                //
                // Aktuelle bruksretter
                //
                string srecsql = "select prorettighet.prorettighet_id, prorettighet.merknad, prorettighet.tinglyst_dato, " +
                    "(select beskrivelse_" + cStartData.LangSuffix + " from t275bruksrett_type where t275bruksrett_type.kode = prorettighet.bruksrett_type) bruksrettype, " +
                    "(select ecoorg.name from ecoorg where ecoorg.ecoorg_code = prorettighet.ecoorg_code) forvalter, " +
                    "case when prorettighet.tinglyst = 'J' then 'Ja' else 'Nei' end tinglystdsp, " +
                    "t276bruksrett.* from prorettighet inner join t276bruksrett on prorettighet.prorettighet_id = t276bruksrett.equip_objectid " +
                    "where t276bruksrett.proground_code = '" + SqlText(proground_code) + "'";
                // The first failing query stops the method, so the t282 set is not read if this
                // fill fails.
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "t276bruksrett_proground", srecsql);
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
                string srecsqlb = "select prorettighet.prorettighet_id, prorettighet.merknad, prorettighet.tinglyst_dato, " +
                    "(select beskrivelse_" + cStartData.LangSuffix + " from t275bruksrett_type where t275bruksrett_type.kode = prorettighet.bruksrett_type) bruksrettype, " +
                    "(select ecoorg.name from ecoorg where ecoorg.ecoorg_code = prorettighet.ecoorg_code) forvalter, " +
                    "case when prorettighet.tinglyst = 'J' then 'Ja' else 'Nei' end tinglystdsp, " +
                    "t282bruksrett_rel.* from prorettighet inner join t282bruksrett_rel on prorettighet.prorettighet_id = t282bruksrett_rel.objid " +
                    "where t282bruksrett_rel.proground_code = '" + SqlText(proground_code) + "'";
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "t282bruksrett_rel_proground", srecsqlb);
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
            }
            catch (cDBException cdbe)
            {
                s_message = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_message = e.Message;
            }
            return s_message;
        }
        /// <summary>
        /// Loads the development cases linked to this parcel. Each case gets its name, creation
        /// date, type and status descriptions in the current language. nyimatr is 'Ja' when
        /// matrikkel_grunn has a row for kommunenr '0301' with the case's ny_gnr and ny_bnr.
        /// </summary>
        public string GetDevCase(string proground_code, bool b_refresh)
        {
            string s_message = "OK";
            try
            {
                if (b_refresh)
                {
                    ds_object.Tables["t278utvikling_eiendom"].Clear();
                }
                string srecsql = "select t278utvikling_eiendom.*, t277utviklingssak.name, t277utviklingssak.date_created, " +
                    "(select t280utviklingssakart.beskrivelse_" + cStartData.LangSuffix + " from t280utviklingssakart where t280utviklingssakart.saksart = t277utviklingssak.casetype) casetype_n, " +
                    "(select t281utviklingsstatus.beskrivelse_" + cStartData.LangSuffix + " from t281utviklingsstatus where t281utviklingsstatus.saksart = t277utviklingssak.casetype and " +
                    "t281utviklingsstatus.kode = t277utviklingssak.casestatus) casestatus_n, " +
                    "case when (select count(*) from matrikkel_grunn where matrikkel_grunn.kommunenr = '0301' and " +
                    "matrikkel_grunn.gardsnr = t278utvikling_eiendom.ny_gnr and matrikkel_grunn.bruksnr = t278utvikling_eiendom.ny_bnr) > 0 then 'Ja' else 'Nei' end nyimatr " +
                    "from t278utvikling_eiendom inner join " +
                    "t277utviklingssak on t278utvikling_eiendom.t277utviklingssak_id = t277utviklingssak.t277utviklingssak_id where " +
                    "t278utvikling_eiendom.proground_code = '" + SqlText(proground_code) + "'";
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "t278utvikling_eiendom", srecsql);
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
            }
            catch (cDBException cdbe)
            {
                s_message = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_message = e.Message;
            }
            return s_message;
        }
        //
        // Henter alt som finnes på tomtemnivå
        //
        public void GetData(string proground_code)
        {
            string s_message = "OK";
            // Errors are shown to the user through cUserMessage and not returned. The Get* loaders
            // called below return their own messages, which are not read here, so one failing
            // loader does not stop the next. The proground, proproground and the two
            // objekt_rel_tekst tables are not cleared first; ClearDataset empties them.
            try
            {
                //
                // Hovedtabellen
                s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "proground", progroundsql + " where proground.proground_code = '" + SqlText(proground_code) + "'");
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }
                // Everything below needs the parcel row. With no row, only the privilege is set,
                // to "Ingen".
                if (ds_object.Tables["proground"].Rows.Count > 0)
                {
                    b_matrikkel = ds_object.Tables["proground"].Rows[0]["imatrikkel"].ToString() == "J";

                    sobjectid = proground_code;
                    // The privilege is checked against the loaded row for the "EBA" area and kept
                    // in _objectuserpriv.
                    _objectuserpriv = HelpClasses.CheckValidPrivilegies("EBA", "proground", ds_object.Tables["proground"].Rows[0]);

                    // Roles are refreshed. The other loaders run without refresh and depend on
                    // their tables being empty, as after CreateDataSet or ClearDataset.
                    GetProorg(proground_code, true);
                    s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "proproground", "select * from proproground where proground_code = '" + SqlText(proground_code) + "'");
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    GetBruksretter(proground_code, false);
                    GetDevCase(proground_code, false);
                    GetTransactions(proground_code, false);
                    GetBuildings(proground_code, false);
                    GetContracts(proground_code, false);
                    // Image links are rows of objekt_rel_tekst with reltype PROGROUND_IMAGE,
                    // kode_1 set to the parcel code, and kode_2 matching the document's objectid
                    // converted to text through gardetoNumberToString.
                    s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_tekst_i", "select objekt_rel_tekst.kode_1, objekt_rel_tekst.kode_2, objekt_rel_tekst.reltype, " +
                        "t110dok_dokument.dok_tittel, t110dok_dokument.image_id from objekt_rel_tekst, t110dok_dokument where " +
                        "objekt_rel_tekst.kode_2 = " + gardetoDBC.gardetoNumberToString("t110dok_dokument.objectid") + " and objekt_rel_tekst.kode_1 = '" + SqlText(proground_code) + "' and " +
                        "objekt_rel_tekst.reltype = 'PROGROUND_IMAGE'");
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    HelpClasses.GetImages(ref ds_object, "objekt_rel_tekst_i");
                    // Document links use the same join as the images, with reltype PROGROUND_DOC.
                    s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_tekst_d", "select objekt_rel_tekst.kode_1, objekt_rel_tekst.kode_2, objekt_rel_tekst.reltype, " +
                        "t110dok_dokument.dok_ref, t110dok_dokument.rev, " +
                        "t110dok_dokument.dok_tittel, t110dok_dokument.dok_type, t110dok_dokument.dok_filnavn, t110dok_dokument.doc_id from objekt_rel_tekst, t110dok_dokument where " +
                        "objekt_rel_tekst.kode_2 = " + gardetoDBC.gardetoNumberToString("t110dok_dokument.objectid") + " and objekt_rel_tekst.kode_1 = '" + SqlText(proground_code) + "' and " +
                        "objekt_rel_tekst.reltype = 'PROGROUND_DOC'");
                    if (s_message != "OK")
                    {
                        throw new JTDBConn.cDBException(s_message);
                    }
                    HelpClasses.GetDocIcons(ref ds_object, "objekt_rel_tekst_d");
                }
                else
                {
                    _objectuserpriv = "Ingen";
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }
        /// <summary>
        /// Only added rows are imported. Empty parts of the number default to "0", then the code is
        /// built as Save builds it, komm-gnr/bnr/snr/fnr. For example, 301/12/5 gives
        /// "301-12/5/0/0". The literal "proground" counts as no code. ssid defaults to the code.
        /// </summary>
        public static string SaveNewProGrounds(DataTable dt)
        {
            // Always returns "OK". The result of the final insert is not read. Rows whose code
            // already exists in the database are skipped, but two added rows with the same code in
            // dt are both queued, because the check looks only at the database.
            string s_message = "OK";
            DataSet insertSet = new DataSet();
            DataTable insertTable = HelpClasses.CreateDataTable("proground");
            insertSet.Tables.Add(insertTable);
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    string proground_code = "";
                    if (row["proground_code"].ToString().Length == 0)
                    {
                        // Empty parts are written back into the source row as "0" before the code
                        // is built, so the source row ends up holding the same values as the
                        // inserted copy.
                        row["komm"] = row["komm"].ToString().Length > 0 ? row["komm"].ToString() : "0";
                        row["gnr"] = row["gnr"].ToString().Length > 0 ? row["gnr"].ToString() : "0";
                        row["bnr"] = row["bnr"].ToString().Length > 0 ? row["bnr"].ToString() : "0";
                        row["fnr"] = row["fnr"].ToString().Length > 0 ? row["fnr"].ToString() : "0";
                        row["snr"] = row["snr"].ToString().Length > 0 ? row["snr"].ToString() : "0";
                        // Inside this branch the code is already empty, so this test always
                        // passes.
                        if (row["proground_code"].ToString() == "" || row["proground_code"].ToString().Trim() == string.Empty || row["proground_code"].ToString() == "proground")
                        {
                            // The defaults set above make these fallbacks change nothing. Values
                            // are used untrimmed here, unlike Save. For example, komm "301", an
                            // empty gnr and bnr "5" give "301-0/5/0/0".
                            proground_code = (row["komm"].ToString().Length > 0 ? row["komm"].ToString() : "0") + "-" +
                            (row["gnr"].ToString().Length > 0 ? row["gnr"].ToString() : "0") + "/" +
                            (row["bnr"].ToString().Length > 0 ? row["bnr"].ToString() : "0") + "/" +
                            (row["snr"].ToString().Length > 0 ? row["snr"].ToString() : "0") + "/" +
                            (row["fnr"].ToString().Length > 0 ? row["fnr"].ToString() : "0");
                            row["proground_code"] = proground_code;
                        }
                    }
                    else
                    {
                        proground_code = row["proground_code"].ToString();
                    }
                    if (row["ssid"].ToString().Length == 0)
                    {
                        row["ssid"] = proground_code;
                    }
                    // Ends any edit still pending on the source row before it is copied.
                    row.EndEdit();

                    //
                    // Sjekke om den finnes...
                    if (HelpClasses.GetDBInt("select count(*) from proground where proground_code = '" + SqlText(proground_code) + "'") == 0)
                    {
                        // The copy is built in a separate table from the proground schema. Only
                        // columns that dt also has are copied, so the others stay unset.
                        DataRow newrow = insertSet.Tables["proground"].NewRow();
                        foreach (DataColumn col in insertSet.Tables["proground"].Columns)
                        {
                            if (row.Table.Columns.Contains(col.ColumnName))
                            {
                                newrow[col.ColumnName] = row[col.ColumnName];
                            }
                        }
                        insertSet.Tables["proground"].Rows.Add(newrow);
                    }
                }
            }
            // All queued rows are inserted in one call after the loop, and the table is then
            // emptied.
            if (insertSet.Tables["proground"].Rows.Count > 0)
            {
                HelpClasses.InsertIntoTable(insertSet, "proground");
                insertSet.Tables["proground"].Clear();
            }
            return s_message;
        }
        /// <summary>
        /// Always returns "OK". For each modified row in dt, the stored parcel with the same
        /// current proground_code is read. Columns present in both tables whose text differs are
        /// copied over, and the row is written back with UpdateTable. A row whose code is not in
        /// the database is skipped, including one whose code itself was changed in dt.
        /// </summary>
        public static string UpdateProGrounds(DataTable dt)
        {
            string s_message = "OK";
            DataSet insertSet = new DataSet();
            DataTable insertTable = HelpClasses.CreateDataTable("proground");
            insertSet.Tables.Add(insertTable);
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    cActiveConn.ActiveConn.GetDataSet(ref insertSet, "proground", "select * from proground where proground_code = '" + SqlText(row["proground_code"].ToString()) + "'");
                    if (insertSet.Tables["proground"].Rows.Count > 0)
                    { 
                        DataRow updrow = insertSet.Tables["proground"].Rows[0];
                        foreach (DataColumn col in insertSet.Tables["proground"].Columns)
                        {
                            if (row.Table.Columns.Contains(col.ColumnName))
                            {
                                // The values are compared as text, so DBNull and "" count as equal
                                // and are not copied. Only real differences mark the stored row as
                                // modified.
                                if (updrow[col.ColumnName].ToString() != row[col.ColumnName].ToString())
                                {
                                    updrow[col.ColumnName] = row[col.ColumnName];
                                }
                            }
                        }
                        updrow.EndEdit();
                        HelpClasses.UpdateTable(insertSet, "proground", "proground", new List<string> { "proground_code" }, null);
                        // Clearing after each row keeps the next lookup's result as Rows[0].
                        insertSet.Tables["proground"].Clear();
                    }
                }
            }
            insertSet.Dispose();
            return s_message;
        }
        public static ArrayList progroundNodes(DataSet ds)
        {
            ArrayList nodeedes = new ArrayList();
            return nodeedes;
        }
        /// <summary>
        /// Builds the four level-1 tree roots: parcel groups (progroundgroup), districts (protown),
        /// all registered parcels, and matrikkel parcels not yet registered. The first two can
        /// expand. The last two cannot, and instead list rows from their SQLText, since
        /// UseSQLInTree is set.
        /// </summary>
        public static ArrayList RootNodes()
        {
            ArrayList nodes = new ArrayList();
            cNodeType newnode = new cNodeType();
            newnode.NodeName = "Tomtekategorier";
            newnode.ObjectCategory = "PROGROUNDGRPROOT";
            newnode.ObjectCatType = "Node";
            newnode.NodeType = "PROGROUNDGRPROOT";
            newnode.NodeLevel = 1;
            newnode.NodeCode = "Tomtekategorier";
            newnode.ShowList = true;
            newnode.DspName = "Tomtekategorier";
            newnode.NodeIconName = "MarketPlaceLevelSmall";
            newnode.ObjTable = "progroundgroup";
            newnode.IsRoot = true;
            newnode.CanExpand = true;
            nodes.Add(newnode);
            newnode = null;
            //
            // Eiendomsområde bydel
            //
            newnode = new cNodeType();
            newnode.NodeName = "Bydeler";
            newnode.ObjectCategory = "PROGROUNDTOWNROOT";
            newnode.ObjectCatType = "Node";
            newnode.NodeType = "PROGROUNDTOWNROOT";
            newnode.NodeLevel = 1;
            newnode.NodeCode = "Bydeler";
            newnode.ShowList = true;
            newnode.DspName = "Bydeler";
            newnode.NodeIconName = "WorldSmall";
            newnode.ObjTable = "protown";
            newnode.IsRoot = true;
            newnode.CanExpand = true;
            nodes.Add(newnode);
            newnode = null;
            //
            // Alle registrerte tomter
            //
            newnode = new cNodeType();
            newnode.NodeName = "Alle registrerte grunneiendommer";
            newnode.ObjectCategory = "PROGROUNDROOT";
            newnode.ObjectCatType = "Node";
            newnode.NodeType = "PROGROUNDROOT";
            newnode.NodeLevel = 1;
            newnode.NodeCode = "Alle registrerte grunneiendommer";
            newnode.ShowList = true;
            newnode.DspName = "Alle registrerte grunneiendommer";
            newnode.NodeIconName = "MarketPlaceSmall";
            newnode.UseSQLInTree = true;
            // Lists every registered parcel, ordered by code.
            newnode.SQLText = "select * from proground order by proground_code";
            newnode.ObjTable = "proground";
            newnode.IsRoot = true;
            newnode.CanExpand = false;
            nodes.Add(newnode);
            newnode = null;
            //
            // Matrikkelimporterrte
            //
            newnode = new cNodeType();
            newnode.NodeName = "Ikke registrerte grunneiendommer (fra matrikkel)";
            newnode.ObjectCategory = "PROGROUNDMATRIKKEL";
            newnode.ObjectCatType = "Node";
            newnode.NodeType = "PROGROUNDMATRIKKEL";
            newnode.NodeLevel = 1;
            newnode.NodeCode = "Ikke registrerte grunneiendommer (fra matrikkel)";
            newnode.ShowList = true;
            newnode.DspName = "Ikke registrerte grunneiendommer (fra matrikkel)";
            newnode.NodeIconName = "MarketPlaceSmall";
            newnode.UseSQLInTree = true;
            // Lists matrikkel parcels with no proground row for the same kommunenr, gardsnr and
            // bruksnr. Its rows carry kommunenr, gardsnr and bruksnr, the columns the
            // constructor's NewFromMatrikkel branch reads from NodeRow.
            newnode.SQLText = "select * from matrikkel_grunn WHERE NOT EXISTS (SELECT NULL FROM PROGROUND WHERE komm = matrikkel_grunn.kommunenr AND gnr = matrikkel_grunn.gardsnr AND bnr = matrikkel_grunn.bruksnr) order by kommunenr, gardsnr, bruksnr";
            newnode.ObjTable = "matrikkel_grunn";
            newnode.IsRoot = true;
            newnode.CanExpand = false;
            nodes.Add(newnode);
            return nodes;
        }
        /// <summary>
        /// Finds the class definition for the category, builds a column list without binary
        /// columns, and has BuildAdvancedSearchWhere turn qry_list into a where clause. It runs the
        /// query into ds under the definition's ds_tabellnavn. Nothing is queried if no definition
        /// is found, no columns remain, or the where clause is empty. Only cDBException is caught.
        /// </summary>
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat, out string s_foundcat)
        {
            string smessage = "OK";
            s_foundcat = s_cat;
            try
            {
                DataSet tableds = new DataSet();
                // A "SOK" definition is tried first. For example, s_cat "proground" looks for
                // kategori "PROGROUNDSOK" and, if that is missing, falls back to "PROGROUND".
                // s_foundcat reports which one matched.
                string selectsql = "select * from objektklassedefinisjon where upper(kategori) = '" + SqlText(s_cat.ToUpper()) + "SOK' and hovedtabell = 'J'";
                smessage = conn.GetDataSet(ref tableds, "objektklassedefinisjon", selectsql);
                if (smessage != "OK")
                {
                    throw new cDBException(smessage);
                }
                if (tableds.Tables["objektklassedefinisjon"].Rows.Count == 0)
                {
                    selectsql = "select * from objektklassedefinisjon where upper(kategori) = '" + SqlText(s_cat.ToUpper()) + "' and hovedtabell = 'J'";
                    smessage = conn.GetDataSet(ref tableds, "objektklassedefinisjon", selectsql);
                    if (smessage != "OK")
                    {
                        throw new cDBException(smessage);
                    }
                }
                else
                {
                    s_foundcat = s_cat + "SOK";
                }
                if (tableds.Tables["objektklassedefinisjon"].Rows.Count > 0)
                {
                    string db_tabellnavn = tableds.Tables["objektklassedefinisjon"].Rows[0]["db_tabellnavn"].ToString().ToLower();
                    string objectclass = tableds.Tables["objektklassedefinisjon"].Rows[0]["ds_tabellnavn"].ToString().ToLower();
                    //
                    // Grunnleggende select, hva hovedtabellen skal bestå av
                    string s_selectcommand = cJTGetDataLists.GetSelectCommand(tableds.Tables["objektklassedefinisjon"].Rows[0]["select_kommando"].ToString());
                    //
                    // Siden returnerer ikke poster som har blob-felter. Alle felter i denne spørringen må derfor hete det samme som i tabellen de kommer fra...
                    //
                    smessage = conn.GetDataSet(ref tableds, db_tabellnavn, "select * from isyfdvtabcolumns where table_name = '" + db_tabellnavn.ToUpper() + "' order by column_id");
                    if (smessage != "OK")
                    {
                        throw new cDBException(smessage);
                    }
                    if (tableds.Tables[db_tabellnavn] != null)
                    {

                        string s_columns = "";
                        Hashtable columns = new Hashtable();
                        foreach (DataRow row in tableds.Tables[db_tabellnavn].Rows)
                        {
                            // Binary columns are left out: types ending in VARBINARY on SQLServer,
                            // and types ending in LOB on other providers.
                            if (cStartData.DBProvider == "SQLServer")
                            {
                                if (!row["data_type"].ToString().EndsWith("VARBINARY"))
                                {
                                    // A repeated column_name would make Hashtable.Add throw
                                    // ArgumentException, which this method does not catch.
                                    columns.Add(row["column_name"].ToString().ToLower(), row["data_type"].ToString());
                                    s_columns = s_columns + ", " + row["column_name"].ToString().ToLower();
                                }
                            }
                            else
                            {
                                if (!row["data_type"].ToString().EndsWith("LOB"))
                                {
                                    columns.Add(row["column_name"].ToString().ToLower(), row["data_type"].ToString());
                                    s_columns = s_columns + ", " + row["column_name"].ToString().ToLower();
                                }
                            }
                        }
                        if (s_columns.Length > 0)
                        {
                            // Drops the leading ", " that the loop puts before the first column.
                            s_columns = s_columns.Substring(2);
                            //
                            // Nå ta where'en...
                            string s_advancewhere = "";
                            s_advancewhere = cObject.BuildAdvancedSearchWhere(qry_list, s_cat.ToUpper(), s_cat.ToUpper(), columns);
                            if (s_advancewhere.Length > 0)
                            {
                                string fullsql = "select " + s_columns + " from " + db_tabellnavn;
                                if (s_selectcommand.StartsWith("where"))
                                {
                                    fullsql = fullsql + " " + s_selectcommand;
                                }
                                // The Replace adds three fixed columns before the from clause. For
                                // example, "select a, b from proground" becomes "select a, b,
                                // 'proground' as searchtype, null as searchdato, 'proground' as
                                // searchkategori from proground", and AddWhereAnd then joins in
                                // the search condition.
                                selectsql = cFunctions.AddWhereAnd(fullsql.Replace("from " + db_tabellnavn, ", '" + SqlText(s_cat) + "' as searchtype, null as searchdato, '" + SqlText(s_cat) + "' as searchkategori from " + db_tabellnavn), s_advancewhere);
                                smessage = conn.GetDataSet(ref ds, objectclass, selectsql);
                                if (smessage != "OK")
                                {
                                    throw new cDBException(smessage);
                                }
                            }
                        }
                    }
                }
            }
            catch (cDBException cdbe)
            {
                smessage = cdbe.JTMessage;
            }
            return smessage;
        }
        /// <summary>
        /// An empty s_value returns "OK" without querying. Errors are both shown to the user and
        /// returned. Only cDBException is caught.
        /// </summary>
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value)
        {
            string smessage = "OK";
            try
            {
                if (s_value.Length > 0)
                {
                    DataSet tableds = new DataSet();
                    // Column metadata for PROGROUND, from which binary columns are dropped as in
                    // AdvancedSearch.
                    smessage = conn.GetDataSet(ref tableds, "proground", "select * from isyfdvtabcolumns where table_name = 'PROGROUND' order by column_id");
                    if (smessage != "OK")
                    {
                        throw new cDBException(smessage);
                    }
                    string s_columns = "";
                    if (tableds.Tables["proground"] != null)
                    {
                        foreach (DataRow row in tableds.Tables["proground"].Rows)
                        {
                            if (cStartData.DBProvider == "SQLServer")
                            {
                                if (!row["data_type"].ToString().EndsWith("VARBINARY"))
                                {
                                    s_columns = s_columns + ", " + row["column_name"].ToString().ToLower();
                                }
                            }
                            else
                            {
                                if (!row["data_type"].ToString().EndsWith("LOB"))
                                {
                                    s_columns = s_columns + ", " + row["column_name"].ToString().ToLower();
                                }
                            }
                        }
                        if (s_columns.Length > 0)
                        {
                            //
                            // Lager en query å ta where i
                            //
                            cUserQuery qry = new cUserQuery(cActiveConn.ActiveConn);
                            qry.QryList = new ArrayList();
                            Hashtable columns = new Hashtable();
                            // Fills qry with the proground table's searchable fields.
                            // BuildSimpleSearchWhere then matches s_value against them.
                            cDBSearch.AddOneTable(cActiveConn.ActiveConn, ref qry, "proground", ref columns);
                            s_columns = s_columns.Substring(2);
                            //
                            // Nå ta where'en...
                            string s_advancewhere = "";
                            s_advancewhere = cObject.BuildSimpleSearchWhere(s_value, qry, "PROGROUND");
                            if (s_advancewhere.Length > 0)
                            {
                                // Same column injection as in AdvancedSearch, with
                                // qry.ObjectCategory as the searchtype and searchkategori value.
                                string selectsql = cFunctions.AddWhereAnd(("select " + s_columns + " from proground").Replace("from proground", ", '" + qry.ObjectCategory + "' as searchtype, null as searchdato, '" + qry.ObjectCategory + "' as searchkategori from proground"), s_advancewhere);
                                smessage = conn.GetDataSet(ref ds, "proground", selectsql);
                                if (smessage != "OK")
                                {
                                    throw new cDBException(smessage);
                                }
                            }
                        }
                    }
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            return smessage;
        }
        /// <summary>
        /// Deletion needs the "EBA" delete privilege and a "yes" answer. It is refused while any
        /// leasepro row refers to the parcel. Link rows in six tables are removed before the parcel
        /// row itself.
        /// </summary>
        public static void DeleteObject(string s_proground_code)
        {
            if (!cStartData.CheckDeletePriv("EBA"))
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("PROGROUNDDELETE"), cStartData.JTAppMainName);
                return;
            }
            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEPROGROUND"), cStartData.JTAppMainName).ToLower() == "yes")
            {
                // A parcel on a lease is never deleted. The check runs after the user has
                // confirmed.
                if (HelpClasses.GetDBInt("select count(*) from leasepro where proground_code = '" + SqlText(s_proground_code) + "'") > 0)
                {
                    cUserMessage.ShowMessage("CANNOTDELPROGROUND");
                    return;
                }
                //
                // Slette...
                //
                HelpClasses.RunDeleteCommand("delete from probldproground where proground_code = '" + SqlText(s_proground_code) + "'");
                // Each link table is cleared by proground_code before the parcel row, so no link
                // row is left pointing at a deleted code.
                HelpClasses.RunDeleteCommand("delete from proproground where proground_code = '" + SqlText(s_proground_code) + "'");
                HelpClasses.RunDeleteCommand("delete from protransrel where proground_code = '" + SqlText(s_proground_code) + "'");
                HelpClasses.RunDeleteCommand("delete from t276bruksrett where proground_code = '" + SqlText(s_proground_code) + "'");
                HelpClasses.RunDeleteCommand("delete from t278utvikling_eiendom where proground_code = '" + SqlText(s_proground_code) + "'");
                HelpClasses.RunDeleteCommand("delete from t282bruksrett_rel where proground_code = '" + SqlText(s_proground_code) + "'");
                HelpClasses.RunDeleteCommand("delete from proground where proground_code = '" + SqlText(s_proground_code) + "'");
            }
        }
        /// <summary>
        /// Base query for the parcel row. balanseverdi is the group's kvmpris times
        /// eiendomflate_m2, with nulls taken as 0; for example, 1500 per m2 on 200 m2 gives 300000.
        /// A parcel with no matching group gets null from the subquery. tinglyst is 'J' when
        /// tinglyst_eier is set and 'N' otherwise. The trailing space lets callers append a where
        /// clause.
        /// </summary>
        public static string progroundsql = "select proground.*, (select " + gardetoDBC.gardetoNvl("kvmpris", "0") + "*" + gardetoDBC.gardetoNvl("proground.eiendomflate_m2", "0") + " " +
            "from progroundgroup where progroundgroup_code = proground.progroundgroup_code) balanseverdi, " +
            "case when proground.tinglyst_eier is not null then 'J' else 'N' end tinglyst " +
            "from proground ";
        /// <summary>
        /// Base query for roles. balanseverdi is the role's area times the kvmpris of the group of
        /// the parcel the role belongs to, with nulls taken as 0. For example, an area of 50 at
        /// 1500 gives 75000.
        /// </summary>
        public static string proorgsql = "select proorg.*, (select " + gardetoDBC.gardetoNvl("kvmpris", "0") + "*" + gardetoDBC.gardetoNvl("proorg.area", "0") + " " +
           "from progroundgroup where progroundgroup_code in (select progroundgroup_code from proground where proground_code = proorg.proground_code)) balanseverdi " +
"from proorg";
    }
}
