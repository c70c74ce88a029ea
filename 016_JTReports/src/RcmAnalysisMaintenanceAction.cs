/*
 * Holds one maintenance action of an analysis for a report. Its source, type, interval, downtime,
 * department and circumstance are stored as ready-to-show strings, and only the ids remain
 * integers.
 */
namespace JTReports
{
    public class RcmAnalysisMaintenanceAction
    {
        public int AnalysisId { get; set; }
        public int MaintenanceActionId { get; set; }
        public string MaintenanceActionSource { get; set; }
        public string MaintenanceType { get; set; }
        public string Interval { get; set; }
        public string DownTime { get; set; }
        public string ExecutingDepartment { get; set; }
        public string Circumstance { get; set; }
        public string Comment { get; set; }
    }
}
