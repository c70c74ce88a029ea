/*
 * A user control that shows a tree node's display name as a heading and, for deeper task codes, a
 * grid listing the description and unit strings of that task's detail rows. UpdatTreeInfo builds a
 * code from the node's display name, reads the codelevel of the matching std_taskproc row, and for
 * level 4 and above reads std_taskproc_det rows in isyindex order into a flat string list bound to
 * the grid. Failures are shown to the user through cUserMessage and are not rethrown. The
 * constructor moves the label into a 60-pixel panel docked at the top and docks the grid to fill
 * the rest.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using NordeNia;
using JTDBConn;
using WELDEBEX;
using JTUserMessage;

namespace SeldaNex
{
    public class FentaFenForm : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabelControl labelControl1;
        private GridControl gridControl1;
        private GridView gridView1;

        public FentaFenForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Dock = DockStyle.Fill;

            cJTPanelControl pan_info = new cJTPanelControl();
            this.Controls.Add(pan_info);
            pan_info.Height = 60;
            pan_info.Dock = DockStyle.Top;

            // InitializeComponent adds only the grid to this control, so adding the label here is
            // what puts it on screen, inside the top panel.
            pan_info.Controls.Add(labelControl1);
            labelControl1.Font = cJTFonts.JTBoldFont(cJTFonts.JTFontSize + 5);
           labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;

            // The top panel is docked before the grid fills, so the grid takes the space left
            // below the 60-pixel panel.
            gridControl1.Dock = DockStyle.Fill;

           
        }

        public void UpdatTreeInfo(cNodeType jtnode)
        {
            // Starts empty because StripDotsAndDashes appends to it character by character.
            string s_taskproc_code = "";
            string s_codelevel = "";
            // The description column is chosen by language suffix: a suffix of "no" selects
            // DESCRIPTION_NO in both queries below.
            string s_description = "DESCRIPTION_" + cStartData.LangSuffix.ToUpper();
            string s_errmess = "";

            string s_err_1 = "Could not parse the format for " + jtnode.DspName;

            bool b_parseError = false;

            DataSet ds_std;

            string s_sql;

            System.Collections.Generic.List<string> gridSource = new System.Collections.Generic.List<string>();
            
            cDBConn conn = cActiveConn.ActiveConn;
            try
            {
                labelControl1.Text = jtnode.DspName;

                // For example, a display name of "1.2-3 Mowing" yields the code "123".
                StripDotsAndDashes(jtnode, ref s_taskproc_code, ref b_parseError);

                if (b_parseError)
                {
                    cUserMessage.ShowMessage(s_err_1);
                    return;
                }

                // std header
                ds_std = new DataSet();
                // The quotes in the code are doubled so it stays a single SQL string literal; the
                // code itself gets no wildcard.
                s_sql = "select codelevel, " + s_description + " from std_taskproc where taskproc_code like '" + s_taskproc_code.Replace("'", "''") + "'";
                s_errmess = conn.GetDataSet(ref ds_std, "std_taskproc", s_sql);

                // When no header row matches, the label already shows the new name but the grid
                // keeps whatever it showed before.
                if (ds_std.Tables[0].Rows.Count == 0)
                {
                    cUserMessage.ShowMessage(s_err_1);
                    return;
                }

                if (ds_std.Tables[0].Rows.Count > 0)
                {
                    // If several rows match, the codelevel of the last one is the one used.
                    foreach (DataRow dr_tmp in ds_std.Tables[0].Rows)
                    {
                        s_codelevel = dr_tmp["codelevel"].ToString();
                    }

                    // Levels 1 to 3 hide the grid. A codelevel that is empty or not numeric makes
                    // Convert throw, and the general catch shows that message.
                    if (System.Convert.ToInt32(s_codelevel) < 4)
                    {
                        gridControl1.Hide();
                    }
                    else
                    {
						gridControl1.Show();

						// std details
						ds_std = new DataSet();
						s_sql = "select " + s_description + ", unit from std_taskproc_det where taskproc_code = '" + s_taskproc_code.Replace("'", "''") + "' order by isyindex";
						s_errmess = conn.GetDataSet(ref ds_std, "std_taskproc_det", s_sql);
						// A non-OK result is thrown as cDBException so the catch below can show
						// its JTMessage.
						if (s_errmess != "OK")
						{
							throw (new cDBException(s_errmess));
						}

						// With no detail rows the grid is hidden, but it is still bound below to
						// the empty list.
						if (ds_std.Tables[0].Rows.Count == 0)
						{
							gridControl1.Hide();
						}
						else
						{
							// Each row adds its description and then its unit only if the unit is
							// non-empty, so rows (A, m) and (B, empty) give the list [A, m, B].
							foreach(DataRow dr_tmp in ds_std.Tables[0].Rows)
							{
								gridSource.Add(dr_tmp[s_description].ToString());
								if (dr_tmp["unit"].ToString().Length > 0)
								{
									gridSource.Add(dr_tmp["unit"].ToString());
								}
							}
						}

                        // A new list is built on every call, so this replaces the previous
                        // binding.
                        this.gridControl1.DataSource = gridSource;
                   
                    }

                }
            }
            catch (cDBException ie)
            {
                cUserMessage.ShowMessage(ie.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        private static void StripDotsAndDashes(cNodeType jtnode, ref string s_taskproc_code, ref bool b_parseError)
        {
            int pos = -1;
            // The code is the text before the first space, so a display name without any space is
            // reported as a parse error.
            pos = jtnode.DspName.IndexOf(" ");
            if (pos == -1)
            {
                b_parseError = true;
                return;
            }

            foreach (char ch in jtnode.DspName.Substring(0, pos).ToCharArray())
            {
                if (!ch.Equals('.') && !ch.Equals('-'))
                {
                    s_taskproc_code += ch;
                }
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(33, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(75, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "labelControl1";
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(33, 72);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(400, 200);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // FentaFenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 352);
            this.Controls.Add(this.gridControl1);
            this.Name = "FentaFenForm";
            this.Text = "FentaFenForm";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
