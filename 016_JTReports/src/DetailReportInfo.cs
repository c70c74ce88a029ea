/*
 * Groups a report band with a formatting rules list and a band-type string.
 */
using DevExpress.XtraReports.UI;
using System.Collections;

namespace JTReports
{
    public struct DetailReportInfo
    {
        public Band detailreport;
        public ArrayList formattingrules;
        public string bandtype;
    }
}
