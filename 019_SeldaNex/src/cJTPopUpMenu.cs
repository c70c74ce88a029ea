/*
 * Builds the right-click menus for tree nodes, lists and drag-and-drop, and routes their clicks. A
 * constructor builds the fixed drop menus, UpdatePUMenu rebuilds the menu for a selected node, and
 * the Show/Add methods append list sections. Node menus come from fixed builders or from
 * jtmenyelementer rows via ItemsFromDB and GetMenuFromDB, filtered by module, code plan, level and
 * user. Most items pass their tag through CallMenuEvent to the owner, while drop items call
 * cDragDrop directly. UpdatePUMenu stores the node, list type and read-only flag in fields that
 * the builders read, so it must run first.
 */
using WELDEBEX;
using JTDBConn;
using NordeNia;
using JTUserMessage;
using JTWin32;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SeldaNex
{
  /// <summary>
  /// A ContextMenuStrip whose Items collection is cleared and refilled for each use. The builders
  /// only ever append to Items, so the order of calls within one build decides the order the user
  /// sees, separators included.
  /// </summary>
  public class cJTPopupMenu : System.Windows.Forms.ContextMenuStrip, IDisposable
  {
    /// <summary>
    /// These four fields hold the clipboard items from the most recent CutCopyPaste call. Each call
    /// replaces them, so SetPaste acts only on the paste item of the last clipboard block built.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem mnu_cut;
    private System.Windows.Forms.ToolStripMenuItem mnu_copy;
    private System.Windows.Forms.ToolStripMenuItem mnu_paste;
    private System.Windows.Forms.ToolStripMenuItem mnu_paste_shortcut;
    /// <summary>
    /// Receives menu clicks: CallMenuEvent casts it to IJTHasPopUp and passes the clicked item's
    /// tag. Only the two-argument constructor sets it, and Dispose sets it back to null.
    /// </summary>
    private object ownerobj;
    /// <summary>
    /// Becomes "Y" once PopupMenuItems has seen nodes on cClipBoard; otherwise it stays "N". It
    /// feeds the third flag of CutCopyPaste and also turns paste on there by itself. Nothing in
    /// this class sets it back to "N", so after one build with a filled clipboard, later rebuilds
    /// of the same instance keep paste enabled.
    /// </summary>
    private string spaste = "N";
    /// <summary>
    /// The node, list type and read-only flag of the current build. UpdatePUMenu's general branch
    /// writes all three together, and the builders read them afterwards. popupnode is read by
    /// ImageItems, DefectItems, WorkOrderItems and others; s_listtype by DocumentItems, ImageItems
    /// and PopupMenuItems; b_readonly by the folder, document and image builders.
    /// </summary>
    private cNodeType popupnode;
    private string s_listtype;
    private bool b_readonly;

    public event System.EventHandler jtpopupmenuclicked;

    /// <summary>
    /// Creates an empty menu. InitMenu is not run, so ImageList stays unset and no owner is
    /// recorded.
    /// </summary>
    public cJTPopupMenu()
    {
    }

    /// <summary>
    /// Builds the menu shown after a drag-and-drop. Both nodes are stored in the static cDragDrop
    /// fields first. This puts them in place before any DragAndDrop_* handler calls
    /// cDragDrop.DragAndDrop, which receives only the connection and an action word.
    /// </summary>
    public cJTPopupMenu(cNodeType putonode, cNodeType pufromnode, string s_event)
    {
      WELDEBEX.cDragDrop.FromNode = pufromnode;
      WELDEBEX.cDragDrop.ToNode = putonode;
      // Dropping an M_A node of type JOBBSPES onto a node of category U gives the new-job menu. A
      // dragged node of folder category M, MD, MDM, AVDM or AVDMD gives the folder variant, and
      // every other drop gets the full Copy/Move/Shortcut menu. The first test wins, so a JOBBSPES
      // node dropped on anything but U falls through to the general DragDrop menu.
      if (putonode.ObjectCategory == "U" && pufromnode.ObjectCategory == "M_A" && pufromnode.NodeType == "JOBBSPES")
      {
        InitMenu("NewJob");
      }
      else if (pufromnode.ObjectCategory == "M" || pufromnode.ObjectCategory == "MD" || pufromnode.ObjectCategory == "MDM" || pufromnode.ObjectCategory == "AVDM" || pufromnode.ObjectCategory == "AVDMD")
      {
        InitMenu("DragDropFolder");
      }
      else
      {
        InitMenu("DragDrop");
      }
    }

    /// <summary>
    /// Runs InitMenu through the one-argument constructor first, then records the owner that
    /// CallMenuEvent will forward clicks to.
    /// </summary>
    public cJTPopupMenu(string stype, object owner)
      : this(stype)
    {
      ownerobj = owner;
    }

    public cJTPopupMenu(string stype)
    {
      InitMenu(stype);
    }

    /// <summary>
    /// Sets the menu icon list and fills the fixed item set chosen by stype. Any stype other than
    /// DragDrop, DragDropFolder or NewJob leaves a single separator as a placeholder. UpdatePUMenu
    /// and ShowEditMenu clear Items before building, so the placeholder does not survive them. The
    /// Add* methods append after it instead, which gives them a non-empty menu and so a leading
    /// separator.
    /// </summary>
    private void InitMenu(string stype)
    {
      ImageList = cJTIconLists.MenuIcons;
      if (stype == "DragDrop" || stype == "DragDropFolder")
      {
        // Drag-and-drop items are wired to the DragAndDrop_* handlers rather than CallMenuEvent,
        // so they work without an owner object. Of the four, only Copy gets an icon.
        System.Windows.Forms.ToolStripMenuItem mnu_DD_Copy = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MCopy"));
        mnu_DD_Copy.ImageIndex = cJTIconLists.GetMenuIconIndex("Copy");
        mnu_DD_Copy.Click += DragAndDrop_Copy;
        System.Windows.Forms.ToolStripMenuItem mnu_DD_Move = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MMove"));
        mnu_DD_Move.Click += DragAndDrop_Move;
        System.Windows.Forms.ToolStripMenuItem mnu_DD_Link = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MShortcut"));
        mnu_DD_Link.Click += DragAndDrop_Link;
        System.Windows.Forms.ToolStripMenuItem mnu_DD_Cancel = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MCancel"));
        mnu_DD_Cancel.Click += DragAndDrop_Cancel;
        // Folder drops allow only Move and Cancel: Copy and Shortcut are still added but greyed
        // out.
        if (stype == "DragDropFolder")
        {
          mnu_DD_Copy.Enabled = false;
          mnu_DD_Link.Enabled = false;
        }
        Items.Add(mnu_DD_Copy);
        Items.Add(mnu_DD_Move);
        Items.Add(mnu_DD_Link);
        Items.Add(new System.Windows.Forms.ToolStripSeparator());
        Items.Add(mnu_DD_Cancel);
      }
      else if (stype == "NewJob")
      {
        // The two new-job items go through CallMenuEvent with string tags, so the owner's
        // ViewJTItem receives DragDropNewJob or DragDropNewJobEdit. Cancel goes to cDragDrop, like
        // the Cancel item of the other drop menus.
        System.Windows.Forms.ToolStripMenuItem mnu_NJ_New = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMNewWorkOrder"));
        mnu_NJ_New.Tag = "DragDropNewJob";
        mnu_NJ_New.Click += CallMenuEvent;
        System.Windows.Forms.ToolStripMenuItem mnu_NJ_NewEdit = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MCreateAndEdit"));
        mnu_NJ_NewEdit.Tag = "DragDropNewJobEdit";
        mnu_NJ_NewEdit.Click += CallMenuEvent;
        System.Windows.Forms.ToolStripMenuItem mnu_Sep = new System.Windows.Forms.ToolStripMenuItem("-");
        System.Windows.Forms.ToolStripMenuItem mnu_NJ_Cancel = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MCancel"));
        mnu_NJ_Cancel.Click += DragAndDrop_Cancel;
        Items.Add(mnu_NJ_New);
        Items.Add(mnu_NJ_NewEdit);
        Items.Add(mnu_Sep);
        Items.Add(mnu_NJ_Cancel);
      }
      else
      {
        System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(mnu_sep);
      }
    }

   
    /// <summary>
    /// Replaces the menu with the database items for category LISTEDIT, variant EDIT, level 1. This
    /// happens only in EDIT list mode; in any other mode the menu is left exactly as it was.
    /// </summary>
    public void ShowEditMenu(cDBConn conn, string s_listmode)
    {
      if (s_listmode == "EDIT")
      {
        Items.Clear();
        ItemsFromDB(conn, null, "LISTEDIT", "EDIT", 1);
      }
    }

    /// <summary>
    /// Appends the LISTEDIT/PRINT rows at level 1, preceded by a separator when something is
    /// already on the menu, so sections stay divided whatever was built before. If there are no
    /// PRINT rows, GetMenuFromDB falls back to variant STD.
    /// </summary>
    public void AddPrintMenu(cDBConn conn, string s_listmode)
    {
      if (Items.Count > 0)
      {
        System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(mnu_sep);
      }
      ItemsFromDB(conn, null, "LISTEDIT", "PRINT", 1);
    }

    /// <summary>
    /// Follows the same pattern as AddPrintMenu for the LISTEDIT/WINDOW section: a separator only
    /// if Items is not empty, then the level-1 database rows.
    /// </summary>
    public void AddWindowMenu(cDBConn conn, string s_listmode)
    {
      if (Items.Count > 0)
      {
        System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(mnu_sep);
      }
      ItemsFromDB(conn, null, "LISTEDIT", "WINDOW", 1);
    }

    /// <summary>
    /// Appends the LISTEDIT/HOME rows and, for the HomeUserDefined list type, the HOMEUSERDEF rows
    /// straight after them with no separator in between. The s_listtype parameter shadows the field
    /// of the same name and does not change it.
    /// </summary>
    public void AddHomeMenu(cDBConn conn, string s_listmode, string s_listtype)
    {
      if (Items.Count > 0)
      {
        System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(mnu_sep);
      }
      ItemsFromDB(conn, null, "LISTEDIT", "HOME", 1);
      if (s_listtype == "HomeUserDefined")
      {
        ItemsFromDB(conn, null, "LISTEDIT", "HOMEUSERDEF", 1);
      }
    }

    /// <summary>
    /// Entry point for node menus. Two list types with no selected node are handled on their own:
    /// IMG_VAR gets a single save-image-variant item and BILDESERIE gets an empty menu. In both
    /// cases the stored node, list type and read-only flag keep their previous values. Every other
    /// call stores the three values before rebuilding, because PopupMenuItems and its builders read
    /// them from the fields.
    /// </summary>
    public void UpdatePUMenu(cDBConn conn, cNodeType punode, bool breadonly, string listtype)
    {
      if (listtype == "IMG_VAR" && punode == null)
      {
        Items.Clear();
        System.Windows.Forms.ToolStripMenuItem mnu_add_image_variant = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MSaveImageVariant"));
        mnu_add_image_variant.Tag = "AddNewImageVar";
        mnu_add_image_variant.Click += CallMenuEvent;
        Items.Add(mnu_add_image_variant);
      }
      else if (listtype == "BILDESERIE" && punode == null)
      {
        Items.Clear();
      }
      else
      {
        b_readonly = breadonly;
        s_listtype = listtype;
        popupnode = punode;
        Items.Clear();
        PopupMenuItems(conn);
      }
    }

    /// <summary>
    /// Prepares a value for use inside a single-quoted SQL literal. Null becomes an empty string
    /// and each single quote is doubled, so it's becomes it''s and the literal ends where the query
    /// text expects it to.
    /// </summary>
    private static string SqlText(string s_value)
    {
      return s_value == null ? "" : s_value.Replace("'", "''");
    }

    /// <summary>
    /// Loads the popup rows for one category, variant and level into ds, in sortering order. When
    /// no row matches, it retries with looser keys: a non-STD variant is first replaced by STD at
    /// the same level, and STD then steps down one level at a time to level 1. For example, variant
    /// AREA at level 3 tries AREA/3, STD/3, STD/2 and STD/1, then stops; AREA/2 is never tried.
    /// Database errors are shown to the user and not rethrown.
    /// </summary>
    private void GetMenuFromDB(cDBConn conn, ref DataSet ds, string s_c, string s_var, int i_lev)
    {
      string s_message = "OK";
      try
      {
        string l_var = s_var;
        string l_cat = s_c;
        // A null or empty variant is treated as STD, so the first query already uses the fallback
        // variant and only the level step-down remains.
        if (s_var == null || s_var.Length == 0)
        {
          l_var = "STD";
        }
        string w_var = l_var;
        string s_where = "kategori = '" + SqlText(l_cat) + "'";
        // Project categories also pick up rows stored under the shared category PROFELLES, and
        // these are mixed with the category's own rows in sortering order.
        if (l_cat == "PRO" || l_cat == "PROBLD" || l_cat == "PROBLDFLOOR" || l_cat == "PROBLDFLAT" || l_cat == "PROBLDZONE" || l_cat == "PROBLDROM")
        {
          s_where = "(kategori = '" + SqlText(l_cat) + "' or kategori = 'PROFELLES')";
        }
        // The prompt column is chosen by the language suffix, and ItemsFromDB reads the same
        // ledetekst_ column name back. Rows are limited to menu types POPUP and POPUPANDTOOLBAR,
        // and to brukerid values that are either the literal '%' or the current user. IN compares
        // for equality, so '%' is matched as text here, not as a pattern.
        s_message = conn.GetDataSet(ref ds, "jtmenyelementer",
          "select kategori, variant, nivaa, ledetekst_" + cStartData.LangSuffix + ", hendelse, ikon, navn, tilhorer, type, startgruppe, modul, kommando "+
          "from jtmenyelementer where (menytype = 'POPUP' or menytype = 'POPUPANDTOOLBAR') and brukerid in ('%','" + SqlText(cStartData.JTUser) + "') and " +
          s_where + " and variant = '" + SqlText(w_var) + "' and nivaa = " + i_lev.ToString() + " order by sortering");
        // GetDataSet reports failure by returning a message other than OK. Turning that message
        // into a cDBException routes it to the message box in the catch below.
        if (s_message != "OK")
        {
          throw new cDBException(s_message);
        }
        // The retry writes into the same ds by reference, and the caller reads only Tables[0] of
        // it.
        if (ds.Tables[0].Rows.Count == 0)
        {
          if (l_var != "STD")
          {
            GetMenuFromDB(conn, ref ds, l_cat, "STD", i_lev);
          }
          else if (i_lev > 1)
          {
            GetMenuFromDB(conn, ref ds, l_cat, l_var, i_lev - 1);
          }
        }
      }
      catch (cDBException dbe)
      {
        cUserMessage.ShowMessage(dbe.JTMessage);
      }
      catch (Exception ex)
      {
        cUserMessage.ShowMessage(ex.Message);
      }
    }

    /// <summary>
    /// Overload that takes category, variant and level from the node itself: ObjectCategory,
    /// ObjectCatType and NodeLevel. popupnode must not be null, because its members are read to
    /// build the call.
    /// </summary>
    private void ItemsFromDB(cDBConn conn, cNodeType popupnode)
    {
      ItemsFromDB(conn, popupnode, popupnode.ObjectCategory, popupnode.ObjectCatType, popupnode.NodeLevel);
    }

    /// <summary>
    /// Adds the database-defined items for one category, variant and level. Rows are taken in
    /// sortering order. Each row may be skipped by the module or accounting filter, and otherwise
    /// becomes a plain item (MENYELEMENT), a submenu header (MENY), the clipboard block (CCP) or an
    /// include of another stored menu (OTHERMENU), which recurses into this method. An error shows
    /// a message and stops the loop, leaving the items already added in place.
    /// </summary>
    private void ItemsFromDB(cDBConn conn, cNodeType popupnode, string s_cat_in, string s_var, int i_lev)
    {
      string s_cat = s_cat_in;
      string s_parent_cat = "";
      string s_phys = "N";
      try
      {
        // Without a node, the parent category stays empty and the physical flag stays N. So items
        // that need physical equipment (New_DamPart, ShowInMap) are never added to list-level
        // menus.
        if (popupnode != null)
        {
          s_parent_cat = popupnode.ObjectCategory;
          s_phys = popupnode.IsPhysicalEquipment.ToUpper();
          // Folder nodes of the tree read their own rows, stored under the category name with
          // OBJFOLDERS appended; for example, category U becomes UOBJFOLDERS. The OTHERMENU
          // recursion passes the same node, so an included category gets the suffix as well.
          if (popupnode.NodeType == "OBJFOLDERS")
          {
            s_cat = s_cat + "OBJFOLDERS";
          }
        }
        // A new DataSet for every call, so the rows of a nested OTHERMENU call never mix with
        // those of the row loop running here.
        DataSet pds = new DataSet();
        GetMenuFromDB(conn, ref pds, s_cat, s_var, i_lev);
        if (pds.Tables[0].Rows.Count > 0)
        {
          // ls_next_grptype and grmnu track the most recent MENY row: its navn and the submenu
          // built for it. A later row with a non-empty tilhorer goes into that submenu only when
          // tilhorer equals that navn; otherwise the row is dropped. So a submenu's rows must
          // follow their MENY row in sortering order, with no other MENY row in between.
          string ls_next_grptype = "";
          System.Windows.Forms.ToolStripMenuItem grmnu = null;
          foreach (DataRow pudr in pds.Tables[0].Rows)
          {
            bool stop = false;
            // A row that names a module is kept only if cStartData.CheckModule accepts that
            // module. Rows with an empty modul column pass this filter.
            string l_mod = pudr["modul"].ToString();
            if (l_mod.Length > 0)
            {
              if (!cStartData.CheckModule(l_mod))
              {
                stop = true;
              }
            }
            if (!stop)
            {
              // Under NORLALIXAgresso, or when the parameter Bilagsoppsett is SK, area and
              // equipment-group menus lose their creation rows. These are the New_Defect,
              // New_History, New_NonConf, New_Order and New_WorkOrder events, any event containing
              // New_JobSpec, and the row named adv.
              if (cStartData.NORLALIXAgresso  ||cStartData.GetJTParameter("Bilagsoppsett") == "SK")
              {
                if (s_var == "AREA" || s_var == "EQUIPGROUP")
                {
                  string l_hend = pudr["hendelse"].ToString();
                  string l_navn = pudr["navn"].ToString();
                  if (l_hend == "New_Defect" || l_hend == "New_History" || l_hend.IndexOf("New_JobSpec") > -1 || l_hend == "New_NonConf" || l_hend == "New_Order" || l_hend == "New_WorkOrder" || l_navn == "adv")
                  {
                    stop = true;
                  }
                }
              }
            }
            if (!stop)
            {
              // w_text and w_event start from the row, but the New_Equip branch below can rewrite
              // both. men_evt keeps the row's event and command and is brought in line with
              // w_event before it becomes the item's tag.
              string w_text = pudr["ledetekst_" + cStartData.LangSuffix].ToString();
              string w_event = pudr["hendelse"].ToString();
              cJTMenuEvent men_evt = new cJTMenuEvent(pudr["hendelse"].ToString(), pudr["kommando"].ToString());
              // A plain item. b_add starts true and the checks below can only turn it off, so an
              // event not named in them is added as stored.
              if (pudr["type"].ToString() == "MENYELEMENT")
              {
                bool b_add = true;
                // Whether "new area" is offered depends on the code plan. Under MIBEDEX it is
                // hidden on physical equipment and from level NoOfEquipLevels-1 down. Under EBL it
                // needs more than 6 levels left; for example, with 10 levels it is shown only at
                // levels below 4. Any other plan never shows it.
                if (w_event == "New_EquipArea")
                {
                  if (cStartData.CodePlanName == "MIBEDEX")
                  {
                    if (s_phys == "J")
                    {
                      b_add = false;
                    }
                    if (i_lev > cStartData.NoOfEquipLevels - 1)
                    {
                      b_add = false;
                    }
                  }
                  else if (cStartData.CodePlanName == "EBL")
                  {
                    if (cStartData.NoOfEquipLevels - i_lev <= 6)
                    {
                      b_add = false;
                    }
                  }
                  else
                  {
                    b_add = false;
                  }
                }
                else if (w_event == "New_EquipGroup" && s_cat.StartsWith("PRO") == false)
                {
                  if (cStartData.CodePlanName == "MIBEDEX")
                  {
                    if (s_phys == "J")
                    {
                      b_add = false;
                    }
                    if (i_lev > cStartData.NoOfEquipLevels - 1)
                    {
                      b_add = false;
                    }
                  }
                  else
                  {
                    b_add = false;
                  }
                }
                else if (w_event == "ImportCadEquip")
                {
                  if (i_lev != cStartData.AreaLevel)
                  {
                    b_add = false;
                  }
                }
                else if (w_event == "New_DamPart")
                {
                  string allowNewMap = string.Empty;
                  conn.GetText("select 'ALLOW' from t11bruker where maledata <> 'Ingen' and maledata is not null and brukerid = '" + SqlText(cStartData.JTUser) + "'", ref allowNewMap);
                  if (allowNewMap != "ALLOW" && cStartData.JTUser.ToUpper() != cStartData.DBOwner.ToUpper())
                  {
                    b_add = false;
                  }

                  if (s_phys != "J")
                  {
                    b_add = false;
                  }
                }
                else if (w_event == "ShowInMap")
                {
                  if (s_phys != "J")
                  {
                    b_add = false;
                  }
                } 
                else if (w_event == "New_Equip" && s_cat.StartsWith("PRO") == false)
                {
                  if (i_lev > cStartData.NoOfEquipLevels - 1)
                  {
                    b_add = false;
                  }
                  string ls_lev = (i_lev + 1).ToString();
                  if (i_lev < 1)
                  {
                    ls_lev = "1";
                  }
                  w_text = cCommonSQL.EquipLevelPrompt(conn, s_parent_cat, ls_lev);
                  string ls_cat = cCommonSQL.EquipLevelObjType(conn, s_parent_cat, ls_lev);
                  // The object type of the next level picks a specific creation event for the
                  // owner; an unrecognised type keeps New_Equip. The renamed event is not run
                  // through the New_EquipArea or New_EquipGroup checks above, because those
                  // branches have already been passed over.
                  if (ls_cat == "EQUIPGROUP")
                  {
                    w_event = "New_EquipEquipGroup";
                  }
                  else if (ls_cat == "AREA")
                  {
                    w_event = "New_EquipArea";
                  }
                  else if (ls_cat == "GROUP")
                  {
                    w_event = "New_EquipGroup";
                  }
                }
                else if (w_event == "AddNewSystem" && s_cat.StartsWith("U") == true)
                {
                  if (i_lev > cStartData.NoOfEquipLevels - 1 || i_lev < cStartData.AreaLevel)
                  {
                    b_add = false;
                  }
                }

                if (b_add)
                {
                  System.Windows.Forms.ToolStripMenuItem mnuItem = new System.Windows.Forms.ToolStripMenuItem(w_text);
                  // Keeps the tag's event in step with a rewritten w_event, so the owner gets the
                  // event chosen above rather than the row's original one.
                  if (w_event != men_evt.s_event)
                  {
                    men_evt.s_event = w_event;
                  }
                  mnuItem.Tag = men_evt;
                  mnuItem.Click += new System.EventHandler(CallMenuEvent);
                  // An empty ikon column leaves the item without an image. Otherwise the name is
                  // looked up as an index in the menu icon list.
                  if (pudr["ikon"].ToString().Length > 0)
                  {
                    mnuItem.ImageIndex = cJTIconLists.GetMenuIconIndex(pudr["ikon"].ToString());
                  }
                  // Rows with an empty tilhorer go on the menu itself. Whether at the top level or
                  // in a submenu, startgruppe J puts a separator just before the item where it
                  // lands.
                  if (pudr["tilhorer"].ToString().Length == 0)
                  {
                    if (pudr["startgruppe"].ToString() == "J")
                    {
                      System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
                      this.Items.Add(mnu_sep);
                    }
                    this.Items.Add(mnuItem);
                  }
                  else
                  {
                    // A child row whose tilhorer does not match the current submenu, or that comes
                    // before any submenu, is left out without notice.
                    if (pudr["tilhorer"].ToString() == ls_next_grptype && grmnu != null)
                    {
                      if (pudr["startgruppe"].ToString() == "J")
                      {
                        System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
                        grmnu.DropDownItems.Add(mnu_sep);
                      }
                      grmnu.DropDownItems.Add(mnuItem);
                    }
                  }
                }
              }
              else if (pudr["type"].ToString() == "MENY")
              {
                System.Windows.Forms.ToolStripMenuItem mnu = new System.Windows.Forms.ToolStripMenuItem(pudr["ledetekst_" + cStartData.LangSuffix].ToString());
                if (pudr["ikon"].ToString().Length > 0)
                {
                  mnu.ImageIndex = cJTIconLists.GetMenuIconIndex(pudr["ikon"].ToString());
                }
                if (pudr["tilhorer"].ToString().Length == 0)
                {
                  if (pudr["startgruppe"].ToString() == "J")
                  {
                    System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
                    this.Items.Add(mnu_sep);
                  }
                  this.Items.Add(mnu);
                }
                else
                {
                  if (pudr["tilhorer"].ToString() == ls_next_grptype && grmnu != null)
                  {
                    if (pudr["startgruppe"].ToString() == "J")
                    {
                      System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
                      grmnu.DropDownItems.Add(mnu_sep);
                    }
                    grmnu.DropDownItems.Add(mnu);
                  }
                }
                ls_next_grptype = pudr["navn"].ToString();
                grmnu = mnu;
              }
              else if (pudr["type"].ToString() == "CCP")
              {
                CutCopyPaste("YY" + spaste + "N");
              }
              else if (pudr["type"].ToString() == "OTHERMENU")
              {
                string l_nsc = pudr["hendelse"].ToString();
                string l_nvar = s_var;
                string l_ncat = s_cat;
                int l_nlev = i_lev;
                if (l_nsc.IndexOf("_") > -1)
                {
                  l_ncat = l_nsc.Substring(0, l_nsc.IndexOf("_"));
                  l_nsc = l_nsc.Substring(l_nsc.IndexOf("_") + 1);
                }
                if (l_nsc.IndexOf("_") > -1)
                {
                  l_nvar = l_nsc.Substring(0, l_nsc.IndexOf("_"));
                  l_nsc = l_nsc.Substring(l_nsc.IndexOf("_") + 1);
                }
                try
                {
                  // Convert.ToInt32 throws on text that is not a whole number and on values
                  // outside the int range; either case falls back to level 1.
                  l_nlev = Convert.ToInt32(l_nsc);
                }
                catch
                {
                  l_nlev = 1;
                }
                ItemsFromDB(conn, popupnode, l_ncat, l_nvar, l_nlev);
              }
            }
          }
        }
      }
      catch (cDBException dbe)
      {
        cUserMessage.ShowMessage(dbe.JTMessage);
      }
      catch (Exception ex)
      {
        cUserMessage.ShowMessage(ex.Message);
      }
    }


    /// <summary>
    /// Builds a fixed equipment menu from the node passed in, which shadows the popupnode field.
    /// Nodes below level 1 get the job-plan and history lists plus a New submenu for area, grouping
    /// and equipment. Deeper nodes get a full New submenu with work, order, job-spec, document,
    /// image and equipment items. They also get the related lists, the clipboard block, Delete and
    /// Properties.
    /// </summary>
    private void EquipItems(cNodeType popupnode)
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      if (popupnode.NodeLevel < 1)
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MJobPlan"));
        mnu.Tag = "ShowList_JOBPLAN";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MHistory"));
        mnu.Tag = "ShowList_HISTORY";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        System.Windows.Forms.ToolStripSeparator sp1 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp1);
        sp1 = null;

        System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MArea"));
        mnu.Tag = "New_EquipArea";
        mnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MGrouping"));
        mnu.Tag = "New_EquipGroup";
        mnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MEquipment"));
        mnu.Tag = "New_Equip";
        mnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(mnu);
        this.Items.Add(newmnu);
      }
      else
      {
        System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));

        System.Windows.Forms.ToolStripMenuItem newhist = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRegWork"));
        newhist.Tag = "New_History";
        newhist.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(newhist);

        System.Windows.Forms.ToolStripMenuItem neword = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MWorkOrder"));
        neword.Tag = "New_WorkOrder";
        neword.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(neword);

        System.Windows.Forms.ToolStripMenuItem newold = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("GetOrder"));
        newold.Tag = "New_Order";
        newold.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(newold);

        System.Windows.Forms.ToolStripSeparator ssp1 = new System.Windows.Forms.ToolStripSeparator();
        newmnu.DropDownItems.Add(ssp1);
        ssp1 = null;

        System.Windows.Forms.ToolStripMenuItem newdurk = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MJobSpec"));
        newdurk.Tag = "New_JobSpec";
        newdurk.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(newdurk);

        ssp1 = new System.Windows.Forms.ToolStripSeparator();
        newmnu.DropDownItems.Add(ssp1);
        ssp1 = null;
        // This extra document-source item is added only when CustomerID equals 1000.
        if (cStartData.CustomerID == "1000")
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewFromSharePoint"));
          mnu.Tag = "NewRel_DocFromSharePoint";
          mnu.Click += CallMenuEvent;
          newmnu.DropDownItems.Add(mnu);
          mnu = null;
        }

        // With the IDAINT module, the IDA document item goes straight onto the menu instead of
        // into New. Because newmnu is added to Items later, this item appears above New. The plain
        // document-relation items are then offered only with IDAINTAdvanced; without the module,
        // both go into New.
        if (cStartData.CheckModule("IDAINT"))
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelIDA"));
          mnu.Tag = "NewRel_DocFromIDA";
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;
          if (cStartData.IDAINTAdvanced)
          {
            mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRelNewDoc"));
            mnu.Tag = "NewRel_Doc";
            mnu.Click += CallMenuEvent;
            newmnu.DropDownItems.Add(mnu);
            mnu = null;

            mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRelNewDocDB"));
            mnu.Tag = "NewRel_DocFromDB";
            mnu.Click += CallMenuEvent;
            newmnu.DropDownItems.Add(mnu);
            mnu = null;
          }
        }
        else
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRelNewDoc"));
          mnu.Tag = "NewRel_Doc";
          mnu.Click += CallMenuEvent;
          newmnu.DropDownItems.Add(mnu);
          mnu = null;

          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRelNewDocDB"));
          mnu.Tag = "NewRel_DocFromDB";
          mnu.Click += CallMenuEvent;
          newmnu.DropDownItems.Add(mnu);
          mnu = null;
        }

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRelNewImg"));
        mnu.Tag = "NewRel_Image";
        mnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRelNewImgDB"));
        mnu.Tag = "NewRel_ImageFromDB";
        mnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(mnu);
        mnu = null;

        ssp1 = new System.Windows.Forms.ToolStripSeparator();
        newmnu.DropDownItems.Add(ssp1);
        ssp1 = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MArea"));
        mnu.Tag = "New_EquipArea";
        mnu.Click += CallMenuEvent;
        // Area and grouping are disabled deeper than level 9 and on physical equipment, where
        // IsPhysicalEquipment must be exactly J because there is no upper-casing here. Equipment
        // is disabled only by the level limit.
        if (popupnode.NodeLevel > 9 || popupnode.IsPhysicalEquipment == "J")
        {
          mnu.Enabled = false;
        }
        newmnu.DropDownItems.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MGrouping"));
        mnu.Tag = "New_EquipGroup";
        mnu.Click += CallMenuEvent;
        if (popupnode.NodeLevel > 9 || popupnode.IsPhysicalEquipment == "J")
        {
          mnu.Enabled = false;
        }
        newmnu.DropDownItems.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MEquipment"));
        mnu.Tag = "New_Equip";
        mnu.Click += CallMenuEvent;
        if (popupnode.NodeLevel > 9)
        {
          mnu.Enabled = false;
        }
        newmnu.DropDownItems.Add(mnu);
        this.Items.Add(newmnu);

        System.Windows.Forms.ToolStripSeparator sp1 = new System.Windows.Forms.ToolStripSeparator();
        this.Items.Add(sp1);
        sp1 = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MJobPlan"));
        mnu.Tag = "ShowList_JOBPLAN";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;


        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMWO"));
        mnu.Tag = "ShowList_WORKO_ACC";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;


        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MHistory"));
        mnu.Tag = "ShowList_HIST_ACC";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;


        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MSpecification"));
        mnu.Tag = "ShowList_JOBSPE_ACC";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;


        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MImages"));
        mnu.Tag = "ShowList_IMG_U";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;


        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDocs"));
        mnu.Tag = "ShowList_DOC_U";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp1);
        sp1 = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MEquipment"));
        mnu.Tag = "ShowList_U";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        if (cStartData.CustomerID == "1000")
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MEditEquip"));
          mnu.Tag = "ShowEditList_EQUIP";
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;
        }

        // Only the database owner, compared case-insensitively, may cut or copy from this menu.
        // For others every flag is N, but paste still turns on when spaste is Y, because
        // CutCopyPaste also checks spaste for paste.
        if (cStartData.JTUser.ToUpper() == cStartData.DBOwner.ToUpper())
        {
          CutCopyPaste("YY" + spaste + "N");
        }
        else
        {
          CutCopyPaste("NNNN");
        }

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp1);
        sp1 = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
        mnu.Tag = "Delete";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp1);
        sp1 = null;

        System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
        propmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
        propmnu.Tag = "Get";
        propmnu.Click += CallMenuEvent;
        Items.Add(propmnu);
      }
      mnu = null;
    }

    /// <summary>
    /// Fixed menu for an individual node, read from the popupnode field. A SUBIND cat type disables
    /// registering work and the history list. Status K disables the whole New submenu, and moving
    /// to the dump is enabled only in status L.
    /// </summary>
    private void IndividItems()
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp1 = null;

      System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));
      System.Windows.Forms.ToolStripMenuItem newhist = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRegWork"));
      newhist.Tag = "New_History";
      newhist.Click += CallMenuEvent;
      if (popupnode.ObjectCatType == "SUBIND")
      {
        newhist.Enabled = false;
      }
      newmnu.DropDownItems.Add(newhist);

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      newmnu.DropDownItems.Add(sp1);
      sp1 = null;

      System.Windows.Forms.ToolStripMenuItem newind = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MInd"));
      newind.Tag = "New_Individ";
      newind.Click += CallMenuEvent;
      newmnu.DropDownItems.Add(newind);
      if (popupnode.IndividualStatus == "K")
      {
        newmnu.Enabled = false;
      }
      this.Items.Add(newmnu);


      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MIndHist"));
      mnu.Tag = "ShowList_IND_HIST";
      mnu.Click += CallMenuEvent;
      if (popupnode.ObjectCatType == "SUBIND")
      {
        mnu.Enabled = false;
      }
      this.Items.Add(mnu);
      mnu = null;


      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MMoveIndToDump"));
      mnu.Tag = "MoveIndivid_MoveToDump";
      mnu.Click += CallMenuEvent;
      if (popupnode.IndividualStatus == "L")
      {
        mnu.Enabled = true;
      }
      else
      {
        mnu.Enabled = false;
      }
      this.Items.Add(mnu);
      mnu = null;

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
      mnu.Tag = "Delete";
      mnu.Click += CallMenuEvent;
      this.Items.Add(mnu);
      mnu = null;

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
      propmnu.Tag = "Get";
      propmnu.Click += CallMenuEvent;
      this.Items.Add(propmnu);
      mnu = null;
    }


    /// <summary>
    /// Minimal menu: a New submenu holding only the new-individual item.
    /// </summary>
    private void IndividStoreItems()
    {
      System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));
      System.Windows.Forms.ToolStripMenuItem newind = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewInd"));
      newind.Tag = "New_Individ";
      newind.Click += CallMenuEvent;
      newmnu.DropDownItems.Add(newind);
      this.Items.Add(newmnu);
    }

    /// <summary>
    /// User-administration menu. Category B gets only Delete; any other category gets new user, new
    /// profile and Delete. Then BRUKERE gets the all-users list, and every other category, B
    /// included, gets the privilege-update item. Properties comes last in every case.
    /// </summary>
    private void UserItems(string s_cat)
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp1 = null;

      if (s_cat == "B")
      {
        System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
        newmnu.Tag = "Delete";
        newmnu.Click += CallMenuEvent;
        newmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
        this.Items.Add(newmnu);

      }
      else
      {
        System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewUser"));
        newmnu.Tag = "New_User";
        newmnu.Click += CallMenuEvent;
        newmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("User");

        System.Windows.Forms.ToolStripMenuItem newmnu2 = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewProfile"));
        newmnu2.Tag = "New_Profile";
        newmnu2.Click += CallMenuEvent;
        newmnu2.ImageIndex = cJTIconLists.GetMenuIconIndex("Users");
        this.Items.Add(newmnu);
        this.Items.Add(newmnu2);

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        this.Items.Add(sp1);
        sp1 = null;

        System.Windows.Forms.ToolStripMenuItem delmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
        delmnu.Tag = "Delete";
        delmnu.Click += CallMenuEvent;
        delmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
        this.Items.Add(delmnu);
      }

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      if (s_cat == "BRUKERE")
      {
        System.Windows.Forms.ToolStripMenuItem showusr = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("ShowAllUsers"));
        showusr.Tag = "ShowList_T11BRUKER";
        showusr.Click += CallMenuEvent;
        this.Items.Add(showusr);
      }
      else
      {
        System.Windows.Forms.ToolStripMenuItem usrorau = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("UpdateDBPriv"));
        usrorau.Tag = "UpdateDBPriv";
        usrorau.Click += CallMenuEvent;
        this.Items.Add(usrorau);
      }

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
      mnu.Tag = "Get";
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;
    }

    /// <summary>
    /// Document menu; s_var is the node's ObjectCatType2. DOKMAL documents get a new-from-template
    /// item at the top, one delete item and no open item. Other documents get the clipboard block
    /// (except in DOCREL_U lists), delete from database and from folder unless the menu is
    /// read-only, and Show document at the end.
    /// </summary>
    private void DocumentItems(string s_var)
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp1 = null;
      if (s_var == "DOKMAL")
      {
        System.Windows.Forms.ToolStripMenuItem doctmpmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("NEWDOCFROMTEMPLATE"));
        doctmpmnu.Tag = "New_DocFromTemplate";
        doctmpmnu.Click += CallMenuEvent;
        doctmpmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("NewSmall");
        this.Items.Add(doctmpmnu);

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        this.Items.Add(sp1);
        sp1 = null;
      }

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MSaveToFile"));
      mnu.Tag = "SaveToFile";
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;

      if (s_var == "DOKMAL")
      {
        System.Windows.Forms.ToolStripMenuItem delmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDeleteDocFromDB"));
        delmnu.Tag = "Delete";
        delmnu.Click += CallMenuEvent;
        delmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
        sp1 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp1);
        Items.Add(delmnu);
      }
      else
      {
        if (s_listtype != "DOCREL_U")
        {
          CutCopyPaste("YY" + spaste + "N");
        }

        if (!b_readonly)
        {
          System.Windows.Forms.ToolStripMenuItem mnu_delete = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDeleteDocFromDB"));
          mnu_delete.Tag = "Delete";
          mnu_delete.Click += CallMenuEvent;
          mnu_delete.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
          System.Windows.Forms.ToolStripMenuItem mnutabmng = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDeleteDocFromFolder"));
          mnutabmng.Tag = "DeleteLink";
          mnutabmng.Click += CallMenuEvent;

          sp1 = new System.Windows.Forms.ToolStripSeparator();
          Items.Add(sp1);
          Items.Add(mnu_delete);
          Items.Add(mnutabmng);
        }
      }

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
      mnu.Tag = "Get";
      mnu.Click += CallMenuEvent;

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      Items.Add(sp1);
      Items.Add(mnu);

      if (s_var != "DOKMAL")
      {
        System.Windows.Forms.ToolStripMenuItem opendoc = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMShowDoc"));
        opendoc.Tag = "ShowObject";
        opendoc.Click += CallMenuEvent;
        sp1 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp1);
        Items.Add(opendoc);
      }
    }

    /// <summary>
    /// Image menu. Image series (ObjectCatType2 BILDESERIE) get no copy-to-clipboard or
    /// save-to-file items. A DOC_VARIANT node then gets only a separator and the
    /// delete-from-database item. Other nodes get the clipboard block unless the list is IMGREL_U,
    /// both delete items unless read-only, Properties and Show image.
    /// </summary>
    private void ImageItems()
    {
      System.Windows.Forms.ToolStripMenuItem mnu;
      if (popupnode.ObjectCatType2 != "BILDESERIE")
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MCopyPicToClipboard"));
        mnu.Tag = "CopyToClipBoard";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MSaveToFile"));
        mnu.Tag = "SaveToFile";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
      }

      System.Windows.Forms.ToolStripMenuItem delmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDeletePicFromDB"));
      delmnu.Tag = "Delete";
      delmnu.Click += CallMenuEvent;
      delmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
      if (popupnode.NodeType != "DOC_VARIANT")
      {
        if (s_listtype != "IMGREL_U")
        {
          CutCopyPaste("YY" + spaste + "N");
        }
        if (!b_readonly)
        {
          System.Windows.Forms.ToolStripMenuItem deletelink = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDeletePicFromFolder"));
          deletelink.Tag = "DeleteLink";
          deletelink.Click += CallMenuEvent;
          // In DQ and IQ lists the remove-from-folder item is shown but disabled.
          if (s_listtype == "DQ" || s_listtype == "IQ")
          {
            deletelink.Enabled = false;
          }

          System.Windows.Forms.ToolStripSeparator sp1 = new System.Windows.Forms.ToolStripSeparator();
          Items.Add(sp1);
          Items.Add(delmnu);
          Items.Add(deletelink);
        }

        System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
        propmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
        propmnu.Tag = "Get";
        propmnu.Click += CallMenuEvent;

        System.Windows.Forms.ToolStripSeparator sp2 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp2);
        Items.Add(propmnu);

        System.Windows.Forms.ToolStripMenuItem showimg = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMShowImage"));
        showimg.Tag = "ShowObject";
        showimg.Click += CallMenuEvent;

        System.Windows.Forms.ToolStripSeparator sp3 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp3);
        Items.Add(showimg);
      }
      else
      {
        System.Windows.Forms.ToolStripSeparator sp1 = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp1);
        Items.Add(delmnu);
      }
    }

    /// <summary>
    /// Folder menu for image folders (M, AVDM), document folders (MD, AVDMD) and document-template
    /// folders (MDM). subfoldermnu and mnu are built only for those five categories; any other
    /// s_cat leaves them null and gets an empty New submenu.
    /// </summary>
    private void ImageFolderItems(string s_cat, bool isRoot)
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));
      System.Windows.Forms.ToolStripMenuItem subfoldermnu = null;
      System.Windows.Forms.ToolStripMenuItem subfolderdepmnu = null;
      if (s_cat == "M" || s_cat == "AVDM")
      {
        subfoldermnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MPicFolder"));
        subfoldermnu.Tag = "NewFolder_Image";
        subfoldermnu.Click += CallMenuEvent;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MPic"));
        mnu.Tag = "NewRel_Image";
        mnu.Click += CallMenuEvent;
      }
      else if (s_cat == "MD" || s_cat == "AVDMD")
      {
        subfoldermnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDocFolder"));
        subfoldermnu.Tag = "NewFolder_Doc";
        subfoldermnu.Click += CallMenuEvent;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDoc"));
        mnu.Tag = "NewRel_Doc";
        mnu.Click += CallMenuEvent;
      }
      else if (s_cat == "MDM")
      {
        subfoldermnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDocTemplateFolder"));
        subfoldermnu.Tag = "NewFolder_DocTemplate";
        subfoldermnu.Click += CallMenuEvent;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDocTemplate"));
        mnu.Tag = "NewRel_DocTemplate";
        mnu.Click += CallMenuEvent;
      }

      // The database owner on an AVDM or AVDMD folder gets the NewFolder_DepI or NewFolder_DepD
      // item instead of the ordinary subfolder item. The new image or document item is added too,
      // except on the root.
      if (cStartData.JTUser.ToUpper() == cStartData.DBOwner.ToUpper() && s_cat == "AVDM")
      {
        subfolderdepmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MPicFolderDep"));
        subfolderdepmnu.Tag = "NewFolder_DepI";
        subfolderdepmnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(subfolderdepmnu);

        if (!isRoot) // sjekk på rotnode
        {
          newmnu.DropDownItems.Add(mnu);
        }
      }
      else if (cStartData.JTUser.ToUpper() == cStartData.DBOwner.ToUpper() && s_cat == "AVDMD")
      {
        subfolderdepmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MPicFolderDep"));
        subfolderdepmnu.Tag = "NewFolder_DepD";
        subfolderdepmnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(subfolderdepmnu);

        if (!isRoot) // sjekk på rotnode
        {
          newmnu.DropDownItems.Add(mnu);
        }
      }
      else if (s_cat == "M" || s_cat == "MD" || s_cat == "MDM")
      {
        newmnu.DropDownItems.Add(subfoldermnu);
        newmnu.DropDownItems.Add(mnu);
      }
      else if (s_cat == "AVDM" || s_cat == "AVDMD")
      {
        if (!isRoot)
        {
          newmnu.DropDownItems.Add(mnu);
        }

        if ((s_cat == "AVDM" || s_cat == "AVDMD") && isRoot)
        {
          newmnu.Enabled = false;
        }
      }

      this.Items.Add(newmnu);
      // Folders can be pasted into but not cut or copied: the first two flags are N and paste
      // follows spaste.
      CutCopyPaste("NN" + spaste + "N");

      if (!b_readonly)
      {
        System.Windows.Forms.ToolStripMenuItem renmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRename"));
        renmnu.Tag = "Rename";
        renmnu.Click += CallMenuEvent;

        System.Windows.Forms.ToolStripMenuItem delmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
        delmnu.Tag = "Delete";
        delmnu.Click += CallMenuEvent;
        delmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
        // Delete and rename are greyed out on the root of AVDM and AVDMD, and on any AVDM folder
        // for a user who is not the database owner. AVDMD folders below the root stay editable for
        // every user. Read-only menus omit both items.
        if (((s_cat == "AVDM" || s_cat == "AVDMD") && isRoot) || ((cStartData.JTUser.ToUpper() != cStartData.DBOwner.ToUpper() && s_cat == "AVDM")))
        {
          delmnu.Enabled = false;
          renmnu.Enabled = false;
        }

        this.Items.Add(delmnu);
        this.Items.Add(renmnu);
      }

      System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
      propmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
      propmnu.Tag = "Get";
      propmnu.Click += CallMenuEvent;
      // Properties is present on every folder menu built here but is always disabled.
      propmnu.Enabled = false;
      this.Items.Add(propmnu);
    }

    /// <summary>
    /// Job-template folder menu: New with image-folder and template items, paste according to the
    /// clipboard, then rename and delete. Unlike ImageFolderItems, it does not look at b_readonly.
    /// </summary>
    private void JobTemplateFolderItems()
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));
      System.Windows.Forms.ToolStripMenuItem newsfmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MPicFolder"));
      newsfmnu.Tag = "NewFolder_Image";
      newsfmnu.Click += CallMenuEvent;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewTemp"));
      mnu.Tag = "New_JobTemp";
      mnu.Click += CallMenuEvent;
      newmnu.DropDownItems.Add(newsfmnu);
      newmnu.DropDownItems.Add(mnu);
      this.Items.Add(newmnu);
      CutCopyPaste("NN" + spaste + "N");
 

      System.Windows.Forms.ToolStripMenuItem renmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MRename"));
      renmnu.Tag = "Rename";
      renmnu.Click += CallMenuEvent;
      this.Items.Add(renmnu);

      System.Windows.Forms.ToolStripMenuItem delmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
      delmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
      delmnu.Tag = "Delete";
      delmnu.Click += CallMenuEvent;
      this.Items.Add(delmnu);

    }

    /// <summary>
    /// Job-plan folder menu: a search item and Properties, nothing else.
    /// </summary>
    private void JobPlanFolderItems()
    {
      System.Windows.Forms.ToolStripMenuItem getmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MSearchJP"));
      getmnu.Tag = "Search_JobPlan";
      getmnu.Click += CallMenuEvent;

      System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
      propmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
      propmnu.Tag = "Get";
      propmnu.Click += CallMenuEvent;

      this.Items.Add(getmnu);
      this.Items.Add(propmnu);
    }

    /// <summary>
    /// Head of the defect menu. With the OUTLOOK module, an e-mail item is added; it is enabled
    /// only when cDefect.ManualEmailIsDefined accepts the node's ObjectCatType2 and NodeType. The
    /// show-equipment item is left out under TEKOK. PopupMenuItems appends the database rows after
    /// these items.
    /// </summary>
    private void DefectItems()
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      if (cStartData.CheckModule("OUTLOOK"))
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMSendEMailDefect"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("EMail");
        mnu.Tag = "SendDefectEMail";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        if (cDefect.ManualEmailIsDefined(popupnode.ObjectCatType2, popupnode.NodeType))
        {
          mnu.Enabled = true;
        }
        else
        {
          mnu.Enabled = false;
        }

        mnu = null;
      }
      if (!cStartData.CheckModule("TEKOK"))
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MEquipment"));
        mnu.Tag = "ShowEquip";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
      }
    }

    /// <summary>
    /// Head of the non-conformity menu: only the e-mail item under OUTLOOK, checked with the same
    /// cDefect test used for defects. Database rows follow.
    /// </summary>
    private void NonConfItems()
    {
      if (cStartData.CheckModule("OUTLOOK"))
      {
        
        System.Windows.Forms.ToolStripMenuItem mnu = null;
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMSendEMailNonConf"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("EMail");
        mnu.Tag = "SendNonConfEMail";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        if (cDefect.ManualEmailIsDefined(popupnode.ObjectCatType2, popupnode.NodeType))
        {
          mnu.Enabled = true;
        }
        else
        {
          mnu.Enabled = false;
        }

        mnu = null;
      }
    }
    /// <summary>
    /// Menu for jobs, work orders, orders, job specifications and history. What appears depends on
    /// the node's SystemStatus and ObjectCatType2, and on the modules OUTLOOK, IDAINT, TEKOK, FEIL,
    /// AVVIK, RESSURS and PARAM_JOBAPPROV. Parameters and user rights also play a part. The
    /// approval lookups use cActiveConn.ActiveConn, because this builder receives no connection.
    /// </summary>
    private void WorkOrderItems()
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp = null;

      // Nodes with ObjectCatType2 T or ObjectCatType JSPRKSKJU get only Properties and nothing
      // else.
      if (popupnode.ObjectCatType2 == "T" || popupnode.ObjectCatType == "JSPRKSKJU")
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
        mnu.Tag = "Get";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
        return;
      }

      // Everything up to the delete block applies only to nodes that are not job specifications.
      // JOBBSPES nodes skip planning, execution, approval, resource, print and e-mail items.
      if (popupnode.NodeType != "JOBBSPES")
      {
        // Quick plan appears only when AllowQuickPlan is set. Plan-and-edit is always present here
        // with the same enable rule: status B or ObjectCatType2 C.
        if (cStartData.AllowQuickPlan)
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMPlan"));
          mnu.Tag = "JobEvent_Plan";
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Plan");
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);

          if (popupnode.SystemStatus == "B" || popupnode.ObjectCatType2 == "C")
          {
            mnu.Enabled = true;
          }
          else
          {
            mnu.Enabled = false;
          }
          mnu = null;
        }

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMPlanEdit"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PlanAndEdit");
        mnu.Tag = "JobEvent_PlanAndEdit";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        if (popupnode.SystemStatus == "B" || popupnode.ObjectCatType2 == "C")
        {
          mnu.Enabled = true;
        }
        else
        {
          mnu.Enabled = false;
        }
        mnu = null;

        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

        // Quick execute and partial execute depend on their cStartData switches, while
        // execute-and-edit is always present. All three are enabled only in status P, and never on
        // history nodes.
        if (cStartData.AllowQuickExecution)
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMExecute"));
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Execute");
          mnu.Tag = "JobEvent_Execute";
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          if (popupnode.SystemStatus == "P" && popupnode.NodeType != "HISTORY")
          {
            mnu.Enabled = true;
          }
          else
          {
            mnu.Enabled = false;
          }
          mnu = null;
        }

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMExecuteEdit"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("ExecuteAndEdit");
        mnu.Tag = "JobEvent_ExecuteAndEdit";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        if (popupnode.SystemStatus == "P" && popupnode.NodeType != "HISTORY")
        {
          mnu.Enabled = true;
        }
        else
        {
          mnu.Enabled = false;
        }
        mnu = null;

        if (cStartData.AllowPartialExecution)
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMExecutePartly"));
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Execute");
          mnu.Tag = "JobEvent_ExecutePartly";
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          if (popupnode.SystemStatus == "P" && popupnode.NodeType != "HISTORY")
          {
            mnu.Enabled = true;
          }
          else
          {
            mnu.Enabled = false;
          }
          mnu = null;
        }

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMNotExecuted"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Execute");
        mnu.Tag = "JobEvent_NotExecuted";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        // Not executed is disabled only for ObjectCatType2 J and for history nodes, whatever the
        // status.
        if (popupnode.ObjectCatType2 == "J" || popupnode.NodeType == "HISTORY")
        {
          mnu.Enabled = false;
        }
        mnu = null;

        // Set in progress needs the UseInProgressStatus parameter J, the create-job right, status
        // P and ObjectCatType2 A or R.
        if (cStartData.GetJTParameter("UseInProgressStatus") == "J" && cStartData.UserCreateJob)
        {
          if (popupnode.SystemStatus == "P")
          {
            if (popupnode.ObjectCatType2 == "A" || popupnode.ObjectCatType2 == "R")
            {
              sp = new System.Windows.Forms.ToolStripSeparator();
              Items.Add(sp);
              sp = null;

              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("SetStatusInProgress"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Plan");
              mnu.Tag = "JobEvent_SetInProgress";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;
            }
          }
        }

        // With job approval in use and the close-job right, status P jobs of ObjectCatType2 U, I,
        // D or H can be finished. Status O jobs of type A or R can be set ready for execution
        // instead. Under TEKOK, a job whose approval status is L gets no finish item.
        if (cStartData.CheckModule("PARAM_JOBAPPROV") && cStartData.UserCloseJob)
        {
          if (popupnode.SystemStatus == "P")
          {
            if (popupnode.ObjectCatType2 == "U" || popupnode.ObjectCatType2 == "I" || popupnode.ObjectCatType2 == "D" || popupnode.ObjectCatType2 == "H")
            {
              bool stop = false;
              if (cStartData.CheckModule("TEKOK"))
              {
                if (cCommonSQL.GetJobApprovalStatus(cActiveConn.ActiveConn, popupnode.NodeCode) == "L")
                {
                  stop = true;
                }
              }
              if (!stop)
              {
                sp = new System.Windows.Forms.ToolStripSeparator();
                Items.Add(sp);
                sp = null;

                mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("FINWORKORDER"));
                mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Execute");
                mnu.Tag = "JobEvent_Finish";
                mnu.Click += CallMenuEvent;
                Items.Add(mnu);
                mnu = null;
              }
            }
          }
          else if (popupnode.SystemStatus == "O")
          {
            if (popupnode.ObjectCatType2 == "A" || popupnode.ObjectCatType2 == "R")
            {
              sp = new System.Windows.Forms.ToolStripSeparator();
              Items.Add(sp);
              sp = null;

              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("PLANWORKORDER"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Plan");
              mnu.Tag = "JobEvent_ReadyForExec";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;
            }
          }
        }

        // Resource items: under TEKOK, an approval status of L suppresses this whole block. Add
        // persons needs status O or P. The special-article item and the cost, invoice, order and
        // print items are each tied to one CustomerID value, or appear for everyone when JTDebug
        // is J.
        if (cStartData.CheckModule("RESSURS"))
        {
          bool stop = false;
          if (cStartData.CheckModule("TEKOK"))
          {
            if (cCommonSQL.GetJobApprovalStatus(cActiveConn.ActiveConn, popupnode.NodeCode) == "L")
            {
              stop = true;
            }
          }
          if (!stop)
          {
            if (popupnode.SystemStatus == "O"  || popupnode.SystemStatus == "P")
            {
              sp = new System.Windows.Forms.ToolStripSeparator();
              Items.Add(sp);
              sp = null;

              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("AddPersons"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Plan");
              mnu.Tag = "AddPersons";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;
            }
            if (cStartData.CustomerID == "20162" || cStartData.JTDebug == "J")
            {
              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("AddArticleSpecial"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Plan");
              mnu.Tag = "AddArticleSpecial";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;
            }

            if (cStartData.CustomerID == "5337"  || cStartData.JTDebug == "J")
            {
              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("REGESTCOST"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Execute");
              mnu.Tag = "RegPlannedCost";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;

              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("REGINVOICE"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Execute");
              mnu.Tag = "RegInvoice";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;

              sp = new System.Windows.Forms.ToolStripSeparator();
              Items.Add(sp);
              sp = null;
              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("LabelCreateO"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Execute");
              mnu.Tag = "New_OrderFromWO_Tillegg";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;
              sp = new System.Windows.Forms.ToolStripSeparator();
              Items.Add(sp);
              sp = null;
              mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("SKRIVEBYBEST"));
              mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Print");
              mnu.Tag = "EBYBest";
              mnu.Click += CallMenuEvent;
              Items.Add(mnu);
              mnu = null;
            }

          }
        }
        
        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMPrintWO"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PrintSmall");
        mnu.Tag = "Print_SelectedWorkOrder";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        // Printing the work order is disabled for ObjectCatType2 B and F.
        if (popupnode.ObjectCatType2 == "B" || popupnode.ObjectCatType2 == "F")
        {
          mnu.Enabled = false;
        }
        else
        {
          mnu.Enabled = true;
        }
        mnu = null;

        if (cStartData.CheckModule("OUTLOOK"))
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMSendEMailWO"));
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("EMail");
          mnu.Tag = "SendWorkOrderEMail";
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          // Unlike the defect check, the work-order e-mail test takes ObjectCatType2 and
          // SystemStatus.
          if (cJob.ManualEmailIsDefined(popupnode.ObjectCatType2, popupnode.SystemStatus))
          {
            mnu.Enabled = true;
          }
          else
          {
            mnu.Enabled = false;
          }

          mnu = null;
        }

        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;
      }

      // The delete block is left out only when NORLALIXAgresso is set, the category is J and
      // ObjectCatType2 is neither C nor H. Under NORLALIXAgresso, a J job of type A gets no delete
      // item, while a C job does. The block is also left out for nodes from the FEILJOBB list.
      // When shown, Delete is disabled for ObjectCatType2 B or F, or without delete rights on
      // JOBORDRE.
      if (!cStartData.NORLALIXAgresso || !(popupnode.ObjectCategory == "J") || !(popupnode.ObjectCatType2 != "C") || !(popupnode.ObjectCatType2 != "H"))
      {
        if (!(popupnode.FromListType == "FEILJOBB"))
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMDelete"));
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
          mnu.Tag = "Delete";
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          if (popupnode.ObjectCatType2 == "B" || popupnode.ObjectCatType2 == "F" || !(cStartData.CheckDeletePriv("JOBORDRE")))
          {
            mnu.Enabled = false;
          }
          mnu = null;

          sp = new System.Windows.Forms.ToolStripSeparator();
          Items.Add(sp);
          sp = null;
        }
      }

      // Document relations: with IDAINT, the IDA item is offered and the plain ones only with
      // IDAINTAdvanced. Without IDAINT, the three plain items are offered. The two image-relation
      // items follow in either case.
      if (cStartData.CheckModule("IDAINT"))
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelIDA"));
        mnu.Tag = "NewRel_DocFromIDA";
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
        if (cStartData.IDAINTAdvanced)
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRel"));
          mnu.Tag = "NewRel_Doc";
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;

          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelFromDB"));
          mnu.Tag = "NewRel_DocFromDB";
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;

          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelLink"));
          mnu.Tag = "NewRel_DocLink";
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;
        }
      }
      else
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRel"));
        mnu.Tag = "NewRel_Doc";
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelFromDB"));
        mnu.Tag = "NewRel_DocFromDB";
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelLink"));
        mnu.Tag = "NewRel_DocLink";
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
      }

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewImageRel"));
      mnu.Tag = "NewRel_Image";
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PhotoSmall");
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewImageRelFromDB"));
      mnu.Tag = "NewRel_ImageFromDB";
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PhotoSmall");
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;

      // Without TEKOK, links to the job-plan list and the job specification follow, each with a
      // separator after it.
      if (!cStartData.CheckModule("TEKOK"))
      {
        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MJobPlan"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("Planlagt");
        mnu.Tag = "ShowList_JS";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MJobSpec"));
        mnu.Tag = "ShowJobSpes";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

      }

      // Job-plan generation is offered for job specifications and for status B jobs other than
      // ObjectCatType2 C. The extra execute and not-executed pair appears only when the node's row
      // has an ikke_gen_jobber column set to J. Columns.Contains is checked first because reading
      // a missing column by name throws.
      if (popupnode.NodeType == "JOBBSPES" || (popupnode.SystemStatus == "B" && popupnode.ObjectCatType2 != "C"))
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMGenJobPlan"));
        mnu.Tag = "GenJobPlanJS";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

        if (popupnode.NodeRow != null && popupnode.NodeRow.Table.Columns.Contains("ikke_gen_jobber") == true)
        {
          if (popupnode.NodeRow["ikke_gen_jobber"].ToString() == "J")
          {
            mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MOB_REGARB2"));
            mnu.Tag = "JobEvent_ExecuteAndEdit";
            mnu.Click += CallMenuEvent;
            Items.Add(mnu);
            mnu = null;

            mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MOB_IKKEREGARB2"));
            mnu.Tag = "JobEvent_NotExecutedAndEdit";
            mnu.Click += CallMenuEvent;
            Items.Add(mnu);
            mnu = null;

            sp = new System.Windows.Forms.ToolStripSeparator();
            Items.Add(sp);
            sp = null;
          }
        }
      }

      // found is true only when ParentNodeCode parses as an int greater than 0. 42 gives true,
      // while 0, an empty string, non-numeric text or a number too large for int give false; the
      // last two fail through the caught conversion exception. With a parent, the tree-location
      // item is offered (not under TEKOK); without one, the show-equipment item.
      bool found = false;
      if (popupnode.ParentNodeCode != null && popupnode.ParentNodeCode.Length > 0)
      {
        try
        {
          if (Convert.ToInt32(popupnode.ParentNodeCode) > 0)
          {
            found = true;
          }
        }
        catch { }
      }

      if (found)
      {
        if (!cStartData.CheckModule("TEKOK"))
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("SHOWNETLOC"));
          mnu.Tag = "FindTreeNode";
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;
        }
      }
      else
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MEquipment"));
        mnu.Tag = "ShowEquip";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
      }

      if (cStartData.CheckModule("FEIL"))
      {
        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetUserMessage("SHOWRELATEDDEFECT"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("ZoomIn");
        mnu.Tag = "JobEvent_ShowDefect";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);

        // The related-defect item is enabled when ObjectCatType contains FJ or KF. A null
        // ObjectCatType disables it without reaching IndexOf.
        if(popupnode.ObjectCatType != null) {
        if (popupnode.ObjectCatType.IndexOf("FJ") > -1 || popupnode.ObjectCatType.IndexOf("KF") > -1)
        {
          mnu.Enabled = true;
        }
        else
        {
          mnu.Enabled = false;
        }
        }
        else
        {
          mnu.Enabled = false;
        }

        mnu = null;
      }

      if (cStartData.CheckModule("AVVIK"))
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetUserMessage("SHOWRELATEDNONCONF"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("ZoomIn");
        mnu.Tag = "JobEvent_ShowNonConf";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);

        // The related-non-conformity item needs both type fields to be non-null. It is enabled
        // when ObjectCatType contains KA or AJ, e.g. KAX or XAJ, and disabled otherwise.
        if (popupnode.ObjectCatType != null && popupnode.ObjectCatType2 != null)
        {
          if (popupnode.ObjectCatType == "KA" + popupnode.ObjectCatType2 || popupnode.ObjectCatType.IndexOf("KA") > -1 || popupnode.ObjectCatType.IndexOf("AJ") > -1)
          {
            mnu.Enabled = true;
          }
          else
          {
            mnu.Enabled = false;
          }
        }
        else
        {
          mnu.Enabled = false;
        }
        mnu = null;
      }

      // Job specifications also get the clipboard block and statistics. With USEREVISIONFORJOBS
      // set to J, they get the revision item as well.
      if (popupnode.NodeType == "JOBBSPES")
      {
        CutCopyPaste("YY" + spaste + "N");
        
        sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
        sp = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("SHOWSTAT"));
        mnu.Tag = "ShowStatisticsJS";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        if (cStartData.GetJTParameter("USEREVISIONFORJOBS") == "J")
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("NEWRCMREV"));
          mnu.Tag = "CreateJSRevision";
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;
        }
      }

      // Properties closes every work-order menu that gets past the early return, after a
      // separator.
      sp = new System.Windows.Forms.ToolStripSeparator();
      Items.Add(sp);
      sp = null;

      System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
      propmnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
      propmnu.Tag = "Get";
      propmnu.Click += CallMenuEvent;
      this.Items.Add(propmnu);
      mnu = null;
    }

    /// <summary>
    /// Chooses the builder for the current build from the node's NodeType, or from the stored list
    /// type when there is no node. The clipboard state is read first, so every CutCopyPaste call in
    /// the chosen builder sees it. Types without a branch of their own fall through to the database
    /// menu for the node.
    /// </summary>
    private void PopupMenuItems(cDBConn conn)
    {
      string s_type;
      if (popupnode == null)
      {
        s_type = s_listtype;
      }
      else
      {
        s_type = popupnode.NodeType;
      }
      // Can only set spaste to Y; an empty clipboard leaves the earlier value in place.
      if (cClipBoard.ClipBoardNodes != null && cClipBoard.ClipBoardNodes.Count > 0)
      {
        this.spaste = "Y";
      }

      // Tree object nodes are split by ObjectCategory. The five folder categories go to
      // ImageFolderItems with the root flag, and the template, supplier and project roots go to
      // their builders. COST categories and HOME get single items, and any other category except U
      // and Q gets the database menu. U and Q objects get nothing from this branch.
      if (s_type == "OBJEKTER")
      {
        if (popupnode.ObjectCategory == "MDM")
        {
          ImageFolderItems("MDM", popupnode.IsRoot);
        }
        else if (popupnode.ObjectCategory == "M")
        {
          ImageFolderItems("M", popupnode.IsRoot);
        }
        else if (popupnode.ObjectCategory == "MD")
        {
          ImageFolderItems("MD", popupnode.IsRoot);
        }
        else if (popupnode.ObjectCategory == "AVDM")
        {
          ImageFolderItems("AVDM", popupnode.IsRoot);
        }
        else if (popupnode.ObjectCategory == "AVDMD")
        {
          ImageFolderItems("AVDMD", popupnode.IsRoot);
        }
        else if (popupnode.ObjectCategory == "M_JMAL")
        {
          JobTemplateFolderItems();
        }
        else if (popupnode.ObjectCategory == "LEVROT")
        {
          SupplierItems("ROTNODE");
        }
        else if (popupnode.ObjectCategory == "PROSJROT")
        {
          ProjectItems("ROTNODE");
        }
        else if (popupnode.ObjectCategory != null && popupnode.ObjectCategory.Length > 3 && popupnode.ObjectCategory.Substring(0, 4) == "COST")
        {
          if (popupnode.ObjectCategory == "COST_J" || popupnode.ObjectCategory == "COST_JR")
          {
            System.Windows.Forms.ToolStripMenuItem mnu_cost = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewCost"));
            mnu_cost.Tag = "New_CostTransfer";
            mnu_cost.Click += CallMenuEvent;
            Items.Add(mnu_cost);
          }
        }
        else if (popupnode.ObjectCategory == "HOME")
        {
          System.Windows.Forms.ToolStripMenuItem mnu_img = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("LabelAddUserImage"));
          mnu_img.Tag = "AddPersonalImage";
          mnu_img.Click += CallMenuEvent;
          Items.Add(mnu_img);
        }
        else if (popupnode.ObjectCategory != "U" && popupnode.ObjectCategory != "Q")
        {
          ItemsFromDB(conn, popupnode);
        }
      }
      else if (s_type == "JPFORM")
      {
        System.Windows.Forms.ToolStripMenuItem mnu_new_temp = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewTemp"));
        mnu_new_temp.Tag = "New_JobTemp";
        mnu_new_temp.Click += CallMenuEvent;
        Items.Add(mnu_new_temp);
      }
      else if (s_type == "UTSTYR")
      {
        ItemsFromDB(conn, popupnode);
      }
      else if (s_type == "FOLDER")
      {
        // Folder nodes get items only for category JPFORM; other folders stay empty apart from the
        // debug item.
        if (popupnode.ObjectCategory == "JPFORM")
        {
          JobPlanFolderItems();
        }
      }
      else if (s_type == "INDIVID")
      {
        ItemsFromDB(conn, popupnode);
      }
      else if (s_type == "KOMP_LAG")
      {
        ItemsFromDB(conn, popupnode);
      }
      else if (s_type == "LINDIVID")
      {
        ItemsFromDB(conn, popupnode);
      }
      else if (s_type == "LEV")
      {
        SupplierItems("DUMMY");
      }
      else if (s_type == "PROSJ")
      {
        ProjectItems("");
      }
      else if (s_type == "DOC" || s_type == "DOC_VARIANT")
      {
        // Documents whose ObjectCatType2 is BILDE or BILDESERIE use the image menu. Every other
        // document type, templates included, uses the document menu with that type passed as
        // s_var.
        if (popupnode.ObjectCatType2 == "BILDE" || popupnode.ObjectCatType2 == "BILDESERIE")
        {
          ImageItems();
        }
        else
        {
          DocumentItems(popupnode.ObjectCatType2);
        }
      }
      else if (s_type == "DEFECT")
      {
        // Defects and non-conformities combine a fixed head with the database rows for the node,
        // in that order.
        DefectItems();
        ItemsFromDB(conn, popupnode);
      }
      else if (s_type == "NONCONF")
      {
        NonConfItems();
        ItemsFromDB(conn, popupnode);
      }
      else if (s_type == "ESTIMATEDJOB" || s_type == "WORKORDER" || s_type == "ORDER" || s_type == "JOBBSPES" || s_type == "HISTORY")
      {
        if (popupnode.ObjectCategory == "M_A")
        {
          JobTemplateItems();
        }
        else
        {
          if (popupnode.ObjectCatType != "PRKSKJ")
          {
            WorkOrderItems();
          }
          else
          {
            ItemsFromDB(conn, popupnode);
          }
        }
      }
      else if (s_type == "USERQUERY")
      {
        if (popupnode.ParentNodeCode != "10" && popupnode.FromListType == "BRUKERSPORRINGER")
        {
          UserQueryItems();
        }
        else
        {
          cNodeType tpop = new cNodeType();
          tpop.ObjectCategory = "KODE";
          tpop.ObjectCatType = popupnode.FromListType;
          ItemsFromDB(conn, tpop);
        }
      }
      else if (s_type == "BRUKERE")
      {
        // User-administration nodes pass their category, so UserItems picks the B, BRUKERE or
        // general variant.
        UserItems(popupnode.ObjectCategory);
      }
      else
      {
        ItemsFromDB(conn, popupnode);
      }
      
      // With JTDebug set to J, a setup item is appended to every menu built here, after a
      // separator when anything is already on the menu.
      if(cStartData.JTDebug == "J") {
        if (this.Items.Count > 0)
        {
          System.Windows.Forms.ToolStripSeparator mnu_sep = new System.Windows.Forms.ToolStripSeparator();
          Items.Add(mnu_sep);
          mnu_sep = null;
        }
        System.Windows.Forms.ToolStripMenuItem mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("GARDETOShowSetup"));
        mnu.Tag = "GARDETOShowSetup";
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
      }
    }

    /// <summary>
    /// Fixed menu for a user query: the ShowAsShortcut and RemoveFromShortcut items, then Delete.
    /// Texts come from GetUserMessage rather than GetMenuText.
    /// </summary>
    private void UserQueryItems()
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetUserMessage("MShowOnHome"));
      mnu.Tag = "ShowAsShortcut";
      mnu.Click += CallMenuEvent;
      this.Items.Add(mnu);
      mnu = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetUserMessage("MRemFromHome"));
      mnu.Tag = "RemoveFromShortcut";
      mnu.Click += CallMenuEvent;
      this.Items.Add(mnu);
      mnu = null;

      sp = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp);
      sp = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetUserMessage("TBMDeleteUserQuery"));
      mnu.Tag = "Delete";
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
      mnu.Click += CallMenuEvent;
      this.Items.Add(mnu);
    }

    /// <summary>
    /// Project menu with a New submenu holding the new-project item. The root node (ROTNODE) stops
    /// there; other project nodes also get Delete and Properties.
    /// </summary>
    private void ProjectItems(string s_mode)
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp1 = null;

      System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));
      System.Windows.Forms.ToolStripMenuItem newprosjmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewProject"));
      newprosjmnu.Tag = "New_Project";
      newprosjmnu.Click += CallMenuEvent;
      newmnu.DropDownItems.Add(newprosjmnu);
      this.Items.Add(newmnu);

      if (s_mode != "ROTNODE")
      {
        sp1 = new System.Windows.Forms.ToolStripSeparator();
        this.Items.Add(sp1);
        sp1 = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
        mnu.Tag = "Delete";
        mnu.Click += CallMenuEvent;
        this.Items.Add(mnu);
        mnu = null;

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        this.Items.Add(sp1);
        sp1 = null;

        System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
        propmnu.Tag = "Get";
        propmnu.Click += CallMenuEvent;
        this.Items.Add(propmnu);
        mnu = null;
      }
    }

    /// <summary>
    /// Supplier menu built the same way: the root gets only New with new supplier. A supplier node
    /// also gets a new non-conformity item inside New, Delete and Properties. That item is added to
    /// the submenu after the submenu is already on the menu, which works because Items holds the
    /// same object.
    /// </summary>
    private void SupplierItems(string s_mode)
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp1 = null;

      System.Windows.Forms.ToolStripMenuItem newmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNew"));
      System.Windows.Forms.ToolStripMenuItem newlevmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewSupplier"));
      newlevmnu.Tag = "New_Supplier";
      newlevmnu.Click += CallMenuEvent;
      newmnu.DropDownItems.Add(newlevmnu);

      this.Items.Add(newmnu);

      if (s_mode != "ROTNODE")
      {
        System.Windows.Forms.ToolStripMenuItem nonconfmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNonConf"));
        nonconfmnu.Tag = "New_NonConf";
        nonconfmnu.Click += CallMenuEvent;
        newmnu.DropDownItems.Add(nonconfmnu);

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        this.Items.Add(sp1);
        sp1 = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MDelete"));
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
        mnu.Tag = "Delete";
        mnu.Click += CallMenuEvent;
        this.Items.Add(mnu);
        mnu = null;

        sp1 = new System.Windows.Forms.ToolStripSeparator();
        this.Items.Add(sp1);
        sp1 = null;

        System.Windows.Forms.ToolStripMenuItem propmnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
        propmnu.Tag = "Get";
        propmnu.Click += CallMenuEvent;
        this.Items.Add(propmnu);
        mnu = null;
      }
    }

    /// <summary>
    /// Job-template menu: Delete, then document relations following the same IDAINT rules as work
    /// orders but without the link item, then the two image-relation items and Properties.
    /// </summary>
    private void JobTemplateItems()
    {
      System.Windows.Forms.ToolStripMenuItem mnu = null;
      System.Windows.Forms.ToolStripSeparator sp1 = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("TBMDelete"));
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DeleteSmall");
      mnu.Tag = "Delete";
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      if (cStartData.CheckModule("IDAINT"))
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelIDA"));
        mnu.Tag = "NewRel_DocFromIDA";
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
        if (cStartData.IDAINTAdvanced)
        {
          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRel"));
          mnu.Tag = "NewRel_Doc";
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;

          mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelFromDB"));
          mnu.Tag = "NewRel_DocFromDB";
          mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
          mnu.Click += CallMenuEvent;
          Items.Add(mnu);
          mnu = null;
        }
      }
      else
      {
        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRel"));
        mnu.Tag = "NewRel_Doc";
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;

        mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewDocRelFromDB"));
        mnu.Tag = "NewRel_DocFromDB";
        mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("DocSmall");
        mnu.Click += CallMenuEvent;
        Items.Add(mnu);
        mnu = null;
      }

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewImageRel"));
      mnu.Tag = "NewRel_Image";
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PhotoSmall");
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MNewImageRelFromDB"));
      mnu.Tag = "NewRel_ImageFromDB";
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PhotoSmall");
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;

      sp1 = new System.Windows.Forms.ToolStripSeparator();
      this.Items.Add(sp1);
      sp1 = null;

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MProperties"));
      mnu.ImageIndex = cJTIconLists.GetMenuIconIndex("PropSmall");
      mnu.Tag = "Get";
      mnu.Click += CallMenuEvent;
      Items.Add(mnu);
      mnu = null;
    }

    /// <summary>
    /// Appends cut, copy, paste and paste-shortcut, after a separator if the menu is not empty.
    /// stype holds one Y/N flag per character: index 0 cut, 1 copy, 2 paste. The fourth character
    /// that every caller passes is not read, and paste-shortcut is always disabled. stype needs at
    /// least three characters or Substring throws. Example: NNNN with spaste Y gives cut and copy
    /// disabled but paste enabled.
    /// </summary>
    private void CutCopyPaste(string stype)
    {
      if (Items.Count > 0)
      {
        System.Windows.Forms.ToolStripSeparator sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
      }
      // The new items replace the fields on each call, so only the last block built is reachable
      // through mnu_paste.
      mnu_cut = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MCut"));
      mnu_cut.ImageIndex = cJTIconLists.GetMenuIconIndex("Cut");
      mnu_cut.Tag = "Cut";
      mnu_cut.Click += CallMenuEvent;

      mnu_copy = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MCopy"));
      mnu_copy.ImageIndex = cJTIconLists.GetMenuIconIndex("Copy");
      mnu_copy.Tag = "Copy";
      mnu_copy.Click += CallMenuEvent;

      mnu_paste = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MPaste"));
      mnu_paste.ImageIndex = cJTIconLists.GetMenuIconIndex("Paste");
      mnu_paste.Tag = "Paste";
      mnu_paste.Click += CallMenuEvent;

      mnu_paste_shortcut = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("MPasteShortcut"));
      // Paste-shortcut carries the same Paste tag as the paste item.
      mnu_paste_shortcut.Tag = "Paste";
      mnu_paste_shortcut.Enabled = false;
      mnu_paste_shortcut.Click += CallMenuEvent;

      if (stype.Substring(0, 1) == "Y")
      {
        mnu_cut.Enabled = true;
      }
      else
      {
        mnu_cut.Enabled = false;
      }

      if (stype.Substring(1, 1) == "Y")
      {
        mnu_copy.Enabled = true;
      }
      else
      {
        mnu_copy.Enabled = false;
      }

      if (stype.Substring(2, 1) == "Y" || this.spaste == "Y")
      {
        mnu_paste.Enabled = true;
      }
      else
      {
        mnu_paste.Enabled = false;
      }

      Items.Add(mnu_cut);
      Items.Add(mnu_copy);
      Items.Add(mnu_paste);
      Items.Add(mnu_paste_shortcut);
    }

    /// <summary>
    /// Appends the add-group-footer item, after a separator when the menu already has items.
    /// </summary>
    public void AddGroupFooterStart()
    {
      System.Windows.Forms.ToolStripMenuItem mnu;
      if (Items.Count > 0)
      {
        System.Windows.Forms.ToolStripSeparator sp = new System.Windows.Forms.ToolStripSeparator();
        Items.Add(sp);
      }

      mnu = new System.Windows.Forms.ToolStripMenuItem(cJTApplicationText.GetMenuText("AddGroupFooter"));
      mnu.Tag = "AddGroupFooter";
      mnu.Click += CallMenuEvent;
      this.Items.Add(mnu);
    }

    /// <summary>
    /// Forwards a click to the owner as text: the sender's Tag, converted with ToString, goes to
    /// IJTHasPopUp.ViewJTItem. String tags pass unchanged; cJTMenuEvent tags from database rows
    /// pass whatever that type's ToString returns. A missing owner or one that does not implement
    /// IJTHasPopUp makes the call throw, and that exception, like any other, is shown as a message
    /// instead of propagating.
    /// </summary>
    void CallMenuEvent(object sender, System.EventArgs e)
    {
      try
      {
        ((IJTHasPopUp)ownerobj).ViewJTItem(((System.Windows.Forms.ToolStripMenuItem)sender).Tag.ToString());
      }
      catch (Exception ex)
      {
        cUserMessage.ShowMessage(ex.Message);
      }
    }

    /// <summary>
    /// Enables or disables the paste item of the most recent clipboard block. It needs a build that
    /// ran CutCopyPaste first, since mnu_paste is null until then.
    /// </summary>
    public void SetPaste(bool s_prop)
    {
      mnu_paste.Enabled = s_prop;
    }

    /// <summary>
    /// The four drag-and-drop handlers differ only in the action word passed, with the active
    /// connection, to cDragDrop.DragAndDrop; the nodes were stored when the menu was created.
    /// </summary>
    private void DragAndDrop_Copy(object sender, EventArgs e)
    {
      WELDEBEX.cDragDrop.DragAndDrop(cActiveConn.ActiveConn, "Copy");
    }

    private void DragAndDrop_Move(object sender, EventArgs e)
    {
      WELDEBEX.cDragDrop.DragAndDrop(cActiveConn.ActiveConn, "Move");
    }

    private void DragAndDrop_Link(object sender, EventArgs e)
    {
      WELDEBEX.cDragDrop.DragAndDrop(cActiveConn.ActiveConn, "Link");
    }

    private void DragAndDrop_Cancel(object sender, EventArgs e)
    {
      WELDEBEX.cDragDrop.DragAndDrop(cActiveConn.ActiveConn, "Cancel");
    }

    /// <summary>
    /// Drops the owner reference and removes the items before the base ContextMenuStrip disposes
    /// itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      ownerobj = null;
      this.Items.Clear();
      base.Dispose(disposing);
    }

  }
}
