/*
 * A ribbon window that hosts a cJTScheduler in a fill-docked panel and can act as a pick list. In
 * that mode, choosing or adding a person stores the node in SelectedNode and ends the dialog with
 * OK, and any other scheduler event except ActiveNodeChanged cancels it. The constructor sets up
 * the ribbon, then builds the scheduler. If the scheduler comes out disposed, the form disposes
 * itself, so callers should check IsDisposed before showing it. Ribbon clicks can rebuild the
 * scheduler for another resource set while keeping the current view, close, print, or pass the
 * event on to the scheduler.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SeldaNex
{
	public class cJTSchedulerForm : cJTRibbonFormWindow
	{
		private cDBConn activeconn;
		private cJTScheduler sch;
		private bool b_lov;
		private cNodeType selectednode;
		private cJTPanelControl pan_sch;

		public cNodeType SelectedNode
		{
			get
			{
				return selectednode;
			}
		}
		/// <summary>
		/// Shorthand for a normal view that starts now and has no parent object.
		/// </summary>
		public cJTSchedulerForm(cDBConn conn, string s_event, string s_param) : this(conn, s_event, s_param, false, DateTime.Now, null)
		{
			
		}
		public cJTSchedulerForm(cDBConn conn, string s_event, string s_param, bool b_lovview, DateTime d_start, string s_parent)
		{
			// With a parent, the ribbon is keyed "<event>ForObject" and shows info for a node that
			// carries only the parent code. Without one it is keyed "<event>_<param>".
			if (s_parent != null)
			{
				base.InitializeRibbonForm(s_event + "ForObject");
				cNodeType jtnode = new cNodeType();
				jtnode.NodeCode = s_parent;
				base.UpdateRibbonToolbar(this, new cJTEventArgs("ShowObjectInfo", jtnode));
			}
			else
				base.InitializeRibbonForm(s_event + "_" + s_param);
			
			StartPosition = FormStartPosition.CenterScreen;
			activeconn = conn;
			b_lov = b_lovview;

			pan_sch = new cJTPanelControl();
			pan_sch.Dock = DockStyle.Fill;
			Controls.Add(pan_sch);

			AddScheduler(s_event, s_param, d_start, s_parent);
			// AddScheduler may have disposed this form, so the ribbon must not be built on it.
			if (IsDisposed)
				return;

			AddRibbon();
			this.jtribbonclicked+=new EventHandler(cJTSchedulerForm_jtribbonclicked);

			// The window is maximized only when ResourceViewShowCallingJobInfo is off.
			if (!cStartData.GetJTParameterBool("ResourceViewShowCallingJobInfo"))
			{
				WindowState = FormWindowState.Maximized;
			}
		}

		private void AddScheduler(string s_event, string s_param, DateTime d_start, string s_parent)
		{
			sch = new cJTScheduler(activeconn, s_event, s_param, d_start, s_parent);
			// LOVView is set before the disposed check, so it is applied even to a scheduler that
			// is then discarded.
			sch.LOVView = b_lov;
			// A scheduler that disposed itself during construction is never added, and the whole
			// form is disposed instead.
			if (sch.IsDisposed)
			{
				Dispose();
				return;
			}
			sch.Dock = DockStyle.Fill;
			pan_sch.Controls.Add(sch);
			sch.jtresselected+=new EventHandler(sch_jtresselected);
		}

		private void sch_jtresselected(object sender, EventArgs e)
		{
			cJTEventArgs evetn = (cJTEventArgs)e;
			// Setting DialogResult closes the form when it is shown modally. NodeEvent records
			// which of the two events picked the node.
			if (evetn.EventType == "PersonSelected" || evetn.EventType == "PersonAdded")
			{
				selectednode = evetn.EventNode;
				selectednode.NodeEvent = evetn.EventType;
				DialogResult = DialogResult.OK;
			}
			else if (evetn.EventType == "ActiveNodeChanged")
			{
				UpdateRibbonToolbar(sender, e);
			}
			else
				DialogResult = DialogResult.Cancel;
		}

		private void cJTSchedulerForm_jtribbonclicked(object sender, EventArgs e)
		{
			cJTEventArgs evetn = (cJTEventArgs)e;
			// The scheduler is hidden, its view is remembered, and it is removed and disposed. A
			// new one is then built for "ShowResources" with parameter "<p1>_<p2>" and given the
			// remembered view.
			if (evetn.EventType == "ResourcePlan_ShowResources")
			{
				SuspendLayout();
				Visible = false;

				SchedulerViewType viewToSet = sch.CurrentView;

				pan_sch.Controls.Remove(sch);
				sch.Dispose();
				sch = null;
				AddScheduler("ShowResources", evetn.EventParameter + "_" + evetn.EventParameter2, DateTime.Now, null);
				// The rebuild can dispose the form, so the method returns before touching sch or
				// layout again.
				if (IsDisposed)
					return;
                
                sch.CurrentView = viewToSet;

				ResumeLayout();
				Visible = true;
				return;
			}
			else if (evetn.EventType == "Close")
				Close();
			else if (evetn.EventType == "Print")
				sch.Print();
			else	
				sch.PerformEvent(e);
			
		}
	}
}
