using System.Collections.Generic;
using System.Data;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Time list: the hours registered on work orders (t135ressurser lines with a person), newest
	/// first; for one person (person_k) or, with an empty code, for all.
	/// </summary>
	public class cTimeListeForm : cDataListForm
	{
		public cTimeListeForm(cDBConn conn, string s_person)
			: base(cJTApplicationText.GetJTText("VisTimeliste"))
		{
			List<object> values = new List<object>();
			string s_sql = "select r.dato, r.person_k, r.objectid, r.kode, r.timer, r.antall, r.merknad, r.status from t135ressurser r where r.person_k is not null";
			if (!string.IsNullOrEmpty(s_person))
			{
				s_sql += " and r.person_k = ?";
				values.Add(s_person);
			}
			try
			{
				ShowRows(cDBQuery.Select(conn, s_sql + " order by r.dato desc, r.person_k", values.ToArray()));
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				Dispose();
			}
		}
	}
}
