using System;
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
    /// Wizard that registers a new object for an event (Defect, NonConf, WorkOrder ...): its
    /// fields are the layout rows of objektledetekster with category WIZARD and the event as
    /// variant. The table the fields name gives the object's category (objektkonfig); the object
    /// is created under the node the wizard was started from. OK checks the fields and saves the
    /// object. A wizard without fields disposes itself in the constructor.
    /// </summary>
    public class cJTDevExWizard : cJTRibbonFormWindow
    {
        protected cDBConn activeconn;
        protected cObject dbval_object;
        protected cDetPanel pan_wizard;
        private string s_objtable = "";

        public cJTDevExWizard(cDBConn conn, string s_event, cNodeType jtnode)
        {
            activeconn = conn;
            try
            {
                s_objtable = cDBQuery.Text(conn, "select max(tabellnavn) from objektledetekster where kategori = 'WIZARD' and variant = ?", s_event);
                string s_category = s_objtable.Length == 0 ? "" :
                    cDBQuery.Text(conn, "select max(kategori) from objektkonfig where lower(objekttabell) = ?", s_objtable.ToLower());
                if (s_category.Length == 0)
                {
                    this.Dispose();
                    return;
                }
                string s_codefield = "", s_namefield = "", s_objfield = "objectid", s_parentfield = "";
                cObject.GetDBValObject(conn, true, ref dbval_object, ref s_objtable, s_category, 1,
                    ref s_codefield, ref s_namefield, ref s_objfield, ref s_parentfield, jtnode, s_event);
                dbval_object.NewObject(jtnode != null ? jtnode.NodeCode : "0", s_category, jtnode);

                InitializeRibbonForm("EDITOR");
                this.Text = cJTApplicationText.GetUserMessage(s_event);
                this.StartPosition = FormStartPosition.CenterParent;
                this.jtdialogenter += new EventHandler(cJTDevExWizard_jtdialogenter);
                pan_wizard = new cDetPanel(conn, null, dbval_object, "WIZARD", s_event, null, s_objtable);
                pan_wizard.Dock = DockStyle.Fill;
                this.Controls.Add(pan_wizard);
                AddRibbon();
                this.ClientSize = new Size(600, 500);
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
                this.Dispose();
            }
        }

        private void cJTDevExWizard_jtdialogenter(object sender, EventArgs e)
        {
            string s_ret = pan_wizard.ValidateDetPanel();
            if (s_ret != "OK")
            {
                cUserMessage.ShowMessage(s_ret);
                return;
            }
            pan_wizard.BindingContext[dbval_object.DSObject, s_objtable].EndCurrentEdit();
            pan_wizard.PostDataChanges();
            s_ret = dbval_object.Save();
            if (s_ret != "OK")
            {
                cUserMessage.ShowMessage(s_ret);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
