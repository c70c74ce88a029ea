/*
 * Translates the RCM analysis report's captions from a list of localized texts, sets its company
 * logo and releases its components on disposal. Localization is a flat run of assignments. Each
 * one calls ReportUtil.GetLocalizedText with the list, a fixed key and the control's current text,
 * then writes the result back to that same control. The lines share nothing but the list. None of
 * the three methods calls another, and the logo and disposal members touch only CompanyLogo and
 * components.
 */
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;


namespace JTReports
{
    public partial class RcmAnalysisReport : XtraReport, IReportView
    {
        /// <summary>
        /// Replaces each caption with its translation from the list. The current text is passed
        /// along with every key, so a second call hands the lookup the already translated text
        /// instead of the designer text. Each control is looked up on its own, so the order of
        /// these lines has no effect.
        /// </summary>
        public void LocalizeReport(List<LocalizedText> localizedTexts)
        {
            // With no list, every caption and description keeps its current text; nothing is
            // cleared.
            if (localizedTexts == null) return;
            // The seven ViewDetailReport entries get their Description translated, not a Text,
            // each keyed by its own name.
            ViewDetailReport1.Description = ReportUtil.GetLocalizedText(localizedTexts, "ViewDetailReport1", ViewDetailReport1.Description);
            // Field names and keys carry the same number from 1 to 7. No loop walks these entries,
            // so an eighth one needs a line of its own here.
            ViewDetailReport2.Description = ReportUtil.GetLocalizedText(localizedTexts, "ViewDetailReport2", ViewDetailReport2.Description);
            ViewDetailReport3.Description = ReportUtil.GetLocalizedText(localizedTexts, "ViewDetailReport3", ViewDetailReport3.Description);
            ViewDetailReport4.Description = ReportUtil.GetLocalizedText(localizedTexts, "ViewDetailReport4", ViewDetailReport4.Description);
            ViewDetailReport5.Description = ReportUtil.GetLocalizedText(localizedTexts, "ViewDetailReport5", ViewDetailReport5.Description);
            ViewDetailReport6.Description = ReportUtil.GetLocalizedText(localizedTexts, "ViewDetailReport6", ViewDetailReport6.Description);
            ViewDetailReport7.Description = ReportUtil.GetLocalizedText(localizedTexts, "ViewDetailReport7", ViewDetailReport7.Description);

            // Each key is the control's name written out as a string. Renaming a control does not
            // rename its key, so the two must be changed together or that control's lookup no
            // longer matches.
            this.RcmAnalysis.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis", this.RcmAnalysis.Text);
            // Only the section headers are written with "this.", which names the same instance
            // fields as the other lines. The prefix changes nothing in the lookup or the
            // assignment.
            RcmAnalysis_AnalysisId.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_AnalysisId", RcmAnalysis_AnalysisId.Text);
            RcmAnalysis_Revision.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_Revision", RcmAnalysis_Revision.Text);
            RcmAnalysis_Executed.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_Executed", RcmAnalysis_Executed.Text);
            RcmAnalysis_Modified.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_Modified", RcmAnalysis_Modified.Text);
            // RcmAnalysis_Comment, RcmAnalysisRisk_Comment and
            // RcmAnalysisMaintenanceAction_Comment differ only in prefix. Each is looked up under
            // its own key, so one list entry reaches only one of the three captions.
            RcmAnalysis_Comment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_Comment", RcmAnalysis_Comment.Text);
            RcmAnalysis_HighestRiskDescription.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_HighestRiskDescription", RcmAnalysis_HighestRiskDescription.Text);
            // The analysis, Wos and Wo sections each have a FunctionalLocation caption under its
            // own key, and these are three separate lookups.
            RcmAnalysis_FunctionalLocation.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_FunctionalLocation", RcmAnalysis_FunctionalLocation.Text);
            RcmAnalysis_ComponentManufacturer.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_ComponentManufacturer", RcmAnalysis_ComponentManufacturer.Text);
            RcmAnalysis_ComponentSerialNo.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_ComponentSerialNo", RcmAnalysis_ComponentSerialNo.Text);
            RcmAnalysis_Function.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_Function", RcmAnalysis_Function.Text);
            RcmAnalysis_FunctionFailure.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_FunctionFailure", RcmAnalysis_FunctionFailure.Text);
            RcmAnalysis_FailureMode.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_FailureMode", RcmAnalysis_FailureMode.Text);
            RcmAnalysis_FailureCause.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_FailureCause", RcmAnalysis_FailureCause.Text);
            RcmAnalysis_ComponentType.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_ComponentType", RcmAnalysis_ComponentType.Text);
            RcmAnalysis_ComponentLifeTime.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_ComponentLifeTime", RcmAnalysis_ComponentLifeTime.Text);
            RcmAnalysis_HiddenFunctionalFailure.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_HiddenFunctionalFailure", RcmAnalysis_HiddenFunctionalFailure.Text);
            RcmAnalysis_FailureDetection.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_FailureDetection", RcmAnalysis_FailureDetection.Text);
            RcmAnalysis_Mtbf.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_Mtbf", RcmAnalysis_Mtbf.Text);
            RcmAnalysis_Mdt.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_Mdt", RcmAnalysis_Mdt.Text);
            RcmAnalysis_DownTimeAppliesTo.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_DownTimeAppliesTo", RcmAnalysis_DownTimeAppliesTo.Text);
            RcmAnalysis_UpTime.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_UpTime", RcmAnalysis_UpTime.Text);
            RcmAnalysis_LifeCycle.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_LifeCycle", RcmAnalysis_LifeCycle.Text);
            // The key keeps the control's spelling Consequency, as RcmAnalysisRisk_Consequency
            // does, so the list entries for these two captions need that same spelling.
            RcmAnalysis_FailureConsequency.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysis_FailureConsequency", RcmAnalysis_FailureConsequency.Text);
            // Each section header is followed by the captions of that section, keyed as the
            // section name, an underscore and the field name.
            this.RcmAnalysisRisk.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisRisk", this.RcmAnalysisRisk.Text);
            // RiskParameterName here and HighestRiskDescription in the analysis section use
            // different keys, so translating one leaves the lookup of the other as it was.
            RcmAnalysisRisk_RiskParameterName.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisRisk_RiskParameterName", RcmAnalysisRisk_RiskParameterName.Text);
            RcmAnalysisRisk_Consequency.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisRisk_Consequency", RcmAnalysisRisk_Consequency.Text);
            RcmAnalysisRisk_Probability.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisRisk_Probability", RcmAnalysisRisk_Probability.Text);
            RcmAnalysisRisk_Risk.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisRisk_Risk", RcmAnalysisRisk_Risk.Text);
            RcmAnalysisRisk_RiskParameterDescription.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisRisk_RiskParameterDescription", RcmAnalysisRisk_RiskParameterDescription.Text);
            RcmAnalysisRisk_Comment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisRisk_Comment", RcmAnalysisRisk_Comment.Text);
            this.RcmAnalysisMaintenanceAction.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction", this.RcmAnalysisMaintenanceAction.Text);
            RcmAnalysisMaintenanceAction_MaintenanceActionSource.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction_MaintenanceActionSource", RcmAnalysisMaintenanceAction_MaintenanceActionSource.Text);
            RcmAnalysisMaintenanceAction_MaintenanceType.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction_MaintenanceType", RcmAnalysisMaintenanceAction_MaintenanceType.Text);
            // Interval appears under both the MaintenanceAction and Wos prefixes, each with its
            // own key.
            RcmAnalysisMaintenanceAction_Interval.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction_Interval", RcmAnalysisMaintenanceAction_Interval.Text);
            // DownTime appears in the MaintenanceAction, Wos and Wo sections under three keys, so
            // each caption needs its own list entry.
            RcmAnalysisMaintenanceAction_DownTime.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction_DownTime", RcmAnalysisMaintenanceAction_DownTime.Text);
            // ExecutingDepartment repeats under the Wos and Wo prefixes, and ResponsibleDepartment
            // appears under those two only.
            RcmAnalysisMaintenanceAction_ExecutingDepartment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction_ExecutingDepartment", RcmAnalysisMaintenanceAction_ExecutingDepartment.Text);
            RcmAnalysisMaintenanceAction_Circumstance.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction_Circumstance", RcmAnalysisMaintenanceAction_Circumstance.Text);
            RcmAnalysisMaintenanceAction_Comment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisMaintenanceAction_Comment", RcmAnalysisMaintenanceAction_Comment.Text);
            // The header keys RcmAnalysisWos and RcmAnalysisWo differ by one letter, and so do the
            // prefixes of their fields. A caption moved from one section to the other needs its
            // key prefix changed with it.
            this.RcmAnalysisWos.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos", this.RcmAnalysisWos.Text);
            RcmAnalysisWos_FunctionalLocation.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_FunctionalLocation", RcmAnalysisWos_FunctionalLocation.Text);
            RcmAnalysisWos_WosCode.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_WosCode", RcmAnalysisWos_WosCode.Text);
            RcmAnalysisWos_WosName.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_WosName", RcmAnalysisWos_WosName.Text);
            RcmAnalysisWos_ControlType.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_ControlType", RcmAnalysisWos_ControlType.Text);
            RcmAnalysisWos_Interval.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_Interval", RcmAnalysisWos_Interval.Text);
            RcmAnalysisWos_DownTime.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_DownTime", RcmAnalysisWos_DownTime.Text);
            RcmAnalysisWos_ResponsibleDepartment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_ResponsibleDepartment", RcmAnalysisWos_ResponsibleDepartment.Text);
            RcmAnalysisWos_ExecutingDepartment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWos_ExecutingDepartment", RcmAnalysisWos_ExecutingDepartment.Text);
            this.RcmAnalysisWo.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWo", this.RcmAnalysisWo.Text);
            RcmAnalysisWo_FunctionalLocation.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWo_FunctionalLocation", RcmAnalysisWo_FunctionalLocation.Text);
            RcmAnalysisWo_WoName.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWo_WoName", RcmAnalysisWo_WoName.Text);
            RcmAnalysisWo_DownTime.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWo_DownTime", RcmAnalysisWo_DownTime.Text);
            RcmAnalysisWo_ResponsibleDepartment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWo_ResponsibleDepartment", RcmAnalysisWo_ResponsibleDepartment.Text);
            RcmAnalysisWo_ExecutingDepartment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWo_ExecutingDepartment", RcmAnalysisWo_ExecutingDepartment.Text);
            // Status exists only in the Wo section, so it has a single key.
            RcmAnalysisWo_Status.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisWo_Status", RcmAnalysisWo_Status.Text);
            this.RcmAnalysisHistory.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisHistory", this.RcmAnalysisHistory.Text);
            RcmAnalysisHistory_CommentDate.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisHistory_CommentDate", RcmAnalysisHistory_CommentDate.Text);
            RcmAnalysisHistory_RegisteredBy.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisHistory_RegisteredBy", RcmAnalysisHistory_RegisteredBy.Text);
            RcmAnalysisHistory_Participants.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisHistory_Participants", RcmAnalysisHistory_Participants.Text);
            RcmAnalysisHistory_CommentText.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisHistory_CommentText", RcmAnalysisHistory_CommentText.Text);
            // RcmAnalysisComment, without an underscore, names this section header, while
            // RcmAnalysis_Comment names a field caption in the analysis section. The underscore
            // alone tells the two keys apart.
            this.RcmAnalysisComment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisComment", this.RcmAnalysisComment.Text);
            RcmAnalysisComment_RecommendedDesignChanges.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisComment_RecommendedDesignChanges", RcmAnalysisComment_RecommendedDesignChanges.Text);
            RcmAnalysisComment_ExecutedDesignChanges.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisComment_ExecutedDesignChanges", RcmAnalysisComment_ExecutedDesignChanges.Text);
            RcmAnalysisComment_AnalysisQuestions.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisComment_AnalysisQuestions", RcmAnalysisComment_AnalysisQuestions.Text);
            this.RcmAnalysisEquipmentComment.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisEquipmentComment", this.RcmAnalysisEquipmentComment.Text);
            // The equipment comment section uses the same three field names as the analysis
            // comment section, so each pair of keys differs only by its section prefix.
            RcmAnalysisEquipmentComment_RecommendedDesignChanges.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisEquipmentComment_RecommendedDesignChanges", RcmAnalysisEquipmentComment_RecommendedDesignChanges.Text);
            RcmAnalysisEquipmentComment_ExecutedDesignChanges.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisEquipmentComment_ExecutedDesignChanges", RcmAnalysisEquipmentComment_ExecutedDesignChanges.Text);
            RcmAnalysisEquipmentComment_AnalysisQuestions.Text = ReportUtil.GetLocalizedText(localizedTexts, "RcmAnalysisEquipmentComment_AnalysisQuestions", RcmAnalysisEquipmentComment_AnalysisQuestions.Text);
            // The page caption is keyed "Page" alone, without a section prefix.
            Page.Text = ReportUtil.GetLocalizedText(localizedTexts, "Page", Page.Text);
        }

        /// <summary>
        /// Puts the given image into the logo picture box as passed, with no size or format
        /// handling here.
        /// </summary>
        public void SetCompanyLogo(System.Drawing.Image companyLogo)
        {
            // The assignment runs for any argument, including null, and a later call replaces the
            // image an earlier call set.
            CompanyLogo.Image = companyLogo;
        }

        /// <summary>
        /// Releases the component container only when disposing is true, which means an explicit
        /// Dispose call. A finalizer call skips it. Base disposal runs last in both cases, after
        /// the container is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null, and this check keeps Dispose from being called on it then.
            if (disposing && (components != null))
            {
                // Only components is disposed in this method. The image set through SetCompanyLogo
                // is not disposed here.
                components.Dispose();
            }
            // The base class gets the same flag, so it can also tell an explicit call from a
            // finalizer call. This line runs even when components is null or disposing is false.
            base.Dispose(disposing);
        }
    }
}
