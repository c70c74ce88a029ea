namespace ElvoVel.View.WorkOrderViews
{
    partial class WorkOrderReport : DevExpress.XtraReports.UI.XtraReport
    {
        private void InitializeComponentPart9()
        {
            // 
            // DetailReport
            // 
            this.DetailReport.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            // 
            // Detail10
            // 
            this.Detail10.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[]
            {
                this.xrTable3,
                this.xrTable4,
                this.xrTable14,
                this.xrTable13,
                this.xrTable9
            });
            this.Detail10.Dpi = 100F;
            this.Detail10.HeightF = 725F;
            this.Detail10.Name = "Detail10";
            // 
            // ReportHeader19
            // 
            this.ReportHeader19.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[]
            {
                this.xrLabel15
            });
            this.ReportHeader19.Dpi = 100F;
            this.ReportHeader19.HeightF = 63F;
            this.ReportHeader19.Name = "ReportHeader19";
            // 
            // SubReportHeader
            // 
            this.SubReportHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(57)))), ((int)(((byte)(64)))));
            this.SubReportHeader.Font = new System.Drawing.Font("Arial", 14F);
            this.SubReportHeader.ForeColor = System.Drawing.Color.White;
            this.SubReportHeader.Name = "SubReportHeader";
            this.SubReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.SubReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // 
            // Header1
            //
            this.Header1.Font = new System.Drawing.Font("Arial", 18F);
            this.Header1.Name = "Header1";
            this.Header1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Header1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Header2
            //
            this.Header2.Font = new System.Drawing.Font("Arial", 14F);
            this.Header2.Name = "Header2";
            this.Header2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Header2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // 
            // Default
            // 
            this.Default.Font = new System.Drawing.Font("Arial", 9F);
            this.Default.Name = "Default";
            this.Default.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.Default.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TableLabel
            // 
            this.TableLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableLabel.Name = "TableLabel";
            this.TableLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 2, 2, 100F);
            this.TableLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TableHeader
            // 
            this.TableHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(220)))), ((int)(((byte)(62)))));
            this.TableHeader.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.TableHeader.Name = "TableHeader";
            this.TableHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.TableHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // Header3
            // 
            this.Header3.Font = new System.Drawing.Font("Arial", 12F);
            this.Header3.Name = "Header3";
            this.Header3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Header3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // HeaderFooter
            // 
            this.HeaderFooter.Font = new System.Drawing.Font("Arial", 9F);
            this.HeaderFooter.ForeColor = System.Drawing.Color.DimGray;
            this.HeaderFooter.Name = "HeaderFooter";
            this.HeaderFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // TableNote
            // 
            this.TableNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.TableNote.Name = "TableNote";
            this.TableNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.TableNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TableFooter
            // 
            this.TableFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(184)))));
            this.TableFooter.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableFooter.ForeColor = System.Drawing.Color.Black;
            this.TableFooter.Name = "TableFooter";
            this.TableFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 2, 100F);
            this.TableFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // WorkOrderTasks_ExecutedStatus
            //
            this.WorkOrderTasks_ExecutedStatus.Dpi = 100F;
            this.WorkOrderTasks_ExecutedStatus.Name = "WorkOrderTasks_ExecutedStatus";
            this.WorkOrderTasks_ExecutedStatus.Text = "Utført status";
            this.WorkOrderTasks_ExecutedStatus.Weight = 0.40799989264742278D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Tasks.TaskValueDescription")});
            this.xrTableCell23.Dpi = 100F;
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.Weight = 0.40800007525274506D;
            // 
            // xrTableCell25
            //                     
            this.xrTableCell25.Dpi = 100F;
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.Weight = 0.40800007525274506D;
            // 
            // WorkOrderReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.Bilder,
            this.Kvittering,
            this.Dokumenter,
            this.Oppgaveliste,
            this.Arbeidsbeskrivelse,
            this.HMS,
            this.Bestillingsbeskrivelse,
            this.ForrigeArbeidsbeskrivelse,
            this.Huskeliste,
            this.Tilstandskontroller,
            this.SJA,
            this.Personer,
            this.Arbeidsordrer,
            this.ForrigeKvitteringstekst,
            this.Ressurser,
            this.KundespesifikkeFelter, 
            this.Signatur,
            this.DetailReport});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1,
            this.objectDataSource2});
            this.DataSource = this.objectDataSource1;
            this.DefaultPrinterSettingsUsing.UsePaperKind = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.hideEmptyReminder, 
            this.hideEmptyStandardDescription,
            this.hideWhenNotExecuted,
            this.hideWhenExecuted,
            this.hideEmptySJA,
            this.showWhenExecuted,
            this.showWhenNotExecuted,
            this.hideEmptyHSE, 
            this.hideEmptyPreviousWorkDescription,
            this.hideEmptyPreviousSigningText,
            this.hideEmptyWorkDescription, 
            this.hideEmptyResources,
            this.hideEmptySupplierRow,
            this.hideEmptyWorkGroupRow,
            this.hideEmptyRepairTimeRow,
            this.hideEmptyDownTimeRow,
            this.hideEmptyProjectRow,
            this.hideEmptySafetyResponsibleRow,
            this.hideEmptyResponsibleForExecutionRow,
            this.hideEmptyRequirementsRow,
            this.hideEmptyPriorityRow,
            this.hideEmptyCauseRow,
            this.hideEmptyResponsiblePersonRow,
            this.hideEmptyResponsibleDepartmentRow,
            this.hideEmptyExecutingPersonRow,
            this.hideEmptyExecutingDepartmentRow,
            this.hideEmptyEstimatedStartDateRow,
            this.hideEmptyEstimatedFinishDateRow,
            this.hideEmptyPlannedStartDateRow,
            this.hideEmptyPlannedFinishDateRow,
            this.hideEmptyDurationRow,
            this.hideEmptyConditonRow,
            this.hideEmptyComponentManufacturerRow,
            this.hideEmptyComponentTypeRow,
            this.hideEmptyComponentSerialNumberRow,
            this.hideEmptyStatusRow,
            this.hideEmptySystemStatusRow,
            this.hideEmptyWorkOrderTypeRow,
            this.hideEmptyAlternativeJobCodeRow,
            this.hideEmptyCreatedByRow,
            this.hideEmptyChangedByRow,
            this.hideEmptyCreatedDateRow,
            this.hideEmptyChangedDateRow,
            this.hide,
            this.hideEmptyJobCodeRow,
            this.hideEmptyJobNumberRow,
            this.hideEmptyConditionDescription,
            this.IfOtherCostsNoteIsEmpty,
            this.IfTaskDescriptionIsEmpty,
            this.hideIfFootnoteExists,
            this.hideIfFootnoteNotExists,
            this.hideEmptyCustomisedProperty1Row,
            this.hideEmptyCustomisedProperty2Row,
            this.hideEmptyCustomisedProperty3Row,
            this.HideEmptySJAItems});
            this.Margins = new System.Drawing.Printing.Margins(101, 101, 125, 100);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.OddTableRow,
            this.EvenTableRow,
            this.SubReportHeader,
            this.Header1,
            this.Header2,
            this.Default,
            this.TableLabel,
            this.TableHeader,
            this.Header3,
            this.HeaderFooter,
            this.TableNote,
            this.TableFooter,
            this.xrControlStyle1});
            this.Version = "17.1";
            this.Watermark.Font = new System.Drawing.Font("Arial", 36F);
            this.Watermark.ShowBehind = false;
            this.Watermark.TextTransparency = 150;

            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynfootnote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
