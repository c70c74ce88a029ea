/*
 * Test dialog that copies label-text rows under a new key. One button copies listledetekster rows
 * from an old listtype/listnavn pair, and the other copies objektledetekster rows from an old
 * kategori/variant pair. Each handler reads the old rows with a SQL string built from the editors.
 * It then clones those rows into a second table of the same schema, overwrites the key columns,
 * and passes that table's DataSet to HelpClasses.InsertIntoTable. The gml editors hold the source
 * key and the ny editors hold the target key.
 */
namespace SeldaNex.TestOgDebug
{
    using DevExpress.XtraEditors;
    using JTDBConn;
    using NordeNia;
    using JTUserMessage;
    using System;

    public class KopierListe : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit listtype_gml;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl Gammel;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit listtype_ny;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit listnavn_gml;
        private DevExpress.XtraEditors.TextEdit listnavn_ny;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private TextEdit variant_ny;
        private TextEdit variant_gml;
        private LabelControl labelControl2;
        private TextEdit kategori_ny;
        private LabelControl labelControl7;
        private TextEdit kategori_gml;
        private SimpleButton simpleButton3;

        public KopierListe()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// simpleButton1 and simpleButton3 carry DialogResult.OK, so when the form is shown modally
        /// a click closes it after the click handler runs, even when a validation message was
        /// shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.listtype_gml = new TextEdit();
            this.labelControl1 = new LabelControl();
            this.Gammel = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.listtype_ny = new TextEdit();
            this.labelControl4 = new LabelControl();
            this.listnavn_gml = new TextEdit();
            this.listnavn_ny = new TextEdit();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.variant_ny = new TextEdit();
            this.variant_gml = new TextEdit();
            this.labelControl2 = new LabelControl();
            this.kategori_ny = new TextEdit();
            this.labelControl7 = new LabelControl();
            this.kategori_gml = new TextEdit();
            this.simpleButton3 = new SimpleButton();
            this.listtype_gml.Properties.BeginInit();
            this.listtype_ny.Properties.BeginInit();
            this.listnavn_gml.Properties.BeginInit();
            this.listnavn_ny.Properties.BeginInit();
            this.variant_ny.Properties.BeginInit();
            this.variant_gml.Properties.BeginInit();
            this.kategori_ny.Properties.BeginInit();
            this.kategori_gml.Properties.BeginInit();
            base.SuspendLayout();
            this.listtype_gml.Location = new System.Drawing.Point(107, 41);
            this.listtype_gml.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listtype_gml.Name = "listtype_gml";
            this.listtype_gml.Size = new System.Drawing.Size(157, 0x16);
            this.listtype_gml.TabIndex = 0;
            this.labelControl1.Location = new System.Drawing.Point(14, 0x2c);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(0x2b, 0x10);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Listtype";
            this.Gammel.Location = new System.Drawing.Point(107, 15);
            this.Gammel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Gammel.Name = "Gammel";
            this.Gammel.Size = new System.Drawing.Size(0x2f, 0x10);
            this.Gammel.TabIndex = 2;
            this.Gammel.Text = "Gammel";
            this.labelControl3.Location = new System.Drawing.Point(0x110, 15);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(14, 0x10);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Ny";
            this.listtype_ny.Location = new System.Drawing.Point(0x110, 41);
            this.listtype_ny.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listtype_ny.Name = "listtype_ny";
            this.listtype_ny.Size = new System.Drawing.Size(0x9b, 0x16);
            this.listtype_ny.TabIndex = 4;
            this.labelControl4.Location = new System.Drawing.Point(14, 0x52);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(0x2e, 0x10);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Listnavn";
            this.listnavn_gml.Location = new System.Drawing.Point(107, 0x49);
            this.listnavn_gml.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listnavn_gml.Name = "listnavn_gml";
            this.listnavn_gml.Size = new System.Drawing.Size(157, 0x16);
            this.listnavn_gml.TabIndex = 6;
            this.listnavn_ny.Location = new System.Drawing.Point(0x110, 0x49);
            this.listnavn_ny.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listnavn_ny.Name = "listnavn_ny";
            this.listnavn_ny.Size = new System.Drawing.Size(0x9b, 0x16);
            this.listnavn_ny.TabIndex = 7;
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(107, 0x69);
            this.simpleButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(0xa8, 0x1c);
            this.simpleButton1.TabIndex = 8;
            this.simpleButton1.Text = "Kopier liste";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(107, 0x17b);
            this.simpleButton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(0x57, 0x1c);
            this.simpleButton2.TabIndex = 9;
            this.simpleButton2.Text = "Avbryt";
            this.variant_ny.Location = new System.Drawing.Point(0x110, 0xdf);
            this.variant_ny.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.variant_ny.Name = "variant_ny";
            this.variant_ny.Size = new System.Drawing.Size(0x9b, 0x16);
            this.variant_ny.TabIndex = 0x11;
            this.variant_gml.Location = new System.Drawing.Point(107, 0xdf);
            this.variant_gml.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.variant_gml.Name = "variant_gml";
            this.variant_gml.Size = new System.Drawing.Size(157, 0x16);
            this.variant_gml.TabIndex = 0x10;
            this.labelControl2.Location = new System.Drawing.Point(14, 0xe8);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(0x29, 0x10);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "Variant";
            this.kategori_ny.Location = new System.Drawing.Point(0x110, 0xbf);
            this.kategori_ny.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.kategori_ny.Name = "kategori_ny";
            this.kategori_ny.Size = new System.Drawing.Size(0x9b, 0x16);
            this.kategori_ny.TabIndex = 14;
            this.labelControl7.Location = new System.Drawing.Point(14, 0xc2);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(0x2f, 0x10);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "Kategori";
            this.kategori_gml.Location = new System.Drawing.Point(107, 0xbf);
            this.kategori_gml.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.kategori_gml.Name = "kategori_gml";
            this.kategori_gml.Size = new System.Drawing.Size(157, 0x16);
            this.kategori_gml.TabIndex = 10;
            this.simpleButton3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton3.Location = new System.Drawing.Point(107, 0x112);
            this.simpleButton3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(0xa8, 0x1c);
            this.simpleButton3.TabIndex = 0x12;
            this.simpleButton3.Text = "Kopier skjermbilde";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1cf, 0x1aa);
            base.Controls.Add(this.simpleButton3);
            base.Controls.Add(this.variant_ny);
            base.Controls.Add(this.variant_gml);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.kategori_ny);
            base.Controls.Add(this.labelControl7);
            base.Controls.Add(this.kategori_gml);
            base.Controls.Add(this.simpleButton2);
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.listnavn_ny);
            base.Controls.Add(this.listnavn_gml);
            base.Controls.Add(this.labelControl4);
            base.Controls.Add(this.listtype_ny);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.Gammel);
            base.Controls.Add(this.labelControl1);
            base.Controls.Add(this.listtype_gml);
            base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            base.Name = "KopierListe";
            this.Text = "KopierListe";
            this.listtype_gml.Properties.EndInit();
            this.listtype_ny.Properties.EndInit();
            this.listnavn_gml.Properties.EndInit();
            this.listnavn_ny.Properties.EndInit();
            this.variant_ny.Properties.EndInit();
            this.variant_gml.Properties.EndInit();
            this.kategori_ny.Properties.EndInit();
            this.kategori_gml.Properties.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Copies every listledetekster row for the old listtype/listnavn pair to the new pair. All
        /// four fields must be non-empty, and at least one value must differ so the copy does not
        /// duplicate the source key. An editor never given a value counts as empty.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (((Convert.ToString(this.listnavn_gml.EditValue).Length > 0) && (Convert.ToString(this.listnavn_ny.EditValue).Length > 0)) && ((Convert.ToString(this.listtype_gml.EditValue).Length > 0) && (Convert.ToString(this.listtype_ny.EditValue).Length > 0)))
            {
                // The comparison is ordinal and case-sensitive: listtype "A" and "a" with the same
                // listnavn count as different, so the rows are copied.
                if ((this.listnavn_gml.EditValue.ToString() != this.listnavn_ny.EditValue.ToString()) || (this.listtype_gml.EditValue.ToString() != this.listtype_ny.EditValue.ToString()))
                {
                    System.Data.DataSet set = new System.Data.DataSet();
                    // table only receives the query result; t, the one added to set, collects the
                    // copies, so only the new rows reach InsertIntoTable.
                    System.Data.DataTable table = HelpClasses.CreateDataTable("listledetekster");
                    System.Data.DataTable t = HelpClasses.CreateDataTable("listledetekster");
                    set.Tables.Add(t);
                    // Single quotes are doubled so a value like a'b stays inside the SQL literal.
                    cActiveConn.ActiveConn.GetDataTable(ref table, "select * from listledetekster where listtype = '" + this.listtype_gml.EditValue.ToString().Replace("'", "''") + "' and listnavn = '" + this.listnavn_gml.EditValue.ToString().Replace("'", "''") + "'");
                    foreach (System.Data.DataRow row in table.Rows)
                    {
                        System.Data.DataRow row2 = t.NewRow();
                        // The columns come from t, which shares the schema of table, so every
                        // column is copied before the two key columns are overwritten.
                        foreach (System.Data.DataColumn column in t.Columns)
                        {
                            row2[column.ColumnName] = row[column.ColumnName];
                        }
                        row2["listtype"] = this.listtype_ny.EditValue.ToString();
                        row2["listnavn"] = this.listnavn_ny.EditValue.ToString();
                        t.Rows.Add(row2);
                    }
                    // If the query found no rows, t is still empty when it is passed on.
                    HelpClasses.InsertIntoTable(set, "listledetekster");
                }
                else
                {
                    cUserMessage.ShowMessage("Du må endre noen av verdiene for å opprette en ny definisjon");
                }
            }
            else
            {
                // Reached when any of the four fields is empty; the message asks that all fields
                // be filled in.
                cUserMessage.ShowMessage("Alle felter må være utfylt");
            }
        }

        /// <summary>
        /// Same flow as the list copy, but on objektledetekster keyed by kategori and variant. The
        /// same non-empty and must-differ rules apply, with an unset editor counted as empty.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            if (((Convert.ToString(this.kategori_gml.EditValue).Length > 0) && (Convert.ToString(this.kategori_ny.EditValue).Length > 0)) && ((Convert.ToString(this.variant_gml.EditValue).Length > 0) && (Convert.ToString(this.variant_ny.EditValue).Length > 0)))
            {
                // Same ordinal comparison as in the list copy: when both the old and new kategori
                // and variant are equal, nothing would change, so the copy is refused.
                if ((this.kategori_gml.EditValue.ToString() != this.kategori_ny.EditValue.ToString()) || (this.variant_gml.EditValue.ToString() != this.variant_ny.EditValue.ToString()))
                {
                    System.Data.DataSet set = new System.Data.DataSet();
                    // Read table and insert table work as in the list copy; only t is in set.
                    System.Data.DataTable table = HelpClasses.CreateDataTable("objektledetekster");
                    System.Data.DataTable t = HelpClasses.CreateDataTable("objektledetekster");
                    set.Tables.Add(t);
                    // Quotes are doubled here too, as in the list query.
                    cActiveConn.ActiveConn.GetDataTable(ref table, "select * from objektledetekster where kategori = '" + this.kategori_gml.EditValue.ToString().Replace("'", "''") + "' and variant = '" + this.variant_gml.EditValue.ToString().Replace("'", "''") + "'");
                    foreach (System.Data.DataRow row in table.Rows)
                    {
                        System.Data.DataRow row2 = t.NewRow();
                        foreach (System.Data.DataColumn column in t.Columns)
                        {
                            row2[column.ColumnName] = row[column.ColumnName];
                        }
                        // Every copied row keeps all other column values and receives only the new
                        // kategori and variant.
                        row2["kategori"] = this.kategori_ny.EditValue.ToString();
                        row2["variant"] = this.variant_ny.EditValue.ToString();
                        t.Rows.Add(row2);
                    }
                    HelpClasses.InsertIntoTable(set, "objektledetekster");
                }
                else
                {
                    cUserMessage.ShowMessage("Du må endre noen av verdiene for å opprette en ny definisjon");
                }
            }
            else
            {
                cUserMessage.ShowMessage("Alle felter må være utfylt");
            }
        }
    }
}
