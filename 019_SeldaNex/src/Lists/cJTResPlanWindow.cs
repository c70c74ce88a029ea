using System.Collections;
using System.Collections.Generic;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Resource plan: the planned jobs (t100jobbplan) by due date, with the personnel categories
	/// and hours their job specifications need (t186ant_js_ressurser, restype P), within the
	/// panel's criteria (columns of t100jobbplan).
	/// </summary>
	public class cJTResPlanWindow : cDataListForm
	{
		public cJTResPlanWindow(cDBConn conn, ArrayList a_wherepanquery, ArrayList a_sortincludepanquery)
			: base(cJTApplicationText.GetJTText("ResPlan"))
		{
			List<object> values = new List<object>();
			string s_sql = "select jp.forfdato, jp.js_objectid, r.kode as perskat_k, k.beskrivelse_" + cStartData.LangSuffix + " as beskrivelse, r.antall, r.timer"
				+ " from t100jobbplan jp inner join t186ant_js_ressurser r on r.objectid = jp.js_objectid"
				+ " left outer join t41personell_kategori k on r.kode = k.perskat_k where r.restype = 'P'";
			s_sql = AddPanWhere(s_sql, true, "jp", a_wherepanquery, values);
			try
			{
				ShowRows(cDBQuery.Select(conn, s_sql + " order by jp.forfdato, r.kode", values.ToArray()));
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				Dispose();
			}
		}
	}
}
