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
	/// Choice of the job specification a defect's new work order is made from: the job
	/// specifications of the defect's equipment (t119feil.objid) are listed.
	/// </summary>
	public class cDefectForm : XtraForm
	{
		private ListBox lst_js = new ListBox();
		private DataTable dt_js;

		private cDefectForm(DataTable dt)
		{
			dt_js = dt;
			Text = cJTApplicationText.GetJTText("ChooseJobSpec");
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 330);
			lst_js.SetBounds(10, 10, 400, 270);
			foreach (DataRow dr in dt.Rows)
			{
				lst_js.Items.Add(dr["objectid"] + " - " + dr["ovskrift"]);
			}
			lst_js.DoubleClick += delegate { if (lst_js.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
			SimpleButton btnok = new SimpleButton();
			btnok.Text = "OK";
			btnok.DialogResult = DialogResult.OK;
			btnok.SetBounds(250, 295, 75, 25);
			SimpleButton btncancel = new SimpleButton();
			btncancel.Text = cJTApplicationText.GetJTText("Cancel");
			btncancel.DialogResult = DialogResult.Cancel;
			btncancel.SetBounds(335, 295, 75, 25);
			AcceptButton = btnok;
			CancelButton = btncancel;
			Controls.AddRange(new Control[] { lst_js, btnok, btncancel });
		}

		/// <summary>
		/// The job specification chosen for the defect s_defectid (a JS node), or null when the
		/// equipment has none or the user cancels.
		/// </summary>
		public static cNodeType ChooseJobSpec(cDBConn conn, string s_defectid)
		{
			DataTable dt;
			try
			{
				dt = cDBQuery.Select(conn, "select js.objectid, js.ovskrift from t29jobb_spesifikasjon js where js.objid = (select f.objid from t119feil f where f.objectid = ?) order by js.ovskrift",
					Convert.ToInt64(s_defectid));
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				return null;
			}
			if (dt.Rows.Count == 0)
			{
				cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOJOBSPECFOUND"));
				return null;
			}
			using (cDefectForm frm = new cDefectForm(dt))
			{
				if (frm.ShowDialog() != DialogResult.OK || frm.lst_js.SelectedIndex < 0)
				{
					return null;
				}
				DataRow dr = dt.Rows[frm.lst_js.SelectedIndex];
				cNodeType jsnode = new cNodeType();
				jsnode.NodeCode = dr["objectid"].ToString();
				jsnode.NodeName = dr["ovskrift"].ToString();
				jsnode.ObjectCategory = "JS";
				return jsnode;
			}
		}
	}
}
