using System.Collections;
using WELDEBEX;

namespace JTReports
{
    /// <summary>
    /// Analyse av hendelser (RAP_RCM_DET): RCM-analysene utvalget peker på (analyse_id, én eller
    /// flere id-er skilt med komma) i RCM-analyserapporten, med firmalogo og tekstene for rapporten.
    /// </summary>
    public class AnalysisReport : RcmAnalysisReportController
    {
        public AnalysisReport(string s_header, ArrayList al_where, ArrayList al_sort)
            : base(s_header)
        {
            if (al_where != null)
            {
                foreach (cObject.PanQuery p in al_where)
                {
                    if (p.fieldname != null && p.fieldname.ToLower() == "analyse_id" && p.fieldvalue != null)
                    {
                        foreach (string s_id in p.fieldvalue.Split(','))
                        {
                            AddReportObject(RcmAnalysisDatabaseHandler.GetRcmAnalysis(s_id.Trim()));
                        }
                    }
                }
            }
            LocalizeReport(ReportDatabaseHandler.GetLocalizedTexts(typeof(RcmAnalysisReport).Name));
            SetCompanyLogo(ReportDatabaseHandler.GetCompanyLogo());
        }
    }
}
