/*
 * Builds a dialog that either copies a standard task procedure under a new code or creates a
 * parked task for a plant or object node. The input fields are created at run time from the
 * std_taskproc, std_taskproc_det and std_taskproc_det_values rows of the chosen standard. The
 * constructor picks the mode and lays out the picker and buttons. GenerateFields then reloads the
 * shared DataSet, rebuilds one editor per detail row keyed by isyindex, and fills in values.
 * Changing a combo field proposes a new code and description. btn_ok_Click saves everything in one
 * transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Globalization;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Drawing;

using DevExpress.XtraScheduler;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using DevExpress.XtraPivotGrid;

using DevExpress.XtraPrinting;

namespace SeldaNex.Dialogbilder
{
    /// <summary>
    /// Modal form whose caller reads DialogResult, which is set to OK only after a save has gone
    /// through.
    /// </summary>
    public class NyStandardParkOppgave : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Maps each detail row's isyindex to its editor. It is null before a standard with a
        /// std_taskproc row has been loaded, and again while a rebuild is running.
        /// </summary>
        Hashtable ht_fields = null;
        /// <summary>
        /// Labels keyed by the same isyindex, so they can be removed together with their editors on
        /// a rebuild.
        /// </summary>
        Hashtable ht_labels = null;
        /// <summary>
        /// Holds the three tables of the currently chosen standard. GenerateFields clears and
        /// refills it, and btn_ok_Click reads it or rewrites its rows.
        /// </summary>
        DataSet ds = null; // Datasource
        /// <summary>
        /// The isyindex values below 10, in detail-row order. Each one yields exactly one
        /// code-generation parameter, so this order is the parameter order.
        /// </summary>
        List<int> codefields;

        /// <summary>
        /// The new-code and description editors are created on the first GenerateFields and only
        /// moved on later calls.
        /// </summary>
        cJTLabel lab_new_std;
        cJTLabel lab_new_std_name;
        cJTTextEdit txb_new_std;
        cJTTextEdit txb_new_std_name;

        /// <summary>
        /// Base standard code. The constructor sets it in code mode and the standard picker sets it
        /// in node mode; the generated code is compared against it.
        /// </summary>
        string orgtaskproc_code;
        /// <summary>
        /// Description of the base standard, used as the stem of the generated description.
        /// </summary>
        string orgtaskproc_name;

        int ypos; //Y-position increasing for each control added
        int iwidth; //Width of all text and lookup fields
        /// <summary>
        /// Top of the generated field area. It stays 0 until the first GenerateFields stores the
        /// current ypos there, so that later rebuilds restart from the same row.
        /// </summary>
        int yposfields;
        /// <summary>
        /// Column where every editor sits; labels start at x 10 and are xpos - 20 = 180 pixels
        /// wide.
        /// </summary>
        int xpos = 200; //X-position = fixed

        SimpleButton btn_ok;
        SimpleButton btn_cancel;
        SimpleButton btn_showall;

        cJTLookUpEdit com_choosetask;

        /// <summary>
        /// True when the dialog was opened with a standard code (copying a standard), false when
        /// opened for a node (creating a task).
        /// </summary>
        bool fromcode;
        /// <summary>
        /// A null value is turned into empty in btn_ok_Click, and then the objid column is left out
        /// of the insert.
        /// </summary>
        string fromobjid; //used when inserting the new row, so that the objectid is correct
        string fromproland;
        /// <summary>
        /// Quality read from the plant or object. It is used when the standard has no quality
        /// field.
        /// </summary>
        string fromquality;
        /// <summary>
        /// isyindex of the detail row mapped to kvalitet, or -1 when the standard has none.
        /// </summary>
        int qualitypos;
        /// <summary>
        /// Node the dialog was opened from; it is only set in node mode.
        /// </summary>
        WELDEBEX.cNodeType objectNode;

        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Exposes the loaded standard rows. After a code-mode save, their taskproc_code holds the
        /// new code.
        /// </summary>
        public DataSet ParkTaskDataSet
        {
            get { return ds; }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. it's becomes
        /// it''s. A null value gives an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the field area for taskproc_code. Old editors and labels are removed, the three
        /// tables are reloaded, and each detail row gets a label and an editor 30 pixels below the
        /// previous row. Combo handlers are attached before values are filled in, so filling
        /// defaults can already run com_det_EditValueChanged.
        /// </summary>
        private void GenerateFields(string taskproc_code)
        {
            // Reset y-position
            if (yposfields == 0)
            {
                // First call: remember where the dynamic area starts, which in node mode is below
                // the picker row.
                yposfields = ypos;
            }
            else
            {
                // Later calls: restart the layout at that same top, so a newly chosen standard
                // replaces the old fields in place.
                ypos = yposfields;
            }

            // Remove existing controls
            if (ht_fields != null)
            {
                // Only the editors and labels held in the two hash tables are removed. The code
                // and description editors are kept and repositioned further down.
                foreach (object o in ht_fields.Keys)
                {
                    base.Controls.Remove((System.Windows.Forms.Control)ht_fields[o]);
                }
                ht_fields.Clear();
                ht_fields = null;
            }
            if (ht_labels != null)
            {
                foreach (object o in ht_labels.Keys)
                {
                    base.Controls.Remove((System.Windows.Forms.Control)ht_labels[o]);
                }
                ht_labels.Clear();
                ht_labels = null;
            }

            // Get subsets of standard
            qualitypos = -1;
            // Clear empties the rows but keeps the tables, so GetDataSet refills the same named
            // tables.
            ds.Clear();
            JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds, "std_taskproc", "select * from std_taskproc where taskproc_code = '" + SqlQuote(taskproc_code) + "'");
            // isyindex 100 sorts first (as -1) and the rest follow in ascending order. This fixes
            // both the on-screen order and the order of codefields.
            JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds, "std_taskproc_det", "select * from std_taskproc_det where taskproc_code = '" + SqlQuote(taskproc_code) +
                "' order by case when isyindex = 100 then - 1 else isyindex end");
            JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds, "std_taskproc_det_values", "select * from std_taskproc_det_values where taskproc_code = '" + SqlQuote(taskproc_code) +
                "' order by isyindex, description_" + NordeNia.cStartData.LangSuffix);

            // Check if standard is chosen
            if (fromcode)
            {
                // Code mode shows the base standard read-only above the fields. It is not tracked
                // in the hash tables; code mode reaches this method only from the constructor.
                cJTLabel lab = new cJTLabel();
                lab.Location = new System.Drawing.Point(10, ypos);
                lab.Width = xpos - 20;
                lab.Text = "Basert på standard:";
                base.Controls.Add(lab);

                cJTTextEdit txb = new cJTTextEdit();
                txb.Location = new System.Drawing.Point(xpos, ypos);
                txb.EditValue = NordeNia.HelpClasses.GetDBText("select taskproc_code || ' - ' || description_" + NordeNia.cStartData.LangSuffix + " from std_taskproc where taskproc_code = '" + SqlQuote(taskproc_code) + "'").ToString();
                txb.Properties.ReadOnly = true;
                txb.Width = iwidth;
                base.Controls.Add(txb);

                // A 50-pixel step leaves a larger gap between the base-standard row and the detail
                // rows.
                ypos += 50;
            }

            // Show details for the standard
            if (ds.Tables["std_taskproc"].Rows.Count > 0)
            {
                orgtaskproc_name = ds.Tables["std_taskproc"].Rows[0]["description_" + NordeNia.cStartData.LangSuffix].ToString();

                ht_fields = new Hashtable();
                ht_labels = new Hashtable();
                codefields = new List<int>();

                foreach (DataRow dr in ds.Tables["std_taskproc_det"].Rows)
                {
                    cJTLabel label_txt = new cJTLabel();
                    label_txt.Location = new System.Drawing.Point(10, ypos);
                    label_txt.Width = xpos - 20;
                    label_txt.Text = dr["description_" + NordeNia.cStartData.LangSuffix].ToString();
                    base.Controls.Add(label_txt);
                    // Hashtable.Add throws if two detail rows share an isyindex; the same holds
                    // for ht_fields below.
                    ht_labels.Add(NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"]), label_txt);

                    // COMBOBOX rows become lookups over their own std_taskproc_det_values, keyed
                    // by value_text. Every other field type becomes a text editor.
                    if (dr["fieldtype"].ToString() == "COMBOBOX")
                    {
                        string sqlSource = "select value_text kode_skjult, description_" + NordeNia.cStartData.LangSuffix + " from std_taskproc_det_values where taskproc_code = '" + SqlQuote(dr["taskproc_code"].ToString()) + "' and isyindex = " + dr["isyindex"].ToString() +
                            " order by description_" + NordeNia.cStartData.LangSuffix; 

                        cJTLookUpEdit com_det = new cJTLookUpEdit(JTDBConn.cActiveConn.ActiveConn, sqlSource);
                        com_det.Location = new System.Drawing.Point(xpos, ypos);
                        com_det.Width = iwidth;
                        com_det.EditValueChanged += new EventHandler(com_det_EditValueChanged);
                        if (!fromcode && dr["created_from_ns"].ToString() != "J" && dr["def_value"] != DBNull.Value && dr["def_value"].ToString().Length > 0)
                        {
                            //Har standardtekst, og ikke fra kode-oppringning eller autogenerert = kan ikke endres på
                            com_det.Enabled = false;
                        }
                        ht_fields.Add(NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"]), com_det);
                        base.Controls.Add(com_det);
                    }
                    else
                    {
                        // Text (alphanumeric) or Number
                        cJTTextEdit txb_det = new cJTTextEdit();
                        txb_det.Location = new System.Drawing.Point(xpos, ypos);
                        txb_det.Width = iwidth;
                        // NUMBER fields are right aligned and use the numeric mask n2 (two
                        // decimals) as the display format. They do not accept null input.
                        if (dr["fieldtype"].ToString() == "NUMBER")
                        {
                            txb_det.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                            txb_det.Properties.Appearance.Options.UseTextOptions = true;
                            txb_det.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            txb_det.Properties.NullText = "";
                            txb_det.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            txb_det.Properties.Mask.EditMask = "n2";
                            txb_det.Properties.Mask.UseMaskAsDisplayFormat = true;
                        }
                        // Tag holds the isyfieldmapping name. SetObjectValues uses it as a column
                        // name in the node row.
                        txb_det.Tag = dr["isyfieldmapping"].ToString();
                        ht_fields.Add(NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"]), txb_det);
                        base.Controls.Add(txb_det);
                    }

                    // Rows with isyindex below 10 feed code generation; e.g. indices 100, 1, 2, 3,
                    // 12 give codefields [1, 2, 3].
                    if (NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"]) < 10)
                        codefields.Add(NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"]));
                    if (dr["isyfieldmapping"].ToString() == "kvalitet")
                        qualitypos = NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"]);

                    ypos += 30;
                }
            }

            // In code mode the user types the new code. In node mode the field is read-only and
            // filled by com_det_EditValueChanged.
            if (txb_new_std == null)
            {
                lab_new_std = new cJTLabel();
                lab_new_std.Location = new System.Drawing.Point(10, ypos);
                lab_new_std.Width = xpos - 20;
                if (fromcode)
                {
                    lab_new_std.Text = "Ny standardkode:";
                }
                else
                {
                    lab_new_std.Text = "Oppgavekode:";
                }
                base.Controls.Add(lab_new_std);

                txb_new_std = new cJTTextEdit();
                txb_new_std.Location = new System.Drawing.Point(xpos, ypos);
                txb_new_std.EditValue = "";
                txb_new_std.Width = iwidth;
                if (!fromcode)
                {
                    //From component
                    txb_new_std.Properties.ReadOnly = true;
                }
                base.Controls.Add(txb_new_std);
            }
            // Moved on every call because the number of detail rows above it changes with the
            // standard.
            lab_new_std.Top = ypos;
            txb_new_std.Top = ypos;
            ypos += 30;

            if (txb_new_std_name == null)
            {
                lab_new_std_name = new cJTLabel();
                lab_new_std_name.Location = new System.Drawing.Point(10, ypos);
                lab_new_std_name.Width = xpos - 20;
                lab_new_std_name.Text = "Beskrivelse:";
                base.Controls.Add(lab_new_std_name);

                txb_new_std_name = new cJTTextEdit();
                txb_new_std_name.Location = new System.Drawing.Point(xpos, ypos);
                txb_new_std_name.EditValue = "";
                txb_new_std_name.Width = iwidth;
                base.Controls.Add(txb_new_std_name);
            }
            lab_new_std_name.Top = ypos;
            txb_new_std_name.Top = ypos;
            ypos += 30;

            // The buttons follow the last row, so they also move with the field count.
            btn_ok.Top = ypos;
            btn_cancel.Top = ypos;

            // The new code and description start as copies of the base standard until a combo
            // change regenerates them.
            txb_new_std.EditValue = (!string.IsNullOrWhiteSpace(orgtaskproc_code) ? orgtaskproc_code : "");
            txb_new_std_name.EditValue = (!string.IsNullOrWhiteSpace(orgtaskproc_name) ? orgtaskproc_name : "");

            //Verdier fra standard-satellitt?
            SetStandardValues();
            SetQualityValue();

            //Verdier overført fra f.eks. anleggs/objektskjermbildet
            SetObjectValues();

        }

        /// <summary>
        /// Node mode only. Copies into the description field (isyindex 100) the node-row column
        /// named by its Tag. Combo editors have no Tag and are skipped, and a column missing from
        /// the node row leaves the field unchanged.
        /// </summary>
        private void SetObjectValues()
        {
            if (fromcode || objectNode == null)
                return;

            if (ht_fields.ContainsKey(100))
            {
                //Oppgavebeskrivelse som forslag
                BaseEdit e = (BaseEdit)ht_fields[100];
                if (e.Tag != null && objectNode.NodeRow.Table.Columns.Contains(e.Tag.ToString()))
                {
                    e.EditValue = objectNode.NodeRow[e.Tag.ToString()].ToString();
                }
            }

        }

        /// <summary>
        /// Copies each non-empty def_value into its editor. GenerateFields made an editor for every
        /// detail row, so the isyindex lookup finds one.
        /// </summary>
        private void SetStandardValues()
        {
            //Check for values in standard
            foreach (DataRow dr in ds.Tables["std_taskproc_det"].Rows)
            {
                 if (dr["def_value"] != DBNull.Value && dr["def_value"].ToString().Length > 0)
                 {
                     ((BaseEdit)ht_fields[NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"])]).EditValue = dr["def_value"].ToString();
                 }
            }
            
        }

        /// <summary>
        /// Node mode only. Puts the plant or object quality into the kvalitet field, overriding its
        /// standard default.
        /// </summary>
        private void SetQualityValue()
        {
            if (fromcode || qualitypos == -1 || fromquality == null)
                return;

            ((BaseEdit)ht_fields[qualitypos]).EditValue = fromquality.ToString();
            
        }

        /// <summary>
        /// With neither a code nor a node, no mode applies: only the buttons are shown and no
        /// fields are built.
        /// </summary>
        public NyStandardParkOppgave() : this(null, null, null)
        {
        }

        public NyStandardParkOppgave(string taskproc_code) : this(taskproc_code, null)
        {
        }

        public NyStandardParkOppgave(string taskproc_code, string s_objid) : this(taskproc_code, s_objid, null)
        {
        }

        public NyStandardParkOppgave(WELDEBEX.cNodeType jtnode)
            : this(null, null, jtnode)
        {
        }

        /// <summary>
        /// A non-null code takes precedence over a node. Controls added before InitializeComponent
        /// sit above the dynamic area. The title is set after that call because InitializeComponent
        /// writes its own Text.
        /// </summary>
        public NyStandardParkOppgave(string taskproc_code, string s_objid, WELDEBEX.cNodeType jtnode)
        {
            string txt = "";

            //Selected Task Procedure
            iwidth = 400;
            ypos = 25;

            base.Icon = JTImageRes.cJTImageRes.GetJTIcon(NordeNia.cStartData.JTFormIcon);

            if (taskproc_code != null)
            {
                //Based on standard code
                fromcode = true;
                orgtaskproc_code = taskproc_code;
            }
            else if (jtnode != null)
            {
                //Sent the node where you created a new node
                fromcode = false;
                objectNode = jtnode;

                string sqlSource = "";
                // For a plant (UTEANL), all standards are offered, and objid, plant code, title
                // text and quality come from proland.
                if (jtnode.ObjectCategory == "UTEANL")
                {
                    sqlSource = "select taskproc_code, taskproc_code || ' - ' || description_lang from std_taskproc order by 1";
                    fromobjid = NordeNia.HelpClasses.GetDBText("select objectid from proland where proland_code = '" + jtnode.NodeCode + "'").ToString();
                    fromproland = jtnode.NodeCode;
                    txt = NordeNia.HelpClasses.GetDBText("select proland_code || ' - ' || description from proland where proland_code = '" + jtnode.NodeCode + "'").ToString();
                    fromquality = NordeNia.HelpClasses.GetDBText("select mwoprocclass_code from proland where proland_code = '" + jtnode.NodeCode + "'").ToString();
                }
                else if (jtnode.ObjectCategory == "UTEOBJ")
                {
                    sqlSource = "select taskproc_code, taskproc_code || ' - ' || description_lang from std_taskproc where objgrp_code in (select objgrp_code from utstyr where objid = " + jtnode.NodeCode + ") order by 1";
                    fromobjid = jtnode.NodeCode;
                    fromproland = NordeNia.HelpClasses.GetDBText("select proland_code from utstyr where objid = " + jtnode.NodeCode).ToString();
                    txt = NordeNia.HelpClasses.GetDBText("select objgrp_code || '.' || objgrp_type || ' - ' || navn from utstyr where objid = " + jtnode.NodeCode).ToString();
                    fromquality = NordeNia.HelpClasses.GetDBText("select nvl(u.kvalitet,pl.mwoprocclass_code) from utstyr u join proland pl on u.proland_code = pl.proland_code where objid = " + jtnode.NodeCode).ToString();
                }

                // Any other category gets no picker, so no standard can be chosen and no fields
                // appear.
                if (sqlSource.Length > 0)
                {
                    // Show dropdown of standard for selection if applicable
                    cJTLabel lab = new cJTLabel();
                    lab.Location = new System.Drawing.Point(10, ypos);
                    lab.Width = xpos - 20;
                    lab.Text = "Basert på standard:";
                    base.Controls.Add(lab);

                    com_choosetask = new cJTLookUpEdit(JTDBConn.cActiveConn.ActiveConn, sqlSource);
                    com_choosetask.Location = new System.Drawing.Point(xpos, ypos);
                    com_choosetask.Width = iwidth;
                    com_choosetask.Properties.PopupWidth = iwidth + 160;
                    // Caps the visible rows at 25; e.g. 8 standards show 8 rows, while 40 show 25.
                    com_choosetask.Properties.DropDownRows = Math.Min(((DataTable)com_choosetask.Properties.DataSource).Rows.Count, 25);
                    com_choosetask.EditValueChanged += new EventHandler(com_choosetask_EditValueChanged);
                    base.Controls.Add(com_choosetask);

                    if (jtnode.ObjectCategory == "UTEOBJ")
                    {
                        //Add button to select from all ant allow selection of standard not bound by object group
                        btn_showall = new SimpleButton();
                        btn_showall.Location = new System.Drawing.Point(xpos + iwidth + 20, ypos);
                        btn_showall.Width = 150;
                        btn_showall.Text = "Velg blant alle oppgaver";
                        btn_showall.Click += new EventHandler(btn_showall_Click);
                        base.Controls.Add(btn_showall);
                    }

                    ypos += 30;
                }
            }

            InitializeComponent();

            //Text
            if (fromcode)
            {
                this.Text = "Ny standardkode";
            }
            else if (jtnode != null && jtnode.ObjectCategory == "UTEANL")
            {
                this.Text = "Ny oppgave for anlegg   " + txt;
            }
            else if (jtnode != null && jtnode.ObjectCategory == "UTEOBJ")
            {
                this.Text = "Ny oppgave for objekt   " + txt;
            }

            //Active Data
            ds = new DataSet();
            // ds must exist before GenerateFields, which runs at the end of this constructor in
            // code mode.
            ds.Tables.Add(NordeNia.HelpClasses.CreateDataTable("std_taskproc"));
            ds.Tables.Add(NordeNia.HelpClasses.CreateDataTable("std_taskproc_det"));
            ds.Tables.Add(NordeNia.HelpClasses.CreateDataTable("std_taskproc_det_values"));

            //Buttons
            btn_ok = new SimpleButton();
            btn_ok.Text = "Lagre";
            btn_ok.Location = new System.Drawing.Point(xpos, ypos);
            btn_ok.Width = 150;
            btn_ok.Click += new EventHandler(btn_ok_Click);
            base.Controls.Add(btn_ok);

            btn_cancel = new SimpleButton();
            btn_cancel.Text = "Avbryt";
            btn_cancel.Location = new System.Drawing.Point(xpos + 200, ypos);
            btn_cancel.Width = 150;
            // A button DialogResult closes the modal form with Cancel without any handler.
            btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            base.Controls.Add(btn_cancel);

            if (taskproc_code != null)
            {
                GenerateFields(taskproc_code);
            }
            // The client area size is fixed regardless of how many fields are generated.
            base.ClientSize = new Size(1000, 800);
            base.StartPosition = FormStartPosition.CenterScreen;
        }

        #region "Control eventhandlers"
        /// <summary>
        /// Reloads the picker with every standard, regardless of object group, and opens it. It
        /// then disables itself, so the wider list is loaded only once.
        /// </summary>
        private void btn_showall_Click(object sender, EventArgs e)
        {
            // Get standards from all equipment and allow user to beomse creative
            if (com_choosetask != null)
            {
                com_choosetask.UpdateDataFromSQL("select taskproc_code, taskproc_code || ' - ' || description_lang from std_taskproc order by 1");
                com_choosetask.Properties.DropDownRows = 25;
                com_choosetask.ShowPopup();
                btn_showall.Enabled = false;
            }

        }

        /// <summary>
        /// A non-empty choice becomes the base code and rebuilds the fields. Clearing the picker
        /// leaves the current fields as they are.
        /// </summary>
        private void com_choosetask_EditValueChanged(object sender, EventArgs e)
        {
            if (com_choosetask.EditValue != null && com_choosetask.EditValue.ToString().Length > 0)
            {
                orgtaskproc_code = com_choosetask.EditValue.ToString();
                GenerateFields(com_choosetask.EditValue.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the proposed code and description from the code fields. Each entry of
        /// codefields adds exactly one parameter: the value of an enabled, non-null editor, or an
        /// empty string. For example, codefields [1, 2, 3] with field 2 disabled and values A and C
        /// gives [A, "", C]. Only lookup fields add their display text to the description.
        /// </summary>
        private void com_det_EditValueChanged(object sender, EventArgs e)
        {
            //Get new code and: set new generated name
            if (codefields != null && orgtaskproc_code != null)
            {
                string s = "";
                string s_name = "";
                List<string> codeparameters = new List<string>(codefields.Count);
                foreach (int i in codefields)
                {
                    if (ht_fields[i] != null && ((BaseEdit)ht_fields[i]).EditValue != null && ((BaseEdit)ht_fields[i]).Enabled)
                    {
                        string val = ((BaseEdit)ht_fields[i]).EditValue.ToString();
                        if (val.Length > 0)
                        {
                            s += val;
                            codeparameters.Add(val);
                        }
                        else
                        {
                            s += "-";
                            codeparameters.Add(string.Empty); //We need to add a value for correct count of parameters, even when the user leaves a value blank
                        }

                        // Bygg tradisjonelt tilpasset navn av alle set kodefelt
                        if (ht_fields[i].GetType() == typeof(cJTLookUpEdit))
                        {
                            string kode = ((cJTLookUpEdit)ht_fields[i]).Properties.GetDisplayText(((cJTLookUpEdit)ht_fields[i]).EditValue);
                            s_name = (s_name.Length > 0 ? s_name + " - " + kode : kode);
                        }
                    }
                    else
                    {
                        codeparameters.Add(string.Empty); //We need to add a value for correct count of parameters, even when the user leaves a value blank
                    }
                }

                // The ordered parameters and the base code go to GenerateNewCodeForTask, and its
                // result becomes the proposed code.
                string newCode = WELDEBEX.cJobSpes.GenerateNewCodeForTask(codeparameters, orgtaskproc_code);

                // In node mode, a generated code that differs from the base and contains neither x
                // nor - is looked up as a standard, and its detail defaults are applied. Codes
                // still containing x or - leave the fields alone.
                if (!fromcode 
                    && newCode != orgtaskproc_code 
                    && newCode.IndexOfAny(new char[] { 'x', '-' }) < 0)

                {
                    UpdateFromTemplate(newCode);
                }

                //Set new standard code
                txb_new_std.EditValue = newCode;
                // Example: base name Pump-x loses its trailing x and - to give Pump, so with
                // lookups showing Large and Red the description becomes "Pump Large - Red".
                txb_new_std_name.EditValue = orgtaskproc_name.TrimEnd(new char[] { 'x', '-' }) + " " + s_name;
            }
        }

        /// <summary>
        /// Copies the def_value of each detail row of taskProcCode into the matching editor with
        /// isyindex 10 or more, except 100. Code fields below 10 and the description field keep the
        /// user's input. A non-OK database result is raised as cDBException and shown as a message,
        /// not rethrown.
        /// </summary>
        private void UpdateFromTemplate(string taskProcCode)
        {
            // We have deviated from the template and need to update the def_values of all non-custom and non-prefix params.
            string SQLSource = string.Format("select * from std_taskproc_det where taskproc_code = '{0}'", SqlQuote(taskProcCode));
            try
            {
                DataTable taskProcValues = new DataTable();
                string result = JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref taskProcValues, SQLSource);
                if (result != "OK") throw new JTDBConn.cDBException(result);

                foreach (DataRow dr in taskProcValues.Rows)
                {
                    int parameterIndex = NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"]);
                    if (parameterIndex >= 10 && parameterIndex != 100 && ht_fields.ContainsKey(parameterIndex))
                    {
                        ((BaseEdit)ht_fields[parameterIndex]).EditValue = dr["def_value"].ToString();
                    }
                }
            }
            catch (JTDBConn.cDBException dbe)
            {
                JTUserMessage.cUserMessage.ShowMessage(dbe.JTMessage);
            }

        }

        /// <summary>
        /// Checks that a new code was entered, then saves in the current mode. Both modes write
        /// inside one transaction that is rolled back on failure before the exception is rethrown.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (txb_new_std == null || txb_new_std.EditValue == null || txb_new_std.EditValue.ToString().Length == 0)
            {
                JTUserMessage.cUserMessage.ShowMessage("Ny oppgavekode må ha en verdi");
                return;
            }

            // In code mode, the new code must differ from the base code and must not already exist
            // in std_taskproc.
            if (fromcode)
            {
                // New standard-task
                if (txb_new_std.EditValue.ToString() == orgtaskproc_code)
                {
                    JTUserMessage.cUserMessage.ShowMessage("Ny oppgavekode kan ikke være lik original kode for oppgaven.");
                    return;
                }
                else if (NordeNia.HelpClasses.GetDBInt("select count(*) from std_taskproc where taskproc_code = '" + SqlQuote(txb_new_std.EditValue.ToString()) + "'") > 0)
                {
                    JTUserMessage.cUserMessage.ShowMessage("Denne oppgavekoden finnes allerede.");
                    return;
                }

                // If the base standard had no header row, nothing is inserted, yet the dialog
                // still closes with OK.
                if (ds.Tables["std_taskproc"].Rows.Count > 0)
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // SetAdded marks the rows for insertion. Every row in all three tables
                            // then gets the new taskproc_code and created_from_ns N.
                            dr.SetAdded();
                            if (dt.TableName == "std_taskproc" && txb_new_std_name.EditValue != null && txb_new_std_name.EditValue.ToString().Length > 0)
                            {
                                dr["description_" + NordeNia.cStartData.LangSuffix] = txb_new_std_name.EditValue.ToString();
                            }
                            dr["taskproc_code"] = txb_new_std.EditValue.ToString();
                            dr["created_from_ns"] = "N";

                            // Detail rows take the current editor value as their new def_value, so
                            // the copy keeps the user's choices as defaults.
                            if (dt.TableName == "std_taskproc_det" && ht_fields.ContainsKey(NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"])) && ((BaseEdit)ht_fields[NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"])]).EditValue != null)
                            {
                                dr["def_value"] = ((BaseEdit)ht_fields[NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"])]).EditValue.ToString();
                            }
                        }
                    }
                    try
                    {
                        JTDBConn.cActiveConn.ActiveConn.BeginTransaction();

                        // Inserted header first, then details, then values, all on the same open
                        // transaction.
                        NordeNia.HelpClasses.InsertIntoTable(ds, "std_taskproc");
                        NordeNia.HelpClasses.InsertIntoTable(ds, "std_taskproc_det");
                        NordeNia.HelpClasses.InsertIntoTable(ds, "std_taskproc_det_values");

                        JTDBConn.cActiveConn.ActiveConn.Commit();
                    }
                    catch (Exception)
                    {
                        JTDBConn.cActiveConn.ActiveConn.Rollback();
                        throw;
                    }
                }

                // Setting DialogResult closes the modal form.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // Working against a Node, so create this node and return new objectid
                if (fromobjid == null)
                    fromobjid = "";

                //New objectid
                string newobjid = NordeNia.HelpClasses.NextSequenceId("OBJID_SEQ").ToString();

                string quality = ""; //Kvalitet styres av spesifikk oppgave
                // Quality comes from the standard's kvalitet field if it has one, otherwise from
                // the node. When both are empty, mwoprocclass_code is left out of the insert.
                if (qualitypos > -1)
                    quality = Convert.ToString(((BaseEdit)ht_fields[qualitypos]).EditValue);
                else if (fromquality.Length > 0)
                    quality = fromquality; //Kvalitet styres av anleggs eller objekts (e.g. MWO-behovsvurdering('M1234'))

                //SQL for t29jobb_spesifikasjon
                string sql = "insert into t29jobb_spesifikasjon (objectid, kategori, parkert" + (fromobjid.Length > 0 ? ", objid" : "") + ", ovskrift, kommentar, jobbspes_k, taskproc_code, js_taskproc_code" + (quality.Length > 0 ? ", mwoprocclass_code" : "") + ", aktivitetstype, opprettet_av, opprettet_dato, timestamp)";
                // The optional objid and mwoprocclass_code entries appear in both the column list
                // and the values under the same conditions, so they stay aligned. The chosen
                // standard code fills both jobbspes_k and taskproc_code. The generated code goes
                // into js_taskproc_code, and the time is written in invariant yyyy-MM-dd HH:mm:ss
                // format.
                sql += " values (" + newobjid + ", 'PRKSKJ', 'N'" + (fromobjid.Length > 0 ? ", " + fromobjid : "") + ", '" + SqlQuote(txb_new_std_name.EditValue.ToString()) + "', '" + SqlQuote(ds.Tables["std_taskproc"].Rows[0]["stdtekst"].ToString()) + "', '" + SqlQuote(com_choosetask.EditValue.ToString()) + "', '" + SqlQuote(com_choosetask.EditValue.ToString()) + "', '" + SqlQuote(txb_new_std.EditValue.ToString()) + "'" + (quality.Length > 0 ? ", '" + SqlQuote(quality) + "'" : "") + ", '" + SqlQuote(ds.Tables["std_taskproc"].Rows[0]["tasktype"].ToString()) + "', '" + SqlQuote(NordeNia.cStartData.JTUser) + "', to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "', 'YYYY-MM-DD HH24:MI:SS'), " + NordeNia.cFunctions.JTTicks().ToString() + ")";
                // txt keeps the last database result so the catch block can show it.
                string txt = "OK";
                try
                {
                    JTDBConn.cActiveConn.ActiveConn.BeginTransaction();

                    //Insert down in the database
                    txt = NordeNia.HelpClasses.RunInsertCommand(sql);
                    if (txt != "OK")
                        throw new JTDBConn.cDBException(txt);
                    else
                    {
                        // Details are written only if exactly one header row with the new objectid
                        // is found. Otherwise the header alone is committed.
                        if (txt == "OK" && NordeNia.HelpClasses.GetDBInt("select count(*) from t29jobb_spesifikasjon where objectid = " + newobjid) == 1)
                        {
                            //Insert all the details
                            if (ds.Tables["std_taskproc_det"].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables["std_taskproc_det"].Rows)
                                {
                                    string newtxt = "";
                                    if (ht_fields.ContainsKey(NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"])) && ((BaseEdit)ht_fields[NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"])]).EditValue != null)
                                    {
                                        newtxt = ((BaseEdit)ht_fields[NordeNia.cFunctions.ObjectIdToInt(dr["isyindex"])]).EditValue.ToString();
                                    }
                                    // Writes one t270jobb_det row per detail: tek_nr is the
                                    // isyindex, and tekn_verdi is the editor's text or empty.
                                    txt = NordeNia.HelpClasses.RunInsertCommand("insert into t270jobb_det (objid, tek_nr, tekn_verdi) values (" + newobjid + ", " + dr["isyindex"].ToString() + ", '" + SqlQuote(newtxt) + "')");
                                    if (txt != "OK")
                                        throw new JTDBConn.cDBException(txt);
                                }
                            }
                        }

                        JTDBConn.cActiveConn.ActiveConn.Commit();
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                catch (JTDBConn.cDBException)
                {
                    // Rolls back the header and any details already written, shows the failing
                    // result, and rethrows.
                    JTDBConn.cActiveConn.ActiveConn.Rollback();
                    JTUserMessage.cUserMessage.ShowMessage(txt);
                    throw;
                }
            }
        }
        #endregion

        #region "Form Dispose, InitializeComponent"
        /// <summary>
        /// Disposes the designer container; the base form disposes the controls added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the container and sets scaling and a default title, which the constructor
        /// overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "NyStandardParkOppgave";
        }
        #endregion
    }
}
