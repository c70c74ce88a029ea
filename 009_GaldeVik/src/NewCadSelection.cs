/*
 * Dialog for choosing a selection group of a drawing type. The constructor lists the cadillust
 * rows of that type in an image combo beside a checkbox and a radio group, and OK or Cancel sets
 * DialogResult for the caller. GetLegendTexts reads the legend SQL stored for a code and its "_X"
 * variant, narrows it to currentnode with CadViewer.FindWhere, expands it with ReplaceSQLText and
 * runs it as the "cadreport" table, creating a JTStyleView for each result row. Database calls
 * report status strings, and anything other than "OK" becomes a cDBException that is caught inside
 * the method.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using JTDBConn;
using WELDEBEX;

using NordeNia;

namespace GaldeVik
{
    public class NewCadSelection :  DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.ImageComboBoxEdit combo_illustrations;
        private DevExpress.XtraEditors.CheckEdit addselection; 
        private DevExpress.XtraEditors.RadioGroup rdo_values;
        private SimpleButton btn_ok;
        private SimpleButton btn_cancel;

        /// <summary>
        /// Read through NodeRow by GetLegendTexts; when it is null, that access throws and the
        /// general catch ends the method silently.
        /// </summary>
        cNodeType currentnode;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal: it's becomes
        /// it''s. Null returns null, which concatenation turns into an empty literal.
        /// </summary>
        private static string SqlQuote( string s_value )
        {
            return s_value == null ? null : s_value.Replace( "'", "''" );
        }

        private void GetLegendTexts( string s_param )
        {
            // Cleared first so that items from an earlier code never remain, including when the
            // lookup fails.
            rdo_values.Properties.Items.Clear();

            string errString = "OK";

            try
            {
                DataTable dt = new DataTable();

                // For s_param ROAD this matches both ROAD and ROAD_X; ordering by code fixes the
                // sequence in which their SQL texts are joined.
                string s_sql = "select legendsql from cadillust where cadillust_code = '" +  SqlQuote( s_param ) + "' or cadillust_code = '" +  SqlQuote( s_param ) + "_X' order by cadillust_code";

                errString = cActiveConn.ActiveConn.GetDataTable(ref dt, s_sql);
                
                if( errString != "OK" )
                {
                    throw new cDBException( errString );
                }

                if ( dt != null && dt.Rows.Count > 0 )
                {
                    string s_use = "";
                    // Each text is prefixed with a space, so texts A and B give " A B"; with at
                    // least one row, the length part of the check below is always met.
                    foreach( DataRow row in dt.Rows )
                    {
                        s_use = s_use + " " + row["legendsql"].ToString();
                    }

                   

                   
                    if( s_use.Length > 0 &&  currentnode.NodeRow != null)
                    {
                        // The node condition is applied first, then ReplaceSQLText runs with every
                        // optional argument null, and the result is run as a dataset table named
                        // cadreport.
                        s_use = CadViewer.FindWhere(currentnode, s_use );
                        s_use = WELDEBEX.cJTGetDataLists.ReplaceSQLText( cActiveConn.ActiveConn, s_use, null, null, null, null);
                        DataSet ds = new DataSet();
                        errString = cActiveConn.ActiveConn.GetDataSet( ref ds, "cadreport", s_use );
                         
                        if( errString != "OK" )
                        {
                            throw new cDBException( errString );
                        }
                        if( ds.Tables["cadreport"] != null && ds.Tables["cadreport"].Rows.Count > 0 )
                        {
                            int i = 150;
                            int j = 10;
                            foreach( DataRow r in ds.Tables["cadreport"].Rows ) 
                            {
                                if( j > 90 )
                                {
                                    j = 10;
                                    i = i + 300;
                                }
                                // Each result row is passed to JTStyleView, which reads its mark
                                // style from that row and draws it at 100 by 20 pixels.
                                JTStyleView jsv = new JTStyleView( r, new Size(100,20));
                                // Label columns are tried in order: description with the language
                                // suffix, then description, name and cadtable_name; the first one
                                // present is read.
                                if( r.Table.Columns.Contains("description_" + cStartData.LangSuffix))
                                {
                                    string tst = r["description_" + cStartData.LangSuffix].ToString();
                                }
                                else if( r.Table.Columns.Contains("description"))
                                {
                                    string tst = r["description"].ToString();
                                }
                                else if (r.Table.Columns.Contains("name"))
                                {
                                    string tst = r["name"].ToString();
                                }
                                else if (r.Table.Columns.Contains("cadtable_name"))
                                {
                                    string tst = r["cadtable_name"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch( cDBException dbe )
            {
              
            }
            catch(Exception exc)
            {

            }
 
        }

        /// <summary>
        /// s_module is matched against cadillust.drawing_type; controls sit at fixed pixel
        /// positions, with labels at x 10 and inputs at x 140.
        /// </summary>
        public NewCadSelection( string s_module )
        {
            addselection = new DevExpress.XtraEditors.CheckEdit();
            addselection.Location = new Point(140,25);
            this.Controls.Add(addselection);

            

            LabelControl select_l = new LabelControl();
            select_l.Location = new Point(10, 25);
            select_l.Text = "Legg til nåværende utvalg:";
            this.Controls.Add(select_l);

            
            combo_illustrations = new DevExpress.XtraEditors.ImageComboBoxEdit();
            // One ImageList serves as both the small and large images, and filter_i counts rows so
            // each item's image index matches the icon added for the same row.
            ImageList il = new ImageList();
            combo_illustrations.Properties.LargeImages = il;
            combo_illustrations.Properties.SmallImages = il;
            combo_illustrations.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            combo_illustrations.Properties.PopupFormMinSize = new System.Drawing.Size(100, 800);

           
            // Ordered by column 2, the description, so the combo lists the groups sorted by their
            // shown text.
            DataTable dt = NordeNia.HelpClasses.GetDataTable("select cadillust_code, description, icon from cadillust where drawing_type = '" + SqlQuote( s_module ) + "' order by 2");   
            int filter_i = 0;
            foreach( DataRow dr in dt.Rows )
            {
                il.Images.Add(JTImageRes.cJTImageRes.GetJTImage( dr["icon"].ToString() ));
                // The item text is the description and its value is the cadillust_code, which
                // becomes the combo's EditValue when chosen.
                combo_illustrations.Properties.Items.Add( new DevExpress.XtraEditors.Controls.ImageComboBoxItem(dr["description"].ToString(), dr["cadillust_code"].ToString(), filter_i));

                filter_i++;
            }

            
            combo_illustrations.Location = new Point(140,55);
            combo_illustrations.Width =  250;

            combo_illustrations.EditValueChanged += new EventHandler(combo_illustrations_EditValueChanged);
            this.Controls.Add(combo_illustrations);
            {
                LabelControl combo_illustrations_l = new LabelControl();
                combo_illustrations_l.Location = new Point(10, 55);
                combo_illustrations_l.Text = "Utvalgsgruppe:";
                this.Controls.Add(combo_illustrations_l);
              

                btn_ok = new SimpleButton();
                btn_ok.Location = new Point(10,145);
                btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
                btn_ok.Click +=new EventHandler(btn_ok_Click);
                this.Controls.Add(btn_ok);

                btn_cancel = new SimpleButton();
                // Placed 10 pixels right of the OK button's right edge, so both buttons sit on one
                // row at y 145.
                btn_cancel.Location = new Point(btn_ok.Right + 10, 145);
                btn_cancel.Text = cJTApplicationText.GetUserMessage("MCancel");
                btn_cancel.Click += new EventHandler(btn_cancel_Click);
                this.Controls.Add(btn_cancel);

                rdo_values = new RadioGroup();
                rdo_values.Location = new Point(10, 85);
                rdo_values.Size = new Size(480,60);
                rdo_values.Text = "Verdier"; 
                this.Controls.Add(rdo_values);
                this.Width = 400;
            }
        }
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns this value to
            // the caller.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
           
        }
        private void combo_illustrations_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue holds the cadillust_code of the chosen item.
            string s_do = combo_illustrations.EditValue.ToString();
        }
    }
}
