using System;
using System.Collections;
using System.Data;

namespace WELDEBEX
{
	/// <summary>
	/// Hendelse med resultatet av et søk: datasettet med treffene, kategorien det ble søkt i og
	/// søkekriteriene, eller den lagrede spørringen søket kom fra.
	/// </summary>
	public class cJTSearchEventArgs : cJTEventArgs
	{
		public DataSet SearchDS;
		public string SearchCat;
		public ArrayList QryList;
		public cUserQuery Qry;

		public cJTSearchEventArgs(string s_ev, DataSet ds, string s_searchcat)
			: base(s_ev, ds, "SEARCH")
		{
			SearchDS = ds;
			SearchCat = s_searchcat;
		}

		public cJTSearchEventArgs(string s_ev, DataSet ds, string s_searchcat, ArrayList qry_list)
			: this(s_ev, ds, s_searchcat)
		{
			QryList = qry_list;
		}

		/// <summary>Søk fra en lagret spørring; kategorien og kriteriene er spørringens.</summary>
		public cJTSearchEventArgs(string s_ev, DataSet ds, cUserQuery qry)
			: this(s_ev, ds, qry != null ? qry.ObjectCategory : null, qry != null ? qry.QryList : null)
		{
			Qry = qry;
		}
	}
}
