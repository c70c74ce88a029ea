/*
 * Lists the revisions of one document, newest first, and builds a node for the one the user picks.
 * The constructor reads rev, file name and doc_id into dt_rev and adds one list line per row in
 * the same order. A list index is therefore also a row index in dt_rev, and SelectedNode relies on
 * that to turn the selection into a node.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Choice of one revision of a document (t250dok_revisjon), newest first. SelectedNode is the
	/// document with the revision chosen: NodeProperty1 holds the revision number, NodeProperty2
	/// the file's doc_id and NodeName the file name.
	/// </summary>
	public class cChooseDocRevision : XtraForm
	{
		private ListBox lst_rev = new ListBox();
		private DataTable dt_rev = new DataTable("t250dok_revisjon");
		private cNodeType docnode;

		public cChooseDocRevision(cDBConn conn, cNodeType jtnode)
		{
			docnode = jtnode;
			Text = jtnode.NodeName;
			ClientSize = new Size(420, 300);
			lst_rev.SetBounds(10, 10, 400, 245);
			// A double-click closes with OK only when a line is selected, so a double-click close
			// never leaves SelectedNode null.
			lst_rev.DoubleClick += delegate { if (lst_rev.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
			SimpleButton btnok = new SimpleButton();
			btnok.Text = "OK";
			btnok.DialogResult = DialogResult.OK;
			btnok.SetBounds(250, 265, 75, 25);
			SimpleButton btncancel = new SimpleButton();
			btncancel.Text = cJTApplicationText.GetJTText("Cancel");
			btncancel.DialogResult = DialogResult.Cancel;
			btncancel.SetBounds(335, 265, 75, 25);
			AcceptButton = btnok;
			CancelButton = btncancel;
			Controls.AddRange(new Control[] { lst_rev, btnok, btncancel });
			try
			{
				// NodeCode must hold a whole number for Convert.ToInt64; only database errors of
				// type cDBException are caught and shown.
				dt_rev = cDBQuery.Select(conn, "select rev, dok_filnavn, doc_id from t250dok_revisjon where dok_objectid = ? order by rev desc", Convert.ToInt64(jtnode.NodeCode));
				foreach (DataRow dr in dt_rev.Rows)
				{
					lst_rev.Items.Add(dr["rev"] + "  " + dr["dok_filnavn"]);
				}
				if (lst_rev.Items.Count > 0)
				{
					// The newest revision is preselected, so pressing OK at once picks it.
					lst_rev.SelectedIndex = 0;
				}
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
			}
		}

		public cNodeType SelectedNode
		{
			get
			{
				if (lst_rev.SelectedIndex < 0)
				{
					return null;
				}
				DataRow dr = dt_rev.Rows[lst_rev.SelectedIndex];
				cNodeType revnode = new cNodeType();
				revnode.NodeCode = docnode.NodeCode;
				revnode.ObjectCategory = docnode.ObjectCategory;
				revnode.NodeName = dr["dok_filnavn"].ToString();
				revnode.NodeProperty1 = dr["rev"].ToString();
				revnode.NodeProperty2 = dr["doc_id"].ToString();
				return revnode;
			}
		}
	}
}
