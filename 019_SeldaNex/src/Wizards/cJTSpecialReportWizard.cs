/*
 * Lets the user pick a report from a tree, set its header, output, export format, path and
 * orientation, and fill in its parameters, then hands these to the caller through properties. The
 * constructor lays out the form and loads the tree roots from jtrotnoder. Selecting a non-root
 * node stores the report name and header and rebuilds the parameter panel from objektledetekster.
 * The dialog's enter event checks the choices and collects the parameter query before closing with
 * OK. s_repname links these steps: it stays empty until a report is selected, and the enter
 * handler refuses to close while it is.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Report wizard: the reports of the module "Rapporter" in a tree (the module's root nodes of
    /// rotnodevariant 'Node', as the navigator's tree reads them; its links are no reports); the
    /// report chosen gives ReportName (its variant) and the default ReportHeader (its name).
    /// Output is Preview, Print or Export (then to ExportPath in ExportFormat: pdf, html or rtf),
    /// RepOrientation Portrait or Landscape. The report's parameter fields (objektledetekster of
    /// kategori RAPPARAM with the report's code as variant) are shown below the options; what is
    /// filled in there is WhereQuery. SortIncludeQuery is an empty list.
    /// </summary>
    public class cJTSpecialReportWizard : cJTRibbonFormWindow
    {
        private cJTTreeView tree_reports;
        private TextBox txb_header;
        private ComboBox cbx_output;
        private ComboBox cbx_format;
        private TextBox txb_path;
        private ComboBox cbx_orientation;
        private Panel pan_param;
        private cDetPanel det_param;
        private string s_repname = "";
        private ArrayList a_where = new ArrayList();
        private ArrayList a_sortinclude = new ArrayList();

        public cJTSpecialReportWizard()
        {
            InitializeRibbonForm("LOVSTD");
            this.Text = cStartData.JTFormTitle;
            this.StartPosition = FormStartPosition.CenterParent;
            // DialogResult is set to OK only in this handler, and only after its checks pass.
            this.jtdialogenter += new EventHandler(cJTSpecialReportWizard_jtdialogenter);

            tree_reports = new cJTTreeView(true);
            tree_reports.Dock = DockStyle.Left;
            tree_reports.Width = 280;
            tree_reports.JTImageList = new cJTImageList();
            tree_reports.ExpandListData = true;
            tree_reports.AfterSelect += new TreeViewEventHandler(tree_reports_AfterSelect);

            Panel pan_options = new Panel();
            pan_options.Dock = DockStyle.Fill;
            txb_header = new TextBox();
            cbx_output = NewCombo(new string[] { "Preview", "Print", "Export" });
            cbx_format = NewCombo(new string[] { "pdf", "html", "rtf" });
            txb_path = new TextBox();
            cbx_orientation = NewCombo(new string[] { "Portrait", "Landscape" });
            // Each pair of message key and control becomes one row, with the label at x 10 and the
            // control at x 125, 30 pixels apart. The five rows therefore sit at 10, 40, 70, 100
            // and 130, and i_top ends at 160, where the parameter panel starts.
            int i_top = 10;
            foreach (object[] field in new object[][] {
                new object[] { "REPORTHEADER", txb_header }, new object[] { "OUTPUT", cbx_output },
                new object[] { "EXPORTFORMAT", cbx_format }, new object[] { "EXPORTPATH", txb_path },
                new object[] { "ORIENTATION", cbx_orientation } })
            {
                Label lab = new Label();
                lab.Text = cJTApplicationText.GetUserMessage((string)field[0]);
                lab.SetBounds(10, i_top + 3, 110, 20);
                Control ctl = (Control)field[1];
                ctl.SetBounds(125, i_top, 200, 22);
                pan_options.Controls.Add(lab);
                pan_options.Controls.Add(ctl);
                i_top += 30;
            }
            pan_param = new Panel();
            pan_param.SetBounds(10, i_top, 340, 250);
            // AutoScroll lets a report with many parameter fields scroll inside the fixed 340 by
            // 250 area instead of growing the form.
            pan_param.AutoScroll = true;
            pan_options.Controls.Add(pan_param);
            this.Controls.Add(pan_options);
            // The fill panel is added before the left-docked tree, so the tree is docked first and
            // the panel fills only the space left beside it. Swapping these two lines would put
            // part of the panel under the tree.
            this.Controls.Add(tree_reports);
            AddRibbon();
            this.ClientSize = new Size(640, 450);

            AddReportRoots();
        }

        private static ComboBox NewCombo(string[] s_items)
        {
            ComboBox cbx = new ComboBox();
            cbx.DropDownStyle = ComboBoxStyle.DropDownList;
            cbx.Items.AddRange(s_items);
            cbx.SelectedIndex = 0;
            return cbx;
        }

        private void AddReportRoots()
        {
            DataSet ds = new DataSet();
            // GetDataSet returns the string OK on success and an error text otherwise, which is
            // shown as is. Rows come in indeks order, which sets the order of the roots in the
            // tree.
            string s_ret = cActiveConn.ActiveConn.GetDataSet(ref ds, "jtrotnoder", "select * from jtrotnoder where modul = 'Rapporter' and rotnodevariant = 'Node' order by indeks");
            if (s_ret != "OK")
            {
                cUserMessage.ShowMessage(s_ret);
                return;
            }
            foreach (DataRow r in ds.Tables["jtrotnoder"].Rows)
            {
                cNodeType node = new cNodeType();
                node.NodeName = r["rotnodenavn_" + cStartData.LangSuffix].ToString();
                node.DspName = node.NodeName;
                node.ObjectCategory = r["rotnodekategori"].ToString();
                node.NodeType = r["rotnodetype"].ToString();
                node.ObjectCatType = r["rotnodevariant"].ToString();
                // rotnodenivaa must hold a whole number; Convert.ToInt32 throws on anything else,
                // including an empty value.
                node.NodeLevel = Convert.ToInt32(r["rotnodenivaa"].ToString());
                node.NodeCode = r["rotnodekode"].ToString();
                node.NodeIconName = r["icon1"].ToString();
                node.IsRoot = true;
                // Only the value J marks a node as expandable; anything else, including a null
                // column read as an empty string, leaves it closed.
                node.CanExpand = r["canexpand"].ToString() == "J";
                tree_reports.AddNodeToJTTreeView(node);
            }
        }

        private void tree_reports_AfterSelect(object sender, TreeViewEventArgs e)
        {
            cNodeType node = (cNodeType)e.Node.Tag;
            if (node != null && !node.IsRoot)
            {
                // A report node's ObjectCatType is the report's variant, which ShowParameters uses
                // to find its parameter fields, so it must be set before that call.
                s_repname = node.ObjectCatType;
                txb_header.Text = node.NodeName;
                ShowParameters();
            }
        }

        private void ShowParameters()
        {
            // Old fields are cleared and det_param is dropped first, so a report without parameter
            // rows leaves an empty panel and no query builder.
            pan_param.Controls.Clear();
            det_param = null;
            // The placeholder is bound to s_repname; rows with vis N are left out, and the rest
            // appear in sortering order.
            DataTable dt = cDBQuery.Select(cActiveConn.ActiveConn, "select * from objektledetekster where kategori = 'RAPPARAM' and variant = ? and vis <> 'N' order by sortering", s_repname);
            if (dt.Rows.Count > 0)
            {
                DataSet ds = new DataSet();
                // AddFieldsForGroup takes a DataSet by ref, so the single table is wrapped in a
                // new one.
                ds.Tables.Add(dt);
                det_param = new cDetPanel(cActiveConn.ActiveConn);
                det_param.AddFieldsForGroup(pan_param, ref ds);
            }
        }

        private void cJTSpecialReportWizard_jtdialogenter(object sender, EventArgs e)
        {
            if (s_repname.Length == 0)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOREPORTCHOSEN"));
                return;
            }
            if (Output == "Export" && ExportPath.Length == 0)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOVALUEINFIELD") + " " + cJTApplicationText.GetUserMessage("EXPORTPATH"));
                return;
            }
            if (det_param != null)
            {
                a_where = det_param.BuildQuery();
            }
            this.DialogResult = DialogResult.OK;
        }

        public string ReportName { get { return s_repname; } }
        public string ReportHeader { get { return txb_header.Text; } }
        public string Output { get { return cbx_output.SelectedItem.ToString(); } }
        public string ExportFormat { get { return cbx_format.SelectedItem.ToString(); } }
        public string ExportPath { get { return txb_path.Text.Trim(); } }
        public string RepOrientation { get { return cbx_orientation.SelectedItem.ToString(); } }
        public ArrayList WhereQuery { get { return a_where; } }
        public ArrayList SortIncludeQuery { get { return a_sortinclude; } }
    }
}
