/*
 * Lets the logged-in user pick an open work order, a date and a number of hours, and stores them
 * as a new resource line of that order. The user's person and firm codes are looked up first, so a
 * user without a person row never sees the dialog. Database failures arrive as cDBException; they
 * are shown to the user and become the "Cancel" result.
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
	/// Registers the logged-in user's own hours: a work order not yet closed, the date and the
	/// hours become a person line (restype P) of the work order's resources (t135ressurser),
	/// with the user's person code (t146person by brukerid).
	/// </summary>
	public class cJTNewResource
	{
		private cDBConn activeconn;

		public cJTNewResource(cDBConn conn)
		{
			activeconn = conn;
		}

		/// <summary>"OK" when hours were registered, "Cancel" when the user cancelled or a step failed (shown to the user).</summary>
		public string RegistrateMyResources()
		{
			try
			{
				// Both sides are compared in upper case, so the match ignores case; a null JTUser
				// is searched as an empty name.
				DataTable dt_person = cDBQuery.Select(activeconn, "select person_k, firma_k from t146person where upper(brukerid) = ?", (cStartData.JTUser ?? "").ToUpper());
				if (dt_person.Rows.Count == 0)
				{
					throw new cDBException(cJTApplicationText.GetUserMessage("NOPERSONFORUSER"));
				}
				// Only orders whose systemstatus is not 'L' are offered, newest object id first.
				// The combo box items are added in the same order, so a combo index is also the
				// row index in dt_orders.
				DataTable dt_orders = cDBQuery.Select(activeconn, "select objectid, ovskrift from t24jobb_historikk where systemstatus <> 'L' order by objectid desc");

				using (XtraForm frm = new XtraForm())
				{
					frm.Text = cJTApplicationText.GetJTText("RegMyResUse");
					frm.FormBorderStyle = FormBorderStyle.FixedDialog;
					frm.StartPosition = FormStartPosition.CenterParent;
					frm.ClientSize = new Size(420, 150);
					ComboBox cbx_order = new ComboBox();
					cbx_order.DropDownStyle = ComboBoxStyle.DropDownList;
					foreach (DataRow dr in dt_orders.Rows)
					{
						cbx_order.Items.Add(dr["objectid"] + " - " + dr["ovskrift"]);
					}
					DateTimePicker dtp_date = new DateTimePicker();
					NumericUpDown num_hours = new NumericUpDown();
					num_hours.DecimalPlaces = 2;
					// Hours range from 0 to 24 with two decimals; 0 counts as nothing to register
					// below.
					num_hours.Maximum = 24;
					cbx_order.SetBounds(100, 10, 310, 22);
					dtp_date.SetBounds(100, 40, 150, 22);
					num_hours.SetBounds(100, 70, 100, 22);
					SimpleButton btnok = new SimpleButton();
					btnok.Text = "OK";
					btnok.DialogResult = DialogResult.OK;
					btnok.SetBounds(250, 115, 75, 25);
					SimpleButton btncancel = new SimpleButton();
					btncancel.Text = cJTApplicationText.GetJTText("Cancel");
					btncancel.DialogResult = DialogResult.Cancel;
					btncancel.SetBounds(335, 115, 75, 25);
					frm.Controls.AddRange(new Control[] {
						CreateNewObject.NewLabel(cJTApplicationText.GetJTText("WorkOrder"), 12),
						CreateNewObject.NewLabel(cJTApplicationText.GetJTText("Date"), 42),
						CreateNewObject.NewLabel(cJTApplicationText.GetJTText("Hours"), 72),
						cbx_order, dtp_date, num_hours, btnok, btncancel });
					frm.AcceptButton = btnok;
					frm.CancelButton = btncancel;

					// Closing without OK, choosing no order or leaving the hours at 0 all return
					// "Cancel" without a message.
					if (frm.ShowDialog() != DialogResult.OK || cbx_order.SelectedIndex < 0 || num_hours.Value <= 0)
					{
						return "Cancel";
					}
					object o_objectid = dt_orders.Rows[cbx_order.SelectedIndex]["objectid"];
					string s_ressnr = cDBQuery.Text(activeconn, "select coalesce(max(ressnr), 0) + 1 from t135ressurser where objectid = ?", Convert.ToInt64(o_objectid));
					// person_k is written both as kode and as person_k. dato keeps only the chosen
					// date, reg_dato the current time, and the line gets status 'U'.
					string s_ret = cDBQuery.Execute(activeconn, "insert into t135ressurser (objectid, ressnr, restype, kode, dato, timer, person_k, firma_k, reg_av, reg_dato, status) values (?, ?, 'P', ?, ?, ?, ?, ?, ?, ?, 'U')",
						Convert.ToInt64(o_objectid), Convert.ToInt32(s_ressnr), dt_person.Rows[0]["person_k"].ToString(), dtp_date.Value.Date, num_hours.Value,
						dt_person.Rows[0]["person_k"].ToString(), dt_person.Rows[0]["firma_k"].ToString(), cStartData.JTUser, DateTime.Now);
					// Any reply other than "OK" is the error text; it is thrown so the catch below
					// shows it.
					if (s_ret != "OK")
					{
						throw new cDBException(s_ret);
					}
				}
				return "OK";
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				return "Cancel";
			}
		}
	}
}
