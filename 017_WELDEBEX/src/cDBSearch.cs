using System.Data;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using JTUserMessage;
using NordeNia;
using JTDBConn;

namespace WELDEBEX
{
	public class cDBSearch
	{
		/// <summary>
		/// Holder styr på siste søk som ble gjort med bruk av JTAdvancedSearch.
		/// </summary>
		public static string LastQuery = null;

		/// <summary>
		/// Kall metoden for å søke etter objekter i databasen der brukeren har full kontroll på hvilke felt som skal være med i søket. Brukeren kan lage slike søk med programmet. Denne metoden kalles av alle avanserte søk som kan gjøres fra menyen eller funksjonsknappen "Sok".
		/// </summary>
		/// <param name="activeconn">referanse til aktiv databasekobling</param>
		/// <param name="ds">returnerte data</param>
		/// <param name="searcheventText">Valgt hendelse i kategori</param>
		/// <param name="s_cat">object category to be searched</param>
		/// <param name="qry_list">List of cObject.PanQuery the searchobjects selected by the user</param>
		/// <returns>cObjectType of the found objects. "cNodeTypes" when the search returns a mix of nodetypes.</returns>
		public string JTAdvancedSearch(cDBConn activeconn,
			ref DataSet ds,
			string searcheventText,
			string s_cat,
			ArrayList qry_list)
		{   string dummystring;
			// Overload for callers that do not need the category the generic search reports back.
			return JTAdvancedSearch(activeconn, ref ds, searcheventText, s_cat, qry_list, out dummystring);
		}

		/// <summary>
		/// Utført søk sjekkes mot rva på forslagskatoger og retur gis.
		/// </summary>
		/// <param name="activeconn">Aktiv databasekobling</param>
		/// <param name="ds">Dataset som skal bli returnert</param>
		/// <param name="searcheventText">Valgt hendelse i kategori</param>
		/// <param name="s_cat">Søkt kategori</param>
		/// <param name="qry_list">Søkeliste</param>
		/// <param name="s_foundcat">Kategorien resultatet fra søket skal inn i</param>
		/// <returns>En tekst med hvilke katagori som ble funnet</returns>
		public string JTAdvancedSearch(cDBConn activeconn,
			ref DataSet ds,
			string searcheventText,
			string s_cat,
			ArrayList qry_list,
			out string s_foundcat)
		{   s_foundcat = null;
			string returnstring="";

			// Dispatches on the category code; the order matters only for "JS", which goes to the
			// job-specification search except for the "Search_Tasks" event. That case, and any
			// unlisted code, falls through to the generic object search, which is the only branch
			// that sets s_foundcat.
			if( s_cat == "D" || s_cat == "I" )
				returnstring = cDocument.AdvancedSearch(activeconn, ref ds, qry_list, s_cat);
			else if( s_cat == "U" || s_cat == "BRUKSRETT" || s_cat == "R" || s_cat == "EIENDOM" || s_cat == "ADM" || s_cat == "K" || s_cat == "DP" )
				returnstring = cEquipment.AdvancedSearch(activeconn, ref ds, qry_list, s_cat);
			else if( s_cat == "J" || s_cat == "JH" || s_cat == "JA" )
				returnstring = cJob.AdvancedSearch(activeconn, ref ds, qry_list, s_cat);
			else if( s_cat == "JS" && searcheventText != "Search_Tasks" )
				returnstring = cJobSpes.AdvancedSearch(activeconn, ref ds, qry_list);
			else if( s_cat == "F" )
				returnstring = cDefect.AdvancedSearch(activeconn, ref ds, qry_list, "F");
			else if( s_cat == "A" )
				returnstring = cDefect.AdvancedSearch(activeconn, ref ds, qry_list, "A");
			else if( s_cat == "C" )
				returnstring = cIndividual.AdvancedSearch(activeconn, ref ds, qry_list, "C");
			else if( s_cat == "JP" )
				returnstring = cJobPlan.AdvancedSearch(activeconn, ref ds, qry_list);
			else if( s_cat == "LAGER" )
				returnstring = cStore.AdvancedSearch(activeconn, ref ds, qry_list);
			else if( s_cat == "PARKOBJ" )
				returnstring = cParkObject.AdvancedSearch(activeconn, ref ds, qry_list);
			else if( s_cat == "RESDEL" )
				returnstring = cArticle.AdvancedSearch(activeconn, ref ds, qry_list);
			else if( s_cat == "PROJECT" || s_cat == "PROSJ")
				returnstring = cProject.AdvancedSearch(activeconn, ref ds, qry_list);
			else if( s_cat == "TOOL")
				returnstring = cTool.AdvancedSearch(activeconn, ref ds, qry_list);
			else if( s_cat == "ANMODN")
				returnstring = cOrder.AdvancedSearch(activeconn, ref ds, qry_list, s_cat);
			else if( s_cat == "BESTORDER")
				returnstring = cOrder.AdvancedSearch(activeconn, ref ds, qry_list, s_cat);
			else if( s_cat == "T")
				returnstring = cCondition.AdvancedSearch(activeconn, ref ds, qry_list);
			else
				returnstring = cGARDETOObject.AdvancedSearch(activeconn, ref ds, qry_list, s_cat, out s_foundcat);

			// Keeps the connection's last statement after the search so it can be read later
			// through the static field, shared by all instances.
			LastQuery = activeconn.LastQuery;

			return returnstring;
		}

