using System;
using System.Windows.Forms;

using SeldaNex;
using JTDBConn;
using WELDEBEX;
using JTUserMessage;

namespace JTStartup
{
	/// <summary>
	/// Viser listen i en mappe under et objekt (arbeidsordrer, historikk, avvik, jobbspesifikasjoner)
	/// når programmet startes fra et annet program. Dobbeltklikk i listen åpner objektet.
	/// s_event ("ExternalList_" + liste) er navnet på vinduet. Kan ikke listen hentes, vises
	/// feilen og vinduet lukkes.
	/// </summary>
	public class cJTShowListFromExternal : Form
	{
		private cJTListGrid ctl_list;

		public cJTShowListFromExternal(cDBConn conn, cNodeType node, string s_event)
		{
			this.Name = s_event;
			this.Text = node.NodeName;
			this.Width = cJTWinLayout.JTWindowWidth;
			this.Height = cJTWinLayout.JTWindowHeight;

			ctl_list = new cJTListGrid(conn);
			ctl_list.Dock = DockStyle.Fill;
			this.Controls.Add(ctl_list);

			//Mappen hentes som når den velges i treet
			if (node.NodeEvent == null || node.NodeEvent.Length == 0)
			{
				node.NodeEvent = "TreeNodeSelectedFromTree";
			}
			node.ShownIn = "ctl_list";
			try
			{
				ctl_list.UpdateFromNode(node);
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				this.Dispose();
			}
			catch (Exception e)
			{
				cUserMessage.ShowMessage(e.Message);
				this.Dispose();
			}
		}
	}
}
