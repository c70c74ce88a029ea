/*
 * Holds one work order specification linked to an analysis for a report, with its control type,
 * interval, downtime and both departments carried as strings.
 */
namespace JTReports
{
    public class RavAnalysisWos
    {
        public int AnalysisId { get; set; }
        public int WosId { get; set; }
        public string WosCode { get; set; }
        public string WosName { get; set; }
        public string FunctionalLocation { get; set; }
        public string ControlType { get; set; }
        public string Interval { get; set; }
        public string DownTime { get; set; }
        public string ResponsibleDepartment { get; set; }
        public string ExecutingDepartment { get; set; }
    }
}
