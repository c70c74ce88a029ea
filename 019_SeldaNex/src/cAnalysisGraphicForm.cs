/*
 * Draws a decision tree or workflow diagram whose boxes come from rows of t182rcm_besltre, or of
 * t271workflow_setup when the graphic type is "WF", and lets the user answer its choice boxes. The
 * constructor loads the rows and SetDetPanel turns each one into a cDecisionElement kept in
 * ElementArray under its id. The first Paint then calls SetButtons, which creates a button per
 * element and two check edits with labels per "VALG" element, all stored in hashtables under the
 * same id, and loads saved answers through InitializeCheckEdits. Connector lines are drawn in
 * layout_Paint from design coordinates scaled by the current size ratios. A check change is
 * validated in EditValueChanging and then written back to the shared dataset (analysis, form or
 * ChosenValue), while b_datainitializing mutes both handlers during programmatic updates.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using WELDEBEX;
using DevExpress.XtraEditors;
using JTDBConn;
using NordeNia;
using System.Resources;
using System.Globalization;
using JTUserMessage;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;

namespace SeldaNex
{
    /// <summary>
    /// Summary description for cAnalysisGraphicForm.
    /// </summary>
    public class cAnalysisGraphicForm : SeldaNex.cForm
    {

        #region variables...

        /// <summary>
        /// Graphic type: "A" reads the analysis tree table; "WF" reads the workflow setup table,
        /// widens the design size to 1200, scales button fonts and enables the double-click box
        /// actions.
        /// </summary>
        string s_graphictype = "A";

        /// <summary>
        /// False until SetButtons has created the controls once; later calls to SetButtons only
        /// reposition the controls stored in the hashtables.
        /// </summary>
        bool b_HastablesInitialized = false;
        /// <summary>
        /// While true, checkVertical_EditValueChanging and check_CheckedChanged do nothing, so
        /// programmatic Checked changes during loading, resizing or cascade clearing neither prompt
        /// the user nor write to the dataset.
        /// </summary>
        bool b_datainitializing = false;

        /// <summary>
        /// Workflow node whose NodeCode identifies the running workflow; when null, the
        /// double-click actions and the context menu handler return without doing anything.
        /// </summary>
        WELDEBEX.cNodeType workflownode;

        /// <summary>
        /// Set by every Paint; SizeChanged re-lays out the controls only while it is true.
        /// </summary>
        bool b_painted = true;

        /// <summary>
        /// Maps element id string to cDecisionElement; ButtonBoxes and the four label and check
        /// edit tables use the same keys, and most loops walk these keys and look up the parallel
        /// controls.
        /// </summary>
        Hashtable ElementArray;
        /// <summary>
        /// Rows of the tree or workflow setup table for this category; SetDetPanel builds one
        /// element from each row.
        /// </summary>
        DataTable dt_tre;
        /// <summary>
        /// Element id to the SimpleButton that shows the box; the button's Tag holds its element.
        /// </summary>
        Hashtable ButtonBoxes;
        System.Windows.Forms.Button btnSelected = new System.Windows.Forms.Button();
        /// <summary>
        /// The Horizontal tables hold the check edit and label placed to the right of a "VALG"
        /// button; the vertical tables hold those placed below it.
        /// </summary>
        Hashtable HorizontalLables;
        Hashtable HorizontalCheckedits;
        Hashtable VerticalLables;
        Hashtable verticalChecedits;
        /// <summary>
        /// Category code passed on to cAnalysisGraphicWindow when the form is double-clicked.
        /// </summary>
        string s_analysekategori;
        /// <summary>
        /// Fills the form and hosts every button, check edit and label; connector lines are painted
        /// on its surface in layout_Paint.
        /// </summary>
        DevExpress.XtraLayout.LayoutControl layout;
        /// <summary>
        /// Design-space size in which table coordinates are given; SetDetPanel sets it to 850 x 600
        /// (1200 wide for "WF"), and the scale ratios are actual size divided by these values.
        /// </summary>
        double dbl_initformHeigth = 150;
        double dbl_initformWidth = 150;
        /// <summary>
        /// "Modalt" stops the layout double-click from being hooked, and ReleaseForm checks the
        /// same value so it unhooks only what was hooked.
        /// </summary>
        string s_mode;
        /// <summary>
        /// Cleared while the modal analysis window is open, so a second double-click during that
        /// time opens no further window.
        /// </summary>
        bool b_canopen = true;

        /// <summary>
        /// Gradient and border colours for choice and conclusion boxes in the "FromCode" layout;
        /// ConclusionBoxBorderColor is also used to restore a conclusion box that is no longer
        /// reached.
        /// </summary>
        Color ChoiceBoxRightColor;
        Color ChoiceBoxLeftColor;
        Color ChoiceBoxBorderColor;

        Color ConclusionBoxRightColor;
        Color ConclusionBoxLeftColor;
        Color ConclusionBoxBorderColor;

        /// <summary>
        /// "Default" keeps the standard look, "FromCode" uses the colours set in code, and any
        /// other value is used as a DevExpress skin name; it is read from the GraphicApperance
        /// parameter.
        /// </summary>
        string s_layoutmode = "Default";


        /// <summary>
        /// 1-pixel pen for normal connectors and 3-pixel pen for the branch that matches an
        /// element's CurrentAnswer.
        /// </summary>
        Pen pen_default = new Pen(Color.Black, 1);
        Pen pen_emphasize = new Pen(Color.Black, 3);

        /// <summary>
        /// Filled in by SetButtons from the button font; font_emphasize is the bold variant used to
        /// mark a conclusion box that has been reached.
        /// </summary>
        Font font_default;
        Font font_emphasize;

        /// <summary>
        /// Value code of the conclusion reached, set only by ReadAndSaveCheckEditsHelpForm; it is
        /// null when no answered branch leads to a "KONK" element.
        /// </summary>
        string chosenvalue = null;
        /// <summary>
        /// NodeCode of the calling node when its category is "J", otherwise null; it is passed to
        /// the workflow box checks.
        /// </summary>
        string s_wfrelobject;
        string s_objectid;
        /// <summary>
        /// Current size divided by design size, used to scale every coordinate; for example, a form
        /// 1275 wide gives 1275 / 850 = 1.5.
        /// </summary>
        double dbl_heightratio;
        double dbl_widthration;
        /// <summary>
        /// True until the first Paint has built the controls.
        /// </summary>
        bool b_first = true;
        /// <summary>
        /// Default font size of a new SimpleButton, used as the "WF" button font size when the form
        /// is 1000 wide or less.
        /// </summary>
        float f_initfontsize = 10;

        /// <summary>
        /// Raised for every event finished by a cJTEvent started from a box, before the box is
        /// recoloured.
        /// </summary>
        public event EventHandler jtworkflowitemchanged;

        /// <summary>
        /// Id stored by the caller; the form's own logic works with FormObjectID instead.
        /// </summary>
        public string Objectid
        {
            set { s_objectid = value; }
            get { return s_objectid; }
        }

        /// <summary>
        /// Result of the last ReadAndSaveCheckEditsHelpForm pass; null before any pass and when no
        /// conclusion was reached.
        /// </summary>
        public string ChosenValue
        {
            get { return chosenvalue; }
        }
        #endregion variables...				

        /// <summary>
        /// Removes the handlers that InitializeLayout attached to the layout; Dispose calls it.
        /// </summary>
        private void ReleaseForm()
        {
            //Cleaning up any resources being used...
            if (layout != null)
            {
                layout.Paint -= new PaintEventHandler(layout_Paint);
                if (s_mode != "Modalt")
                {
                    layout.DoubleClick -= new EventHandler(layout_DoubleClick);
                }
            }

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// it's becomes it''s; null gives an empty string.
        /// </summary>
        private static string SqlText(string s_value)
        {
            if (s_value == null)
            {
                return "";
            }
            return s_value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the trimmed text when it parses as a plain invariant-culture decimal, otherwise
        /// the SQL word NULL; for example " -3.5 " gives "-3.5", while "1,000" and "abc" give NULL
        /// because thousands separators and letters are not allowed.
        /// </summary>
        private static string SqlNumber(string s_value)
        {
            decimal d_value;
            if (s_value != null && decimal.TryParse(s_value.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d_value))
            {
                return s_value.Trim();
            }
            return "NULL";
        }

        ///<summary>
        ///Constructor for the AnalysisGraphic without a workflownode, connmode = A
        ///<param name="conn">The connection object to the database that the class works against</param> 
        ///<param name="dbval">The WELDEBEX.cObject object that contains the tables and so on that the class works against</param> 
        ///<param name="s_tablename">The tablename (t163rcm_analyse)</param> 
        ///<param name="s_category">The code for the analysis category</param> 
        ///<param name="b_ro">true if data should be readonly in the GUI</param> 
        ///</summary>
        public cAnalysisGraphicForm(JTDBConn.cDBConn conn, WELDEBEX.cObject dbval, string s_tablename, string s_category, bool b_ro)
            : this(conn, dbval, s_tablename, s_category, b_ro, "", "A", null, null)
        {
        }

        ///<summary>
        ///Constructor for the AnalysisGraphic with a workflownode
        ///<param name="conn">The connection object to the database that the class works against</param> 
        ///<param name="dbval">The WELDEBEX.cObject object that contains the tables and so on that the class works against</param> 
        ///<param name="s_tablename">The tablename (t163rcm_analyse)</param> 
        ///<param name="s_category">The code for the analysis category</param> 
        ///<param name="b_ro">true if data should be readonly in the GUI</param> 
        ///<param name="s_mode_in">The display mode (Modalt disables double click on the layout)</param> 
        ///<param name="s_grtype">The graphic type (A or WF)</param> 
        ///<param name="jtnode">The workflow node sent in for analysis</param> 
        ///<param name="callingobjectnode">The node of the calling object</param> 
        ///</summary>
        public cAnalysisGraphicForm(JTDBConn.cDBConn conn, WELDEBEX.cObject dbval, string s_tablename, string s_category, bool b_ro, string s_mode_in, string s_grtype, cNodeType jtnode, cNodeType callingobjectnode)
        {
            // A cDBException only shows its message and leaves the form alive; any other exception
            // disposes the form.
            try
            {
                // Only a calling node of category "J" is remembered as the related workflow
                // object; in every other case s_wfrelobject stays null.
                if (callingobjectnode != null && callingobjectnode.ObjectCategory == "J")
                {
                    s_wfrelobject = callingobjectnode.NodeCode;
                }
                
                this.workflownode = jtnode;
                s_graphictype = s_grtype;

                //Standard call in all forms...
                formactiveconn = conn;


                s_mode = s_mode_in;

                b_readonly = b_ro;

                // Mutes the check handlers until loading finishes; it is set back to false at the
                // end of the try block.
                this.b_datainitializing = true;

                // The hashtables and the layout must exist before SetDetPanel and the first Paint,
                // which fill and draw on them.
                this.InitializeHashTables();
                this.InitializeLayout(s_mode);

                dbval_object = dbval;
                s_analysekategori = s_category;

                // Identifies the form to the base class: category "ANA", the variant is the
                // analysis category, and the table name selects which save routine runs.
                this.FormCategory = "ANA";
                this.FormObjectVariant = s_category;
                this.FormLevel = 1;
                this.FormObjectTableName = s_tablename;

                // The id column depends on the table: analyse_id, skjemaid, or objectid when that
                // column exists; otherwise FormObjectID is not set here. Rows[0] must exist, since
                // an empty table throws and the generic catch then disposes the form.
                if (s_tablename == "t163rcm_analyse")
                {
                    this.FormObjectID = dbval_object.DSObject.Tables[s_tablename].Rows[0]["analyse_id"].ToString();
                }
                else if (s_tablename == "kvittskjema")
                {
                    this.FormObjectID = dbval_object.DSObject.Tables[s_tablename].Rows[0]["skjemaid"].ToString();
                }
                else if (dbval_object != null && dbval_object.DSObject != null &&
                    dbval_object.DSObject.Tables[s_tablename].Columns.Contains("objectid"))
                {
                    this.FormObjectID = dbval_object.DSObject.Tables[s_tablename].Rows[0]["objectid"].ToString();
                }

                // Both queries filter on kategori = FormObjectVariant with the value quoted
                // through SqlText; the "WF" query also reads the workflow-only columns such as the
                // colour condition, click action, help text and extra colours.
                dt_tre = new DataTable();
                string strSQL = "select id, kategori, tekst_no, tekst_en, tekst_se, tekst_de, tekst_es, tekst_fr, obj_type, obj_verdikode, ja_id, nei_id, koord_x, koord_y, bredde, hoyde, ja_utgang, nei_utgang, oversikt, startboks, farge from t182rcm_besltre where kategori = '" + SqlText(FormObjectVariant) + "'";
                if (this.s_graphictype == "WF")
                {
                    strSQL = "select id, kategori, tekst_no, tekst_en, tekst_se, tekst_de, tekst_es, tekst_fr, obj_type, obj_verdikode, ja_id, nei_id, koord_x, koord_y, bredde, hoyde, eventtekst, ja_utgang, nei_utgang, oversikt, startboks, farge1, farge2, farge3, fargebetingelse, viderebetingelse, videreboxidsjekk, klikkhendelse, hjelpetekst, sqltekst from t271workflow_setup where kategori = '" + SqlText(FormObjectVariant) + "'";
                }
                // GetDataTable returns "OK" on success or error text, and the error text is
                // rethrown as cDBException so the catch below shows it.
                string s_error = formactiveconn.GetDataTable(ref dt_tre, strSQL);
                if (s_error != "OK")
                {
                    throw new cDBException(s_error);
                }

                // Builds the element objects and hooks Paint and SizeChanged; a false result
                // disposes the form.
                if (!this.SetDetPanel())
                {
                    this.Dispose();
                }
                b_datainitializing = false;
            }
            catch (cDBException cdbex)
            {
                cUserMessage.ShowMessage(cdbex.JTMessage);
            }
            catch (Exception ex)
            {
                // "DataNotFound" and "NoPrivilegies" close the form quietly; any other message is
                // shown through ExceptionHandling before the form is disposed.
                if (ex.Message == "DataNotFound")
                {
                    this.Dispose();
                }
                else if (ex.Message == "NoPrivilegies")
                {
                    //Removes the form from the tabbed mdi parent...
                    this.Dispose();
                }
                else
                {
                    cUserMessage.ExceptionHandling(ex);
                    this.Dispose();
                }
            }
        }


        /// <summary>
        /// The first paint computes the scale ratios from the real form size and creates all
        /// controls through SetButtons; later paints only set b_painted. The ratios use Height and
        /// Width, which include the window frame, so they come out slightly above 1 when ClientSize
        /// matches the design size.
        /// </summary>
        private void cAnalysisGraphicForm_Paint(object sender, PaintEventArgs e)
        {
            b_painted = true;
            if (b_first)
            {
                dbl_heightratio = (double)this.Height / dbl_initformHeigth;
                dbl_widthration = (double)this.Width / dbl_initformWidth;
                SetButtons();
                // Brings the buttons above the check edits and labels that share the layout's
                // control collection.
                foreach (string s in ButtonBoxes.Keys)
                {
                    SimpleButton bt = (SimpleButton)ButtonBoxes[s];
                    bt.BringToFront();
                }
                // Repaints the layout so layout_Paint draws the connector lines with the new
                // ratios.
                layout.Refresh();
            }
            b_first = false;
        }


        /// <summary>
        /// Sets the box colours, reads the appearance parameter, and creates the layout that fills
        /// the form.
        /// </summary>
        private void InitializeLayout(string s_mode)
        {
            ConclusionBoxBorderColor = Color.Firebrick;
            ConclusionBoxLeftColor = Color.Firebrick;
            ConclusionBoxRightColor = Color.DarkRed;

            ChoiceBoxBorderColor = Color.SkyBlue;
            ChoiceBoxLeftColor = Color.SkyBlue;
            ChoiceBoxRightColor = Color.SteelBlue;

            // A missing GraphicApperance parameter keeps "Default".
            if (cStartData.GetJTParameter("GraphicApperance") != null)
            {
                s_layoutmode = cStartData.GetJTParameter("GraphicApperance");
            }

            layout = new DevExpress.XtraLayout.LayoutControl();
            layout.Dock = DockStyle.Fill;
            layout.Paint += new PaintEventHandler(layout_Paint);
            if (s_mode != "Modalt")
            {
                layout.DoubleClick += new EventHandler(layout_DoubleClick);
            }
            layout.Root.GroupBordersVisible = false;
            layout.Root.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // "FromCode" draws a flat root group with a WhiteSmoke to SkyBlue gradient; any other
            // non-default value is applied as a DevExpress skin name.
            if (s_layoutmode == "FromCode")
            {
                layout.OptionsView.ShareLookAndFeelWithChildren = false;
                layout.LookAndFeel.Style = LookAndFeelStyle.Flat;
                layout.Root.AppearanceGroup.Options.UseBorderColor = true;
                layout.Root.AppearanceGroup.BorderColor = Color.Transparent;
                layout.Root.AppearanceGroup.BackColor = Color.WhiteSmoke;
                layout.Root.AppearanceGroup.BackColor2 = Color.SkyBlue;
                layout.Root.AppearanceGroup.Options.UseBackColor = true;
                layout.LookAndFeel.UseDefaultLookAndFeel = false;
            }
            else if (s_layoutmode != "Default")
            {
                layout.LookAndFeel.UseDefaultLookAndFeel = false;
                layout.LookAndFeel.SkinName = s_layoutmode;
            }
            this.Controls.Add(layout);
        }


        /// <summary>
        /// Creates empty tables; SetDetPanel and SetButtons fill them with the same id keys.
        /// </summary>
        private void InitializeHashTables()
        {
            ElementArray = new Hashtable();
            ButtonBoxes = new Hashtable();

            HorizontalCheckedits = new Hashtable();
            HorizontalLables = new Hashtable();

            verticalChecedits = new Hashtable();
            VerticalLables = new Hashtable();
        }

        /// <summary>
        /// Swaps in a new dataset and reloads the check state, but only when the new variant equals
        /// this form's category. It reads analyse_id from t163rcm_analyse whatever
        /// FormObjectTableName is, so dbval must contain that table with at least one row.
        /// </summary>
        internal void UpdateData(cObject dbval, string s_newvariant)
        {
            if (s_newvariant == FormObjectVariant)
            {
                b_datainitializing = true;

                dbval_object = dbval;
                this.FormObjectID = dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["analyse_id"].ToString();
                this.InitializeCheckEdits();
                layout.Refresh();
                b_datainitializing = false;
            }
        }

        /// <summary>
        /// The layout covers the whole form, so its double-click is forwarded to the form's
        /// handler.
        /// </summary>
        private void layout_DoubleClick(object sender, EventArgs e)
        {
            this.cAnalysisGraphicForm_DoubleClick(sender, e);
        }

        /// <summary>
        /// Opens the full analysis window modally on the same dbval_object; after the window
        /// closes, the answers are reloaded from that dataset and the lines are repainted.
        /// </summary>
        private void cAnalysisGraphicForm_DoubleClick(object sender, EventArgs e)
        {
            if (b_canopen)
            {
                b_canopen = false;
                cAnalysisGraphicWindow anawin = new cAnalysisGraphicWindow(formactiveconn, dbval_object, "t163rcm_analyse", s_analysekategori, b_readonly);

                anawin.ShowDialog();
                anawin.Dispose();

                anawin = null;
                this.InitializeCheckEdits();
                layout.Refresh();
                b_canopen = true;
            }
        }

        /// <summary>
        /// Writes the current check state into the dataset, using the same three routes as
        /// check_CheckedChanged, chosen by the table name given to the constructor.
        /// </summary>
        public override bool Save()
        {
            bool b_OK = false;

            try
            {
                if (FormObjectTableName == "t163rcm_analyse")
                {
                    ReadAndSaveCheckEdits();
                }
                else if (FormObjectTableName == "kvittskjema")
                {
                    ReadAndSaveCheckEditsSkjema();
                }
                else
                {
                    ReadAndSaveCheckEditsHelpForm();
                }
            }
            catch (Exception)
            {
            }
            return b_OK;
        }

        /// <summary>
        /// Recomputes ChosenValue from the checks without touching any table. Each element's
        /// checked box decides a branch, and when that branch leads to a "KONK" element its
        /// ValueCode becomes the result. If several do, the last one in Hashtable order wins, and
        /// that order is not sorted. The check edits must already exist, that is, SetButtons must
        /// have run.
        /// </summary>
        public void ReadAndSaveCheckEditsHelpForm()
        {
            chosenvalue = null;
            string s_vedlikenr;
            foreach (string s in ElementArray.Keys)
            {
                s_vedlikenr = "";
                CheckEdit chv = (CheckEdit)verticalChecedits[s];
                CheckEdit chh = (CheckEdit)HorizontalCheckedits[s];
                // The vertical check is looked at first; the NO_ or YES_ name prefix, and not the
                // position, decides the answer, because which position means No depends on
                // NoExitDirection.
                if (chv.Checked)
                {
                    if (chv.Name.IndexOf("NO_") > -1)
                    {
                        s_vedlikenr = "NEI";
                    }
                    else
                    {
                        s_vedlikenr = "JA";
                    }
                }
                else if (chh.Checked)
                {
                    if (chh.Name.IndexOf("NO_") > -1)
                    {
                        s_vedlikenr = "NEI";
                    }
                    else
                    {
                        s_vedlikenr = "JA";
                    }
                }
                // Only an answered element is followed to its branch target, and only a "KONK"
                // target sets ChosenValue.
                cDecisionElement de = (cDecisionElement)ElementArray[s];

                if (s_vedlikenr == "JA")
                {
                    if (de.YesElement.Type == "KONK")
                    {
                        chosenvalue = de.YesElement.ValueCode;
                    }
                }
                else if (s_vedlikenr == "NEI")
                {
                    if (de.NoElement.Type == "KONK")
                    {
                        chosenvalue = de.NoElement.ValueCode;
                    }
                }
            }
        }

        /// <summary>
        /// Stores answers in the single kvittskjema row. Each element id s goes to the column
        /// FormObjectVariant + s, and the reached conclusion goes to FormObjectVariant + "0". For
        /// example, variant "AB" and element "3" write column "AB3", and the conclusion goes to
        /// "AB0". Columns that do not exist are skipped.
        /// </summary>
        public void ReadAndSaveCheckEditsSkjema()
        {
            // The conclusion column is cleared first, so it stays DBNull when no answered branch
            // reaches a "KONK" element.
            if (dbval_object.DSObject.Tables["kvittskjema"].Columns.Contains(FormObjectVariant + "0"))
            {
                dbval_object.DSObject.Tables["kvittskjema"].Rows[0][FormObjectVariant + "0"] = DBNull.Value;
            }
            string s_vedlikenr;
            foreach (string s in ElementArray.Keys)
            {
                s_vedlikenr = "";
                CheckEdit chv = (CheckEdit)verticalChecedits[s];
                CheckEdit chh = (CheckEdit)HorizontalCheckedits[s];
                if (chv.Checked)
                {
                    if (chv.Name.IndexOf("NO_") > -1)
                    {
                        s_vedlikenr = "NEI";
                    }
                    else
                    {
                        s_vedlikenr = "JA";
                    }
                }
                else if (chh.Checked)
                {
                    if (chh.Name.IndexOf("NO_") > -1)
                    {
                        s_vedlikenr = "NEI";
                    }
                    else
                    {
                        s_vedlikenr = "JA";
                    }
                }

                // An unanswered element writes an empty string, not DBNull, into its column.
                if (dbval_object.DSObject.Tables["kvittskjema"].Columns.Contains(FormObjectVariant + s))
                {
                    dbval_object.DSObject.Tables["kvittskjema"].Rows[0][FormObjectVariant + s] = s_vedlikenr;
                }
                cDecisionElement de = (cDecisionElement)ElementArray[s];

                if (s_vedlikenr == "JA")
                {
                    if (de.YesElement.Type == "KONK")
                    {
                        if (dbval_object.DSObject.Tables["kvittskjema"].Columns.Contains(FormObjectVariant + "0"))
                        {
                            dbval_object.DSObject.Tables["kvittskjema"].Rows[0][FormObjectVariant + "0"] = de.YesElement.ValueCode;
                        }
                    }
                }
                else if (s_vedlikenr == "NEI")
                {
                    if (de.NoElement.Type == "KONK")
                    {
                        if (dbval_object.DSObject.Tables["kvittskjema"].Columns.Contains(FormObjectVariant + "0"))
                        {
                            dbval_object.DSObject.Tables["kvittskjema"].Rows[0][FormObjectVariant + "0"] = de.NoElement.ValueCode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the decision rows of t167rcm_beslutn for this analysis, where nr is the element
        /// id and nr 0 holds the conclusion, and copies the conclusion to anb_vedltype. It then
        /// keeps a maintenance row with vedltilt_id 0 in rcm_vedltilt in step with that conclusion.
        /// </summary>
        public void ReadAndSaveCheckEdits()
        {

            //Removing some old stuff...
            DataRow[] dra_stop = dbval_object.DSObject.Tables["t167rcm_beslutn"].Select("nr = " + 0);
            // The old conclusion row is deleted up front. DataTable.Select returns only current
            // rows, so later lookups of nr 0 do not see it, and a reached conclusion adds a fresh
            // row.
            if (dra_stop.Length > 0)
            {
                DataRow dr_del = dra_stop[0];
                dr_del.Delete();
            }
            dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["anb_vedltype"] = System.DBNull.Value;

            string s_vedlikenr;
            foreach (string s in ElementArray.Keys)
            {
                s_vedlikenr = "";
                CheckEdit chv = (CheckEdit)verticalChecedits[s];
                CheckEdit chh = (CheckEdit)HorizontalCheckedits[s];
                if (chv.Checked)
                {
                    if (chv.Name.IndexOf("NO_") > -1)
                    {
                        s_vedlikenr = "NEI";
                    }
                    else
                    {
                        s_vedlikenr = "JA";
                    }
                }
                else if (chh.Checked)
                {
                    if (chh.Name.IndexOf("NO_") > -1)
                    {
                        s_vedlikenr = "NEI";
                    }
                    else
                    {
                        s_vedlikenr = "JA";
                    }
                }
                // An answered element updates its existing row or adds a new one keyed by
                // analyse_id and nr; the filter "nr = " + s assumes numeric ids.
                if (s_vedlikenr != "")
                {
                    DataRow[] dr_old = dbval_object.DSObject.Tables["t167rcm_beslutn"].Select("nr = " + s);
                    if (dr_old.Length > 0)
                    {
                        DataRow dr_modify = dr_old[0];
                        dr_modify["svar"] = s_vedlikenr;
                    }
                    else
                    {
                        DataRow dr_new = dbval_object.DSObject.Tables["t167rcm_beslutn"].NewRow();
                        dr_new["analyse_id"] = FormObjectID;
                        dr_new["nr"] = s;
                        dr_new["svar"] = s_vedlikenr;
                        dbval_object.DSObject.Tables["t167rcm_beslutn"].Rows.Add(dr_new);
                    }
                }
                else
                {
                    // An unanswered element has its row deleted, so cleared branches leave no
                    // stale answers.
                    DataRow[] dra_del = dbval_object.DSObject.Tables["t167rcm_beslutn"].Select("nr = " + s);
                    if (dra_del.Length > 0)
                    {
                        DataRow dr_del = dra_del[0];
                        dr_del.Delete();
                    }
                }

                cDecisionElement de = (cDecisionElement)ElementArray[s];

                // When the chosen branch ends at a "KONK" element, its ValueCode is stored both in
                // row nr 0 and in anb_vedltype; if several branches do, the last one visited wins.
                if (s_vedlikenr == "JA")
                {
                    if (de.YesElement.Type == "KONK")
                    {
                        DataRow[] dra_stopc = dbval_object.DSObject.Tables["t167rcm_beslutn"].Select("nr = " + 0);
                        if (dra_stopc.Length > 0)
                        {
                            DataRow dr_modify = dra_stopc[0];
                            dr_modify["svar"] = de.YesElement.ValueCode;
                        }
                        else
                        {
                            DataRow dr_new = dbval_object.DSObject.Tables["t167rcm_beslutn"].NewRow();
                            dr_new["analyse_id"] = FormObjectID;
                            dr_new["nr"] = 0;
                            dr_new["svar"] = de.YesElement.ValueCode;
                            dbval_object.DSObject.Tables["t167rcm_beslutn"].Rows.Add(dr_new);
                        }
                        dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["anb_vedltype"] = de.YesElement.ValueCode;
                    }
                }
                else if (s_vedlikenr == "NEI")
                {
                    if (de.NoElement.Type == "KONK")
                    {
                        DataRow[] dra_stopa = dbval_object.DSObject.Tables["t167rcm_beslutn"].Select("nr = " + 0);
                        if (dra_stopa.Length > 0)
                        {
                            DataRow dr_modify = dra_stopa[0];
                            dr_modify["svar"] = de.NoElement.ValueCode;
                        }
                        else
                        {
                            DataRow dr_new = dbval_object.DSObject.Tables["t167rcm_beslutn"].NewRow();
                            dr_new["analyse_id"] = FormObjectID;
                            dr_new["nr"] = 0;
                            dr_new["svar"] = de.NoElement.ValueCode;
                            dbval_object.DSObject.Tables["t167rcm_beslutn"].Rows.Add(dr_new);
                        }
                        dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["anb_vedltype"] = de.NoElement.ValueCode;
                    }
                }
            }

            // With no maintenance rows, a row with vedltilt_id 0 and valgtype "B" is created, and
            // the interval and downtime fields are copied from the analysis row. Afterwards only
            // vedltype of row 0 is refreshed; if the table has rows but none with id 0, nothing is
            // changed.
            if (dbval_object.DSObject.Tables["rcm_vedltilt"].Rows.Count == 0)
            {
                DataRow dw1 = dbval_object.DSObject.Tables["rcm_vedltilt"].NewRow();
                dw1["vedltilt_id"] = 0;
                dw1["vedltype"] = dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["anb_vedltype"];
                dw1["interv"] = dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["interv"];
                dw1["interv_enh"] = dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["interv_enh"];
                dw1["nedetid"] = dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["nedetid"];
                dw1["nedetid_enh"] = dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["nedetid_enh"];
                dw1["valgtype"] = "B";
                dbval_object.DSObject.Tables["rcm_vedltilt"].Rows.Add(dw1);
            }
            else
            {
                DataRow[] dw2 = dbval_object.DSObject.Tables["rcm_vedltilt"].Select("vedltilt_id = 0");
                if (dw2.Length > 0)
                {
                    dw2[0]["vedltype"] = dbval_object.DSObject.Tables["t163rcm_analyse"].Rows[0]["anb_vedltype"];
                    dw2[0].EndEdit();
                }
            }

        }



        /// <summary>
        /// Sets the form size and builds the decision elements from the tree table.
        /// <returns>bool if it all went ok</returns>
        /// </summary>
        protected override bool SetDetPanel()
        {

            // Fixes the design size that table coordinates refer to and sizes the client area to
            // it, before the resize and paint handlers are attached, so this initial sizing does
            // not trigger a relayout.
            dbl_initformHeigth = 600;
            dbl_initformWidth = 850;

            if (s_graphictype == "WF")
            {
                dbl_initformWidth = 1200;
            }
            this.ClientSize = new System.Drawing.Size(Convert.ToInt32(dbl_initformWidth), Convert.ToInt32(dbl_initformHeigth));

            // Adds one element per row and then relinks every element to its Yes and No targets.
            // Targets whose rows are not yet added come back null from the Hashtable and are
            // filled in on a later pass. For example, row 1 with ja_id 2 gets YesElement null at
            // first, and it is linked once row 2 exists, so the pass after the last row links
            // everything. A duplicate id makes Hashtable.Add throw.
            foreach (DataRow ddr in dt_tre.Rows)
            {
                string id = ddr["id"].ToString();
                cDecisionElement cDe = new cDecisionElement(ddr);
                ElementArray.Add(id, cDe);

                foreach (string s in ElementArray.Keys)
                {
                    cDecisionElement kr = (cDecisionElement)ElementArray[s];
                    kr.YesElement = (cDecisionElement)ElementArray[kr.YesID];
                    kr.NoElement = (cDecisionElement)ElementArray[kr.NoID];
                }
            }
            // Hooked only after the elements exist, because both handlers walk ElementArray.
            this.SizeChanged += new EventHandler(cDecisionTree_SizeChanged);
            this.Paint += new PaintEventHandler(cAnalysisGraphicForm_Paint);
            return true;
        }

        /// <summary>
        /// On each resize after a paint, recomputes the ratios, repaints the lines and moves the
        /// existing controls through SetButtons; b_datainitializing is set for the duration so any
        /// check events raised while moving are ignored.
        /// </summary>
        private void cDecisionTree_SizeChanged(object sender, EventArgs e)
        {
            if (b_painted)
            {
                this.b_datainitializing = true;
                dbl_heightratio = (double)this.Height / dbl_initformHeigth;
                dbl_widthration = (double)this.Width / dbl_initformWidth;
                layout.Refresh();
                SetButtons();
                foreach (string s in ButtonBoxes.Keys)
                {
                    SimpleButton bt = (SimpleButton)ButtonBoxes[s];
                    bt.BringToFront();
                }
                this.b_datainitializing = false;
            }
        }

        /// <summary>
        /// Draws the connectors of every element onto the layout's surface; the button controls are
        /// drawn by themselves.
        /// </summary>
        private void layout_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            foreach (string s in ElementArray.Keys)
            {
                cDecisionElement current = (cDecisionElement)ElementArray[s];
                CalculateLine(ref g, current);
            }
        }

        private void pan_Paint(object sender, PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }


        /// <summary>
        /// Single place where a connector segment is drawn; callers pass coordinates that are
        /// already scaled.
        /// </summary>
        private void DrawLine(ref Graphics dc, Pen pen, int p, int p_4, int p_5, int p_6)
        {
            dc.DrawLine(pen, p, p_4, p_5, p_6);
        }

        /// <summary>
        /// "VALG" elements get Yes/No connectors with answer emphasis, "FLOW", "STRT" and "END" get
        /// arrowed workflow connectors, and other types, such as "KONK", draw none.
        /// </summary>
        private void CalculateLine(ref Graphics dc, cDecisionElement current)
        {
            if (current.Type == "VALG")
            {
                CalculateLineAnswerBox(ref dc, current);
            }
            else if (current.Type == "FLOW" || current.Type == "STRT" || current.Type == "END")
            {
                CalculateLineWorkFlowBox(ref dc, current);
            }
        }

        /// <summary>
        /// Draws both exits of a choice box, using the thick pen for the branch that matches
        /// CurrentAnswer. With NoExitDirection "H" the No exit runs sideways and the Yes exit
        /// downwards; otherwise the roles swap. Coordinates are scaled and floored: with a width
        /// ratio of 1.5, NoStartX 100 and NoStopX 200 become 150 and 300.
        /// </summary>
        private void CalculateLineAnswerBox(ref Graphics dc, cDecisionElement current)
        {
            Pen pen = this.pen_default;
            if (current.NoExitDirection == "H")
            {
                if (current.CurrentAnswer == "NEI")
                {
                    pen = this.pen_emphasize;
                }
                else
                {
                    pen = this.pen_default;
                }
                // Equal Y means a single straight line; otherwise there are three segments: across
                // to 8 pixels short of the stop X, down or up, and the last 8 pixels across into
                // the target (292 to 300 in the example above).
                if (current.NoStartYCoordinate == current.NoStopYCoordinate)
                {
                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                }
                else
                {
                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio));

                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                }

                if (current.CurrentAnswer == "JA")
                {
                    pen = this.pen_emphasize;
                }
                else
                {
                    pen = this.pen_default;
                }
                // A downward exit with equal X is a single vertical line.
                if (current.YesStartXCoordinate == current.YesStopXCoordinate)
                {
                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                }
                else
                {
                    // Toward a conclusion, a target more than 20 design units lower gets an L
                    // shape, down and then across. For example, start Y 100 and stop Y 130 (130 >
                    // 120) gives the L, while stop Y 110 gives the four-segment route that drops
                    // 28 pixels before turning.
                    if (current.YesElement != null && current.YesElement.Type == "KONK")
                    {
                        if (current.YesStopYCoordinate > current.YesStartYCoordinate + 20)
                        {
                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                        }
                        else
                        {
                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio) + 28);

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio) + 28,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio) + 28);

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio) + 28,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                        }
                    }
                    else
                    {
                        // Toward any other box, the route goes down to 8 pixels above the stop
                        // point, across to the stop X, and 8 pixels down into the target's top.
                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                    }
                }
            }
            else
            {
                // NoExitDirection other than "H": the Yes exit runs sideways and the No exit
                // downwards, with the same routing rules mirrored.
                if (current.CurrentAnswer == "JA")
                {
                    pen = this.pen_emphasize;
                }
                else
                {
                    pen = this.pen_default;
                }
                if (current.YesStartYCoordinate == current.YesStopYCoordinate)
                {
                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                }
                else
                {
                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio));

                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                    (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                }

                if (current.CurrentAnswer == "NEI")
                {
                    pen = this.pen_emphasize;
                }
                else
                {
                    pen = this.pen_default;
                }
                if (current.NoStartXCoordinate == current.NoStopXCoordinate)
                {
                    this.DrawLine(ref dc, pen,
                    (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                    (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                    (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                }
                else
                {
                    if (current.NoElement != null && current.NoElement.Type == "KONK")
                    {
                        // The threshold here is 28 design units; a target at most that far below
                        // gets the four-segment route with its fixed 28-pixel drop.
                        if (current.NoStopYCoordinate > current.NoStartYCoordinate + 28)
                        {
                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                        }
                        else
                        {
                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio) + 28);

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio) + 28,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio) + 28);

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio) + 28,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                            this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                        }
                    }
                    else
                    {
                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                    }
                }
            }
        }

        /// <summary>
        /// Draws the workflow arrows of a box, always with the default pen. Nothing is drawn when
        /// YesID is empty, not even the No exit. Each exit ends in a filled triangle whose tip is
        /// at the stop point: "V" points down and "H" points right. For example, a stop point of
        /// (300,200) with "V" gives the corners (295,195), (305,195) and (300,200).
        /// </summary>
        private void CalculateLineWorkFlowBox(ref Graphics dc, cDecisionElement current)
        {
            if (current.YesID.Length > 0)
            {
                Pen pen = this.pen_default;
                SolidBrush brush = new SolidBrush(Color.Black);
                if (current.YesExitDirection == "V")
                {
                    // Vertical exit: a straight line when the X values match, otherwise down to 8
                    // pixels above the target, across, and the last 8 pixels down.
                    if (current.YesStartXCoordinate == current.YesStopXCoordinate)
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                        Point pt = new Point((int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                        Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X + 5, pt.Y - 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                    else
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                        Point pt = new Point((int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                        Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X + 5, pt.Y - 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                }
                else if (current.YesExitDirection == "H")
                {
                    // Horizontal exit: a straight line when the Y values match, otherwise across
                    // to 8 pixels short, vertically, and the last 8 pixels across; the arrowhead
                    // points right.
                    if (current.YesStartYCoordinate == current.YesStopYCoordinate)
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                        Point pt = new Point((int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                        Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X - 5, pt.Y + 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                    else
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.YesStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                        (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio));

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.YesStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));

                        Point pt = new Point((int)Math.Floor(current.YesStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.YesStopYCoordinate * this.dbl_heightratio));
                        Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X - 5, pt.Y + 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                }
                // The No exit follows the same rules; exit directions other than "V" and "H" draw
                // nothing.
                if (current.NoExitDirection == "V")
                {
                    if (current.NoStartXCoordinate == current.NoStopXCoordinate)
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                    Point pt = new Point((int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                    Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X + 5, pt.Y - 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                    else
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8);

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio) - 8,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                        Point pt = new Point((int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                        Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X + 5, pt.Y - 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                }
                else if (current.NoExitDirection == "H")
                {
                    if (current.NoStartYCoordinate == current.NoStopYCoordinate)
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                        Point pt = new Point((int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                        Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X - 5, pt.Y + 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                    else
                    {
                        this.DrawLine(ref dc, pen,
                        (int)Math.Floor(current.NoStartXCoordinate * this.dbl_widthration),
                        (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                        (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                        (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio));

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.NoStartYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                        this.DrawLine(ref dc, pen,
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration) - 8,
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio),
                            (int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration),
                            (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));

                        Point pt = new Point((int)Math.Floor(current.NoStopXCoordinate * this.dbl_widthration), (int)Math.Floor(current.NoStopYCoordinate * this.dbl_heightratio));
                        Point[] points ={
                                            new Point(pt.X - 5, pt.Y - 5),
                                            new Point(pt.X - 5, pt.Y + 5),
                                            new Point(pt.X, pt.Y)
                                        };
                        dc.DrawPolygon(pen, points);
                        dc.FillPolygon(brush, points);
                    }
                }
            }
        }

        /// <summary>
        /// Places one button per element at scaled design coordinates. On the first call it creates
        /// the button, labels and check edits, styles them and stores them by id. Later calls fetch
        /// them from the hashtables and only reposition and recolour. The final
        /// InitializeCheckEdits runs only on the first call.
        /// </summary>
        private void SetButtons()
        {
            LabelControl l = new LabelControl();
            // The labels get a bold font one point smaller than a default LabelControl's font.
            Font font = l.Font;

            Font font2 = new Font(font.FontFamily.Name, font.Size - 1, FontStyle.Bold);
            foreach (string s in ElementArray.Keys)
            {
                SimpleButton mem;
                cDecisionElement cur = null;
                LabelControl ll = null;
                LabelControl lr = null;
                CheckEdit cHor = null;
                CheckEdit cVer = null;

                // Creation path: the button's Tag links it to its element, and the menu's Tag
                // links the menu to its button, which is how the menu handler finds the element.
                if (b_HastablesInitialized == false)
                {
                    cur = (cDecisionElement)ElementArray[s];
                    mem = new SimpleButton();
                    f_initfontsize = mem.Font.Size;
                    mem.Tag = cur;
                    mem.DoubleClick += new System.EventHandler(mem_DoubleClick);
                    ContextMenuStrip menu = new ContextMenuStrip();
                    mem.ContextMenuStrip = menu;
                    ToolStripMenuItem histitem = new ToolStripMenuItem(cJTApplicationText.GetUserMessage("SHOWWFCOMMENT"));
                    histitem.Tag = "ShowHistory";
                    menu.Items.Add(histitem);
                    menu.Tag = mem;
                    menu.ItemClicked += new ToolStripItemClickedEventHandler(stat_con_men_ItemClicked);
                    // Reassigned for every element from a fresh button, so it ends up as the
                    // default button font used to reset conclusion boxes.
                    font_default = mem.Font;
                    font_emphasize = new Font(font_default.FontFamily, font_default.Size, FontStyle.Bold);
                    ButtonBoxes.Add(s, mem);

                    ll = new LabelControl();
                    HorizontalLables.Add(s, ll);

                    cHor = new CheckEdit();
                    // In read-only mode the check edits get no handlers and stay disabled, so no
                    // answers can be changed or written.
                    if (!b_readonly)
                    {
                        cHor.CheckedChanged += new EventHandler(check_CheckedChanged);
                        cHor.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(checkVertical_EditValueChanging);
                    }
                    else
                    {
                        cHor.Enabled = false;
                    }
                    HorizontalCheckedits.Add(s, cHor);

                    cVer = new CheckEdit();
                    if (!b_readonly)
                    {
                        cVer.CheckedChanged += new EventHandler(check_CheckedChanged);
                        cVer.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(checkVertical_EditValueChanging);
                    }
                    else
                    {
                        cVer.Enabled = false;
                    }
                    verticalChecedits.Add(s, cVer);

                    lr = new LabelControl();
                    VerticalLables.Add(s, lr);
                    // "FromCode" gives choice boxes the sky-blue gradient and transparent,
                    // borderless check edits and labels; any other non-default mode applies the
                    // skin name to every control.
                    if (s_layoutmode != "Default")
                    {
                        if (s_layoutmode == "FromCode")
                        {
                            mem.BorderStyle = BorderStyles.Flat;
                            mem.Appearance.BorderColor = this.ChoiceBoxBorderColor;
                            mem.Appearance.BackColor = this.ChoiceBoxLeftColor;
                            mem.Appearance.BackColor2 = this.ChoiceBoxRightColor;

                            ll.BorderStyle = BorderStyles.NoBorder;
                            ll.BackColor = Color.Transparent;
                            ll.Appearance.Options.UseBackColor = true;
                            ll.LookAndFeel.UseDefaultLookAndFeel = false;

                            cHor.BorderStyle = BorderStyles.NoBorder;
                            cHor.BackColor = Color.Transparent;
                            cHor.LookAndFeel.Style = LookAndFeelStyle.Style3D;
                            cHor.LookAndFeel.UseDefaultLookAndFeel = false;

                            cVer.BorderStyle = BorderStyles.NoBorder;
                            cVer.BackColor = Color.Transparent;
                            cVer.LookAndFeel.Style = LookAndFeelStyle.Style3D;
                            cVer.LookAndFeel.UseDefaultLookAndFeel = false;

                            lr.BorderStyle = BorderStyles.NoBorder;
                            lr.BackColor = Color.Transparent;
                            lr.Appearance.Options.UseBackColor = true;
                            lr.LookAndFeel.UseDefaultLookAndFeel = false;
                        }
                        else
                        {
                            mem.LookAndFeel.UseDefaultLookAndFeel = false;
                            mem.LookAndFeel.SkinName = s_layoutmode;

                            ll.LookAndFeel.UseDefaultLookAndFeel = false;
                            ll.LookAndFeel.SkinName = s_layoutmode;
                            cHor.LookAndFeel.UseDefaultLookAndFeel = false;
                            cHor.LookAndFeel.SkinName = s_layoutmode;
                            cVer.LookAndFeel.UseDefaultLookAndFeel = false;
                            cVer.LookAndFeel.SkinName = s_layoutmode;
                            lr.LookAndFeel.UseDefaultLookAndFeel = false;
                            lr.LookAndFeel.SkinName = s_layoutmode;
                        }
                    }
                }
                else
                {
                    cur = (cDecisionElement)ElementArray[s];
                    mem = (SimpleButton)ButtonBoxes[s];
                    ll = (LabelControl)HorizontalLables[s];
                    lr = (LabelControl)VerticalLables[s];
                    cHor = (CheckEdit)HorizontalCheckedits[s];
                    cVer = (CheckEdit)verticalChecedits[s];
                }
                // Scales the design rectangle; for example, XCoordinate 40 at ratio 1.5 gives Left
                // 60.
                mem.Left = (int)Math.Floor(cur.XCoordinate * this.dbl_widthration);
                mem.Top = (int)Math.Floor(cur.YCoordinate * this.dbl_heightratio);
                mem.Width = (int)Math.Floor(cur.Width * this.dbl_widthration);
                mem.Height = (int)Math.Floor(cur.Height * this.dbl_heightratio);
                mem.TabStop = false;

                Font ft = mem.Font;
                float fl2 = ft.Size;

                // The font size starts from the default and steps up with form width: above 1000
                // gives 13, above 1100 gives 14, up to 17 above 1400. Each later test overrides
                // the earlier one, so a width of 1250 gives 15. The size is applied only in "WF"
                // mode.
                fl2 = f_initfontsize;

                if (this.Width > Convert.ToInt32(1000))
                {
                    fl2 = 13;
                }
                if (this.Width > Convert.ToInt32(1100))
                {
                    fl2 = 14;
                }
                if (this.Width > Convert.ToInt32(1200))
                {
                    fl2 = 15;
                }
                if (this.Width > Convert.ToInt32(1300))
                {
                    fl2 = 16;
                }
                if (this.Width > Convert.ToInt32(1400))
                {
                    fl2 = 17;
                }
                if (s_graphictype == "WF")
                {
                    Font font_new1 = new Font(font.FontFamily.Name, fl2);
                    mem.Font = font_new1;
                }

                mem.Text = cur.Text;

                // The tooltip shows the help text when there is one, otherwise the box text.
                if (cur.HjelpeTekst != null && cur.HjelpeTekst.Length > 0)
                {
                    mem.ToolTip = cur.HjelpeTekst;
                }
                else
                {
                    mem.ToolTip = cur.Text;
                }
                // A choice box gets one check edit to its right at its vertical middle and one
                // below it. With Top 100 and Height 40 the middle is 120, so the right check's Top
                // is 111.
                if (cur.Type == "VALG")
                {
                    Double dbmiddle = mem.Top + (mem.Height / 2);
                    int mem_middle = (int)Math.Floor(dbmiddle);

                    // The name prefix, NO_ or YES_, is what the read and validate code uses to
                    // tell the answer; NoExitDirection "H" makes the right-hand check the No
                    // answer.
                    if (cur.NoExitDirection == "H")
                    {
                        cHor.Name = "NO_" + cur.ID;
                        ll.Text = cJTApplicationText.GetUserMessage("NO").ToUpper();
                        ll.ForeColor = Color.Red;
                    }
                    else
                    {
                        cHor.Name = "YES_" + cur.ID;
                        ll.Text = cJTApplicationText.GetUserMessage("YES").ToUpper();
                        ll.ForeColor = Color.Green;
                    }

                    cHor.Properties.Caption = "";
                    cHor.Properties.CheckStyle = CheckStyles.Standard;
                    // Both checks of an element share a radio group index equal to the element id,
                    // so checking one unchecks the other; the id must be an integer for
                    // Convert.ToInt32.
                    cHor.Properties.RadioGroupIndex = System.Convert.ToInt32(cur.ID);
                    cHor.Margin = new System.Windows.Forms.Padding(0);
                    cHor.Size = new System.Drawing.Size(18, 20);
                    cHor.Left = mem.Right + 6;
                    cHor.Top = mem_middle - 9;
                    cHor.Tag = cur;

                    ll.Top = cHor.Bottom;
                    ll.Left = cHor.Left + 2;
                    ll.Font = font2;

                    // NoExitDirection "V" makes the lower check the No answer; with any value
                    // other than "H" or "V", both checks are named YES_.
                    if (cur.NoExitDirection == "V")
                    {
                        cVer.Name = "NO_" + cur.ID;
                        lr.Text = cJTApplicationText.GetUserMessage("NO").ToUpper();
                        lr.ForeColor = Color.Red;
                    }
                    else
                    {
                        cVer.Name = "YES_" + cur.ID;
                        lr.Text = cJTApplicationText.GetUserMessage("YES").ToUpper();
                        lr.ForeColor = Color.Green;
                    }

                    cVer.Properties.Caption = "";
                    cVer.Properties.CheckStyle = CheckStyles.Standard;
                    cVer.Properties.RadioGroupIndex = System.Convert.ToInt32(cur.ID);
                    cVer.Margin = new System.Windows.Forms.Padding(0);
                    cVer.Size = new System.Drawing.Size(18, 20);
                    // The lower check sits under the scaled box midpoint, moved 8 pixels left so
                    // the 18-pixel-wide check is roughly centred.
                    cVer.Left = (int)Math.Floor(cur.MidpointWidth * this.dbl_widthration) - 8;
                    cVer.Top = mem.Bottom + 6;
                    cVer.Tag = cur;

                    lr.Top = cVer.Top + 2;
                    lr.Left = cVer.Right;
                    lr.Font = font2;

                    layout.Controls.Add(cHor);
                    layout.Controls.Add(ll);
                    layout.Controls.Add(cVer);
                    layout.Controls.Add(lr);
                }
                else if (s_layoutmode == "FromCode")
                {
                    if (cur.Farge != null && cur.Farge.Length > 0)
                    {
                        ColorConverter convert = new System.Drawing.ColorConverter();
                        Color kcol = (Color)convert.ConvertFromString(cur.Farge);
                        mem.Appearance.BorderColor = kcol;
                        mem.Appearance.BackColor = kcol;
                        mem.Appearance.BackColor2 = kcol;
                    }
                    else
                    {
                        mem.Appearance.BorderColor = this.ConclusionBoxBorderColor;
                        mem.Appearance.BackColor = this.ConclusionBoxLeftColor;
                        mem.Appearance.BackColor2 = this.ConclusionBoxRightColor;
                    }
                }
                // Workflow boxes are green when their colour condition holds and white otherwise.
                // Farge then replaces all three colours, Farge1 only the second gradient colour,
                // and Farge2 only the border; later settings win.
                if (cur.Type == "FLOW")
                {
                    if (CheckColorChoice(cur))
                    {
                        mem.BorderStyle = BorderStyles.Flat;
                        mem.Appearance.BorderColor = Color.LightGreen;
                        mem.Appearance.BackColor = Color.LightGreen;
                        mem.Appearance.BackColor2 = Color.Green;
                    }
                    else
                    {
                        mem.BorderStyle = BorderStyles.Flat;
                        mem.Appearance.BorderColor = Color.White;
                        mem.Appearance.BackColor = Color.White;
                        mem.Appearance.BackColor2 = Color.LightGray;
                    }
                    if (cur.Farge != null && cur.Farge.Length > 0)
                    {
                        ColorConverter convert = new System.Drawing.ColorConverter();
                        Color bco = (Color)convert.ConvertFromString(cur.Farge);
                        mem.Appearance.BorderColor = bco;
                        mem.Appearance.BackColor = bco;
                        mem.Appearance.BackColor2 = bco;
                    }
                    if (cur.Farge1 != null && cur.Farge1.Length > 0)
                    {
                        ColorConverter convert = new System.Drawing.ColorConverter();
                        Color nc = (Color)convert.ConvertFromString(cur.Farge1);
                        mem.Appearance.BackColor2 = nc;
                    }
                    if (cur.Farge2 != null && cur.Farge2.Length > 0)
                    {
                        ColorConverter convert = new System.Drawing.ColorConverter();
                        Color nc = (Color)convert.ConvertFromString(cur.Farge2);
                        mem.Appearance.BorderColor = nc;
                    }
                }
                else if (cur.Type == "STRT")
                {
                    mem.BorderStyle = BorderStyles.Flat;
                    mem.Appearance.BorderColor = Color.Green;
                    mem.Appearance.BackColor = Color.White;
                    mem.Appearance.BackColor2 = Color.LightGray;
                }
                else if (cur.Type == "END")
                {
                    mem.BorderStyle = BorderStyles.Flat;
                    mem.Appearance.BorderColor = Color.Red;
                    mem.Appearance.BackColor = Color.White;
                    mem.Appearance.BackColor2 = Color.LightGray;
                }
                layout.Controls.Add(mem);
            }
            // After the first build, loads the saved answers into the new check edits and switches
            // later calls to the reuse path.
            if (b_HastablesInitialized == false)
            {
                InitializeCheckEdits();
                b_HastablesInitialized = true;
            }
        }

        private void stat_con_men_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu's Tag holds its button, and the button's Tag holds the element. Both are
            // set when the controls are built. This handler does nothing without a workflow
            // node, although the menu is attached in every mode.
            cDecisionElement current = (cDecisionElement)((SimpleButton)((ContextMenuStrip)sender).Tag).Tag;
            if (this.workflownode == null)
            {
                return;
            }
            string boxid = current.ID;
            string wfid = this.workflownode.NodeCode;

            // A copy of the button, with the same text, colours and size, is handed to the comment
            // dialog; after the dialog closes, the real button is recoloured from a fresh colour
            // condition check.
            SimpleButton btn = (SimpleButton)((ContextMenuStrip)(sender)).Tag;
            SimpleButton btn2 = new SimpleButton();
            btn2.Text = btn.Text;
            btn2.BorderStyle = btn.BorderStyle;
            btn2.Appearance.BorderColor = btn.Appearance.BorderColor;
            btn2.Appearance.BackColor = btn.Appearance.BackColor;
            btn2.Appearance.BackColor2 = btn.Appearance.BackColor2;
            btn2.Size = ((SimpleButton)((ContextMenuStrip)(sender)).Tag).Size;
            cJTAddWorkFlowComment frm = new cJTAddWorkFlowComment(this.formactiveconn, wfid, boxid, current.Text, btn2);
            frm.ShowDialog();

            if (this.CheckColorChoice(current))
            {
                btn.BorderStyle = BorderStyles.Flat;
                btn.Appearance.BorderColor = Color.LightGreen;
                btn.Appearance.BackColor = Color.LightGreen;
                btn.Appearance.BackColor2 = Color.Green;
            }
            else
            {
                btn.BorderStyle = BorderStyles.Flat;
                btn.Appearance.BorderColor = Color.White;
                btn.Appearance.BackColor = Color.White;
                btn.Appearance.BackColor2 = Color.LightGray;
            }
        }

        /// <summary>
        /// In "WF" mode, runs the action configured for a workflow box when it is double-clicked,
        /// once cWorkFlow.CheckWorkFlowBox allows the box. Database errors and any other exceptions
        /// are shown as messages.
        /// </summary>
        private void mem_DoubleClick(object sender, EventArgs e)
        {
            string s_err = "OK";

            try
            {
                if (this.s_graphictype == "WF")
                {
                    if (((SimpleButton)sender).Tag != null && this.workflownode != null)
                    {
                        cDecisionElement current = (cDecisionElement)((SimpleButton)(sender)).Tag;

                        // The box check receives all elements and the related object, so whether a
                        // box may proceed can depend on other boxes.
                        bool b_ok = cWorkFlow.CheckWorkFlowBox(true, this.formactiveconn, this.workflownode.NodeCode, this.s_wfrelobject, ElementArray, current, null);

                        if (b_ok)
                        {
                            //klikkfeatures begins here....
                            string boxid = current.ID;
                            string wfid = this.workflownode.NodeCode;
                            string s_tag = current.KlikkHendelse;

                            // A click action of the form "BOXID:<id>" redirects the box to another
                            // id and leaves no action tag; Substring(6) drops the six-character
                            // prefix, so "BOXID:12" gives box "12".
                            if (s_tag.StartsWith("BOXID:"))
                            {
                                boxid = s_tag.Substring(6);
                                s_tag = "";
                            }

                            DataSet ds_data = new DataSet();
                            // Reads the stored row of this box. Non-numeric ids become NULL
                            // through SqlNumber, which matches no row, so the click tag is used.
                            s_err = formactiveconn.GetDataSet(ref ds_data, "t272workflow_data", "select status, rel_kategori, rel_objectid from t272workflow_data where workflow_id = " + SqlNumber(wfid) + " and nr = " + SqlNumber(boxid));
                            if (s_err != "OK")
                            {
                                throw new cDBException(s_err);
                            }

                            string s_obj = "";
                            cNodeType cn = null;
                            if (ds_data.Tables["t272workflow_data"].Rows.Count > 0)
                            {
                                DataRow dr = null;
                                string s_kat = ds_data.Tables["t272workflow_data"].Rows[0]["rel_kategori"].ToString();
                                string s_id = ds_data.Tables["t272workflow_data"].Rows[0]["rel_objectid"].ToString();
                                // A box with a related object stored opens that object with the
                                // "Get" event, instead of running its configured click action.
                                if (s_kat.Length > 0 || s_id.Length > 0)
                                {
                                    cObject.GetObjectData(this.formactiveconn, s_id, ref dr, true, "", s_kat);
                                    if (dr != null)
                                    {
                                        cn = new cNodeType(this.formactiveconn, dr, dr.Table.TableName);

                                        if (cn != null)
                                        {
                                            s_obj = "Get";
                                        }
                                    }
                                }
                            }
                            // Without a stored related object, the click tag is the action, and
                            // the workflow node itself is the event target.
                            if (s_obj.Length == 0)
                            {
                                //til før aksjonen ble lagt inn på boksen - concluded...
                                s_obj = s_tag;
                                cn = this.workflownode;
                            }

                            // Both actions open the comment dialog and then recolour the box;
                            // "CloseWF" additionally sets status 'L' on this box's row and on the
                            // t142mottak rows of the workflow, recording the current user and the
                            // database time.
                            if (s_obj == "AddWorkFlowComment" || s_obj == "CloseWF")
                            {
                                SimpleButton btn = (SimpleButton)sender;
                                SimpleButton btn2 = new SimpleButton();
                                btn2.Text = btn.Text;
                                btn2.BorderStyle = btn.BorderStyle;
                                btn2.Appearance.BorderColor = btn.Appearance.BorderColor;
                                btn2.Appearance.BackColor = btn.Appearance.BackColor;
                                btn2.Appearance.BackColor2 = btn.Appearance.BackColor2;
                                btn2.Size = ((SimpleButton)(sender)).Size;
                                cJTAddWorkFlowComment frm = new cJTAddWorkFlowComment(this.formactiveconn, wfid, boxid, current.Text, btn2);
                                frm.ShowDialog();

                                if (this.CheckColorChoice(current))
                                {
                                    btn.BorderStyle = BorderStyles.Flat;
                                    btn.Appearance.BorderColor = Color.LightGreen;
                                    btn.Appearance.BackColor = Color.LightGreen;
                                    btn.Appearance.BackColor2 = Color.Green;
                                }
                                else
                                {
                                    btn.BorderStyle = BorderStyles.Flat;
                                    btn.Appearance.BorderColor = Color.White;
                                    btn.Appearance.BackColor = Color.White;
                                    btn.Appearance.BackColor2 = Color.LightGray;
                                }
                                if (s_obj == "CloseWF")
                                {
                                    string s_sql = "update t272workflow_data set status = 'L', endret_av = '" + SqlText(cStartData.JTUser) + "', endret_dato = sysdate where workflow_id = " + SqlNumber(wfid) + " and nr = " + SqlNumber(boxid);
                                    this.formactiveconn.NewNonQueryCommand(s_sql);
                                    int i_rad = -1;
                                    s_err = this.formactiveconn.ExecuteNonQuerySQL(ref i_rad);
                                    if (s_err != "OK")
                                    {
                                        throw new cDBException(s_err);
                                    }

                                    s_sql = "update t142mottak set status = 'L', endret_av = '" + SqlText(cStartData.JTUser) + "', endret_dato = sysdate where workflow_id = " + SqlNumber(wfid);
                                    this.formactiveconn.NewNonQueryCommand(s_sql);
                                    i_rad = -1;
                                    s_err = this.formactiveconn.ExecuteNonQuerySQL(ref i_rad);
                                    if (s_err != "OK")
                                    {
                                        throw new cDBException(s_err);
                                    }

                                }
                            }
                            else if (s_obj.StartsWith("ShowRelatedTask"))
                            {
                                // Any action beginning with "ShowRelatedTask" is at least 15
                                // characters, so it passes this test; it opens the first
                                // t142mottak row of the workflow with "Get", through the global
                                // active connection.
                                if (s_obj.Length > 14)
                                {
                                    cJTEvent jte_new = new cJTEvent(this.formactiveconn);
                                    jte_new.EventTag = current;
                                    jte_new.jteventfinished += new EventHandler(newev_jteventfinished);
                                    ArrayList al_jtnodes = new ArrayList();

                                    DataSet ds_konfigurert = new DataSet();
                                    JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_konfigurert, "t142mottak", "select * from t142mottak where workflow_id = " + SqlNumber(wfid));

                                    if (ds_konfigurert.Tables.Count > 0 && ds_konfigurert.Tables[0].Rows.Count > 0)
                                    {
                                        DataRow dr = ds_konfigurert.Tables[0].Rows[0];
                                        cNodeType jtnt = new cNodeType(JTDBConn.cActiveConn.ActiveConn, dr, dr.Table.TableName);
                                        al_jtnodes.Add(jtnt);

                                        jte_new.PerformEvent("Get", al_jtnodes);
                                    }
                                }
                            }
                            else if (s_obj.StartsWith("ShowUserQuery"))
                            {
                                // "ShowUserQuery" has 13 characters, and Substring(14) also skips
                                // one separator; for example "ShowUserQuery:7" gives query id "7",
                                // and the test requires at least one character after the
                                // separator.
                                if (s_obj.Length > 14)
                                {
                                    string id = s_obj.Substring(14);
                                    cJTEvent jte_new = new cJTEvent(this.formactiveconn);
                                    jte_new.EventTag = current;
                                    jte_new.jteventfinished += new EventHandler(newev_jteventfinished);
                                    ArrayList al_jtnodes = new ArrayList();

                                    DataSet ds_konfigurert = new DataSet();
                                    JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_konfigurert, "brukersporringer", "select * from brukersporringer where indeks = " + SqlNumber(id));

                                    if (ds_konfigurert.Tables.Count > 0 && ds_konfigurert.Tables[0].Rows.Count > 0)
                                    {
                                        DataRow dr = ds_konfigurert.Tables[0].Rows[0];
                                        cNodeType jtnt = new cNodeType(JTDBConn.cActiveConn.ActiveConn, dr, dr.Table.TableName);
                                        al_jtnodes.Add(jtnt);

                                        jte_new.PerformEvent("ShowList", al_jtnodes);
                                    }
                                }
                            }
                            else if (s_obj.StartsWith("RelateToObject"))
                            {
                                // Only "RelateToObject_Equip" is handled: the user picks an item
                                // from the "FOLDER_U" list, and a category "U" choice is stored on
                                // the box row. After that the box takes the "Get" path on
                                // double-click.
                                if (s_obj == "RelateToObject_Equip")
                                {
                                    cNodeType jtnodetype = null;
                                    ArrayList ar = cWinFunctions.ShowLOV(JTDBConn.cActiveConn.ActiveConn, "", "FOLDER_U");
                                    if (ar != null && ar.Count > 0)
                                    {
                                        jtnodetype = (cNodeType)ar[0];
                                    }

                                    if (jtnodetype != null && jtnodetype.ObjectCategory == "U")
                                    {
                                        s_err = "OK";
                                        try
                                        {
                                            int i_rows = -1;
                                            string s_sql = "update t272workflow_data set rel_objectid = " + SqlNumber(jtnodetype.NodeCode) + ", rel_kategori = 'U', endret_av = '" + SqlText(cStartData.JTUser) + "', endret_dato = sysdate where workflow_id = " + SqlNumber(wfid) + " and nr = " + SqlNumber(boxid);
                                            JTDBConn.cActiveConn.ActiveConn.NewUpdateCommand(s_sql);
                                            s_err = JTDBConn.cActiveConn.ActiveConn.ExecuteUpdateSQL(ref i_rows);
                                            if (s_err != "OK")
                                            {
                                                throw new cDBException(s_err);
                                            }

                                            SimpleButton btn = (SimpleButton)sender;

                                            if (this.CheckColorChoice(current))
                                            {
                                                btn.BorderStyle = BorderStyles.Flat;
                                                btn.Appearance.BorderColor = Color.LightGreen;
                                                btn.Appearance.BackColor = Color.LightGreen;
                                                btn.Appearance.BackColor2 = Color.Green;
                                            }
                                            else
                                            {
                                                btn.BorderStyle = BorderStyles.Flat;
                                                btn.Appearance.BorderColor = Color.White;
                                                btn.Appearance.BackColor = Color.White;
                                                btn.Appearance.BackColor2 = Color.LightGray;
                                            }
                                        }
                                        catch (cDBException jtex)
                                        {
                                            cUserMessage.ShowMessage(jtex.JTMessage);
                                        }
                                        catch (Exception ex)
                                        {
                                            cUserMessage.ShowMessage(ex.Message);
                                        }
                                    }
                                }
                            }
                            else if (s_obj.Length > 0)
                            {
                                cJTEvent jte_new = new cJTEvent(this.formactiveconn);
                                jte_new.EventTag = current;
                                jte_new.jteventfinished += new EventHandler(newev_jteventfinished);
                                ArrayList al_jtnodes = new ArrayList();
                                cn.NodeTag = current;

                                al_jtnodes.Add(cn);

                                jte_new.PerformEvent(s_obj, al_jtnodes);
                            }
                        }
                        else
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("WORKFLOWNOTPROCEED"));
                        }
                    }
                }
            }
            catch (cDBException jtex)
            {
                cUserMessage.ShowMessage(jtex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Forwards every finished event to the form's subscribers. For "NodeAdded" and
        /// "NodeUpdated" whose tag is exactly a cDecisionElement, it recolours that box from its
        /// colour condition.
        /// </summary>
        private void newev_jteventfinished(object sender, EventArgs e)
        {
            if (jtworkflowitemchanged != null)
            {
                jtworkflowitemchanged(sender, e);
            }

            if (((cJTEventArgs)e).EventType == "NodeAdded" ||
                ((cJTEventArgs)e).EventType == "NodeUpdated")
            {
                if (((cJTEventArgs)e).EventTag != null &&
                    ((cJTEventArgs)e).EventTag.GetType() == typeof(cDecisionElement))
                {
                    cDecisionElement cur = (cDecisionElement)((cJTEventArgs)e).EventTag;
                    if (cur != null)
                    {
                        SimpleButton btn = (SimpleButton)ButtonBoxes[cur.ID];
                        if (CheckColorChoice(cur))
                        {
                            btn.BorderStyle = BorderStyles.Flat;
                            btn.Appearance.BorderColor = Color.LightGreen;
                            btn.Appearance.BackColor = Color.LightGreen;
                            btn.Appearance.BackColor2 = Color.Green;
                        }
                        else
                        {
                            btn.BorderStyle = BorderStyles.Flat;
                            btn.Appearance.BorderColor = Color.White;
                            btn.Appearance.BackColor = Color.White;
                            btn.Appearance.BackColor2 = Color.LightGray;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when the box has a colour condition and cWorkFlow.CheckBoxStatus reports it
        /// met, using the same "BOXID:" redirect as the double-click. Any exception, such as a
        /// missing condition text or a null workflow node, makes it false.
        /// </summary>
        private bool CheckColorChoice(cDecisionElement current)
        {

            bool b_ok = false;

            try
            {
                if (current.FargeBetingelse.Length > 0)
                {
                    string boxid = current.ID;
                    if (current.KlikkHendelse.StartsWith("BOXID:"))
                    {
                        boxid = current.KlikkHendelse.Substring(6);
                    }
                    b_ok = cWorkFlow.CheckBoxStatus(formactiveconn, this.workflownode.NodeCode, current.FargeBetingelse, boxid, s_wfrelobject);
                }
            }
            catch (cDBException)
            {
                b_ok = false;
            }
            catch (Exception)
            {
                b_ok = false;
            }
            return b_ok;
        }

        /// <summary>
        /// Applies one saved answer. For a real element id it marks the element editable, records
        /// JA or NEI, opens the matching branch and checks the edit carrying the matching prefix.
        /// Id "0" is the conclusion row: every "KONK" button whose ValueCode equals the answer is
        /// emphasised. Ids not in ElementArray are ignored, and answers other than JA or NEI only
        /// mark the element editable.
        /// </summary>
        private void InitOneCheckEdit(string sid, string ssvar)
        {
            if (sid != "0")
            {
                CheckEdit chh = (CheckEdit)HorizontalCheckedits[sid];
                CheckEdit chv = (CheckEdit)verticalChecedits[sid];
                cDecisionElement deh = (cDecisionElement)ElementArray[sid];
                if (deh != null)
                {
                    deh.IsEditable = true;
                    if (ssvar == "JA")
                    {

                        // Opening the Yes target lets the user answer the next box down the path.
                        deh.CurrentAnswer = ssvar;
                        deh.YesElement.IsEditable = true;
                        if (chh.Name.IndexOf("YES_") > -1)
                        {
                            chh.Checked = true;
                        }
                        else
                        {
                            chv.Checked = true;
                        }
                    }
                    else if (ssvar == "NEI")
                    {
                        deh.CurrentAnswer = ssvar;
                        deh.NoElement.IsEditable = true;
                        if (chv.Name.IndexOf("NO_") > -1)
                        {
                            chv.Checked = true;
                        }
                        else
                        {
                            chh.Checked = true;
                        }
                    }
                }
            }
            else
            {
                foreach (string sk in ElementArray.Keys)
                {
                    cDecisionElement deh = (cDecisionElement)ElementArray[sk];
                    if (deh != null && deh.Type == "KONK" && deh.ValueCode == ssvar)
                    {
                        SimpleButton btm = (SimpleButton)ButtonBoxes[sk];
                        btm.Appearance.Font = this.font_emphasize;
                        btm.Appearance.BorderColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Resets every element to unanswered and locked, unchecks all boxes and restores the
        /// conclusion look, then replays the saved answers from the dataset. b_datainitializing is
        /// set for the duration so setting Checked fires no save or prompt.
        /// </summary>
        private void InitializeCheckEdits()
        {
            try
            {
                b_datainitializing = true;
                foreach (string s in ElementArray.Keys)
                {
                    CheckEdit chh = (CheckEdit)HorizontalCheckedits[s];
                    CheckEdit chv = (CheckEdit)verticalChecedits[s];
                    SimpleButton h = (SimpleButton)ButtonBoxes[s];

                    cDecisionElement deh = (cDecisionElement)ElementArray[s];
                    // After the reset only start boxes (Startboks "J") accept input, until saved
                    // answers open their branches.
                    deh.IsEditable = false;
                    deh.CurrentAnswer = "";
                    chh.Checked = false;
                    chv.Checked = false;
                    // Enables controls only in edit mode; in read-only mode they stay disabled
                    // from SetButtons.
                    if (b_readonly == false)
                    {
                        h.Enabled = true;
                        chh.Enabled = true;
                        chv.Enabled = true;
                    }
                    if (deh.Type == "KONK")
                    {
                        h.Appearance.BorderColor = ConclusionBoxBorderColor;
                        h.Appearance.Font = font_default;
                    }
                }
                if (FormObjectTableName == "t163rcm_analyse")
                {
                    // Deleted rows are skipped, because reading fields of a deleted DataRow
                    // throws.
                    foreach (DataRow dr in dbval_object.DSObject.Tables["t167rcm_beslutn"].Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            string s_id = dr["nr"].ToString();
                            string s_svar = dr["svar"].ToString();
                            InitOneCheckEdit(s_id, s_svar);
                        }
                    }
                }
                else if (FormObjectTableName == "kvittskjema")
                {
                    // The form table has one column per element (variant + id); a missing column
                    // counts as no answer.
                    foreach (string s in ElementArray.Keys)
                    {
                        string s_svar = "";
                        if (dbval_object.DSObject.Tables["kvittskjema"].Columns.Contains(FormObjectVariant + s))
                        {
                            s_svar = dbval_object.DSObject.Tables["kvittskjema"].Rows[0][FormObjectVariant + s].ToString();
                        }
                        InitOneCheckEdit(s, s_svar);
                    }
                    // The approval flag selects the conclusion: "J" emphasises "KONK" boxes whose
                    // ValueCode is "JA", anything else those with "NEI".
                    if (dbval_object.DSObject.Tables["kvittskjema"].Rows[0]["godkjent"].ToString() == "J")
                    {
                        InitOneCheckEdit("0", "JA");
                    }
                    else
                    {
                        InitOneCheckEdit("0", "NEI");
                    }
                }

                if (s_layoutmode == "FromCode")
                {
                    foreach (string s in ButtonBoxes.Keys)
                    {
                        SimpleButton bt = (SimpleButton)ButtonBoxes[s];
                        bt.BringToFront();
                    }
                }
                this.b_datainitializing = false;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Validates a check change before it happens, for both check edits of an element. It
        /// cancels when the element is not yet reachable and is not a start box, and, for analyses,
        /// when FormObjectID is empty. Turning an answered element to the opposite answer needs
        /// confirmation: on yes, the old branch is cleared downstream and the new branch is opened;
        /// on no, the change is cancelled. Unchecking (NewValue false) matches no branch and leaves
        /// the answer alone, which covers the radio partner being unchecked.
        /// </summary>
        private void checkVertical_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (b_datainitializing == false)
            {
                CheckEdit ch = (CheckEdit)sender;
                cDecisionElement deh = (cDecisionElement)ch.Tag;
                if (deh.IsEditable == false && deh.Startboks != "J")
                {
                    ((System.ComponentModel.CancelEventArgs)e).Cancel = true;
                    return;
                }
                if (FormObjectTableName == "t163rcm_analyse")
                {
                    if (FormObjectID == null || FormObjectID.ToString() == "")
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("MUSTSAVEANALYSIS"));

                        ((System.ComponentModel.CancelEventArgs)e).Cancel = true;
                        return;
                    }
                }
                bool b_changed = false;
                // CurrentAnswer is "" after InitializeCheckEdits, so the first answer on an
                // element goes through the simpler branches further down.
                if (deh.CurrentAnswer.Length > 0)
                {
                    bool b_revers = false;
                    string current_answer = "";
                    if (System.Convert.ToBoolean(e.NewValue) == true && ch.Name.IndexOf("NO_") > -1)
                    {
                        current_answer = "NEI";
                        if (deh.CurrentAnswer == "JA")
                        {
                            b_revers = true;
                        }
                    }
                    else if (System.Convert.ToBoolean(e.NewValue) == true && ch.Name.IndexOf("YES_") > -1)
                    {
                        current_answer = "JA";
                        if (deh.CurrentAnswer == "NEI")
                        {
                            b_revers = true;
                        }
                    }
                    // For example, element 3 answered JA with the user now checking its NO_ box:
                    // after confirmation, everything answered below the Yes target is cleared, the
                    // answer becomes NEI and the No target is opened.
                    if (b_revers)
                    {
                        if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("CHANGEDECLOGIC"), cStartData.JTAppMainName) == "Yes")
                        {
                            b_changed = true;
                            // Muted while clearing, so unchecking the downstream boxes fires no
                            // prompts or saves.
                            this.b_datainitializing = true;
                            if (deh.CurrentAnswer == "JA")
                            {
                                RemoveLaterChecks(deh.YesElement);
                            }
                            else if (deh.CurrentAnswer == "NEI")
                            {
                                RemoveLaterChecks(deh.NoElement);
                            }
                            this.b_datainitializing = false;

                            deh.CurrentAnswer = current_answer;
                            //new current answer
                            if (deh.CurrentAnswer == "JA")
                            {
                                deh.YesElement.IsEditable = true;
                            }
                            else if (deh.CurrentAnswer == "NEI")
                            {
                                deh.NoElement.IsEditable = true;

                            }
                        }
                        else
                        {
                            ((System.ComponentModel.CancelEventArgs)e).Cancel = true;
                        }
                    }
                }
                else if (System.Convert.ToBoolean(e.NewValue) == true && ch.Name.IndexOf("NO_") > -1)
                {
                    deh.CurrentAnswer = "NEI";
                    deh.NoElement.IsEditable = true;
                    b_changed = true;
                }
                else if (System.Convert.ToBoolean(e.NewValue) == true && ch.Name.IndexOf("YES_") > -1)
                {
                    deh.CurrentAnswer = "JA";
                    deh.YesElement.IsEditable = true;
                    b_changed = true;
                }
                // Repaints so the thick pen moves to the new branch, then emphasises a conclusion
                // reached directly; the dataset itself is written afterwards by
                // check_CheckedChanged.
                if (b_changed)
                {
                    layout.Refresh();
                    UpdateConclusionBox(deh);
                }
            }
        }

        /// <summary>
        /// Emphasises the target button of the chosen branch when that target is a "KONK" element;
        /// other targets are left unchanged.
        /// </summary>
        private void UpdateConclusionBox(cDecisionElement current)
        {
            SimpleButton x;
            switch (current.CurrentAnswer)
            {
                case "JA":
                    if (current.YesElement.Type == "KONK")
                    {
                        x = (SimpleButton)ButtonBoxes[current.YesID];
                        x.Appearance.BorderColor = Color.Black;
                        x.Appearance.Font = this.font_emphasize;
                    }
                    break;
                case "NEI":
                    if (current.NoElement.Type == "KONK")
                    {
                        x = (SimpleButton)ButtonBoxes[current.NoID];
                        x.Appearance.BorderColor = Color.Black;
                        x.Appearance.Font = this.font_emphasize;
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks down the previously chosen path and undoes it: each choice box is locked, its
        /// answer cleared and its checks unchecked, and a conclusion at the end gets its normal
        /// look back. The answer is cleared before recursing, so a path that loops back to an
        /// already visited box stops there. The walk also stops at an unanswered box or at any type
        /// other than "VALG" and "KONK".
        /// </summary>
        private void RemoveLaterChecks(cDecisionElement current)
        {
            if (current.Type == "VALG")
            {
                string old_answer = current.CurrentAnswer;
                current.IsEditable = false;
                current.CurrentAnswer = "";
                if (old_answer.Length > 0)
                {
                    CheckEdit chv = (CheckEdit)verticalChecedits[current.ID];
                    CheckEdit chh = (CheckEdit)HorizontalCheckedits[current.ID];
                    chv.Checked = false;
                    chh.Checked = false;
                    if (old_answer == "JA")
                    {
                        RemoveLaterChecks(current.YesElement);
                    }
                    else if (old_answer == "NEI")
                    {
                        RemoveLaterChecks(current.NoElement);
                    }
                }
            }
            else if (current.Type == "KONK")
            {
                SimpleButton x = (SimpleButton)ButtonBoxes[current.ID];
                x.Appearance.Font = this.font_default;
                x.Appearance.BorderColor = this.ConclusionBoxBorderColor;
            }
        }

        /// <summary>
        /// Saves the whole check state after every user change. Toggling a radio pair raises this
        /// once for the unchecked box and once for the checked one, so a change is written twice.
        /// </summary>
        private void check_CheckedChanged(object sender, EventArgs e)
        {
            if (b_datainitializing == false)
            {
                if (FormObjectTableName == "t163rcm_analyse")
                {
                    ReadAndSaveCheckEdits();
                }
                else if (FormObjectTableName == "kvittskjema")
                {
                    ReadAndSaveCheckEditsSkjema();
                }
                else
                {
                    ReadAndSaveCheckEditsHelpForm();
                }
            }
        }

        /// <summary>
        /// Unhooks the layout handlers and sets the base class's b_reusedbval flag before the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.ReleaseForm();
            b_reusedbval = true;
            base.Dispose(disposing);
        }

        #region Class HelpTextMenu...
        private class HelpTextMenu : ContextMenuStrip
        {
            private string s_helptext;
            public HelpTextMenu(string s_text)
            {
                s_helptext = s_text;
                ToolStripMenuItem mnu_item_otherfor = null;

                mnu_item_otherfor = new ToolStripMenuItem(cJTApplicationText.GetUserMessage("OTHERFORTHISCODE"));
                mnu_item_otherfor.Tag = "ShowOtherForCode";
                mnu_item_otherfor.Click += new System.EventHandler(mnu_item_Click);
                this.Items.Add(mnu_item_otherfor);
            }

            private void mnu_item_Click(object sender, System.EventArgs e)
            {
                ShowText fd = new ShowText(s_helptext);
                fd.ShowDialog();
            }

            private class ShowText : DevExpress.XtraEditors.XtraForm
            {

                public ShowText(string s_text)
                {
                    cJTMemoEdit memo = new cJTMemoEdit();
                    memo.Location = new Point(10, 10);
                    memo.Size = new Size(300, 500);
                    memo.EditValue = s_text;
                    this.Controls.Add(memo);
                    this.ClientSize = new Size(320, 520);
                }
            }
        }
        #endregion
    }
}
