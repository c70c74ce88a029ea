using System;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Adds a new system below an area: asks for its code and name and stores it as an object of
	/// the area's category with the area as its parent.
	/// </summary>
	public class cAddNewArea : CreateNewObject
	{
		private cDBConn activeconn;
		private cNodeType areanode;

		public cAddNewArea(cDBConn conn, cNodeType jtnode)
			: base(conn, jtnode.ObjectCategory)
		{
			activeconn = conn;
			areanode = jtnode;
			Text = cJTApplicationText.GetJTText("AddNewSystem") + " " + (jtnode.NodeName ?? "");
		}

		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (DialogResult != System.Windows.Forms.DialogResult.OK || e.Cancel)
			{
				return;
			}
			if (NewCode.Length == 0)
			{
				cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOVALUEINFIELD"));
				e.Cancel = true;
				return;
			}
			int i_objectid = 0;
			string s_ret = cObject.InsertNewObject(activeconn, areanode.ObjectCategory, NewCode, NewName, areanode.NodeCode, ref i_objectid, "");
			if (s_ret != "OK")
			{
				cUserMessage.ShowMessage(s_ret);
				e.Cancel = true;
			}
		}
	}
}
