/*
 * Pairs a detail report band with an untyped list of formatting rules.
 */
using System.Collections;
using DevExpress.XtraReports.UI;

namespace JTReports
{
    public struct DetailReportMIBEDEXInfo
    {
        public DetailReportBand detailreport;
        public ArrayList formattingrules;
    }
}
