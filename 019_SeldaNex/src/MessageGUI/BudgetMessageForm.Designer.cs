namespace SeldaNex.MessageGUI
{
    partial class BudgetMessageForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BudgetMessageForm));
            this.upperPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.statusGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelMessageId = new DevExpress.XtraEditors.LabelControl();
            this.textEditMessageId = new DevExpress.XtraEditors.TextEdit();
            this.budgetMessageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.showStatusLogBtn = new DevExpress.XtraEditors.SimpleButton();
            this.textEditWorkOrderId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.statusLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelBudgetDesc = new DevExpress.XtraEditors.LabelControl();
            this.mainGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.memoEdit3 = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.labelMessageTitle = new DevExpress.XtraEditors.LabelControl();
            this.equipmentRelation = new SeldaNex.MessageGUI.UserControls.EquipmentRelationView();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.saveButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.parkButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.undobarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.activateButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recommendbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.dontrecommendbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.assignbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.budgetbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.operationButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.park2barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.approveButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.nominatebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.finishbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.park3barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.reBudgetedbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.park4barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupSave = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupWorkflow = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupRecommand = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.decisionribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.mainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageMainData1 = new SeldaNex.MessageGUI.UserControls.TabPageMainData();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.messageRichTextEditor1 = new SeldaNex.MessageGUI.UserControls.MessageRichTextEditor();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageImplemetationTime1 = new SeldaNex.MessageGUI.UserControls.TabPageImplemetationTime();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageCost1 = new SeldaNex.MessageGUI.UserControls.TabPageCost();
            this.docAndImageTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControlDocuments = new DevExpress.XtraEditors.GroupControl();
            this.documentAttachmentGrid1 = new SeldaNex.MessageGUI.UserControls.DocumentAttachmentGrid();
            this.groupControlImages = new DevExpress.XtraEditors.GroupControl();
            this.imageAttachmentGrid1 = new SeldaNex.MessageGUI.UserControls.ImageAttachmentGrid();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.groupOrders = new DevExpress.XtraEditors.GroupControl();
            this.tabPageOrders1 = new SeldaNex.MessageGUI.UserControls.TabPageOrders();
            ((System.ComponentModel.ISupportInitialize)(this.upperPanelControl)).BeginInit();
            this.upperPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusGroupControl)).BeginInit();
            this.statusGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetMessageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWorkOrderId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGroupControl)).BeginInit();
            this.mainGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.docAndImageTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDocuments)).BeginInit();
            this.groupControlDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlImages)).BeginInit();
            this.groupControlImages.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOrders)).BeginInit();
            this.groupOrders.SuspendLayout();
            this.SuspendLayout();
            // 
            // upperPanelControl
            // 
            this.upperPanelControl.Controls.Add(this.statusGroupControl);
            this.upperPanelControl.Controls.Add(this.labelBudgetDesc);
            this.upperPanelControl.Controls.Add(this.mainGroupControl);
            this.upperPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.upperPanelControl.Location = new System.Drawing.Point(0, 104);
            this.upperPanelControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upperPanelControl.Name = "upperPanelControl";
            this.upperPanelControl.Size = new System.Drawing.Size(1333, 308);
            this.upperPanelControl.TabIndex = 0;
            // 
            // statusGroupControl
            // 
            this.statusGroupControl.Controls.Add(this.labelMessageId);
            this.statusGroupControl.Controls.Add(this.textEditMessageId);
            this.statusGroupControl.Controls.Add(this.showStatusLogBtn);
            this.statusGroupControl.Controls.Add(this.textEditWorkOrderId);
            this.statusGroupControl.Controls.Add(this.labelControl3);
            this.statusGroupControl.Controls.Add(this.statusLookUpEdit);
            this.statusGroupControl.Controls.Add(this.labelStatus);
            this.statusGroupControl.Location = new System.Drawing.Point(955, 49);
            this.statusGroupControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.statusGroupControl.Name = "statusGroupControl";
            this.statusGroupControl.Size = new System.Drawing.Size(362, 234);
            this.statusGroupControl.TabIndex = 3;
            // 
            // labelMessageId
            // 
            this.labelMessageId.Location = new System.Drawing.Point(12, 114);
            this.labelMessageId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelMessageId.Name = "labelMessageId";
            this.labelMessageId.Size = new System.Drawing.Size(16, 16);
            this.labelMessageId.TabIndex = 7;
            this.labelMessageId.Text = "Id:";
            // 
            // textEditMessageId
            // 
            this.textEditMessageId.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetMessageBindingSource, "Id", true));
            this.textEditMessageId.Location = new System.Drawing.Point(117, 111);
            this.textEditMessageId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEditMessageId.Name = "textEditMessageId";
            this.textEditMessageId.Properties.ReadOnly = true;
            this.textEditMessageId.Size = new System.Drawing.Size(233, 22);
            this.textEditMessageId.TabIndex = 6;
            // 
            // budgetMessageBindingSource
            // 
            this.budgetMessageBindingSource.DataSource = typeof(DatabaseManager.Models.BudgetMessage);
            // 
            // showStatusLogBtn
            // 
            this.showStatusLogBtn.Image = global::SeldaNex.Properties.Resources.ZOOMIN;
            this.showStatusLogBtn.Location = new System.Drawing.Point(321, 31);
            this.showStatusLogBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.showStatusLogBtn.Name = "showStatusLogBtn";
            this.showStatusLogBtn.Size = new System.Drawing.Size(26, 28);
            this.showStatusLogBtn.TabIndex = 5;
            this.showStatusLogBtn.Text = "simpleButton1";
            this.showStatusLogBtn.Click += new System.EventHandler(this.showStatusLogBtn_Click);
            // 
            // textEditWorkOrderId
            // 
            this.textEditWorkOrderId.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetMessageBindingSource, "WorkOrderId", true));
            this.textEditWorkOrderId.Location = new System.Drawing.Point(117, 70);
            this.textEditWorkOrderId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditWorkOrderId.Name = "textEditWorkOrderId";
            this.textEditWorkOrderId.Size = new System.Drawing.Size(233, 22);
            this.textEditWorkOrderId.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 74);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 16);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Agresso AO:";
            // 
            // statusLookUpEdit
            // 
            this.statusLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetMessageBindingSource, "StatusCode", true));
            this.statusLookUpEdit.Location = new System.Drawing.Point(117, 33);
            this.statusLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.statusLookUpEdit.Name = "statusLookUpEdit";
            this.statusLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statusLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Kode", 5, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Beskrivelse", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.statusLookUpEdit.Properties.DisplayMember = "Description";
            this.statusLookUpEdit.Properties.NullText = "";
            this.statusLookUpEdit.Properties.ReadOnly = true;
            this.statusLookUpEdit.Properties.ValueMember = "Code";
            this.statusLookUpEdit.Size = new System.Drawing.Size(197, 22);
            this.statusLookUpEdit.TabIndex = 2;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 37);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(41, 16);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.Text = "Status:";
            // 
            // labelBudgetDesc
            // 
            this.labelBudgetDesc.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBudgetDesc.Appearance.Options.UseFont = true;
            this.labelBudgetDesc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.budgetMessageBindingSource, "Name", true));
            this.labelBudgetDesc.Location = new System.Drawing.Point(12, 12);
            this.labelBudgetDesc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelBudgetDesc.Name = "labelBudgetDesc";
            this.labelBudgetDesc.Size = new System.Drawing.Size(235, 23);
            this.labelBudgetDesc.TabIndex = 1;
            this.labelBudgetDesc.Text = "Tiltaksbeskrivelse - xxxx";
            // 
            // mainGroupControl
            // 
            this.mainGroupControl.Controls.Add(this.memoEdit3);
            this.mainGroupControl.Controls.Add(this.labelControl2);
            this.mainGroupControl.Controls.Add(this.memoEdit1);
            this.mainGroupControl.Controls.Add(this.labelMessageTitle);
            this.mainGroupControl.Controls.Add(this.equipmentRelation);
            this.mainGroupControl.Location = new System.Drawing.Point(12, 49);
            this.mainGroupControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainGroupControl.Name = "mainGroupControl";
            this.mainGroupControl.Size = new System.Drawing.Size(929, 234);
            this.mainGroupControl.TabIndex = 0;
            this.mainGroupControl.Text = "Overordnet informasjon";
            // 
            // memoEdit3
            // 
            this.memoEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetMessageBindingSource, "Name", true));
            this.memoEdit3.Location = new System.Drawing.Point(432, 55);
            this.memoEdit3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEdit3.Name = "memoEdit3";
            this.memoEdit3.Size = new System.Drawing.Size(483, 73);
            this.memoEdit3.TabIndex = 5;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(432, 135);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(170, 16);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Modellering mangler (fritekst)";
            // 
            // memoEdit1
            // 
            this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetMessageBindingSource, "ObjectMissing", true));
            this.memoEdit1.Location = new System.Drawing.Point(432, 159);
            this.memoEdit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(483, 58);
            this.memoEdit1.TabIndex = 3;
            // 
            // labelMessageTitle
            // 
            this.labelMessageTitle.Location = new System.Drawing.Point(432, 36);
            this.labelMessageTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelMessageTitle.Name = "labelMessageTitle";
            this.labelMessageTitle.Size = new System.Drawing.Size(34, 16);
            this.labelMessageTitle.TabIndex = 0;
            this.labelMessageTitle.Text = "Tittel:";
            // 
            // equipmentRelation
            // 
            this.equipmentRelation.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.equipmentRelation.Appearance.Options.UseBackColor = true;
            this.equipmentRelation.Location = new System.Drawing.Point(12, 37);
            this.equipmentRelation.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.equipmentRelation.Message = null;
            this.equipmentRelation.Name = "equipmentRelation";
            this.equipmentRelation.Size = new System.Drawing.Size(394, 41);
            this.equipmentRelation.TabIndex = 2;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AutoHideEmptyItems = true;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.saveButtonItem,
            this.parkButtonItem,
            this.undobarButtonItem,
            this.activateButtonItem,
            this.recommendbarButtonItem,
            this.dontrecommendbarButtonItem,
            this.assignbarButtonItem,
            this.budgetbarButtonItem,
            this.operationButtonItem,
            this.park2barButtonItem,
            this.approveButtonItem,
            this.nominatebarButtonItem,
            this.finishbarButtonItem,
            this.park3barButtonItem,
            this.reBudgetedbarButtonItem,
            this.park4barButtonItem});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ribbonControl1.MaxItemId = 12;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1333, 104);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // saveButtonItem
            // 
            this.saveButtonItem.Caption = "Lagre";
            this.saveButtonItem.Id = 0;
            this.saveButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveButtonItem.ImageOptions.Image")));
            this.saveButtonItem.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.SaveLarge;
            this.saveButtonItem.Name = "saveButtonItem";
            this.saveButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.saveButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveButtonItem_ItemClick);
            // 
            // parkButtonItem
            // 
            this.parkButtonItem.Caption = "Parker";
            this.parkButtonItem.Id = 1;
            this.parkButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("parkButtonItem.ImageOptions.Image")));
            this.parkButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("parkButtonItem.ImageOptions.LargeImage")));
            this.parkButtonItem.Name = "parkButtonItem";
            this.parkButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.parkButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.parkButtonItem_ItemClick);
            // 
            // undobarButtonItem
            // 
            this.undobarButtonItem.Caption = "Angre";
            this.undobarButtonItem.Id = 1;
            this.undobarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("undobarButtonItem.ImageOptions.Image")));
            this.undobarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("undobarButtonItem.ImageOptions.LargeImage")));
            this.undobarButtonItem.Name = "undobarButtonItem";
            this.undobarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undobarButtonItem_ItemClick);
            // 
            // activateButtonItem
            // 
            this.activateButtonItem.Caption = "Til behandling";
            this.activateButtonItem.Id = 2;
            this.activateButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("activateButtonItem.ImageOptions.Image")));
            this.activateButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("activateButtonItem.ImageOptions.LargeImage")));
            this.activateButtonItem.Name = "activateButtonItem";
            this.activateButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.activateButtonItem_ItemClick);
            // 
            // recommendbarButtonItem
            // 
            this.recommendbarButtonItem.Caption = "Anbefalt";
            this.recommendbarButtonItem.Id = 3;
            this.recommendbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("recommendbarButtonItem.ImageOptions.Image")));
            this.recommendbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("recommendbarButtonItem.ImageOptions.LargeImage")));
            this.recommendbarButtonItem.Name = "recommendbarButtonItem";
            this.recommendbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.recommendbarButtonItem_ItemClick);
            // 
            // dontrecommendbarButtonItem
            // 
            this.dontrecommendbarButtonItem.Caption = "Ikke anbefalt";
            this.dontrecommendbarButtonItem.Id = 4;
            this.dontrecommendbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dontrecommendbarButtonItem.ImageOptions.Image")));
            this.dontrecommendbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("dontrecommendbarButtonItem.ImageOptions.LargeImage")));
            this.dontrecommendbarButtonItem.Name = "dontrecommendbarButtonItem";
            this.dontrecommendbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dontrecommendbarButtonItem_ItemClick);
            // 
            // assignbarButtonItem
            // 
            this.assignbarButtonItem.Caption = "Tildel utredningsansvarlig";
            this.assignbarButtonItem.Id = 1;
            this.assignbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("assignbarButtonItem.ImageOptions.Image")));
            this.assignbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("assignbarButtonItem.ImageOptions.LargeImage")));
            this.assignbarButtonItem.Name = "assignbarButtonItem";
            this.assignbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.assignbarButtonItem_ItemClick);
            // 
            // budgetbarButtonItem
            // 
            this.budgetbarButtonItem.Caption = "Budsjettforslag";
            this.budgetbarButtonItem.Id = 2;
            this.budgetbarButtonItem.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.CoinLarge;
            this.budgetbarButtonItem.Name = "budgetbarButtonItem";
            this.budgetbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.budgetbarButtonItem_ItemClick);
            // 
            // operationButtonItem
            // 
            this.operationButtonItem.Caption = "Driftssak";
            this.operationButtonItem.Id = 4;
            this.operationButtonItem.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources._675;
            this.operationButtonItem.Name = "operationButtonItem";
            this.operationButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.operationButtonItem_ItemClick);
            // 
            // park2barButtonItem
            // 
            this.park2barButtonItem.Caption = "Parker";
            this.park2barButtonItem.Id = 5;
            this.park2barButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("park2barButtonItem.ImageOptions.Image")));
            this.park2barButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("park2barButtonItem.ImageOptions.LargeImage")));
            this.park2barButtonItem.Name = "park2barButtonItem";
            this.park2barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.park2barButtonItem_ItemClick);
            // 
            // approveButtonItem
            // 
            this.approveButtonItem.Caption = "Budsjettforslag vedtatt";
            this.approveButtonItem.Id = 6;
            this.approveButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("approveButtonItem.ImageOptions.Image")));
            this.approveButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("approveButtonItem.ImageOptions.LargeImage")));
            this.approveButtonItem.Name = "approveButtonItem";
            this.approveButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.approveButtonItem_ItemClick);
            // 
            // nominatebarButtonItem
            // 
            this.nominatebarButtonItem.Caption = "Innstill budsjettforslag";
            this.nominatebarButtonItem.Id = 7;
            this.nominatebarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("nominatebarButtonItem.ImageOptions.Image")));
            this.nominatebarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("nominatebarButtonItem.ImageOptions.LargeImage")));
            this.nominatebarButtonItem.Name = "nominatebarButtonItem";
            this.nominatebarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.nominatebarButtonItem_ItemClick);
            // 
            // finishbarButtonItem
            // 
            this.finishbarButtonItem.Caption = "Sett som utført";
            this.finishbarButtonItem.Id = 8;
            this.finishbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("finishbarButtonItem.ImageOptions.Image")));
            this.finishbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("finishbarButtonItem.ImageOptions.LargeImage")));
            this.finishbarButtonItem.Name = "finishbarButtonItem";
            this.finishbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.finishbarButtonItem_ItemClick);
            // 
            // park3barButtonItem
            // 
            this.park3barButtonItem.Caption = "Parker";
            this.park3barButtonItem.Id = 9;
            this.park3barButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("park3barButtonItem.ImageOptions.Image")));
            this.park3barButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("park3barButtonItem.ImageOptions.LargeImage")));
            this.park3barButtonItem.Name = "park3barButtonItem";
            this.park3barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.park3barButtonItem_ItemClick);
            // 
            // reBudgetedbarButtonItem
            // 
            this.reBudgetedbarButtonItem.Caption = "Rebudsjettert";
            this.reBudgetedbarButtonItem.Id = 10;
            this.reBudgetedbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("reBudgetedbarButtonItem.ImageOptions.Image")));
            this.reBudgetedbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("reBudgetedbarButtonItem.ImageOptions.LargeImage")));
            this.reBudgetedbarButtonItem.Name = "reBudgetedbarButtonItem";
            this.reBudgetedbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reBudgetedbarButtonItem_ItemClick);
            // 
            // park4barButtonItem
            // 
            this.park4barButtonItem.Caption = "Parker";
            this.park4barButtonItem.Id = 11;
            this.park4barButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("park4barButtonItem.ImageOptions.Image")));
            this.park4barButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("park4barButtonItem.ImageOptions.LargeImage")));
            this.park4barButtonItem.Name = "park4barButtonItem";
            this.park4barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.parkButtonItem_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupSave,
            this.ribbonPageGroupWorkflow,
            this.ribbonPageGroupRecommand,
            this.ribbonPageGroup1,
            this.decisionribbonPageGroup,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Budsjettmelding";
            // 
            // ribbonPageGroupSave
            // 
            this.ribbonPageGroupSave.ItemLinks.Add(this.saveButtonItem);
            this.ribbonPageGroupSave.Name = "ribbonPageGroupSave";
            this.ribbonPageGroupSave.Text = "Lagre";
            // 
            // ribbonPageGroupWorkflow
            // 
            this.ribbonPageGroupWorkflow.ItemLinks.Add(this.activateButtonItem);
            this.ribbonPageGroupWorkflow.ItemLinks.Add(this.parkButtonItem);
            this.ribbonPageGroupWorkflow.Name = "ribbonPageGroupWorkflow";
            this.ribbonPageGroupWorkflow.Text = "Innkommende";
            // 
            // ribbonPageGroupRecommand
            // 
            this.ribbonPageGroupRecommand.ItemLinks.Add(this.assignbarButtonItem);
            this.ribbonPageGroupRecommand.ItemLinks.Add(this.recommendbarButtonItem);
            this.ribbonPageGroupRecommand.ItemLinks.Add(this.dontrecommendbarButtonItem);
            this.ribbonPageGroupRecommand.Name = "ribbonPageGroupRecommand";
            this.ribbonPageGroupRecommand.Text = "Utredning";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.budgetbarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.operationButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.park2barButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Beslutning - fagseksjon";
            // 
            // decisionribbonPageGroup
            // 
            this.decisionribbonPageGroup.ItemLinks.Add(this.nominatebarButtonItem);
            this.decisionribbonPageGroup.ItemLinks.Add(this.approveButtonItem);
            this.decisionribbonPageGroup.ItemLinks.Add(this.park4barButtonItem);
            this.decisionribbonPageGroup.Name = "decisionribbonPageGroup";
            this.decisionribbonPageGroup.Text = "Vedtak";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.finishbarButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.park3barButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.reBudgetedbarButtonItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Utførelse";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.undobarButtonItem);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Angre";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 1159);
            this.ribbonStatusBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1333, 27);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 412);
            this.mainTabControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedTabPage = this.xtraTabPage1;
            this.mainTabControl.Size = new System.Drawing.Size(1333, 747);
            this.mainTabControl.TabIndex = 1;
            this.mainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage6,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.docAndImageTabPage,
            this.xtraTabPage5});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tabPageMainData1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1327, 716);
            this.xtraTabPage1.Text = "Hoveddata";
            // 
            // tabPageMainData1
            // 
            this.tabPageMainData1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageMainData1.InvestigatorReadOnly = false;
            this.tabPageMainData1.Location = new System.Drawing.Point(0, 0);
            this.tabPageMainData1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPageMainData1.Name = "tabPageMainData1";
            this.tabPageMainData1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.tabPageMainData1.Size = new System.Drawing.Size(1327, 716);
            this.tabPageMainData1.TabIndex = 0;
            this.tabPageMainData1.isylookupmessageCategoryEditValueChanged += new System.EventHandler(this.tabPageMainData1_isylookupmessageCategoryEditValueChanged);
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.groupControl1);
            this.xtraTabPage6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(1327, 698);
            this.xtraTabPage6.Text = "Original beskrivelse";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.memoEdit2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1327, 698);
            this.groupControl1.TabIndex = 0;
            // 
            // memoEdit2
            // 
            this.memoEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.budgetMessageBindingSource, "Description", true));
            this.memoEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit2.Location = new System.Drawing.Point(2, 23);
            this.memoEdit2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEdit2.MenuManager = this.ribbonControl1;
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Properties.ReadOnly = true;
            this.memoEdit2.Size = new System.Drawing.Size(1323, 673);
            this.memoEdit2.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.messageRichTextEditor1);
            this.xtraTabPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(1327, 716);
            this.xtraTabPage2.Text = "Beskrivelse";
            // 
            // messageRichTextEditor1
            // 
            this.messageRichTextEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageRichTextEditor1.HasChanges = false;
            this.messageRichTextEditor1.Location = new System.Drawing.Point(0, 0);
            this.messageRichTextEditor1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.messageRichTextEditor1.Name = "messageRichTextEditor1";
            this.messageRichTextEditor1.Size = new System.Drawing.Size(1327, 716);
            this.messageRichTextEditor1.TabIndex = 0;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.tabPageImplemetationTime1);
            this.xtraTabPage3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(1327, 716);
            this.xtraTabPage3.Text = "Tid/ressurser";
            // 
            // tabPageImplemetationTime1
            // 
            this.tabPageImplemetationTime1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageImplemetationTime1.Location = new System.Drawing.Point(0, 0);
            this.tabPageImplemetationTime1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPageImplemetationTime1.Name = "tabPageImplemetationTime1";
            this.tabPageImplemetationTime1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.tabPageImplemetationTime1.Size = new System.Drawing.Size(1327, 716);
            this.tabPageImplemetationTime1.TabIndex = 0;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.tabPageCost1);
            this.xtraTabPage4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(1327, 698);
            this.xtraTabPage4.Text = "Kostnad";
            // 
            // tabPageCost1
            // 
            this.tabPageCost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageCost1.Location = new System.Drawing.Point(0, 0);
            this.tabPageCost1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPageCost1.Name = "tabPageCost1";
            this.tabPageCost1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.tabPageCost1.ProjectReadOnly = false;
            this.tabPageCost1.ProjectTextEditEditValue = "";
            this.tabPageCost1.Size = new System.Drawing.Size(1327, 698);
            this.tabPageCost1.SumHoursEKA = 0D;
            this.tabPageCost1.TabIndex = 0;
            // 
            // docAndImageTabPage
            // 
            this.docAndImageTabPage.Controls.Add(this.splitContainerControl1);
            this.docAndImageTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.docAndImageTabPage.Name = "docAndImageTabPage";
            this.docAndImageTabPage.Size = new System.Drawing.Size(1327, 716);
            this.docAndImageTabPage.Text = "Dokumenter og bilder";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.splitContainerControl1.Panel1.Controls.Add(this.groupControlDocuments);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControlImages);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1327, 716);
            this.splitContainerControl1.SplitterPosition = 288;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupControlDocuments
            // 
            this.groupControlDocuments.Controls.Add(this.documentAttachmentGrid1);
            this.groupControlDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlDocuments.Location = new System.Drawing.Point(0, 0);
            this.groupControlDocuments.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControlDocuments.Name = "groupControlDocuments";
            this.groupControlDocuments.Size = new System.Drawing.Size(1315, 288);
            this.groupControlDocuments.TabIndex = 1;
            this.groupControlDocuments.Text = "Tilknyttede dokumenter";
            // 
            // documentAttachmentGrid1
            // 
            this.documentAttachmentGrid1.AttachmentsHasChanges = false;
            this.documentAttachmentGrid1.ChosenAttachments = null;
            this.documentAttachmentGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentAttachmentGrid1.GridBindingSource = null;
            this.documentAttachmentGrid1.Location = new System.Drawing.Point(2, 23);
            this.documentAttachmentGrid1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.documentAttachmentGrid1.Name = "documentAttachmentGrid1";
            this.documentAttachmentGrid1.Size = new System.Drawing.Size(1311, 263);
            this.documentAttachmentGrid1.TabIndex = 0;
            // 
            // groupControlImages
            // 
            this.groupControlImages.Controls.Add(this.imageAttachmentGrid1);
            this.groupControlImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlImages.Location = new System.Drawing.Point(0, 0);
            this.groupControlImages.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControlImages.Name = "groupControlImages";
            this.groupControlImages.Size = new System.Drawing.Size(1315, 411);
            this.groupControlImages.TabIndex = 0;
            this.groupControlImages.Text = "Tilknyttede bilder";
            // 
            // imageAttachmentGrid1
            // 
            this.imageAttachmentGrid1.AttachmentsHasChanges = false;
            this.imageAttachmentGrid1.ChosenAttachments = null;
            this.imageAttachmentGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageAttachmentGrid1.GridBindingSource = null;
            this.imageAttachmentGrid1.Location = new System.Drawing.Point(2, 23);
            this.imageAttachmentGrid1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.imageAttachmentGrid1.Name = "imageAttachmentGrid1";
            this.imageAttachmentGrid1.Size = new System.Drawing.Size(1311, 386);
            this.imageAttachmentGrid1.TabIndex = 0;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.groupOrders);
            this.xtraTabPage5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.xtraTabPage5.Size = new System.Drawing.Size(1327, 716);
            this.xtraTabPage5.Text = "Bestillinger";
            // 
            // groupOrders
            // 
            this.groupOrders.Controls.Add(this.tabPageOrders1);
            this.groupOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupOrders.Location = new System.Drawing.Point(6, 6);
            this.groupOrders.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupOrders.Name = "groupOrders";
            this.groupOrders.Size = new System.Drawing.Size(1315, 704);
            this.groupOrders.TabIndex = 0;
            // 
            // tabPageOrders1
            // 
            this.tabPageOrders1.ChosenOrders = null;
            this.tabPageOrders1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageOrders1.Location = new System.Drawing.Point(2, 23);
            this.tabPageOrders1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPageOrders1.Name = "tabPageOrders1";
            this.tabPageOrders1.OrdersHasChanges = false;
            this.tabPageOrders1.ShouldShowJobApproval = false;
            this.tabPageOrders1.ShowNewOrderButton = false;
            this.tabPageOrders1.Size = new System.Drawing.Size(1311, 679);
            this.tabPageOrders1.TabIndex = 0;
            // 
            // BudgetMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1333, 1186);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.upperPanelControl);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BudgetMessageForm";
            this.Text = "Budsjettmelding";
            ((System.ComponentModel.ISupportInitialize)(this.upperPanelControl)).EndInit();
            this.upperPanelControl.ResumeLayout(false);
            this.upperPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusGroupControl)).EndInit();
            this.statusGroupControl.ResumeLayout(false);
            this.statusGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetMessageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWorkOrderId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGroupControl)).EndInit();
            this.mainGroupControl.ResumeLayout(false);
            this.mainGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.docAndImageTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDocuments)).EndInit();
            this.groupControlDocuments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlImages)).EndInit();
            this.groupControlImages.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupOrders)).EndInit();
            this.groupOrders.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl upperPanelControl;
        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage docAndImageTabPage;
        private DevExpress.XtraEditors.LabelControl labelBudgetDesc;
        private DevExpress.XtraEditors.GroupControl mainGroupControl;
        private System.Windows.Forms.BindingSource budgetMessageBindingSource;
        private DevExpress.XtraEditors.LabelControl labelMessageTitle;
        private SeldaNex.MessageGUI.UserControls.TabPageMainData tabPageMainData1;
        private SeldaNex.MessageGUI.UserControls.EquipmentRelationView equipmentRelation;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.GroupControl statusGroupControl;
        private DevExpress.XtraEditors.LookUpEdit statusLookUpEdit;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private SeldaNex.MessageGUI.UserControls.TabPageImplemetationTime tabPageImplemetationTime1;
        private DevExpress.XtraEditors.TextEdit textEditWorkOrderId;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private SeldaNex.MessageGUI.UserControls.TabPageCost tabPageCost1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl groupControlDocuments;
        private DevExpress.XtraEditors.GroupControl groupControlImages;
        private SeldaNex.MessageGUI.UserControls.DocumentAttachmentGrid documentAttachmentGrid1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.GroupControl groupOrders;
        private SeldaNex.MessageGUI.UserControls.TabPageOrders tabPageOrders1;
        private SeldaNex.MessageGUI.UserControls.ImageAttachmentGrid imageAttachmentGrid1;
        private DevExpress.XtraBars.BarButtonItem saveButtonItem;
        private DevExpress.XtraBars.BarButtonItem parkButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSave;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem undobarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupWorkflow;
        private DevExpress.XtraBars.BarButtonItem activateButtonItem;
        private DevExpress.XtraBars.BarButtonItem recommendbarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupRecommand;
        private DevExpress.XtraBars.BarButtonItem dontrecommendbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem assignbarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem budgetbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem operationButtonItem;
        private DevExpress.XtraBars.BarButtonItem park2barButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup decisionribbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem approveButtonItem;
        private DevExpress.XtraBars.BarButtonItem nominatebarButtonItem;
        private DevExpress.XtraBars.BarButtonItem finishbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem park3barButtonItem;
        private DevExpress.XtraBars.BarButtonItem reBudgetedbarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraEditors.SimpleButton showStatusLogBtn;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private SeldaNex.MessageGUI.UserControls.MessageRichTextEditor messageRichTextEditor1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraEditors.TextEdit textEditMessageId;
        private DevExpress.XtraEditors.LabelControl labelMessageId;
        private DevExpress.XtraEditors.MemoEdit memoEdit3;
        private DevExpress.XtraBars.BarButtonItem park4barButtonItem;
    }
}
