/*
 * Shows, in a list that fills the window, the t110dok_dokument rows whose ekstern_ref equals the
 * given path. The constructor builds the window and the list, then runs the select through the
 * connection's command, parameter and fetch calls in that order. It hands the result to the list,
 * or on a failed fetch shows the message and disposes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SeldaNex;
using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace JTStartup
{
	/// <summary>
	/// Oppslag fra SharePoint: viser dokumentene i DravoRia som er koblet til dokumentet på
	/// stien s_jtdokpath (t110dok_dokument.ekstern_ref). Dobbeltklikk åpner dokumentet.
	/// </summary>
	public class cJTLinkToSharePoint : Form
	{
		private cJTListGrid ctl_list;

		public cJTLinkToSharePoint(cDBConn conn, string s_jtdokpath)
		{
			this.Text = cStartData.JTFormTitle;
			this.Width = cJTWinLayout.JTWindowWidth;
			this.Height = cJTWinLayout.JTWindowHeight;

			ctl_list = new cJTListGrid(conn);
			ctl_list.Dock = DockStyle.Fill;
			this.Controls.Add(ctl_list);

			DataSet ds = new DataSet();
			string s_path = s_jtdokpath ?? "";
			conn.NewSelectCommand("select * from t110dok_dokument where ekstern_ref = ?");
			// A null path was turned into an empty string above, and the declared length is at
			// least 1, so an empty path still gets a one-character varchar2 parameter.
			conn.NewParameterValue("Select", "ekstern_ref", "varchar2", Math.Max(s_path.Length, 1), s_path);
			string s_ret = conn.GetDataSetForSelectCommand(ref ds, "t110dok_dokument");
			if (s_ret != "OK")
			{
				cUserMessage.ShowMessage(s_ret);
				this.Dispose();
				return;
			}
			ctl_list.PopulateList("D", ds, "t110dok_dokument", false);
		}
	}
}
