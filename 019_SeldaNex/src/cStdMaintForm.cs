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
	/// Standard maintenance of an object: once the object is marked to follow the standard
	/// (std_vedl = J), the standard task procedures of its object group (std_taskproc, by
	/// objgrp_code and objgrp_type) are listed; those checked that the object does not have yet
	/// become job specifications of the object, with their detail rows.
	/// </summary>
	public class cStdMaintForm : XtraForm
	{
		private cDBConn formactiveconn;
		private DataRow dr_object;
		private DataTable dt_std;
		private CheckedListBox lst_std = new CheckedListBox();

		public cStdMaintForm(cDBConn conn, DataRow dr_main)
		{
			formactiveconn = conn;
			dr_object = dr_main;
			Text = cJTApplicationText.GetJTText("GenFromStd");
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 360);
			lst_std.SetBounds(10, 10, 400, 300);
			lst_std.CheckOnClick = true;
			SimpleButton btnok = new SimpleButton();
			btnok.Text = "OK";
			btnok.SetBounds(250, 320, 75, 25);
			btnok.Click += new EventHandler(btnok_Click);
			SimpleButton btncancel = new SimpleButton();
			btncancel.Text = cJTApplicationText.GetJTText("Cancel");
			btncancel.DialogResult = DialogResult.Cancel;
			btncancel.SetBounds(335, 320, 75, 25);
			CancelButton = btncancel;
			Controls.AddRange(new Control[] { lst_std, btnok, btncancel });
			try
			{
				dt_std = cDBQuery.Select(conn, "select * from std_taskproc where objgrp_code = ? and (objgrp_type is null or objgrp_type = ?)"
					+ " and taskproc_code not in (select taskproc_code from t29jobb_spesifikasjon where objid = ? and taskproc_code is not null) order by taskproc_code",
					dr_main["objgrp_code"].ToString(), dr_main["objgrp_type"].ToString(), Convert.ToInt64(dr_main["objid"]));
				foreach (DataRow dr in dt_std.Rows)
				{
					lst_std.Items.Add(dr["taskproc_code"].ToString() + " " + dr["description_" + cStartData.LangSuffix].ToString(), true);
				}
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				Dispose();
			}
		}

		private void btnok_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (int i in lst_std.CheckedIndices)
				{
					DataRow dr_std = dt_std.Rows[i];
					DataTable dt_dets = cDBQuery.Select(formactiveconn, "select * from std_taskproc_det where taskproc_code = ? order by isyindex", dr_std["taskproc_code"].ToString());
					GenerateJSFromStd(formactiveconn, dr_object["objid"].ToString(), dr_std["taskproc_code"].ToString(),
						dr_std["description_" + cStartData.LangSuffix].ToString(), dr_std["tasktype"].ToString(), dt_dets.Select());
				}
				DialogResult = DialogResult.OK;
			}
			catch (cDBException de)
			{
				cUserMessage.ShowMessage(de.JTMessage);
			}
		}

		/// <summary>
		/// A new job specification of the object s_objid from the standard task procedure: its
		/// code, description (as heading) and task type, and one detail row (t270jobb_det) per
		/// standard detail, numbered by its isyindex and holding its default value where the
		/// standard gives one.
		/// </summary>
		public static void GenerateJSFromStd(cDBConn conn, string s_objid, string s_taskproc_code, string s_description, string s_tasktype, DataRow[] dra_dets)
		{
			int i_objectid = 0;
			string s_ret = conn.NextObjectId(ref i_objectid);
			if (s_ret != "OK")
			{
				throw new cDBException(s_ret);
			}
			s_ret = cDBQuery.Execute(conn, "insert into t29jobb_spesifikasjon (objectid, objid, taskproc_code, ovskrift, aktivitetstype, opprettet_av, opprettet_dato) values (?, ?, ?, ?, ?, ?, ?)",
				i_objectid, Convert.ToInt64(s_objid), s_taskproc_code, s_description, s_tasktype, cStartData.JTUser, DateTime.Now);
			if (s_ret != "OK")
			{
				throw new cDBException(s_ret);
			}
			foreach (DataRow dr in dra_dets)
			{
				object o_value = dr.Table.Columns.Contains("defaultvalue") ? dr["defaultvalue"] : null;
				s_ret = cDBQuery.Execute(conn, "insert into t270jobb_det (objid, tek_nr, tekn_verdi) values (?, ?, ?)",
					i_objectid, dr["isyindex"].ToString(), o_value == DBNull.Value ? null : o_value);
				if (s_ret != "OK")
				{
					throw new cDBException(s_ret);
				}
			}
		}
	}
}
