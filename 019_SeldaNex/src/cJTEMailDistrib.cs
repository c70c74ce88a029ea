/*
 * Sends one plain-text mail to each checked person. The constructor loads persons with a non-null
 * address into dt_persons and adds one list line per row in the same order. btnsend_Click can
 * therefore use a checked index directly as a row index to get the address. Each recipient gets a
 * separate message with the same subject and body.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMailManagement.MailBase;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// E-mail distribution: a subject and a text sent to the persons checked in the list of
	/// persons with an e-mail address (t146person).
	/// </summary>
	public class cJTEMailDistrib : XtraForm
	{
		private CheckedListBox lst_persons = new CheckedListBox();
		private TextEdit txt_subject = new TextEdit();
		private MemoEdit mem_text = new MemoEdit();
		private DataTable dt_persons;

		public cJTEMailDistrib(cDBConn conn)
		{
			Text = cJTApplicationText.GetJTText("DistEMail");
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 400);
			lst_persons.SetBounds(10, 10, 200, 345);
			lst_persons.CheckOnClick = true;
			txt_subject.SetBounds(220, 10, 330, 22);
			mem_text.SetBounds(220, 40, 330, 315);
			SimpleButton btnsend = new SimpleButton();
			btnsend.Text = cJTApplicationText.GetJTText("Send");
			btnsend.SetBounds(390, 365, 75, 25);
			btnsend.Click += new EventHandler(btnsend_Click);
			SimpleButton btncancel = new SimpleButton();
			btncancel.Text = cJTApplicationText.GetJTText("Cancel");
			btncancel.DialogResult = DialogResult.Cancel;
			btncancel.SetBounds(475, 365, 75, 25);
			CancelButton = btncancel;
			Controls.AddRange(new Control[] { lst_persons, txt_subject, mem_text, btnsend, btncancel });
			try
			{
				dt_persons = cDBQuery.Select(conn, "select person_t, epost from t146person where epost is not null order by person_t");
				foreach (DataRow dr in dt_persons.Rows)
				{
					lst_persons.Items.Add(dr["person_t"] + " <" + dr["epost"] + ">");
				}
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
			}
		}

		private void btnsend_Click(object sender, EventArgs e)
		{
			// With nothing checked, no mail is sent and the form stays open.
			if (lst_persons.CheckedIndices.Count == 0)
			{
				cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("RECIPIANTADDRESSINVALID"));
				return;
			}
			try
			{
				GARDETOSmtpClient smtp = new GARDETOSmtpClient();
				foreach (int i in lst_persons.CheckedIndices)
				{
					string s_address = dt_persons.Rows[i]["epost"].ToString();
					GARDETOMailMessage mail = new GARDETOMailMessage(s_address, s_address);
					mail.SetSubject(txt_subject.Text);
					// Carriage returns are removed and the text is split on line feeds, so each
					// memo line becomes one body line whether lines end in CRLF or LF. An empty
					// memo still gives one empty line.
					foreach (string s_line in mem_text.Text.Replace("\r", "").Split('\n'))
					{
						mail.AddNewLineToBody(s_line);
					}
					smtp.SendEMail(mail.JTMail);
				}
				// If a send throws partway, the mails already sent stay sent, the error is shown
				// and the form stays open. The success message and OK follow only when every mail
				// went out.
				cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("EMAILSENT"));
				DialogResult = DialogResult.OK;
			}
			catch (Exception exc)
			{
				cUserMessage.ShowMessage(exc.Message);
			}
		}
	}
}
