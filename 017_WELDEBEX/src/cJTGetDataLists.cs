/*
 * Builds and runs the SQL that fills a DataSet for a selected tree node or list grid.
 * ChilddataForTree and ChilddataForList are the public entry points. Each replaces the instance
 * DataSet objectdata and then routes through ChildObjects, GetDataForListGrid, GetViewData and
 * GetOneTreeSQL, which add tables to that same set. Per-node configuration read from objektkonfig
 * is cached in the static objsqltexts list and the ht_objsqltexts key table through
 * GetConfigIndex, so every instance shares it. SQL templates carry placeholder tokens (p_x_p, {x},
 * valid_* words) that ReplaceSQLText, ParseSelectStmt and SQLReplace fill in. Failures are caught
 * in each method, shown when the static showerror is set, and left in the static errormessage;
 * helper methods return the text "OK" on success.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace WELDEBEX
{
  public class cJTGetDataLists
  {
    #region Hjelpemetode
    /// <summary>
    /// Returns an empty string for the two FromCode marker texts ("FromCodeLeasePro" exactly, or
    /// anything starting "FromCodeccromservice"), so callers treat them as having no select. Every
    /// other text comes back unchanged, including other values that start with "FromCode"; for
    /// example "FromCodeX" is returned as "FromCodeX". A null argument throws at StartsWith, so
    /// callers pass ToString() results from data rows.
    /// </summary>
    public static string GetSelectCommand(string s_sql)
    {
      if (s_sql.StartsWith("FromCode"))
      {
        if (s_sql == "FromCodeLeasePro")
          return "";
        else
          if (s_sql.StartsWith("FromCodeccromservice"))
            return "";
          else
            return s_sql;
      }
      else
        return s_sql;
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside an SQL string literal, e.g. O'Hara
    /// becomes O''Hara; null passes through so SQLReplace can treat a null value as "remove the
    /// token".
    /// </summary>
    private static string SQLValue(string s_value)
    {
      if (s_value == null)
        return null;
      return s_value.Replace("'", "''");
    }

    /// <summary>
    /// Replaces every ordinal hit of s_token and picks the form of the value from the quotes that
    /// come before the hit. An odd quote count means the token sits inside a literal, so only the
    /// escaped value goes in; otherwise an integer goes in bare and anything else is quoted.
    /// Example: "a = p_x_p and b = 'p_x_p'" with "7" gives "a = 7 and b = '7'", and with "ab" gives
    /// "a = 'ab' and b = 'ab'". A null or empty token returns the text unchanged.
    /// </summary>
    private static string SQLReplace(string s_sql, string s_token, string s_value)
    {
      if (s_sql == null || string.IsNullOrEmpty(s_token))
        return s_sql;
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      // The quote count is never reset, so its parity describes the whole text before the current
      // hit and not just the last segment.
      int i_quotes = 0;
      int i_last = 0;
      int i_pos = s_sql.IndexOf(s_token, StringComparison.Ordinal);
      while (i_pos > -1)
      {
        string s_part = s_sql.Substring(i_last, i_pos - i_last);
        foreach (char c in s_part)
          if (c == '\'')
            i_quotes++;
        sb.Append(s_part);
        // A null value drops the token and keeps the text around it, which ReplaceSQLText relies
        // on when an owner or level code is missing.
        if (s_value != null)
        {
          if (i_quotes % 2 == 1)
            sb.Append(SQLValue(s_value));
          else if (NordeNia.cFunctions.IsIntegerNumber(s_value))
            sb.Append(s_value);
          else
            sb.Append("'" + SQLValue(s_value) + "'");
        }
        // Searching resumes in the source text after the token, so a replacement value that itself
        // contains the token is never scanned again.
        i_last = i_pos + s_token.Length;
        i_pos = s_sql.IndexOf(s_token, i_last, StringComparison.Ordinal);
      }
      // The tail after the last hit is always appended; with no hits the result equals the input.
      sb.Append(s_sql.Substring(i_last));
      return sb.ToString();
    }
    #endregion

    /// <summary>
    /// Level from which "U" nodes are keyed and configured as cat type EQUIP, in both GetSQLText
    /// and GetConfigIndex. It stays -1 until GetConfigIndex sets it to NoOfEquipLevels - 3, and it
    /// does that only when CodePlanName is "EBL". While it is -1, every level of 0 or more passes
    /// the "&gt;= i_eqlevel" tests.
    /// </summary>
    private static int i_eqlevel = -1;
    /// <summary>
    /// Value stored in ht_objsqltexts: i_index points into objsqltexts, and b_list must be true for
    /// a List-side lookup in GetSQLText to hit. GetConfigIndex stores new entries with b_list
    /// false, so List lookups fall back to the Tree key.
    /// </summary>
    private struct HTValues
    {
      public int i_index;
      public bool b_list;
    }
    /// <summary>
    /// One cached configuration for a NodeType-ObjectCategory-cat type key. The flag fields hold
    /// "J" or "N". Because this is a struct, reading it from objsqltexts gives a copy, so any
    /// change must be written back to objsqltexts[index], as UpdateObjFolders and GetConfigIndex
    /// do.
    /// </summary>
    private struct ObjSQL
    {
      public string nodetype;
      public string category;
      public string cat_type;
      public int level;
      /// <summary>
      /// Queries for the list side, run through GetListData with obj_acc as the accumulate flag.
      /// </summary>
      public ArrayList list_sql;
      /// <summary>
      /// Queries for the tree side, run in order through GetOneTreeSQL; GetConfigIndex puts the
      /// main tree query last.
      /// </summary>
      public ArrayList tree_sql;
      public string show_treeobjects_in_list;
      public string show_listobjects_in_tree;
      public string show_listobjects;
      public string show_treeobjects;
      public string show_objfolders;
      public string obj_table;
      public string treeobj_table;
      /// <summary>
      /// Full quoted folder-code string from samlemapper; obj_folders_current is the subset that
      /// UpdateObjFolders toggles.
      /// </summary>
      public string obj_folders;
      public string obj_folders_current;
      public string list_name;
      /// <summary>
      /// Union SQL built by ObjFolders from the current folder codes; an empty value means
      /// GetSummaryFolders is skipped.
      /// </summary>
      public string sql_textfolders;
      public string obj_acc;
      public string show_code;
      public string name_format;
      public bool listdata;
      public string fromconfigtable;
    }
    /// <summary>
    /// One query with the DataSet table it fills; s_nameformat is passed to ParseSelectStmt as the
    /// caption that GetOrderBy turns into an order by.
    /// </summary>
    private struct OneSQL
    {
      public string s_sql;
      public string s_table;
      public string s_nameformat;
    }

    /// <summary>
    /// Connection captured once in the constructor; some paths (views, job plans, list config) use
    /// cActiveConn.ActiveConn directly instead.
    /// </summary>
    JTDBConn.cDBConn activeconn;

    /// <summary>
    /// Static and shared by every instance, created on first use in GetConfigIndex; entries are
    /// only added or overwritten, never removed.
    /// </summary>
    static ArrayList objsqltexts;
    /// <summary>
    /// Maps "NodeType-ObjectCategory-cat type" to an HTValues, whose index points into objsqltexts.
    /// </summary>
    static Hashtable ht_objsqltexts;

    /// <summary>
    /// When true, tree loads also take "L" rows from objektklassedefinisjon, run list data for the
    /// node, and limit summary folders to LOV cat types.
    /// </summary>
    bool b_expandlistdata;
    /// <summary>
    /// Needed, together with show_treeobjects_in_list = "J", before ChildObjects runs tree queries
    /// for the List side.
    /// </summary>
    bool b_fromgrid;
    string s_listmode;
    string s_tablename;
    string s_listparamusrqry;
    string s_listsql;
    string s_listobjectid;
    string s_gridtype;
    string s_listtype;
    string s_listname;

    bool b_useparams;

    /// <summary>
    /// The DataSet that every loader adds tables to; ChilddataForTree and ChilddataForList dispose
    /// and recreate it on each call.
    /// </summary>
    DataSet objectdata;

    /// <summary>
    /// Static, so setting ShowError on one instance turns message boxes on or off for all of them.
    /// </summary>
    static bool showerror = true;
    /// <summary>
    /// Static last error text. Methods here only set it when they fail and never clear it on
    /// success, so a caller must reset it before a call it wants to check.
    /// </summary>
    static string errormessage;

    #region Properties
    #region ExpandListData

    public bool ExpandListData
    {
      get { return b_expandlistdata; }
      set { b_expandlistdata = value; }
    }
    #endregion
    #region FromGrid

    public bool FromGrid
    {
      get { return b_fromgrid; }
      set { b_fromgrid = value; }
    }
    #endregion
    #region ListMode

    public string ListMode
    {
      get { return s_listmode; }
      set { s_listmode = value; }
    }    
    #endregion
    #region ListTableName

    public string ListTableName
    {
      get { return s_tablename; }
      set { s_tablename = value; }
    }
    #endregion
    #region ListParamUsrQuery

    public string ListParamUsrQuery
    {
      get { return s_listparamusrqry; }
      set { s_listparamusrqry = value; }
    }
    #endregion
    #region ListListSQL

    public string ListListSQL
    {
      get { return s_listsql; }
      set { s_listsql = value; }
    }
    #endregion
    #region ListObjectid

    public string ListObjectid
    {
      get { return s_listobjectid; }
      set { s_listobjectid = value; }
    }
    #endregion
    #region ListGridType

    public string ListGridType
    {
      get { return s_gridtype; }
      set { s_gridtype = value; }
    }
    #endregion
    #region ListListType

    public string ListListType
    {
      get { return s_listtype; }
      set { s_listtype = value; }
    }
    #endregion
    #region ShowError
    /// <summary>
    /// Reads and writes the static flag, not a per-instance value.
    /// </summary>
    public bool ShowError
    {
      get { return showerror; }
      set { showerror = value; }
    }
    #endregion 
    #region ErrorMessage
    /// <summary>
    /// Reads and writes the static error text shared by every instance.
    /// </summary>
    public string ErrorMessage
    {
      get { return errormessage; }
      set { errormessage = value; }
    }
    #endregion 
    #region KjortSQL
    /// <summary>
    /// The last user-query SQL that GetUserQueryData ran, after placeholder substitution.
    /// </summary>
    string kjortsql = "";
    public string KjortSQL
    {
      get { return kjortsql; }
      set {kjortsql = value; }
    }
    #endregion 
    #endregion

    public cJTGetDataLists()
    {
      activeconn = JTDBConn.cActiveConn.ActiveConn;
    }

    #region GetListData
    /// <summary>
    /// Picks a loader for one list query. USERQUERY nodes go to GetUserQueryData, which reports its
    /// own errors, so the result stays "OK". Text whose first six characters are "select" in any
    /// case goes to GetListDataForObject, with the accumulate flag "Y" only when s_objacc is
    /// exactly "Y". Any other text is taken as a folder id for GetFolderData. Returns "OK" or the
    /// error message rather than throwing.
    /// </summary>
    private string GetListData(cNodeType jtnode, string s_objtable, string s_listsql,
      string s_objacc)
    {
      string s_retvalue = "OK";
      try
      {
        if (jtnode.NodeType == "USERQUERY")
        {
          this.GetUserQueryData(jtnode, "List");
        }
        else 
          if (s_listsql != null && s_listsql.Length > 5 && s_listsql.Substring(0, 6).ToLower() == "select")
          {
            if (s_listsql != null && s_listsql.Length > 0)
            {
              string s_acc = "N";
              if (s_objacc != null && s_objacc == "Y")
                s_acc = "Y";
              s_retvalue = GetListDataForObject(jtnode, s_objtable, s_listsql, s_acc);
              // Turning a non-OK result into a cDBException lets the single catch below set the
              // returned message.
              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);
            }
          }
          else
            this.GetFolderData(jtnode, s_listsql);

      }
      catch (JTDBConn.cDBException exc)
      {
        s_retvalue = exc.JTMessage;
      }
      catch (Exception exc)
      {
        s_retvalue = exc.Message;
      }
      return s_retvalue;
    }
    #endregion 
    #region GetListDataForObject
    /// <summary>
    /// Fills the placeholders of one list query, records it on the node and runs it into objectdata
    /// under s_tablename. Returns "OK" or the caught error text. The branch is chosen by which
    /// placeholder the SQL contains: a k1 filter, a per-user filter for BRUKERE, or an objid filter
    /// that is widened when s_acc is "Y".
    /// </summary>
    private string GetListDataForObject(cNodeType jtnode, string s_tablename, 
            string s_listsql, string s_acc)
    {
      string s_retvalue = "OK";

      try
      {
        if (s_listsql.Length > 0)
        {

          string s_mylistsql = s_listsql;
          // The literal "u.k1 = 'p_k1_p'" is swapped for a real condition unless the node code is
          // "0".
          if ((s_mylistsql.IndexOf("u.k1 = 'p_k1_p'") > -1) && (jtnode.NodeCode != "0"))
          {
            string s_k1 = "";
            if (jtnode != null && jtnode.ObjectCategory != null && jtnode.ObjectCategory.StartsWith("UTEANL"))
            {
              // UTEANL* categories match on proland_code instead of the equipment key columns, and
              // any p_proland_code_p token is filled with the node code through SQLReplace's
              // quoting rules.
              s_k1 = "u.proland_code = '" + SQLValue(jtnode.NodeCode) + "'";
              s_mylistsql = s_mylistsql.Replace("u.k1 = 'p_k1_p'", s_k1);
              s_mylistsql = SQLReplace(s_mylistsql, "p_proland_code_p", jtnode.NodeCode);
            }
            else
            {
              // GetEquipCode returns an empty string when it cannot build a condition. The Length
              // > 3 test then keeps the original placeholder text in the statement.
              s_k1 = GetEquipCode(this.activeconn, jtnode);
              if (s_k1.Length > 3)
                s_mylistsql = s_mylistsql.Replace("u.k1 = 'p_k1_p'", s_k1);
              s_mylistsql = ReplaceSQLText(this.activeconn, s_mylistsql, jtnode.NodeCode, jtnode.ObjectOwner,
                                    jtnode.ObjectCategory, jtnode);
            }
          }
          else if (s_mylistsql.IndexOf("brukerid = p_objectid_p") > -1 && jtnode.ObjectCategory == "BRUKERE")
          {
            // For BRUKERE the per-user equality is replaced by 1 = 1, so every row of the table is
            // listed.
            s_mylistsql = s_mylistsql.Replace("brukerid = p_objectid_p", "1 = 1");
            s_mylistsql = ReplaceSQLText(this.activeconn, s_mylistsql, jtnode.NodeCode, jtnode.ObjectOwner,
                            jtnode.ObjectCategory, jtnode);

          }
          else
          {
            
            // In accumulated mode an objid equality is widened to every utstyr row that shares the
            // node's key columns. For example, "objid = p_objectid_p" becomes "objid in (select
            // objid from utstyr u where u.k1 = 'p_k1_p')", and the k1 placeholder is then replaced
            // by GetEquipCode's condition.
            if (s_acc == "Y" && (s_mylistsql.IndexOf("objid = p_objectid_p") > -1 ||
              s_mylistsql.IndexOf("uts_objectid = p_objectid_p") > -1))
            {
              s_mylistsql = s_mylistsql.Replace("objid = p_objectid_p", "objid in (select objid from utstyr u where u.k1 = 'p_k1_p')");
              s_mylistsql = s_mylistsql.Replace("uts_objectid = p_objectid_p", "uts_objectid in (select objid from utstyr u where u.k1 = 'p_k1_p')");
              string s_k1 = GetEquipCode(this.activeconn, jtnode);
              if (s_k1.Length > 3)
                s_mylistsql = s_mylistsql.Replace("u.k1 = 'p_k1_p'", s_k1);
              s_mylistsql = ReplaceSQLText(this.activeconn, s_mylistsql, jtnode.NodeCode, jtnode.ObjectOwner,
                                    jtnode.ObjectCategory, jtnode);
            }
            else
              s_mylistsql = ReplaceSQLText(this.activeconn, s_listsql, jtnode.NodeCode, jtnode.ObjectOwner,
                                    jtnode.ObjectCategory, jtnode);

          }
          // ListSQL collects every list statement run for the node, joined with ", ", so it can be
          // inspected afterwards.
          jtnode.ListSQL = NordeNia.cFunctions.AddCharacterSeparatedText(jtnode.ListSQL, s_mylistsql, ", ");
          // With an empty table name the SQL is built and recorded but not run.
          if (s_tablename.Length > 0)
          {
            s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                            s_tablename, s_mylistsql);
            if (s_retvalue != "OK")
              throw new JTDBConn.cDBException(s_retvalue);
          }
        }
      }
      catch (JTDBConn.cDBException exc)
      {
        s_retvalue = exc.JTMessage;
      }
      catch (Exception exc)
      {
        s_retvalue = exc.Message;
      }

      return s_retvalue;
    }
    #endregion
    #region GetFolderData
    /// <summary>
    /// Loads non-SQL list sources. "JOBPLAN" fills objectdata through cJobPlan and "IND_HIST"
    /// through cIndividual for the node code. Anything else treats jtnode.SQLText as a stored user
    /// query whose QryList drives JTAdvancedSearch for the node's category; an empty or null list
    /// loads nothing. Errors are shown or stored, not returned.
    /// </summary>
    private void GetFolderData(cNodeType jtnode, string s_listid)
    {
      string s_retvalue = "OK";
      try
      {
        if (s_listid == "JOBPLAN")
        {
          cJobPlan jobplan = new cJobPlan(this.activeconn, ref this.objectdata);
          jobplan.GetJobPlanData(jtnode);
        }
        else if (s_listid == "IND_HIST")
        {
          WELDEBEX.cIndividual.GetIndividHistory(this.activeconn, ref this.objectdata, jtnode.NodeCode);
        }
        else
        {
          WELDEBEX.cUserQuery user_query = new WELDEBEX.cUserQuery(this.activeconn);
          user_query.SQLText = jtnode.SQLText;
          System.Collections.ArrayList al_list = user_query.QryList;
          if (al_list != null && al_list.Count > 0)
          {
            WELDEBEX.cDBSearch objsrch = new WELDEBEX.cDBSearch();
            s_retvalue = objsrch.JTAdvancedSearch(this.activeconn,
              ref this.objectdata, null, jtnode.ObjectCategory, al_list);
            if (s_retvalue != "OK")
              throw new JTDBConn.cDBException(s_retvalue);
          }
        }
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.Message);
        errormessage = exc.Message;
      }
    }
    #endregion
    #region GetUserQueryData
    /// <summary>
    /// Runs a user query for the node, but only for the List side or for category "U"; a Tree call
    /// for other categories does nothing. SQL text starting with "select" is substituted, kept in
    /// kjortsql and loaded into the table named by jtnode.ObjTable. Any other text is handed to
    /// GetFolderData as a folder id.
    /// </summary>
    private void GetUserQueryData(cNodeType jtnode, string s_side)
    {
      string s_retvalue = "OK";
      try
      {
        if (s_side == "List" || jtnode.ObjectCategory == "U")
        {
          if (jtnode.SQLText != null && jtnode.SQLText.Length > 5 && jtnode.SQLText.Substring(0, 6).ToLower() == "select")
          {
            string s_mylistsql = (string)jtnode.SQLText;
            s_mylistsql = ReplaceSQLText(this.activeconn, s_mylistsql, jtnode.NodeCode, jtnode.ObjectOwner,
                                    jtnode.ObjectCategory, jtnode);
            kjortsql = s_mylistsql;
            s_retvalue = this.activeconn.GetDataSet(ref this.objectdata, jtnode.ObjTable, s_mylistsql);
            if (s_retvalue != "OK")
              throw new JTDBConn.cDBException(s_retvalue);
          }
          else
            GetFolderData(jtnode, jtnode.SQLText);
        }
      }
      catch(JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ExceptionHandling(exc);
        errormessage = exc.Message;
      }
    }
    #endregion
    #region ShowListEvent

    /// <summary>
    /// Splits NodeEvent into a list name and a mode. "ShowList_X" gives "X" (Substring(9) skips
    /// "ShowList_") with mode FOLDER, "ISYETOOLpopup_X" gives "X" through Substring(14), and
    /// "ShowEditList_X" gives "X" with mode EDIT. Returns true only when a name was found.
    /// NodeEvent must not be null, because the Length tests run after the first comparison.
    /// </summary>
    private bool ShowListEvent(cNodeType SelectedNode, out string slist, out string slistmode)
    {
      bool b_retval = false;
      slist = string.Empty;
      slistmode = "FOLDER";
      // "ShowList_JS" yields no name on purpose; GetDataForListGrid then takes its fallback path,
      // which uses JSCode.
      if (SelectedNode.NodeEvent == "ShowList_JS")
      {
      }
      else if (SelectedNode.NodeEvent.Length > 8 && SelectedNode.NodeEvent.Substring(0,8) == "ShowList")
      {
        // EXTERNAL nodes never take their list name from the event.
        if (SelectedNode.ObjectCategory != "EXTERNAL")
          slist = SelectedNode.NodeEvent.Substring(9);
      }
      else if (SelectedNode.NodeEvent.Length > 13 && SelectedNode.NodeEvent.Substring(0, 13) == "ISYETOOLpopup")
      {
        slist = SelectedNode.NodeEvent.Substring(14);
      }
      else if (SelectedNode.NodeEvent.Length > 12 && SelectedNode.NodeEvent.Substring(0, 12) == "ShowEditList")
      {
        slist = SelectedNode.NodeEvent.Substring(13);
        slistmode = "EDIT";
      }
      else if (SelectedNode.ObjectCategory == "MDGRAPHIC")
      {
        if (SelectedNode.NodeEvent == "TreeNodeSelectedFromTree")
        {}
      }
      if (slist != string.Empty)
        b_retval = true;
      return b_retval;
    }
    #endregion
    #region GetViewData
    /// <summary>
    /// Builds and runs the SELECT for a VIEW category. Several views can be chained with "_UNION";
    /// for example "ShowList_VIEW_EQUIP_UNION_VIEW_JS" runs VIEW_EQUIP first and then VIEW_JS,
    /// because IndexOf("_UNION") + 7 skips "_UNION_". Each pass fills objectdata under its own
    /// table name and sets s_gridtype and s_listtype to its list name, so the last pass decides
    /// them.
    /// </summary>
    private void GetViewData(string s_event, cNodeType jtnode)
    {
      string s_retvalue = "OK";
      try
      {
        //  Finn view navn.
        string s_category = s_event.Replace("ShowList_", "");
        // Events that do not start with ShowList fall back to the node's category, which overrides
        // the Replace result above.
        if (!s_event.StartsWith("ShowList"))
          s_category = jtnode.ObjectCategory;
        bool b_folder = false;
        string s_sidecat = jtnode.ObjectCategory;
        cNodeType myjtnode = cNodeType.CopyNode(jtnode);
        // For an OBJFOLDERS node the filter uses the parent's category and b_folder, so only rows
        // at exactly this level are matched (ISYTHISCODE instead of ISYPARENTCODES).
        if (jtnode.NodeType == "OBJFOLDERS")
        {
          b_folder = true;
          s_sidecat = jtnode.ParentCategory;
          myjtnode.ObjectCategory = jtnode.ParentCategory;
        }

        // One table is reused by every pass and cleared at the end of each pass.
        System.Data.DataTable dt_view = new System.Data.DataTable();
        bool b_loopviews = false;
        while (!b_loopviews)
        {
          string s_morefromconfig = "";
          if (s_category.Contains("_UNION"))
          {
            s_morefromconfig = s_category.Substring(s_category.IndexOf("_UNION") + 7);
            s_category = s_category.Substring(0, s_category.IndexOf("_UNION"));
          }
          else
            b_loopviews = true;
          string s_selectcommand = "";
          string s_ds_tabell = s_category;
          string s_ds_listename = s_category;
          bool b_utstableinsql = true;
          string s_eqidfield = "objid";
          // These views are built in code instead of from objektklassedefinisjon. b_utstableinsql
          // = false tells GetEquipCode that the main table is not utstyr, so its key condition is
          // wrapped in an objid subquery.
          if (s_category == "VIEW_HISTU")
          {
            s_selectcommand = WELDEBEX.cJob.sel_t24jobb_historikk +
              " where r.systemstatus = 'L' and " +
              "r.pro_code = 'ISYPARENTCODES' order by 5 desc";
            b_utstableinsql = false;
          }
          else if (s_category == "VIEW_JS")
          {
            s_selectcommand = WELDEBEX.cJobSpes.s_jobspesseach +
              " where r.pro_code = 'ISYPARENTCODES' order by 5";
            b_utstableinsql = false;
          }
          else if (s_category == "VIEW_T160")
          {
            s_selectcommand = cCondition.s_viewcond +
                " and t.pro_code = 'ISYPARENTCODES'";
            b_utstableinsql = false;
            // VIEW_T160 rows link to equipment through uts_objectid, so the equipment subquery
            // compares that field.
            s_eqidfield = "uts_objectid";
          }
          else if (s_category == "VIEW_DEFH")
          {
            // VIEW_DEFH builds defect rows that have the column layout of the history view. The
            // replacetexttype and replacetext1 markers are substituted below, and the result goes
            // into the VIEW_HISTU table and list so both appear in one grid.
            s_selectcommand =
            "select 'DefectSmall' foldericon, " +
            "'replacetexttype' isykategori, r.objectid isykode, " +
            "r.navn isynavn, dato, " +
            "(select beskrivelse_lang from jtfeilstatusnavn where kode = r.status) as dsp_status, " +
            "'L' dsp_systemstatus, null dsp_prioritet, " +
            "case when r.objid = null then null else " +
             "(select min(h.navn) from utstyr h, utstyr uts where h.kategori = 'U' and h.nivaa = 1 and " +
             "h.k1 = uts.k1 and uts.objid = r.objid) " +
            "end as k1, " +
            "case when r.objid = null then null else " +
             "(select min(h.navn) from utstyr h, utstyr uts where h.kategori =  'U' and" +
             " h.nivaa = 2 and h.k1 = uts.k1 and h.k2 = uts.k2 and uts.objid = r.objid) " +
            "end as k2, " +
            "case when r.objid = null then null else " +
             "(select min(h.navn) from utstyr h, utstyr uts where h.kategori =  'UTEOBJ' and" +
             " h.nivaa = 3 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and uts.objid = r.objid) " +
            "end as k3, " +
            "null jobbspes_k, r.navn, null jobbordre, null dsp_styringstype, null dsp_arsak_k, " +
            "null dsp_jobbkat_k, null ansvarlig, null dsp_utf_avd, null ansv_utf, null utfor_id, null altjobb_k, " +
            "null dsp_personell_est, null dsp_personell, null dsp_omstendig_k1, null dsp_prosjekt_k, " +
            "null kvittert_tekst, " +
            "r.komp_fabrikat, r.komp_type_bet, r.komp_serienr, replacetext1 " +
            "from t119feil r where r.type = 'replacetexttype' and r.status = 'L' ";
            s_selectcommand = s_selectcommand.Replace("replacetexttype", "F");
            s_selectcommand = s_selectcommand.Replace("replacetext1",
              "'FEIL' as searchtype, dato as searchdato, 'F' as searchkategori");
            s_selectcommand = s_selectcommand + " and r.pro_code = 'ISYPARENTCODES' order by 5 desc";

            s_ds_tabell = "VIEW_HISTU";
            s_ds_listename = "VIEW_HISTU";
            b_utstableinsql = false;
          }
          else if (s_category == "VIEW_DEFECTS")
          {
            s_selectcommand = WELDEBEX.cDefect.s_defsearch;
            s_selectcommand = s_selectcommand.Replace("replacetexttype", "F");
            s_selectcommand = s_selectcommand.Replace("replacetext1",
              "'FEIL' as searchtype, dato as searchdato, 'F' as searchkategori");

            s_selectcommand = s_selectcommand + " and r.pro_code = 'ISYPARENTCODES' order by 5 desc";
            b_utstableinsql = false;
          }
          else if (s_category == "VIEW_EQUIP")
          {
            s_selectcommand = WELDEBEX.cEquipment.s_viewequip;
            s_ds_tabell = "VIEW_EQUIP";
            s_ds_listename = "VIEW_EQUIP";
          }
          else
          {
            // Any other category reads its rows from objektklassedefinisjon in sortering order.
            // The first row's select_kommando is the base, and each later row is appended with no
            // separator, so its text must start with its own joining keyword such as union.
            JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref dt_view,
              "select * from objektklassedefinisjon where kategori = '" + SQLValue(s_category) +
              "' order by sortering");
            if (dt_view.Rows.Count > 0)
            {
              DataRow dr_view = (DataRow)dt_view.Rows[0];
              s_selectcommand = dr_view["select_kommando"].ToString();

              s_selectcommand = GetSelectCommand(s_selectcommand);

              if (dt_view.Rows.Count > 1)
              {
                for (int ii = 1; ii < dt_view.Rows.Count; ii++)
                {
                  string s_mysql = dt_view.Rows[ii]["select_kommando"].ToString();
                  s_mysql = GetSelectCommand(s_mysql);
                  s_selectcommand = s_selectcommand + s_mysql;
                }
              }

              // The table and list names come only from the first configuration row.
              s_ds_tabell = dr_view["ds_tabellnavn"].ToString();
              s_ds_listename = dr_view["listnavn"].ToString();
            }
          }
          if (s_selectcommand.Length > 0)
          {
            if (b_folder == true)
              s_selectcommand = s_selectcommand.Replace("ISYPARENTCODES", "ISYTHISCODE");

            string s_from = "u.";
            string s_where = "u.";
            bool b_parentcode = true;

            // Finds the table alias in front of pro_code. For "r.pro_code = 'ISYPARENTCODES'" the
            // two characters before "pro_code" are "r.", so s_from becomes "r.". When no dot is
            // found the alias stays "u.".
            if ((s_selectcommand.Contains("pro_code = 'ISYPARENTCODES'")) ||
              (s_selectcommand.Contains("pro_code = 'ISYTHISCODE'")))
            {
              int i_where = 0;
              if (s_selectcommand.Contains("pro_code = 'ISYPARENTCODES'"))
                i_where = s_selectcommand.IndexOf("pro_code = 'ISYPARENTCODES'");
              else
                i_where = s_selectcommand.IndexOf("pro_code = 'ISYTHISCODE'");
              if (i_where > 2)
              {
                if (s_selectcommand.Substring(i_where - 1, 1) == ".")
                  s_from = s_selectcommand.Substring(i_where - 2, 2);
              }
            }
            // A non-"u." alias means the main table is not utstyr, so GetEquipCode gets "uts." as
            // the alias of its own utstyr subquery.
            if (s_from != "u.")
              s_where = "uts.";

            if (s_selectcommand.Contains("ISYTHISCODE"))
              b_parentcode = false;

            if (s_from.Length > 0)
            {
              string s_parentcode = "";
              // Builds the parent filter for the side category with {field} placeholders that
              // ParseSelectStmt later fills from the node row. In this-level mode, the level codes
              // that would point to other levels must be null. Example: PROBLDFLOOR with alias
              // "r." gives "r.probld_code = '{probld_code}' and r.probldfloor_code =
              // '{probldfloor_code}'".
              if (s_sidecat == "PRO")
              {
                s_parentcode = s_from + "pro_code = '{pro_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probld_code is null and " +
                    s_from + "proground_code is null and " +
                    s_from + "proland_code is null";
              }
              else if (s_sidecat == "PROGROUND")
              {
                s_parentcode = s_from + "proground_code = '{proground_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probld_code is null and " +
                    s_from + "pro_code is null and " +
                    s_from + "proland_code is null";
              }
              else if (s_sidecat == "PROLAND")
              {
                s_parentcode = s_from + "proland_code = '{proland_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probld_code is null and " +
                    s_from + "pro_code is null and " +
                    s_from + "proground_code is null";
              }
              else if (s_sidecat == "PROBLD")
              {
                s_parentcode = s_from + "probld_code = '{probld_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probldfloor_code is null and " +
                    s_from + "probldflat_code is null and " +
                    s_from + "probldrom_code is null and " +
                    s_from + "probldzone_code is null and " +
                    s_from + "proground_code is null and " +
                    s_from + "proland_code is null";
              }
              else if (s_sidecat == "PROBLDFLOOR")
              {
                s_parentcode = s_from + "probld_code = '{probld_code}' and " +
                    s_from + "probldfloor_code = '{probldfloor_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probldflat_code is null and " +
                    s_from + "probldrom_code is null and " +
                    s_from + "probldzone_code is null and " +
                    s_from + "proground_code is null and " +
                    s_from + "proland_code is null";
              }
              else if (s_sidecat == "PROBLDFLAT")
              {
                s_parentcode = s_from + "probld_code = '{probld_code}' and " +
                  s_from + "probldflat_code = '{probldflat_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probldfloor_code is null and " +
                    s_from + "probldrom_code is null and " +
                    s_from + "probldzone_code is null and " +
                    s_from + "proground_code is null and " +
                    s_from + "proland_code is null";
              }
              else if (s_sidecat == "PROBLDROM")
              {
                s_parentcode = s_from + "probld_code = '{probld_code}' and " +
                  s_from + "probldrom_code = '{probldrom_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probldfloor_code is null and " +
                    s_from + "probldflat_code is null and " +
                    s_from + "probldzone_code is null and " +
                    s_from + "proground_code is null and " +
                    s_from + "proland_code is null";
              }
              else if (s_sidecat == "PROBLDZONE")
              {
                s_parentcode = s_from + "probld_code = '{probld_code}' and " +
                  s_from + "probldzone_code = '{probldzone_code}'";
                if (!b_parentcode)
                  s_parentcode = s_parentcode + " and " + s_from + "probldfloor_code is null and " +
                    s_from + "probldflat_code is null and " +
                    s_from + "probldrom_code is null and " +
                    s_from + "proground_code is null and " +
                    s_from + "proland_code is null";
              }
              else if (s_sidecat == "U")
              {
                // For "U" in parent mode GetEquipCode matches every equipment row under the node.
                // In this-level mode the match is on the node's own {objid}, through uts_objectid
                // when the alias is "t.".
                if (b_parentcode)
                  s_parentcode = WELDEBEX.cJTGetDataLists.GetEquipCode(this.activeconn, myjtnode, s_where, s_from, b_utstableinsql, s_eqidfield);
                else if (s_from == "t.")
                  s_parentcode = s_from + "uts_objectid = {objid}";
                else
                  s_parentcode = s_from + "objid = {objid}";
              }
              else if (s_sidecat == "EXTOBJ")
              {
                // extequippath is a semicolon-separated path. For objid 12 the parent form matches
                // '12;%', '%;12;%' or '%12', and the this-level form keeps only the last of these
                // patterns.
                s_parentcode = "(" + s_from + "extequippath like '{objid};%' or " +
                                s_from + "extequippath like '%;{objid};%' or " +
                                s_from + "extequippath like '%{objid}')";
                if (!b_parentcode)
                  s_parentcode = s_from + "extequippath like '%{objid}'";
              }
              if (s_parentcode.Length > 0)
              {
                // Only the exact alias + pro_code text is replaced, so the alias found above must
                // match how the template spells it.
                if (b_parentcode)
                  s_selectcommand = s_selectcommand.Replace(s_from + "pro_code = 'ISYPARENTCODES'", s_parentcode);
                else
                  s_selectcommand = s_selectcommand.Replace(s_from + "pro_code = 'ISYTHISCODE'", s_parentcode);
              }
            }
            // ParseSelectStmt fills the {field} placeholders from the copied node. ReplaceSQLText
            // is then called with no node and no object id, so it only adds user, date and
            // privilege substitutions.
            s_selectcommand = ParseSelectStmt(myjtnode, s_selectcommand, null);
            s_selectcommand = ReplaceSQLText(JTDBConn.cActiveConn.ActiveConn, s_selectcommand, null,
                                                    null, null, null);
            // The ListTableName property now reports this view's DataSet table.
            s_tablename = s_ds_tabell;
            s_retvalue = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref this.objectdata,
                            s_tablename, s_selectcommand);
            if (s_retvalue != "OK")
              throw new JTDBConn.cDBException(s_retvalue);

            s_gridtype = s_ds_listename;
            s_listtype = s_gridtype;
          }
          dt_view.Clear();
          if (s_morefromconfig.Length > 0)
            s_category = s_morefromconfig;
          else
            b_loopviews = true;
        }
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.Message);
        errormessage = exc.Message;
      }
    }
    #endregion
    #region GetISYCODEListData
    /// <summary>
    /// Handles ISYCODE lists. The "ShowList_ISYCODE_" or "ISYCODE_" prefix is removed to get the
    /// category. Only IMG* and DOC* categories load rows, through FindImagesForObject; any other
    /// category just becomes the grid and list type with no data.
    /// </summary>
    private void GetGARDETOListData(string s_event, cNodeType jtnode)
    {
      try
      {

        //  Finn view navn.
        string s_category = s_event.Replace("ShowList_ISYCODE_", "");
        if (!s_event.StartsWith("ShowList"))
          s_category = jtnode.ObjectCategory.Replace("ISYCODE_", "");
        string s_sidecat = jtnode.ObjectCategory;
        cNodeType myjtnode = cNodeType.CopyNode(jtnode);
        if (jtnode.NodeType == "OBJFOLDERS")
        {
          s_sidecat = jtnode.ParentCategory;
          myjtnode.ObjectCategory = jtnode.ParentCategory;
        }

        if (s_category.StartsWith("IMG") || s_category.StartsWith("DOC"))
          WELDEBEX.cDocument.FindImagesForObject(ref this.objectdata, s_category, jtnode);

        s_gridtype = s_category;
        s_listtype = s_gridtype;
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.Message);
        errormessage = exc.Message;
      }
    }
    #endregion
    #region GetProgrammedQuery
    /// <summary>
    /// True only for ROS category nodes of type UTSTYR. GetDataForListGrid then loads nothing for
    /// them and sets s_gridtype from the existing s_listtype.
    /// </summary>
    private bool GetProgrammedQuery(cNodeType jtnode)
    {
      if (jtnode.ObjectCategory == "ROS" && jtnode.NodeType == "UTSTYR")
        return true;
      else
        return false;
    }
    #endregion
    #region GetDataForListGrid
    /// <summary>
    /// Fills objectdata for the list grid of the selected node and sets s_listtype and s_gridtype.
    /// The branches are tested in order and the first match wins: job plans, individual history,
    /// user queries, the fixed prolandgroup and protown lists, VIEW, ISYCODE, and then the
    /// configuration-driven path. Errors are shown or stored, not thrown.
    /// </summary>
    public void GetDataForListGrid(cNodeType SelectedNode)
    {
      string s_retvalue = "OK";
      try
      {
        if (SelectedNode.ObjectCategory == "JOBPLAN" || SelectedNode.NodeEvent == "ShowList_JOBPLAN" ||
            SelectedNode.NodeEvent == "ShowList_JOBPLAN_PARB" || SelectedNode.NodeEvent == "ShowList_JOBPLAN_JS")
        {
          cJobPlan jobplan = new cJobPlan(JTDBConn.cActiveConn.ActiveConn);
          jobplan.DSObject = this.objectdata;
          jobplan.GetJobPlanData(SelectedNode);
          
          // The job plan branch reads and writes objectdata through DSObject, so the set it
          // returns replaces the instance's set.
          s_listtype = "JOBPLAN";
          this.objectdata = jobplan.DSObject;
        }
        else if (SelectedNode.ObjectCategory == "C" && SelectedNode.NodeEvent == "ShowList_IND_HIST")
        {
          WELDEBEX.cIndividual.GetIndividHistory(JTDBConn.cActiveConn.ActiveConn, ref this.objectdata, SelectedNode.NodeCode);
          s_listtype = "IND_HIST";
        }
        else if (SelectedNode.NodeType == "USERQUERY")
        {
          this.GetUserQueryData(SelectedNode, "List");
          if (SelectedNode.ObjectCatType.ToUpper().StartsWith("SEARCH"))
            s_listtype = WELDEBEX.cDBSearch.GetSearchCategory(JTDBConn.cActiveConn.ActiveConn, SelectedNode.ObjectCategory);
          else
            s_listtype = SelectedNode.ObjectCategory;
        }
        else if (SelectedNode.ObjectCategory == "UTEANLGRPROOT")
        {
          string s_sql = "SELECT * FROM prolandgroup order by prolandgroup_code, group_name";

          // When the user has a valid-object list, only groups with at least one visible proland
          // are listed, and a narrower column set is selected.
          if (NordeNia.cStartData.ValidObjectsForUser.Count > 0)
            s_sql = "select objid, prolandgroup_code, group_name_no FROM prolandgroup where exists (select 1 from proland where (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and proland.prolandgroup_code = prolandgroup.prolandgroup_code) order by prolandgroup_code";

          s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                          "prolandgroup", s_sql);
          if (s_retvalue != "OK")
            throw new JTDBConn.cDBException(s_retvalue);

          s_listtype = "UTEANLGRP";
        }
        else if (SelectedNode.ObjectCategory == "BYDELERROOT")
        {
          string s_sql = "select * from protown order by protown_code";
          if (NordeNia.cStartData.ValidObjectsForUser.Count > 0)
            s_sql = "select * from protown where exists (select 1 from proland where (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and proland.protown_code = protown.protown_code) order by protown_code";

          s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                          "protown", s_sql);
          if (s_retvalue != "OK")
            throw new JTDBConn.cDBException(s_retvalue);

          s_listtype = "BYDELER";
        }
        else if (SelectedNode.ObjectCategory == "UTEANLGRP")
        {
          // The proland lists always apply the valid-object clause, whether or not the user's list
          // is empty.
          string s_sql = "SELECT * FROM proland WHERE (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and prolandgroup_code='" + SQLValue(SelectedNode.NodeCode) + "' order by description";

          s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                          "proland", s_sql);
          if (s_retvalue != "OK")
            throw new JTDBConn.cDBException(s_retvalue);


          s_listtype = "UTEANL";
        }
        else if (SelectedNode.ObjectCategory == "BYDELER")
        {
          string s_sql = "SELECT * FROM proland WHERE (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and proland.protown_code='" + SQLValue(SelectedNode.NodeCode) + "' order by description";
          s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                          "proland", s_sql);
          if (s_retvalue != "OK")
            throw new JTDBConn.cDBException(s_retvalue);

          s_listtype = "UTEANL";
        }
        else if ((SelectedNode.NodeEvent != null && SelectedNode.NodeEvent.StartsWith("ShowList_VIEW")) || 
          (SelectedNode.ObjectCategory != null && SelectedNode.ObjectCategory.StartsWith("VIEW")))
        {
          GetViewData(SelectedNode.NodeEvent, SelectedNode);
        }
        else if ((SelectedNode.NodeEvent != null && SelectedNode.NodeEvent.StartsWith("ShowList_ISYCODE")) || 
          (SelectedNode.ObjectCategory != null && SelectedNode.ObjectCategory.StartsWith("ISYCODE")))
        {
          GetGARDETOListData(SelectedNode.NodeEvent, SelectedNode);
        }
        else if (!GetProgrammedQuery(SelectedNode))
        {
          // Configuration-driven path. If the event names a list, objektklassedefinisjon is
          // searched where kategori and child_kategori both equal that name. Otherwise it is
          // searched by the node's category with node in J or L. Only rows that have listsql or
          // select_kommando count.
          string s_listmode = "";
          string s_commandtext = "select listsql, select_kommando, ds_tabellnavn, db_tabellnavn, " +
                      "listnavn, listtabell, node from objektklassedefinisjon ";
          string s_wherepart = "";
          bool b_showlist = ShowListEvent(SelectedNode, out s_listtype, out s_listmode);
          this.s_listmode = s_listmode;

          if (b_showlist)
          {
            s_wherepart =
              " where kategori = '" + SQLValue(s_listtype) + "' and child_kategori = '" + SQLValue(s_listtype) +
              "' and (listsql is not null or select_kommando is not null)";

          }
          else
          {
            s_wherepart =
              " where kategori = '" + SQLValue(SelectedNode.ObjectCategory) +
              "' and node in ('J','L') and (listsql is not null or select_kommando is not null)";
          }

          System.Data.DataTable dt_objkat =
            NordeNia.HelpClasses.GetDataTable(s_commandtext + s_wherepart);

          // With no match, a second lookup uses the parent category as kategori and the node's
          // category as child_kategori, restricted to detail B or S.
          if (dt_objkat.Rows.Count == 0 && SelectedNode != null && SelectedNode.ParentCategory != null)
          {
            dt_objkat.Dispose();
            dt_objkat = null;
            dt_objkat = NordeNia.HelpClasses.GetDataTable("select listsql, select_kommando, ds_tabellnavn, db_tabellnavn, " +
                "listnavn, listtabell, node from objektklassedefinisjon where " +
                "kategori = '" + SQLValue(SelectedNode.ParentCategory) + "' and " +
                "child_kategori ='" + SQLValue(SelectedNode.ObjectCategory) + "' and " +
                "detail in ('B','S') and (listsql is not null or select_kommando is not null)");
          }

          bool b_found = false;
          if (dt_objkat != null && dt_objkat.Rows.Count > 0)
          {
            // Every matching row runs. The node's own select SQLText comes first, then the row's
            // listsql, then select_kommando. The table is listtabell when set, else ds_tabellnavn.
            // s_listtype ends up as the last row's listnavn, or the node's category when that is
            // empty.
            foreach (DataRow drobj in dt_objkat.Rows)
            {
              string s_listsql = "";
              if (SelectedNode != null && SelectedNode.SQLText != null &&
                  SelectedNode.SQLText.Length > 5 &&
                  SelectedNode.SQLText.Substring(0, 6).ToLower() == "select")
              {
                s_listsql = SelectedNode.SQLText;
              }
              else if (drobj["listsql"].ToString().Length > 0)
              {
                s_listsql = GetSelectCommand(drobj["listsql"].ToString());
              }
              else if (drobj["select_kommando"].ToString().Length > 0)
              {
                s_listsql = GetSelectCommand(drobj["select_kommando"].ToString());
              }
              if (drobj["listnavn"].ToString().Length > 0)
                s_listtype = drobj["listnavn"].ToString();
              else
                s_listtype = SelectedNode.ObjectCategory;

              s_listobjectid = SelectedNode.NodeCode;
              // A null accumulate flag makes GetListData pass "N".
              s_retvalue = GetListData(SelectedNode, drobj["listtabell"].ToString().Length > 0 ?
                drobj["listtabell"].ToString() : drobj["ds_tabellnavn"].ToString(), s_listsql, null);

              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);

            }
            b_found = true;
          }
          // With no configuration rows, a named list is built from listledetekster in accumulated
          // mode "Y". Otherwise the node's cached objektkonfig list queries run through
          // ChildObjects on the List side.
          if (!b_found)
          {
            if (b_showlist)
            {
              this.s_listsql = "";
              string s_accn = "";
              s_tablename = "";
              GetListConfigData(JTDBConn.cActiveConn.ActiveConn, this.s_listmode, ref s_listtype,
                out this.s_listsql, out s_tablename, out s_accn, null, "ShowList");

              s_retvalue = GetListDataForObject(SelectedNode, s_tablename, this.s_listsql, "Y");

              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);
            }
            else
            {
              cNodeType mynode = cNodeType.CopyNode(SelectedNode);
              // A "U" node with a ShowList event lists the category named in the event, and is
              // treated as an OBJFOLDERS node so that configuration is keyed by that category.
              if (mynode.ObjectCategory == "U" && SelectedNode.NodeEvent.Length > 8 &&
                  SelectedNode.NodeEvent.Substring(0, 8) == "ShowList")
              {
                mynode.ObjectCategory = SelectedNode.NodeEvent.Substring(9);
                mynode.NodeType = "OBJFOLDERS";
              }
              else if (mynode.NodeEvent == "ShowList_JS")
              {
                // ShowList_JS lists the node's JS entry: the copy takes JSCode as its code and JS
                // as its category.
                mynode.NodeCode = mynode.JSCode;
                mynode.ObjectCategory = "JS";
              }
              s_listtype = mynode.ObjectCategory;
              s_listobjectid = mynode.NodeCode;
              this.ChildObjects(mynode, true);
              // ChildObjects may set s_listname from the configuration's list name, and that name
              // then overrides the category as list type.
              if (s_listname != null && s_listname.Length > 0)
                s_listtype = s_listname;

              s_listparamusrqry = null;
              if (mynode.NodeType == "USERQUERY")
                s_listparamusrqry = mynode.ObjectCatType;
            }
          }
        }
        // The grid type always follows the final list type, whichever branch ran.
        s_gridtype = s_listtype;
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.Message);
        errormessage = exc.Message;
      }
    }
    #endregion

    #region ChilddataForList
    /// <summary>
    /// Disposes the previously returned DataSet before building a new one. A caller must not keep
    /// using an earlier result after the next call on the same instance.
    /// </summary>
    public DataSet ChilddataForList(cNodeType jtnode)
    {
      if (this.objectdata != null)
      {
        this.objectdata.Dispose();
        this.objectdata = null;
      }
      this.objectdata = new DataSet();

      this.GetDataForListGrid(jtnode);
      return this.objectdata;
    }
    #endregion

    #region ChildObjects
    /// <summary>
    /// Applies the cached objektkonfig configuration for the node to one side. b_getlistfortree =
    /// false means Tree, and true means List. It copies the configuration into the node's Conf*
    /// properties, runs tree queries, attaches user queries, and may add list data, summary folders
    /// or extra list objects to objectdata.
    /// </summary>
    private void ChildObjects(cNodeType jtnode,
        bool b_getlistfortree)
    {
      string s_retvalue = "OK";
      string s_side = "";
      try
      {
        if (!b_getlistfortree)
          s_side = "Tree";
        else
          s_side = "List";
        
        // GetConfigIndex loads and caches the configuration on first use, so the objsqltexts reads
        // below see a filled entry.
        int i_index = GetConfigIndex(this.activeconn, jtnode, s_side, this.b_expandlistdata);
        if (i_index > -1)
        {
          jtnode.ConfCategory = ((ObjSQL)objsqltexts[i_index]).category;
          jtnode.ConfLevel = ((ObjSQL)objsqltexts[i_index]).level;
          jtnode.ConfType = ((ObjSQL)objsqltexts[i_index]).cat_type;
          jtnode.ConfShowTreeObj = ((ObjSQL)objsqltexts[i_index]).show_treeobjects_in_list;
          jtnode.ConfShowObjInTree = ((ObjSQL)objsqltexts[i_index]).show_listobjects_in_tree;
          jtnode.ConfExtraListObj = ((ObjSQL)objsqltexts[i_index]).show_listobjects;
          jtnode.ConfTable = ((ObjSQL)objsqltexts[i_index]).obj_table;
          jtnode.ConfListName = ((ObjSQL)objsqltexts[i_index]).list_name;
          jtnode.ConfFolders = ((ObjSQL)objsqltexts[i_index]).obj_folders;
          jtnode.ConfFromTable = ((ObjSQL)objsqltexts[i_index]).fromconfigtable;

          // ConfListSQL collects the configured list statements, joined with ", ".
          ArrayList al_list = ((ObjSQL)objsqltexts[i_index]).list_sql;
          if (al_list != null && al_list.Count > 0)
          {
            for (int ii = 0; ii < al_list.Count; ii++)
              jtnode.ConfListSQL = NordeNia.cFunctions.AddCharacterSeparatedText(
                  jtnode.ConfListSQL, ((OneSQL)al_list[ii]).s_sql, ", ");
          }

          // && binds tighter than ||, so this reads as (Tree and show_treeobjects = "J") or (List
          // and show_treeobjects_in_list = "J" and b_fromgrid).
          if (s_side == "Tree" && (((ObjSQL)objsqltexts[i_index]).show_treeobjects == "J") ||
            s_side == "List" && (((ObjSQL)objsqltexts[i_index]).show_treeobjects_in_list == "J") && b_fromgrid)
          {
            ArrayList al_items = ((ObjSQL)objsqltexts[i_index]).tree_sql;
            string s_newsql = "";
            // The List side also takes the configured list name into s_listname, which
            // GetDataForListGrid uses as the list type.
            if (al_items.Count > 0)
            {
              if (s_side == "List")
                s_listname = ((ObjSQL)objsqltexts[i_index]).list_name;
              for (int ii = 0; ii < al_items.Count; ii++)
              {
                s_newsql = ((OneSQL)al_items[ii]).s_sql;
                jtnode.ConfTreeSQL = NordeNia.cFunctions.AddCharacterSeparatedText(
                  jtnode.ConfTreeSQL, ((OneSQL)al_items[ii]).s_sql, ", ");
                string sf_tab = ((OneSQL)al_items[ii]).s_table;
                string se_values = ((OneSQL)al_items[ii]).s_nameformat;
                GetOneTreeSQL(jtnode, s_newsql, sf_tab, se_values, s_side);
              }
            }

            // Only real object nodes with a code get user queries, and cat types starting with LOV
            // are left out. An empty brukersporringer table is removed, so the caller sees that
            // table only when it has rows.
            if (jtnode.NodeType != "FOLDER" && jtnode.NodeType != "OBJFOLDERS" && jtnode.NodeType != "USERQUERY" &&
              jtnode.NodeType != "BRUKERE" && jtnode.IsObject && jtnode.NodeCode.Length > 0)
            {
              if (jtnode.ObjectCatType == null)
              {
                WELDEBEX.cUserQuery.UserQueries(this.activeconn, ref this.objectdata, jtnode);
                if (this.objectdata.Tables["brukersporringer"] != null)
                {
                  if (this.objectdata.Tables["brukersporringer"].Rows.Count == 0)
                    this.objectdata.Tables.Remove(this.objectdata.Tables["brukersporringer"]);
                }
              }
              else if (jtnode.ObjectCatType.Length < 3 || jtnode.ObjectCatType.Substring(0, 3) != "LOV")
              {
                WELDEBEX.cUserQuery.UserQueries(this.activeconn, ref this.objectdata, jtnode);
                if (this.objectdata.Tables["brukersporringer"] != null)
                {
                  if (this.objectdata.Tables["brukersporringer"].Rows.Count == 0)
                    this.objectdata.Tables.Remove(this.objectdata.Tables["brukersporringer"]);
                }
              }
            }
            // On a Tree load that should also show list objects, or in expand mode, the list
            // fields are reset first. GetDataForListGrid then adds its tables to the same
            // objectdata instead of inheriting the last list's settings.
            if (!b_getlistfortree && s_side == "Tree")
            {
              if (((ObjSQL)objsqltexts[i_index]).show_listobjects_in_tree == "J" || this.b_expandlistdata)
              {
                this.s_listtype = null;
                this.s_listmode = null;
                this.s_tablename = null;
                this.s_listparamusrqry = null;
                this.s_listsql = null;
                this.s_listobjectid = null;
                this.s_gridtype = null;
                GetDataForListGrid(jtnode);
              }
            }
          }
          // Summary folders are added only on the Tree side. In expand mode they are added only
          // for LOV cat types, and they need the global ShowObjFolders flag or cat type LOV_JOBB.
          if (s_side == "Tree" && ((ObjSQL)objsqltexts[i_index]).show_objfolders == "J")
          {
            if (!this.b_expandlistdata || ((ObjSQL)objsqltexts[i_index]).cat_type.StartsWith("LOV"))
            {
              if (NordeNia.cStartData.ShowObjFolders || ((ObjSQL)objsqltexts[i_index]).cat_type == "LOV_JOBB")
              {
                if (((ObjSQL)objsqltexts[i_index]).sql_textfolders.Length > 0)
                {
                  string s_folders = ((ObjSQL)objsqltexts[i_index]).sql_textfolders;
                  GetSummaryFolders(jtnode, s_folders);
                }
              }
            }
          }
          // Extra list objects run each configured list query through GetListData with the
          // configuration's accumulate flag; the first failure stops the rest.
          if (s_side == "List" && ((ObjSQL)objsqltexts[i_index]).show_listobjects == "J")
          {
            ArrayList al_items = ((ObjSQL)objsqltexts[i_index]).list_sql;
            this.s_listname = ((ObjSQL)objsqltexts[i_index]).list_name;
            
            string s_newsql = "DEFAULT";

            if (al_items != null && al_items.Count > 0)
            {
              for (int ii = 0; ii < al_items.Count; ii++)
              {
                s_newsql = ((OneSQL)al_items[ii]).s_sql;
                string s_tab = ((OneSQL)al_items[ii]).s_table;
                s_retvalue = GetListData(jtnode, s_tab, s_newsql,
                  ((ObjSQL)objsqltexts[i_index]).obj_acc);
                if (s_retvalue != "OK")
                  throw new JTDBConn.cDBException(s_retvalue);
              }
            }
          }
        }
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ExceptionHandling(exc);
        errormessage = exc.Message;
      }
    }
    #endregion
    #region SetPrivilegiesForParkObjects
    /// <summary>
    /// Replaces the validprogroups and validprotowns tokens with OR chains of allowed codes; an
    /// empty allowed list becomes 1=1. For groups A and B the chain " or prolandgroup_code = 'A' or
    /// prolandgroup_code = 'B'" loses its first three characters through Substring(3). The chain is
    /// not wrapped in parentheses, so the template must supply them.
    /// </summary>
    static string SetPrivilegiesForParkObjects(string s_sql)
    {
      if (s_sql.Contains("validprogroups") || s_sql.Contains("validprotowns"))
      {
        string s_where = "";
        string s_where2 = "";
        if (s_sql.Contains("validprogroups"))
        {
          if (NordeNia.cStartData.ValidProGroups.Count > 0)
          {
            foreach(string s in NordeNia.cStartData.ValidProGroups)
              s_where = s_where + " or prolandgroup_code = '" + SQLValue(s) + "'";
            if (s_where.Length > 0)
              s_sql = s_sql.Replace("validprogroups", s_where.Substring(3));
          }
          else
            s_sql = s_sql.Replace("validprogroups", "1=1");
        }
        if (s_sql.Contains("validprotowns"))
        {
          if (NordeNia.cStartData.ValidProTowns.Count > 0)
          {
            foreach (string s in NordeNia.cStartData.ValidProTowns)
              s_where2 = s_where2 + " or protown_code = '" + SQLValue(s) + "'";
            if (s_where2.Length > 0)
              s_sql = s_sql.Replace("validprotowns", s_where2.Substring(3));
          }
          else
            s_sql = s_sql.Replace("validprotowns", "1=1");
        }
      }
      return s_sql;
    }
    #endregion 
    #region GetOneTreeSQL
    /// <summary>
    /// Runs one tree query into table s_tab. "EXTERNAL" loads nothing. "ISYE" goes to GetISYENodes.
    /// The fixed prolandgroup and proland categories use built-in SQL. Other "select" text is
    /// substituted in tree mode, ordered by the name format and recorded in TreeSQL. "DEFAULT"
    /// loads child objects for object nodes. Other text loads nothing.
    /// </summary>
    private void GetOneTreeSQL(cNodeType jtnode, string s_treesql, string s_tab,
        string s_name_format, string s_side)
    {
      string s_obj = null;
      string s_act = null;
      string s_retvalue = "OK";
      try
      {
        if (s_treesql.Length > 0 && s_treesql.StartsWith("EXTERNAL"))
        {
        }
        else if (s_treesql.Length > 0 && s_treesql.StartsWith("ISYE"))
        {
          s_retvalue = WELDEBEX.cISYEObject.GetISYENodes(ref this.objectdata, s_treesql,
            jtnode.NodeCode);
          if (s_retvalue != "OK")
            throw new JTDBConn.cDBException(s_retvalue);
        }
        else
        {
          if (s_treesql.Length > 0 && s_treesql != "DEFAULT")
          {
            if (jtnode.ObjectCategory == "UTEANLGRPROOT")
            {
              string s_sql = "SELECT objid, prolandgroup_code, group_name_no FROM prolandgroup order by prolandgroup_code, group_name";

              if (NordeNia.cStartData.ValidObjectsForUser.Count > 0)
                s_sql = "select objid, prolandgroup_code, group_name_no FROM prolandgroup where exists (select 1 from proland where (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and proland.prolandgroup_code = prolandgroup.prolandgroup_code) order by prolandgroup_code";

              s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                              s_tab, s_sql);
              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);
            }
            else if (jtnode.ObjectCategory == "BYDELERROOT")
            {
              string s_sql = "select * from protown order by protown_code";
              if (NordeNia.cStartData.ValidObjectsForUser.Count > 0)
                s_sql = "select * from protown where exists (select 1 from proland where (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and proland.protown_code = protown.protown_code) order by protown_code";

              s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                              s_tab, s_sql);
              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);
            }
            else if (jtnode.ObjectCategory == "UTEANLGRP")
            {
              string s_sql = "SELECT * FROM proland WHERE (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and prolandgroup_code='" + SQLValue(jtnode.NodeCode) + "' order by description";

              s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                              s_tab, s_sql);
              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);

            }
            else if (jtnode.ObjectCategory == "BYDELER")
            {

              string s_sql = "SELECT * FROM proland WHERE (" + NordeNia.ValidUserObject.GenerateCompleteWhereClauseForProland(NordeNia.cStartData.ValidObjectsForUser, "proland.") + ") and proland.protown_code='" + SQLValue(jtnode.NodeCode) + "' order by description";
              s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                              s_tab, s_sql);
              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);
            }
            else if (s_treesql.Length > 6 && s_treesql.Substring(0, 6).ToLower() == "select")
            {
              // Tree mode (b_fromtree = true) makes GetValidAreaSQL produce the tree form of the
              // area filter.
              string s_replsql = ReplaceSQLText(this.activeconn, s_treesql, jtnode.NodeCode, jtnode.ObjectOwner,
                  jtnode.ObjectCategory, jtnode, true);
              // The name format doubles as the caption, so its {columns} become the order by
              // unless the SQL already has one or a join.
              s_replsql = ParseSelectStmt(jtnode, s_replsql, s_name_format);

              jtnode.TreeSQL = NordeNia.cFunctions.AddCharacterSeparatedText(
                  jtnode.TreeSQL, s_replsql, ", ");
              s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                              s_tab, s_replsql);
              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);
            }
          }
          else if (s_treesql == "DEFAULT" && jtnode.IsObject)
          {
            // For these categories the current user is passed as the owner filter of
            // ChildObjectsCategory, and any other category passes null. s_act is set but not used.
            if (jtnode.ObjectCategory == "M" || jtnode.ObjectCategory == "MD" || jtnode.ObjectCategory == "MDM")
            {
              s_obj = NordeNia.cStartData.JTUser;
              s_act = NordeNia.cStartData.UserDepartment;
            }
            else if (jtnode.ObjectCategory == "AVDM" || jtnode.ObjectCategory == "AVDMD")
            {
              s_obj = NordeNia.cStartData.JTUser;
              s_act = NordeNia.cStartData.UserDepartment;
            }
            else
              s_obj = null;
            
            // A user-query node loads its query data and its child objects only on the Tree side.
            if (jtnode.NodeType == "USERQUERY" && jtnode.NodeCode.Length > 0)
            {
              if (s_side == "Tree")
              {
                this.GetUserQueryData(jtnode, "Tree");
                s_retvalue = this.activeconn.GetDataSet(ref this.objectdata, "objekter",
                  WELDEBEX.cObject.ChildObjectsCategory(jtnode.NodeCode, "", s_obj));
                if (s_retvalue != "OK")
                  throw new JTDBConn.cDBException(s_retvalue);
              }
            }
            else if (jtnode.NodeType == "OBJEKTER" || jtnode.NodeType == "RAPPORTER" ||
              s_tab == "objekter")
            {
              // Child objects load only for integer node codes, because the code is used as an
              // object number.
              if (jtnode.NodeCode.Length > 0 && NordeNia.cFunctions.IsIntegerNumber(jtnode.NodeCode))
              {
                s_retvalue = this.activeconn.GetDataSet(ref this.objectdata, 
                  "objekter", WELDEBEX.cObject.ChildObjectsCategory(jtnode.NodeCode, jtnode.ObjectCategory, s_obj));
                if (s_retvalue != "OK")
                  throw new JTDBConn.cDBException(s_retvalue);
              }
            }
          }
        }
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.Message);
        errormessage = exc.Message;
      }
    }
    #endregion
    #region GetSummaryFolders

    /// <summary>
    /// Fills the placeholders of a summary-folder query and runs it into the ObjFolders table. A
    /// composite code such as "10-&gt;20-&gt;30" fills p_pkfield1_p with 10, p_pkfield2_p with 20
    /// and, after the loop, p_pkfield3_p with 30. p_objectid_p receives the whole code and
    /// p_nodename_p the node name. Nothing runs unless ShowObjFolders is set and the text is
    /// non-empty.
    /// </summary>
    private void GetSummaryFolders(cNodeType jtnode, string s_folders)
      {
        string s_retvalue = "OK";
        try
        {
          if (NordeNia.cStartData.ShowObjFolders && s_folders.Length > 0)
          {
            int i_start = jtnode.NodeCode.IndexOf("->");
            // Splitting needs "->" after at least one character; a code that starts with "->" is
            // not split.
            if (i_start > 0)
            {
              bool b_eog = false;
              string s_objpk = jtnode.NodeCode;
              int ik = 1;

              while (!b_eog)
              {
                string s_pobjkode = s_objpk.Substring(0, i_start);
                if (s_objpk.Length > (i_start + 2))
                {
                  s_objpk = s_objpk.Substring(i_start + 2);
                }
                else
                  b_eog = true;

                s_folders = SQLReplace(s_folders, "p_pkfield" + ik.ToString() + "_p", s_pobjkode);

                i_start = s_objpk.IndexOf("->");
                // The loop stops when no further separator follows; the remaining part is handled
                // after the loop with the next pkfield number.
                if (i_start < 1)
                {
                  b_eog = true;
                }
                ik++;
              }
              if (s_objpk.Length > 0)
                s_folders = SQLReplace(s_folders, "p_pkfield" + ik.ToString() + "_p", s_objpk);
            }
            s_folders = SQLReplace(SQLReplace(s_folders, "p_objectid_p", jtnode.NodeCode),
                "p_nodename_p", jtnode.NodeName);

            if ((s_folders.IndexOf("u.k1 = 'p_k1_p'") > -1) && (jtnode.NodeCode != "0"))
            {
              string s_k1 = GetEquipCode(this.activeconn, jtnode);
              if (s_k1.Length > 3)
                s_folders = s_folders.Replace("u.k1 = 'p_k1_p'", s_k1);
            }
            // Only text that starts with select is run, so an empty or code-only folder list loads
            // nothing.
            if (s_folders != null && s_folders.Length > 6 && s_folders.Substring(0, 6).ToLower() == "select")
            {
              jtnode.FolderSQL = s_folders;
              s_retvalue = this.activeconn.GetDataSet(ref this.objectdata,
                              "ObjFolders", s_folders);
              if (s_retvalue != "OK")
                throw new JTDBConn.cDBException(s_retvalue);
            }
          }
        }
        catch (JTDBConn.cDBException exc)
        {
          if (showerror)
            JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
          errormessage = exc.JTMessage;
        }
        catch (Exception exc)
        {
          if (showerror)
            JTUserMessage.cUserMessage.ShowMessage(exc.Message);
          errormessage = exc.Message;
        }
      }
    #endregion

    #region ChilddataForTree
    /// <summary>
    /// Builds the child data for a tree node in a fresh DataSet and disposes the previous one. If
    /// objektklassedefinisjon has child rows for the category (node J or T, plus L in expand mode),
    /// those queries or the VIEW loader supply the children and ChildObjects is skipped. Otherwise
    /// the cached objektkonfig configuration is used. Errors are shown or stored and the set is
    /// still returned.
    /// </summary>
    public DataSet ChilddataForTree(cNodeType jtnode)
    {
      try
      {
        bool b_csearch = false;
        if (this.objectdata != null)
        {
          this.objectdata.Dispose();
          this.objectdata = null;
        }
        this.objectdata = new DataSet();
        string s_sidecat = jtnode.ParentCategory;
        if (s_sidecat == null || s_sidecat.Length == 0)
          s_sidecat = jtnode.ObjectCategory;

        if (jtnode.ObjectCategory != null && jtnode.NodeType != "USERQUERY")
        {
          string sNode = "node in ('J','T')";
          if (this.b_expandlistdata)
            sNode = "node in ('J','T','L')";

          string sSQL = "select * from objektklassedefinisjon where kategori = '" + SQLValue(jtnode.ObjectCategory) +
                      "' and child_kategori <> kategori and " + sNode;

          // A category of the form "CHILD_" + parent is looked up without that prefix, and always
          // without "L" rows.
          if (jtnode.ObjectCategory == "CHILD_" + jtnode.ParentCategory)
            sSQL = "select * from objektklassedefinisjon where kategori = '" +
              SQLValue(jtnode.ObjectCategory.Replace("CHILD_", "")) + "' and child_kategori <> kategori and node in ('J','T')";
          System.Data.DataTable dt_objkat = NordeNia.HelpClasses.GetDataTable(sSQL);

          // Rows with detail S or B provide samlemapper folder queries for this category.
          System.Data.DataTable dt_sidekat = NordeNia.HelpClasses.GetDataTable(
                  "select * from objektklassedefinisjon where kategori = '" + SQLValue(jtnode.ObjectCategory) + "' and detail in ('S','B')");

          if (dt_objkat.Rows.Count > 0)
          {
            if (jtnode.ObjectCategory.StartsWith("VIEW"))
            {
              this.GetViewData(jtnode.ObjectCategory, jtnode);
            }
            else
            {
              foreach (DataRow drobj in dt_objkat.Rows)
              {
                string s_newsql = GetSelectCommand(drobj["select_kommando"].ToString());

                jtnode.ConfTreeSQL = NordeNia.cFunctions.AddCharacterSeparatedText(
                    jtnode.ConfTreeSQL, s_newsql, ", ");
                string sf_tab = drobj["ds_tabellnavn"].ToString();
                string se_values = drobj["navn_felter"].ToString();
                this.GetOneTreeSQL(jtnode, s_newsql, sf_tab, se_values, "Tree");
              }
            }
            b_csearch = true;
          }
          // Outside expand mode, every samlemapper text that starts with select is joined with "
          // union " into one folder query. An empty result makes GetSummaryFolders do nothing.
          if (!b_expandlistdata && dt_sidekat.Rows.Count > 0)
          {
            string sCaption = "";
            foreach (DataRow drow in dt_sidekat.Rows)
            {
              string s_samle = drow["samlemapper"].ToString();
              if (s_samle.Length > 0 && s_samle.ToLower().StartsWith("select"))
              {
                if (sCaption.Length > 0)
                  sCaption = sCaption + " union " + s_samle;
                else
                  sCaption = s_samle;
              }
            }

            this.GetSummaryFolders(jtnode, sCaption);
          }
        }
        if (!b_csearch)
          this.ChildObjects(jtnode, false);
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.Message);
        errormessage = exc.Message;
      }

      return this.objectdata;
    }
    #endregion 
    #region UpdateObjFolders
    /// <summary>
    /// Switches folder types on or off for the node's cached Tree configuration and rebuilds its
    /// folder SQL. The configuration must already exist from a Tree load, because the key from
    /// GetSQLText is used unchecked. Example: current "'A'-'J'" with ShowTreeObject_WorkOrders_Off
    /// becomes "-'J'". ObjFolders reads only the quoted codes, so leftover dashes do no harm.
    /// </summary>
    public void UpdateObjFolders(cNodeType jtnode, string s_event)
    {
      string s_htkey = GetSQLText(jtnode, "Tree");
      int i_index = ((HTValues)ht_objsqltexts[s_htkey]).i_index;
      ObjSQL obsql = (ObjSQL)objsqltexts[i_index];

      string s_objfolder = obsql.obj_folders_current;
      // Off removes both the upper and lower case quoted code. On appends the lower case code
      // after a dash, so turning a type on twice lists it twice.
      if (s_event == "ShowTreeObject_All_Off")
      {
        s_objfolder = "";
      }
      else if (s_event == "ShowTreeObject_All_On")
      {
        s_objfolder = obsql.obj_folders;
      }
      else if (s_event == "ShowTreeObject_WorkOrders_Off")
      {
        s_objfolder = s_objfolder.Replace("'A'", "");
        s_objfolder = s_objfolder.Replace("'a'", "");
      }
      else if (s_event == "ShowTreeObject_WorkOrders_On")
      {
        s_objfolder = s_objfolder + "-'a'";
      }
      else if (s_event == "ShowTreeObject_Jobplan_Off")
      {
        s_objfolder = s_objfolder.Replace("'J'", "");
        s_objfolder = s_objfolder.Replace("'j'", "");
      }
      else if (s_event == "ShowTreeObject_Jobplan_On")
      {
        s_objfolder = s_objfolder + "-'j'";
      }
      else if (s_event == "ShowTreeObject_History_Off")
      {
        s_objfolder = s_objfolder.Replace("'H'", "");
        s_objfolder = s_objfolder.Replace("'h'", "");
      }
      else if (s_event == "ShowTreeObject_History_On")
      {
        s_objfolder = s_objfolder + "-'h'";
      }
      else if (s_event == "ShowTreeObject_Orders_Off")
      {
        s_objfolder = s_objfolder.Replace("'B'", "");
        s_objfolder = s_objfolder.Replace("'b'", "");
      }
      else if (s_event == "ShowTreeObject_Orders_On")
      {
        s_objfolder = s_objfolder + "-'b'";
      }
      obsql.obj_folders_current = s_objfolder;

      if (s_objfolder.Length > 0)
      {
        obsql.sql_textfolders = WELDEBEX.cJTGetDataLists.ObjFolders(this.activeconn, jtnode,
                                                      s_objfolder);
      }
      else
        obsql.sql_textfolders = "";
      // The struct copy must be stored back, or the change would be lost.
      objsqltexts[i_index] = obsql;
    }
    #endregion

    #region GetListConfigData
    /// <summary>
    /// Reads the listledetekster column definitions for a list mode and list name, in indeks order,
    /// and returns list SQL, table and accumulate flag. Only rows with kolonne "J" count. The first
    /// counted row gives the table, key field and accumulate flag. A listsql on that row is used
    /// with p_feltliste_p replaced by GetFieldList of the table. Otherwise SQL is assembled from
    /// the fields of rows on the same table. On error the outputs stay empty.
    /// </summary>
    public static void GetListConfigData(JTDBConn.cDBConn conn, string s_listmode,
      ref string s_listtype, out string s_listsql, out string s_objtab, 
      out string s_objacc, cNodeType jtnode, string s_event)
    {
      s_listsql = "";
      s_objtab = "";
      string s_objfelt = "";
      s_objacc = "";
      bool b_sqlfromconfig = false;
      bool b_firstrow = false;
      string s_retvalue = "OK";
      DataSet myds = new DataSet();
      int ik = 0;
      try
      {
        bool b_spesiell = false;

        string sFind =
            "select listnavn, indeks, overskrift_no, overskrift_en, overskrift_se, " +
            "overskrift_de, overskrift_es, overskrift_fr, kolonne, tabellnavn, feltnavn, " +
            "felttype, bredde, dspsql, listsql, akkumulert, sorteringsindeks, sorteringsretning, " +
            "defaultvalue, obligatorisk, validatetype, validatesql, lovtype, lovsql, maxlength, " +
            "ikonnavn, radindeks from listledetekster";
        string sObject =
            " listtype = '" + SQLValue(s_listmode) + "' and listnavn = '" + SQLValue(s_listtype) + "'";

        string sSort = " order by indeks";

        s_retvalue = conn.GetConfigDataSet(ref myds, "listledetekster",
                        "listledetekster", sFind, sObject, sSort, NordeNia.cStartData.ConfigType);
        if (s_retvalue != "OK")
          throw new JTDBConn.cDBException(s_retvalue);
        if (!b_spesiell)
          s_listsql = "";

        if (myds.Tables[0].Rows.Count > 0)
        {
          foreach(object orow in  myds.Tables[0].DefaultView)
          {
          DataRow dr = ((DataRowView)orow).Row;
          if (dr["kolonne"].ToString() == "J")
          {
            ik++;
            if (!b_firstrow)
            {             
              if (dr["tabellnavn"].ToString().Length > 0)
                s_objtab = dr["tabellnavn"].ToString();
              s_objfelt = dr["feltnavn"].ToString();
              string s_type = dr["felttype"].ToString();
              string s_dspsql = dr["dspsql"].ToString();
              s_objacc = dr["akkumulert"].ToString();

              if (!b_spesiell && dr["listsql"].ToString().Length > 0)
              {
                b_sqlfromconfig = true;
                s_listsql = dr["listsql"].ToString().Replace("p_feltliste_p", 
                    WELDEBEX.cJTGetDataLists.GetFieldList(s_objtab, null));
                s_listsql.Contains("p_feltliste");
              }
              b_firstrow = true;
            }
            if (!b_spesiell && !b_sqlfromconfig)
            {
              if (dr["tabellnavn"].ToString() == s_objtab)
              {
                string s_ks = dr["feltnavn"].ToString();
                // Example: rows (t119feil, objectid), (t119feil, navn) and (other, x) with key
                // field objectid give "select objectid,navn from t119feil where objectid =
                // p_objectid_p"; the trailing comma is cut below.
                s_listsql = s_listsql + s_ks + ",";
              }
            }
          }
          }
          if (!b_spesiell && !b_sqlfromconfig)
          {
            if (s_listsql.Length > 0)
            {
              s_listsql = s_listsql.Substring(0, s_listsql.Length - 1);
              s_listsql = "select " + s_listsql + " from " + s_objtab + " where " + s_objfelt +
                " = p_objectid_p";
            }
          }
        }
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ExceptionHandling(exc);
        errormessage = exc.Message;
      }
    }
    #endregion 
    #region GetSQLText
    /// <summary>
    /// Builds the cache key "NodeType-ObjectCategory-cat type". A "U" node at level i_eqlevel or
    /// deeper whose cat type does not start with LOV uses EQUIP; for example, UTSTYR, U, no cat
    /// type, level 4 with i_eqlevel 2 gives "UTSTYR-U-EQUIP". Returns the key only when it is
    /// cached and the side is Tree, or List with b_list set; otherwise null. ht_objsqltexts must
    /// exist, and GetConfigIndex creates it first.
    /// </summary>
    private static string GetSQLText(cNodeType jtnode, string sside)
    {
      string s_retval = null;

      string s_cattype = jtnode.ObjectCatType;
      if (s_cattype == null)
        s_cattype = "";
      if (jtnode.ObjectCategory == "U" && s_cattype.IndexOf("LOV") != 0 && jtnode.NodeLevel >= i_eqlevel)
      {
        s_cattype = "EQUIP";
      }
      string s_keyval = jtnode.NodeType + "-" + jtnode.ObjectCategory + "-" + s_cattype;

      if (ht_objsqltexts.ContainsKey(s_keyval))
      {
        HTValues htvalue = (HTValues)ht_objsqltexts[s_keyval];
        if (sside == "Tree" || (sside == "List" && htvalue.b_list))
        {
          int i_index = System.Convert.ToInt32(htvalue.i_index);
          s_retval = s_keyval;
        }
      }
      return s_retval;
    }
    #endregion 
    #region ObjFolders
    /// <summary>
    /// Turns a quoted folder-code string such as "'A'-'J'" into one SQL text. Each quoted code is
    /// looked up in jt_objsamlemapper into one DataSet table. The sql of every row whose modul
    /// passes CheckModule is joined with " union ". Nothing is built unless ShowObjFolders is set
    /// or the cat type is LOV_JOBB. Returns an empty string when nothing qualifies or on error.
    /// </summary>
    private static string ObjFolders(JTDBConn.cDBConn conn, cNodeType jtnode, string s_folders)
    {
      string s_retvalue = "OK";
      string s_retval = "";
      try
      {
        DataSet myds = new DataSet();
        int i_start = s_folders.IndexOf("'");
        while (i_start > -1)
        {
          string s_mysql = "NULL";
          int i_end = s_folders.IndexOf("'", i_start + 1);
          if (i_end > -1)
            s_mysql = s_folders.Substring(i_start + 1, i_end - (i_start + 1));
          s_retvalue = conn.GetDataSet(ref myds, "jt_objsamlemapper",
            "select sql, modul from jt_objsamlemapper where objtypeid = '" + SQLValue(s_mysql) + "'");
          if (s_retvalue != "OK")
            throw new JTDBConn.cDBException(s_retvalue);

          i_start = s_folders.IndexOf("'", i_end + 1);
        }
        bool b_first = true;
        if (myds.Tables.Count > 0 && myds.Tables[0].Rows.Count > 0)
        {
          if (NordeNia.cStartData.ShowObjFolders || jtnode.ObjectCatType == "LOV_JOBB")
          {
            foreach (DataRow drx in myds.Tables[0].Rows)
            {
              if (NordeNia.cStartData.CheckModule(drx["modul"].ToString()))
              {
                if (b_first)
                {
                  s_retval = drx["sql"].ToString();
                  b_first = false;
                }
                else
                {
                  s_retval = s_retval + " union " + drx["sql"].ToString();
                }
              }
            }
          }
        }
        myds.Dispose();
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ExceptionHandling(exc);
        errormessage = exc.Message;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ExceptionHandling(exc);
        errormessage = exc.Message;
      }
      return s_retval;
    }
    #endregion 
    #region GetConfigIndex
    /// <summary>
    /// Returns the objsqltexts index of the node's configuration and builds it on a cache miss. A
    /// List miss retries the Tree key. A build reads objektkonfig, trying category, level and type
    /// first, then level 1 with the same type, then the same two with type STD. When no row matches
    /// it falls back to built-in defaults by node type. List data from listledetekster is merged in
    /// for the List side or in expand mode.
    /// </summary>
    private static int GetConfigIndex(JTDBConn.cDBConn conn, cNodeType jtnode, string s_side, bool b_expandlistdata)
    {
      string s_retvalue = "OK";
      string s_htkey = null;
      string s_retval = null;
       
      bool b_found = false;
      bool b_expanddata = false;
      try
      {
        if (ht_objsqltexts == null)
          ht_objsqltexts = new Hashtable();

        s_htkey = GetSQLText(jtnode, s_side);
        if (s_htkey != null)
        {
          b_found = true;
          s_retval = s_htkey;
        }

        // With JTDebug "J" the configuration is read again on every call, but an entry that was
        // already found is not added again.
        if (s_htkey == null || (NordeNia.cStartData.JTDebug == "J"))
        {
          if (!b_found && s_side == "List")
          {
            s_htkey = GetSQLText(jtnode, "Tree");
            if (s_htkey != null)
            {
              b_found = true;
              s_retval = s_htkey;
            }
          }
          if (s_htkey == null || (NordeNia.cStartData.JTDebug == "J"))
          {
            ObjSQL objsql = new ObjSQL();
            ArrayList al_list = new ArrayList();
            string sNode = "DEFAULT";
            string sList_sql = "";
            if (objsqltexts == null)
              objsqltexts = new ArrayList();

            objsql.nodetype = jtnode.NodeType;
            objsql.category = jtnode.ObjectCategory;
            objsql.level = jtnode.NodeLevel;
            objsql.cat_type = jtnode.ObjectCatType;
            objsql.show_listobjects = "N";
            objsql.show_treeobjects = "J";
            objsql.show_objfolders = "N";
            objsql.show_code = "N";
            objsql.show_treeobjects_in_list = "J";
            objsql.show_listobjects_in_tree = "N";
            sNode = "DEFAULT";
            sList_sql = "";
            objsql.obj_table = "";
            objsql.treeobj_table = "objekter";
            objsql.obj_folders = "";
            objsql.sql_textfolders = "";

            try
            {
              string sSideCat = jtnode.ParentCategory;
              if (sSideCat == null || sSideCat.Length == 0)
                sSideCat = jtnode.ObjectCategory;

              bool b_groot = false;
              if (s_side == "List")
                b_groot = jtnode.IsRoot;

              if (!b_expanddata)
              {
                DataSet myds = new DataSet();
                string s_sql = "";

                string s_sok = jtnode.ObjectCategory.ToUpper();
                string s_sok2 = jtnode.ObjectCatType;
                if (s_sok2 != null)
                  s_sok2 = s_sok2.ToUpper();
               int i_niv = jtnode.NodeLevel;
  
                string s_find =
                    "select kategori, nivaa, navn, type, beskrivelse, viskode, vissummering, " +
                    "sum_text1, sum_sql1, sum_text2, sum_sql2, sum_text3, sum_sql3, " +
                    "sum_text4, sum_sql4, tresql, objekttabell, vistreobjekter, " +
                    "vislisteobjekteritre, ekstralisteobjekter, listenavn, samlemapper, listsql from objektkonfig";

                if (s_sok2 != null && s_sok2.Length > 0)
                {
                  // The equipment level threshold is set once, and only when CodePlanName is
                  // "EBL"; with NoOfEquipLevels 6 it becomes 3.
                  if (i_eqlevel == -1 && NordeNia.cStartData.CodePlanName == "EBL")
                  {
                    i_eqlevel = NordeNia.cStartData.NoOfEquipLevels - 3;
                  }

                  // Deep "U" equipment that is not a LOV type collapses to level 1 and type EQUIP,
                  // so all such levels share one objektkonfig row.
                  if (s_sok == "U" && s_sok2.IndexOf("LOV") != 0 && i_niv >= i_eqlevel)
                  {
                    i_niv = 1;
                    s_sok2 = "EQUIP";

                    objsql.cat_type = s_sok2;
                  }

                  s_sql = s_find + " where kategori = '" + SQLValue(s_sok) + "' and nivaa = " + i_niv.ToString() + " and type = '" + SQLValue(s_sok2) + "'";
                  s_retvalue = conn.GetDataSet(ref myds, "objektkonfig", s_sql);
                  if (s_retvalue != "OK")
                    throw new JTDBConn.cDBException(s_retvalue);
                  if (myds.Tables["objektkonfig"].Rows.Count == 0)
                  {
                    s_sql = s_find + " where kategori = '" + SQLValue(s_sok) + "' and nivaa = 1 and type = '" + SQLValue(s_sok2) + "'";
                    s_retvalue = conn.GetDataSet(ref myds, "objektkonfig", s_sql);
                    if (s_retvalue != "OK")
                      throw new JTDBConn.cDBException(s_retvalue);
                  }
                }

                // With no type-specific row, the STD type is tried at the node's level and then at
                // level 1.
                if (myds == null || myds.Tables.Count == 0 || myds.Tables["objektkonfig"].Rows.Count == 0)
                {
                  s_sql = s_find + " where kategori = '" + SQLValue(s_sok) + "' and nivaa = " + i_niv.ToString() + " and type = 'STD'";
                  s_retvalue = conn.GetDataSet(ref myds, "objektkonfig", s_sql);
                  if (s_retvalue != "OK")
                    throw new JTDBConn.cDBException(s_retvalue);
                  if (myds.Tables["objektkonfig"].Rows.Count == 0)
                  {
                    s_sql = s_find + " where kategori = '" + SQLValue(s_sok) + "' and nivaa = 1 and type = 'STD'";
                    s_retvalue = conn.GetDataSet(ref myds, "objektkonfig", s_sql);
                    if (s_retvalue != "OK")
                      throw new JTDBConn.cDBException(s_retvalue);
                  }
                }

                // Only the first matching row is used; a non-empty samlemapper turns summary
                // folders on.
                if (myds.Tables["objektkonfig"].Rows.Count > 0)
                {
                  sNode = myds.Tables["objektkonfig"].Rows[0]["tresql"].ToString();
                  sList_sql = myds.Tables["objektkonfig"].Rows[0]["listsql"].ToString();
                  objsql.show_treeobjects_in_list = myds.Tables["objektkonfig"].Rows[0]["vistreobjekter"].ToString();
                  objsql.show_listobjects_in_tree = myds.Tables["objektkonfig"].Rows[0]["vislisteobjekteritre"].ToString();
                  objsql.show_listobjects = myds.Tables["objektkonfig"].Rows[0]["ekstralisteobjekter"].ToString();
                  objsql.show_code = myds.Tables["objektkonfig"].Rows[0]["viskode"].ToString();
                  objsql.obj_folders = myds.Tables["objektkonfig"].Rows[0]["samlemapper"].ToString();
                  if (objsql.obj_folders.Length > 0)
                    objsql.show_objfolders = "J";

                  objsql.list_name = myds.Tables["objektkonfig"].Rows[0]["listenavn"].ToString();
                  objsql.obj_table = myds.Tables["objektkonfig"].Rows[0]["objekttabell"].ToString();
                  objsql.treeobj_table = myds.Tables["objektkonfig"].Rows[0]["objekttabell"].ToString();
                  objsql.fromconfigtable = "objektkonfig";
                }
                else
                {
                  sNode = "DEFAULT";
                  objsql.show_treeobjects_in_list = "J";
                  objsql.show_listobjects_in_tree = "N";
                  objsql.obj_folders = "";
                  objsql.list_name = "";  
                  if (jtnode.NodeType == "OBJEKTER" || jtnode.NodeType == "UTSTYR" || jtnode.NodeType == "BRUKERE")
                  {
                    objsql.show_listobjects = "N";
                  }
                  else if (jtnode.NodeType == "OBJFOLDERS")
                  {
                    objsql.obj_table = "";
                    objsql.treeobj_table = "";
                    objsql.show_listobjects = "J";
                  }
                  else
                  {
                    objsql.obj_table = "";
                    objsql.show_listobjects = "J";
                  }
                }

                // Without a configured tree query, UTSTYR nodes get built-in SQL for children by
                // parent_objid. Area restrictions are skipped when the area SQL is "1 = 1".
                // Non-admins do not see status P, with a null status counted as 'A'. U and ADM
                // order by k1 to k10 and other categories by navn.
                if (sNode.Length == 0 || sNode == "DEFAULT")
                {
                 if (jtnode.NodeType == "UTSTYR")
                  {
                    string s_wh = NordeNia.cStartData.GetValidAreaSQL(true);
                    if (s_wh.Length > 0 && s_wh != "1 = 1")
                      s_wh = " and (kategori <> 'U' or  (" + s_wh + "))";

                    string s_ord = "order by k1, k2, k3, k4, k5, k6, k7, k8, k9, k10";
                    if (jtnode.ObjectCategory != "U" && jtnode.ObjectCategory != "ADM")
                      s_ord = "order by navn";

                    string s_wh2 = "";
                    if (!NordeNia.cStartData.CheckIfAdmin())
                      s_wh2 = " and " + NordeNia.gardetoDBC.gardetoNvl("status", "'A'") + " <> 'P' ";

                    sNode =
"select u.objid, u.parent_objid, u.kategori, u.navn, u.nivaa,u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, u.image_id, u.utstyr_k, u.individoppf, u.fysiskutstyr, u.status, u.endret_dato, " +
"case when exists (select 1 from t243individ where funksjon_objectid = u.objid) then (select ut1.beskrivelse_" + NordeNia.cStartData.LangSuffix + " from t77utstyr_type ut1,t243individ ind1 where ut1.kategori = 'C' and ut1.utstyr_k = ind1.utstyr_k and ind1.funksjon_objectid = u.objid) when u.utstyr_k is not null then (select ut1.beskrivelse_" + NordeNia.cStartData.LangSuffix + " from t77utstyr_type ut1 where ut1.kategori = u.kategori and ut1.utstyr_k = u.utstyr_k) when u.objgrp_code is not null and u.objgrp_type is null then (select " + NordeNia.gardetoDBC.gardetoNvl("o.description_" + NordeNia.cStartData.LangSuffix, "description") + " from objgrp o where o.objgrp_code = u.objgrp_code) when u.objgrp_code is not null and u.objgrp_type is not null then (select " + NordeNia.gardetoDBC.gardetoNvl("o.description_" + NordeNia.cStartData.LangSuffix, "description") + " from objgrptype o where o.objgrp_code = u.objgrp_code and o.objgrp_type = u.objgrp_type) else (select h.ledetekst_" + NordeNia.cStartData.LangSuffix + " from t200obj_hier h where h.kategori = u.kategori and h.nivaa = u.nivaa) end as isyobjecttypename from utstyr u where parent_objid = p_objectid_p " + s_wh2 + s_wh + s_ord;

                    // For physical equipment (IsPhysicalEquipment "J"), an extra query loads the
                    // individ rows under the individ tied to this function, except for LOV_U and
                    // LOV_U_U.
                    if (jtnode.NodeLevel != -99 && jtnode.IsPhysicalEquipment.ToUpper() == "J")
                    {
                      if (jtnode.ObjectCatType != "LOV_U" && jtnode.ObjectCatType != "LOV_U_U")
                      {
                        string s_indsql = "select objectid, navn, status, kategori, parent_objectid, " +
                          "funksjon_objectid, utstyr_k, fabrikat, type_bet, status_k, serienr from " +
                          "t243individ where parent_objectid in (select objectid from " +
                          "t243individ where funksjon_objectid = p_objectid_p) " +
                          "order by utstyr_k";
                        OneSQL onesql = new OneSQL();
                        onesql.s_sql = s_indsql;
                        onesql.s_table = "t243individ";
                        al_list.Add(onesql);
                      }
                    }
                    // Forms from t253skjema are added for most nodes. The database owner sees them
                    // all, and other users only when their t11bruker maledata is set and not
                    // 'Ingen'.
                    if (jtnode.NodeLevel != -99 && jtnode.ObjectCatType != "LOV_U" && 
                      jtnode.ObjectCatType != "LOV_U_U" && jtnode.ObjectCatType != "LOV_DAM")
                    {
                      string s_skjsql = string.Empty;
                      if (NordeNia.cStartData.JTUser.ToUpper() == NordeNia.cStartData.DBOwner.ToUpper())
                      {
                        s_skjsql = "select skjemaid, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, " +
                          "hoyde, bredde, bilde, strekk_bilde, objid, 'Egendefinert skjema' as isyobjecttypename from t253skjema where skjemaid in " +
                          "(select skjemaid from t253skjema where objid = p_objectid_p) order by 1";
                      }
                      else
                      {
                        s_skjsql = "select skjemaid, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, " +
                          "hoyde, bredde, bilde, strekk_bilde, objid, 'Egendefinert skjema' as isyobjecttypename from t253skjema where skjemaid in " +
                          "(select skjemaid from t253skjema where objid = p_objectid_p) and exists(select '1' from t11bruker where maledata <>'Ingen' and maledata is not null and brukerid = '" + SQLValue(NordeNia.cStartData.JTUser) + "') order by 1";
                      }
                      OneSQL onesql = new OneSQL();
                      onesql.s_sql = s_skjsql;
                      onesql.s_table = "t253skjema";
                      al_list.Add(onesql);
                    }
                    objsql.treeobj_table = "utstyr";
                  }
                  else if (jtnode.NodeType == "SHORTCUT" && jtnode.ObjectCategory == "U")
                  {
                    // The user's shortcuts for the category are listed, ordered by the k column
                    // that matches each row's nivaa and then by navn.
                    sNode =
                      "select objid, parent_objid, kategori, navn, nivaa,k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, " +
                      "image_id, utstyr_k, individoppf, fysiskutstyr, status, endret_dato " +
                      "from utstyr where objid in (select objectid from user_shortcuts " +
                      "where userid = '" + 
                      SQLValue(NordeNia.cStartData.JTUser) + "' and kategori = '" + SQLValue(jtnode.ObjectCategory) + "') order by " +
                      "case when nivaa = 1 then k1 when nivaa = 2 then k2 when nivaa = 3 then k3 when nivaa = 4 then k4 " +
                      "when nivaa = 5 then k5 when nivaa = 6 then k6 " +
                      "when nivaa = 7 then k7 when nivaa = 8 then k8 " +
                      "when nivaa = 9 then k9 when nivaa = 10 then k10 end, navn";
                  }
                }
                else
                {
                  if (sNode.Contains("valid_objects"))
                  {
                    int i_wh = sNode.IndexOf("valid_objects");
                    string s_tab = "";
                    if (i_wh > 0 && sNode.Substring(i_wh - 1, 1) == ".")
                    {
                      for (int ii = 2; ii < 10; ii++)
                      {
                        if (i_wh - ii > 0)
                        {
                          string s_c = sNode.Substring(i_wh - ii, 1);
                          if (s_c != " ")
                            s_tab = s_c + s_tab;
                          else
                            break;
                        }
                      }
                    }

                    sNode = sNode.Replace(s_tab + "valid_objects_jp", "1=1");
                    sNode = sNode.Replace(s_tab + "valid_objects_tilst", "1=1");
                    sNode = sNode.Replace(s_tab + "valid_objects_rcm", "1=1");
                    sNode = sNode.Replace(s_tab + "valid_objects", "1=1");
                  }
                  // Configured tree SQL has its area and ADM-area tokens filled here. No ADM codes
                  // gives (1 = 0), which matches no rows.
                  if (sNode.IndexOf("valid_areas") > -1)
                  {
                    string s_area = NordeNia.cStartData.GetValidAreaSQL(true);
                    sNode = sNode.Replace("valid_areas", s_area);
                  }
                  if (sNode.IndexOf("valid_admareas") > -1)
                  {
                    string s_ad = NordeNia.cStartData.ValidAreaCodes("ADM");
                    string s_ado = "";
                    if (s_ad.Length == 0)
                      s_ado = "(1 = 0)";
                    else
                      s_ado = "(" + s_ad + ") ";
                    sNode = sNode.Replace("valid_admareas", s_ado);
                  }
                }

                // User-query nodes always show list objects and never summary folders.
                if (jtnode.NodeType == "USERQUERY")
                {
                  objsql.show_listobjects = "J";
                  objsql.obj_folders = "";
                }
              }
            }
            catch (JTDBConn.cDBException exc)
            {
              if (showerror)
                JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
              errormessage = exc.JTMessage;
            }

            

            // The main tree query is added after any extra queries, so it always runs last;
            // listsql, when present, becomes the single list query.
            if (!b_expanddata)
            {
              objsql.sql_textfolders = ObjFolders(conn, jtnode, objsql.obj_folders);
              objsql.obj_folders_current = objsql.obj_folders;
              OneSQL onesql = new OneSQL();
              onesql.s_sql = sNode;
              onesql.s_table = objsql.treeobj_table;
              al_list.Add(onesql);
              objsql.tree_sql = al_list;

              if (sList_sql.Length > 0)
              {
                ArrayList al_list2 = new ArrayList();
                OneSQL onesql1 = new OneSQL();
                onesql1.s_sql = sList_sql;
                onesql1.s_table = objsql.treeobj_table;
                al_list2.Add(onesql1);
                objsql.list_sql = al_list2;
              }
            }

            // New configurations are added once under the key built from the stored fields, and
            // that key is returned.
            if (!b_found)
            {
              int i_idx = objsqltexts.Add(objsql);

              HTValues ht_values = new HTValues();
              ht_values.i_index = i_idx;
              ht_values.b_list = false;

              ht_objsqltexts.Add(objsql.nodetype + "-" + objsql.category + "-" + objsql.cat_type, ht_values);
              s_htkey = objsql.nodetype + "-" + objsql.category + "-" + objsql.cat_type;
              b_found = true;
              s_retval = s_htkey;
            }
          }
          // The non-short-circuit | gives the same result as || here, because both sides are plain
          // bools.
          if (s_side == "List" | b_expandlistdata)
          {
            ObjSQL objsql = (ObjSQL)objsqltexts[((HTValues)ht_objsqltexts[s_retval]).i_index];

            string s_listname = "";
            // The list name falls back to the category. listledetekster then supplies list SQL
            // only when no list query exists, and overrides only the table name when exactly one
            // exists; with more than one the list is left as it is.
            if (objsql.list_name != null && objsql.list_name.Length > 0)
              s_listname = objsql.list_name;
            else
              s_listname = jtnode.ObjectCategory;

            string s_listmode = "FOLDER";
            string s_listsql = "";
            string s_accn = "";
            string s_tabn = "";
            GetListConfigData(conn, s_listmode, ref s_listname,
              out s_listsql, out s_tabn, out s_accn, jtnode, null);
            if (objsql.list_sql == null)
              objsql.list_sql = new ArrayList();
            if (objsql.list_sql.Count == 0)
            {
              OneSQL onel = new OneSQL();
              onel.s_sql = s_listsql;
              onel.s_table = s_tabn;

              objsql.list_sql.Add(onel);
            }
            else if (objsql.list_sql.Count == 1)
            {
              OneSQL onel = (OneSQL)objsql.list_sql[0];
              if (s_tabn.Length > 0)
                onel.s_table = s_tabn;

              objsql.list_sql[0] = onel;
            }
            objsql.obj_acc = s_accn;
            objsql.listdata = true;
            objsql.list_name = s_listname;
            // The modified struct copy is written back to the same index.
            objsqltexts[((HTValues)ht_objsqltexts[s_retval]).i_index] = objsql;            
          }

        }
      }
      catch (JTDBConn.cDBException exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ShowMessage(exc.JTMessage);
        errormessage = exc.JTMessage;
      }
      catch (Exception exc)
      {
        if (showerror)
          JTUserMessage.cUserMessage.ExceptionHandling(exc);
        errormessage = exc.Message;
      }
      // This read is outside the try, so a failure before any key was set shows up to the caller
      // as an exception rather than through errormessage.
      return ((HTValues)ht_objsqltexts[s_retval]).i_index;
    }
    #endregion 

    #region GetShowCode
    /// <summary>
    /// Returns the viskode flag of the node's Tree configuration, loading it first if needed; "N"
    /// when the index is out of range.
    /// </summary>
    public static string GetShowCode(JTDBConn.cDBConn conn, cNodeType jtnode)
    {
      int i_index = GetConfigIndex(conn, jtnode, "Tree", false);
      if (i_index > -1 && objsqltexts.Count > i_index)
        return ((ObjSQL)objsqltexts[i_index]).show_code;
      else
        return "N";
    }
    #endregion 
    #region GetRCMParentWhere

    /// <summary>
    /// Combines the RCM parent codes from GetRCMParentCodes into an AND condition, in parentheses.
    /// Example: object 7 and function F1 give "(parent_objectid = 7 and funksjon = 'F1')". The
    /// object id is inserted without quotes. With no codes the result is "(1 = 0)", so the query
    /// matches nothing.
    /// </summary>
    private static string GetRCMParentWhere(JTDBConn.cDBConn conn, cNodeType jtnode)
    {
      string s_func = "";
      string s_funkfeil = "";
      string s_feilmode = "";
      string s_feilarsak = "";
      string s_objectid = "";
      string s_where = "";
      
      WELDEBEX.cObject.GetRCMParentCodes(conn, jtnode, ref s_func, ref s_funkfeil, 
            ref s_feilmode, ref s_feilarsak, ref s_objectid);

      if (s_objectid.Length > 0)
        s_where = "parent_objectid = " + s_objectid;

      if (s_func.Length > 0)
      {
        if (s_where.Length > 0)
          s_where = s_where + " and funksjon = '" + SQLValue(s_func) + "'";
        else
          s_where = "funksjon = '" + SQLValue(s_func) + "'";
      }
      if (s_funkfeil.Length > 0)
      {
        if (s_where.Length > 0)
          s_where = s_where + " and funkfeil = '" + SQLValue(s_funkfeil) + "'";
        else
          s_where = "funkfeil = '" + SQLValue(s_funkfeil) + "'";
      }
      if (s_feilmode.Length > 0)
      {
        if (s_where.Length > 0)
          s_where = s_where + " and feilmode = '" + SQLValue(s_feilmode) + "'";
        else
          s_where = "feilmode = '" + SQLValue(s_feilmode) + "'";
      }
      if (s_feilarsak.Length > 0)
      {
        if (s_where.Length > 0)
          s_where = s_where + " and feilaarsak = '" + SQLValue(s_feilarsak) + "'";
        else
          s_where = "feilaarsak = '" + SQLValue(s_feilarsak) + "'";
      }
      
      if (s_where.Length > 0)
        return "(" + s_where + ")";
      else
        return "(1 = 0)";
    }
    #endregion
    
    #region GetFieldList
    /// <summary>
    /// Maps a table name or category code to a select column list. Table names are matched by
    /// case-insensitive substring and categories by exact code; the first match in this order wins,
    /// so more specific table names are tested before the broad "utstyr" test. Unknown or null
    /// input gives " 0 as objectid ". s_table is not consulted.
    /// </summary>
    private static string GetFieldList(string s_cat, string s_table)
    {
      if (s_cat != null)
      {
        if (s_cat.ToLower().IndexOf("t119feil") > -1 || s_cat == "F" || s_cat == "A")
          return WELDEBEX.cDefect.DefectFields;
        else
          if (s_cat.ToLower().IndexOf("t24jobb_historikk") > -1 || s_cat == "J" || s_cat == "HISTORY")
            return WELDEBEX.cJob.JobFields;
          else
            if (s_cat.ToLower().IndexOf("t100jobbplan") > -1 || s_cat == "JP")
              return WELDEBEX.cJobPlanRow.JobPlanFields;
            else
              if (s_cat.ToLower().IndexOf("t29jobb_spesifikasjon") > -1 || s_cat == "JS" || s_cat == "JOBSPEC")
                return WELDEBEX.cJobSpes.JobSpesFields;
              else
                if (s_cat.ToLower().IndexOf("utstyr") > -1 || s_cat == "U" || s_cat == "ADM" ||
                  s_cat == "DP")
                  return WELDEBEX.cEquipment.EquipmentFields;
                else
                  if (s_cat.ToLower().IndexOf("t09bestilling") > -1 || s_cat == "ANMODN" || s_cat == "BESTORDER")
                    return WELDEBEX.cRelTables.Fields_t09bestilling;
                  else
                    if (s_cat.ToLower().IndexOf("t09behovsmelding") > -1 || s_cat == "BEHOV")
                      return WELDEBEX.cRequirement.Fields_t09behovsmelding;
                    else
                      if (s_cat.ToLower().IndexOf("t160tilstander") > -1 || s_cat == "T" || s_cat == "MALEPKT")
                        return WELDEBEX.cRelTables.Fields_t160tilstander;
                      else
                        if (s_cat.ToLower().IndexOf("t11bruker") > -1 || s_cat == "BRUKERE" || s_cat == "P")
                          return " brukerid, navn, passord, stilling, avdeling, telefon, status, telefax, epost, rol_sup, rol_kod, rol_inns, utstyr, lager, jobspes, jobordre, feilrapp, palegg, budsjett, avtale, laas, dokument, korrespond, okonomi, rol_rut, rcm, type, profil, avvik, support, prosjekt, timereg, miljo, bestilling, media, createjob_priv, planjob_priv, closejob_priv, movejob_priv, permitstart_priv, permitend_priv, sprak, osauthent, dok_sjekkut_sti,objectid, userimage, brukerrolle, maledata, jtcolors, panelsetup, arkiv, prk,eba, utleie, cad, energi, nokkelreg, renhold, tilstandsreg, vedlikehold, dbuserid ";
                        else
                          if (s_cat.ToLower().IndexOf("t142mottak") > -1 || s_cat.StartsWith("MOTTAK"))
                            return WELDEBEX.cRelTables.Fields_t142mottak;
                          else
                            return " 0 as objectid ";
      }
      else
        return " 0 as objectid ";
    }

    #endregion 
    #region GetParentLevelCodes
    
    /// <summary>
    /// Builds a condition on the node's equipment path columns k1 up to kN, where N is NodeLevel
    /// (at most 10), using GetEquipmentPath. A missing key compares with '.'. Example: level 2 with
    /// k1 A and k2 B gives "(k1 = 'A' and k2 = 'B' and nivaa &gt; 0)". Under "EBL" the level floor
    /// is NoOfEquipLevels - 6 instead of 0. Any error silently returns " 1 = 1 ".
    /// </summary>
    private static string GetParentLevelCodes(JTDBConn.cDBConn conn, cNodeType jtnode)
    {
      
      string s_retvalue = " 1 = 1 ";
      try
      {
          string s_objpath = "";
          System.Collections.Hashtable ht = cCommonSQL.GetEquipmentPath(conn, jtnode.NodeCode, ref s_objpath);

          int ii = jtnode.NodeLevel;
          string s_organisasjon = "";
          if (ii > 0)
          {
            if (ht.ContainsKey("k1"))
              s_organisasjon = "k1 = '" + SQLValue(ht["k1"].ToString()) + "'";
            else
              s_organisasjon = "k1 = '.'";
          }
          if (ii > 1)
          {
            if (ht.ContainsKey("k2"))
              s_organisasjon = s_organisasjon + " and k2 = '" + SQLValue(ht["k2"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k2 = '.'";
          }
          if (ii > 2)
          {
            if (ht.ContainsKey("k3"))
              s_organisasjon = s_organisasjon + " and k3 = '" + SQLValue(ht["k3"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k3 = '.'";
          }
          if (ii > 3)
          {
            if (ht.ContainsKey("k4"))
              s_organisasjon = s_organisasjon + " and k4 = '" + SQLValue(ht["k4"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k4 = '.'";
          }
          if (ii > 4)
          {
            if (ht.ContainsKey("k5"))
              s_organisasjon = s_organisasjon + " and k5 = '" + SQLValue(ht["k5"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k5 = '.'";
          }
          if (ii > 5)
          {
            if (ht.ContainsKey("k6"))
              s_organisasjon = s_organisasjon + " and k6 = '" + SQLValue(ht["k6"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k6 = '.'";
          }
          if (ii > 6)
          {
            if (ht.ContainsKey("k7"))
              s_organisasjon = s_organisasjon + " and k7 = '" + SQLValue(ht["k7"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k7 = '.'";
          }
          if (ii > 7)
          {
            if (ht.ContainsKey("k8"))
              s_organisasjon = s_organisasjon + " and k8 = '" + SQLValue(ht["k8"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k8 = '.'";
          }
          if (ii > 8)
          {
            if (ht.ContainsKey("k9"))
              s_organisasjon = s_organisasjon + " and k9 = '" + SQLValue(ht["k9"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k9 = '.'";
          }
          if (ii > 9)
          {
            if (ht.ContainsKey("k10"))
              s_organisasjon = s_organisasjon + " and k10 = '" + SQLValue(ht["k10"].ToString()) + "'";
            else
              s_organisasjon = s_organisasjon + " and k10 = '.'";
          }
          if (NordeNia.cStartData.CodePlanName == "EBL")
          {
            s_retvalue = "(" + s_organisasjon + " and nivaa > " + (NordeNia.cStartData.NoOfEquipLevels - 6).ToString() + ")";
          }
          else
          {
            s_retvalue = "(" + s_organisasjon + " and nivaa > 0)";
          }
      }
      catch(JTDBConn.cDBException)
      {
      }
      catch(Exception)
      {
      }
      return s_retvalue;
    }
    #endregion
    
    #region GetOrderBy
    /// <summary>
    /// Turns every {column} in a caption into an order by list. For example, "{k1} - {navn}" gives
    /// " order by k1, navn", where Substring(2) drops the leading ", ". With no braces the result
    /// is an empty string.
    /// </summary>
    public static string GetOrderBy(string s_cc)
    {
      string s_sort = "";
      string s_wrk = s_cc;
      bool b_an = true;
      while (b_an)
      {
        int i_ipos = s_wrk.IndexOf("{");
        int i_cpos = s_wrk.IndexOf("}");
        if (i_ipos > -1 && i_cpos > -1 && i_cpos > i_ipos)
        {
          string s_txt = s_wrk.Substring(i_ipos + 1, i_cpos - i_ipos - 1);
          s_sort = s_sort + ", " + s_txt;
        }
        else
         b_an = false;

        s_wrk = s_wrk.Substring(i_cpos + 1);
      }
      if (s_sort.Length > 0)
      {
        return " order by " + s_sort.Substring(2);
      }
      else
        return "";
    }
    #endregion 
    #region ParseSelectStmt
    /// <summary>
    /// Fills {field} placeholders from the node's data row and node code.
    /// </summary>
    public static string ParseSelectStmt(cNodeType jtnode, string s_sql, string s_caption)
    {
      return ParseSelectStmt((DataRow)jtnode.NodeRow, (string)jtnode.NodeCode,
        s_sql, s_caption);
    }
    public static string ParseSelectStmt(DataRow dr, string s_nodecode, string s_sql, string s_caption)
    { return ParseSelectStmt(dr, s_nodecode, s_sql, s_caption, false); }
    /// <summary>
    /// Fills each {name} in turn. A column of the same name in dr gives the value. Otherwise the
    /// next "-&gt;" part of s_nodecode is taken, left to right. With no code the default is "0", or
    /// "" for a quoted '{name}', or "%" for a quoted one when b_usedefaultall is set. Example: "a =
    /// {x} and b = '{y}'" with code "5-&gt;AB" gives "a = 5 and b = 'AB'".
    /// </summary>
    public static string ParseSelectStmt(DataRow dr, string s_nodecode, string s_sql, string s_caption, bool b_usedefaultall)
    {
      string s_statement = s_sql;

      // Park privilege tokens are replaced first, so their text never takes part in brace parsing.
      s_statement = SetPrivilegiesForParkObjects(s_statement);
      bool b_more = true;
      int i_pos = 0;
      int i_size = s_statement.Length;
      string s_code = s_nodecode;
      while (b_more)
      {
        if (s_statement.Contains("{") && s_statement.Contains("}"))
        {
          if (s_statement.Length > i_pos)
          {
            int i_start = s_statement.IndexOf("{", i_pos);
            if (i_start > -1)
            {
              i_pos = s_statement.IndexOf("}", i_start);

              if (i_pos > i_start + 1)
              {
                string s_txt = s_statement.Substring(i_start + 1, i_pos - i_start - 1);
                string s_value = "0";
                if (s_statement.Contains("'{" + s_txt + "}'"))
                {
                  s_value = "";
                  if (b_usedefaultall)
                    s_value = "%";
                }
                if (dr != null && dr.Table.Columns.Contains(s_txt))
                  s_value = dr[s_txt].ToString();
                else if (s_code != null && s_code.Length > 0)
                {
                  int i_nodepk = s_code.IndexOf("->");
                  if (i_nodepk > -1)
                  {
                    s_value = s_code.Substring(0, i_nodepk);
                    if (s_code.Length > i_nodepk + 2)
                      s_code = s_code.Substring(i_nodepk + 2);
                    else
                      s_code = "%";
                      
                  }
                  else
                    s_value = s_code;
                }

                // A quote before the brace means the value is already inside a literal and is only
                // escaped. Otherwise integers go in bare and other values are quoted. Replace
                // changes every copy of the same placeholder at once.
                if (i_start > 1 && s_statement.Substring(i_start - 1, 1) == "'")
                  s_statement = s_statement.Replace("{" + s_txt + "}", SQLValue(s_value));
                else if (NordeNia.cFunctions.IsIntegerNumber(s_value))
                  s_statement = s_statement.Replace("{" + s_txt + "}", s_value);
                else
                  s_statement = s_statement.Replace("{" + s_txt + "}", "'" + SQLValue(s_value) + "'");

                // The scan position moves by the length change, so the search continues just after
                // the inserted value.
                i_pos = i_pos + s_statement.Length - i_size;
                i_size = s_statement.Length;
              }
              else
                b_more = false;
              if (s_statement.Length <= (i_pos + 1))
                b_more = false;
            }
            else
              b_more = false;
          }
          else
            b_more = false;
        }
        else
          b_more = false;
          
      }

      // A caption adds an order by only when the statement has none and has no join, and _lang
      // columns get the user's language suffix.
      if (s_caption != null && s_caption.Length > 0)
      {
        if (!s_statement.Contains("order by") && !s_statement.ToLower().Contains(" join "))
          s_statement = s_statement + WELDEBEX.cJTGetDataLists.GetOrderBy(s_caption).Replace(
            "_lang", "_" + NordeNia.cStartData.LangSuffix);
      }
        return s_statement;
    }
    #endregion 
    #region ReplaceSQLText
    /// <summary>
    /// Fills placeholders without tree-mode area rules.
    /// </summary>
    public static string ReplaceSQLText(JTDBConn.cDBConn conn, string s_sql_in, string s_objin,
      string s_objowner, string s_cat, cNodeType jtnode)
    {
      return ReplaceSQLText(conn, s_sql_in, s_objin, s_objowner, s_cat, jtnode, false);
    }
    
    /// <summary>
    /// Substitutes every runtime placeholder in a query: object id, level code, RCM and
    /// equipment-level conditions, year and period, user fields, date, owner, field list, and the
    /// privilege and area tokens. It finishes with ParseSelectStmt on the node row. The placeholder
    /// style is chosen once per statement. Any "{_" selects {_x_}, any other "{" selects {x}, and
    /// otherwise p_x_p is used. A statement holding a single {column} therefore has no p_x_p tokens
    /// replaced.
    /// </summary>
    public static string ReplaceSQLText(JTDBConn.cDBConn conn, string s_sql_in, string s_objin,
        string s_objowner, string s_cat, cNodeType jtnode, bool b_fromtree)
    {
      string s_objkod = s_objin;
      // For RCM, GROV and ROS* categories, object codes 55, 67 and 68 are replaced by 50 for
      // p_objectid_p only; ParseSelectStmt still gets the original code.
      if (s_cat == "RCM" || s_cat == "GROV" || (s_cat != null && s_cat.StartsWith("ROS")))
      {
        if (s_objin == "55" || s_objin == "67" || s_objin == "68")
          s_objkod = "50";
      }
      string s_objacc = "";
      string sMySQL = s_sql_in;

      string s_pfix = "p_";
      string s_psfix = "_p";
      if (sMySQL.IndexOf("{_") > -1)
      {
        s_pfix = "{_";
        s_psfix = "_}";
      }
      else if (sMySQL.IndexOf("{") > -1)
      {
        s_pfix = "{";
        s_psfix = "}";
      }

      try
      {
        // Takes the first word after " from " as the main table, e.g. "t119feil" from "select *
        // from t119feil r where", and GetFieldList uses it. TrimStart with an empty array trims
        // whitespace.
        int i_pos = sMySQL.IndexOf(" from ");
        if (i_pos > -1)
        {
          string s_wrk = sMySQL.Substring(i_pos + 5).TrimStart(new char[0]);
          int i_end = s_wrk.IndexOf(" ");
          if (i_end > -1)
            s_objacc = s_wrk.Substring(0, i_end).Trim();
        }

      }
      catch
      { }

      if (sMySQL.Contains("check_dok_priv"))
      {
        string s_dokpriv = "";
        if (NordeNia.cStartData.CheckModule("DOKUMENT_AVANSERT"))
          s_dokpriv = " and (jobt_dbpk.dok_priv_les(objectid, '" + NordeNia.cStartData.MyDepartment + "', " +
            "'" + NordeNia.cStartData.JTUser + "') = 1 or reg_som <> 'Dokument')";

        sMySQL = sMySQL.Replace("check_dok_priv", s_dokpriv);

      }

      sMySQL = sMySQL.Replace("_lang", "_" + NordeNia.cStartData.LangSuffix);
      string s_objid = s_objkod;
      // An empty object id becomes "0", or an empty string when the template quotes the token.
      if (s_objid == null || s_objid.Length == 0)
      {
        s_objid = "0";
        if (sMySQL.Contains("'" + s_pfix + "objectid" + s_psfix + "'"))
          s_objid = "";
      }

      // SQLReplace quotes the value by its position in the text. A null LevelCode skips the kode
      // token, and a null owner removes the profilid token.
      sMySQL = SQLReplace(sMySQL, s_pfix + "objectid" + s_psfix, s_objid);
      if (jtnode != null && jtnode.LevelCode != null)
        sMySQL = SQLReplace(sMySQL, s_pfix + "kode" + s_psfix, jtnode.LevelCode);

      if (jtnode != null && sMySQL.IndexOf(s_pfix + "rcmparentcodes" + s_psfix) > -1)
        sMySQL = sMySQL.Replace(s_pfix + "rcmparentcodes" + s_psfix, GetRCMParentWhere(conn, jtnode));

      if (jtnode != null && sMySQL.IndexOf(s_pfix + "equiplevelcode" + s_psfix) > -1)
        sMySQL = sMySQL.Replace(s_pfix + "equiplevelcode" + s_psfix, GetParentLevelCodes(conn, jtnode));

      if (jtnode != null)
      {
        // A year or period of "0" or empty drops the whole comparison to 1=1, so the list is not
        // filtered on it.
        if (sMySQL.IndexOf("oko_aar = " + s_pfix + "aar" + s_psfix) > -1)
        {
          if (jtnode.NodeProperty1 != null && jtnode.NodeProperty1.Length > 0 &&
            jtnode.NodeProperty1 != "0")
            sMySQL = SQLReplace(sMySQL, s_pfix + "aar" + s_psfix, jtnode.NodeProperty1);
          else
            sMySQL = sMySQL.Replace("oko_aar = " + s_pfix + "aar" + s_psfix, "1=1");
        }
        if (sMySQL.IndexOf("oko_periode = " + s_pfix + "periode" + s_psfix) > -1)
        {
          if (jtnode.NodeProperty2 != null && jtnode.NodeProperty2.Length > 0 &&
            jtnode.NodeProperty2 != "0")
            sMySQL = SQLReplace(sMySQL, s_pfix + "periode" + s_psfix, jtnode.NodeProperty2);
          else
            sMySQL = sMySQL.Replace("oko_periode = " + s_pfix + "periode" + s_psfix, "1=1");
        }
      }
      // These user values go in with plain Replace, with no quoting or escaping, so the template
      // must supply any quotes around them.
      sMySQL = sMySQL.Replace(s_pfix + "userid" + s_psfix, NordeNia.cStartData.JTUser);
      sMySQL = sMySQL.Replace(s_pfix + "username" + s_psfix, NordeNia.cStartData.MyName);
      sMySQL = sMySQL.Replace(s_pfix + "userdep" + s_psfix, NordeNia.cStartData.MyDepartment);
      sMySQL = sMySQL.Replace(s_pfix + "usercode" + s_psfix, NordeNia.cStartData.MyPersonCode);

      // The current date is inserted as dd.MM.yyyy text, and the dateformat token gets the
      // matching "dd.mm.yyyy" pattern.
      sMySQL = sMySQL.Replace(s_pfix + "now" + s_psfix, System.DateTime.Now.ToString("dd.MM.yyyy"));
      sMySQL = sMySQL.Replace(s_pfix + "dateformat" + s_psfix, "dd.mm.yyyy");

      sMySQL = SQLReplace(sMySQL, s_pfix + "profilid" + s_psfix, s_objowner);
      sMySQL = sMySQL.Replace(s_pfix + "feltliste" + s_psfix, 
          WELDEBEX.cJTGetDataLists.GetFieldList(s_cat, s_objacc));
      sMySQL.Contains("p_feltliste");

      sMySQL = sMySQL.Replace("CondIncludeLike", NordeNia.cFunctions.CondIncludeLike == "J" ? "=" : "");
      sMySQL.IndexOf("'p_mine_p' = 'p_dine_p'");
      sMySQL.IndexOf("'p_minepriv_p' = 'p_dinepriv_p'");

      if (sMySQL.IndexOf("valid_dokpriv") > -1)
      {
        if (NordeNia.cStartData.CheckModule("DOKUMENT_AVANSERT"))
        {
          string s_whe = " (jobt_dbpk.dok_priv_les(objectid, '" + NordeNia.cStartData.MyDepartment + "', " +
            "'" + NordeNia.cStartData.JTUser + "') = 1 or reg_som <> 'Dokument')";
          sMySQL = sMySQL.Replace("valid_dokpriv", s_whe);
        }
        else
          sMySQL = sMySQL.Replace("valid_dokpriv", "1=1");
      }
      // Finds an alias before "valid_objects" by reading back at most eight characters to a space
      // or "(", e.g. "(r.valid_objects" gives "r." as s_tabp. The suffixed tokens are replaced
      // before the bare "valid_objects", so the shorter token does not consume part of the longer
      // ones.
      if (sMySQL.Contains("valid_objects"))
      {
        int i_wh = sMySQL.IndexOf("valid_objects");
        string s_tab = "";
        string s_tabp = "";
        if (i_wh > 0 && sMySQL.Substring(i_wh - 1, 1) == ".")
        {
          for (int ii = 2; ii < 10; ii++)
          {
            if (i_wh - ii > 0)
            {
              string s_c = sMySQL.Substring(i_wh - ii, 1);
              if (s_c != " " && s_c != "(")
                s_tab = s_c + s_tab;
              else
                break;
            }
          }
        }
        s_tabp = s_tab.Length > 0 ? s_tab + "." : "";
        string s_area = NordeNia.cStartData.GetValidAreaSQL(b_fromtree);
        // No area restriction turns every valid_objects form into 1=1. Otherwise a row passes when
        // its objid, or uts_objectid for _tilst, is not in utstyr or lies inside the area. _jp
        // gets the area condition directly and _rcm is never restricted.
        if (s_area.Length == 0 || s_area.Trim() == "(1 = 1)")
        {
          sMySQL = sMySQL.Replace(s_tabp + "valid_objects_jp", "1=1");
          sMySQL = sMySQL.Replace(s_tabp + "valid_objects_tilst", "1=1");
          sMySQL = sMySQL.Replace(s_tabp + "valid_objects_rcm", "1=1");
          sMySQL = sMySQL.Replace(s_tabp + "valid_objects", "1=1");
        }
        else
        {
          sMySQL = sMySQL.Replace(s_tabp + "valid_objects_jp", s_area);
          sMySQL = sMySQL.Replace(s_tabp + "valid_objects_rcm", "1=1");
          if (s_tabp.Length > 0)
          {
            sMySQL = sMySQL.Replace(s_tabp + "valid_objects_tilst", "(not exists " +
              "(select 1 from utstyr where objid = " + NordeNia.gardetoDBC.gardetoNvl(s_tabp + "uts_objectid", "0") + ") or " + 
              "exists (select 1 from utstyr where objid = " + s_tabp + "uts_objectid and " + 
              s_area + "))");
            sMySQL = sMySQL.Replace(s_tabp + "valid_objects", "(not exists " + 
              "(select 1 from utstyr where objid = " + NordeNia.gardetoDBC.gardetoNvl(s_tabp + "objid", "0") + ") or " + 
              "exists (select 1 from utstyr where objid = " + s_tabp + "objid and " + 
              s_area + "))");
          }
          else
          {
            sMySQL = sMySQL.Replace(s_tabp + "valid_objects_tilst", "(" + NordeNia.gardetoDBC.gardetoNvl("uts_objectid", "0") + " not in " +
              "(select objid from utstyr) or uts_objectid in (select objid from utstyr where " + s_area +
              "))");
            sMySQL = sMySQL.Replace(s_tabp + "valid_objects", "(" + NordeNia.gardetoDBC.gardetoNvl("objid", "0") + " not in " +
              "(select objid from utstyr) or objid in (select objid from utstyr where " + s_area +
              "))");
          }
        }
      }
      // Each 'validX' = 'validX' tautology is replaced only when GetObjectPrivs returns a
      // condition; otherwise it stays and does not restrict.
      if (sMySQL.Contains("'validlease' = 'validlease'"))
      {
        string s_acc = NordeNia.cStartData.GetObjectPrivs("validlease", true);
        if (s_acc.Length > 0)
          sMySQL = sMySQL.Replace("'validlease' = 'validlease'", s_acc);
      }
      if (sMySQL.Contains("'validprobldgrp' = 'validprobldgrp'"))
      {
        string s_acc = NordeNia.cStartData.GetObjectPrivs("validprobldgrp", true);
        if (s_acc.Length > 0)
          sMySQL = sMySQL.Replace("'validprobldgrp' = 'validprobldgrp'", s_acc);
      }
      if (sMySQL.Contains("'validprobld' = 'validprobld'"))
      {
        string s_acc = NordeNia.cStartData.GetObjectPrivs("validprobld", true);
        if (s_acc.Length > 0)
          sMySQL = sMySQL.Replace("'validprobld' = 'validprobld'", s_acc);
      }
      if (sMySQL.Contains("'validprogrp' = 'validprogrp'"))
      { 
        string s_acc = NordeNia.cStartData.GetObjectPrivs("validprogrp", true);
        if (s_acc.Length > 0)
          sMySQL = sMySQL.Replace("'validprogrp' = 'validprogrp'", s_acc);
      }
      if (sMySQL.Contains("'validpro' = 'validpro'"))
      {
        string s_acc = NordeNia.cStartData.GetObjectPrivs("validpro", true);
        if (s_acc.Length > 0)
          sMySQL = sMySQL.Replace("'validpro' = 'validpro'", s_acc);
      }

      if (sMySQL.IndexOf("valid_areas") > -1)
      {
        // For ADM nodes valid_areas becomes valid_admareas, so this step must come before the
        // ADM-area block below.
        if (jtnode != null && jtnode.ObjectCategory == "ADM")
          sMySQL = sMySQL.Replace("valid_areas", "valid_admareas");
        else
        {
          string s_area = NordeNia.cStartData.GetValidAreaSQL(b_fromtree);
          sMySQL = sMySQL.Replace("valid_areas", s_area);
        }
      }
      if (sMySQL.IndexOf("valid_level") > -1)
      {
          sMySQL = sMySQL.Replace("valid_level1", NordeNia.cStartData.ValidLevels(1));
          sMySQL = sMySQL.Replace("valid_level2", NordeNia.cStartData.ValidLevels(2));
          sMySQL = sMySQL.Replace("valid_level3", NordeNia.cStartData.ValidLevels(3));
      }
      if (sMySQL.IndexOf("valid_departments") > -1)
      {
        string sA = NordeNia.cStartData.ValidDepartments;
        sMySQL = sMySQL.Replace("valid_departments", sA);
      }
      // No ADM area codes gives (1 = 0). Job plan queries test uts_kategori and all others test
      // kategori.
      if (sMySQL.IndexOf("valid_admareas") > -1)
      {
        string sAd = NordeNia.cStartData.ValidAreaCodes("ADM");
        string sAdo = "";

        if (sAd.Length == 0)
          sAdo = "(1 = 0)";
        else if (sMySQL.ToLower().Contains(" from t100jobbplan "))
        {
          sAdo = "(uts_kategori = 'ADM' and " + sAd + ") ";
        }
        else
        {
          sAdo = "(kategori = 'ADM' and " + sAd + ") ";
        }
        sMySQL = sMySQL.Replace("valid_admareas", sAdo);
      }

      if (jtnode != null)
        sMySQL = ParseSelectStmt(jtnode.NodeRow, s_objin, sMySQL, null, true);

      return sMySQL;
    }
    #endregion 
    
    #region ReplaceCodeAndName
    /// <summary>
    /// Replaces ten "replacetextnavn" markers, each followed by one level character (1 to 9, or A
    /// for 10), according to UseCodeAndName. "1" gives h.kN, "2" gives h.navn, and "3" gives both,
    /// so "replacetextnavn3" with setting 3 becomes "h.k3 || ' - ' || h.navn". The template must
    /// contain at least ten markers, because each pass looks up the next one without checking.
    /// </summary>
    public static string ReplaceCodeAndName(string s_sql)
    {
      string s_mysql = s_sql;
      string s_nav = "";
      for (int ii = 0; ii < 10; ii++)
      {
        string s_lv = s_mysql.Substring(s_mysql.IndexOf("replacetextnavn") + 15, 1);
        string sf = s_mysql.Substring(0, s_mysql.IndexOf("replacetextnavn"));
        string sb = s_mysql.Substring(s_mysql.IndexOf("replacetextnavn") + 16);
        if (s_lv == "A")
          s_lv = "10";
        if (NordeNia.cStartData.UseCodeAndName == "1")
        {
          s_nav = "h.k" + s_lv;
        }
        else if (NordeNia.cStartData.UseCodeAndName == "2")
        {
          s_nav = "h.navn";
        }
        else if (NordeNia.cStartData.UseCodeAndName == "3")
        {
          s_nav = "h.k" + s_lv + " || ' - ' || h.navn";
        }
        s_mysql = sf + s_nav + sb;
      }
      return s_mysql;
    }
    #endregion 
    #region GetEquipCode
    /// <summary>
    /// Uses "u." as the alias for both the equipment and the outer table.
    /// </summary>
    public static string GetEquipCode(JTDBConn.cDBConn conn, cNodeType jtnode)
    {
      return GetEquipCode(conn, jtnode, "u.", "u.");
    }
    public static string GetEquipCode(JTDBConn.cDBConn conn, cNodeType jtnode, string s_prefix, string s_proprefix)
    { return GetEquipCode(conn, jtnode, s_prefix, s_proprefix, false, "objid"); }

    /// <summary>As the node form, for a node given by its code and whether it is a root node.</summary>
    public static string GetEquipCode(JTDBConn.cDBConn conn, bool b_root, string s_nodecode, string s_prefix, string s_proprefix,
      bool b_utstableinsql, string s_eqidfield)
    {
      // Wraps a code and root flag in a temporary node so the node form can be reused; a null code
      // becomes an empty string.
      cNodeType jtnode = new cNodeType();
      jtnode.IsRoot = b_root;
      jtnode.NodeCode = s_nodecode ?? "";
      return GetEquipCode(conn, jtnode, s_prefix, s_proprefix, b_utstableinsql, s_eqidfield);
    }
    
    /// <summary>
    /// Builds a condition that matches equipment under the node. Root codes 50 to 53 map to the
    /// kategori shown, and any other root gives " 1 = 2 ". An integer code reads that object's
    /// nivaa and k1 to k10 and compares each level up to nivaa, where an empty key compares with
    /// '.'. Any other code gives "". Results shorter than three characters come back empty, and
    /// callers test Length &gt; 3.
    /// </summary>
    public static string GetEquipCode(JTDBConn.cDBConn conn, cNodeType jtnode, string s_prefix, string s_proprefix,
      bool b_utstableinsql, string s_eqidfield)
    {
      string s_retvalue = "OK";
      string s_k1 = "";
      try
      {
        if (jtnode.IsRoot)
        {
          if (jtnode.NodeCode == "50")
            s_k1 = s_prefix + "kategori = 'U'";
          else if (jtnode.NodeCode == "51")
            s_k1 = s_prefix + "kategori = 'R'";
          else if (jtnode.NodeCode == "52")
            s_k1 = s_prefix + "kategori = 'BOK'";
          else if (jtnode.NodeCode == "53")
            s_k1 = s_prefix + "kategori = 'ADM'";
          else
            s_k1 = " 1 = 2 ";

          // When the main query is not on utstyr, the condition is moved into "s_proprefix objid
          // in (select objid from utstyr where ...)".
          if (!b_utstableinsql)
            s_k1 = "(" + s_proprefix + "objid in (select objid from utstyr where " + s_k1 + "))";
          else
            s_k1 = "(" + s_k1 + ")";
        }
        else if (jtnode.NodeCode.Length > 0 && NordeNia.cFunctions.IsIntegerNumber(jtnode.NodeCode))
        {
          DataSet dst_temp = new DataSet();
          s_retvalue = conn.GetDataSet(ref dst_temp, "utstyr",
            "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa from " +
            "utstyr where objid = " + jtnode.NodeCode);
          if (s_retvalue != "OK")
            throw new JTDBConn.cDBException(s_retvalue);

          if (dst_temp.Tables.Count > 0 && dst_temp.Tables[0].Rows.Count > 0)
          {
            int i_nivaa = Convert.ToInt32(dst_temp.Tables[0].Rows[0]["nivaa"].ToString());
            if (i_nivaa > 0)
            {
              // Each key column goes through gardetoNvl with a '.' default, and the stored value
              // is escaped with SQLValue, so a null column matches an empty key.
              s_k1 = s_k1 + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k1", "'.'") + " = '" +
                                (dst_temp.Tables[0].Rows[0]["k1"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k1"].ToString())) + "'";
            }
            if (i_nivaa > 1)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k2", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k2"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k2"].ToString())) + "'";
            }
            if (i_nivaa > 2)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k3", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k3"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k3"].ToString())) + "'";
            }
            if (i_nivaa > 3)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k4", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k4"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k4"].ToString())) + "'";
            }
            if (i_nivaa > 4)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k5", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k5"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k5"].ToString())) + "'";
            }
            if (i_nivaa > 5)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k6", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k6"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k6"].ToString())) + "'";
            }
            if (i_nivaa > 6)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k7", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k7"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k7"].ToString())) + "'";
            }
            if (i_nivaa > 7)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k8", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k8"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k8"].ToString())) + "'";
            }
            if (i_nivaa > 8)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k9", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k9"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k9"].ToString())) + "'";
            }
            if (i_nivaa > 9)
            {
              s_k1 = s_k1 + " and " + NordeNia.gardetoDBC.gardetoNvl(s_prefix + "k10", "'.'") + " = '" + 
                                (dst_temp.Tables[0].Rows[0]["k10"].ToString().Length == 0 ? "." : 
                                  SQLValue(dst_temp.Tables[0].Rows[0]["k10"].ToString())) + "'";
            }

            if (!b_utstableinsql)
              s_k1 = "(" + s_proprefix + s_eqidfield + " in (select " + s_prefix + "objid from utstyr " + s_prefix.Replace(".", "") + " where " + s_k1 + "))";
          }
          // When the object is not found, s_k1 is still empty here, so the result is "()". The
          // length check below then turns it into an empty string.
          s_k1 = "(" + s_k1 + ")";
          dst_temp.Dispose();
        }
      }
      catch (JTDBConn.cDBException exc)
      {
        s_retvalue = exc.JTMessage;
      }
      catch (Exception exc)
      {
        s_retvalue = exc.Message;
      }
      if (s_k1.Length < 3)
        s_k1 = "";
      return s_k1;
    }
    #endregion 
  }
}
