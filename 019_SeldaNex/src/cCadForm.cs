/*
 * Builds a CAD object form on top of cForm. Only when s_objevent starts with "Get" does it add a
 * vertical split and put a tab control in the lower panel. The tabs hold detail grids over the
 * object's DataSet, with an extra first tab when the category ends in "CAD". Errors are shown or
 * handled, and the form then disposes itself; "NoPrivilegies" also sets CancelFormShow.
 */
using System;
using System.Windows.Forms;
using System.Data;

using JTDBConn;
using WELDEBEX;
using JTUserMessage;

namespace SeldaNex {
  public class cCadForm : cForm {

    public cCadForm(cDBConn conn, cNodeType jtnode, string s_category, string s_objevent)
      : base(conn, jtnode, s_category, s_objevent) {
      this.b_usedetpanel = false;
      try {
        // Substring(0, 3) throws for an event shorter than three characters; the general catch
        // handles that and disposes the form.
        if (s_objevent.Substring(0, 3) != "New") {
          if (s_objevent.Substring(0, 3) == "Get") {
            cJTSplitContainerControl jtsplit = new cJTSplitContainerControl();
            jtsplit.Dock = DockStyle.Fill;
            jtsplit.Horizontal = false;
            jtsplit.SplitterPosition = 500;
            this.Controls.Add(jtsplit);

            DataSet ds = dbval_object.DSObject;
            cJTXtraTabControl jttab = new cJTXtraTabControl();
            jttab.Dock = DockStyle.Fill;
            // s_type defaults to "EBA" when there is no node. Otherwise the type prefix is cut
            // off: "ISYEROOT_ABC" loses nine characters and gives "ABC", while "ISYE_ABC" loses
            // five and gives "ABC".
            string s_type = "EBA";
            if (jtnode != null) {
              if (jtnode.NodeType.StartsWith("ISYEROOT")) {
                s_type = jtnode.NodeType.Substring(9);
              }
              else {
                s_type = jtnode.NodeType.Substring(5);
              }
            }
            if (s_category.EndsWith("CAD")) {
              jttab.TabPages.Add(cISYEReadConfig.GetCaption(null, "PROP010101_CAD01", s_type));
              DevExpress.XtraEditors.XtraUserControl xtractl = new DevExpress.XtraEditors.XtraUserControl();
              xtractl.Dock = DockStyle.Fill;
              cJTDetailGridControl object_cad = new cJTDetailGridControl(conn, ref ds, jtnode.NodeCode, "PROP010101_CAD01", "STD", "ISYEPROP010101_CAD01", false, 1000, false, ref xtractl);
              jttab.TabPages[0].Controls.Add(xtractl);
            }
            jttab.TabPages.Add(cISYEReadConfig.GetCaption(null, "PROP010101_CAD06", s_type));
            DevExpress.XtraEditors.XtraUserControl xtractlasb = new DevExpress.XtraEditors.XtraUserControl();
            xtractlasb.Dock = DockStyle.Fill;
            cJTDetailGridControl asd_kol = new cJTDetailGridControl(conn, ref ds, jtnode.NodeCode, "PROP010101_CAD06", "STD", "ISYEPROP010101_CAD06", false, 1000, false, ref xtractlasb);
            // The CAD06 tab is at index 0 without the CAD tab and at index 1 with it, so the last
            // index is used to cover both cases.
            jttab.TabPages[jttab.TabPages.Count - 1].Controls.Add(xtractlasb);
            jtsplit.Panel2.Controls.Add(jttab);
            cISYEObject.FindRelatedCadFile(formactiveconn, jtnode);
          }
        }
      }
      catch (cDBException dbexc) {
        cUserMessage.ShowMessage(dbexc.JTMessage);
      }
      catch (Exception exc) {
        if (exc.Message == "DataNotFound") {
          this.Dispose();
        }
        else if (exc.Message == "NoPrivilegies") {
          this.Dispose();
          this.CancelFormShow = true;
        }
        else {
          cUserMessage.ExceptionHandling(exc);
          this.Dispose();
        }
      }
    }

    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }
  }
}
