/*
 * Shows an outdoor facility, stored in the "uteanl" table, with two grids: TRE for its trees and
 * UTEOBJ for its facility objects. TRE toolbar clicks go only to this form's handler, which
 * deletes the selected rows or opens a dialog for adding a tree. In UTEOBJ, the VisUteObject
 * toolbar item and a double click both open the first selected object through a ShowObject event.
 * They first refuse when unsaved changes are pending. When a NodeUpdated event comes back,
 * UpdateList reloads the uteobj table from utstyr, leaving out tree rows.
 */
using DevExpress.XtraGrid.Views.Grid;
using JTDBConn;
using WELDEBEX;
using SeldaNex.GARDETOControls;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using WELDEBEX.Objektklasser;
using SeldaNex.Dialogbilder;

namespace SeldaNex.Egenskapsbilder
{
    /// <summary>
    /// Form for an outdoor facility with its trees and facility objects.
    /// </summary>
    public class cUteAnleggForm : cObjectForm
    {

#region private variables

        private cJTDevExToolStrip det_tstr;
        private cJTPanelControl pan_main;
        private GARDETOVerticalGrid vgrid;
        private cJTDetailGridControl gridtre, griduteobj;
        private Dictionary<string, string> texts;

        private bool b_isreadonly;
        private cNodeType propnode;

#endregion

        public cUteAnleggForm(JTDBConn.cDBConn conn,
            WELDEBEX.cNodeType jtnode, string s_category, string s_objevent)
            : base(conn, jtnode, s_category, s_objevent)
        {

            for (var i = 0; i < pan_detpanel.ListGrids.Count; i++)
            {
                switch (pan_detpanel.ListGrids[i].Name.ToUpper())
                {
                    case "TRE":
                        gridtre = (cJTDetailGridControl)pan_detpanel.ListGrids[i];

                        // Kaller sub metoden og videreformidler event til underliggende grid
                        gridtre.jttoolbarclicked -= det_jttoolbarclicked;
                        // Detaches det_jttoolbarclicked so that TRE toolbar clicks are handled
                        // only by gridtre_jttoolbarclicked.
                        gridtre.jttoolbarclicked += gridtre_jttoolbarclicked;
                        break;
                    case "UTEOBJ":
                        this.griduteobj = (cJTDetailGridControl)pan_detpanel.ListGrids[i];

                        // Kaller sub metoden og videreformidler event til underliggende grid
                        this.griduteobj.jttoolbarclicked += griduteobj_jttoolbarclicked;

                        // Fjerner doubleclick eventet og legger til egen funksjon
                        this.griduteobj.RemoveDoubleClickEvent(); //GARDETO 13584
                        // The grid's own double-click handling is removed first, so a double click
                        // only opens the selected object.
                        this.griduteobj.DoubleClick += griduteobj_DoubleClick;

                        break;
                }
            }
        }


        private void griduteobj_jttoolbarclicked(object sender, System.EventArgs e)
        {
            if (((WELDEBEX.cJTEventArgs)e).EventType == "VisUteObject")
            {
                this.ShowCurrentObject();
            }
        }

        private void griduteobj_DoubleClick(object sender, System.EventArgs e)
        {
            this.ShowCurrentObject();
            return;
        }


        private void ShowCurrentObject()
        {
            // When SaveChanges(false) answers "Save", the user is told to save first and no object
            // is opened.
            if (SaveChanges(false) == "Save")
            {
                JTUserMessage.cUserMessage.ShowMessage("Du må lagre dataene før du kan vise anleggsobjektet");
                return;
            }

            // Only the first selected row is opened. It is wrapped in an ArrayList because
            // PerformEvent takes a node list.
            var sel_node = this.griduteobj.FirstSelectedRowNode;
            ArrayList alnodelist = new ArrayList();
            alnodelist.Add(sel_node);
            cJTEvent newevent = new cJTEvent(JTDBConn.cActiveConn.ActiveConn, this);

            newevent.PerformEvent("ShowObject", alnodelist);
            newevent.jteventfinished += newevent_jteventfinished;
        }


        /// <summary>
        /// Only NodeUpdated refreshes the object list. Other event types are ignored.
        /// </summary>
        private void newevent_jteventfinished(object sender, System.EventArgs e)
        {
            if (((WELDEBEX.cJTEventArgs)e).EventType == "NodeUpdated")
            {
                this.UpdateList();
            }
        }

        /// <summary>
        /// Needs both the uteanl and uteobj tables and reads the parent id from the first uteanl
        /// row. The refill takes utstyr rows with that parent_objid, ordered by objgrp_code and
        /// then objgrp_type. A null utstyr_k is read as 'N' and so is kept, while 'TRE' rows are
        /// left out because trees have their own grid. If the id does not parse, uteobj is left
        /// empty.
        /// </summary>
        private void UpdateList()
        {
            if (this.dbval_object.DSObject.Tables.Contains("uteanl") && this.dbval_object.DSObject.Tables.Contains("uteobj"))
            {
                var parent_objid = this.dbval_object.DSObject.Tables["uteanl"].Rows[0]["objectid"].ToString();
                this.dbval_object.DSObject.Tables["uteobj"].Clear();
                DataSet ds = this.dbval_object.DSObject;
                long parentId;
                if (long.TryParse(parent_objid, out parentId))
                    this.formactiveconn.GetDataSet(ref ds, "uteobj", "select * from utstyr where parent_objid = " + parentId + " and nvl(utstyr_k,'N') <> 'TRE' order by objgrp_code, objgrp_type");
            }
        }

        /// <summary>
        /// Reloads the object list on NodeUpdated, as newevent_jteventfinished does.
        /// </summary>
        private void griduteobj_jtafterpopupevent(object sender, System.EventArgs e)
        {
            if (((WELDEBEX.cJTEventArgs)e).EventType == "NodeUpdated")
            {
                this.UpdateList();
            }
        }


        /// <summary>
        /// Same NodeUpdated reload as the handlers above.
        /// </summary>
        private void griduteobj_fentafenlistneedsupdate(object sender, EventArgs e)
        {
            if (((WELDEBEX.cJTEventArgs)e).EventType == "NodeUpdated")
            {
                this.UpdateList();
            }
        }

       

        /// <summary>
        /// Gets the toolstripclick event from the tree grid and manages the call.
        /// It deletes the selected rows or opens the dialog for adding a new tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="me"></param>
        private void gridtre_jttoolbarclicked(object sender, System.EventArgs me)
        {
            cJTEventArgs e = (cJTEventArgs)me;
            cJTEvent newevent = new cJTEvent();

            // Deletes the selected tree rows through the DevExpress view.
            if (e.EventType == "Delete")
            {
                ((ColumnView)this.gridtre.MainView).DeleteSelectedRows();
            }

            if (e.EventType == "CreateNewTre")
            {
                // The dialog gets the facility's objectid as a string. Only an OK result refreshes
                // the tree list, through the UteAnlegg object class. The dialog is disposed
                // whatever the result.
                AddNewTree anytree = new AddNewTree(this.dbval_object.DSObject.Tables["uteanl"].Rows[0]["objectid"].ToString());
                if (anytree.ShowDialog() == DialogResult.OK)
                {
                    ((WELDEBEX.Objektklasser.UteAnlegg)this.dbval_object).UpdateTreeList();
                }

                anytree.Dispose();
            }
        }

        private static System.Collections.Hashtable ht_currentlayoutid =
           new System.Collections.Hashtable();

    }
}
