/*
 * Shows a borderless, topmost confirmation dialog that lists the descriptions of the files about
 * to be added, with OK and Cancel setting the dialog result. SaveDocuments then stores each file
 * through one of two cJTSaveDocObject savers, chosen by file extension. The ids each saver
 * collected are exposed through AddedDocIds and AddedImgIds. The files list given to the
 * constructor is the shared state: it feeds both the display and the save loop.
 */
using System;
using System.ComponentModel;
using DevExpress;
using DevExpress.Utils;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NordeNia;
using WELDEBEX;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using System.Collections.Generic;
using DevExpress.XtraRichEdit;
using JTWin32;
using System.IO;
using JTDBConn;


namespace SeldaNex
{
	public class AddedDocuments : DevExpress.XtraEditors.XtraForm
	{
		#region Class variables
        private DevExpress.XtraEditors.GroupControl grp_reg;
        /// <summary>
        /// Ids collected by the document saver; null until SaveDocuments has run to the end.
        /// </summary>
        private ArrayList al_added;
        /// <summary>
        /// Ids collected by the image saver, under the same rule as al_added.
        /// </summary>
        private ArrayList al_addedimg;
        private List<GARDETOFileList> files;
        #endregion
        #region Class components
        private System.ComponentModel.IContainer components;
		#endregion

		public ArrayList AddedImgIds
		{
			get { return al_addedimg; }
		}

		public ArrayList AddedDocIds
		{
			get { return al_added; }
		}


		/// <summary>
		/// in_files must not be null, because the constructor iterates it to fill the list box and
		/// SaveDocuments reads it later.
		/// </summary>
		public AddedDocuments(List<GARDETOFileList> in_files)
		{
			files = in_files;
			InitializeComponent();
			this.StartPosition = FormStartPosition.CenterParent;
            cJTPanelControl pan_butt = new cJTPanelControl();
            pan_butt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            pan_butt.Dock = DockStyle.Bottom;
            pan_butt.Height = 45;

            DevExpress.XtraEditors.SimpleButton btnok = new DevExpress.XtraEditors.SimpleButton();
			btnok.Size = new System.Drawing.Size(60, 25);
			btnok.Location = new System.Drawing.Point(175, 10);
            btnok.Text = cJTApplicationText.GetUserMessage("OK");
			btnok.Click += new System.EventHandler(btnok_Click);
            pan_butt.Controls.Add(btnok);

            DevExpress.XtraEditors.SimpleButton btncancel = new DevExpress.XtraEditors.SimpleButton();
            btncancel.Size = new System.Drawing.Size(60, 25);
			btncancel.Location = new System.Drawing.Point(255, 10);
            btncancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
			btncancel.Click += new System.EventHandler(btncancel_Click);
            pan_butt.Controls.Add(btncancel);

			this.Size = new System.Drawing.Size(490, 400);
			this.ClientSize = new System.Drawing.Size(490, 400);
            this.ShowIcon = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.CloseBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.TopMost = true;
			grp_reg = new DevExpress.XtraEditors.GroupControl();
			grp_reg.Dock = DockStyle.Fill;
			grp_reg.Size = new System.Drawing.Size(320, 320);
			grp_reg.Location = new System.Drawing.Point(0,0);
            grp_reg.Text = "Legger til følgende filer";

		    // Only each entry's description is shown, and the list box is disabled, so it displays
		    // the names without any interaction.
		    List<string> li_files = new List<string>();
            foreach (GARDETOFileList cur_el in files)
            {
                li_files.Add(cur_el.description);
            }

			DevExpress.XtraEditors.ListBoxControl lbc = new DevExpress.XtraEditors.ListBoxControl();
			lbc.Enabled = false;
            lbc.DataSource = li_files;
			lbc.Location = new System.Drawing.Point(10, 40);
            lbc.Size = new System.Drawing.Size(470, 270);

			grp_reg.Controls.Add(lbc);

			// Adding the fill-docked group before the bottom-docked button bar lets the bar take
			// its edge first and the group fill the rest.
			this.Controls.Add(grp_reg);
			this.Controls.Add(pan_butt);

		}

        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally.
        /// </summary>
        private void btncancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnok_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Stores every file in list order and throws on the first failure. A missing "dokument"
        /// update privilege raises Exception("NoPrivilegies"), and a non-OK saver reply raises
        /// cDBException carrying that reply. After a throw, the id lists stay unassigned. An empty
        /// list saves nothing and takes both lists from the untouched savers.
        /// </summary>
        public void SaveDocuments()
        {
            // Two savers are used so that image ids and document ids are gathered apart.
            cJTSaveDocObject objAddDoc = new cJTSaveDocObject(cActiveConn.ActiveConn);
            cJTSaveDocObject objAddImg = new cJTSaveDocObject(cActiveConn.ActiveConn);
            int i_objectid;

            for (int i = 0; i < files.Count; i++)
            {
                // The privilege is checked again for each file, not once for the batch.
                if (cStartData.CheckUpdatePriv("dokument"))
                {
                    // Reset to 0 before each save, because it is passed by ref to
                    // SaveNewDocFromFile.
                    i_objectid = 0;

                    // The entry's string form is used as the path. For "scan.JPG", the extension
                    // ".JPG" becomes "jpg" and goes to the IMAGE saver, while "notes.docx" gives
                    // "docx" and is saved as DOCUMENT.
                    string extension = System.IO.Path.GetExtension(files[i].ToString()).ToLower();
                    extension = extension.Replace(".", "");
                    if (extension == "jpg" || extension == "jpeg" || extension == "bmp" || extension == "png" || extension == "tif" || extension == "tiff")
                    {
                        string s_retval = objAddImg.SaveNewDocFromFile(ref i_objectid, "IMAGE", files[i].ToString());
                        if (s_retval != "OK") throw new cDBException(s_retval);
                    }
                    else
                    {
                        string s_retval = objAddDoc.SaveNewDocFromFile(ref i_objectid, "DOCUMENT", files[i].ToString());
                        if (s_retval != "OK") throw new cDBException(s_retval);
                    }

                }
                else
                {
                    throw new Exception("NoPrivilegies");
                }
            }
            
            // Read only once the loop completes, so the ids cover every file saved in this call.
            al_added = objAddDoc.SavedDocObjects;
            al_addedimg = objAddImg.SavedDocObjects;


        }
		
		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
