/*
 * Holds a detail report band together with its untyped formatting rules list.
 */
using System.Collections;
using DevExpress.XtraReports.UI;

namespace JTReports
{
    public struct DetailReportSKInfo
    {
        public DetailReportBand detailreport;
        public ArrayList formattingrules;
    }
}
