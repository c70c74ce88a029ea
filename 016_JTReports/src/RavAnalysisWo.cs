/*
 * Holds one work order linked to an analysis for a report, with downtime, departments and status
 * carried as strings rather than codes.
 */
using NordeNia;

namespace JTReports
{
    public class RavAnalysisWo
    {
        public int AnalysisId { get; set; }
        public int WoId { get; set; }
        public string WoName { get; set; }
        public string FunctionalLocation { get; set; }
        public string DownTime { get; set; }
        public string ResponsibleDepartment { get; set; }
        public string ExecutingDepartment { get; set; }
        public string Status { get; set; }
    }
}