		/// <summary>
		/// Söker efter hoved-tabellens navn för den evt valde kategori i rva >> objektklassedefinisjon
		/// </summary>
		/// <param name="s_category">Kategori som försöks sökt upp</param>
		/// <returns>Hoved-tabellens navn</returns>
		private string FindTableNameFromCategory(string s_category)
		{
			// Fixed fallback map from category to main table, used only when the class definition
			// table has no entry. Categories starting with "ROS" all map to the analysis table,
			// and unknown categories give an empty string.
			if (s_category == "D" || s_category == "I") return "t110dok_dokument";
			if (s_category == "U" || s_category == "BRUKSRETT" || s_category == "R" || s_category == "EIENDOM" || s_category == "ADM" || s_category == "K" || s_category == "DP") return "utstyr";
			if (s_category == "KURVE") return "t256kurve_maler";
			if (s_category == "JH") return "t24jobb_historikk";
			if (s_category == "JA") return "t24jobb_historikk";
			if (s_category == "JS") return "t29jobb_spesifikasjon";
			if (s_category == "F") return "t119feil";
			if (s_category == "A") return "t119feil";
			if (s_category == "C") return "t243individ";
			if (s_category == "JP") return "t100jobbplan";
			if (s_category == "LAGER") return "t90lager";
			if (s_category == "PARKOBJ") return "utstyr";
			if (s_category == "LEV") return "t33leverandor";
			if (s_category == "RESDEL") return "t45reserve_del";
			if (s_category == "PROJECT") return "t112dok_prosjekt";
			if (s_category == "TOOL") return "t51spesial_verktoy";
			if (s_category == "ANMODN") return "t09bestilling";
			if (s_category == "BESTORDER") return "t09bestilling";
			if (s_category == "BEHOV") return "t09behovsmelding";
			if (s_category == "BILAG") return "t155konteringsbilag";
			if (s_category == "T") return "t160tilstander";
			if (s_category == "MALEPKT") return "t160tilstander";
			if (s_category == "RCM") return "t163rcm_analyse";
			if (s_category == "RCMJP") return "t163rcm_analyse";
			if (s_category.StartsWith("ROS")) return "t163rcm_analyse";
			if (s_category == "FMEA") return "t163rcm_analyse";
			if (s_category == "FMECA") return "t163rcm_analyse";
			if (s_category == "HAZOP") return "t163rcm_analyse";
			if (s_category == "DEVCASE") return "T277UTVIKLINGSSAK";
			return "";
		}

