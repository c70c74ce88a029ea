/*
 * Holds one risk parameter row of an analysis for a report. The nullable Risk and threshold values
 * let a row carry no number at all, as distinct from zero.
 */
namespace JTReports
{
    public class RavAnalysisRisk
    {
        public int AnalysisId { get; set; }
        public int RiskParameterNo { get; set; }
        public string RiskParameterName { get; set; }
        public string RiskParameterDescription { get; set; }
        public string Consequency { get; set; }
        public string Probability { get; set; }
        public int? Risk { get; set; }
        public int? AcceptableRiskThresholdValue { get; set; }
        public int? UnacceptableRiskThresholdValue { get; set; }
        public string Comment { get; set; }
    }
}
