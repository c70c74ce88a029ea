/*
 * Bundles a DevExpress formatting rule with a condition string and a report control.
 */
using DevExpress.XtraReports.UI;

namespace JTReports
{
    public struct JTFormattingRule
    {
        public FormattingRule rule;
        public string condition;
        public XRControl formcontrol;
    }
}
