/*
 * Lists the wizard tasks in the user query's QryList as clickable labels, one every 25 px. Entries
 * whose module check fails are left out. Each label's text is looked up in arbeidsprosesser for
 * the current language and falls back to the entry's own text. A click raises homeitemclick with
 * an event named after the entry's fieldname.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

using NordeNia;
using WELDEBEX;
using JTDBConn;
using SeldaNex;
using JTUserMessage;

namespace SeldaNex
{
	public class cJTMyWizardsPanel : cJTHomeItem
	{
		public event EventHandler homeitemclick;

		/// <summary>
		/// Adds one label at the given height and keeps the PanQuery in Tag for the click handler.
		/// </summary>
		private void AddOneTask(int i_ypos, string s_tasktext, cObject.PanQuery btn_def)
		{

			cJTLabel lla_lab = new cJTLabel();

			lla_lab.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			lla_lab.AutoSizeMode = LabelAutoSizeMode.Both;
			cJTImageList jtImages = new cJTImageList();
			lla_lab.Appearance.ImageList = jtImages.JTImageList;
			lla_lab.Appearance.ImageIndex = jtImages.AddImage("WizardSmall");

			lla_lab.AutoSize = true;
			lla_lab.Top = i_ypos;
			lla_lab.Left = 20;

			string txtn = s_tasktext;

			string errmsg = "OK";

			try
			{
				// The description column is chosen by language suffix, and the row is matched by
				// the entry's fieldname as kode and its tablename as kategori.
				errmsg = activeconn.GetText("select beskrivelse_" + cStartData.LangSuffix + " from arbeidsprosesser where kode = '" + btn_def.fieldname.Replace("'", "''") + "' and kategori = '" + btn_def.tablename.Replace("'", "''") + "'", ref txtn);

				if (errmsg != "OK")
					throw new cDBException(errmsg);
			}
			catch
			{
				// Any failure of the lookup falls back to the text passed in.
				txtn = s_tasktext;
			}

			// A NOTVALID result is treated like a failed lookup and falls back as well.
			if (txtn == "NOTVALID")
			{
				txtn = s_tasktext;
			}

			lla_lab.Text = txtn;
			lla_lab.Tag = btn_def;

			lla_lab.MouseEnter += new EventHandler(lla_lab_MouseEnter);
			lla_lab.MouseLeave += new EventHandler(lla_lab_MouseLeave);
			lla_lab.Click += new EventHandler(lla_lab_Click);

			homeitempanel.Controls.Add(lla_lab);

		}


		private void GetWizardStart()
		{
			try
			{
				int lla_top = 10;

				// Creates the header and panel here, so the constructor's call is what builds the
				// panel.
				homeitemheader = new cJTLabel();
				homeitemheader.AutoSizeMode = LabelAutoSizeMode.Vertical;
				homeitemheader.Height = 40;
				homeitemheader.Font = cJTFonts.JTBoldFont(cJTFonts.JTFontSize + 6);
				homeitemheader.Text = " " + usr_qry.QueryName;

				homeitempanel = new cJTPanelControl();

				if (usr_qry.QryList != null && usr_qry.QryList.Count > 0)
				{
					for (int i = 0; i < usr_qry.QryList.Count; i++)
					{
						cObject.PanQuery qry_loc = (cObject.PanQuery)usr_qry.QryList[i];

						bool b_notvalid = false;

						// An empty or null module name means the entry is always shown.
						if (qry_loc.smodule != null && qry_loc.smodule.Length > 0)
						{
							if (!cStartData.CheckModule(qry_loc.smodule))
							{
								b_notvalid = true;
							}

						}

						if (!b_notvalid)
						{
							// Skipped entries do not advance lla_top, so the labels stay packed
							// together.
							AddOneTask(lla_top, qry_loc.fieldvalue, qry_loc);

							lla_top = lla_top + 25;
						}
					}
				}
			}
			catch (Exception e)
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}

		private void lla_lab_MouseLeave(object sender, EventArgs e)
		{
			((cJTLabel)sender).Font = cJTFonts.JTFont;
		}

		private void lla_lab_MouseEnter(object sender, EventArgs e)
		{
			((cJTLabel)sender).Font = cJTFonts.JTUnderlineFont();
		}

		/// <summary>
		/// Builds a bare cNodeType from the entry, with tablename as NodeType and fieldname as
		/// NodeCode. SenderName tells receivers the click came from this panel.
		/// </summary>
		private void lla_lab_Click(object sender, EventArgs e)
		{
			if (homeitemclick != null)
			{
				cObject.PanQuery btn_def = (cObject.PanQuery)((cJTLabel)sender).Tag;
				string s_myevent = btn_def.fieldname;

				cNodeType sp = new cNodeType();
				sp.NodeType = btn_def.tablename;
				sp.NodeCode = btn_def.fieldname;

				cJTEventArgs eMyArgs = new cJTEventArgs(s_myevent, sp);
				eMyArgs.SenderName = "WizardPanel";

				homeitemclick(sender, eMyArgs);
			}
		}

		public override string Name
		{
			get { return "Wizards"; }
		}

		/// <summary>
		/// Fields are set before GetWizardStart because it reads usr_qry and activeconn.
		/// </summary>
		public cJTMyWizardsPanel(cDBConn conn, cUserQuery qry, string s_type)
		{
			activeconn = conn;
			s_paneltype = s_type;
			usr_qry = qry;

			GetWizardStart();
		}

	}
}