		/// <summary>
		/// Legger til alle søkbare kolonner i en tabell i søkelisten.
		/// </summary>
		public static void AddOneTable(cDBConn conn, ref cUserQuery usr, string s_tablename, ref Hashtable ht_existing)
		{   string s_err = "OK";
			try 
			{   if (s_tablename.Length > 0)
				{
					DataSet ds = new DataSet ();
					// Builds the metadata query from the table name; single quotes are doubled so
					// a name containing a quote cannot end the literal early. Table names are
					// matched upper-cased, so "t90lager" looks up "T90LAGER".
					s_err = conn.GetDataSet (ref ds, s_tablename, "select * from isyfdvtabcolumns where table_name = '" + s_tablename.ToUpper().Replace("'", "''") + "' order by column_id");
					if (s_err != "OK")
						throw new cDBException (s_err);

					// The result table is named after the requested table, so a missing table here
					// means the metadata query returned nothing under that name and no fields are
					// added.
					if( ds.Tables[s_tablename] != null)
						foreach (DataRow row in ds.Tables[s_tablename].Rows)
						{
							// SQL Server and the other provider use different type names, so the
							// excluded binary types and the numeric type names differ per branch.
							// Binary columns (VARBINARY or LOB) are skipped because they cannot be
							// matched against typed search text.
							if (cStartData.DBProvider == "SQLServer")
							{	if (!row["data_type"].ToString().EndsWith("VARBINARY") && !ht_existing.ContainsKey(s_tablename.ToLower() + ";" + row["column_name"].ToString().ToLower()))
								{   cObject.PanQuery qry = default(cObject.PanQuery);

									qry.fieldname = row["column_name"].ToString().ToLower();
									qry.tablename = s_tablename;
									// Any type other than the listed numeric and date names falls
									// back to text, so unknown types are still searchable as
									// strings.
									if( row["data_type"].ToString().ToUpper() == "INT" || row["data_type"].ToString().ToUpper() == "NUMERIC" )
										qry.fieldtype = "NUMMER";
									else if( row["data_type"].ToString().ToUpper() == "DATE" )
										qry.fieldtype = "DATO";
									else
										qry.fieldtype = "TEKST";
									// Every generated field carries the same placeholder value, to
									// be replaced by the actual search text later.
									qry.fieldvalue = "p_searchparam_p";
									usr.QryList.Add( qry );
									// The key is "table;column" in lower case, e.g. "utstyr;navn",
									// so a column already in the list or added by an earlier call
									// is never added twice. Only the key matters; the stored value
									// is not read.
									ht_existing.Add (s_tablename.ToLower() + ";" + row["column_name"].ToString().ToLower(), "test");
								}
							}
							else
							{	if (!row["data_type"].ToString().EndsWith("LOB") && !ht_existing.ContainsKey(s_tablename.ToLower() + ";" + row["column_name"].ToString().ToLower()))
								{   cObject.PanQuery qry = default(cObject.PanQuery);

									qry.fieldname = row["column_name"].ToString().ToLower();
									qry.tablename = s_tablename;
									if( row["data_type"].ToString().ToUpper() == "NUMBER" )
										qry.fieldtype = "NUMMER";
									else if( row["data_type"].ToString().ToUpper() == "DATE" )
										qry.fieldtype = "DATO";
									else
										qry.fieldtype = "TEKST";
									qry.fieldvalue = "p_searchparam_p";
									usr.QryList.Add( qry );
									ht_existing.Add (s_tablename.ToLower() + ";" + row["column_name"].ToString().ToLower(), "test");
								}
							}
						}
				}
			}
			catch (cDBException ex)
			{   cUserMessage.ShowMessage(ex.JTMessage); }
		}

		/* Logger det som skal søkes fra i værdien usr.ObjectCategory.*/
		/// <summary>
		/// Her har vi bruker-metoden for nyttig søk enten på signal-nivået eller container. Søk automatisk fra menyen 'Søk'.
		/// </summary>
		/// <param name="conn">Referanse til aktiv databasekobling</param>
		/// <param name="usr_qry">Søkeliste/kriteria</param>
		private void GetSimpleSearchFields(cDBConn conn, ref cUserQuery usr_qry)
		{	Hashtable ht_existing = new Hashtable();
			string s_msg = "OK";
			if (usr_qry.QryList == null)
				usr_qry.QryList = new ArrayList();
			else
			{	for (int i = 0; i < usr_qry.QryList.Count; i++)
				{	if (!ht_existing.ContainsKey(((cObject.PanQuery)(usr_qry.QryList[i])).tablename.ToLower() + ";" + ((cObject.PanQuery)(usr_qry.QryList[i])).fieldname.ToLower()))
						ht_existing.Add(((cObject.PanQuery)(usr_qry.QryList[i])).tablename.ToLower() + ";" + ((cObject.PanQuery)(usr_qry.QryList[i])).fieldname.ToLower(), "test");
				}
			}

			s_msg = "OK";
			try
			{   string s_maintable;
				DataSet ds = new DataSet();
				string s_query = "select * from objektklassedefinisjon where upper(kategori) = '" + usr_qry.ObjectCategory.ToUpper().Replace("'", "''") + "' and hovedtabell = 'J'";
				s_msg = conn.GetDataSet(ref ds, "objektklassedefinisjon", s_query);
				if (s_msg != "OK")
					throw new cDBException(s_msg);
				// When the category has no main-table definition of its own, the "SOK" variant is
				// tried, e.g. "JP" then "JPSOK". The second query reuses the same data set and
				// table name.
				if (ds.Tables["objektklassedefinisjon"].Rows.Count == 0)
				{	s_query = "select * from objektklassedefinisjon where upper(kategori) = '" + usr_qry.ObjectCategory.ToUpper().Replace("'", "''") + "SOK' and hovedtabell = 'J'";
					s_msg = conn.GetDataSet(ref ds, "objektklassedefinisjon", s_query);
					if (s_msg != "OK")
						throw new cDBException(s_msg);
				}
				// Only the first matching definition is used. When neither lookup finds one, the
				// table comes from the fixed category map, which can return an empty name;
				// AddOneTable then adds nothing.
				if (ds.Tables["objektklassedefinisjon"].Rows.Count > 0)
					s_maintable = ds.Tables["objektklassedefinisjon"].Rows[0]["db_tabellnavn"].ToString().ToLower();
				else
					s_maintable = FindTableNameFromCategory(usr_qry.ObjectCategory);

				AddOneTable(conn, ref usr_qry, s_maintable, ref ht_existing);
				// Equipment searches also cover the individual table, so both tables' columns end
				// up in the same field list.
				if( usr_qry.ObjectCategory == "U" )
					AddOneTable( conn, ref usr_qry, "t243individ", ref ht_existing );
			}
			catch (cDBException ex)
			{   cUserMessage.ShowMessage(ex.JTMessage); }
		}

