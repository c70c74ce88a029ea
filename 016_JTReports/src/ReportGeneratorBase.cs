/*
 * Four plain property bags with no behaviour of their own. AnalysisId is the only property common
 * to all four, so rows of each kind can be tied to one analysis. Nothing here validates or
 * converts values, so whatever fills them decides formats and ranges.
 */
using WELDEBEX;
using System;

namespace JTReports
{
    public class RcmAnalysisHistory
    {
        public int AnalysisId { get; set; }                 
        public int CommentNo { get; set; }                 
        public DateTime CommentDate { get; set; }           
        public string RegisteredBy { get; set; }            
        public string Participants { get; set; }            
        public string CommentText { get; set; }           
    }

    public class RcmAnalysisWo
    {
        public int AnalysisId { get; set; }                 
        public int WoId { get; set; }                       
        public string WoName { get; set; }                  
        public string FunctionalLocation { get; set; }      
        /// <summary>
        /// DownTime is text, not a number or TimeSpan, so any arithmetic on it needs parsing first.
        /// </summary>
        public string DownTime { get; set; }               
        public string ResponsibleDepartment { get; set; }   
        public string ExecutingDepartment { get; set; }     
        public string Status { get; set; }                  
    }

    public class RcmAnalysisWos
    {
        public int AnalysisId { get; set; }                 
        public int WosId { get; set; }                       
        public string WosCode { get; set; }                  
        public string WosName { get; set; }                  
        public string FunctionalLocation { get; set; }       
        public string ControlType { get; set; }              
        /// <summary>
        /// Interval is also held as text, so comparing or sorting intervals needs parsing first.
        /// </summary>
        public string Interval { get; set; }                 
        public string DownTime { get; set; }                 
        public string ResponsibleDepartment { get; set; }    
        public string ExecutingDepartment { get; set; }      
    }

    public class RcmAnalysisRisk
    {
        public int AnalysisId { get; set; }                     
        public int RiskParameterNo { get; set; }   
        public string RiskParameterName { get; set; }       
        public string RiskParameterDescription { get; set; }
        public string Consequency { get; set; }                 
        public string Probability { get; set; }                
        /// <summary>
        /// Risk and both thresholds are nullable, so a row may lack a score or limit; C#
        /// comparisons with a null operand yield false.
        /// </summary>
        public int? Risk { get; set; }                           
        public int? AcceptableRiskThresholdValue { get; set; }
        public int? UnacceptableRiskThresholdValue { get; set; }
        public string Comment { get; set; }
    }
}
