/*
 * Carries an analysis's recommended and executed design changes and its analysis questions as
 * text.
 */
namespace JTReports
{
    public class RcmAnalysisComment
    {
        public int AnalysisId { get; set; }
        public string RecommendedDesignChanges { get; set; }
        public string ExecutedDesignChanges { get; set; }
        public string AnalysisQuestions { get; set; }
    }
}
