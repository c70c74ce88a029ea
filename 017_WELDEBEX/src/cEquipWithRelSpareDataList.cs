/*
 * Builds a report table of equipment items together with the spare parts linked to them, plus a
 * map from each column name to its display heading. The constructor does everything: it reads
 * filter values from report parameters, turns each non-wildcard value into an extra SQL condition,
 * runs one joined query, then copies the rows into a new table. The table gets only as many level
 * columns as the installation uses. The two properties only expose what the constructor built.
 * Errors are shown to the user rather than thrown, so callers must check whether the data set
 * holds a table.
 */
using System;
using System.Data;
using System.Collections;
using CommonLibraries.DatabaseManager;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX
{
	/// <summary>
	/// Summary description for cEquipWithRelSpareDataList.
	/// </summary>
	public class cEquipWithRelSpareDataList
	{
		#region variables
		/// <summary>
		/// Result holder. Stays null if the constructor fails before creating it. Holds no table
		/// when the query returned no rows, and otherwise holds a single table named
		/// "equipwithspare".
		/// </summary>
		DataSet ds;
		/// <summary>
		/// Maps each column name of the result table to its heading text, with one entry per
		/// column. It is null if the constructor fails before this point, and empty when the query
		/// returned no rows.
		/// </summary>
		Hashtable ht_columns;
		#endregion

		#region properties
		/// <summary>
		/// Returns the heading map. Keys match the column names of the table in DSEquipWithSpare,
		/// such as "k1" or "rnavn".
		/// </summary>
		public Hashtable ColSetup
		{
			get
			{
				return ht_columns;
			}
		}

		public DataSet DSEquipWithSpare
		{
			get
			{
				return this.ds;
			}
		}
		#endregion

		/// <summary>
		/// Doubles every single quote so a value can be placed inside a single-quoted SQL literal;
		/// for example O'Neil becomes O''Neil. A null value is returned as null.
		/// </summary>
		private static string Quote(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Runs the whole query-and-build sequence once. Both lists go only into cReportParams, and
		/// the properties are meaningful only after this returns.
		/// </summary>
		public cEquipWithRelSpareDataList(DatabaseHandler conn,
			ArrayList a_w, ArrayList a_s)
		{
			string strReturn = "OK";
			try
			{
				cReportParams parms = new cReportParams(a_w, a_s);
				
				// Collects extra conditions, each starting with "and", that are appended after the
				// fixed WHERE conditions of the main query.
				string add_where = string.Empty;

				// Each text filter is skipped when it is null, blank or exactly "%". Otherwise it
				// is compared with LIKE, so any wildcards the caller put in the value still work.
				if (parms.Utstyrseier != null && parms.Utstyrseier.Trim() != string.Empty && parms.Utstyrseier != "%")
				{
					add_where = "and u.eier like ('"+Quote(parms.Utstyrseier)+"')";
				}
				if (parms.Fabrikat != null && parms.Fabrikat.Trim() != string.Empty && parms.Fabrikat != "%")
				{
					add_where += " and i.fabrikat like ('"+Quote(parms.Fabrikat)+"')";
				}
				if (parms.Type_bet != null && parms.Type_bet.Trim() != string.Empty && parms.Type_bet != "%")
				{
					add_where += " and i.type_bet like ('"+Quote(parms.Type_bet)+"')";
				}
				if (parms.UtstyrType != null && parms.UtstyrType.Trim() != string.Empty && parms.UtstyrType != "%")
				{
					add_where += " and i.utstyr_k like ('"+Quote(parms.UtstyrType)+"')";
				}
				if (parms.Leverandor != null && parms.Leverandor.Trim() != string.Empty && parms.Leverandor != "%")
				{
					add_where += " and i.lev_k like ('"+Quote(parms.Leverandor)+"')";
				}
				// OmradeFra must be non-null here. The value gets a ">=" prefix and goes by ref to
				// GetWhereOperator; the returned operator and the rewritten value form the
				// condition. The column is k plus the level number and carries no table alias, so
				// with OmradeNivaa 3 the clause reads " and k3 <op> '<value>'".
				if(parms.OmradeFra.Length > 0 && parms.OmradeFra != "%")
				{                    				
					string tmpval = ">="+parms.OmradeFra;
					string oper = NordeNia.cFunctions.GetWhereOperator(ref tmpval);
					add_where += " and k" + parms.OmradeNivaa.ToString() + " " + 
						oper + " '" + Quote(tmpval) + "'";
				}
				// Same as the lower bound, but with a "<=" prefix, giving the upper end of the
				// area range on the same level column.
				if(parms.OmradeTil.Length > 0 && parms.OmradeTil != "%")
				{                    				
					string tmpval = "<="+parms.OmradeTil;
					string oper = NordeNia.cFunctions.GetWhereOperator(ref tmpval);
					add_where += " and k" + parms.OmradeNivaa.ToString() + " " + 
						oper + " '" + Quote(tmpval) + "'";
				}
				// Group, unit, component, subcomponent and part filter the five levels below
				// OmradeNivaa. With OmradeNivaa 2, Gruppe filters u.k3 and Del filters u.k7.
				if (parms.Gruppe != null && parms.Gruppe.Trim() != string.Empty && parms.Gruppe != "%")
				{
					add_where += " and u.k"+(parms.OmradeNivaa+1).ToString()+
						" like '"+Quote(parms.Gruppe)+"'";
				}
				if (parms.Enhet != null && parms.Enhet.Trim() != string.Empty && parms.Enhet != "%")
				{
					add_where += " and u.k"+(parms.OmradeNivaa+2).ToString()+
						" like '"+Quote(parms.Enhet)+"'";
				}
				if (parms.Komponent != null && parms.Komponent.Trim() != string.Empty && parms.Komponent != "%")
				{
					add_where += " and u.k"+(parms.OmradeNivaa+3).ToString()+
						" like '"+Quote(parms.Komponent)+"'";
				}
				if (parms.DelKomponent != null && parms.DelKomponent.Trim() != string.Empty && parms.DelKomponent != "%")
				{
					add_where += " and u.k"+(parms.OmradeNivaa+4).ToString()+
						" like '"+Quote(parms.DelKomponent)+"'";
				}
				if (parms.Del != null && parms.Del.Trim() != string.Empty && parms.Del != "%")
				{
					add_where += " and u.k"+(parms.OmradeNivaa+5).ToString()+
						" like '"+Quote(parms.Del)+"'";
				}
				// Unlike the range filters, K1 and K2 get no prefix, so any operator comes only
				// from the value itself through GetWhereOperator.
				if(parms.K1 != null && parms.K1.Trim() != string.Empty && parms.K1 != "%")
				{
					string tmpval = parms.K1;
					string op = NordeNia.cFunctions.GetWhereOperator(ref tmpval);
					add_where += " and u.k1 " + 
						op + " '" + Quote(tmpval) + "'";
				}
				if(parms.K2 != null && parms.K2.Trim() != string.Empty && parms.K2 != "%")
				{
					string tmpval = parms.K2;
					string op = NordeNia.cFunctions.GetWhereOperator(ref tmpval);
					add_where += " and u.k2 " + 
						op + " '" + Quote(tmpval) + "'";
				}
				// Any value other than "%" becomes an IN list on the area level column. The value
				// is quoted first, then each comma is replaced with "','", so "A,B" becomes in
				// ('A','B').
				if(parms.OmradeListe != "%")
				{
					add_where += " and u.k"+parms.OmradeNivaa.ToString()+
						" in ('"+Quote(parms.OmradeListe).Replace(",","','")+"')";
				}
				ds = new DataSet();
				DataSet dst = new DataSet();
                // Individ rows are matched to equipment by an inner condition, so equipment
                // without an individ row never appears. Spare parts and their supplier are
                // left-joined, so equipment without spare parts still gives one row with null
                // spare columns, and equipment with several spare parts gives one row each. Scalar
                // subqueries replace owner, supplier and type codes with their descriptions.
                string sql = "select u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, u.navn, "
                + "case  when u.eier is not null then (select beskrivelse_lang from t259utstyrseier where kode=u.eier) end eier, i.type_bet, i.serienr, "
                + "case  when i.lev_k is not null then (select t33.levnavn from t33leverandor t33 where t33.lev_k=i.lev_k) end lev_k, "
                + "i.fabrikat, case  when i.utstyr_k is not null then (select beskrivelse_lang from t77utstyr_type where kategori='C' and utstyr_k = i.utstyr_k) end utstyr_k, "
                + "a.resdel_k, a.antall rantall, t45.navn rnavn, t45.fabrikat rfabrikat, t45.type_bet rtype_bet, t33.levnavn, "
                + "t33.refperson, t33.lev_url, t33.telex, t33.telefon, case  when t45.utstyr_k is not null then (select beskrivelse_lang from t77utstyr_type where kategori='C' and utstyr_k = t45.utstyr_k) end rutstyr_k "
                + "from t243individ i, utstyr u left outer join t15erstatnings_del a on u.objid=a.objid left outer join t45reserve_del t45 on a.resdel_k=t45.resdel_k "
                + "left outer join t33leverandor t33 on t45.lev_k=t33.lev_k "
                + "where u.objid in (select objid from utstyr where valid_areas) "
                + "and u.objid = i.funksjon_objectid "
                + add_where
                + " order by u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10";

				

				// The SQL text is passed through ReplaceSQLText with the active connection before
				// it runs. The query is executed only after this rewrite.
				sql = cJTGetDataLists.ReplaceSQLText(JTDBConn.cActiveConn.ActiveConn, sql, "", "", "", null);

				// Results go into table "utstyr" of dst. Any reply other than "OK" is raised as a
				// DatabaseException and ends in the matching catch below.
				strReturn = conn.GetDataSet(ref dst, "utstyr", sql);
				if(strReturn != "OK")
				{
					throw new DatabaseException(strReturn);
				}

				this.ht_columns = new Hashtable();

				DataTable dt = new DataTable("equipwithspare");
                // Number of equipment levels in use. It decides how many of k6 to k10 get a column
                // and are copied.
                int lowestUsedLevel = cStartData.NoOfEquipLevels;
				// Columns and headings are created only when rows came back. An empty result
				// leaves ds with no tables and ht_columns empty.
				if(dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
				{
					dt.Columns.Add(new DataColumn("k1", typeof(string)));
					this.ht_columns.Add("k1", cCommonSQL.EquipLevelPrompt(conn,
						"U", "1"));
					dt.Columns.Add(new DataColumn("k2", typeof(string)));
					this.ht_columns.Add("k2", cCommonSQL.EquipLevelPrompt(conn,
						"U", "2"));
					dt.Columns.Add(new DataColumn("k3", typeof(string)));
					this.ht_columns.Add("k3", cCommonSQL.EquipLevelPrompt(conn,
						"U", "3"));
					dt.Columns.Add(new DataColumn("k4", typeof(string)));
					this.ht_columns.Add("k4", cCommonSQL.EquipLevelPrompt(conn,
						"U", "4"));
					dt.Columns.Add(new DataColumn("k5", typeof(string)));
					this.ht_columns.Add("k5", cCommonSQL.EquipLevelPrompt(conn,
						"U", "5"));
					// Levels 1 to 5 always get a column. Each further level is added only when the
					// level count exceeds the level before it, so with 7 levels the table has k1
					// to k7 and no k8 to k10.
					if(lowestUsedLevel > 5)
					{
						dt.Columns.Add(new DataColumn("k6", typeof(string)));
						this.ht_columns.Add("k6", cCommonSQL.EquipLevelPrompt(conn,
							"U", "6"));
					}
					if(lowestUsedLevel > 6)
					{
						dt.Columns.Add(new DataColumn("k7", typeof(string)));
						this.ht_columns.Add("k7", cCommonSQL.EquipLevelPrompt(conn,
							"U", "7"));
					}
					if(lowestUsedLevel > 7)
					{
						dt.Columns.Add(new DataColumn("k8", typeof(string)));
						this.ht_columns.Add("k8", cCommonSQL.EquipLevelPrompt(conn,
							"U", "8"));
					}
					if(lowestUsedLevel > 8)
					{
						dt.Columns.Add(new DataColumn("k9", typeof(string)));
						this.ht_columns.Add("k9", cCommonSQL.EquipLevelPrompt(conn,
							"U", "9"));
					}
					if(lowestUsedLevel > 9)
					{
						dt.Columns.Add(new DataColumn("k10", typeof(string)));
						this.ht_columns.Add("k10", cCommonSQL.EquipLevelPrompt(conn,
							"U", "10"));
					}
					// The remaining headings come from cJTApplicationText message keys, and each
					// is added right after its column, so map order and column order stay the
					// same.
					dt.Columns.Add(new DataColumn("navn", typeof(string)));
					this.ht_columns.Add("navn", cJTApplicationText.GetUserMessage("NAME"));
					dt.Columns.Add(new DataColumn("utstyr_k", typeof(string)));
					this.ht_columns.Add("utstyr_k", cJTApplicationText.GetUserMessage("REPEQTYPE"));
					dt.Columns.Add(new DataColumn("fabrikat", typeof(string)));
					this.ht_columns.Add("fabrikat", cJTApplicationText.GetUserMessage("REPMANUFACTURE"));
					dt.Columns.Add(new DataColumn("type_bet", typeof(string)));
					this.ht_columns.Add("type_bet", cJTApplicationText.GetUserMessage("REPTYPE"));
					dt.Columns.Add(new DataColumn("serienr", typeof(string)));
					this.ht_columns.Add("serienr", cJTApplicationText.GetUserMessage("REPSERIALNO"));
					dt.Columns.Add(new DataColumn("lev_k", typeof(string)));
					this.ht_columns.Add("lev_k", cJTApplicationText.GetUserMessage("GetLEV"));
					dt.Columns.Add(new DataColumn("eier", typeof(string)));
					this.ht_columns.Add("eier", cJTApplicationText.GetUserMessage("MLabelEier"));
					dt.Columns.Add(new DataColumn("resdel_k", typeof(string)));
					this.ht_columns.Add("resdel_k", cJTApplicationText.GetUserMessage("MResTypeR"));
					dt.Columns.Add(new DataColumn("rnavn", typeof(string)));
					this.ht_columns.Add("rnavn", cJTApplicationText.GetUserMessage("MResTypeRName"));
					dt.Columns.Add(new DataColumn("rantall", typeof(string)));
					this.ht_columns.Add("rantall", cJTApplicationText.GetUserMessage("REPCOUNT"));
					dt.Columns.Add(new DataColumn("rfabrikat", typeof(string)));
					this.ht_columns.Add("rfabrikat", cJTApplicationText.GetUserMessage("FabSparePart"));
					dt.Columns.Add(new DataColumn("rtype_bet", typeof(string)));
					this.ht_columns.Add("rtype_bet", cJTApplicationText.GetUserMessage("TypeBetSparePart"));
					dt.Columns.Add(new DataColumn("rutstyr_k", typeof(string)));
					this.ht_columns.Add("rutstyr_k", cJTApplicationText.GetUserMessage("EqTypeSparePart"));
					dt.Columns.Add(new DataColumn("levnavn", typeof(string)));
					this.ht_columns.Add("levnavn", cJTApplicationText.GetUserMessage("LevSparePart"));
					dt.Columns.Add(new DataColumn("refperson", typeof(string)));
					this.ht_columns.Add("refperson", cJTApplicationText.GetUserMessage("LabelRefPers"));	
					dt.Columns.Add(new DataColumn("lev_url", typeof(string)));
					this.ht_columns.Add("lev_url", cJTApplicationText.GetUserMessage("WEBADR"));	
					dt.Columns.Add(new DataColumn("telex", typeof(string)));
					this.ht_columns.Add("telex", cJTApplicationText.GetUserMessage("LabeEMail"));	
					dt.Columns.Add(new DataColumn("telefon", typeof(string)));
					this.ht_columns.Add("telefon", cJTApplicationText.GetUserMessage("LabelPhone"));	
				
					// Copies by column name, so every column read from dr must be one of those
					// selected by the query.
					if(dst.Tables["utstyr"] != null && dst.Tables["utstyr"].Rows.Count > 0)
					{
						foreach(DataRow dr in dst.Tables["utstyr"].Rows)
						{
							DataRow dtr = dt.NewRow();
							dtr["k1"] = dr["k1"];
							dtr["k2"] = dr["k2"];
							dtr["k3"] = dr["k3"];
							dtr["k4"] = dr["k4"];
							dtr["k5"] = dr["k5"];
							if(lowestUsedLevel > 5)
							{
								dtr["k6"] = dr["k6"];
							}
							if(lowestUsedLevel > 6)
							{
								dtr["k7"] = dr["k7"];
							}
							if(lowestUsedLevel > 7)
							{
								dtr["k8"] = dr["k8"];
							}
							if(lowestUsedLevel > 8)
							{
								dtr["k9"] = dr["k9"];
							}
							if(lowestUsedLevel > 9)
							{
								dtr["k10"] = dr["k10"];
							}
							dtr["eier"] = dr["eier"];
							dtr["fabrikat"] = dr["fabrikat"];
							dtr["type_bet"] = dr["type_bet"];
							dtr["serienr"] = dr["serienr"];
							dtr["utstyr_k"] = dr["utstyr_k"];
							dtr["lev_k"] = dr["lev_k"];
							dtr["navn"] = dr["navn"];
							// DBNull turns into an empty string through ToString, so a row from
							// the outer join without a spare part leaves all spare-part columns of
							// the new row unset.
							string resdel_k = dr["resdel_k"].ToString();
							if (resdel_k != null && resdel_k.Trim()!= string.Empty)
							{
								dtr["resdel_k"] = resdel_k;
								dtr["rnavn"] = dr["rnavn"];
								dtr["rantall"] = dr["rantall"];
								dtr["rfabrikat"] = dr["rfabrikat"];
								dtr["rtype_bet"] = dr["rtype_bet"];
								dtr["rutstyr_k"] = dr["rutstyr_k"];
								dtr["levnavn"] = dr["levnavn"];
								dtr["refperson"] = dr["refperson"];
								dtr["lev_url"] = dr["lev_url"];
								dtr["telex"] = dr["telex"];
								dtr["telefon"] = dr["telefon"];
							}
							dt.Rows.Add(dtr);
						}

					}
					// The table is attached only after all rows are copied, so a failure while
					// copying leaves ds without a table.
					ds.Tables.Add(dt);
				}
			}
			catch(DatabaseException e)
			{
				// Errors are shown in a message box and not rethrown. The object is still created
				// and may hold no table, or ds may be null.
				cUserMessage.ShowMessage(e.DatabaseMessage);
			}
			catch(Exception e)
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}
	}
}
