/*
 * A ribbon dialog in which the user picks a text from a text archive form opened for the "KODE_TA"
 * category; the chosen rich text is kept when the dialog is accepted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WELDEBEX;
using JTUserMessage;
using SeldaNex;
using JTDBConn;

namespace SeldaNex
{
	public class cJTRTFLOV: cJTRibbonFormWindow
	{

		string s_rtftext;
		cTextArchiveForm ctl_form;

		public string RTFText
		{
			get {return s_rtftext;}
		}
		public cJTRTFLOV(cDBConn conn)
		{
			this.InitializeRibbonForm("LOV");

			WELDEBEX.cNodeType jtnode = new WELDEBEX.cNodeType();
			jtnode.ObjectCatType = "KODE_TA";
			jtnode.NodeName = "";

			// The archive form runs on the connection passed in, with an empty node name.
			ctl_form = new cTextArchiveForm(conn, jtnode, "Arbeidsbeskrivelser");
			ctl_form.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(ctl_form);

			// add events to special buttons for editform
			this.jtdialogenter +=new EventHandler(this.cJTRTFEditor_jtdialogenter);

			// add ribbon
			this.AddRibbon();
			// Sized like the editor dialog: the form's size plus margins and the ribbon height.
			this.Size = new Size(ctl_form.FormWidth + 20, ctl_form.FormHeight + 25 + this.Ribbon.Height + 200);
		}		

		private void cJTRTFEditor_jtdialogenter(object sender, EventArgs e)
		{
			// keep the selected text and close
				this.DialogResult = DialogResult.OK;
				// The text is copied only on accept, so RTFText stays null if the dialog is
				// cancelled.
				s_rtftext = ctl_form.RTFTextBox.RTFText;
		}
	}
}
