/*
 * Shows a dialog that registers a tree under the outdoor object whose id is passed to the
 * constructor. The constructor reads that object's proland row and group once into the s_proland_*
 * fields. It then lays out lookups for tree type, species, formation type and quality, plus count,
 * name and remark fields. Changing the tree type reloads the species list through
 * speciestype_jtcombochanged. On OK, btn_ok_Click checks the mandatory fields and then, in one
 * transaction, inserts the utstyr row, copies the template technical fields and writes the chosen
 * species into technical field 1, committing only if all three statements return "OK".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using NordeNia;
using JTDBConn;
using JTUserMessage;

namespace SeldaNex.Dialogbilder
{
#pragma warning disable 612, 618
    public class AddNewTree : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The lookup editors fill themselves from the queries given in the constructor; the
        /// species query always depends on the current speciestype value.
        /// </summary>
        private cJTLookUpEdit speciestype;
        private cJTLookUpEdit species;
        private cJTLookUpEdit treetype ;
        private cJTLookUpEdit quality;
        /// <summary>
        /// The count is free text and defaults to "1"; OK checks only that it is not empty before
        /// sending it as the "double" parameter for antall.
        /// </summary>
        private cJTTextEdit antall;
        private cJTTextEdit treename;
        private cJTMemoEdit treedesc;
        /// <summary>
        /// Object id given to the constructor; it is pasted unquoted into SQL as proland.objectid
        /// and utstyr.parent_objid, so it has to be a plain numeric id.
        /// </summary>
        private string uteanlid;
        private IContainer components;

        /// <summary>
        /// Builds the whole form in code; uteanlid must match an existing proland row, because
        /// Rows[0] is read without a row check and an empty result throws.
        /// </summary>
        public AddNewTree(string snodecode)
        {
            uteanlid = snodecode;
            // InitializeComponent runs before Text is set, so the application name replaces the
            // designer's placeholder title.
            InitializeComponent();
            Text = cStartData.JTAppMainName;
            Icon = cJTIconLists.getFormIcon();
            // Labels sit at x 10 with width 110 and editors at x 120; yCurrent grows by 10 and
            // then by 30 per row, giving rows at 10, 40, 70, 100, 130, 160 and 190, with the
            // buttons at 270 below the 60-high remark box.
            int xCurrent = 10;
            int xPosEdit = 120;
            int iLen = 110;
            int yCurrent = 0;

            // The group name column is picked by the language suffix, so the same suffixed name is
            // used when reading it back; the left outer join keeps a proland without a group, and
            // its group fields then become empty strings.
            DataTable dtparentdata = HelpClasses.GetDataTable("select pl.proland_code, pl.description, pl.mwoprocclass_code, pl.prolandgroup_code, " +
                "plg.group_name_" + cStartData.LangSuffix + 
                " from proland pl left outer join prolandgroup plg on pl.prolandgroup_code = plg.prolandgroup_code" +
                " where pl.objectid = " + uteanlid);
            // These values are kept for the insert, where they fill k1/k1_n and k2/k2_n; the
            // quality code also preselects the quality lookup.
            s_proland_code = dtparentdata.Rows[0]["proland_code"].ToString();
            s_proland_name = dtparentdata.Rows[0]["description"].ToString();
            s_plant_quality = dtparentdata.Rows[0]["mwoprocclass_code"].ToString();
            s_prolandgroup_code = dtparentdata.Rows[0]["prolandgroup_code"].ToString();
            s_prolandgroup_name = dtparentdata.Rows[0]["group_name_" + cStartData.LangSuffix].ToString();

            // Type tre:
            cJTLabel lblspeciestype = new cJTLabel();
            yCurrent += 10;
            lblspeciestype.Location = new Point(xCurrent, yCurrent);
            lblspeciestype.Width = iLen;
            lblspeciestype.Text = "Type tre:";
            Controls.Add(lblspeciestype);

            speciestype = new cJTLookUpEdit(cActiveConn.ActiveConn, "select speciestype_code, description_" + cStartData.LangSuffix + " from speciestypes order by 2");
            speciestype.Location = new Point(xPosEdit, yCurrent);
            speciestype.Properties.Appearance.BackColor = cJTWinLayout.Mandatory_BackColor;
            speciestype.Mandatory = true;
            speciestype.Width = 200;
            speciestype.Properties.DropDownRows = ((DataTable)speciestype.Properties.DataSource).Rows.Count;
            Controls.Add(speciestype);
            // The default type "3" matches the hard-coded filter in the first species query below,
            // and the change handler is attached only after this assignment, so the first species
            // list comes from that query.
            speciestype.EditValue = "3";
            speciestype.jtcombochanged += new EventHandler(speciestype_jtcombochanged);
            // Art:
            cJTLabel lblspecies = new cJTLabel();
            yCurrent += 30;
            lblspecies.Location = new Point(xCurrent, yCurrent);
            lblspecies.Width = iLen;
            lblspecies.Text = "Art:";
            Controls.Add(lblspecies);

            species = new cJTLookUpEdit(cActiveConn.ActiveConn, "select species_code, description_" + cStartData.LangSuffix +
                " || ' (' || description_latin || ')'" + 
                " from species where speciestype_code = '3' order by 2");
            species.Location = new Point(xPosEdit, yCurrent);
            species.Width = 200;
            species.Properties.Appearance.BackColor = cJTWinLayout.Mandatory_BackColor;
            species.Mandatory = true;
            species.Properties.PopupWidth = 350;
            // The species drop-down shows at most 15 rows: 40 species show 15 with a scrollbar,
            // while 8 species show 8.
            species.Properties.DropDownRows = Math.Min(((DataTable)species.Properties.DataSource).Rows.Count, 15);
            Controls.Add(species);
            // Type treformasjon:
            cJTLabel lbltreetype = new cJTLabel();
            yCurrent += 30;
            lbltreetype.Location = new Point(xCurrent, yCurrent);
            lbltreetype.Width = iLen;
            lbltreetype.Text = "Type treformasjon:";
            Controls.Add(lbltreetype);

            // Formation types come from the 'ZK2.7' group, the same group code that the insert
            // writes and that prefixes k3.
            treetype = new cJTLookUpEdit(cActiveConn.ActiveConn, "select objgrp_type, description_" + cStartData.LangSuffix + " from objgrptype where objgrp_code='ZK2.7' order by 1");
            treetype.Location = new Point(xPosEdit, yCurrent);
            treetype.Properties.Appearance.BackColor = cJTWinLayout.Mandatory_BackColor;
            treetype.Mandatory = true;
            treetype.Width = 200;
            treetype.Properties.DropDownRows = ((DataTable)treetype.Properties.DataSource).Rows.Count;
            Controls.Add(treetype);
            // With the default formation type "1", k3 becomes "ZK2.7.1" on save.
            treetype.EditValue = "1";
            // Kvalitetsklasse
            cJTLabel lblquality = new cJTLabel();
            yCurrent += 30;
            lblquality.Location = new Point(xCurrent, yCurrent);
            lblquality.Width = iLen;
            lblquality.Text = "Kvalitetsklasse:";
            Controls.Add(lblquality);

            // Quality is optional: it has no mandatory colour and OK does not check it.
            quality = new cJTLookUpEdit(cActiveConn.ActiveConn, "select mwoprocclass_code, description_" + cStartData.LangSuffix + " from mwoprocclass order by 1");
            quality.Location = new Point(xPosEdit, yCurrent);
            quality.Width = 200;
            quality.Properties.DropDownRows = ((DataTable)quality.Properties.DataSource).Rows.Count;
            Controls.Add(quality);
            // Preselects the proland's quality class only when one is set; an empty string, which
            // is also what a null column gives, leaves the lookup blank.
            if (s_plant_quality.Length > 0)
            {
                quality.EditValue = s_plant_quality;
            }
            // Antall
            cJTLabel lblquant = new cJTLabel();
            yCurrent += 30;
            lblquant.Location = new Point(xCurrent, yCurrent);
            lblquant.Width = iLen;
            lblquant.Text = "Antall:";
            Controls.Add(lblquant);

            antall = new cJTTextEdit();
            antall.Location = new Point(xPosEdit, yCurrent);
            antall.Width = 200;
            antall.Properties.Appearance.BackColor = cJTWinLayout.Mandatory_BackColor;
            antall.Mandatory = true;
            Controls.Add(antall);
            antall.EditValue = "1";
            // Beskrivelse:
            cJTLabel lbltreename = new cJTLabel();
            yCurrent += 30;
            lbltreename.Location = new Point(xCurrent, yCurrent);
            lbltreename.Width = iLen;
            lbltreename.Text = "Beskrivelse:";
            Controls.Add(lbltreename);

            // The name fills both navn and k3_n in the insert; it is optional and is passed on
            // even when empty.
            treename = new cJTTextEdit();
            treename.Location = new Point(xPosEdit, yCurrent);
            treename.Width = 340;
            Controls.Add(treename);
            // Merknad:
            cJTLabel lblremark = new cJTLabel();
            yCurrent += 30;
            lblremark.Location = new Point(xCurrent, yCurrent);
            lblremark.Width = iLen;
            lblremark.Text = "Merknad:";
            Controls.Add(lblremark);

            // The remark is optional; OK sends DBNull for it when the memo is null or empty.
            treedesc = new cJTMemoEdit();
            treedesc.Location = new Point(xPosEdit, yCurrent);
            treedesc.Width = 340;
            treedesc.Height = 60;
            Controls.Add(treedesc);
            // OK -knappen
            DevExpress.XtraEditors.SimpleButton btnok = new DevExpress.XtraEditors.SimpleButton();
            yCurrent += 80;
            btnok.Location = new Point(xPosEdit, yCurrent);
            btnok.Text = cJTApplicationText.GetUserMessage("BtnOK");
            btnok.Size = new System.Drawing.Size(60, 30);
            btnok.Parent = this;
            // Only btn_ok_Click sets DialogResult, so a failed check keeps the dialog open.
            btnok.Click += new EventHandler(btn_ok_Click);
            Controls.Add(btnok);
            // Avbryt-knappen
            DevExpress.XtraEditors.SimpleButton btnabort = new DevExpress.XtraEditors.SimpleButton();
            btnabort.Location = new Point(xPosEdit + 140, yCurrent);
            btnabort.Text = cJTApplicationText.GetUserMessage("BTNCancel");
            btnabort.Size = new System.Drawing.Size(60, 30);
            btnabort.Parent = this;
            // Cancel closes the dialog through its DialogResult alone, with no click handler.
            btnabort.DialogResult = DialogResult.Cancel;
            Controls.Add(btnabort);
            Size = new System.Drawing.Size(500, 350);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Reloads the species for the newly chosen type, doubling quotes in the type code before
        /// embedding it. It caps the drop-down at 15 rows as the constructor does, then opens the
        /// popup so a matching species can be picked.
        /// </summary>
        private void speciestype_jtcombochanged(object sender, EventArgs e)
        {
            species.Properties.DataSource = HelpClasses.GetDataTable("select species_code, description_" + cStartData.LangSuffix +
                " || ' (' || description_latin || ')'" +
                " from species where speciestype_code = '" + Convert.ToString(speciestype.EditValue).Replace("'", "''") + "' order by 2");
            species.Properties.DropDownRows = Math.Min(((DataTable)species.Properties.DataSource).Rows.Count, 15);
            species.ShowPopup();
        }

        /// <summary>
        /// Parent proland data captured once in the constructor and reused by btn_ok_Click for the
        /// k1 and k2 columns.
        /// </summary>
        private string s_proland_code = "";
        private string s_proland_name = "";
        private string s_plant_quality = "";
        private string s_prolandgroup_code = "";
        private string s_prolandgroup_name = "";

        /// <summary>
        /// Requires non-empty species, count and formation type; quality, name and remark may be
        /// empty. With an empty uteanlid the click does nothing and the dialog stays open.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            string aret = "";
            if (species.EditValue != null && species.EditValue.ToString().Length > 0 &&
                antall.EditValue != null && antall.EditValue.ToString().Length > 0 &&
                treetype.EditValue != null && treetype.EditValue.ToString().Length > 0 
                )
            {
                if (uteanlid.Length > 0)
                {
                    try
                    {
                        // All three statements below share this transaction, so a failure in any
                        // of them also rolls back the utstyr row.
                        cActiveConn.ActiveConn.BeginTransaction();

                        // The new object id comes from objid_seq; it becomes utstyr.objid and
                        // links the technical-field rows inserted after it.
                        int subid = HelpClasses.NextSequenceId("objid_seq");
                        // The seven ? placeholders line up, in order, with the seven
                        // NewParameterValue calls below. Fixed values mark the row as 'TRE' under
                        // 'UTEOBJ' with unit 'stk' and level 3, and the group and proland values
                        // are embedded with quotes doubled.
                        string sqlinsert = "insert into utstyr (parent_objid, objid, utstyr_k, kategori, navn, objgrp_code, objgrp_type," +
                            " kvalitet, antall, merk, enhet, nivaa," +
                            " k1, k2, k3, k1_n, k2_n, k3_n, opprettet_av, opprettet_dato)" +
                            " values (" + uteanlid + ", " + subid.ToString() + ", 'TRE', 'UTEOBJ', ?, 'ZK2.7', ?, ?, ?, ?," +
                            " 'stk', 3," +
                            " '" + s_prolandgroup_code.Replace("'", "''") + "'" +
                            ", '" + s_proland_code.Replace("'", "''") + "'" +
                            ", ?" +
                            ", '" + s_prolandgroup_name.Replace("'", "''") + "'" +
                            ", '" + s_proland_name.Replace("'", "''") + "'" +
                            ", ?" +
                            ", '" + cStartData.JTUser + "', sysdate)";
                        cActiveConn.ActiveConn.NewInsertCommand(sqlinsert);
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "navn", "varchar2", 255, treename.EditValue);
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "objgrp_code", "varchar2", 30, treetype.EditValue);
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "kvalitet", "varchar2", 2, quality.EditValue);
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "antall", "double", 0, antall.EditValue);
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "merk", "varchar2", 4000, (treedesc.EditValue != null && treedesc.EditValue.ToString().Length > 0 ? treedesc.EditValue : DBNull.Value));
                        // k3 joins the group code and the formation type, so "ZK2.7." plus "1"
                        // gives "ZK2.7.1".
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "k3", "varchar2", 100, "ZK2.7." + treetype.EditValue);
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "k3_n", "varchar2", 255, treename.EditValue);

                        int iant = -1;
                        aret = cActiveConn.ActiveConn.ExecuteInsertSQL(ref iant);

                        // Any result other than "OK" becomes a cDBException, so the catch below
                        // rolls back and shows that text.
                        if (aret != "OK")
                        {
                            throw new cDBException(aret);
                        }
                        // Opprette tekniske felt - som er definert i t136tekn_type ..
                        // Standard sorteringsrekkefølge
                        // Sorteringsrekkefølgen kan endres i utstyrsmaler
                        aret = HelpClasses.RunInsertCommand("insert into t137uts_tekn (objid, tek_nr, sortering) (select " + subid.ToString() + ", tek_nr, sortering from t136tekn_type where kategori = 'UTEOBJ' and utstyr_k = 'TRE')");
                        if (aret != "OK")
                        {
                            throw new cDBException(aret);
                        }
                        // Setter standardverdier
                        aret = HelpClasses.RunUpdateCommand("update t137uts_tekn set tekn_verdi = '" + species.EditValue.ToString().Replace("'", "''") +
                            "' where objid = " + subid.ToString() + " and tek_nr = 1");
                        if (aret != "OK")
                        {
                            throw new cDBException(aret);
                        }
                        cActiveConn.ActiveConn.Commit();
                        // Setting DialogResult after the commit closes the dialog with OK for the
                        // caller.
                        DialogResult = DialogResult.OK;
                    }
                    catch (cDBException dbex)
                    {
                        cActiveConn.ActiveConn.Rollback();
                        // aret still holds the failing statement's message, and that is what the
                        // user sees before the dialog closes as Cancel.
                        cUserMessage.ShowMessage(aret);
                        DialogResult = DialogResult.Cancel;
                    }
                }
            }
            else
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("MISSINGDATA"));
            }
        }

        /// <summary>
        /// Disposes the container if one was created, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container and a placeholder title that the constructor replaces.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "AddNewTree";
        }
    }
#pragma warning restore 612, 618
}
