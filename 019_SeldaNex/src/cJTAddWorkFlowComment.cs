/*
 * Lets the user view and edit the comment of one workflow box. The constructor reads the stored
 * comment for the workflow and box numbers and records in b_rowexists whether a row was found.
 * btnok_Click then chooses update or insert by that flag, so reading must come before writing.
 * Both ids are strings that must hold whole numbers, since each query converts them with
 * Convert.ToInt64.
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
	/// Comment on one box of a workflow: shows the box (a copy of its button) and the comment
	/// stored for it in t272workflow_data (by workflow id and box number); OK stores the comment,
	/// in the box's row or, when the box has none yet, in a new one.
	/// </summary>
	public class cJTAddWorkFlowComment : XtraForm
	{
		private cDBConn formactiveconn;
		private string s_wfid;
		private string s_boxid;
		private MemoEdit mem_comment = new MemoEdit();
		private bool b_rowexists;

		public cJTAddWorkFlowComment(cDBConn conn, string wfid, string boxid, string s_boxtext, SimpleButton btn_box)
		{
			formactiveconn = conn;
			s_wfid = wfid;
			s_boxid = boxid;
			Text = s_boxtext;
			StartPosition = FormStartPosition.CenterParent;
			// The form is at least 360 wide and widens for a broad box button; for example, a
			// 400-pixel button gives 420. The 190 added to the button height covers the margins,
			// the 130-pixel memo and the button row.
			ClientSize = new Size(Math.Max(360, btn_box.Width + 20), btn_box.Height + 190);
			btn_box.Location = new Point(10, 10);
			// The given button is placed at the top and disabled, so it only shows the box. Adding
			// it to this form's Controls moves it into this form.
			btn_box.Enabled = false;
			mem_comment.SetBounds(10, btn_box.Bottom + 10, ClientSize.Width - 20, 130);
			SimpleButton btnok = new SimpleButton();
			btnok.Text = "OK";
			btnok.SetBounds(ClientSize.Width - 170, ClientSize.Height - 35, 75, 25);
			btnok.Click += new EventHandler(btnok_Click);
			SimpleButton btncancel = new SimpleButton();
			btncancel.Text = cJTApplicationText.GetJTText("Cancel");
			btncancel.DialogResult = DialogResult.Cancel;
			btncancel.SetBounds(ClientSize.Width - 85, ClientSize.Height - 35, 75, 25);
			CancelButton = btncancel;
			Controls.AddRange(new Control[] { btn_box, mem_comment, btnok, btncancel });
			try
			{
				DataTable dt = cDBQuery.Select(conn, "select kommentar from t272workflow_data where workflow_id = ? and nr = ?", Convert.ToInt64(wfid), Convert.ToInt64(boxid));
				b_rowexists = dt.Rows.Count > 0;
				if (b_rowexists)
				{
					mem_comment.Text = dt.Rows[0]["kommentar"].ToString();
				}
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
			}
		}

		private void btnok_Click(object sender, EventArgs e)
		{
			string s_ret;
			if (b_rowexists)
			{
				s_ret = cDBQuery.Execute(formactiveconn, "update t272workflow_data set kommentar = ?, endret_av = ?, endret_dato = ? where workflow_id = ? and nr = ?",
					mem_comment.Text, cStartData.JTUser, DateTime.Now, Convert.ToInt64(s_wfid), Convert.ToInt64(s_boxid));
			}
			else
			{
				s_ret = cDBQuery.Execute(formactiveconn, "insert into t272workflow_data (workflow_id, nr, kommentar, endret_av, endret_dato) values (?, ?, ?, ?, ?)",
					Convert.ToInt64(s_wfid), Convert.ToInt64(s_boxid), mem_comment.Text, cStartData.JTUser, DateTime.Now);
			}
			// Execute returns OK on success; any other text is shown, and the form stays open with
			// the comment kept.
			if (s_ret != "OK")
			{
				cUserMessage.ShowMessage(s_ret);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
