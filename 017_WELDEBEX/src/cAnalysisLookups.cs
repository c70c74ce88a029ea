using System;
using System.Data;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace WELDEBEX
{
	/// <summary>
	/// The look-ups of an analysis that the analysis reports (016_JTReports) show; the rest of the
	/// class is in cAnalysis.cs.
	/// </summary>
	public partial class cAnalysis
	{
		/// <summary>
		/// Name of what an analysis is made for: the equipment (s_equipid, utstyr.objid) with its
		/// full code, else the analysis object (s_analysisobjectid, objekter.objectid). Empty when
		/// neither is given or found.
		/// </summary>
		public static string AnalysisObjectName(DatabaseHandler conn, string s_equipid, string s_analysisobjectid)
		{
			long l_id;
			if (long.TryParse(s_equipid, out l_id) && l_id != 0)
			{
				return cCommonSQL.EquipmentName(conn, s_equipid, true).Trim();
			}
			if (long.TryParse(s_analysisobjectid, out l_id) && l_id != 0)
			{
				return cDBQuery.Text(conn, "select navn_" + cStartData.LangSuffix + " from objekter where objectid = ?", l_id);
			}
			return "";
		}

		/// <summary>
		/// The risk parameters of an analysis (t166rcm_risiko) whose risk is i_risk, as
		/// "risk - parameter text" joined by ", " (the form RCMHighestRisk gives). Empty without a
		/// risk value.
		/// </summary>
		public static string GetAnalysisRiskParametersHavingRiskValue(int i_analysisid, int? i_risk)
		{
			string s_retval = "";
			if (!i_risk.HasValue)
			{
				return s_retval;
			}
			DataTable dt = cDBQuery.Select(ActiveDatabase.DatabaseHandler,
				"select k.ledetekst_" + cStartData.LangSuffix + " from t166rcm_risiko r, t178rcm_risikokonf k " +
				"where k.par_nr = r.risikopar and r.analyse_id = ? and to_number(r.risiko) = ? order by r.risikopar",
				i_analysisid, i_risk.Value);
			foreach (DataRow dr in dt.Rows)
			{
				string s_text = dr[0].ToString();
				if (s_text.Length > 0)
				{
					s_retval = cFunctions.AddCharacterSeparatedText(s_retval, i_risk.Value.ToString() + " - " + s_text, ", ");
				}
			}
			return s_retval;
		}

		/// <summary>
		/// Display text of where a maintenance action was chosen from (rcm_vedltilt.valgtype, "B"
		/// for the decision tree), from the user text VALGTYPE in the form
		/// "VALUES=code1;code2,text1;text2"; the code itself when no text is given for it.
		/// </summary>
		public static string MaintenanceChosenFrom(string s_valgtype)
		{
			string s_texts = cJTApplicationText.GetUserMessage("VALGTYPE") ?? "";
			int i_comma = s_texts.IndexOf(",");
			if (s_valgtype != null && s_valgtype.Length > 0 && i_comma > -1)
			{
				string[] s_codes = s_texts.Substring(0, i_comma).Replace("VALUES=", "").Split(';');
				string[] s_labels = s_texts.Substring(i_comma + 1).Split(';');
				int i_idx = Array.IndexOf(s_codes, s_valgtype);
				if (i_idx > -1 && i_idx < s_labels.Length)
				{
					return s_labels[i_idx];
				}
			}
			return s_valgtype;
		}
	}
}