		/// <summary>
		/// Gör de enkla søk som finns (valg i vb) og som umiddelbart er vist i brukerallegeringen.
		/// </summary>
		/// <param name="activeconn">Referanse til aktiv databasekobling</param>
		/// <param name="ds">returnerte data</param>
		/// <param name="usr_in">Søkebetingelsen som skal utføres</param>
		/// <param name="s_param">Det som søkes etter i databasen</param>
		private void GetSimpleSearchData(cDBConn activeconn,
			ref DataSet ds,
			cUserQuery usr_in,
			string s_param)
		{	cUserQuery usr_qry = usr_in;
			// Fills the field list before dispatch, so every category-specific search receives the
			// generated fields. Because cUserQuery is passed by ref and assigned from usr_in, the
			// caller's object is the one that gains the fields if it is a reference type.
			GetSimpleSearchFields(activeconn, ref usr_qry);
			if( usr_qry.ObjectCategory == "D" || usr_qry.ObjectCategory == "I" )
				cDocument.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "U" || usr_qry.ObjectCategory == "BRUKSRETT" || usr_qry.ObjectCategory == "R" || usr_qry.ObjectCategory == "EIENDOM" || usr_qry.ObjectCategory == "ADM" || usr_qry.ObjectCategory == "K"  || usr_qry.ObjectCategory == "DP")
				cEquipment.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "JH" )
				cJob.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "JA" )
				cJob.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "JS" )
				cJobSpes.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "F" )
				cDefect.SimpleSearch(activeconn, ref ds, s_param, usr_qry, "F");
			else if( usr_qry.ObjectCategory == "A" )
				cDefect.SimpleSearch(activeconn, ref ds, s_param, usr_qry, "A");
			else if( usr_qry.ObjectCategory == "C" )
				cIndividual.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "JP" )
				cJobPlan.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "LAGER" )
				cStore.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "PARKOBJ" )
				cParkObject.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "LEV" )
				cSupplier.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "RESDEL" )
				cArticle.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "PROJECT" )
				cProject.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "TOOL")
				cTool.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "ANMODN")
				cOrder.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "BESTORDER")
				cOrder.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if( usr_qry.ObjectCategory == "BEHOV")
				cRequirement.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
			else if (usr_qry.ObjectCategory == "T")
				cCondition.SimpleSearch(activeconn, ref ds, s_param, usr_qry, usr_qry.ObjectCategory);
			else if (usr_qry.ObjectCategory == "MALEPKT")
				cCondition.SimpleSearch(activeconn, ref ds, s_param, usr_qry, usr_qry.ObjectCategory);
			else
				cGARDETOObject.SimpleSearch(activeconn, ref ds, s_param, usr_qry);
		}

		/// <summary>
		/// Argumentet ali_usrqueries er med pga bakoverkompatibilitet og skal ikke benyttes. Kalles som før s_simpleparam (som nå er med pga kompatibilitetsproblem).
		/// </summary>
		/// <param name="activeconn">Referanse til aktiv databasekobling</param>
		/// <param name="ds">returnerte data</param>
		/// <param name="ali_usrqueries">Kriteria for søket</param>
		/// <param name="s_param">Søketeksten</param>
		/// <returns>Kondisjonen</returns>
		public string JTSimpleSearch(cDBConn activeconn,
			ref DataSet ds,
			ArrayList ali_usrqueries,
			string s_param)
		{   return JTSimpleSearch(activeconn, ref ds, ali_usrqueries, s_param, null);
		}

		/* Søker en liste av søvalg s_param og ArrayList({'PARKOBJ', 'BRUKSRETT'}). 
		 * Brukervalgt søkealternativ. Kaller aktuell funksjon med "forhåndsdefinerte" søkefelter.*/
		/// <summary>
		/// Brukervalgt søkealternativ.
		/// </summary>
		/// <param name="activeconn">Referanse til aktiv databasekobling</param>
		/// <param name="ds">returnerte data</param>
		/// <param name="ali_usrqueries">Søkelisten</param>
		/// <param name="s_param">Det som søkes etter</param>
		/// <param name="s_simpleparam">Søkeverdien</param>
		/// <returns>Kondisjon</returns>
		public string JTSimpleSearch(cDBConn activeconn,
			ref DataSet ds,
			ArrayList ali_usrqueries,
			string s_param,
			string s_simpleparam)
		{   string s_parkobj_cat = null;

			// With no query list, a single search runs from s_simpleparam; if that is also null
			// nothing is searched and null is returned.
			if( ali_usrqueries == null )
			{   if( s_simpleparam != null)
				{   cUserQuery usr_qry = new cUserQuery(activeconn, s_simpleparam);
					GetSimpleSearchData(activeconn, ref ds, usr_qry, s_param);
					s_parkobj_cat = usr_qry.ObjectCategory;
				}
			}
			else
			{   if( ali_usrqueries.Count > 0)
					for(int i = 0; i < ali_usrqueries.Count; i++)
					{   cUserQuery usr_qry = new cUserQuery(activeconn, ali_usrqueries[i].ToString());
						GetSimpleSearchData(activeconn, ref ds, usr_qry, s_param);
						// The first category is returned as is; as soon as a second query runs,
						// the result becomes "cNodeTypes" to signal mixed node types, even when
						// both queries have the same category. The same data set is passed to
						// every search in turn.
						if (s_parkobj_cat == null)
							s_parkobj_cat = usr_qry.ObjectCategory;
						else
							s_parkobj_cat = "cNodeTypes";
					}
			}
			return s_parkobj_cat;
		}

		/// <summary>
		/// Returns the desired search-category. If the category has a "SOK"-variant the SOK-variant will be returned
		/// </summary>
		/// <param name="category">The desired category</param>
		/// <returns>Returns the desired search-category. If the category has a "SOK"-variant the SOK-variant will be returned</returns>
		internal static string GetSearchCategory(cDBConn connection, string category)
		{
			// Lazily creates the static cache of category to search category. It is not locked, so
			// concurrent first calls could race.
			if (searchCategories == null)
				searchCategories = new Dictionary<string, string>();
			
			// Cached answers are returned without a database round trip, including the plain
			// category when no "SOK" variant was found.
			if (searchCategories.ContainsKey(category))
				return searchCategories[category];

			string se_cat = category;
			try
			{
				DataSet ds = new DataSet();
				string qry = string.Format("select * from objektklassedefinisjon where upper(kategori) = '{0}SOK' and hovedtabell = 'J'", category.ToUpper().Replace("'", "''"));
				string err = connection.GetDataSet(ref ds, "objektklassedefinisjon", qry);
				if (err != "OK")
					throw new cDBException(err);

				// Only the existence of a "SOK" definition with a main table is checked, e.g.
				// "LAGER" becomes "LAGERSOK".
				if (ds.Tables["objektklassedefinisjon"].Rows.Count > 0)
					se_cat = string.Format("{0}SOK", category);
			}
			catch (cDBException)
			{
			}

			// A database error is swallowed and the plain category is cached, so that category
			// keeps resolving to itself until the process restarts.
			searchCategories.Add(category, se_cat);
			return se_cat;
		}

		internal static Dictionary<string, string> searchCategories;
	}
}
