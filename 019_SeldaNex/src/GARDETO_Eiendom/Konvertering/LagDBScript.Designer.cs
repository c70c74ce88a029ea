namespace SeldaNex.GARDETO_Eiendom.Konvertering
{
    partial class LagDBScript
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txb_jtmodul = new DevExpress.XtraEditors.TextEdit();
            this.cb_savetodb = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txb_tabname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txb_nav_node_id = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txb_isyjtcat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.confdb_konv = new DevExpress.XtraEditors.ButtonEdit();
            this.btn_converttojt = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.path_config = new DevExpress.XtraEditors.ButtonEdit();
            this.btn_readconfig = new DevExpress.XtraEditors.SimpleButton();
            this.btn_compconfdb = new DevExpress.XtraEditors.SimpleButton();
            this.confdb_2 = new DevExpress.XtraEditors.ButtonEdit();
            this.confdb_1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btn_lagxml = new DevExpress.XtraEditors.SimpleButton();
            this.btn_compdb = new DevExpress.XtraEditors.SimpleButton();
            this.comp_2 = new DevExpress.XtraEditors.ButtonEdit();
            this.comp_1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.dbeier = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.db = new DevExpress.XtraEditors.TextEdit();
            this.passord = new DevExpress.XtraEditors.TextEdit();
            this.bruker = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.savepath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btn_lagscript = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tabeller = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.obj_def = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.obj_tekst = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.list_tekst = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.menyer = new DevExpress.XtraGrid.GridControl();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.script = new DevExpress.XtraTab.XtraTabPage();
            this.tab_script_txt = new DevExpress.XtraRichEdit.RichEditControl();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.con_script_txt = new DevExpress.XtraRichEdit.RichEditControl();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.ind_script_txt = new DevExpress.XtraRichEdit.RichEditControl();
            this.xtraTabPage8 = new DevExpress.XtraTab.XtraTabPage();
            this.syn_script_txt = new DevExpress.XtraRichEdit.RichEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txb_jtmodul.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_savetodb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txb_tabname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txb_nav_node_id.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txb_isyjtcat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confdb_konv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.path_config.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confdb_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confdb_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comp_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comp_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbeier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.db.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bruker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.savepath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabeller)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.obj_def)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.obj_tekst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.list_tekst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menyer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.script.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            this.xtraTabPage7.SuspendLayout();
            this.xtraTabPage8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl16);
            this.panelControl1.Controls.Add(this.txb_jtmodul);
            this.panelControl1.Controls.Add(this.cb_savetodb);
            this.panelControl1.Controls.Add(this.labelControl12);
            this.panelControl1.Controls.Add(this.confdb_konv);
            this.panelControl1.Controls.Add(this.btn_converttojt);
            this.panelControl1.Controls.Add(this.labelControl11);
            this.panelControl1.Controls.Add(this.path_config);
            this.panelControl1.Controls.Add(this.btn_readconfig);
            this.panelControl1.Controls.Add(this.btn_compconfdb);
            this.panelControl1.Controls.Add(this.confdb_2);
            this.panelControl1.Controls.Add(this.confdb_1);
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.btn_lagxml);
            this.panelControl1.Controls.Add(this.btn_compdb);
            this.panelControl1.Controls.Add(this.comp_2);
            this.panelControl1.Controls.Add(this.comp_1);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.dbeier);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.db);
            this.panelControl1.Controls.Add(this.passord);
            this.panelControl1.Controls.Add(this.bruker);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.comboBoxEdit1);
            this.panelControl1.Controls.Add(this.savepath);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.btn_lagscript);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1098, 400);
            this.panelControl1.TabIndex = 2;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(525, 233);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(43, 13);
            this.labelControl16.TabIndex = 43;
            this.labelControl16.Text = "JTModul:";
            // 
            // txb_jtmodul
            // 
            this.txb_jtmodul.Location = new System.Drawing.Point(623, 230);
            this.txb_jtmodul.Name = "txb_jtmodul";
            this.txb_jtmodul.Size = new System.Drawing.Size(214, 20);
            this.txb_jtmodul.TabIndex = 35;
            // 
            // cb_savetodb
            // 
            this.cb_savetodb.Location = new System.Drawing.Point(621, 366);
            this.cb_savetodb.Name = "cb_savetodb";
            this.cb_savetodb.Properties.Caption = "Lagre til database";
            this.cb_savetodb.Size = new System.Drawing.Size(124, 19);
            this.cb_savetodb.TabIndex = 41;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(525, 313);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(56, 13);
            this.labelControl15.TabIndex = 39;
            this.labelControl15.Text = "Tabellnavn:";
            // 
            // txb_tabname
            // 
            this.txb_tabname.Location = new System.Drawing.Point(623, 310);
            this.txb_tabname.Name = "txb_tabname";
            this.txb_tabname.Size = new System.Drawing.Size(214, 20);
            this.txb_tabname.TabIndex = 38;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(525, 259);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(67, 13);
            this.labelControl14.TabIndex = 37;
            this.labelControl14.Text = "Nav_node_id:";
            // 
            // txb_nav_node_id
            // 
            this.txb_nav_node_id.Location = new System.Drawing.Point(623, 256);
            this.txb_nav_node_id.Name = "txb_nav_node_id";
            this.txb_nav_node_id.Size = new System.Drawing.Size(214, 20);
            this.txb_nav_node_id.TabIndex = 36;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(525, 285);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(66, 13);
            this.labelControl13.TabIndex = 35;
            this.labelControl13.Text = "Kategori (JT):";
            // 
            // txb_isyjtcat
            // 
            this.txb_isyjtcat.Location = new System.Drawing.Point(623, 282);
            this.txb_isyjtcat.Name = "txb_isyjtcat";
            this.txb_isyjtcat.Size = new System.Drawing.Size(214, 20);
            this.txb_isyjtcat.TabIndex = 37;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(525, 339);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(80, 13);
            this.labelControl12.TabIndex = 33;
            this.labelControl12.Text = "KonfigDatabase:";
            // 
            // confdb_konv
            // 
            this.confdb_konv.Location = new System.Drawing.Point(623, 336);
            this.confdb_konv.Name = "confdb_konv";
            this.confdb_konv.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.confdb_konv.Size = new System.Drawing.Size(440, 20);
            this.confdb_konv.TabIndex = 39;
            this.confdb_konv.Click += new System.EventHandler(this.confdb_konv_Click);
            // 
            // btn_converttojt
            // 
            this.btn_converttojt.Location = new System.Drawing.Point(751, 362);
            this.btn_converttojt.Name = "btn_converttojt";
            this.btn_converttojt.Size = new System.Drawing.Size(214, 23);
            this.btn_converttojt.TabIndex = 40;
            this.btn_converttojt.Text = "Konverter til GARDETO DravoRia standard";
            this.btn_converttojt.Click += new System.EventHandler(this.btn_converttojt_Click);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(25, 289);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(114, 13);
            this.labelControl11.TabIndex = 30;
            this.labelControl11.Text = "Sti for konfigdatabaser:";
            // 
            // path_config
            // 
            this.path_config.Location = new System.Drawing.Point(161, 286);
            this.path_config.Name = "path_config";
            this.path_config.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.path_config.Size = new System.Drawing.Size(214, 20);
            this.path_config.TabIndex = 29;
            // 
            // btn_readconfig
            // 
            this.btn_readconfig.Location = new System.Drawing.Point(161, 312);
            this.btn_readconfig.Name = "btn_readconfig";
            this.btn_readconfig.Size = new System.Drawing.Size(214, 23);
            this.btn_readconfig.TabIndex = 28;
            this.btn_readconfig.Text = "Les og lagre konfigdatabaser";
            // 
            // btn_compconfdb
            // 
            this.btn_compconfdb.Location = new System.Drawing.Point(751, 174);
            this.btn_compconfdb.Name = "btn_compconfdb";
            this.btn_compconfdb.Size = new System.Drawing.Size(214, 23);
            this.btn_compconfdb.TabIndex = 27;
            this.btn_compconfdb.Text = "Sammenlign datamodell";
            // 
            // confdb_2
            // 
            this.confdb_2.Location = new System.Drawing.Point(623, 148);
            this.confdb_2.Name = "confdb_2";
            this.confdb_2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.confdb_2.Size = new System.Drawing.Size(440, 20);
            this.confdb_2.TabIndex = 26;
            // 
            // confdb_1
            // 
            this.confdb_1.Location = new System.Drawing.Point(623, 122);
            this.confdb_1.Name = "confdb_1";
            this.confdb_1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.confdb_1.Size = new System.Drawing.Size(440, 20);
            this.confdb_1.TabIndex = 25;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(525, 151);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(89, 13);
            this.labelControl10.TabIndex = 24;
            this.labelControl10.Text = "KonfigDatabase 2:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(525, 125);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(89, 13);
            this.labelControl9.TabIndex = 23;
            this.labelControl9.Text = "KonfigDatabase 1:";
            // 
            // btn_lagxml
            // 
            this.btn_lagxml.Location = new System.Drawing.Point(161, 203);
            this.btn_lagxml.Name = "btn_lagxml";
            this.btn_lagxml.Size = new System.Drawing.Size(158, 23);
            this.btn_lagxml.TabIndex = 22;
            this.btn_lagxml.Text = "Lag xml-fil for datamodell";
            // 
            // btn_compdb
            // 
            this.btn_compdb.Location = new System.Drawing.Point(751, 70);
            this.btn_compdb.Name = "btn_compdb";
            this.btn_compdb.Size = new System.Drawing.Size(214, 23);
            this.btn_compdb.TabIndex = 21;
            this.btn_compdb.Text = "Sammenlign datamodell";
            // 
            // comp_2
            // 
            this.comp_2.Location = new System.Drawing.Point(623, 44);
            this.comp_2.Name = "comp_2";
            this.comp_2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comp_2.Size = new System.Drawing.Size(440, 20);
            this.comp_2.TabIndex = 20;
            // 
            // comp_1
            // 
            this.comp_1.Location = new System.Drawing.Point(623, 18);
            this.comp_1.Name = "comp_1";
            this.comp_1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comp_1.Size = new System.Drawing.Size(440, 20);
            this.comp_1.TabIndex = 19;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(525, 47);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(59, 13);
            this.labelControl8.TabIndex = 18;
            this.labelControl8.Text = "Database 2:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(525, 21);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(59, 13);
            this.labelControl7.TabIndex = 17;
            this.labelControl7.Text = "Database 1:";
            // 
            // dbeier
            // 
            this.dbeier.Location = new System.Drawing.Point(161, 96);
            this.dbeier.Name = "dbeier";
            this.dbeier.Size = new System.Drawing.Size(214, 20);
            this.dbeier.TabIndex = 16;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(25, 99);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(50, 13);
            this.labelControl6.TabIndex = 15;
            this.labelControl6.Text = "Tabelleier:";
            // 
            // db
            // 
            this.db.Location = new System.Drawing.Point(161, 70);
            this.db.Name = "db";
            this.db.Size = new System.Drawing.Size(214, 20);
            this.db.TabIndex = 14;
            // 
            // passord
            // 
            this.passord.Location = new System.Drawing.Point(161, 44);
            this.passord.Name = "passord";
            this.passord.Size = new System.Drawing.Size(214, 20);
            this.passord.TabIndex = 13;
            // 
            // bruker
            // 
            this.bruker.Location = new System.Drawing.Point(161, 18);
            this.bruker.Name = "bruker";
            this.bruker.Size = new System.Drawing.Size(214, 20);
            this.bruker.TabIndex = 12;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(25, 73);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(50, 13);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "Database:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(25, 47);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(42, 13);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "Passord:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(25, 21);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(59, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Brukernavn:";
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(161, 148);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "Tabeller",
            "Primærnøkler",
            "Fremmednøkler",
            "Indekse",
            "Rettigheter",
            "Synonymer"});
            this.comboBoxEdit1.Size = new System.Drawing.Size(214, 20);
            this.comboBoxEdit1.TabIndex = 8;
            // 
            // savepath
            // 
            this.savepath.Location = new System.Drawing.Point(161, 122);
            this.savepath.Name = "savepath";
            this.savepath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.savepath.Size = new System.Drawing.Size(214, 20);
            this.savepath.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(25, 125);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Sti for lagring:";
            // 
            // btn_lagscript
            // 
            this.btn_lagscript.Location = new System.Drawing.Point(161, 174);
            this.btn_lagscript.Name = "btn_lagscript";
            this.btn_lagscript.Size = new System.Drawing.Size(75, 23);
            this.btn_lagscript.TabIndex = 4;
            this.btn_lagscript.Text = "Lag script";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(25, 151);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(58, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Objekttype:";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.xtraTabControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 400);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1098, 260);
            this.panelControl2.TabIndex = 3;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(2, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(1094, 256);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.script,
            this.xtraTabPage6,
            this.xtraTabPage7,
            this.xtraTabPage8});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tabeller);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage1.Text = "Tabelloversikt";
            // 
            // tabeller
            // 
            this.tabeller.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabeller.Location = new System.Drawing.Point(0, 0);
            this.tabeller.MainView = this.gridView1;
            this.tabeller.Name = "tabeller";
            this.tabeller.Size = new System.Drawing.Size(1087, 227);
            this.tabeller.TabIndex = 0;
            this.tabeller.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.tabeller;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.obj_def);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage2.Text = "Objektklassedefinisjon";
            // 
            // obj_def
            // 
            this.obj_def.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obj_def.Location = new System.Drawing.Point(0, 0);
            this.obj_def.MainView = this.gridView2;
            this.obj_def.Name = "obj_def";
            this.obj_def.Size = new System.Drawing.Size(1088, 230);
            this.obj_def.TabIndex = 0;
            this.obj_def.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.obj_def;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.obj_tekst);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage3.Text = "Objektledetekster";
            // 
            // obj_tekst
            // 
            this.obj_tekst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obj_tekst.Location = new System.Drawing.Point(0, 0);
            this.obj_tekst.MainView = this.gridView3;
            this.obj_tekst.Name = "obj_tekst";
            this.obj_tekst.Size = new System.Drawing.Size(1088, 230);
            this.obj_tekst.TabIndex = 0;
            this.obj_tekst.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.obj_tekst;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsView.ColumnAutoWidth = false;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.list_tekst);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage4.Text = "Listledetekster";
            // 
            // list_tekst
            // 
            this.list_tekst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list_tekst.Location = new System.Drawing.Point(0, 0);
            this.list_tekst.MainView = this.gridView4;
            this.list_tekst.Name = "list_tekst";
            this.list_tekst.Size = new System.Drawing.Size(1088, 230);
            this.list_tekst.TabIndex = 0;
            this.list_tekst.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.list_tekst;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsView.ColumnAutoWidth = false;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.menyer);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage5.Text = "JTMenyelementer";
            // 
            // menyer
            // 
            this.menyer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menyer.Location = new System.Drawing.Point(0, 0);
            this.menyer.MainView = this.gridView5;
            this.menyer.Name = "menyer";
            this.menyer.Size = new System.Drawing.Size(1088, 230);
            this.menyer.TabIndex = 0;
            this.menyer.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView5});
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.menyer;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsView.ColumnAutoWidth = false;
            // 
            // script
            // 
            this.script.Controls.Add(this.tab_script_txt);
            this.script.Name = "script";
            this.script.PageVisible = false;
            this.script.Size = new System.Drawing.Size(1088, 230);
            this.script.Text = "Tabellskript";
            // 
            // tab_script_txt
            // 
            this.tab_script_txt.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.tab_script_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_script_txt.Location = new System.Drawing.Point(0, 0);
            this.tab_script_txt.Name = "tab_script_txt";
            this.tab_script_txt.Size = new System.Drawing.Size(1088, 230);
            this.tab_script_txt.TabIndex = 0;
            this.tab_script_txt.Text = "richEditControl1";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.con_script_txt);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.PageVisible = false;
            this.xtraTabPage6.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage6.Text = "Contraintsskript";
            // 
            // con_script_txt
            // 
            this.con_script_txt.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.con_script_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.con_script_txt.Location = new System.Drawing.Point(0, 0);
            this.con_script_txt.Name = "con_script_txt";
            this.con_script_txt.Size = new System.Drawing.Size(1088, 230);
            this.con_script_txt.TabIndex = 0;
            this.con_script_txt.Text = "richEditControl1";
            // 
            // xtraTabPage7
            // 
            this.xtraTabPage7.Controls.Add(this.ind_script_txt);
            this.xtraTabPage7.Name = "xtraTabPage7";
            this.xtraTabPage7.PageVisible = false;
            this.xtraTabPage7.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage7.Text = "Indekserskript";
            // 
            // ind_script_txt
            // 
            this.ind_script_txt.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.ind_script_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ind_script_txt.Location = new System.Drawing.Point(0, 0);
            this.ind_script_txt.Name = "ind_script_txt";
            this.ind_script_txt.Size = new System.Drawing.Size(1088, 230);
            this.ind_script_txt.TabIndex = 0;
            this.ind_script_txt.Text = "richEditControl1";
            // 
            // xtraTabPage8
            // 
            this.xtraTabPage8.Controls.Add(this.syn_script_txt);
            this.xtraTabPage8.Name = "xtraTabPage8";
            this.xtraTabPage8.PageVisible = false;
            this.xtraTabPage8.Size = new System.Drawing.Size(1088, 230);
            this.xtraTabPage8.Text = "Synonymskript";
            // 
            // syn_script_txt
            // 
            this.syn_script_txt.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.syn_script_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syn_script_txt.Location = new System.Drawing.Point(0, 0);
            this.syn_script_txt.Name = "syn_script_txt";
            this.syn_script_txt.Size = new System.Drawing.Size(1088, 230);
            this.syn_script_txt.TabIndex = 0;
            this.syn_script_txt.Text = "richEditControl1";
            // 
            // LagDBScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1098, 660);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "LagDBScript";
            this.Text = "LagDBScript";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txb_jtmodul.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_savetodb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txb_tabname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txb_nav_node_id.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txb_isyjtcat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confdb_konv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.path_config.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confdb_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confdb_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comp_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comp_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbeier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.db.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bruker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.savepath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabeller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.obj_def)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.obj_tekst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.list_tekst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.menyer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.script.ResumeLayout(false);
            this.xtraTabPage6.ResumeLayout(false);
            this.xtraTabPage7.ResumeLayout(false);
            this.xtraTabPage8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ButtonEdit savepath;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btn_lagscript;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.TextEdit db;
        private DevExpress.XtraEditors.TextEdit passord;
        private DevExpress.XtraEditors.TextEdit bruker;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit dbeier;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btn_compdb;
        private DevExpress.XtraEditors.ButtonEdit comp_2;
        private DevExpress.XtraEditors.ButtonEdit comp_1;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btn_lagxml;
        private DevExpress.XtraEditors.ButtonEdit confdb_2;
        private DevExpress.XtraEditors.ButtonEdit confdb_1;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SimpleButton btn_compconfdb;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ButtonEdit path_config;
        private DevExpress.XtraEditors.SimpleButton btn_readconfig;
        private DevExpress.XtraEditors.SimpleButton btn_converttojt;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.ButtonEdit confdb_konv;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txb_nav_node_id;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txb_isyjtcat;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txb_tabname;
        private DevExpress.XtraEditors.CheckEdit cb_savetodb;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl tabeller;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl obj_def;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.GridControl obj_tekst;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraGrid.GridControl list_tekst;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraGrid.GridControl menyer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraTab.XtraTabPage script;
        private DevExpress.XtraRichEdit.RichEditControl tab_script_txt;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraRichEdit.RichEditControl con_script_txt;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private DevExpress.XtraRichEdit.RichEditControl ind_script_txt;
        private DevExpress.XtraRichEdit.RichEditControl syn_script_txt;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txb_jtmodul;
    }
}
