/*
 * Shows the current user's shortcuts as a vertical column of clickable labels. The constructor
 * stores the connection, panel type and query, then builds the header and panel and loads the
 * shortcuts, and UpdatePanel clears and reloads them. A click raises homeitemclick with an event
 * name chosen from the shortcut's node type, the panel type and the shortcut's category.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using System.Data;

using NordeNia;
using WELDEBEX;
using JTDBConn;
using SeldaNex;
using JTUserMessage;

namespace SeldaNex
{
	public class cJTMyShortCutsPanel : cJTHomeItem
	{
		public event EventHandler homeitemclick;

		/// <summary>
		/// Reads homeitempanel.Tag, so it must run after CreateMyShortcutsPanel has created the
		/// panel and set its Tag.
		/// </summary>
		private void GetMyShortcuts()
		{
			string s_usrqry_id = homeitempanel.Tag.ToString();

			// Labels start 10 px from the top and sit 25 px apart, so the third label is placed at
			// 60.
			int lla_top = 10;

			string errmsg = "OK";

			try
			{
				System.Data.DataSet ds = new System.Data.DataSet();

				string s_toolbarvisible = "SHORTCUT";

				// Shortcuts are filtered by vistoolbar: "SHORTCUT" for the FENRIVIO app type,
				// otherwise the app type itself.
				if (cStartData.JTAppType != "FENRIVIO")
				{
					s_toolbarvisible = cStartData.JTAppType;
				}

				// The user name is upper-cased to match upper(brukerid) and has its quotes doubled
				// before being concatenated into the SQL.
				string s_user = cStartData.JTUser.ToUpper().Replace("'", "''");

				// A row qualifies if it belongs to the user or to '%', or to one of the user's
				// departments in t122bruk_a, or if the user or the row has the '%' department.
				// Rows are sorted by name.
				string stext = "select brukerid, indeks, kategori, navn, navn_no, navn_en, navn_se, navn_de, navn_es, navn_fr, xml_id, parent_objectid, objvariant, sql_tekst, objtabell from brukersporringer where ((upper(brukerid) = '" + s_user +
					"' or brukerid = '%') or (avdeling is not null and(avdeling in (select a1.jobbkat_k from t122bruk_a a1 where a1.brukerid = '" + s_user + "') or exists (select a2.jobbkat_k from t122bruk_a a2 where a2.brukerid = '" + s_user + "' and a2.jobbkat_k = '%'))) or avdeling = '%') and vistoolbar = '" + s_toolbarvisible.Replace("'", "''") + "' order by navn";

				errmsg = activeconn.GetDataSet(ref ds, "brukersporringer", stext);

				// The error is thrown and caught below, where the user is shown the message; any
				// labels added before the failure stay on the panel.
				if (errmsg != "OK")
					throw new cDBException(errmsg);

				if (ds != null && ds.Tables.Count > 0 && ds.Tables["brukersporringer"] != null)
				{
					foreach (DataRow r in ds.Tables[0].Rows)
					{
						cNodeType sp = new cNodeType(activeconn, r, "brukersporringer");
						// Rows with AllowShow false add no label and take up no vertical slot.
						if (sp.AllowShow)
						{
							cJTLabel lla_lab = new cJTLabel();

							lla_lab.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
							lla_lab.AutoSizeMode = LabelAutoSizeMode.Both;
							cJTImageList jtImages = new cJTImageList();
							lla_lab.Appearance.ImageList = jtImages.JTImageList;
							lla_lab.Appearance.ImageIndex = jtImages.AddImage(sp.NodeIconName);

							lla_lab.AutoSize = true;
							lla_lab.Top = lla_top;
							lla_lab.Left = 20;
							lla_lab.Text = sp.NodeName;
							// The click handler reads the node back from Tag.
							lla_lab.Tag = sp;

							lla_lab.MouseEnter += new EventHandler(lla_lab_MouseEnter);
							lla_lab.MouseLeave += new EventHandler(lla_lab_MouseLeave);
							lla_lab.Click += new EventHandler(lla_lab_Click);

							homeitempanel.Controls.Add(lla_lab);

							lla_top = lla_top + 25;
						}
						sp = null;
					}
				}
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
			}
			catch (Exception e)
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}

		private void CreateMyShortcutsPanel()
		{
			homeitemheader = new cJTLabel();
			homeitemheader.AutoSizeMode = LabelAutoSizeMode.Vertical;
			homeitemheader.Height = 40;
			homeitemheader.Font = cJTFonts.JTBoldFont(cJTFonts.JTFontSize + 6);
			homeitemheader.Text = " " + usr_qry.QueryName;

			homeitempanel = new cJTPanelControl();
			homeitempanel.Tag = usr_qry.ObjectID;

			GetMyShortcuts();

		}
		/// <summary>
		/// Nothing happens without a subscriber. Non-USERQUERY nodes raise Get. USERQUERY nodes
		/// raise ShowUserQuery, or ShowUserQueryInHome on a shortcutsforhome panel, and the
		/// RAPPARAM category overrides both with JTReports_Favourite.
		/// </summary>
		private void lla_lab_Click(object sender, EventArgs e)
		{
			if (homeitemclick != null)
			{
				cNodeType sp = (cNodeType)((cJTLabel)sender).Tag;
				if (sp.NodeType != "USERQUERY")
				{
					cJTEventArgs eMyArgs = new cJTEventArgs("Get", sp);
					homeitemclick(sender, eMyArgs);
				}
				else
				{
					string s_myevent = "ShowUserQuery";
					if (s_paneltype == "shortcutsforhome")
					{
						s_myevent = "ShowUserQueryInHome";
					}

					if (sp.ObjectCategory == "RAPPARAM")
					{
						s_myevent = "JTReports_Favourite";
					}

					cJTEventArgs eMyArgs = new cJTEventArgs(s_myevent, sp);
					homeitemclick(sender, eMyArgs);
				}
			}
		}

		private void lla_lab_MouseLeave(object sender, EventArgs e)
		{
			((cJTLabel)sender).Font = cJTFonts.JTFont;
		}

		/// <summary>
		/// Underlines a label while the pointer is over it; MouseLeave restores the normal font.
		/// </summary>
		private void lla_lab_MouseEnter(object sender, EventArgs e)
		{
			((cJTLabel)sender).Font = cJTFonts.JTUnderlineFont();
		}


		/// <summary>
		/// Clears the old labels first so a reload does not stack duplicates. The parameters are
		/// ignored.
		/// </summary>
		public override void UpdatePanel(string s_event, string s_param, cDBConn conn)
		{
			homeitempanel.Controls.Clear();
			GetMyShortcuts();
		}

		public override string Name
		{
			get { return "Shortcuts"; }
		}



		/// <summary>
		/// Fields are set before CreateMyShortcutsPanel because it reads usr_qry and activeconn.
		/// </summary>
		public cJTMyShortCutsPanel(cDBConn conn, cUserQuery qry, string s_type)
		{
			activeconn = conn;
			s_paneltype = s_type;
			usr_qry = qry;

			CreateMyShortcutsPanel();
		}

	}
}
