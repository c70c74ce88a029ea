/*
 * Shows a list-of-values dialog for picking a node. TekOkLOV reads the root-node definitions for
 * module "TekOk", variant "Node" from jtrotnoder and keeps those the user's module rights allow.
 * TekOkForms draws these nodes in a tree with a search box. When the tree raises jttreeupdated,
 * TekOkForms re-raises it as jtextobjchanged, and TekOkLOV stores that event's node as the single
 * chosen node. OK and Cancel only set DialogResult, so a caller reads ChosenNodes after the dialog
 * closes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using JTDBConn;
using JTUserMessage;
using WELDEBEX;
using NordeNia;
using GaldeVik;

namespace SeldaNex {
  public class TekOkLOV : cJTRibbonFormWindow {
    protected cDBConn activeconn;
    /// <summary>
    /// Stays null until the first tree event that carries a node, and after that holds at most one
    /// node. ChosenNodes and SelectedNodes both return this same list, so a caller must allow for
    /// null.
    /// </summary>
    private ArrayList al_nodes;
    private EventHandler gd;
    public event System.EventHandler jtdialogok {
      add { gd = (EventHandler)System.Delegate.Combine(gd, value); }
      remove { gd = (EventHandler)System.Delegate.Remove(gd, value); }
    }

    public ArrayList ChosenNodes {
      get { return al_nodes; }
    }

    public ArrayList SelectedNodes {
      get { return al_nodes; }
    }

    /// <summary>
    /// Returns root nodes in indeks order for one module and variant. On a database or other error
    /// it shows the message and returns whatever nodes were built so far, which may be none.
    /// </summary>
    private ArrayList RootNodes(string s_newtype, string s_nodetype) {
      ArrayList al_rootnodes = new ArrayList();
      string s_retval = "OK";
      try {
        DataSet ds_rootnodes = new DataSet();
        // Null arguments become empty strings, and quotes are doubled so the values fit inside the
        // SQL literals.
        string s_module = (s_newtype ?? string.Empty).Replace("'", "''");
        string s_variant = (s_nodetype ?? string.Empty).Replace("'", "''");
        // select_stmt and source_table are selected as empty literals, so every node gets an empty
        // SQLText and ObjTable, and the ObjectFieldName branch below is not taken.
        activeconn.GetDataSet(ref ds_rootnodes, "jtrotnoder", "select modul, rotnodekategori, rotnodenivaa, rotnodetype, rotnodevariant, rotnodenavn_no, rotnodenavn_en, rotnodenavn_se, rotnodenavn_de, rotnodenavn_es, rotnodenavn_fr, rotnodekode, canexpand, userqueryid, icon1, icon2, modulrettighet, '' as select_stmt, '' as source_table from jtrotnoder where modul = '" + s_module + "' and rotnodevariant = '" + s_variant + "' order by indeks");
        if (s_retval != "OK") {
          throw new cDBException(s_retval);
        }
        bool isfirstone = true;
        if (ds_rootnodes.Tables.Count > 0 && ds_rootnodes.Tables[0].Rows.Count > 0) {
          cNodeType jtroot;
          foreach (DataRow dr in ds_rootnodes.Tables[0].Rows) {
            // Rows whose modulrettighet fails CheckModule are skipped and never become nodes.
            if (cStartData.CheckModule(dr["modulrettighet"].ToString())) {
              if (isfirstone) {
                string userqueryid = dr["userqueryid"].ToString();
              }
              jtroot = new cNodeType();
              // The name column is picked by language suffix; for example, suffix "en" reads
              // rotnodenavn_en. A suffix with no such column makes the DataRow indexer throw,
              // which the catch below reports.
              jtroot.NodeName = dr["rotnodenavn_" + cStartData.LangSuffix].ToString();
              jtroot.ObjectCategory = dr["rotnodekategori"].ToString();
              jtroot.ObjectCatType = dr["rotnodevariant"].ToString();
              jtroot.NodeType = dr["rotnodetype"].ToString();
              // A level that is not an integer string throws FormatException here and ends the
              // loop early.
              jtroot.NodeLevel = Convert.ToInt32(dr["rotnodenivaa"].ToString());
              jtroot.NodeCode = dr["rotnodekode"].ToString();
              jtroot.ShowList = true;
              jtroot.DspName = dr["rotnodenavn_" + cStartData.LangSuffix].ToString();
              jtroot.NodeIconName = dr["icon1"].ToString();
              jtroot.SQLText = dr["select_stmt"].ToString();
              jtroot.ObjTable = dr["source_table"].ToString();
              jtroot.IsRoot = true;
              if (dr["source_table"].ToString().Length > 0) {
                jtroot.ObjectFieldName = dr["source_table"].ToString() + "_code";
              }
              // Only the exact value "J" makes a node expandable; any other value, including
              // empty, does not.
              if (dr["canexpand"].ToString() == "J") {
                jtroot.CanExpand = true;
              }
              else {
                jtroot.CanExpand = false;
              }
              isfirstone = false;
              al_rootnodes.Add(jtroot);
            }
          }
        }
      }
      catch (cDBException dbexc) {
        cUserMessage.ShowMessage(dbexc.JTMessage);
      }
      catch (Exception exc) {
        cUserMessage.ShowMessage(exc.Message);
      }
      return al_rootnodes;
    }

    /// <summary>
    /// A wait form is shown while the nodes load. The finally block closes it even if construction
    /// fails, because the empty catch ends the constructor early without rethrowing.
    /// </summary>
    public TekOkLOV(cDBConn conn) {
      JTWaitForm jtwf = new JTWaitForm(cJTApplicationText.GetUserMessage("LOADINGDATA"));
      try {
        // This flag is set before tekokfrm is built so that TekOkForms, and the tree it creates,
        // get list-of-values mode.
        b_islistofvalues = true;
        jtwf.Show();
        jtwf.Refresh();
        activeconn = conn;
        this.StartPosition = FormStartPosition.CenterParent;
        ArrayList al_root = RootNodes("TekOk", "Node");
        this.Text = cStartData.JTFormTitle;
        InitializeRibbonForm("LOVSTD");

        // With an empty root list, TekOkForms adds no tree or search bar and is not docked.
        tekokfrm = new TekOkForms(al_root, b_islistofvalues);
        tekokfrm.jtextobjchanged += new EventHandler(tekokfrm_jtextobjchanged);
        this.Controls.Add(tekokfrm);
        cJTPanelControl cpc = new cJTPanelControl();
        cpc.Dock = DockStyle.Bottom;
        cpc.Height = 60;
        cJTButton jtbtnother = new cJTButton();
        jtbtnother.Text = cJTApplicationText.GetUserMessage("OK");
        jtbtnother.Click += new EventHandler(btn_ok_Click);
        jtbtnother.Location = new System.Drawing.Point(10, 10);
        jtbtnother.Width = 100;
        cpc.Controls.Add(jtbtnother);
        cJTButton jtcance = new cJTButton();
        jtcance.Text = cJTApplicationText.GetUserMessage("MCancel");
        jtcance.Click += new EventHandler(btn_cancel_Click);
        jtcance.Location = new System.Drawing.Point(200, 10);
        jtcance.Width = 100;
        cpc.Controls.Add(jtcance);
        // The button panel is added after the tree panel, so WinForms docks it to the bottom first
        // and the fill-docked tree takes the remaining space.
        this.Controls.Add(cpc);

        AddRibbon();
        this.ClientSize = new Size(400, 600);
      }
      catch {
      }
      finally {
        jtwf.Close();
      }
    }

    private TekOkForms tekokfrm;
    private bool b_islistofvalues;

    private void btn_cancel_Click(object sender, EventArgs e) {
      this.DialogResult = DialogResult.Cancel;
    }
    private void btn_ok_Click(object sender, EventArgs e) {
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Each event with a node replaces the earlier choice; events without a node leave the previous
    /// choice in place.
    /// </summary>
    private void tekokfrm_jtextobjchanged(object sender, EventArgs e) {
      cJTEventArgs args = (cJTEventArgs)e;
      if (args.EventNode != null) {
        if (al_nodes == null) {
          al_nodes = new ArrayList();
        }
        al_nodes.Clear();
        al_nodes.Add(args.EventNode);
      }
    }
  }


  /// <summary>
  /// Panel with a tree of start nodes and a search bar. It re-raises the tree's jttreeupdated as
  /// jtextobjchanged with the same sender and args, so TekOkLOV's cast to cJTEventArgs depends on
  /// what the tree sends. A null or empty node list leaves the panel empty and undocked, and the
  /// flag stays false. The first node's NodeType sets the tree's type for all nodes added. The
  /// search buttons share a Tag list holding the tree, text box and next button at positions 0, 1
  /// and 2, and both click handlers read these by position.
  /// </summary>
  public class TekOkForms : cJTPanelControl {
    private bool b_islistofvalues;
    private EventHandler ge;
    public event System.EventHandler jtextobjchanged {
      add { ge = (EventHandler)System.Delegate.Combine(ge, value); }
      remove { ge = (EventHandler)System.Delegate.Remove(ge, value); }
    }

    public TekOkForms(ArrayList al_nodes) : this(al_nodes, false) {
    }

    public TekOkForms(ArrayList al_nodes, bool b_islov) {
      if (al_nodes != null && al_nodes.Count > 0) {
        b_islistofvalues = b_islov;

        string s_nodetype = ((cNodeType)al_nodes[0]).NodeType;
        cJTTreeList tolj_tree = new cJTTreeList(s_nodetype, b_islistofvalues);
        tolj_tree.Name = "ctl_tree";
        tolj_tree.Dock = System.Windows.Forms.DockStyle.Fill;
        tolj_tree.JTImageList = new cJTImageList();
        for (int i = 0; i < al_nodes.Count; i++) {
          tolj_tree.AddStartNodeToJTTreeList((cNodeType)al_nodes[i], false, null);
        }
        tolj_tree.jttreeupdated += new EventHandler(ctl_tree_jttreeupdated);
        tolj_tree.OptionsBehavior.Editable = false;
        this.Dock = DockStyle.Fill;
        cJTPanelControl cpc = new cJTPanelControl();
        cpc.Dock = DockStyle.Top;
        cpc.Height = 40;
        cJTTextEdit cte = new cJTTextEdit();
        cte.Location = new System.Drawing.Point(10, 10);
        cte.Width = 150;
        cpc.Controls.Add(cte);

        cJTButton find_btn = new cJTButton();
        find_btn.Location = new System.Drawing.Point(170, 10);
        find_btn.Size = new Size(50, 20);
        find_btn.Click += new EventHandler(btn_sok_Click);
        find_btn.Text = cJTApplicationText.GetUserMessage("SearchButton");
        cJTButton find_next_btn = new cJTButton();
        find_next_btn.Location = new System.Drawing.Point(230, 10);
        find_next_btn.Size = new Size(50, 20);
        find_next_btn.Click += new EventHandler(btn_neste_Click);
        find_next_btn.Text = cJTApplicationText.GetUserMessage("SHOWNEXT");
        find_next_btn.Visible = false;
        ArrayList alprops = new ArrayList();
        alprops.Add(tolj_tree);
        alprops.Add(cte);
        alprops.Add(find_next_btn);

        find_btn.Tag = alprops;
        find_next_btn.Tag = alprops;
        cpc.Controls.Add(find_btn);
        cpc.Controls.Add(find_next_btn);

        this.Controls.Add(tolj_tree);
        this.Controls.Add(cpc);
      }
    }

    private void btn_neste_Click(object sender, EventArgs e) {
      if (((Control)sender).Tag != null) {
        cJTTreeList tree = (cJTTreeList)((System.Collections.ArrayList)((System.Windows.Forms.Control)sender).Tag)[0];
        tree.FindNext();
      }
    }
    private void btn_sok_Click(object sender, EventArgs e) {
      if (((Control)sender).Tag != null) {
        cJTTreeList tree = (cJTTreeList)((System.Collections.ArrayList)((System.Windows.Forms.Control)sender).Tag)[0];
        // EditValue is null on an empty search box, so it is read as empty text here.
        if (tree.Search(Convert.ToString(((DevExpress.XtraEditors.BaseEdit)((System.Collections.ArrayList)((System.Windows.Forms.Control)sender).Tag)[1]).EditValue)) > 1) {
          ((cJTButton)((System.Collections.ArrayList)((System.Windows.Forms.Control)sender).Tag)[2]).Visible = true;
        }
      }
    }
    private void ctl_tree_jttreeupdated(object sender, EventArgs e) {
      if (ge != null) {
        ge(sender, e);
      }
    }
  }
}
