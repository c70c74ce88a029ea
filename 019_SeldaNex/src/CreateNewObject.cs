/*
 * A modal dialog that asks for the code and name of a new object in a category. The constructor
 * lays out two labelled text fields with OK and Cancel, where Enter and Escape act as those
 * buttons. GetNewObjectData shows the dialog until it is accepted with a non-blank code, and
 * callers then read the trimmed values from NewCode and NewName. NewLabel is shared with other
 * dialogs to build the left label column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;

namespace SeldaNex
{
	/// <summary>
	/// Asks for the code and name of a new object of a category; GetNewObjectData is true when
	/// the user gave a code and pressed OK, and NewCode/NewName then hold what was given.
	/// </summary>
	public class CreateNewObject : XtraForm
	{
		private TextEdit txt_code = new TextEdit();
		private TextEdit txt_name = new TextEdit();
		private string s_category;

		public CreateNewObject(cDBConn conn, string s_cat)
		{
			s_category = s_cat ?? "";
			Text = cJTApplicationText.GetJTText("New") + " " + s_category;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(360, 120);
			Controls.Add(NewLabel(cJTApplicationText.GetJTText("Code"), 12));
			Controls.Add(NewLabel(cJTApplicationText.GetJTText("Name"), 42));
			txt_code.SetBounds(100, 10, 250, 22);
			txt_name.SetBounds(100, 40, 250, 22);
			SimpleButton btnok = new SimpleButton();
			btnok.Text = "OK";
			btnok.DialogResult = DialogResult.OK;
			btnok.SetBounds(190, 85, 75, 25);
			SimpleButton btncancel = new SimpleButton();
			btncancel.Text = cJTApplicationText.GetJTText("Cancel");
			btncancel.DialogResult = DialogResult.Cancel;
			btncancel.SetBounds(275, 85, 75, 25);
			AcceptButton = btnok;
			CancelButton = btncancel;
			Controls.AddRange(new Control[] { txt_code, txt_name, btnok, btncancel });
		}

		/// <summary>
		/// Places the label at x 10 and 88 pixels wide at the given top, so a field placed at x 100
		/// sits just to its right.
		/// </summary>
		internal static LabelControl NewLabel(string s_text, int i_top)
		{
			LabelControl lbl = new LabelControl();
			lbl.Text = s_text;
			lbl.SetBounds(10, i_top, 88, 20);
			return lbl;
		}

		public string NewCode
		{
			get { return txt_code.Text.Trim(); }
		}

		public string NewName
		{
			get { return txt_name.Text.Trim(); }
		}

		public bool GetNewObjectData()
		{
			// Each pass reopens the same form with its text kept. A code of only spaces trims to
			// length 0, so a message is shown and the dialog comes back. Cancel or closing the
			// form leaves the loop with false.
			while (ShowDialog() == DialogResult.OK)
			{
				if (NewCode.Length > 0)
				{
					return true;
				}
				cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOVALUEINFIELD"));
			}
			return false;
		}
	}
}
