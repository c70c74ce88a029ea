using System.Collections;
using System.Collections.Generic;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Use of the personnel categories: estimated and used hours of the work orders' person lines
	/// (t135ressurser, restype P, kode = perskat_k) summed per category, within the panel's
	/// criteria (columns of t135ressurser).
	/// </summary>
	public class cPersKatUseForm : cDataListForm
	{
		public cPersKatUseForm(cDBConn conn, ArrayList a_wherepanquery, ArrayList a_sortincludepanquery)
			: base(cJTApplicationText.GetJTText("PersKatBruk"))
		{
			List<object> values = new List<object>();
			string s_desc = "k.beskrivelse_" + cStartData.LangSuffix;
			string s_sql = "select r.kode as perskat_k, " + s_desc + " as beskrivelse, sum(r.timer_est) as perskat_timer_est, sum(r.timer) as timer, sum(r.antall_est) as perskat_antall_est"
				+ " from t135ressurser r inner join t41personell_kategori k on r.kode = k.perskat_k where r.restype = 'P'";
			s_sql = AddPanWhere(s_sql, true, "r", a_wherepanquery, values);
			try
			{
				ShowRows(cDBQuery.Select(conn, s_sql + " group by r.kode, " + s_desc + " order by r.kode", values.ToArray()));
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				Dispose();
			}
		}
	}
}
