/*
 * Builds the detail panel's controls from configuration rows, either from the objektledetekster
 * table or, for categories starting with "ISYE", through cISYEReadConfig. CreateDetPanelContent
 * reads the main setup and optionally builds a top main panel. It then builds either a tab control
 * with one page per tab row or a single detail panel from the first non-tab row; every field set
 * goes through CreateDetailFields, which uses GetFields and CreateOneField. Each tab page keeps a
 * TabPageInfo in its Tag, and a page left unfilled at build time is filled on first selection by
 * PopulateTab. Shared fields such as iworkheight, iworkwidth, ctl_main, pan_main, tac_dettab,
 * b_databind and b_binddataonbuild carry size and binding state between these calls. The remaining
 * handlers validate fields, open URLs and editors, and pass button, link and grid events on
 * through the panel's own events.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using JTDBConn;
using NordeNia;
using JTReports;
using WELDEBEX;
using JTUserMessage;
using JTWin32;
using SeldaNex;
namespace SeldaNex
{
    /// <summary>
    /// Represents the panel in SeldaNex that shows detailinformation. The control contains all infomation needed to create new objects or to modify them.
    /// </summary>
    public partial class cDetPanel : cJTPanelControl
    {
        #region Private functions

        /// <summary>
        /// Gets the fields.
        /// </summary>
        /// <param name="ds">The ds.</param>
        /// <param name="s_field">The s_field.</param>
        /// <param name="s_us">The s_us.</param>
        /// <param name="s_ca">The s_ca.</param>
        /// <param name="s_va">The s_va.</param>
        private string GetFields(ref DataSet ds, string s_field, string s_us, string s_ca, string s_va)
        {
            // The status starts as "OK" and is replaced by an error text on any failure, so
            // callers only compare the returned string with "OK".
            string s_result = "OK";

            try
            {
                // ISYE categories read their field rows from the ISYE configuration instead of
                // objektledetekster, passing the loaded object data and the current group flag
                // along.
                if (s_ca.StartsWith("ISYE"))
                {
                    s_result = cISYEReadConfig.GetFieldsISYE(activeconn, ref ds, s_field, s_ca, s_va, ds_object, b_isygroup, s_isyeconf);
                    if (s_result != "OK")
                    {
                        // When this exception is thrown, the value returned is the exception's
                        // JTMessage from the catch below, not the status text held in s_result.
                        throw new cDBException();
                    }
                    
                    // The group flag is only cleared after a successful ISYE read, so later calls
                    // on this panel pass false.
                    b_isygroup = false;
                }
                else
                {
                    string s_select, s_where, s_order;
                    s_select = GetSelectSQL();

                    // The first query asks for rows owned by the given user id, ordered by the
                    // sortering column.
                    s_where = GetWhereSQL(s_field, s_us, s_ca, s_va);
                    s_order = " order by sortering";
                    s_result = activeconn.GetConfigDataSet(ref ds, "felter", "objektledetekster", s_select, s_where, s_order, cStartData.ConfigType);
                    if (s_result != "OK")
                    {
                        throw new cDBException();
                    }
                    // When the user has no rows of their own, the query is repeated with the
                    // upper-cased database owner as user id. For example, a user with no personal
                    // layout gets the owner's shared field definitions.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        s_where = GetWhereSQL(s_field, cStartData.DBOwner.ToUpper(), s_ca, s_va);
                        s_result = activeconn.GetConfigDataSet(ref ds, "felter", "objektledetekster", s_select, s_where, s_order, cStartData.ConfigType);
                        if (s_result != "OK")
                        {
                            throw new cDBException();
                        }
                    }
                }

            }
            catch (cDBException dbe)
            {
                // Errors are turned into the returned string rather than rethrown, so this method
                // never lets an exception out to its callers.
                s_result = dbe.JTMessage;
            }
            catch(Exception e)
            {
                s_result = e.Message;
            }
            return s_result;
        }

        /// <summary>
        /// Creates the detail fields.
        /// </summary>
        /// <param name="det_contr">The det_contr.</param>
        /// <param name="grp_contr">The GRP_contr.</param>
        /// <param name="sfelttype">The sfelttype.</param>
        /// <param name="s_userid">The s userid.</param>
        /// <param name="scategory">The scategory.</param>
        /// <param name="svariant">The svariant.</param>
        /// <param name="b_readonly">The b_readonly.</param>
        private int CreateDetailFields(System.Windows.Forms.Control det_contr, bool grp_contr, string sfelttype, string s_userid, string scategory, string svariant, bool b_readonly)
        {
            // Forwards to the full overload with a null original variant.
            return CreateDetailFields(det_contr, grp_contr, sfelttype, s_userid, scategory, svariant, b_readonly, null);
        }

        /// <summary>
        /// Creates the detail fields.
        /// </summary>
        /// <param name="det_contr">The det_contr.</param>
        /// <param name="grp_contr">The GRP_contr.</param>
        /// <param name="sfelttype">The sfelttype.</param>
        /// <param name="s_userid">The s userid.</param>
        /// <param name="scategory">The scategory.</param>
        /// <param name="svariant">The svariant.</param>
        /// <param name="b_readonly">The b_readonly.</param>
        /// <param name="s_originalVariant">The s_originalVariant.</param>
        private int CreateDetailFields(System.Windows.Forms.Control det_contr, bool grp_contr, string sfelttype, string s_userid, string scategory, string svariant, bool b_readonly, string s_originalVariant)
        {
            DataSet ds_fields;
            // i_y is the vertical extent reported by CreateOneField. It is returned as the height
            // of the built fields, and 0 signals that nothing was built.
            int i_y = 0;

            try
            {
                int objctrcounter = 0;
                ds_fields = new DataSet();
                // b_databind is panel state that must be set before any field is created, because
                // CreateOneField is called with it already in place. It is true only when the
                // panel is neither building extra tabs nor serving as a search form.
                if (b_extratabs)
                {
                    b_databind = false;  // Don't try to bind while fields in tabs are being created
                }
                else if (b_searchform)
                {
                    b_databind = false;  // Don't try to bind while fields in tabs are being created
                } 
                else
                {
                    b_databind = true;
                }

                det_contr.SuspendLayout();
                // A non-"OK" status from GetFields is turned into an exception so the catch blocks
                // below clear the container and return 0.
                if (GetFields(ref ds_fields, sfelttype, s_userid, scategory, svariant) != "OK")
                {
                    throw new cDBException();
                }

                foreach (DataRow dr_row in ds_fields.Tables[0].Rows)
                {
                    // Rows whose modul value fails the module check are skipped entirely and take
                    // no space.
                    if (cStartData.CheckModule(dr_row["modul"].ToString()))
                    {
                        cJTFormObjectProperties _objectProperties = new cJTFormObjectProperties(activeconn, dr_row, grp_contr, sfelttype);
                        // In search mode every field is made optional, so empty search criteria do
                        // not fail mandatory checks.
                        if (s_formmode == "Search")
                        {
                            _objectProperties.MandatoryField = "N";
                        }

                        // Rows of type CODEGEN are read but never rendered as controls.
                        if (_objectProperties.FieldType != "CODEGEN")
                        {
                            // CreateOneField moves i_y and objctrcounter forward by reference, so
                            // each field is placed after the previous one and the counters end at
                            // the totals for this set.
                            CreateOneField(_objectProperties , det_contr, ref i_y, ref objctrcounter, b_readonly, s_originalVariant);
                        }
                    }
                }
                det_contr.ResumeLayout();
                ds_fields.Dispose();
                // iworkwidth keeps the largest counter seen across all calls, so it only ever
                // grows here.
                if (objctrcounter > iworkwidth)
                {
                    iworkwidth = objctrcounter;
                }
            }
            catch (cDBException dbe)
            {
                // On failure the container is emptied and 0 is returned. Callers treat 0 as "no
                // fields", for example when deciding whether to keep the main panel.
                det_contr.Controls.Clear();
                i_y = 0;
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception e)
            {
                det_contr.Controls.Clear();
                i_y = 0;
                cUserMessage.ExceptionHandling(e);
            }
            return i_y;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal.
        /// </summary>
        private static string QuoteSqlValue(string s_value)
        {
            // A null value stays null. Each single quote is doubled, so O'Neil becomes O''Neil and
            // stays inside the quoted literal.
            return s_value == null ? null : s_value.Replace("'", "''");
        }

        #endregion

        #region Methods
        /// <summary>
        /// Adds the fields of a group to the given control.
        /// </summary>
        /// <param name="det_contr"></param>
        /// <param name="ds_fields"></param>
        public void AddFieldsForGroup(System.Windows.Forms.Control det_contr, ref DataSet ds_fields)
        {
            // Defaults to not binding data while the group's fields are created.
            AddFieldsForGroup(det_contr, ref ds_fields, false);
        }

        /// <summary>
        /// Builds controls from a dataset the caller has already read. The local counters are
        /// thrown away, so this path does not change iworkwidth or return a height.
        /// </summary>
        public void AddFieldsForGroup(System.Windows.Forms.Control det_contr, ref DataSet ds_fields, bool b_bind)
        {
            int objreadcount = 0;
            int objctrcounter = 0;
            // Sets the shared binding flag for every field created in this call and for any later
            // code that reads it.
            b_databind = b_bind;

            foreach (DataRow dr_row in ds_fields.Tables[0].Rows)
            {
                if (cStartData.CheckModule(dr_row["modul"].ToString()))
                {
                    // Group fields are built with no group-control flag and an empty field type,
                    // and never read-only.
                    cJTFormObjectProperties _objectProperties = new cJTFormObjectProperties(activeconn, dr_row, false, "");
                    CreateOneField(_objectProperties, det_contr, ref objreadcount, ref objctrcounter, false, "");
                }
            }

        }

        /// <summary>
        /// Returns a status string and fills ds with the visible tab rows (vis &lt;&gt; 'N') of the
        /// four tab types for one user, category, variant and screen resolution. The rows come
        /// sorted by sortering, and the dataset table is named objektledetekster, which is the name
        /// CreateDetPanelContent reads.
        /// </summary>
        private string GetTabs(ref DataSet ds, string s_us, string s_sr, string sca, string sva)
        {
            if (sca.StartsWith("ISYE"))
            {
                return cISYEReadConfig.GetTabsISYE(activeconn, ref ds, sca, sva, s_isyeconf);
            }
            else
            {
                string s_sql;
                string s_where;
                string s_order;

                s_sql = "select ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, feltnavn, felttype, listtype, sortering, modul, bredde, hoyde from objektledetekster";
                // Every user-supplied value goes through QuoteSqlValue before it is placed between
                // quotes.
                s_where = " brukerid = '" + QuoteSqlValue(s_us) + "' and (felttype = 'TABPAGE' or felttype = 'STDTABPAGE' or felttype = 'STDTABPAGE_J' or felttype = 'STDTABPAGE_RO') and vis <> 'N' and kategori = '" + QuoteSqlValue(sca) + "' and variant = '" + QuoteSqlValue(sva) + "' and skjermopplosning = '" + QuoteSqlValue(s_sr) + "'";
                s_order = " order by sortering";

                return activeconn.GetConfigDataSet(ref ds, "objektledetekster", "objektledetekster", s_sql, s_where, s_order, cStartData.ConfigType);
            }
        }

        /// <summary>
        /// Same query shape as GetTabs, but for the single-panel detail types. It has no vis
        /// filter, so hidden rows are also returned.
        /// </summary>
        private string GetNonTabs(ref DataSet ds, string s_us, string s_sr, string sca, string sva)
        {
            if (sca.StartsWith("ISYE"))
            {
                return cISYEReadConfig.GetNonTabsISYE(activeconn, ref ds, sca, sva, s_isyeconf);
            }
            else
            {
                string s_sql;
                string s_where;
                string s_order;

                s_sql = "select ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, feltnavn, felttype, listtype, sortering, modul, bredde, hoyde from objektledetekster";
                s_where = " brukerid = '" + QuoteSqlValue(s_us) + "' and (felttype = 'OBJECTDETAIL' or felttype = 'STDOBJECTDETAIL' or felttype = 'STDOBJECTDETAIL_RO') and kategori = '" + QuoteSqlValue(sca) + "' and variant = '" + QuoteSqlValue(sva) + "' and skjermopplosning = '" + QuoteSqlValue(s_sr) + "'";
                s_order = " order by sortering";

                return activeconn.GetConfigDataSet(ref ds, "objektledetekster", "objektledetekster", s_sql, s_where, s_order, cStartData.ConfigType);
            }
        }

        private void tac_dettab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The cast assumes every page in tac_dettab is a cJTXtraTabPage, which holds for pages
            // added by CreateDetPanelContent.
            cJTXtraTabPage _tabPage = (cJTXtraTabPage)e.Page; 
            
            // Selecting a page fills it on demand. Pages already marked as fetched are left alone.
            PopulateTab(_tabPage);
        }

        public void PopulateTab(string s_tab)
        {
            // Every page whose Name equals s_tab is populated; page names come from the feltnavn
            // column.
            foreach (cJTXtraTabPage _tabPage in tac_dettab.TabPages)
            {
                if ( _tabPage.Name == s_tab)
                {
                    PopulateTab(_tabPage);
                }
            }

        }

        /// <summary>
        /// Fills a tab page at most once, using the TabPageInfo stored in its Tag. A null page or a
        /// page without a Tag is ignored, apart from the RTF check.
        /// </summary>
        public void PopulateTab(cJTXtraTabPage tab_dettab)
        {
            if (tab_dettab != null)
            {
                // The RTF field count is taken before building so that the fields added by this
                // call can be detected afterwards.
                int ctlrtfedit = a_rtfeditribbonfields.Count;
                if (tab_dettab.Tag != null)
                {
                    TabPageInfo _tab_info = (TabPageInfo)tab_dettab.Tag;

                    if (_tab_info.b_fetched == false)
                    {
                        // The page's first control is expected to be the panel that
                        // CreateDetPanelContent placed there.
                        cJTPanelControl _tab_panel = (cJTPanelControl)tab_dettab.Controls[0];

                        // A panel tagged "ShowList_…" is filled with a list grid for the calling
                        // node instead of configured fields, provided a calling node exists.
                        if ((_tab_panel.Tag != null) && (_tab_panel.Tag.ToString().StartsWith("ShowList_") == true) && DBValObject.CallingNode != null)
                        {
                            cJTListGrid _jt_list = new cJTListGrid(activeconn);
                            _jt_list.ShownInDetPanel = true;
                            _jt_list.Dock = DockStyle.Fill;
                            _tab_panel.Controls.Add(_jt_list);

                            // The node is copied from the calling node, with NodeEvent set to the
                            // panel's tag so the grid shows that list.
                            cNodeType _sop_node_type = new cNodeType();
                            _sop_node_type.NodeCode = DBValObject.CallingNode.NodeCode;
                            _sop_node_type.ObjectCategory = DBValObject.CallingNode.ObjectCategory;
                            _sop_node_type.ObjectCatType = DBValObject.CallingNode.ObjectCatType;
                            _sop_node_type.ObjectCatType2 = DBValObject.CallingNode.ObjectCatType2;
                            _sop_node_type.NodeType = DBValObject.CallingNode.NodeType;
                            _sop_node_type.NodeEvent = _tab_panel.Tag.ToString();
                            
                            _jt_list.UpdateFromNode(_sop_node_type);
                        }
                        else
                        {
                            _tab_panel.SuspendLayout();
                            // Fields created on demand bind their data while they are built,
                            // because the panel data is already loaded by then.
                            b_binddataonbuild = true;
                            CreateOneTabPageContent(_tab_info, _tab_panel, "all");
                            AdjustTagPageContents(tab_dettab.TabControl, tab_dettab);
                            _tab_panel.ResumeLayout();

                            // The TabPageInfo is written back to the page Tag with b_fetched set,
                            // so later selections skip the rebuild.
                            _tab_info.b_fetched = true;
                            tab_dettab.Tag = _tab_info;
                            // Growing the width by one pixel raises a size change, so the panel's
                            // resize handling runs again over the new fields.
                            Width += 1;
                        }

                    }
                }
         
                // When this call added RTF fields, jtrtfeditadded is raised with the old count as
                // parameter, which is the index of the first new field. For example, 2 fields
                // before and 3 after sends "2".
                if ( a_rtfeditribbonfields.Count > ctlrtfedit)
                {
                    if (jtrtfeditadded != null)
                    {
                        jtrtfeditadded(this, new cJTEventArgs("RTFAdded", ctlrtfedit.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 when the tab's content was not built. That happens only when the delay mode
        /// is "rtf" and the tab's feltnavn ends with "TEKST"; otherwise it returns
        /// CreateDetailFields' height, which is 0 on failure.
        /// </summary>
        private int CreateOneTabPageContent(TabPageInfo tab_info, cJTPanelControl pan_dettab, string delayparam)
        {
            int retval = -1;
            if (!(tab_info.feltnavn.EndsWith("TEKST") && (delayparam == "rtf")))
            {
                retval = 0;
                retval = CreateDetailFields(pan_dettab, false, tab_info.feltnavn, tab_info.brukerid, tab_info.kategori, tab_info.variant, tab_info.b_readonly);
            }
            return retval;           
        }

        /// <summary>
        /// Creates a detailpanel from the database.
        /// </summary>
        /// <param name="scategory">Object category</param>
        /// <param name="sinvariant">Input variant</param>
        /// <param name="stabpage">Tab page name</param>
        private void CreateDetPanelContent(string scategory, string sinvariant, string stabpage)
        {
            try
            {
                string s_invariant = sinvariant;

                // The resolution may be replaced below, both by the tab-page branch and by
                // GetMainSetup through its ref parameter.
                s_screenresolution = cJTWinLayout.ScreenResolution;

                // This key is built from the requested variant and the current resolution, before
                // any lookup changes them.
                string _pantype = scategory + "§" + sinvariant + "§" + cJTWinLayout.ScreenResolution + "§" + cStartData.JTUser; 
                
                // A named tab page is built straight onto this panel, using the owner's
                // configuration and the DEFAULT resolution.
                if (stabpage != null)
                {
                    s_screenresolution = "DEFAULT"; //For tab panels = default resolution.
                    iworkheight = CreateDetailFields(this, false, stabpage, cStartData.DBOwner.ToUpper(), scategory, s_invariant, false);
                    // The panel only becomes the main control when at least one field was created.
                    if (Controls.Count > 0)
                    {
                        ctl_main = this;
                    }
                }
                else
                {
                    // An empty or missing variant falls back to "STD".
                    if (s_invariant == null || s_invariant.Length < 1)
                    {
                        s_invariant = "STD";
                    }

                    DataSet ds = null;
                    int ret = 0;
                    iworkheight = 0;
                    int i_y = 0;
                    bool b_primaryview = true;
                    ds = new DataSet();
                    string _fieldowner = cStartData.DBOwner.ToUpper();
                    string s_res;
                    // The user's own setup is read first. The call may change the resolution and
                    // supplies the variant it actually resolved through s_invariant.
                    s_res = cCommonSQL.GetMainSetup(activeconn, false, ref ds, cStartData.JTUser, ref s_screenresolution, scategory, sinvariant, out s_invariant);

                    if (s_res != "OK")
                    {
                        Controls.Clear();
                    }

                    // With no user rows, the lookup is repeated for the upper-cased database
                    // owner, starting again from the requested variant.
                    if (ds.Tables["objektledetekster"].Rows.Count == 0)
                    {
                        s_invariant = sinvariant;
                        s_res = cCommonSQL.GetMainSetup(activeconn, false, ref ds, cStartData.DBOwner.ToUpper(), ref s_screenresolution, scategory, sinvariant, out s_invariant);

                        if (s_res != "OK")
                        {
                            Controls.Clear();
                        }
                        // _fieldowner records whose configuration was found, so the main fields,
                        // tabs and detail fields below are all read for that same owner.
                        _fieldowner = cStartData.DBOwner.ToUpper();
                    }
                    else
                    {
                        _fieldowner = cStartData.JTUser;
                    }

                    if (ds.Tables["objektledetekster"].Rows.Count > 0)
                    {
                        if (cStartData.UseCache)
                        {
                            // The cache maps the key of the requested layout to the key of the
                            // resolved one (resolved variant and resolution). A later switch to
                            // the same request can then find the resolved layout type without
                            // fetching it again.
                            s_pantype = scategory + "§" + s_invariant + "§" + s_screenresolution + "§" + cStartData.JTUser;
                            
                            if (!ht_detpaneltypes.ContainsKey(_pantype))//Types cached in order to avoid fetch op front panel on switch.
                            {
                                ht_detpaneltypes.Add(_pantype, s_pantype);
                            }
                        }
                        i_y = 0;
                        // The form title is taken from the first row's label column for the
                        // current language, for example ledetekst_en when LangSuffix is "en".
                        s_formname = ds.Tables["objektledetekster"].Rows[0]["ledetekst_" + cStartData.LangSuffix].ToString();
                        pan_main = new cJTPanelControl();

                        // The first row's felttype decides how the main fields are read. STDMAIN
                        // and STDMAIN_RO use the row's listtype as variant, and _RO makes them
                        // read-only; VARMAIN uses listtype and also passes the requested variant
                        // as original variant; any other type uses the resolved variant.
                        if (ds.Tables["objektledetekster"].Rows[0]["felttype"].ToString().ToUpper() == "STDMAIN")
                        {
                            i_y = CreateDetailFields(pan_main, false, ds.Tables["objektledetekster"].Rows[0]["feltnavn"].ToString(), _fieldowner, scategory, ds.Tables["objektledetekster"].Rows[0]["listtype"].ToString(), false);
                        }
                        else if (ds.Tables["objektledetekster"].Rows[0]["felttype"].ToString().ToUpper() == "STDMAIN_RO")
                        {
                            i_y = CreateDetailFields(pan_main, false, ds.Tables["objektledetekster"].Rows[0]["feltnavn"].ToString(), _fieldowner, scategory, ds.Tables["objektledetekster"].Rows[0]["listtype"].ToString(), true);
                        }
                        else if (ds.Tables["objektledetekster"].Rows[0]["felttype"].ToString().ToUpper() == "VARMAIN")
                        {
                            i_y = CreateDetailFields(pan_main, false, ds.Tables["objektledetekster"].Rows[0]["feltnavn"].ToString(), _fieldowner, scategory, ds.Tables["objektledetekster"].Rows[0]["listtype"].ToString(), false, sinvariant);

                            // For VARMAIN and the default type, a non-empty main panel becomes
                            // ctl_main. The STDMAIN branches leave ctl_main to the tab or detail
                            // code below.
                            if (i_y != 0)
                            {
                                ctl_main = pan_main;
                            }
                        }
                        else
                        {
                            i_y = CreateDetailFields(pan_main, false, ds.Tables["objektledetekster"].Rows[0]["feltnavn"].ToString(), _fieldowner, scategory, s_invariant, false);

                            if (i_y != 0)
                            {
                                ctl_main = pan_main;
                            }
                        }

                        // A main panel with no fields is disposed and set to null, so the later
                        // layout steps skip it.
                        if (i_y == 0)
                        {
                            pan_main.Dispose();
                            pan_main = null;
                        }
                    }

                    ds.Dispose();
                    ds = new DataSet();
                    string s_res1;
                    // The tab rows are read with the same owner, resolution and resolved variant
                    // as the main setup.
                    s_res1 = GetTabs(ref ds, _fieldowner, s_screenresolution, scategory, s_invariant);
                    if (s_res1 != "OK")
                    {
                        throw new cDBException(s_res1);
                    }

                    if (ds.Tables["objektledetekster"].Rows.Count > 0)
                    {
                        //Flere faner...
                        tac_dettab = new cJTXtraTabControl();
                        tac_dettab.Name = "TabControl";
                        tac_dettab.Top = i_y + 15;
                        tac_dettab.Left = 0;
                        tac_dettab.Padding = new Padding(0);
                        tac_dettab.Dock = DockStyle.Fill;
                        tac_dettab.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                        if (pan_main != null)
                        {
                            // When there is a main panel, the tab control comes after it in tab
                            // order; the main panel takes index 0 further down.
                            tac_dettab.TabIndex = 1;
                        }

                        // Pages that are not filled during this build are filled on first
                        // selection through this handler.
                        tac_dettab.SelectedPageChanged += tac_dettab_SelectedPageChanged;
                        this.Controls.Add(tac_dettab);

                        foreach (DataRowView ddrv in ds.Tables["objektledetekster"].DefaultView)
                        {
                            DataRow rowtab = ddrv.Row;
                            String smodul = "";
                            smodul = rowtab["modul"].ToString();
                            // A tab row with an empty modul is always shown; otherwise the module
                            // must be enabled.
                            if (smodul.Length == 0 || cStartData.CheckModule(smodul))
                            {
                                // pan_dettab is a shared field that is replaced on each iteration.
                                // After the loop it refers to the last page's panel.
                                pan_dettab = new cJTPanelControl();
                                pan_dettab.Name = "pan_dettab";
                                cJTXtraTabPage _tab_page = new cJTXtraTabPage();
                                _tab_page.Text = rowtab["ledetekst_" + cStartData.LangSuffix].ToString();
                                _tab_page.Name = rowtab["feltnavn"].ToString();
                                pan_dettab.Dock = DockStyle.Fill;
                                tac_dettab.TabPages.Add(_tab_page);

                                // TabPageInfo holds everything PopulateTab needs to build the page
                                // later: field set, owner, category, variant and read-only flag.
                                TabPageInfo _tab_info = new TabPageInfo();
                                _tab_info.b_fetched = false;

                                // STDTABPAGE and STDTABPAGE_RO use the row's listtype as variant,
                                // and the _RO type is read-only. STDTABPAGE_J derives its variant
                                // from listtype and the requested variant. Any other type uses the
                                // resolved variant.
                                if (rowtab["felttype"].ToString().ToUpper() == "STDTABPAGE")
                                {
                                    _tab_info.feltnavn = rowtab["feltnavn"].ToString();
                                    _tab_info.felttype = rowtab["felttype"].ToString();
                                    _tab_info.brukerid = _fieldowner; 
                                    _tab_info.kategori = scategory;
                                    _tab_info.variant = rowtab["listtype"].ToString();
                                    _tab_info.b_readonly = false;
                                }
                                else if (rowtab["felttype"].ToString().ToUpper() == "STDTABPAGE_RO")
                                {
                                    _tab_info.feltnavn = rowtab["feltnavn"].ToString();
                                    _tab_info.felttype = rowtab["felttype"].ToString();
                                    _tab_info.brukerid = _fieldowner; 
                                    _tab_info.kategori = scategory;
                                    _tab_info.variant = rowtab["listtype"].ToString();
                                    _tab_info.b_readonly = true;
                                }
                                else if (rowtab["felttype"].ToString().ToUpper() == "STDTABPAGE_J")
                                {
                                    // For UTF or PLAN, the requested variant picks a suffix,
                                    // checked in this order: containing "JS" gives _JS, starting
                                    // with "B" gives _BESTA, and containing "FJ", "KF" or "KA"
                                    // gives _FJ. For example, variant "BJS" with UTF gives
                                    // "UTF_JS", because "JS" is tested before the leading "B".
                                    string sListType = rowtab["listtype"].ToString();
                                    if ((sListType == "UTF" || sListType == "PLAN") && !string.IsNullOrEmpty(sinvariant))
                                    {
                                        if (sinvariant.IndexOf("JS") > -1)
                                        {
                                            sListType += "_JS";
                                        }
                                        else if (sinvariant.Substring(0, 1) == "B")
                                        {
                                            sListType += "_BESTA";
                                        }
                                        else if (sinvariant.IndexOf("FJ") > -1)
                                        {
                                            sListType += "_FJ";
                                        }
                                        else if (sinvariant.IndexOf("KF") > -1)
                                        {
                                            sListType += "_FJ";
                                        }
                                        else if (sinvariant.IndexOf("KA") > -1)
                                        {
                                            sListType += "_FJ";
                                        }
                                    }
                                    else if (sListType == "KVITT" && !string.IsNullOrEmpty(sinvariant))
                                    {
                                        if (sinvariant.Substring(sinvariant.Length - 1, 1) == "D")
                                        {
                                            if (sinvariant.IndexOf("FJ") > -1)
                                            {
                                                sListType += "_DFJ";
                                            }
                                            else
                                            {
                                                sListType += "_DELV";
                                            }
                                        }
                                        else if (sinvariant.Substring(sinvariant.Length - 1, 1) == "I")
                                        {
                                            sListType += "_IKKE";
                                        }
                                        else if (sinvariant.IndexOf("FJ") > -1)
                                        {
                                            sListType += "_FJ";
                                        }
                                        else if (sinvariant.IndexOf("KF") > -1)
                                        {
                                            sListType += "_FJ";
                                        }
                                        else if (sinvariant.IndexOf("KA") > -1)
                                        {
                                            sListType += "_FJ";
                                        }
                                    }
                                    _tab_info.feltnavn = rowtab["feltnavn"].ToString();
                                    _tab_info.felttype = rowtab["felttype"].ToString();
                                    _tab_info.brukerid = _fieldowner;
                                    _tab_info.kategori = scategory;
                                    _tab_info.variant = sListType;
                                    _tab_info.b_readonly = false;
                                }
                                else
                                {
                                    _tab_info.feltnavn = rowtab["feltnavn"].ToString();
                                    _tab_info.felttype = rowtab["felttype"].ToString();
                                    _tab_info.brukerid = _fieldowner; 
                                    _tab_info.kategori = scategory;
                                    _tab_info.variant = s_invariant;
                                    _tab_info.b_readonly = false;
                                }

                                // DelayTabPageFetch set to "true" is treated the same as "all".
                                string sdelaytabpagefetch = cStartData.GetJTParameter("DelayTabPageFetch");
                                
                                if (sdelaytabpagefetch == "true")
                                {
                                    sdelaytabpagefetch = "all";
                                }
                                // The first tab is always built now. The others are built now
                                // unless the delay mode is "all", in which case they wait for
                                // PopulateTab.
                                if (b_primaryview || sdelaytabpagefetch != "all")
                                {
                                    pan_dettab.SuspendLayout();
                                    int icustomtabheight = CreateOneTabPageContent(_tab_info, pan_dettab, sdelaytabpagefetch);
                                    pan_dettab.ResumeLayout();

                                    // A height above -1 means the fields were built, so the page
                                    // is marked as fetched. With -1, the configured hoyde is used
                                    // as the page height when it is given.
                                    if (icustomtabheight > -1)
                                    {
                                        ret = icustomtabheight;
                                        _tab_info.b_fetched = true;
                                    }
                                    else if (rowtab["hoyde"].ToString().Length > 0)
                                    {
                                        ret = Convert.ToInt32(rowtab["hoyde"]);
                                    }

                                    // A panel tagged "ShowList_…" stays unfetched, so PopulateTab
                                    // creates its list grid when the page is selected.
                                    if ((pan_dettab.Tag != null) && (pan_dettab.Tag.ToString().StartsWith("ShowList_") == true))
                                    {
                                        _tab_info.b_fetched = false;
                                    }
                                }
                                else
                                {
                                    // ret is not reset between pages, so a deferred page with an
                                    // empty hoyde keeps the previous page's height.
                                    if (rowtab["hoyde"].ToString().Length > 0)
                                    {
                                        ret = Convert.ToInt32(rowtab["hoyde"]);
                                    }
                                }
                                _tab_page.Tag = _tab_info;
                                pan_dettab.AutoScroll = true;

                                // In search mode a page whose panel has no controls is hidden. A
                                // page whose content was deferred also has no controls at this
                                // point, so it is hidden too.
                                if (s_formmode == "Search")
                                {
                                    if (pan_dettab.Controls.Count > 0)
                                    {
                                        _tab_page.Controls.Add(pan_dettab);
                                    }
                                    else
                                    {
                                        _tab_page.PageVisible = false;
                                    }
                                }
                                else
                                {
                                    _tab_page.Controls.Add(pan_dettab);
                                }
                                // iworkheight becomes the tallest page plus the main panel height.
                                // For example, a page of 300 under a main panel of 120 gives 420
                                // if that is the largest.
                                if (ret + i_y > iworkheight)
                                {
                                    iworkheight = ret + i_y;
                                }

                                if (pan_dettab.Width > iworkwidth)
                                {
                                    iworkwidth = pan_dettab.Width;
                                }
                                // The first page added becomes ctl_main.
                                if (b_primaryview)
                                {
                                    ctl_main = _tab_page;
                                    b_primaryview = false;
                                }
                            }
                        } // END FOREACH - ADDING TABPAGES

                        // The space taken by the tab headers and border, which is the control
                        // height minus the display area height, is added to the working height.
                        iworkheight += tac_dettab.Height - tac_dettab.DisplayRectangle.Height;
                        // Each page's field controls are moved left by the display area's X
                        // offset. For example, with an offset of 2 a control at Left 10 moves to
                        // 8, and controls left of 2 are not moved.
                        int i_delta = tac_dettab.DisplayRectangle.X;
                        foreach (cJTXtraTabPage page in tac_dettab.TabPages)
                        {
                            foreach (Control t in page.Controls)
                            {
                                if (t.Name == "pan_dettab")
                                {
                                    foreach (Control c in t.Controls)
                                    {
                                        if (c.Left >= i_delta)
                                        {
                                            c.Left = c.Left - i_delta;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //Ingen faneblad
                        string s_res2;
                        // Without tabs, a single detail panel is built from the first non-tab row
                        // only.
                        s_res2 = GetNonTabs(ref ds, _fieldowner, s_screenresolution, scategory, s_invariant);
                        if (s_res2 != "OK")
                        {
                            throw new cDBException(s_res2);
                        }
                        if (ds.Tables["objektledetekster"].Rows.Count > 0)
                        {
                            pan_dettab = new cJTPanelControl();
                            pan_dettab.Name = "DetailControl";
                            pan_dettab.Top = i_y;
                            pan_dettab.AutoSize = true;
                            // The same felttype dispatch as for the main fields: STDOBJECTDETAIL
                            // and its _RO variant use listtype as variant, and any other type uses
                            // the resolved variant.
                            if (ds.Tables["objektledetekster"].Rows[0]["felttype"].ToString().ToUpper() == "STDOBJECTDETAIL")
                            {
                                ret = CreateDetailFields(pan_dettab, false, ds.Tables["objektledetekster"].Rows[0]["feltnavn"].ToString(), _fieldowner, scategory, ds.Tables["objektledetekster"].Rows[0]["listtype"].ToString(), false);
                            }
                            else if (ds.Tables["objektledetekster"].Rows[0]["felttype"].ToString().ToUpper() == "STDOBJECTDETAIL_RO")
                            {
                                ret = CreateDetailFields(pan_dettab, false, ds.Tables["objektledetekster"].Rows[0]["feltnavn"].ToString(), _fieldowner, scategory, ds.Tables["objektledetekster"].Rows[0]["listtype"].ToString(), true);
                            }
                            else
                            {
                                ret = CreateDetailFields(pan_dettab, false, ds.Tables["objektledetekster"].Rows[0]["feltnavn"].ToString(), _fieldowner, scategory, s_invariant, false);
                            }
                            // The detail panel is added and becomes ctl_main only when it received
                            // fields.
                            if (pan_dettab.Controls.Count > 0)
                            {
                                if (ret + i_y > iworkheight)
                                {
                                    iworkheight = ret + i_y;
                                }
                                pan_dettab.Dock = DockStyle.Fill;
                                if (pan_main != null)
                                {
                                    pan_dettab.TabIndex = 1;
                                }

                                if (pan_dettab.Width > iworkwidth)
                                {
                                    iworkwidth = pan_dettab.Width;
                                }
                                Controls.Add(pan_dettab);
                                ctl_main = pan_dettab;
                            }
                        }
                    }


                    // The main panel is docked to the top with its height set to the fields'
                    // extent plus 15. Because it is added after the filled control, it sits behind
                    // it in z-order, so WinForms docks it first and the filled control takes the
                    // remaining space.
                    if (pan_main != null)
                    {
                        pan_main.Dock = DockStyle.Top;
                        pan_main.Name = "MainControl";
                        pan_main.Height = i_y + 15;
                        if (pan_main.Width > iworkwidth)
                        {
                            iworkwidth = pan_main.Width;
                        }
                        if (pan_main.Height > iworkheight)
                        {
                            iworkheight = pan_main.Height;
                        }
                        Controls.Add(pan_main);
                        pan_main.TabIndex = 0;
                    }

                    if (tac_dettab != null)
                    {
                        // i_tab records how many pages were created, hidden ones included.
                        i_tab = tac_dettab.TabPages.Count;
                    }
                    // When no main control was found, the panel is emptied. Otherwise the object's
                    // data is loaded, but only for an object id that is set and not "0".
                    if (ctl_main == null)
                    {
                        Controls.Clear();
                    }
                    else
                    {
                        if (s_panobjid != "0" && s_panobjid != null)
                        {
                            UpdatePanelData(s_panobjid, scategory, s_objproptype);
                        }
                    }
                }
                // The size handler is attached on every path that completes without an exception,
                // including the tab-page path.
                SizeChanged += new EventHandler(cDetPanel_SizeChanged);
            }
            catch (cDBException dbe)
            {
                // Any failure is shown to the user and leaves the panel empty.
                cUserMessage.ShowMessage(dbe.JTMessage);
                Controls.Clear();
            }
            catch (Exception e)
            {
                cUserMessage.ExceptionHandling(e);
                Controls.Clear();
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Moves the tab control.
        /// </summary>
        public void MoveTabControl(int i_delta)
        {
            // tac_dettab must already exist, which is only the case after a layout with tab rows
            // has been built.
            tac_dettab.Top = tac_dettab.Top + i_delta;
        }

        /// <summary>
        /// Handles the txb_url_jtbuttoneditclick event of the buttoneditControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txb_url_jtbuttoneditclick(Object sender, System.EventArgs e)
        {
            // The cast assumes the event comes from a DevExpress button press.
            DevExpress.XtraEditors.Controls.ButtonPressedEventArgs _event_args = (DevExpress.XtraEditors.Controls.ButtonPressedEventArgs)e;
            string s_urlhandler = "";

            if (_event_args.Button.Tag != null)
            {
                s_urlhandler = _event_args.Button.Tag.ToString();
                if (s_urlhandler != null && s_urlhandler.Length > 0)
                {   
                    // Only buttons tagged "ShowURL" act, and only when the editor holds a
                    // non-empty value. Process.Start hands that value to the shell, so a URL opens
                    // in the default handler.
                    if (s_urlhandler == "ShowURL")
                    {
                        if (((DevExpress.XtraEditors.BaseEdit)sender).EditValue != null && ((DevExpress.XtraEditors.BaseEdit)sender).EditValue.ToString().Length > 0)
                        {
                            System.Diagnostics.Process.Start(((DevExpress.XtraEditors.BaseEdit)sender).EditValue.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the dtp_detfield_Validating event of the dtp_detfield control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void dtp_detfield_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cJTDateEdit dtp_detfield = (cJTDateEdit)sender;

            if (dtp_detfield.Validate() != "OK")
            {
                // Cancelling validation keeps focus in the date field until its value passes.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the jtshowrtfeditor event of the cDetPanel control. Shows a window with the object RTF-text.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WELDEBEX.cJTEventArgs"/> instance containing the event data.</param>
        private void cDetPanel_jtshowrtfeditor(object sender, System.EventArgs e)
        {
            cJTEventArgs jri = (cJTEventArgs)e;
            // jtrtfeditorchanged is raised before the editor opens, and raised again with
            // EventType "Get" only when the dialog closes with OK.
            if (jtrtfeditorchanged != null)
            {
                jtrtfeditorchanged(sender, jri);
            }
            cJTRTFEditor frm_rtf_richtextfield = new cJTRTFEditor(sender, activeconn, pan_dataobject, jri.EventParameter, jri.EventParameter2, null);

            if (frm_rtf_richtextfield.ShowDialog() == DialogResult.OK)
            {
                if (jtrtfeditorchanged != null)
                {
                    jri.EventType = "Get";
                    jtrtfeditorchanged(sender, jri);
                }
            }
            frm_rtf_richtextfield.Dispose();
        }

        /// <summary>
        /// Handles the txb_detfield_Validating event of the txb_detfield control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void txb_detfield_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cJTTextEdit _textbox_detail = (cJTTextEdit)sender;

            // The text is validated in "New" mode against the current object id, and failure keeps
            // focus in the field.
            if (_textbox_detail.Validate(activeconn, "New", s_panobjid) != "OK")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Detaches the button-click handler from a code field; a null field is ignored.
        /// </summary>
        public void RemoveButtonClickHandler_txb_detfield(cJTCodeTextEdit txb_detfield)
        {
            if (txb_detfield != null)
            {
                txb_detfield.jtbuttoneditclick -= txb_detfield_jtbuttoneditclick;
            }
        }
        
        /// <summary>
        /// Handles the button click of a detail text field.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txb_detfield_jtbuttoneditclick(object sender, System.EventArgs e)
        {
            // Button clicks on read-only editors do nothing.
            if (((DevExpress.XtraEditors.BaseEdit)sender).Properties.ReadOnly)
            {
                return;
            }

            // When UseLOV returns false, the click is passed on as jtdetpaneldataupdated with the
            // control's configured event type. Nothing is raised when that event type is empty.
            if (!cForm.UseLOV(activeconn, ds_object, pan_dataobject.ObjectTableName, (System.Windows.Forms.Control)sender, s_formmode))
            {
                if (jtdetpaneldataupdated != null)
                {
                    // The sender's Tag is expected to be a cControl.
                    string sevent = ((cControl)((System.Windows.Forms.Control)sender).Tag).EventType;
                    if (sevent != null && sevent.Length > 0)
                    {
                        cJTEventArgs jta = new cJTEventArgs(sevent);
                        jtdetpaneldataupdated(sender, jta);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the btn_Click event of the btn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btn_Click(object sender, System.EventArgs e)
        {
            // The button's Tag text becomes the event type sent to listeners.
            string seventtype = ((cJTButton)sender).Tag.ToString();
            cJTEventArgs jta = new cJTEventArgs(seventtype);
            if (jtdetpaneldataupdated != null)
            {
                jtdetpaneldataupdated(sender, jta);
            }
        }

        /// <summary>
        ///Handles the lnk_Click event of the detail link button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lnk_Click(object sender, System.EventArgs e)
        {
            // The link's Tag text becomes the event type, as for buttons.
            cJTEventArgs jta = new cJTEventArgs(((cJTLinkLabel)sender).Tag.ToString());
            if (jtdetpaneldataupdated != null)
            {
                jtdetpaneldataupdated(sender, jta);
            }
        }

        /// <summary>
        /// Displays the focused detail.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dgr_detail_jtgridrowchanged(object sender, EventArgs e)
        {
            if (jtpanelfocuseddetailchanged != null)
            {
                // The grid row change is forwarded unchanged to jtpanelfocuseddetailchanged
                // listeners.
                jtpanelfocuseddetailchanged(sender, e);
            }
        }

        /// <summary>
        /// Handles the SizeChanged event of the temp_lovfield control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void temp_lovfield_SizeChanged(object sender, System.EventArgs e)
        {
            cJTTextEdit _textedit = (cJTTextEdit)sender;
            
            if (_textedit.Tag != null)
            {
                // Only text edits whose Tag holds a cControl with a LOV button are adjusted.
                cControl _detail = (cControl)_textedit.Tag;
                if (_detail.LOV_btn != null)
                {
                    ((cJTButton)_detail.LOV_btn).Top = _textedit.Top + (_textedit.Height / 2 - 10);
                }
            }
        }
        #endregion

        #region Fill-, Resize- and Refresh-methods
        /// <summary>
        /// Updates the cache of a MRU-texteditfield when MRU-form is updated.
        /// </summary>
        /// <param name="mru_active">Reference to the paramount MRU-textfield.</param>
        virtual internal void FillMRUEdit(ref cJTMRUEdit mru_active)
        {
            try
            {
                // The list source is the control's ControlLOV text, decoded against the loaded
                // object data when that data is available.
                if (((cControl)mru_active.Tag) != null)
                {
                    string s_sql = ((cControl)mru_active.Tag).ControlLOV;
                    if (pan_dataobject != null)
                    {
                        if (pan_dataobject.DSObject != null)
                        {
                            s_sql = cFunctions.DecodeSQL(pan_dataobject.DSObject, ((cControl)mru_active.Tag).ControlLOV, ((cControl)mru_active.Tag).FieldTable);
                        }
                    }

                    // The length check guards the six-character Substring. Only text that starts
                    // with "select", in any letter case, is passed to the MRU edit, so "select x
                    // from t" is used and "exec p" is ignored.
                    if (s_sql.Length > 5)
                    {
                        if (s_sql.Substring(0, 6).ToLower() == "select")
                        {
                            mru_active.UpdateData("dummy", s_sql);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                cUserMessage.ExceptionHandling(e);
            }
        }

        internal void FillLookUpEdit(ref cJTLookUpEdit mru_active)
        {
            try
            {
                if (((cControl)mru_active.Tag) != null)
                {
                    if (pan_dataobject != null)
                    {
                        // A search form refreshes the lookup with no form mode; otherwise the
                        // current form mode is passed.
                        if (b_searchform == true)
                        {
                            mru_active.UpdateData(pan_dataobject.DSObject, null);
                        }
                        else
                        {
                            mru_active.UpdateData(pan_dataobject.DSObject, s_formmode);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                cUserMessage.ExceptionHandling(e);
            }
        }
        #endregion

        }
    }
