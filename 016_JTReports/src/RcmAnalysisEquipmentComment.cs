/*
 * Carries the recommended and executed design changes and the analysis questions recorded on one
 * equipment, together with its analysis id.
 */
namespace JTReports
{
    public class RcmAnalysisEquipmentComment
    {
        public int AnalysisId { get; set; }
        public int EquipmentId { get; set; }
        public string RecommendedDesignChanges { get; set; }
        public string ExecutedDesignChanges { get; set; }
        public string AnalysisQuestions { get; set; }
    }
}
