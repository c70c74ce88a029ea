/*
 * Edits one user or profile record, held as row 0 of table t11bruker in the form's DataSet,
 * together with its privilege detail grids, and writes it to the database. The constructor creates
 * or loads the record and builds the GARDETO layout of a vertical grid and detail grids. It then
 * picks profile mode, which locks the controls listed in a_ROlookUp, a_ROchbox and a_detgrids, or
 * single-user mode, which unlocks them. Save flushes editors, requires the database owner, and
 * prompts for an ID and password on new records. It then runs the object save, account creation
 * and privilege or member updates between BeginTransaction and Commit on activeconn. Listeners
 * learn of the outcome through jtuserprofilechanged.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using NordeNia;
using JTDBConn;
using WELDEBEX;
using JTReports;
using JTWin32;
using JTUserMessage;
using SeldaNex.GARDETOControls;

namespace SeldaNex
{
    /// <summary>
    /// FormCategory is "B" for a record created by New_User and "P" for one created by New_Profile,
    /// and the save, delete and layout code branch on those two values; FormDataSet, dbval_object,
    /// NewData, GetData and Save come from the cForm base.
    /// </summary>
    public class cUserForm : cForm
    {
        #region private variables
        /// <summary>
        /// Connection given to the constructor. Lookups, the area detail grids, the user and
        /// profile database calls and the explicit transaction in Save all run on it; the ShowPriv
        /// query uses cActiveConn.ActiveConn instead.
        /// </summary>
        private cDBConn activeconn;
        /// <summary>
        /// Set by the row-deleted handler. AskSaveChanges counts it as a pending change even when
        /// the DataSet reports none, and clears it as soon as it has found changes, whatever the
        /// user then answers.
        /// </summary>
        private bool b_gridviewisdirty;
        /// <summary>
        /// True while the record has not yet been stored. The constructor sets it for "New..."
        /// events, and Save sets it when an existing user's database account cannot be found. It
        /// selects the ID and password prompts and account creation in Save, and is cleared after
        /// the first successful save.
        /// </summary>
        private bool b_newuser;
        /// <summary>
        /// After the constructor this is the same DataSet instance as ds_object and FormDataSet.
        /// The vertical grid, gridpriv and gridobj are bound to it, and it is passed by ref to the
        /// table-based grid constructors.
        /// </summary>
        private DataSet _DataModel; //Kontrollerne må ha samme datakilde.
        /// <summary>
        /// The form's DataSet; row 0 of its t11bruker table is the edited user or profile. GetData
        /// reassigns this field after a reload, while _DataModel keeps the reference taken in the
        /// constructor.
        /// </summary>
        private DataSet ds_object;
        /// <summary>
        /// Running vertical layout cursor for GenerateForm and AddModuleSettings. GenerateForm
        /// advances it past the header group and then resets it to 10 for placement inside
        /// maincontrol, and AddModuleSettings adds the privilege group's height.
        /// </summary>
        private int iTop = 50;
        private int iLeft = 10;        
        /// <summary>
        /// Lookup editors that profile mode disables. Every module builder adds its lookups here,
        /// and SetReadOnly and SetReadWrite toggle Enabled on each entry.
        /// </summary>
        private ArrayList a_ROlookUp;
        /// <summary>
        /// Check boxes toggled the same way as a_ROlookUp. Entries must be BoolCharCheckEdit,
        /// because both toggling loops cast every entry to that type.
        /// </summary>
        private ArrayList a_ROchbox;
        /// <summary>
        /// Every detail grid built for the form, each a cJTDetailGridControl. PostData posts them,
        /// UpdateData refreshes them, and SetReadOnly and SetReadWrite lock or unlock them.
        /// </summary>
        private ArrayList a_detgrids;
        /// <summary>
        /// Controls disabled only until a new record is first saved. MakeWritable re-enables them
        /// by matching the exact runtime type name, so an entry of another type is left as it is.
        /// </summary>
        private ArrayList a_newuserctr;
        /// <summary>
        /// Scratch references reused by the builder methods. Each builder assigns a new control,
        /// adds it to a group and usually nulls the field again, so their values between calls
        /// carry no meaning.
        /// </summary>
        private cJTLabel lbl;
        private cJTTextEdit txt;        
        private GroupControl grp;
        private BoolCharCheckEdit chBox;
        private cJTLookUpEdit lookUp;
        /// <summary>
        /// Status lookup created by GenerateForm and kept after building. Save reads its value as
        /// the new status. It is not in a_ROlookUp, so profile mode leaves it enabled.
        /// </summary>
        private cJTLookUpEdit lookUp_status;
        private cJTButton button;
        /// <summary>
        /// Object id behind Objectid. It is sent in the jtuserprofilechanged events and passed to
        /// the area detail grids when they are constructed.
        /// </summary>
        private string s_objectid;
        /// <summary>
        /// Tab control created by GenerateForm when the JOBBORDRE module is visible. Its first page
        /// becomes maincontrol, and its second page, jobtabpage, receives the job privilege groups.
        /// </summary>
        private cJTXtraTabControl formtabcontrol;
        private string s_currentDBID;
        /// <summary>
        /// Container into which GenerateForm and the module builders place their groups: either
        /// maintabpage or a plain panel. Lookups by name such as "grp_rettigheter" and "grp_profil"
        /// search its Controls.
        /// </summary>
        private Control maincontrol;
        private cJTXtraTabPage maintabpage;
        private cJTXtraTabPage jobtabpage;
        private cJTDevExToolStrip det_tstr;
        private cJTPanelControl pan_main;
        /// <summary>
        /// Vertical record grid created by GenerateFormGARDETO. Whether it is null tells other
        /// methods which layout is in use: SetProfileUser, SetSingleUser, Save, SetReadOnly and
        /// SetReadWrite all branch on it.
        /// </summary>
        private GARDETOVerticalGrid vgrid;
        /// <summary>
        /// Becomes true on the vertical grid's first paint and is never reset.
        /// cUserForm_EditValueChanged ignores any profile edit-value change that arrives before
        /// that first paint.
        /// </summary>
        private bool b_profilepainted = false;
        private DevExpress.XtraLayout.LayoutControl lc;
        /// <summary>
        /// Detail grids of the GARDETO layout. gridadmomr and gridbok stay null when their module
        /// is not visible, which is why Save tests only those two for null.
        /// </summary>
        private cJTDetailGridControl gridpriv;
        private cJTDetailGridControl gridomr;
        private cJTDetailGridControl gridadmomr;
        private cJTDetailGridControl gridbok;
        private cJTDetailGridControl gridavd;
        private cJTDetailGridControl gridobj;
        #endregion
        #region public events
        /// <summary>
        /// Raised after a record is stored, deleted, linked to or freed from a profile. The
        /// cJTEventArgs event type is "New", "Delete", "Free" or "Bind", followed by two id
        /// strings, one of which may be empty.
        /// </summary>
        public event EventHandler jtuserprofilechanged;
        #endregion
        #region properties...
        /// <summary>
        /// The detail grids built in the constructor read s_objectid before any caller can use this
        /// setter, so they receive its default null. Values set later reach the events and any grid
        /// built afterwards.
        /// </summary>
        public string Objectid
        {
            get
            {
                return s_objectid;
            }
            set
            {
                s_objectid = value;
            }
        }
        #endregion
        #region public methods
        /// <summary>
        /// Order matters here. The record must exist in FormDataSet before the layout binds to it,
        /// and the layout must exist before SetProfileUser, SetSingleUser or SetReadOnly switch the
        /// controls it registered.
        /// </summary>
        public cUserForm(cDBConn conn, cNodeType jtnode, string s_category, string s_event)
            : base(conn, jtnode, s_category, s_event)
        {
            b_usedetpanel = false;
            // The control lists are created first because the layout builders add to them and the
            // mode switches iterate them.
            a_detgrids = new ArrayList();
            a_ROlookUp = new ArrayList();
            a_ROchbox = new ArrayList();
            a_newuserctr = new ArrayList();
            activeconn = conn;
            // Any event name starting with "New" creates a record. An s_event shorter than three
            // characters makes Substring throw ArgumentOutOfRangeException.
            if (s_event.Substring(0, 3) == "New")
            {
                // Only these two exact event names set FormCategory. Any other "New..." event
                // keeps the category the base form chose.
                if (s_event == "New_User") FormCategory = "B";
                else if (s_event == "New_Profile") FormCategory = "P";
                b_newuser = true;
                // Without update privilege on brukere, the user is told so and construction aborts
                // with an exception, so no form reaches the caller.
                if (!NordeNia.cStartData.CheckUpdatePriv("brukere"))
                {
                    JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                    throw new Exception("NoPrivilegies");
                }
                // NewData reports a failed insert itself instead of throwing. A failure therefore
                // surfaces here only as a missing row when row 0 is read below.
                NewData(FormCategory, FormObjectID);
                // Creating from a profile node links the new record to that profile at once. It
                // passes true, the same argument used when a profile is picked interactively.
                if (jtnode != null && jtnode.ObjectCategory == "P")
                {
                    ((cUser)dbval_object).AssUserWithProfile(jtnode.ObjectCatType2, true);
                }
            }
            else if (jtnode != null) dbval_object.GetData(jtnode.NodeCode);

            ds_object = FormDataSet;
            // _DataModel and ds_object now point at the same DataSet, so edits made through the
            // vertical grid and through bound controls meet in one t11bruker row.
            _DataModel = ds_object;
            // s_currentDBID is the database id used in messages, account creation and deletion.
            // Row 0 must exist here, otherwise indexing throws.
            s_currentDBID = ds_object.Tables["t11bruker"].Rows[0]["brukerid"].ToString();

            GenerateFormGARDETO();
            if (dbval_object.ObjectFound)
            {
                // A DBNull profil converts to an empty string, so only a non-empty profile name
                // selects profile mode. A record with no profile becomes editable single-user
                // mode.
                if (dbval_object.DSObject.Tables["t11bruker"].Rows[0]["profil"].ToString() != null && dbval_object.DSObject.Tables["t11bruker"].Rows[0]["profil"].ToString() != string.Empty)
                    SetProfileUser();
                else
                    SetSingleUser();
            }
            // In an installation with the ISYEIENDOM module, everything is locked for anyone but
            // the database owner. JTUser is compared unchanged with the upper-cased owner name, so
            // JTUser must match in upper case to keep write access.
            if (NordeNia.cStartData.CheckModule("ISYEIENDOM") && NordeNia.cStartData.JTUser != NordeNia.cStartData.DBOwner.ToUpper())
            {
                SetReadOnly();
            }
        }

        /// <summary>
        /// Lays the form out as split panes. The vertical record grid is on the left, the area grid
        /// above the department grid in the middle, and the table privilege grid on the right. A
        /// cDBException raised while building is shown and swallowed, leaving the form as far as it
        /// got.
        /// </summary>
        private void GenerateFormGARDETO()
        {
            try
            {
                // These two flags only choose the height step i_top below; the later blocks call
                // CheckVisible again with the same module codes.
                bool b_admkoder = this.CheckVisible("ADMKODER");                //Om brukeren/profilen har tilgang til admkoder
                bool b_bokoppslag = this.CheckVisible("BOKER");                //Om brukeren/profilen har tilgang til bokoppslag

                //Sjå om nokon av desse 2 har tilgang, trengst for å finna ut kor stort skjemaet skal vera, plus kvar dei andre gruppene skal ligga.

                this.iformwidth = 1350;                                         //iformwidth og iformheigt må brukast for at cForm skal forstå kor stort det nye
                this.iformheight = 925;                                        //skjemaet er, og tilpasse knapane og andre kontrollar til dette. 
                this.Size = new Size(1350,1200);                                //Denne storleiken blir endra til maks/standard i cMain, i funksjonen "LoadNode"
                #region PANEL
                this.pan_main = new cJTPanelControl();                          //Hovudpanelet, som skal dekkja heile skjemaet, og slik at knappepanelet til venstre ikkje overlappar.
                this.pan_main.Name = "pan_main";
                this.pan_main.Dock = DockStyle.Fill;
                #endregion
                #region VIGNETT
                this.vgrid = new GARDETOVerticalGrid("BRUKERADMIN");                //Delar av skjemaet
                this.vgrid.Name = "vgrid";
                // The vertical grid is bound to t11bruker of the shared model, so its edits land
                // in the same row 0 that the other controls and Save use.
                this.vgrid.SetDataSource(this._DataModel, "t11bruker");
                this.vgrid.Location = new Point(10, 10);
                this.vgrid.Size = new Size(450, 1050);
                //Legg til event på editor på roller for å finna ut når profil har changea.
                //- koden til denne editoren er i funksjonen CustomiseRow i GARDETOVerticalGrid
                cJTRepositoryItemLookUpEditor r_profil = (cJTRepositoryItemLookUpEditor)this.vgrid.VerticalGridControl.Rows["roller"].ChildRows["r_profil"].Properties.RowEdit;
                // The profile row's editor is hooked so that choosing another profile in the grid
                // relinks the record at once. The cast requires that row's editor to be a
                // cJTRepositoryItemLookUpEditor.
                r_profil.EditValueChanged += new EventHandler(cUserForm_EditValueChanged);

                vgrid.Paint += new PaintEventHandler(vgrid_Paint);      //Finna ut om controllen er ferdig painta, body i funksjonen
                #endregion
                #region TABELLER
                #region 4. Rettigheter til gardeto-tabeller
                XtraUserControl ctl = new XtraUserControl();                    //Kontroll som brukast for kvar tabell (då kvar tabell skal vera for seg
                ctl.Name = "gridctl";                                           //i eit gruppepanel

                // gridpriv shows the GARDETO_ROLLER table of the shared model and has its own
                // toolbar handling turned off. Only the added ShowPriv button acts, through
                // gridpriv_jttoolbarclicked.
                gridpriv = new cJTDetailGridControl(ref this._DataModel, "GARDETO_ROLLER", ref ctl, "TABELLERFORROLLER", false, true);     //Effekten av False og True på slutten
                this.gridpriv.HandleToolbarEvent = false;                                                  //er at alle standardknappane er fjerna
                // The ShowPriv item gets a localized caption and the ZoomIn image; the standard
                // NewRel and Delete items are hidden on this grid.
                this.gridpriv.AddToolbarItem("ShowPriv", cJTApplicationText.GetUserMessage("MSearch_ShowDetails"), "ZoomIn");
                this.gridpriv.HideToolbarItem("NewRel");
                this.gridpriv.HideToolbarItem("Delete");
                this.gridpriv.jttoolbarclicked += new EventHandler(gridpriv_jttoolbarclicked);

                gridpriv.Name = "gridpriv";
                gridpriv.ShowGridGroupPanel = false;
                gridpriv.HandleToolbarEvent = false;
                ctl.Dock = DockStyle.Fill;

                //Her kjem panelet for den første griden, gridpriv som blir plassert i contaneren "ctl"
                this.grp = new GroupControl();                                  //Kontrollen som blir brukt for å gå rundt griden, for å ha laga eit par i skjemaet.
                this.grp.Name = "grp_priv";
                this.grp.Size = new Size(450, 1050);
                this.grp.Location = new Point(940, 10);
                this.grp.Text = cJTApplicationText.GetUserMessage("TAB_PRIVS_TEXT");
                this.grp.Controls.Add(ctl);                                     //Legg til griden i contaneren "grp"
                // Registering a grid in a_detgrids is what makes PostData, UpdateData and the
                // read-only switches reach it.
                this.a_detgrids.Add(gridpriv);
                #endregion

                //Innstillingar for grid
                int i_top = 210;
                // i_top is the vertical step for the stacked groups, chosen by how many optional
                // groups are visible. With both ADMKODER and BOKER it is 210, so each group is 200
                // high; with one of them 262; with neither 350.
                if (b_admkoder && b_bokoppslag)
                {
                    i_top = 210;
                }
                else if (b_bokoppslag || b_admkoder)
                {
                    i_top = 262;
                }
                else
                {
                    i_top = 350;
                }

                XtraUserControl ctl2 = new XtraUserControl();                   //Omtrent det samme som over, det blir kalla 'contane' eller 'ctl2' på all
                ctl2.Name = "gridctl2";                                         //grida som skal visast i skjemaet, denne inneheld bruker // område

                // Unlike gridpriv, this grid is given the connection, the object id and category
                // "B". The same argument pattern with PRIV_O_ADM, PRIV_O_BOK and PRIV_A builds the
                // other stacked grids.
                gridomr = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_O_U", false, 815, false, ref ctl2);
                gridomr.Name = "gridomr";
                gridomr.ShowGridGroupPanel = false;
                ctl2.Dock = DockStyle.Fill;
                // Gives the grid the same record object that Save later stores.
                gridomr.DBValObject = dbval_object;

                GroupControl grp1 = new GroupControl();                         //Panel for områderettigheter
                grp1.Name = "grp_omr";
                // Each stacked group is i_top - 10 high, which leaves a 10 pixel gap before the
                // next one.
                grp1.Size = new Size(450, i_top - 10);
                grp1.Location = new Point(470, 10);
                grp1.Text = cJTApplicationText.GetMenuText("MAreaPriv");
                grp1.Controls.Add(ctl2);                                        //Putt inn gridomr i panelet grp1
                this.a_detgrids.Add(gridomr);

                //Dei neste to skal ikkje nødvendevis vera med over, kan byggjast etter kvarandre i og med at 
                //ctl og ctl2 er byggjest etter grida er overført til gp_priv og gp_omr.
                int i_curtop = i_top + 10;
                XtraUserControl ctl3;
                XtraUserControl ctl4;
                GroupControl grp3;
                #region ADMKODER kode
                // i_curtop is the first free position below the area group, which starts at 10 and
                // is i_top - 10 high, so it ends at i_top. With i_top = 262, the next group goes
                // at 272 and the one after at 534.
                if (this.CheckVisible("ADMKODER"))
                {
                    ctl3 = new XtraUserControl();                                   //nye grid-contanerar
                    ctl3.Name = "gridctl3";

                    gridadmomr = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_O_ADM", false, 815, false, ref ctl3);
                    gridadmomr.Name = "gridadmomr";
                    gridadmomr.ShowGridGroupPanel = false;
                    ctl3.Dock = DockStyle.Fill;
                    gridadmomr.DBValObject = dbval_object;

                    Control grp11 = new GroupControl();      //nye paneler
                    grp11.Name = "grp_admomr";
                    grp11.Size = new Size(450, i_top - 10);
                    grp11.Location = new Point(470, i_curtop);
                    i_curtop += i_top;
                    grp11.Text = cJTApplicationText.GetMenuText("MAdmAreaPriv");
                    grp11.Controls.Add(ctl3);

                    this.a_detgrids.Add(gridadmomr);
                }
                #endregion
                #region BOKER kode
                if (this.CheckVisible("BOKER"))
                {
                    ctl4 = new XtraUserControl();                                   //nye grid-contanerar
                    ctl4.Name = "gridctl4";

                    gridbok = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_O_BOK", false, 815, false, ref ctl4);
                    gridbok.Name = "gridbok";
                    gridbok.ShowGridGroupPanel = false;
                    ctl4.Dock = DockStyle.Fill;
                    gridbok.DBValObject = dbval_object;

                    Control grp12 = new GroupControl();      //nye paneler
                    grp12.Name = "grp_bok";
                    grp12.Size = new Size(450, i_top - 10);
                    grp12.Location = new Point(470, i_curtop);
                    i_curtop += i_top;
                    grp12.Text = cJTApplicationText.GetMenuText("MBookPriv");
                    grp12.Controls.Add(ctl4);

                    this.a_detgrids.Add(gridbok);
                }
                #endregion
                #region "Avdelingar", finst alltid.
                // ctl4 is reused for the department grid. The book grid's container, if one was
                // built, is already inside grp12, so reassigning the local does not affect it.
                ctl4 = new XtraUserControl();                               //nye grid-contanerar
                ctl4.Name = "gridctl5";

                gridavd = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_A", false, 815, false, ref ctl4);
                (gridavd.MainView as cJTGridView).Columns[0].Width = 100;
                gridavd.Name = "gridavd";
                gridavd.ShowGridGroupPanel = false;
                ctl4.Dock = DockStyle.Fill;

                grp3 = new GroupControl();                                  //eit eller anna panel
                grp3.Name = "grp_avd";
                grp3.Size = new Size(450, i_top - 10);
                grp3.Location = new Point(470, i_curtop);
                i_curtop += i_top;
                grp3.Text = cJTApplicationText.GetMenuText("MDepPriv");
                grp3.Controls.Add(ctl4);
                this.a_detgrids.Add(gridavd);
                #endregion
                #region 5. Rettigheter til andre objekt
                XtraUserControl ctl5 = new XtraUserControl();                   //Kontrollen, eller eigentleg ein contanar for details-griden gridobj
                ctl5.Name = "gridctl6";
                // gridobj works on PRIV_OBJ of the shared model with toolbar handling turned off,
                // so its NewRel and Delete buttons are served by gridobj_jttoolbarclicked.
                gridobj = new cJTDetailGridControl(ref this._DataModel, "PRIV_OBJ", ref ctl5, null, false, true);

                gridobj.Name = "gridobj";
                gridobj.ShowGridGroupPanel = false;
                gridobj.HandleToolbarEvent = false;
                gridobj.jttoolbarclicked += new EventHandler(gridobj_jttoolbarclicked);

                ctl5.Dock = DockStyle.Fill;

                GroupControl grp4 = new GroupControl();                         //Panel for rettigheter til andre objekt
                grp4.Name = "grp_obj";
                grp4.Size = new Size(450, i_top - 10);
                grp4.Location = new Point(470, i_curtop);
                grp4.Text = cJTApplicationText.GetMenuText("PRIVS_OTHER_OBJ");
                grp4.Controls.Add(ctl5);                                       //Putt inn gridobj i panelet grp4
                #endregion
                #endregion
                #region PANELOPPSET
                // pan_main fills the form and receives the split layout built below.
                this.Controls.Add(pan_main);                                    //Legg til panelet med splittesystemet på
                this.Controls.Add(det_tstr);                                    //Knappepanelet

                // Outer split: the vertical grid to the left of a 410 pixel splitter, the nested
                // splitters to the right.
                cJTSplitContainerControl splitmain = new cJTSplitContainerControl();    //Hovudsplitteren for ein side (og den andre sida)
                splitmain.Name = "Main splitcontainer";
                // BeginInit on each split container is matched by EndInit further down, in reverse
                // order, after all panels are filled.
                splitmain.BeginInit();
                splitmain.Horizontal = true;
                splitmain.Dock = DockStyle.Fill;
                splitmain.SplitterPosition = 410;
                splitmain.Margin = new Padding(3, 3, 0, 3);

                vgrid.Dock = DockStyle.Fill;
                splitmain.Panel1.Controls.Add(vgrid);
                // Right-side split. Its first panel holds the vertical area/department split, its
                // second panel the table privilege group.
                cJTSplitContainerControl splittenr = new cJTSplitContainerControl();        //Andre splitteren, som delar opp høgresida
                splittenr.Name = "Right side main splitcontainer";
                splittenr.BeginInit();
                splittenr.Horizontal = true;
                splittenr.Dock = DockStyle.Fill;
                splittenr.SplitterPosition = 450;

                // Horizontal = false stacks the panels: the area group on top of a 410 pixel
                // splitter, the department group below.
                cJTSplitContainerControl splitsub = new cJTSplitContainerControl();          //Splittersytemet på høgresida.
                splitsub.Name = "Main horizontal splitcontainer";
                splitsub.BeginInit();
                splitsub.Horizontal = false;
                splitsub.Dock = DockStyle.Fill;
                splitsub.SplitterPosition = 410;

                grp1.Dock = DockStyle.Fill;
                splitsub.Panel1.Controls.Add(grp1);
                SplitGroupPanel gPanel = splitsub.Panel2;

                grp3.Dock = DockStyle.Fill;
                grp4.Dock = DockStyle.Fill;
                gPanel.Controls.Add(grp3);
                splittenr.Panel1.Controls.Add(splitsub);
                grp.Dock = DockStyle.Fill;
                splittenr.Panel2.Controls.Add(grp);
                splitmain.Panel2.Controls.Add(splittenr);
                splitsub.EndInit();
                splittenr.EndInit();
                splitmain.EndInit();
                this.pan_main.Controls.Add(splitmain);
                #endregion
            }
            catch (cDBException e)
            {
                // Only cDBException is caught here; any other exception propagates to the
                // constructor and aborts it.
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            }
            
        }

        /// <summary>
        /// Clears the felt_navn column's lookup list when a LookUpEdit sender takes the value
        /// LEALEASE. The type test is exact, so subclasses of LookUpEdit are ignored.
        /// </summary>
        private void gridobj_jteditvaluechangedcolumn(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(LookUpEdit))
            {
                LookUpEdit l = (LookUpEdit)sender;
                //Kan gje feil i den store XtraGriden needitorane og eigenpropertyen til readonly
                if (l.EditValue.ToString() == "LEALEASE")
                {
                    if (this.gridobj.MainView.Columns["felt_navn"] != null && this.gridobj.MainView.Columns["felt_navn"].ColumnEdit != null)
                    {
                        cJTRepositoryItemLookUpEditor le = (cJTRepositoryItemLookUpEditor)this.gridobj.MainView.Columns["felt_navn"].ColumnEdit;
                        le.DataSource = null;
                    }
                }
            }
        }

        private void vgrid_Paint(object sender, PaintEventArgs e)
        {
            this.b_profilepainted = true;
        }


        /// <summary>
        /// Reacts to a profile chosen in the vertical grid. The editor is closed and the focused
        /// record updated first, so row 0 holds the new value before it is compared.
        /// </summary>
        private void cUserForm_EditValueChanged(object sender, EventArgs e)
        {
            if (this.b_profilepainted == true)
            {
                this.vgrid.VerticalGridControl.CloseEditor();
                this.vgrid.VerticalGridControl.UpdateFocusedRecord();

                // Added rows have no Original version, so new records are skipped. For existing
                // ones only a profil that differs from the stored value counts, so switching back
                // to the original profile does nothing.
                if (this.FormDataSet.Tables["t11bruker"].Rows[0].RowState != DataRowState.Added && this.FormDataSet.Tables["t11bruker"].Rows[0]["profil"].ToString() !=
                this.FormDataSet.Tables["t11bruker"].Rows[0]["profil", DataRowVersion.Original].ToString())
                {
                    // An emptied profil turns the record back into an editable single user.
                    if (this.FormDataSet.Tables["t11bruker"].Rows[0]["profil"].ToString().Length == 0)
                    {
                        this.SetSingleUser();
                    }
                    else
                    {
                        // The profile name is resolved to an id first; an unknown name leaves both
                        // the record and the mode unchanged.
                        string s = cCommonSQL.GetProfileID(this.activeconn, this.FormDataSet.Tables["t11bruker"].Rows[0]["profil"].ToString());
                        if (s != null && s.Trim() != string.Empty)
                        {
                            ((cUser)this.dbval_object).AssUserWithProfile(this.FormDataSet.Tables["t11bruker"].Rows[0]["profil"].ToString(), true);
                            // SetProfileUser then locks the privilege controls, which now follow
                            // the profile.
                            this.SetProfileUser();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On ShowPriv, loads the database roles granted to this record together with their GARDETO
        /// descriptions, and lets cUser.GetRolePrivs fill the privilege tables from each role.
        /// </summary>
        private void gridpriv_jttoolbarclicked(object sender, EventArgs e)
        {
            if (((cJTEventArgs)e).EventType == "ShowPriv")
            {
                //Bygg opp alt i griden top-down.
                if (this._DataModel.Tables["t11bruker"].Rows.Count == 1 && NordeNia.cStartData.JTUser.ToUpper() == NordeNia.cStartData.DBOwner.ToUpper())
                {
                    // Runs only for exactly one record and only when the logged-in user is the
                    // database owner, compared case-insensitively; otherwise the click does
                    // nothing.
                    string s_roleid = this._DataModel.Tables["t11bruker"].Rows[0]["brukerid"].ToString();
                    // For OS-authenticated records, the grantee name in the database is the
                    // configured OS_AUTHENT_PREFIX parameter followed by brukerid.
                    if (this._DataModel.Tables["t11bruker"].Rows[0]["osauthent"].ToString() == "J")
                    {
                        s_roleid = NordeNia.cStartData.GetJTParameter("OS_AUTHENT_PREFIX") + s_roleid;
                    }

                    DataTable dt = new DataTable();
                    // The grantee is embedded as a literal with single quotes doubled. A result
                    // other than "OK" is thrown as cDBException to whoever raised the toolbar
                    // event.
                    string s_result = cActiveConn.ActiveConn.GetDataTable(ref dt,
                        "select d.granted_role as rolle_navn, r.beskrivelse from dba_role_privs d " +
                        "left outer join gardeto_roller r on d.granted_role = r.rolle_navn where d.grantee = '" + s_roleid.Replace("'", "''") + "'");
                    if (s_result != "OK")
                    {
                        throw new JTDBConn.cDBException(s_result);
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        ((WELDEBEX.cUser)this.dbval_object).GetRolePrivs(dr, "");
                    }
                    // AcceptChanges marks the rows of these two tables unchanged, so what was just
                    // loaded does not count as an edit for HasChanges or the save path.
                    this._DataModel.Tables["gardeto_roller"].AcceptChanges();
                    this._DataModel.Tables["gardeto_roller_tabeller"].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// NewRel appends a privilege row to gardeto_bruker_rettigheter that already carries this
        /// record's brukerid. Delete removes the selected rows through the view. Other toolbar
        /// events are ignored.
        /// </summary>
        private void gridobj_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs ea = (cJTEventArgs)e;
            if (ea.EventType == "NewRel")
            {
                DataRow dr = this._DataModel.Tables["gardeto_bruker_rettigheter"].NewRow();
                dr["brukerid"] = this._DataModel.Tables["t11bruker"].Rows[0]["brukerid"];
                this._DataModel.Tables["gardeto_bruker_rettigheter"].Rows.Add(dr);
            }
            else if (ea.EventType == "Delete")
            {
                this.gridobj.MainView.DeleteSelectedRows();
            }
        }

        /// <summary>
        /// Sjekker brukarens tilgang til ein modul. Skjuler knappar elles.
        /// Denne må gjelda for alle skjemaa. Om brukaren ikkje har tilgang til 
        /// ein modul, til dømes Utanlegg, blir tilhøyrande element likevel laga.
        /// Sjå etter tilgang til den aktuelle modulen.
        /// </summary>
        /// <param name="s_module"></param>
        /// <returns></returns>
        private bool CheckVisible(string s_module)
        {
            // In the FentaFen application, only UTEANLEGG, JOBBORDRE, DOKUMENT and MEDIA can be
            // visible. Every other module is hidden even if it is licensed.
            if (NordeNia.cStartData.JTAppType == "FentaFen")
            {
                if (s_module == "UTEANLEGG" || s_module == "JOBBORDRE" || s_module == "DOKUMENT" || s_module == "MEDIA")
                {
                    return NordeNia.cStartData.CheckModule(s_module);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Outside FentaFen, the answer is exactly whether the module is licensed.
                return NordeNia.cStartData.CheckModule(s_module);
            }
        }

        /// <summary>
        /// Delar av "GenerateForm".
        /// Byggjer opp panelet 'grp_rettigheter' med tilhøyrande tabs og grids for å handleterettigheter til områder og fleire.
        /// </summary>
        private void AddAreaSettings()
        {
            // Requires maincontrol to hold a GroupControl named grp_rettigheter, as
            // AddModuleSettings creates. The tab control is appended at that group's bottom, and
            // the group grows to contain it.
            cJTDetailGridControl tmpdgc = null;
            XtraUserControl ctl = new XtraUserControl();
            cJTXtraTabControl tabPage = new cJTXtraTabControl();
            // The tabs start 10 pixels above the group's current bottom edge, and the group then
            // grows by the tab height. For example, a 140 pixel group gives tabs at 130 and a
            // final height of 320.
            tabPage.Top = ((GroupControl)this.maincontrol.Controls["grp_rettigheter"]).Height - 10;
            tabPage.Left = 10;
            tabPage.Width = 820;
            tabPage.Height = 180;
            ((GroupControl)this.maincontrol.Controls["grp_rettigheter"]).Height += tabPage.Height;

            #region Områderettigheter
            // The area and department tabs are added unconditionally; the admin-area and book tabs
            // depend on ADMKODER and BOKER.
            cJTXtraTabPage tabPageSingle = new cJTXtraTabPage();
            ctl = new XtraUserControl();
            tabPageSingle.Text = cJTApplicationText.GetMenuText("MAreaPriv");
            tmpdgc = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_O_U", false, 815, false, ref ctl);
            tmpdgc.Dock = DockStyle.Fill;
            tmpdgc.DBValObject = dbval_object;
            ctl.Dock = DockStyle.Fill;
            tabPageSingle.Controls.Add(ctl);
            this.a_detgrids.Add(tmpdgc);
            tabPage.TabPages.Add(tabPageSingle);

            tabPageSingle = null;
            ctl = null;
            #endregion
            #region DepRettigheter
            if (this.CheckVisible("ADMKODER"))
            {
                ctl = new XtraUserControl();
                tabPageSingle = new cJTXtraTabPage();
                tabPageSingle.Text = cJTApplicationText.GetMenuText("MAdmAreaPriv");
                tmpdgc = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_O_ADM", false, 815, false, ref ctl);
                tmpdgc.Dock = DockStyle.Fill;
                tmpdgc.DBValObject = dbval_object;
                ctl.Dock = DockStyle.Fill;
                tabPageSingle.Controls.Add(ctl);
                this.a_detgrids.Add(tmpdgc);
                tabPage.TabPages.Add(tabPageSingle);

                tabPageSingle = null;
                ctl = null;
            }
            #endregion
            #region Bokrettigheter
            if (this.CheckVisible("BOKER"))
            {
                ctl = new XtraUserControl();
                tabPageSingle = new cJTXtraTabPage();
                tabPageSingle.Text = cJTApplicationText.GetMenuText("MBookPriv");
                tmpdgc = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_O_BOK", false, 815, false, ref ctl);
                tmpdgc.Dock = DockStyle.Fill;
                tmpdgc.DBValObject = dbval_object;
                ctl.Dock = DockStyle.Fill;
                tabPageSingle.Controls.Add(ctl);
                this.a_detgrids.Add(tmpdgc);
                tabPage.TabPages.Add(tabPageSingle);

                tabPageSingle = null;
                ctl = null;
            }
            #endregion
            #region Avdelingsrettigheter
            ctl = new XtraUserControl();
            tabPageSingle = new cJTXtraTabPage();
            tabPageSingle.Text = cJTApplicationText.GetMenuText("MDepPriv");
            tmpdgc = new cJTDetailGridControl(activeconn, ref ds_object, s_objectid, "B", "", "PRIV_A", false, 815, false, ref ctl);
            tmpdgc.Dock = DockStyle.Fill;
            ctl.Dock = DockStyle.Fill;
            tabPageSingle.Controls.Add(ctl);
            this.a_detgrids.Add(tmpdgc);
            tabPage.TabPages.Add(tabPageSingle);

            tabPageSingle = null;
            ctl = null;

            #endregion

            ((GroupControl)this.maincontrol.Controls["grp_rettigheter"]).Controls.Add(tabPage);
        }

        /// <summary>
        /// Bygg opp 'grp_rettigheter' med element 'Modulrettigheter'
        /// </summary>
        private void AddModuleSettings()
        {
            // The group is added to maincontrol before the builders run, because each builder
            // finds it by the name grp_rettigheter. The field is cleared since the builders reuse
            // it as scratch.
            this.grp = new GroupControl();
            this.grp.Name = "grp_rettigheter";
            this.grp.Top = this.iTop + 10;
            this.grp.Left = this.iLeft;
            this.grp.Width = 840;
            this.grp.Text = cJTApplicationText.GetUserMessage("PPRIVILEGES");
            maincontrol.Controls.Add(this.grp);
            this.grp = null;

            // Boxes flow left to right in rows 100 pixels apart. A narrow box is 197 wide and
            // advances the cursor by 207; a wide box is 405 wide and advances it by 415. A box
            // wraps to a new row once the cursor has passed 643, or 435 for the wide AVVIK box.
            int iModuleGroupTop = 30;
            int iModuleGroupLeft = 10;
            // TEKOK replaces the plant box, so at most one of these two boxes is placed, and it is
            // placed at left 10; neither needs a wrap test.
            if (this.CheckVisible("UTSTYR") && !this.CheckVisible("TEKOK"))
            {
                this.AddPlantSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 415;
            }
            if (this.CheckVisible("TEKOK"))
            {
                this.AddTekOkSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 415;
            }
            // Worked example: a plant box at 10 moves the cursor to 425. UTEANLEGG fits at 425 and
            // moves it to 632. A store box still fits at 632, which is not above 643, and ends at
            // 839. The next narrow box then wraps to left 10, 100 pixels lower.
            if (this.CheckVisible("UTEANLEGG"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddParkSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }
            // The job box goes on its own tab page at fixed coordinates, so it neither uses nor
            // advances the row cursor.
            if (this.CheckVisible("JOBBORDRE"))
            {
                //Sjå i formtabcontrol
                this.AddJobSetting(iModuleGroupLeft, iModuleGroupTop);
            }
            if (this.CheckVisible("RESERVEDEL") || this.CheckVisible("MILJO"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddStoreSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }
            if (this.CheckVisible("DOKUMENT") || this.CheckVisible("KORRESPOND") || this.CheckVisible("ARKIV"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddDocumentSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }
            // The wide box needs 405 pixels, hence the lower threshold: at 425 it still fits and
            // ends at 830, while at 632 it wraps.
            if (this.CheckVisible("AVVIK"))
            {
                if (iModuleGroupLeft > 435)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddManagementSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 415;
            }
            if (this.CheckVisible("PROSJEKT") || this.CheckVisible("OKONOMI"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddProjectSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }
            if (this.CheckVisible("MEDIA"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddMediaSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }
            if (this.CheckVisible("SUPPORT"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddSupportSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }
            if (this.CheckVisible("TIMEREG"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddTimeRegSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }
            if (this.CheckVisible("MALEDATA"))
            {
                if (iModuleGroupLeft > 643)
                {
                    iModuleGroupLeft = 10;
                    iModuleGroupTop += 100;
                }
                this.AddMaledataSettings(iModuleGroupLeft, iModuleGroupTop);
                iModuleGroupLeft += 207;
            }

            ((GroupControl)this.maincontrol.Controls["grp_rettigheter"]).Height = iModuleGroupTop + 110;
            // The group's height was set to the last row's top plus 110: one row, top 30, gives
            // 140, and each wrap adds 100. The layout cursor then moves below the group for
            // anything placed after it.
            iTop += ((GroupControl)this.maincontrol.Controls["grp_rettigheter"]).Height;
        }

        /// <summary>
        /// Builds the narrow box used by most modules: a 197 by 90 group with a label at (10,30)
        /// and a 60 pixel lookup at (120,30). The lookup's item source is the application text for
        /// a key, and its first column caption comes from ADMPrivHeader. Registering it in
        /// a_ROlookUp lets profile mode disable it.
        /// </summary>
        private void AddTimeRegSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_timer";
            this.grp.Text = cJTApplicationText.GetUserMessage("ADMTimeReg");
            this.lbl = new cJTLabel();
            this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
            this.lbl.Text = cJTApplicationText.GetUserMessage("ADMTimeReg") + ":";
            this.lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMTimeRegItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_timereg";
            // The binding writes the chosen value straight into t11bruker.timereg of ds_object.
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.timereg");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            // Requires grp_rettigheter in maincontrol, so AddModuleSettings must already have
            // created it.
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null;
        }

        /// <summary>
        /// Same narrow layout as the time registration box, bound to t11bruker.maledata and fed
        /// from the ADMPrivItems list.
        /// </summary>
        private void AddMaledataSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_maledata";
            this.grp.Text = cJTApplicationText.GetUserMessage("ADMMaledata");
            this.lbl = new cJTLabel();
            this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
            this.lbl.Text = cJTApplicationText.GetUserMessage("ADMMaledata") + ":";
            this.lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_maledata";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.maledata");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null;
        }

        /// <summary>
        /// Narrow box for UTEANLEGG, bound to t11bruker.prk.
        /// </summary>
        private void AddParkSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_park";
            this.grp.Text = cJTApplicationText.GetUserMessage("ADMUteanlegg");
            this.lbl = new cJTLabel();
            this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
            this.lbl.Text = cJTApplicationText.GetUserMessage("ADMUteanlegg") + ":";
            this.lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_park";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.prk");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null;
        }

        /// <summary>
        /// Narrow box for SUPPORT, bound to t11bruker.support.
        /// </summary>
        private void AddSupportSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_jobb";
            this.grp.Text = cJTApplicationText.GetUserMessage("ADMSupport");
            this.lbl = new cJTLabel();
            this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
            this.lbl.Text = cJTApplicationText.GetUserMessage("ADMSupport") + ":";
            this.lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_support";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.support");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null;
        }

        /// <summary>
        /// Narrow box for MEDIA, bound to t11bruker.media. Unlike the others, its list comes from
        /// ADMPrivMediaItems.
        /// </summary>
        private void AddMediaSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_jobb";
            this.grp.Text = cJTApplicationText.GetUserMessage("ADMMedia");
            this.lbl = new cJTLabel();
            this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
            this.lbl.Text = cJTApplicationText.GetUserMessage("ADMMedia") + ":";
            this.lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivMediaItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "lookup_media";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.media");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null;
        }

        /// <summary>
        /// Narrow box with up to two lookups: PROSJEKT in the top row, and OKONOMI below it, or in
        /// the top row when PROSJEKT is absent. The caller requires at least one of the two
        /// modules, so the group is attached inside at least one branch.
        /// </summary>
        private void AddProjectSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_jobb";
            this.grp.Text = cJTApplicationText.GetUserMessage("ADMEconomy");

            if (this.CheckVisible("PROSJEKT"))
            {
                this.lbl = new cJTLabel();
                this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
                this.lbl.Text = cJTApplicationText.GetUserMessage("ADMProject") + ":";
                this.lookUp = new cJTLookUpEdit(activeconn,
                    cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_prosjekt";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.prosjekt");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
                // Pushes a following OKONOMI row down to 60.
                iLabelTop += 30;
                maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            }
            if (this.CheckVisible("OKONOMI"))
            {
                this.lbl = new cJTLabel();
                this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
                this.lbl.Text = "Bilagskontering::";
                this.lookUp = new cJTLookUpEdit(activeconn,
                    cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_okonomi";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.okonomi");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
                maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            }
            grp = null; lbl = null; this.lookUp = null;
        }

        /// <summary>
        /// Wide 405 pixel box laid out as two columns of two rows. avvik and palegg are on the
        /// left; avtale and laas are on the right, with labels at 210 and lookups at 320.
        /// </summary>
        private void AddManagementSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 405; grp.Height = 90;
            this.grp.Name = "grp_jobb";
            this.grp.Text = cJTApplicationText.GetMenuText("LabelMan") + ":";
            this.lbl = new cJTLabel();
            this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
            this.lbl.Text = cJTApplicationText.GetMenuText("LabelNCReg") + ":";
            this.lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_avvik";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.avvik");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            iLabelTop += 30;
            lbl = null; lookUp = null;
            lbl = new cJTLabel();
            lbl.Top = iLabelTop; lbl.Left = iLabelLeft; lbl.Width = 110; lbl.Height = 20;
            lbl.Text = cJTApplicationText.GetMenuText("LabelRett1") + ":";
            lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_palegg";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.palegg");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            // Returns to the top row and moves one column right for the second pair.
            iLabelTop = 30;
            iLabelLeft += 200;
            lbl = null; lookUp = null;
            lbl = new cJTLabel();
            lbl.Top = iLabelTop; lbl.Left = iLabelLeft; lbl.Width = 110; lbl.Height = 20;
            lbl.Text = cJTApplicationText.GetMenuText("LabelRett2") + ":";
            lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 320;
            lookUp.Name = "combo_avtale";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.avtale");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            iLabelTop += 30;
            lbl = null; lookUp = null;
            lbl = new cJTLabel();
            lbl.Top = iLabelTop; lbl.Left = iLabelLeft; lbl.Width = 110; lbl.Height = 20;
            lbl.Text = cJTApplicationText.GetMenuText("LabelKeys") + ":";
            lookUp = new cJTLookUpEdit(activeconn,
                cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 320;
            lookUp.Name = "combo_laas";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.laas");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null; lookUp = null;
        }

        /// <summary>
        /// Narrow box stacking up to three lookups, for DOKUMENT, KORRESPOND and ARKIV in that
        /// order, 30 pixels apart from the top row. Absent modules leave no gap.
        /// </summary>
        private void AddDocumentSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_jobb";
            this.grp.Text = cJTApplicationText.GetMenuText("LableArk");
            if (this.CheckVisible("DOKUMENT"))
            {
                this.lbl = new cJTLabel();
                this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
                this.lbl.Text = cJTApplicationText.GetMenuText("LabelDocReg") + ":";
                this.lookUp = new cJTLookUpEdit(activeconn,
                    cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_dokument";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.dokument");
                a_ROlookUp.Add(lookUp);
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                iLabelTop += 30;
                maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            }
            if (this.CheckVisible("KORRESPOND"))
            {
                this.lbl = new cJTLabel();
                this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
                this.lbl.Text = cJTApplicationText.GetMenuText("LabelCorr") + ":";
                this.lookUp = new cJTLookUpEdit(activeconn,
                    cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_korrespond";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.korrespond");
                a_ROlookUp.Add(lookUp);
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                iLabelTop += 30;
                maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            }
            if (this.CheckVisible("ARKIV"))
            {
                this.lbl = new cJTLabel();
                this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
                this.lbl.Text = cJTApplicationText.GetMenuText("LabelArchive") + ":";
                this.lookUp = new cJTLookUpEdit(activeconn,
                    cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_archive";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.arkiv");
                a_ROlookUp.Add(lookUp);
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                iLabelTop += 30;
                maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            }
            grp = null; lbl = null; lookUp = null;
        }

        /// <summary>
        /// Narrow box with the spare-part store lookup and the environment lookup below it, or
        /// alone in the top row. The group is attached once at the end, whichever of the two exist.
        /// </summary>
        private void AddStoreSettings(int iModuleLeft, int iModuleTop)
        {
            int iLabelTop = 30;
            int iLabelLeft = 10;
            this.grp = new GroupControl();
            this.grp.Top = iModuleTop; this.grp.Left = iModuleLeft; this.grp.Width = 197; grp.Height = 90;
            this.grp.Name = "grp_jobb";
            this.grp.Text = cJTApplicationText.GetMenuText("LabelStore");
            if (this.CheckVisible("RESERVEDEL"))
            {
                this.lbl = new cJTLabel();
                this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
                this.lbl.Text = cJTApplicationText.GetMenuText("LabelResLag") + ":";
                this.lookUp = new cJTLookUpEdit(activeconn,
                    cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_lager";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.lager");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
                iLabelTop += 30;
                lbl = null; lookUp = null;
            }
            if (this.CheckVisible("MILJO"))
            {
                this.lbl = new cJTLabel();
                this.lbl.Top = iLabelTop; this.lbl.Left = iLabelLeft; this.lbl.Width = 110; lbl.Height = 20;
                this.lbl.Text = cJTApplicationText.GetMenuText("LabelEnviron") + ":";
                this.lookUp = new cJTLookUpEdit(activeconn,
                    cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = iLabelTop; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_miljo";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.miljo");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
                lbl = null; lookUp = null;
            }
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null; lookUp = null;
        }

        /// <summary>
        /// Bygg opp alle elementa for 'Jobbordre'. Top left er startverdiar
        /// for ytterpanelet. Paneler og kontrollar vil bli laga nedanfor / til høgre
        /// frå denne. -det brukast også for 'konfigurasjon' og rettar og påleggstype.
        /// 'grp' er kontrollen som skal inneha alle element som trengs i 'Jobbordre'
        /// </summary>
        /// <param name="iStartLeft"></param>
        /// <param name="iStartTop"></param>
        private void AddJobSetting(int iStartLeft, int iStartTop)
        {
            #region JobbordreConfig
            // The start coordinates are not used; both groups sit at fixed positions on
            // jobtabpage. That page exists only when GenerateForm found JOBBORDRE visible, the
            // same condition under which AddModuleSettings calls this method.
            grp = new GroupControl();
            grp.Top = 10;
            grp.Left = 10; grp.Width = 405; grp.Height = 90;
            grp.Name = "grp_jobb";
            grp.Text = cJTApplicationText.GetMenuText("LabelJobs");
            //Øvste linje, spesialist til venstre, type til høgre.
            //Neste linje, bestilling til venstre, på FS til høgre.
            lbl = new cJTLabel();
            // Left column: specialist lookup at row 30 and ordering lookup at row 60. The job
            // order lookup sits in the right column at row 30.
            lbl.Top = 30; lbl.Left = 10; lbl.Width = 110; lbl.Height = 20;
            lbl.Text = cJTApplicationText.GetMenuText("LabelJS") + ":";
            lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = 30; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_jobspes";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.jobspes");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            lbl = null; lookUp = null;
            lbl = new cJTLabel();
            lbl.Top = 60; lbl.Left = 10; lbl.Width = 110; lbl.Height = 20;
            lbl.Text = cJTApplicationText.GetMenuText("GetORDER") + ":";
            lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = 60; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_bestilling";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.bestilling");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            lbl = null; lookUp = null;
            lbl = new cJTLabel();
            lbl.Top = 30; lbl.Left = 200; lbl.Width = 110; lbl.Height = 20;
            lbl.Text = cJTApplicationText.GetMenuText("LabelHist1") + ":";
            lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = 30; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 320;
            lookUp.Name = "combo_jobordre";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.jobordre");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            lbl = null; lookUp = null;

            // The first group goes onto the job tab page rather than into grp_rettigheter.
            jobtabpage.Controls.Add(grp);
            grp = null; lbl = null; lookUp = null;
            #endregion
            // Second group at top 110 for the job action check boxes; it is attached before its
            // children are added.
            grp = new GroupControl();
            grp.Top = 110;
            grp.Left = 10; grp.Width = 405; grp.Height = 150;
            grp.Name = "grp_jobb2";
            jobtabpage.Controls.Add(grp);

            // Each check box stores "J" in its t11bruker column when checked and an empty string
            // when not. It sits 30 pixels below the previous one and is registered in a_ROchbox
            // for profile mode.
            chBox = new BoolCharCheckEdit();
            chBox.BindData("Checked", ds_object, "t11bruker.createjob_priv");
            chBox.Top = 30; chBox.Left = 10; chBox.Width = 220;
            chBox.Text = cJTApplicationText.GetMenuText("CREATEJOB");
            chBox.Name = "cb_rol_sup";
            grp.Controls.Add(chBox);
            this.a_ROchbox.Add(chBox);
            chBox = null;
            chBox = new BoolCharCheckEdit();
            chBox.BindData("Checked", ds_object, "t11bruker.movejob_priv");
            chBox.Top = 60; chBox.Left = 10; chBox.Width = 220;
            chBox.Text = cJTApplicationText.GetMenuText("MOVEJOB");
            chBox.Name = "cb_rol_sup";
            grp.Controls.Add(chBox);
            this.a_ROchbox.Add(chBox);
            chBox = null;
            chBox = new BoolCharCheckEdit();
            chBox.BindData("Checked", ds_object, "t11bruker.planjob_priv");
            chBox.Top = 90; chBox.Left = 10; chBox.Width = 220;
            chBox.Text = cJTApplicationText.GetMenuText("PLANJOB");
            chBox.Name = "cb_rol_sup";
            grp.Controls.Add(chBox);
            this.a_ROchbox.Add(chBox);
            chBox = null;
            chBox = new BoolCharCheckEdit();
            chBox.BindData("Checked", ds_object, "t11bruker.closejob_priv");
            chBox.Top = 120; chBox.Left = 10; chBox.Width = 220;
            chBox.Text = cJTApplicationText.GetMenuText("CLOSEJOB");
            chBox.Name = "cb_rol_sup";
            grp.Controls.Add(chBox);
            this.a_ROchbox.Add(chBox);
            chBox = null;
            // With the SKJEMAER module, two more boxes follow at 150 and 180, and the group grows
            // from 150 to 210 to show them.
            if (this.CheckVisible("SKJEMAER"))
            {
                chBox = new BoolCharCheckEdit();
                chBox.BindData("Checked", ds_object, "t11bruker.permitstart_priv");
                chBox.Top = 150; chBox.Left = 10; chBox.Width = 220;
                chBox.Text = cJTApplicationText.GetMenuText("STARTJOB");
                chBox.Name = "cb_rol_sup";
                grp.Controls.Add(chBox);
                this.a_ROchbox.Add(chBox);
                chBox = null;
                chBox = new BoolCharCheckEdit();
                chBox.BindData("Checked", ds_object, "t11bruker.permitend_priv");
                chBox.Top = 180; chBox.Left = 10; chBox.Width = 220;
                chBox.Text = cJTApplicationText.GetMenuText("ENDJOB");
                chBox.Name = "cb_rol_sup";
                grp.Controls.Add(chBox);
                this.a_ROchbox.Add(chBox);
                chBox = null;
                grp.Height = 210;
            }
        }

        /// <summary>
        /// Bygg opp alle elementa for 'Utstyr, Feilrapp og Budsjett'. Top left er startverdiar
        /// for ytterpanelet. Paneler og kontrollar vil bli laga nedanfor / til høgre
        /// frå denne.
        /// </summary>
        /// <param name="iStartLeft"></param>
        /// <param name="iStartTop"></param>
        private void AddPlantSettings(int iStartLeft, int iStartTop)
        {
            #region UTSTYR
            // Wide box in a two by two layout. Equipment is at top left unconditionally, defect
            // reports below it with FEIL, budget at top right with BUDSJETT, and analyses below
            // that with RCM. Unlicensed slots stay empty.
            grp = new GroupControl();
            grp.Top = iStartTop;
            grp.Left = iStartLeft; grp.Width = 405; grp.Height = 90;
            grp.Name = "grp_anlegg";
            grp.Text = cJTApplicationText.GetMenuText("LabelPlant");
            //Øvste linje, utstyr til venstre, feilrapp  til høgre.
            //Neste linje, budsjett til venstre, på analyser og oppgaver
            lbl = new cJTLabel();
            lbl.Top = 30; lbl.Left = 10; lbl.Width = 110; lbl.Height = 20;
            lbl.Text = cJTApplicationText.GetMenuText("LabelEquipReg") + ":";
            lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
            lookUp.Top = 30; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
            lookUp.Name = "combo_utstyr";
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.utstyr");
            grp.Controls.Add(lbl);
            grp.Controls.Add(lookUp);
            a_ROlookUp.Add(lookUp);
            lbl = null; lookUp = null;
            if (this.CheckVisible("FEIL"))
            {
                lbl = new cJTLabel();
                lbl.Top = 60; lbl.Left = 10; lbl.Width = 110; lbl.Height = 20;
                lbl.Text = cJTApplicationText.GetMenuText("LabelDefectReg") + ":";
                lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = 60; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_feilrapp";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.feilrapp");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
                lbl = null; lookUp = null;
            }
            if (this.CheckVisible("BUDSJETT"))
            {
                lbl = new cJTLabel();
                lbl.Top = 30; lbl.Left = 200; lbl.Width = 110; lbl.Height = 20;
                lbl.Text = cJTApplicationText.GetMenuText("LabelBudget") + ":";
                lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = 30; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 320;
                lookUp.Name = "combo_budsjett";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.budsjett");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
                lbl = null; lookUp = null;
            }
            if (this.CheckVisible("RCM"))
            {
                lbl = new cJTLabel();
                lbl.Top = 60; lbl.Left = 200; lbl.Width = 110; lbl.Height = 20;
                lbl.Text = cJTApplicationText.GetMenuText("LabelAna") + ":";
                lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = 60; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 320;
                lookUp.Name = "combo_rcm";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.rcm");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
            }
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null; lookUp = null; 
            #endregion
        }

        /// <summary>
        /// Bygg elementa til modulen 'Tekniske analyser'.
        /// </summary>
        /// <param name="iStartLeft"></param>
        /// <param name="iStartTop"></param>
        private void AddTekOkSettings(int iStartLeft, int iStartTop)
        {
            #region TEKOK
            // Used instead of the plant box when TEKOK is licensed: same name, caption and size,
            // but only the defect report lookup, placed in the top row.
            grp = new GroupControl();
            grp.Top = iStartTop;
            grp.Left = iStartLeft; grp.Width = 405; grp.Height = 90;
            grp.Name = "grp_anlegg";
            grp.Text = cJTApplicationText.GetMenuText("LabelPlant");
            if (this.CheckVisible("FEIL"))
            {
                lbl = new cJTLabel();
                lbl.Top = 30; lbl.Left = 10; lbl.Width = 110; lbl.Height = 20;
                lbl.Text = cJTApplicationText.GetMenuText("LabelDefectReg") + ":";
                lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMPrivItems"));
                lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMPrivHeader");
                lookUp.Top = 30; lookUp.Height = 20; lookUp.Width = 60; lookUp.Left = 120;
                lookUp.Name = "combo_feilrapp";
                lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.feilrapp");
                grp.Controls.Add(lbl);
                grp.Controls.Add(lookUp);
                a_ROlookUp.Add(lookUp);
                lbl = null; lookUp = null;
            }
            maincontrol.Controls["grp_rettigheter"].Controls.Add(this.grp);
            grp = null; lbl = null; lookUp = null; 
            #endregion
        }
        #region klassebeskrivelse av GenerateForm
        /// <summary>
        /// Byggjer grunnform med panelkontrollen 'grp_bruker'og 'grp_rol'.
        /// Controller som skal visast for alle tre skjemaene blir laga her.
        /// Programmet ser i kva kategori ein er i og genererer controllerar ut frå det. 
        /// 'grp_profil' og 'grp_rel' vil bli bygt opp under bruker i 
        /// </summary>
        /// <param name="s_category">Skjemakategorien, B = Bruker, P = Profil</param>
        private void GenerateForm(string s_category)
        {
            #region RettPanel
            // Builds the header group for both categories. For a profile ("P"), department,
            // e-mail, position, phone and fax are read-only and skipped by Tab, while the name
            // field stays editable.
            grp = new GroupControl();
            grp.Height = 130;
            grp.Width = 840;
            grp.Top = iTop;
            grp.Left = iLeft;
            if (s_category == "P") grp.Text = cJTApplicationText.GetMenuText("LabelProfiles");
            else grp.Text = cJTApplicationText.GetMenuText("LabelUsers");
            grp.Name = "grp_bruker";
            // sett topp for neste element
            iTop += grp.Height;
            // Sets the form size the base cForm uses for this layout, as GenerateFormGARDETO does
            // with larger values.
            iformwidth = 875;
            iformheight = 750;
            #endregion
            #region bruker tekstfelt
            // Brukernavn
            lbl = new cJTLabel();
            lbl.Width = 100;
            lbl.Height = 20;
            lbl.Top = 30; lbl.Left = 10;
            if (s_category == "P") lbl.Text = cJTApplicationText.GetMenuText("LabelProfileName") + ":";
            else lbl.Text = cJTApplicationText.GetMenuText("LabelUsername") + ":";

            txt = new cJTTextEdit();
            txt.Width = 200;
            txt.Height = 20;
            txt.Top = lbl.Top;
            txt.Left = lbl.Left + lbl.Width;
            // The ID is limited to 10 characters and forced to upper case; it is editable only for
            // a new record.
            txt.Properties.MaxLength = 10;
            txt.Name = "txt_brukerid";
            txt.Properties.CharacterCasing = CharacterCasing.Upper;
            if (!b_newuser) txt.Properties.ReadOnly = true;
            txt.DataBindings.Add("Text", ds_object, "t11bruker.brukerid");
            grp.Controls.Add(lbl);
            grp.Controls.Add(txt);
            lbl = null;
            txt = null;

            // Avdeling
            lbl = new cJTLabel();
            lbl.Width = 100;
            lbl.Height = 20;
            lbl.Top = 60; lbl.Left = 10;
            lbl.Text = cJTApplicationText.GetMenuText("LabelDep") + ":";

            txt = new cJTTextEdit();
            txt.Width = 200;
            txt.Height = 20;
            txt.Top = lbl.Top;
            txt.Left = lbl.Left + lbl.Width;
            txt.Name = "txt_avdeling";
            if (s_category == "P")
            {
                txt.Properties.ReadOnly = true;
                txt.TabStop = false;
            }
            txt.DataBindings.Add("Text", ds_object, "t11bruker.avdeling");

            grp.Controls.Add(lbl);
            grp.Controls.Add(txt);


            // E-post
            lbl = new cJTLabel();
            lbl.Width = 100;
            lbl.Height = 20;
            lbl.Top = 90; lbl.Left = 10;
            lbl.Text = cJTApplicationText.GetMenuText("LabeEMail") + ":";

            txt = new cJTTextEdit();
            txt.Width = 200;
            txt.Height = 20;
            txt.Top = lbl.Top;
            txt.Left = lbl.Left + lbl.Width;
            txt.Name = "txt_epost";
            if (s_category == "P")
            {
                txt.Properties.ReadOnly = true;
                txt.TabStop = false;
            }
            txt.DataBindings.Add("Text", ds_object, "t11bruker.epost");
            grp.Controls.Add(lbl);
            grp.Controls.Add(txt);

            // Navn
            lbl = new cJTLabel();
            lbl.Width = 100;
            lbl.Height = 20;
            lbl.Top = 30; lbl.Left = 330;
            lbl.Text = cJTApplicationText.GetMenuText("LabelName") + ":";
            txt = new cJTTextEdit();
            txt.Width = 210;
            txt.Height = 20;
            txt.Top = lbl.Top;
            txt.Left = lbl.Left + lbl.Width;
            txt.Name = "txt_navn";
            txt.DataBindings.Add("Text", ds_object, "t11bruker.navn");
            grp.Controls.Add(lbl);
            grp.Controls.Add(txt);

            // Stilling
            lbl = new cJTLabel();
            lbl.Width = 100;
            lbl.Height = 20;
            lbl.Top = 60; lbl.Left = 330;
            lbl.Text = cJTApplicationText.GetMenuText("LabelPos") + ":";
            txt = new cJTTextEdit();
            txt.Width = 210;
            txt.Height = 20;
            txt.Top = lbl.Top;
            txt.Left = lbl.Left + lbl.Width;
            txt.Name = "txt_stilling";
            if (s_category == "P")
            {
                txt.Properties.ReadOnly = true;
                txt.TabStop = false;
            }
            txt.DataBindings.Add("Text", ds_object, "t11bruker.stilling");
            grp.Controls.Add(lbl);
            grp.Controls.Add(txt);

            // Authentication Method, (OS LOGIN/ DATABASE).
            chBox = new BoolCharCheckEdit();
            // osauthent is stored as "J" or empty through BoolCharCheckEdit; Save and ShowPriv
            // test it for "J".
            chBox.BindData("Checked", ds_object, "t11bruker.osauthent");
            chBox.Top = 30; chBox.Left = 650; chBox.Width = 220;
            chBox.Text = cJTApplicationText.GetMenuText("OSAUTHENT");
            chBox.Name = "cb_osauthent";
            grp.Controls.Add(chBox);
            a_ROchbox.Add(chBox);
            chBox = null;

            // Telefon
            lbl = new cJTLabel();
            lbl.Width = 100;
            lbl.Height = 20;
            lbl.Top = 90; lbl.Left = 330;
            lbl.Text = cJTApplicationText.GetMenuText("LabelPhone") + ":";
            txt = new cJTTextEdit();
            txt.Width = 210;
            txt.Height = 20;
            txt.Top = lbl.Top;
            txt.Left = lbl.Left + lbl.Width;
            txt.Name = "txt_telefon";
            if (s_category == "P")
            {
                txt.Properties.ReadOnly = true;
                txt.TabStop = false;
            }
            txt.DataBindings.Add("Text", ds_object, "t11bruker.telefon");
            grp.Controls.Add(lbl);
            grp.Controls.Add(txt);
            // Telefax
            lbl = new cJTLabel();
            lbl.Width = 60;
            lbl.Height = 20;
            lbl.Top = 60; lbl.Left = 650;
            lbl.Text = cJTApplicationText.GetMenuText("LabelFax") + ":";
            txt = new cJTTextEdit();
            txt.Width = 110;
            txt.Height = 20;
            txt.Top = lbl.Top;
            txt.Left = lbl.Left + lbl.Width;
            txt.Name = "txt_telefax";
            if (s_category == "P")
            {
                txt.Properties.ReadOnly = true;
                txt.TabStop = false;
            }
            txt.DataBindings.Add("Text", ds_object, "t11bruker.telefax");
            grp.Controls.Add(lbl);
            grp.Controls.Add(txt);

            lbl = null;
            #endregion bruker tekstfelt
            #region bruker lookup_felt

            // Status
            lbl = new cJTLabel();
            lbl.Width = 60;
            lbl.Height = 20;
            lbl.Top = 90; lbl.Left = 650;
            lbl.Text = cJTApplicationText.GetMenuText("STATUS") + ":";
            // The status list comes from RESOURCE_ACTIVEUSER. The editor is kept in lookUp_status
            // because Save compares its value with the stored status.
            lookUp_status = new cJTLookUpEdit(activeconn, "RESOURCE_ACTIVEUSER");
            lookUp_status.Top = lbl.Top; lookUp_status.Left = lbl.Left + lbl.Width; lookUp_status.Width = 110;
            lookUp_status.DataBindings.Add("EditValue", ds_object, "t11bruker.status");

            grp.Controls.Add(lookUp_status);
            grp.Controls.Add(lbl);

            #endregion bruker lookup_felt
            // With JOBBORDRE visible, the body becomes a tab control with a general page and a job
            // page; otherwise it is a plain panel. Either way, maincontrol is what later groups
            // are added to.
            if (this.CheckVisible("JOBBORDRE"))
            {
                #region tabkontroll
                //For å gjere GARDETOJobb vinduet lettare å forstå kan dei alle og ha ein tabkontroll som noden er i.
                formtabcontrol = new cJTXtraTabControl();
                formtabcontrol.Top = iTop + 10;
                formtabcontrol.Left = 10;
                formtabcontrol.Width = 840;
                formtabcontrol.Height = 180;
                formtabcontrol.Dock = DockStyle.Fill;
                this.Controls.Add(formtabcontrol);

                //Brukarinnstillingar og brukarrettigheter
                maintabpage = new cJTXtraTabPage();
                maintabpage.Text = cJTApplicationText.GetUserMessage("LabelGenPriv");
                formtabcontrol.TabPages.Add(maintabpage);
                // maincontrol points at the general page, so module boxes go there, while
                // AddJobSetting writes to jobtabpage directly.
                maincontrol = maintabpage;

                //Jobbement som ikkje trengs for t.d. profil
                jobtabpage = new cJTXtraTabPage();
                jobtabpage.Text = cJTApplicationText.GetUserMessage("JOBPRIVS");
                formtabcontrol.TabPages.Add(jobtabpage);
            }
            else
            {
                cJTPanelControl maincont = new cJTPanelControl();
                maincont.Dock = DockStyle.Fill;
                this.Controls.Add(maincont);

                maincontrol = maincont;
            }
            // The header is added after the fill control, so it is docked first and takes the top
            // strip, while the tab control or panel fills the rest.
            grp.Dock = DockStyle.Top;
            this.Controls.Add(grp);
            grp = null;
            // Later groups are placed inside maincontrol, so the vertical cursor restarts at 10
            // there.
            iTop = 10;
            #endregion
            #region rolle_grp
            // Sub-privilege group with three check boxes, for rol_sup, rol_kod and rol_inns, all
            // registered for profile mode.
            grp = new GroupControl();
            grp.Left = iLeft;
            grp.Top = iTop + 10;
            grp.Height = 90; grp.Width = 240;
            grp.Text = cJTApplicationText.GetMenuText("LabelSubPriv"); grp.Name = "grp_rol";

            chBox = new BoolCharCheckEdit();
            chBox.BindData("Checked", ds_object, "t11bruker.rol_sup");
            chBox.Top = 30; chBox.Left = 10; chBox.Width = 120;
            chBox.Text = cJTApplicationText.GetMenuText("LabelAdm");
            chBox.Name = "cb_rol_sup";
            grp.Controls.Add(chBox);
            a_ROchbox.Add(chBox);
            chBox = null;
            chBox = new BoolCharCheckEdit();
            chBox.BindData("Checked", ds_object, "t11bruker.rol_kod");
            chBox.Top = 60; chBox.Left = 10; chBox.Width = 120;
            chBox.Text = cJTApplicationText.GetMenuText("LabelCodes");
            chBox.Name = "cb_rol_kod";
            grp.Controls.Add(chBox);
            a_ROchbox.Add(chBox);
            chBox = null;

            chBox = new BoolCharCheckEdit();
            chBox.BindData("Checked", ds_object, "t11bruker.rol_inns");
            chBox.Top = 30; chBox.Left = 140; chBox.Width = 90;
            chBox.Text = cJTApplicationText.GetMenuText("LabelRead");
            chBox.Name = "cb_rol_kod";

            grp.Controls.Add(chBox);
            a_ROchbox.Add(chBox);
            chBox = null;

            maincontrol.Controls.Add(grp);
            grp = null;
            #endregion rolle_grp
            #region profil_grp
            grp = new GroupControl();
            grp.Top = iTop + 10;
            grp.Left = 260; grp.Height = 90; grp.Width = 340;
            grp.Text = cJTApplicationText.GetMenuText("LabelProfile1"); grp.Name = "grp_profil";

            // Lists only records of type 'P', ordered by name, so a record can only be linked to
            // an existing profile.
            lookUp = new cJTLookUpEdit(activeconn, "select brukerid, navn from t11bruker where type = 'P' order by navn");
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMChooseProfile");
            lookUp.Top = 30; lookUp.Left = 10; lookUp.Width = 320;
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.profil");
            // For a profile or a new record, the lookup starts disabled and is listed in
            // a_newuserctr. MakeWritable enables it after a new record's first successful save; an
            // existing profile keeps it disabled.
            if (s_category == "P" || b_newuser == true)
            {
                lookUp.Enabled = false;
                a_newuserctr.Add(lookUp);
            }
            lookUp.Name = "combo_profil";

            #region profile_buttons
            // The execute button links the record to the profile chosen in combo_profil through
            // button_Click. It follows the same enabling rule as the lookup.
            button = new cJTButton();
            button.Top = 60;
            button.Height = 23;
            button.Width = 75;
            button.Left = 255;
            button.Text = cJTApplicationText.GetMenuText("LabelExecute");
            button.Name = "btnAssUserWithProfile";
            if (s_category == "P" || b_newuser == true)
            {
                button.Enabled = false;
                a_newuserctr.Add(button);
            }
            button.Click += new EventHandler(button_Click);
            grp.Controls.Add(button);
            button = null;

            // The remove button starts hidden. SetProfileUser shows it and hides the execute
            // button; SetSingleUser does the reverse.
            button = new cJTButton();
            button.Top = 60;
            button.Height = 23;
            button.Width = 150;
            button.Left = 180;
            button.Text = cJTApplicationText.GetMenuText("LabelRemProf");
            button.Name = "btnRemoveUserFromProfile";
            button.Visible = false;
            button.Click += new EventHandler(button_Click);
            #endregion profile_buttons

            grp.Controls.Add(lookUp);
            grp.Controls.Add(button);
            maincontrol.Controls.Add(grp);
            button = null;
            lookUp = null;
            grp = null;
            #endregion profil_grp
            #region brukerrolle_grp
            // User-role group at the right of the body, holding the role lookup and, in its second
            // row, the language lookup.
            grp = new GroupControl();
            grp.Width = 240;
            grp.Left = 610;
            grp.Top = iTop + 10;
            iTop += grp.Height;
            grp.Height = 90;
            grp.Name = "grp_brukerrolle";

            lbl = new cJTLabel();
            lbl.Width = 110; lbl.Height = 20;
            lbl.Top = 30; lbl.Left = 10;
            lbl.Text = cJTApplicationText.GetMenuText("LabelUserRole") + ":";
            // Role codes from brukerprofiler, ordered by code.
            lookUp = new cJTLookUpEdit(activeconn, "select kode, beskrivelse_lang from brukerprofiler order by 1");
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("ADMChooseRole");
            lookUp.Top = 30; lookUp.Left = 120; lookUp.Width = 110;
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.brukerrolle");

            grp.Controls.Add(lookUp);
            grp.Controls.Add(lbl);

            maincontrol.Controls.Add(grp);
            button = null;
            lbl = null;
            txt = null;
            lookUp = null;

            lbl = new cJTLabel();
            lbl.Width = 110; lbl.Height = 20;
            lbl.Top = 60; lbl.Left = 10;
            lbl.Text = cJTApplicationText.GetMenuText("MLanguage") + ":";
            // Language lookup in the second row of the same group, bound to t11bruker.sprak.
            lookUp = new cJTLookUpEdit(activeconn, cJTApplicationText.GetUserMessage("ADMSprak"));
            lookUp.Properties.Columns[0].Caption = cJTApplicationText.GetUserMessage("MLanguage");
            lookUp.Top = 60; lookUp.Left = 120; lookUp.Width = 110;
            lookUp.DataBindings.Add("EditValue", ds_object, "t11bruker.sprak");

            grp.Controls.Add(lookUp);
            grp.Controls.Add(lbl);
            maincontrol.Controls.Add(grp);
            button = null;
            lbl = null;
            txt = null;
            grp = null;
            #endregion
        }

        #endregion
        #region handleformutskriftogpostdata

        /// <summary>
        /// Ny skjemaversjon hos kunden. Gir alltid nytt skjema. Må sjekka dette.
        /// Ved endring av ein profil må i alle fall det greida ut, eller heile modellen lagast ein gong til.
        /// </summary>
        /// <param name="scat"></param>
        /// <param name="scode"></param>
        public override void NewData(string scat, string scode)
        {
            // Detects a failed insert by comparing row counts: with 0 rows before, base.NewData
            // must leave 1. If the count is unchanged, the DBE_NEWOBJECTFAILED message is shown
            // and the method returns normally.
            try
            {
                int iprerows = this.FormDataSet.Tables["t11bruker"].Rows.Count;
                base.NewData(scat, scode);
                if (this.FormDataSet.Tables["t11bruker"].Rows.Count == iprerows)
                {
                    throw new JTDBConn.cDBException("DBE_NEWOBJECTFAILED");
                }
            }
            catch (cDBException jte)
            {
                JTUserMessage.cUserMessage.ShowMessage(jte.JTMessage);
            }
        }
        /// <summary>
        /// Switches to profile mode. In the GenerateForm layout, where vgrid is null, it also shows
        /// the remove button, puts the stored profile name into combo_profil and disables it. In
        /// both layouts, SetReadOnly then locks the privilege controls.
        /// </summary>
        internal void SetProfileUser()
        {
            if (this.vgrid == null)
            {
                Control ctl = (System.Windows.Forms.Control)((GroupControl)maincontrol.Controls["grp_profil"]);
                ctl.Controls["btnAssUserWithProfile"].Visible = false;
                ctl.Controls["btnRemoveUserFromProfile"].Visible = true;
                ((cJTLookUpEdit)ctl.Controls["combo_profil"]).EditValue =
                    ds_object.Tables["t11bruker"].Rows[0]["profil"].ToString();
                ((Control)((cJTLookUpEdit)ctl.Controls["combo_profil"])).Enabled = false;
            }
            this.SetReadOnly();
        }

        /// <summary>
        /// Switches to single-user mode. In the GenerateForm layout, a user, but not a profile,
        /// gets the execute button and an enabled profile lookup back. SetReadWrite then unlocks
        /// the privilege controls.
        /// </summary>
        internal void SetSingleUser()
        {
            if (this.vgrid == null)
            {
                if (this.FormCategory != "P")
                {
                    Control ctl = (System.Windows.Forms.Control)((GroupControl)maincontrol.Controls["grp_profil"]);
                    ((cJTButton)ctl.Controls["btnAssUserWithProfile"]).Visible = true;
                    ((cJTButton)ctl.Controls["btnRemoveUserFromProfile"]).Visible = false;
                    ((Control)((cJTLookUpEdit)ctl.Controls["combo_profil"])).Enabled = true;
                }
            }
            this.SetReadWrite();
        }

        /// <summary>
        /// Runs after a new record's first successful save. The ID text box becomes read-only, and
        /// the controls held back in a_newuserctr are enabled.
        /// </summary>
        private void MakeWritable()
        {
            if (base.Controls["grp_bruker"] != null)
            {
                ((cJTTextEdit)base.Controls["grp_bruker"].Controls["txt_brukerid"]).Properties.ReadOnly = true;
            }
            for (int i = 0; i < this.a_newuserctr.Count; i++)
            {
                // Dispatch uses the full runtime type name, so only exact SeldaNex.cJTTextEdit,
                // cJTLookUpEdit and cJTButton instances are changed.
                string sclass = this.a_newuserctr[i].GetType().ToString();
                if (sclass == "SeldaNex.cJTTextEdit")
                {
                    ((cJTTextEdit)this.a_newuserctr[i]).Properties.ReadOnly = false;
                }
                else if (sclass == "SeldaNex.cJTLookUpEdit")
                {
                    ((Control)((cJTLookUpEdit)this.a_newuserctr[i])).Enabled = true;
                }
                else if (sclass == "SeldaNex.cJTButton")
                {
                    ((Control)((cJTButton)this.a_newuserctr[i])).Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sett alt som profil kan endra til å vere read-only. 
        /// </summary>
        private void SetReadOnly()
        {
            //GARDETOVignett
            if (this.vgrid != null)
            {
                //Opne privilegia / tabellane. Disablar visst dei er opne.
                foreach (object v1 in this.vgrid.VerticalGridControl.Rows["priv"].ChildRows)
                    ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = true;
                //GARDETOEnheter
                foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isyp"].ChildRows)
                    ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = true;
                //JOBB
                foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isyjt"].ChildRows)
                    ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = true;
                //WO
                foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isywo"].ChildRows)
                    ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = true;
            }
            // Registered detail grids, lookups and check boxes are locked next. Controls that were
            // never registered, such as the status lookup and the text fields, stay editable.
            for (int i = 0; i < this.a_detgrids.Count; i++)
            {
                ((cJTDetailGridControl)this.a_detgrids[i]).SetReadOnly();
            }
            for (int i = 0; i < this.a_ROlookUp.Count; i++)
            {
                ((Control)((cJTLookUpEdit)this.a_ROlookUp[i])).Enabled = false;
            }
            for (int i = 0; i < this.a_ROchbox.Count; i++)
            {
                ((Control)((BoolCharCheckEdit)this.a_ROchbox[i])).Enabled = false;
            }
        }

        /// <summary>
        /// Reverse of SetReadOnly. Each vertical grid category is unlocked only if that row exists,
        /// so a grid without some of these categories does not fail.
        /// </summary>
        private void SetReadWrite()
        {
            //GARDETOVignett
            if (this.vgrid != null)
            {
                //Lås opp privilegia / tabellane
                if (this.vgrid.VerticalGridControl.Rows["priv"] != null)
                {
                    foreach (object v1 in this.vgrid.VerticalGridControl.Rows["priv"].ChildRows)
                        ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = false;
                }
                //GARDETOBasis
                if (this.vgrid.VerticalGridControl.Rows["isye"] != null)
                {
                    foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isye"].ChildRows)
                        ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = false;
                }
                //GARDETOEnheter
                if (this.vgrid.VerticalGridControl.Rows["isyp"] != null)
                {
                    foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isyp"].ChildRows)
                        ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = false;
                }
                //JOBB
                if (this.vgrid.VerticalGridControl.Rows["isyjt"] != null)
                {
                    foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isyjt"].ChildRows)
                        ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = false;
                }
                //MAL
                if (this.vgrid.VerticalGridControl.Rows["isymd"] != null)
                {
                    foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isymd"].ChildRows)
                        ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = false;
                }
                //ASS
                if (this.vgrid.VerticalGridControl.Rows["isya"] != null)
                {
                    foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isya"].ChildRows)
                        ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = false;
                }
                //WO
                if (this.vgrid.VerticalGridControl.Rows["isywo"] != null)
                {
                    foreach (object v1 in this.vgrid.VerticalGridControl.Rows["isywo"].ChildRows)
                        ((DevExpress.XtraVerticalGrid.Rows.BaseRow)v1).Properties.RowEdit.ReadOnly = false;
                }

            }
            for (int i = 0; i < this.a_detgrids.Count; i++)
            {
                ((cJTDetailGridControl)this.a_detgrids[i]).SetReadWrite();
            }
            for (int i = 0; i < this.a_ROlookUp.Count; i++)
            {
                ((Control)((cJTLookUpEdit)this.a_ROlookUp[i])).Enabled = true;
            }
            for (int i = 0; i < this.a_ROchbox.Count; i++)
            {
                ((Control)((BoolCharCheckEdit)this.a_ROchbox[i])).Enabled = true;
            }
        }

        /// <summary>
        /// Asks for confirmation, naming the record's database id. A category other than "B" or "P"
        /// leaves the answer empty, and nothing happens.
        /// </summary>
        internal void Delete()
        {
            string s = "";
            if (this.FormCategory == "B")
                s = JTUserMessage.cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("DELUSER", this.s_currentDBID), "Advarsel");
            else if (this.FormCategory == "P")
                s = JTUserMessage.cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("DELPROF", this.s_currentDBID), "Advarsel");

            if (s == "Yes")
            {
                // Every row of every table in ds_object is marked for deletion before Save runs in
                // delete mode.
                for (int i = 0; i < ds_object.Tables.Count; i++)
                    for (int j = 0; j < ds_object.Tables[i].Rows.Count; j++)
                        ds_object.Tables[i].Rows[j].Delete();
                // Only after a successful delete are the profile links of this id removed and the
                // Delete event raised.
                if (Save("Delete"))
                {
                    this.RemoveAssociatedUsers(this.s_currentDBID);
                    if (jtuserprofilechanged != null)
                        jtuserprofilechanged(this, new cJTEventArgs("Delete", "", this.s_objectid));
                }
            }
        }

        /// <summary>
        /// Returns a keyword for the caller: "Save", "Cancel", "Reset", "NotChanged", "Null", or
        /// the message of any exception. Grid edits are posted first so that HasChanges sees them.
        /// </summary>
        internal string AskSaveChanges(bool b_ask)
        {
            string s_result;
            try
            {
                if (this.FormDataSet != null)
                {
                    PostData();

                    if (this.FormDataSet.HasChanges() || this.b_gridviewisdirty)
                    {
                        this.b_gridviewisdirty = false;
                        string s_result_temp = "Yes";
                        // Without asking, pending changes mean "Save". An answer other than Yes or
                        // Cancel, such as No, means "Reset".
                        if (b_ask) s_result_temp = JTUserMessage.cUserMessage.AskMessageYesNo(
                            cJTApplicationText.GetUserMessage("ASKSAVE"),
                            cStartData.JTFormTitle);
                        if (s_result_temp == "Yes") s_result = "Save";
                        else if (s_result_temp == "Cancel") s_result = "Cancel";
                        else s_result = "Reset";
                    }
                    else s_result = "NotChanged";
                }
                else s_result = "Null";
            }
            catch (Exception e)
            {
                s_result = e.Message;
            }

            return s_result;
        }

        /// <summary>
        /// The public save is the normal path; only Delete passes the "Delete" event.
        /// </summary>
        public override bool Save()
        {
            return Save(null);
        }

        /// <summary>
        /// Hovudkontrollen for høgresida i skjemaet. Poster alt ein kan legge på
        /// både brukar og profiltypen. Dvs. både feltet i t11bruker og i tabellane.
        /// Lagre alt som programmet vil ha. Denne funksjonen kjører dei mest 
        /// vanlege sjekkane for å vere sikker på at det ikkje skjer feil undervegs.
        /// Sjekkar om alt er riktig. Poster brukarfeltet og row.EndEdit alt for å kome
        /// til PostDataChanges som lagrar arklista, og lagrar resten alt i tabellane etterpå.
        /// Kontroller for brukar eller andre element, ikkje-databaseelement.
        /// </summary>
        /// <param name="s_event">Hendingsnamnet</param>
        /// <returns></returns>
        private bool Save(string s_event)
        {
            // A non-null vgrid means the GARDETO layout, where gridomr, gridavd and gridobj are
            // built unconditionally and the two optional grids may be null. Closing each editor
            // commits a half-typed cell to its row before anything is read.
            if (this.vgrid != null)
            {
                this.vgrid.VerticalGridControl.CloseEditor();
                this.vgrid.VerticalGridControl.UpdateFocusedRecord();

                this.gridomr.MainView.CloseEditor();
                this.gridomr.MainView.UpdateCurrentRow();
                if (this.gridadmomr != null)
                {
                    this.gridadmomr.MainView.CloseEditor();
                    this.gridadmomr.MainView.UpdateCurrentRow();
                }
                if (this.gridbok != null)
                {
                    this.gridbok.MainView.CloseEditor();
                    this.gridbok.MainView.UpdateCurrentRow();
                }
                this.gridavd.MainView.CloseEditor();
                this.gridavd.MainView.UpdateCurrentRow();
                this.gridobj.MainView.CloseEditor();
                this.gridobj.MainView.UpdateCurrentRow();
            }
            bool b_result;
            // Only the database owner, compared case-insensitively, may save users. Anyone else
            // gets a warning, and nothing is written.
            if (NordeNia.cStartData.JTUser.ToUpper() != NordeNia.cStartData.DBOwner.ToUpper())
            {
                JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("WARNINGUPDUSER", NordeNia.cStartData.DBOwner.ToUpper()));
                return false;
            }

            // Ends the pending edit of every bound table, so simple bound controls commit their
            // values to the rows.
            for (int i = 0; i < FormDataSet.Tables.Count; i++)
                this.BindingContext[FormDataSet, FormDataSet.Tables[i].TableName.ToString()].EndCurrentEdit();

            string s_olduser_status = "";
            string s_user_status = "";
            // Only the GenerateForm layout has the status lookup. In the GARDETO layout, the
            // status is taken from the row after PostData below.
            if (this.lookUp_status != null && this.lookUp_status.EditValue != null)
                s_user_status = this.lookUp_status.EditValue.ToString();

            b_result = true;

            bool b_cancel = false;

            bool b_delsave = false;
            string s_currentPsw = string.Empty;
            // The "Delete" event switches Save into delete mode. The missing-account check is
            // skipped, and for users an optional account drop replaces the privilege update.
            if (s_event == "Delete") b_delsave = true;
            bool isOSAuth = false;
            DataRow dr_user = ds_object.Tables["t11bruker"].Rows[0];
            // A row marked Deleted has no current values, so in delete mode the ID is read from
            // the Original version.
            this.s_currentDBID = dr_user["brukerid", dr_user.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default].ToString();
            // Reading osauthent from a deleted row throws; the catch then leaves isOSAuth false.
            try { isOSAuth = ds_object.Tables["t11bruker"].Rows[0]["osauthent"].ToString() == "J"; }
            catch { }

            // An existing user that is not being deleted, not OS-authenticated, has a status other
            // than "I", and has no database account is reported. It is then handled as new, so the
            // account is created below.
            if (!b_newuser && !b_delsave && !this.b_newuser && FormCategory == "B" && !cUser.CheckIfUserExists(activeconn, s_currentDBID) && !isOSAuth && s_user_status != "I")
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("USERNOTFOUND"));
                b_newuser = true;
            }
            // For a new database-authenticated record, if the current ID fails
            // cUser.ValidatePassword, a new ID is asked for and written into ds_object. Closing
            // that box cancels the save.
            if (b_newuser && !isOSAuth)
            {
                //spør etter userid

                if (!cUser.ValidatePassword(s_currentDBID))
                {
                    using (cJTInputBox b = new cJTInputBox(cJTApplicationText.GetUserMessage("INPUSERID"), 10))
                    {
                        b.ShowDialog();
                        if (b.DialogResult == DialogResult.OK)
                        {
                            s_currentDBID = b.InputValue;
                            b_result = cUser.InsertUserID(activeconn, s_currentDBID, ref ds_object);
                        }
                        else b_cancel = true;
                    }
                }

                s_currentPsw = string.Empty;
                // A user must type a password, shown masked. A profile gets the fixed string
                // "UKJENT" without a prompt.
                if (FormCategory == "B")
                {
                    using (cJTInputBox a = new cJTInputBox(cJTApplicationText.GetUserMessage("INPPWD"), 10))
                    {
                        a.SetPasswordFormat();
                        a.ShowDialog();

                        if (a.DialogResult == DialogResult.OK)
                        {
                            s_currentPsw = a.InputValue;
                            b_result = cUser.InsertPassword(activeconn, s_currentPsw, ref ds_object);
                        }
                        else b_cancel = true;
                    }
                }
                else if (FormCategory == "P")
                {
                    b_result = cUser.InsertPassword(activeconn, "UKJENT", ref ds_object);
                }
            }
            else if (b_newuser)
            {
                // A new OS-authenticated record gets the fixed password "EXTERNALLY" and no
                // prompts.
                b_result = cUser.InsertPassword(activeconn, "EXTERNALLY", ref ds_object);
            }

            // The transactional part below runs only if the inserts succeeded and no dialog was
            // cancelled.
            if (b_result && !b_cancel)
            {
                string s_result = "OK";
                try
                {
                    // The update privilege is checked again. Without it, no transaction is opened
                    // and the save is reported as failed.
                    if (NordeNia.cStartData.CheckUpdatePriv("brukere"))
                    {
                        this.activeconn.BeginTransaction();
                        // Grid edits are posted just before the object save reads the DataSet.
                        PostData();

                        // The old status is read only from a Modified row, and the new one only
                        // from a row that is not Deleted. An Added row has no Original version and
                        // a Deleted row has no current one.
                        if (this.dbval_object.DSObject.Tables["t11bruker"].Rows[0].RowState
                            == DataRowState.Modified)
                            s_olduser_status =
                                this.dbval_object.DSObject.Tables["t11bruker"].Rows[0]["status", DataRowVersion.Original].ToString();
                        if (this.dbval_object.DSObject.Tables["t11bruker"].Rows[0].RowState != DataRowState.Deleted)
                            s_user_status = this.dbval_object.DSObject.Tables["t11bruker"].Rows[0]["status"].ToString();
                        // A non-"OK" answer from the record object is shown, and all of the branch
                        // below is skipped.
                        s_result = this.dbval_object.Save();
                    }
                    else
                    {
                        JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        b_result = false;
                    }
                    if (s_result != "OK")
                    {
                        b_result = false;
                        cUserMessage.ShowMessage(s_result);
                    }
                    else if (b_result)
                    {
                        if (this.FormCategory == "B")
                        {
                            // A new user also needs a database account: one with a password for
                            // database authentication, one without for OS authentication. Any
                            // failure is thrown so the catch rolls back.
                            if (this.b_newuser && !isOSAuth)
                            {
                                s_result = cUser.CreateUser(this.activeconn, this.s_currentDBID, s_currentPsw);
                                if (s_result != "OK")
                                {
                                    throw new cDBException(s_result);
                                }
                            }
                            else if (this.b_newuser && isOSAuth)
                            {
                                s_result = cUser.CreateOSAuthentUser(this.activeconn, this.s_currentDBID);
                                if (s_result != "OK")
                                {
                                    throw new cDBException(s_result);
                                }
                            }
                            // sjekk om brukeren skal fjernes fra brukerdatabasen
                            if (b_delsave)
                            {
                                // In delete mode, the user is asked separately whether the
                                // database account itself should be dropped.
                                string res = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("REMUSERDB"), "Advarsel");
                                if (res == "Yes")
                                {
                                    // kansellering av brukeren i database tabellene
                                    s_result = cUser.DeleteUser(this.activeconn, this.s_currentDBID);
                                    if (s_result != "OK") throw new cDBException(s_result);
                                }
                            }
                            else
                            {
                                // On SQL Server, the open transaction is committed before
                                // UpdatePrivileges and a new one begun afterwards. The privilege
                                // update therefore runs outside it, and the final Commit covers
                                // only what follows.
                                if (NordeNia.cStartData.DBProvider == "SQLServer")
                                    activeconn.Commit();
                                s_result = ((cUser)this.dbval_object).UpdatePrivileges(this.b_newuser);
                                if (s_result != "OK")
                                {
                                    throw new cDBException(s_result);
                                }
                                if (NordeNia.cStartData.DBProvider == "SQLServer")
                                    activeconn.BeginTransaction();
                            }
                        }
                        else if (this.FormCategory == "P")
                        {
                            // Saving a profile re-applies it to every linked user, unless the
                            // profile is being deleted.
                            if (!b_delsave)
                            {
                                s_result = this.UpdateAssociatedUsers(this.s_currentDBID);
                                if (s_result != "OK")
                                {
                                    throw new cDBException(s_result);
                                }
                            }
                        }
                        // One commit covers the object save and the account or member updates that
                        // followed it.
                        this.activeconn.Commit();
                        // Status changes are applied after the commit. For example, old "A" and
                        // new "I" calls ChangeUserStatus with true, and old "I" and new "A" calls
                        // it with false. A new record with status "I" has an empty old status, so
                        // it also gets true.
                        if (s_olduser_status != s_user_status)
                        {
                            if (s_user_status == "I")
                            {
                                ((cUser)this.dbval_object).ChangeUserStatus(this.activeconn,
                                    this.dbval_object.DSObject.Tables["t11bruker"].Rows[0]["brukerid"].ToString(), true);
                            }
                            else if (s_olduser_status == "I" && s_user_status == "A")
                            {
                                ((cUser)this.dbval_object).ChangeUserStatus(this.activeconn,
                                    this.dbval_object.DSObject.Tables["t11bruker"].Rows[0]["brukerid"].ToString(), false);
                            }
                        }
                    }
                }
                catch (cDBException jtdbe)
                {
                    // A database error rolls back everything since the last BeginTransaction and
                    // shows its message.
                    this.activeconn.Rollback();
                    b_result = false;
                    JTUserMessage.cUserMessage.ShowMessage(jtdbe.JTMessage);
                }
                catch (Exception e)
                {
                    // Other exceptions go to the central handler, and the save counts as failed.
                    b_result = false;
                    cUserMessage.ExceptionHandling(e);
                }
            }

            // After a new record's first successful save, the held-back controls are enabled and
            // the flag is cleared. Listeners then get "New" with the stored object id.
            if (b_result && this.b_newuser)
            {
                this.MakeWritable();
                this.b_newuser = false;
                if (jtuserprofilechanged != null)
                {
                    this.jtuserprofilechanged(this, new cJTEventArgs("New", "",
                        cFunctions.ObjectIdToString(ds_object.Tables["t11bruker"].Rows[0]["objectid"])));
                }
            }
            return b_result;
        }

        /// <summary>
        /// Sets a new password for the record shown, identified by s_currentDBID, passing an empty
        /// old password. A value rejected by ValidatePassword is not sent.
        /// </summary>
        public void ChangePassword()
        {
            using (cJTInputBox d = new cJTInputBox(cJTApplicationText.GetUserMessage("INPNEWPWD"), 10))
            {
                d.SetPasswordFormat();
                d.ShowDialog();
                if (d.DialogResult == DialogResult.OK)
                {
                    string s_newpassword = d.InputValue;
                    if (cUser.ValidatePassword(s_newpassword))
                    {
                        string s_result = cUser.ChangePassword(this.activeconn, s_newpassword, "",
                            this.s_currentDBID);
                        if (s_result != "OK")
                        {
                            cUserMessage.ShowMessage(s_result);
                        }
                        else cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("PWDCHG"));
                    }
                    else cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("PWDINVALID"));
                }
            }
        }

        /// <summary>
        /// Endrar passordet til den innlogga brukaren.
        /// </summary>
        /// <returns></returns>
        public static bool ChangeUserPassword(string s_newpsw, string soldpsw)
        {
            // Static variant for the logged-in user that passes the old password along. It returns
            // true only when ChangePassword answers "OK", and shows a message either way.
            bool b_result = false;
            if (cUser.ValidatePassword(s_newpsw))
            {
                string s_result = cUser.ChangePassword(cActiveConn.ActiveConn, s_newpsw, soldpsw,
                    cStartData.JTUser);
                if (s_result != "OK")
                {
                    cUserMessage.ShowMessage(s_result);
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("PWDCHG")); 
                    b_result = true;
                }
            }
            else cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("PWDINVALID"));
            return b_result;
        }
        #endregion

        #region handlerutinerforandreprofilkategorier
        /// <summary>
        /// Koble som kontor eller verksted til bruker hos brukertype profil eller
        /// </summary>
        /// <param name="s_currentDBID"></param>
        private void RemoveAssociatedUsers(string s_currentDBID)
        {
            // The linked users are read before their profile references are removed, and each is
            // announced as "Free" with this form's object id. Errors are shown rather than
            // rethrown, so Delete continues.
            string s_result = "OK";
            try
            {
                DataTable dt_users = new DataTable();
                s_result = cUser.GetAssociatedUsers(this.activeconn, ref dt_users, s_currentDBID);
                if (s_result != "OK")
                {
                    throw new cDBException(s_result);
                }
                s_result = cUser.RemoveProfileReferences(this.activeconn, s_currentDBID);
                if (s_result != "OK")
                {
                    throw new cDBException(s_result);
                }
                for (int i = 0; i < dt_users.Rows.Count; i++)
                {
                    if (jtuserprofilechanged != null)
                        jtuserprofilechanged(this, new cJTEventArgs("Free", this.s_objectid,
                            cFunctions.ObjectIdToString(dt_users.Rows[i]["objectid"])));
                }
            }
            catch (cDBException jtdbe)
            {
                cUserMessage.ShowMessage(jtdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ExceptionHandling(e);
            }
        }

        /// <summary>
        /// Plukk opp alle brukarar i denne profilen og lagra når ein profil vert lagra.
        /// Lagra alt som skal lagrast først, så brukere.
        /// </summary>
        /// <param name="s_currentDBiD">ID på profilen, denne brukast for å finne brukerane.</param>
        /// <returns>Svaret</returns>
        private string UpdateAssociatedUsers(string s_currentDBiD)
        {
            // Reloads each linked user, re-associates it with the profile passing false, saves it
            // and updates its privileges. A failing user save ends the loop by moving i past the
            // last row and returns that result. An empty list returns "OK".
            string s_result = "OK";
            DataTable dt_users = new DataTable();
            s_result = cUser.GetAssociatedUsers(this.activeconn, ref dt_users, s_currentDBiD);
            if (s_result != "OK")
            {
                // Thrown to Save's catch, which rolls back the profile save as well.
                throw new cDBException(s_result);
            }
            cUser user;
            for (int i = 0; i < dt_users.Rows.Count; i++)
            {
                user = new cUser(this.activeconn);
                user.GetData(cFunctions.ObjectIdToString(dt_users.Rows[i]["objectid"]));
                user.AssUserWithProfile(s_currentDBiD, false);
                s_result = user.Save();
                if (s_result == "OK")
                {
                    s_result = user.UpdatePrivileges(false);
                }
                else
                {
                    i = dt_users.Rows.Count;
                }
            }
            return s_result;
        }

        /// <summary>
        /// After a reload, ds_object and s_currentDBID are refreshed so later saves and messages
        /// use the reloaded data. Row 0 must exist, or indexing throws.
        /// </summary>
        public override bool GetData(string s_nodecode)
        {
            bool b_res = base.GetData(s_nodecode);
            this.ds_object = this.FormDataSet;
            this.s_currentDBID = this.ds_object.Tables["t11bruker"].Rows[0]["brukerid"].ToString();
            return b_res;
        }
        #endregion
        #region datautdeling

        /// <summary>
        /// Oppdaterer fra dei pågåande griene i tabellane for skjema konstruert på denne måten.
        /// </summary>
        private void PostData()
        {
            // Detail grids post their pending changes first, then every bound table ends its
            // current edit. All edits are thus in the DataSet before it is inspected or saved.
            for (int i = 0; i < this.a_detgrids.Count; i++)
            {
                ((cJTDetailGridControl)this.a_detgrids[i]).PostDataChanges();
            }
            for (int i = 0; i < FormDataSet.Tables.Count; i++)
            {
                string tablename = FormDataSet.Tables[i].TableName.ToString();
                this.BindingContext[FormDataSet, tablename].EndCurrentEdit();
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Dispatches on the button's Name. The profile is read from combo_profil, so this
            // handler serves the GenerateForm layout's buttons.
            if (((cJTButton)sender).Name == "btnAssUserWithProfile")
            {
                string s_chosenProfile = ((cJTLookUpEdit)((GroupControl)maincontrol.Controls["grp_profil"]).Controls["combo_profil"]).EditValue.ToString();
                this.AssUserWithProfile(s_chosenProfile);
            }
            else if (((cJTButton)sender).Name == "btnRemoveUserFromProfile")
            {
                this.RemoveUserFromProfile();
            }
        }

        private void dgr_detail_jtdatagridviewrowdeleted(object sender, EventArgs e)
        {
            this.b_gridviewisdirty = true;
        }

        /// <summary>
        /// The profile id is resolved before profil is cleared, because afterwards the name is
        /// gone. After a successful save, the record returns to single-user mode and listeners get
        /// "Free".
        /// </summary>
        private void RemoveUserFromProfile()
        {
            string s_profileid = cCommonSQL.GetProfileID(this.activeconn,
                this.ds_object.Tables["t11bruker"].Rows[0]["profil"].ToString());
            this.ds_object.Tables["t11bruker"].Rows[0]["profil"] = null;
            if (this.Save())
            {
                this.SetSingleUser();
                if (jtuserprofilechanged != null)
                    this.jtuserprofilechanged(this, new cJTEventArgs("Free", s_profileid, this.s_objectid));
            }
        }

        /// <summary>
        /// Blank names and names without a profile id are ignored. Otherwise the record is linked,
        /// saved and switched to profile mode, and listeners get "Bind" with the profile id.
        /// </summary>
        private void AssUserWithProfile(string s_chosenProfile)
        {
            if (s_chosenProfile != null && s_chosenProfile.Trim() != string.Empty)
            {
                string s_profileid = cCommonSQL.GetProfileID(this.activeconn, s_chosenProfile);
                if (s_profileid != null && s_profileid.Trim() != string.Empty)
                {
                    ((cUser)this.dbval_object).AssUserWithProfile(s_chosenProfile, true);
                    if (this.Save())
                    {
                        this.SetProfileUser();
                        if (jtuserprofilechanged != null)
                            this.jtuserprofilechanged(this, new cJTEventArgs("Bind", s_profileid, this.s_objectid));
                    }
                }
            }

        }
        #endregion
        #region skjemaobjekter
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region alt som trengs for å forenkle oppgåvene som lagar controllar i skriptet.
        /// <summary>
        /// Refreshes the views of all registered detail grids from their data.
        /// </summary>
        internal void UpdateData()
        {
            for (int i = 0; i < this.a_detgrids.Count; i++)
            {
                ((cJTDetailGridControl)this.a_detgrids[i]).MainView.RefreshData();
            }
        }
        #endregion

        #region bool charprops
        /// <summary>
        /// Check box for columns that store "J" for yes. BindData adds a binding whose Format, run
        /// when the column value is pushed to the control, converts it to a bool, and whose Parse,
        /// run when the control writes back, converts the check state to text.
        /// </summary>
        class BoolCharCheckEdit : CheckEdit
        {
            public virtual void BindData(string propertyName, object dataSource, string dataMember)
            {
                Binding b = new Binding(propertyName, dataSource, dataMember);
                b.Format += new ConvertEventHandler(db_Format);
                b.Parse += new ConvertEventHandler(db_Parse);
                this.DataBindings.Add(b);
            }

            void db_Format(object sender, ConvertEventArgs e)
            {
                // Only the string "J" shows as checked; DBNull and every other value, such as "N",
                // show unchecked. The cast requires any non-DBNull value to be a string or null.
                if ((e.Value != DBNull.Value) && ((string)e.Value == "J"))
                {
                    e.Value = true;
                }
                else
                {
                    e.Value = false;
                }
            }

            void db_Parse(object sender, ConvertEventArgs e)
            {
                // Unchecked is written as an empty string, not DBNull, so a stored "N" becomes ""
                // once the box writes its value back.
                if ((bool)e.Value == true)
                {
                    e.Value = "J";
                }
                else
                {
                    e.Value = "";
                }
            }
        }
        #endregion
    }
}
