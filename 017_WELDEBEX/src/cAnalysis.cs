/*
 * Loads an analysis and its dependent tables from the database into the shared DataSet ds_object
 * through activeconn, and edits those rows in memory. GetData always goes through
 * GetDataAndDetail, which reads the t163rcm_analyse row and, when details are wanted, each child
 * table keyed by the same analyse_id. AddCostRel runs on the loaded tables: it ensures one
 * t164rcm_kostnader row for each of KV, PV and TK, then adds relations and expression columns that
 * roll cost prices up from t165rcm_kost_rader through t164rcm_kostnader to t163rcm_analyse.
 * Database errors come back as strings other than "OK" and are shown through cUserMessage rather
 * than rethrown, so callers get empty or partial results instead of exceptions.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using NordeNia;
using JTDBConn;
using JTUserMessage;
using RaldaFen;

namespace WELDEBEX
{
	public partial class cAnalysis : cObject
	{
		/// <summary>
		/// Adds relations, columns and constraints for table t163rcm_analyse and it's child tables.
		/// </summary>
		public void AddCostRel()
		{
			//relations can not be added unless a row exists in all related tables
			bool b_KVFound = false;
			bool b_PVFound = false;
			bool b_TKFound = false;

			// Any row with a given vedltype sets its flag, so duplicate rows of one type are
			// harmless here and are kept as they are.
			if (ds_object.Tables["t164rcm_kostnader"].Rows.Count > 0)
			{
				foreach (DataRow dr in ds_object.Tables["t164rcm_kostnader"].Rows)
				{
					if (dr["vedltype"].ToString() == "KV")
						b_KVFound = true;
					if (dr["vedltype"].ToString() == "PV")
						b_PVFound = true;
					if (dr["vedltype"].ToString() == "TK")
						b_TKFound = true;
				}

			}

			DataRow drNew;
			// Each missing type gets a new Added row with only analyse_id and vedltype filled. For
			// example, if only a PV row was loaded, a KV row and a TK row are added, so the
			// composite relation below finds a parent for every child of those types.
			if (!b_KVFound)
			{
				drNew = ds_object.Tables["t164rcm_kostnader"].NewRow();
				drNew["analyse_id"] = ObjectID;
				drNew["vedltype"] = "KV";
				ds_object.Tables["t164rcm_kostnader"].Rows.Add(drNew);
			}

			if (!b_PVFound)
			{
				drNew = ds_object.Tables["t164rcm_kostnader"].NewRow();
				drNew["analyse_id"] = ObjectID;
				drNew["vedltype"] = "PV";
				ds_object.Tables["t164rcm_kostnader"].Rows.Add(drNew);
			}

			if (!b_TKFound)
			{
				drNew = ds_object.Tables["t164rcm_kostnader"].NewRow();
				drNew["analyse_id"] = ObjectID;
				drNew["vedltype"] = "TK";
				ds_object.Tables["t164rcm_kostnader"].Rows.Add(drNew);
			}

			//begin add relations and extracolumns

			/***********************************************
			add computed cost columns for filling
			***********************************************/
			if (!ds_object.Tables["t165rcm_kost_rader"].Columns.Contains("compute_kv_costs_p"))
			{
				// The whole block is guarded by the first column's name, so a second call adds
				// nothing and the relations and columns exist at most once per DataSet. Each line
				// row feeds pris into the one column that matches its vedltype and kosttype: a PV
				// row with kosttype RT and pris 100 gives compute_pv_costs_rt = 100 and 0 in the
				// other eleven per-kosttype columns.
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_kv_costs_p", typeof(double), "iif(vedltype='KV' and kosttype='P',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_pv_costs_p", typeof(double), "iif(vedltype='PV' and kosttype='P',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_tk_costs_p", typeof(double), "iif(vedltype='TK' and kosttype='P',pris,0)"); 

				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_kv_costs_rt", typeof(double), "iif(vedltype='KV' and kosttype='RT',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_pv_costs_rt", typeof(double), "iif(vedltype='PV' and kosttype='RT',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_tk_costs_rt", typeof(double), "iif(vedltype='TK' and kosttype='RT',pris,0)"); 

				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_kv_costs_n", typeof(double), "iif(vedltype='KV' and kosttype='N',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_pv_costs_n", typeof(double), "iif(vedltype='PV' and kosttype='N',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_tk_costs_n", typeof(double), "iif(vedltype='TK' and kosttype='N',pris,0)"); 

				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_kv_costs_u", typeof(double), "iif(vedltype='KV' and kosttype='U',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_pv_costs_u", typeof(double), "iif(vedltype='PV' and kosttype='U',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_tk_costs_u", typeof(double), "iif(vedltype='TK' and kosttype='U',pris,0)"); 

				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_kv_costs_d", typeof(double), "iif(vedltype='KV' and kosttype='D',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_pv_costs_d", typeof(double), "iif(vedltype='PV' and kosttype='D',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_tk_costs_d", typeof(double), "iif(vedltype='TK' and kosttype='D',pris,0)"); 

				// The tot columns test only vedltype, so a row whose kosttype is none of P, RT, N,
				// U or D still counts here and a tot value can exceed the sum of its five kosttype
				// columns.
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_kv_costs_tot", typeof(double), "iif(vedltype='KV',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_pv_costs_tot", typeof(double), "iif(vedltype='PV',pris,0)"); 
				ds_object.Tables["t165rcm_kost_rader"].Columns.Add("compute_tk_costs_tot", typeof(double), "iif(vedltype='TK',pris,0)"); 


				// Adding a relation this way also adds a unique constraint on the parent column
				// and a foreign key on the child column, so Relations.Add throws if the loaded
				// rows already break them.
				DataRelation dtrelkostnader = new DataRelation("RCM_KOST",
					ds_object.Tables["t163rcm_analyse"].Columns["analyse_id"], 
					ds_object.Tables["t164rcm_kostnader"].Columns["analyse_id"]);
				ds_object.Relations.Add(dtrelkostnader);

				// The line rows hang under a cost row by the pair (analyse_id, vedltype), so a
				// t165rcm_kost_rader row with vedltype KV needs a KV row in t164rcm_kostnader,
				// which is what the three rows added above provide.
				DataColumn[] parentC = new DataColumn[2];
				parentC[0] = ds_object.Tables["t164rcm_kostnader"].Columns["analyse_id"];
				parentC[1] = ds_object.Tables["t164rcm_kostnader"].Columns["vedltype"];

				DataColumn[] childC = new DataColumn[2];
				childC[0] = ds_object.Tables["t165rcm_kost_rader"].Columns["analyse_id"];
				childC[1] = ds_object.Tables["t165rcm_kost_rader"].Columns["vedltype"];

				DataRelation dtrelkostrad = new DataRelation("RCM_KOSTRAD", parentC, childC);
				ds_object.Relations.Add(dtrelkostrad);
				
				// From here on ds_object does not check its constraints, and nothing in this
				// method sets the flag back to true.
				ds_object.EnforceConstraints = false;

				// These columns must be added after the child columns and the relation exist,
				// because the expression is resolved when the column is added. Child without a
				// relation name uses the table's single child relation, here RCM_KOSTRAD. Example:
				// a KV cost row with P lines priced 50 and 30 gets 80, while the PV and TK rows
				// get 0 because their children have other vedltype values.
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_kv_costs_p", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_p)"); 
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_pv_costs_p", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_p)"); 
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_tk_costs_p",
					typeof(double), 
					"Sum(Child.compute_tk_costs_p)"); 

				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_kv_costs_rt", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_rt)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_pv_costs_rt", typeof(double), 
					"Sum(Child.compute_pv_costs_rt)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_tk_costs_rt", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_rt)");

				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_kv_costs_n", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_n)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_pv_costs_n", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_n)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_tk_costs_n", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_n)");

				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_kv_costs_u", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_u)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_pv_costs_u", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_u)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_tk_costs_u", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_u)");

				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_kv_costs_d", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_d)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_pv_costs_d", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_d)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_tk_costs_d", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_d)");

				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_kv_costs_tot", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_tot)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_pv_costs_tot", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_tot)");
				ds_object.Tables["t164rcm_kostnader"].Columns.Add(
					"compute_tk_costs_tot", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_tot)");


				// The analysis level sums the per-type totals of its cost rows through RCM_KOST,
				// giving a two-step roll-up; Child without a name here requires t163rcm_analyse to
				// have exactly one child relation when the column is added.
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_kv_costs_p", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_p)"); 
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_pv_costs_p", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_p)"); 
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_tk_costs_p",
					typeof(double), 
					"Sum(Child.compute_tk_costs_p)"); 

				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_kv_costs_rt", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_rt)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_pv_costs_rt", typeof(double), 
					"Sum(Child.compute_pv_costs_rt)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_tk_costs_rt", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_rt)");

				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_kv_costs_n", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_n)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_pv_costs_n", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_n)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_tk_costs_n", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_n)");

				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_kv_costs_u", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_u)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_pv_costs_u", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_u)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_tk_costs_u", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_u)");

				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_kv_costs_d", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_d)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_pv_costs_d", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_d)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_tk_costs_d", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_d)");

				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_kv_costs_tot", 
					typeof(double), 
					"Sum(Child.compute_kv_costs_tot)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_pv_costs_tot", 
					typeof(double), 
					"Sum(Child.compute_pv_costs_tot)");
				ds_object.Tables["t163rcm_analyse"].Columns.Add(
					"compute_tk_costs_tot", 
					typeof(double), 
					"Sum(Child.compute_tk_costs_tot)");
			}
		}

		/// <summary>
		/// Gets next free analysis_id.
		/// </summary>
		public int GetNextAnalysisId() 
		{
			// s_ok stays "OK" unless GetInteger reports a failure string.
			string		s_ok = "OK";
			int			i_free = 0;
			try 
			{
				//max in t163rcm_analyse
				s_ok = activeconn.GetInteger("select max(analyse_id) from t163rcm_analyse", ref i_free);

				if (s_ok != "OK") 
				{
					// Turning the status string into a cDBException routes it to the user message
					// below.
					throw new cDBException(s_ok);
				}
			}
			catch (cDBException unex) 
			{
				cUserMessage.ShowMessage(unex.JTMessage);
			}
			catch
			{
			} 
			finally
			{
				// The increment runs in finally, so it happens even after an error: a maximum of
				// 41 returns 42, and a failure that leaves i_free at 0 returns 1.
				i_free++;
			}
			return i_free;
		}

		/// <summary>
		/// Gets the highestrisk as a string from a RCM analysis. The color is returned in an referenced parameter.
		/// </summary>
		public string RCMHighestRisk(ref string s_color)
		{
			string		s_retval = "";

			// Without a loaded object the result is "" and s_color keeps whatever the caller
			// passed in.
			if (ObjectFound)
			{

				// The analysis kategori picks the two thresholds; values from AcceptedRisk and
				// UnAcceptedRisk are converted to int before the comparisons below.
				string s_riskcolor = ds_object.Tables["t163rcm_analyse"].Rows[0]["kategori"].ToString();
               int i_lowest = cFunctions.ObjectIdToInt(AcceptedRisk(activeconn, s_riskcolor));

               int i_highest = cFunctions.ObjectIdToInt(UnAcceptedRisk(activeconn, s_riskcolor));


				string s_tmpValue = "";

				//for every parameter and risk number in angitt risiko, find highest risk in list of parameters (things that may go wrong= and save parameter with highest risk number,
				//find parameters with same highest risk number as the highest and save in arraylist

				if (ds_object.Tables["t166rcm_risiko"].Rows.Count > 0)
				{
					// Starting at -1 lets a risiko of 0 win. The strict greater-than keeps the
					// first row on ties, and rows are loaded ordered by risikopar.
					int i_risk = -1;
					string s_riskpar = "";
					foreach (DataRow dr in ds_object.Tables["t166rcm_risiko"].Rows)
					{
						int i_tmp = cFunctions.ObjectIdToInt(dr["risiko"]);
						if (i_tmp > i_risk)
						{
							s_riskpar = dr["risikopar"].ToString();
							i_risk = i_tmp;
						}
					}
                    int i_tmp2;
					ArrayList al_riskpars = new ArrayList();
					// If the winning row has an empty risikopar, the second pass is skipped and
					// nothing is returned.
					if (s_riskpar.Length > 0)
					{
						// The second pass collects every parameter that shares the top risk, so
						// ties all appear in the result.
						foreach (DataRow dr in ds_object.Tables["t166rcm_risiko"].Rows)
						{
							i_tmp2 = cFunctions.ObjectIdToInt(dr["risiko"]);
							if (i_tmp2 == i_risk)
							{
								al_riskpars.Add(dr["risikopar"].ToString());
							}
						}
					}
					if (al_riskpars.Count > 0)
					{
						try
						{
							// Each parameter's ledetekst column for the current language suffix is
							// read from t178rcm_risikokonf. With risk 12 and texts A and B the
							// result is "12 - A, 12 - B".
							for (int i_idx = 0; i_idx < al_riskpars.Count; i_idx++)
							{
								//for every parameter selected find text
								activeconn.GetText(
									"select ledetekst_" + cStartData.LangSuffix + " from t178rcm_risikokonf where par_nr = '" + al_riskpars[i_idx].ToString().Replace("'", "''") + "'", ref s_tmpValue);

								if (s_tmpValue.Length > 0)
								{
									if (s_retval.Length > 0)
									{
										s_retval = s_retval + ", " + i_risk.ToString() + " - " + s_tmpValue;
									}
									else
									{
										s_retval = i_risk.ToString() + " - " + s_tmpValue;
									}
								}
							

								// i_risk does not change inside the loop, so every pass sets the
								// same colour. With i_lowest 6 and i_highest 15: a risk of 12
								// gives Yellow, 15 gives Red and 6 gives Green.
								if (i_risk > i_lowest)
								{
									if (i_risk >= i_highest)
									{
										s_color = "Red";
									}
									else
									{
										s_color = "Yellow";
									}
								}
								else
								{
									s_color = "Green";
								}
							}
						}
						catch
						{}
					}
					
				}
			}

			return s_retval;
		}

		/// <summary>
		/// A flag to be set to True or False to signal what analysis is to be fetched if there's a revision attached.
		/// </summary>
		public bool GetLastRevision
		{
			// GetDataAndDetail reads this before loading; when true it replaces the requested id
			// with the rev_analyse_id of the highest revisjon.
			get {return b_getlastrev;}
			set	{b_getlastrev = value;}
		}

		/// <summary>
		/// Marks all rows in the dataset for deletion.
		/// </summary>
		public override string DeleteData()
		{
			string s_retval = "OK";
			try 
			{
				// With no analysis row loaded, nothing is marked and "OK" is returned.
				if (ds_object.Tables["t163rcm_analyse"].Rows.Count > 0) 
				{
					// This opens a transaction on activeconn. The method itself only marks rows in
					// memory and does not commit or roll back.
					activeconn.BeginTransaction();

					//deleted, delete all other tables
					foreach (DataTable dt in ds_object.Tables)
					{
						// DataRow.Delete on an Added row removes it from the collection, so the
						// rows are taken from a separate array first. Rows loaded from the database
						// are only marked as deleted.
						foreach (DataRow dr in dt.Select())
						{
							dr.Delete();
						}
					}
				}
			}
			catch (cDBException cdbunex) 
			{
				// Messages are switched back on so the error reaches the user; the message text is
				// then returned in place of "OK".
				cUserMessage.SuppressMessages = false;
				cUserMessage.ShowMessage(cdbunex.JTMessage);
				s_retval = cdbunex.Message;
			}
			catch (Exception unex) 
			{
				cUserMessage.SuppressMessages = false;
				cUserMessage.ShowMessage(unex.Message);
				s_retval = unex.Message;
			} 
			return s_retval;
		}
		
		/// <summary>
		/// Gets information from database, with equipment and details.
		/// </summary>
		public override void GetData(string s_nodecode)
		{
			// GetData always loads the full set of child tables.
			GetDataAndDetail(s_nodecode, true);
		}

		/// <summary>
		/// Gets information from database with possibility for special handling of details.
		/// </summary>
		public void GetDataAndDetail(string s_nodecode, bool b_detail) 
		{
			// Records which table holds the object's own row.
			s_objecttablename = "t163rcm_analyse";

			string s_ok = "OK";

			cAnalysisGraphics cag = new cAnalysisGraphics(activeconn);
			try 
			{
				// A null or empty node code loads nothing and raises no message.
				if (s_nodecode != null && s_nodecode.Length > 0)                        
				{
					string s_analyse_id = s_nodecode;
					string s_vedltilt_id = null;
					// The node code is either "analyse" or "analyse-vedltilt": "120-45" gives
					// analysis 120 and vedltilt 45, while "120" gives only the analysis. A dash at
					// position 0 is not treated as a separator.
					int i_dash = s_nodecode.IndexOf("-");
					if (i_dash > 0)
					{
						s_analyse_id = s_nodecode.Substring(0, i_dash);
						s_vedltilt_id = s_nodecode.Substring(i_dash + 1);
					}
					else
					{
						s_analyse_id = s_nodecode;
					}

					long l_idcheck;
					// Both parts must parse as long before they are put into the query text.
					// "12-x" fails with a shown message and loads nothing, while "120-" leaves an
					// empty vedltilt id and is handled as a plain analysis.
					if (!long.TryParse(s_analyse_id, out l_idcheck) ||
						(s_vedltilt_id != null && s_vedltilt_id.Length > 0 && !long.TryParse(s_vedltilt_id, out l_idcheck)))
					{
						throw new cDBException("Invalid analysis id: " + s_nodecode);
					}


					string s_revision = "";


					//if last rev wanted and existing, get it
					if (b_getlastrev)
					{
						// The rows are sorted by revisjon descending, so row 0 is the newest
						// revision. Its rev_analyse_id is used by every later query, but the
						// vedltilt id from the node code stays the same.
						DataSet ds_tmp = new DataSet();

						s_ok = activeconn.GetDataSet(ref ds_tmp, 
							"rcm_revisjoner", Select_rcm_revisjoner + " where analyse_id = '" + s_analyse_id + "' order by revisjon desc");

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}
						if (ds_tmp.Tables["rcm_revisjoner"] != null &&
							ds_tmp.Tables["rcm_revisjoner"].Rows.Count > 0)
							s_analyse_id = ds_tmp.Tables["rcm_revisjoner"].Rows[0]["rev_analyse_id"].ToString();
					}

					// For one piece of equipment, the base select is rewritten into a join with
					// rcm_vedltilt, and several columns are taken from v instead of the analysis
					// row. Each Replace depends on the exact text of Select_t163rcm_analyse, and a
					// pattern that is not found changes nothing.
					if (s_vedltilt_id != null && s_vedltilt_id.Length > 0) // if attached to specific equipment
					{
						string s_qrystr = Select_t163rcm_analyse;

						// Qualifying analyse_id must happen before the from clause is rewritten;
						// in the other order the inserted "a.analyse_id" would itself become
						// "a.a.analyse_id".
						s_qrystr = s_qrystr.Replace("analyse_id", "a.analyse_id");
						s_qrystr = s_qrystr.Replace("from t163rcm_analyse", ", v.vedltilt_id as vedltilt_id "
							+ "from t163rcm_analyse a, rcm_vedltilt v where a.analyse_id = v.analyse_id");
						s_qrystr = s_qrystr.Replace(" vedltype", " v.vedltype");
						s_qrystr = s_qrystr.Replace("interv,", "v.interv,");
						s_qrystr = s_qrystr.Replace("interv_enh", "v.interv_enh");
						s_qrystr = s_qrystr.Replace("nedetid,", "v.nedetid,");
						s_qrystr = s_qrystr.Replace("nedetid_enh", "v.nedetid_enh");
						s_qrystr = s_qrystr.Replace(" avd", " v.avd");
						s_qrystr = s_qrystr.Replace(" omstendighet", " v.omstendighet");
						s_qrystr = s_qrystr.Replace("kommentar", "a.kommentar");

						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t163rcm_analyse",
							s_qrystr + " and v.analyse_id = " + s_analyse_id + " and v.vedltilt_id = " + s_vedltilt_id);
					}
					else
					{
						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t163rcm_analyse",
							Select_t163rcm_analyse + " where analyse_id = " + s_analyse_id);
					}

					if (s_ok != "OK")
					{
						throw new cDBException(s_ok);
					}

					// Details are loaded only when asked for, and the header values below are set
					// only when an analysis row came back.
					if (b_detail)                                                       // if ok and wanted, get all details
					{	
						if (ds_object.Tables["t163rcm_analyse"].Rows.Count > 0)
						{
							// ObjectVariant takes the kategori, and s_revision later decides which
							// revision query runs.
							ObjectVariant = ds_object.Tables["t163rcm_analyse"].Rows[0]["kategori"].ToString();
							s_revision = ds_object.Tables["t163rcm_analyse"].Rows[0]["revisjon"].ToString();

							string s_tmp = ds_object.Tables["t163rcm_analyse"].Rows[0]["interv"].ToString();
							if (s_tmp.Length > 0)
							{
								// The interval and its unit go through FindHours with "N" and are
								// stored as an int; an empty interv stores 0. nedetid below is
								// handled the same way.
								i_rcminterval = Convert.ToInt32(FindHours("N", 
									Convert.ToDouble(s_tmp),
									ds_object.Tables["t163rcm_analyse"].Rows[0]["interv_enh"].ToString()));
							}
							else
							{
								i_rcminterval = 0;
							}
							s_tmp = ds_object.Tables["t163rcm_analyse"].Rows[0]["nedetid"].ToString();
							if (s_tmp.Length > 0)
							{
								i_rcmnedetid = Convert.ToInt32(FindHours("N", 
									Convert.ToDouble(s_tmp),
									ds_object.Tables["t163rcm_analyse"].Rows[0]["nedetid_enh"].ToString()));
							}
							else
							{
								i_rcmnedetid = 0;
							}
						}
						
						// Every child table is filled into ds_object under its own table name with
						// the same id. Each call stops the load at the first failure, so later
						// tables may be missing after an error.
						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t164rcm_kostnader",
							Select_t164rcm_kostnader + " where analyse_id = " + s_analyse_id);

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}
                  
						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t165rcm_kost_rader",
							Select_t165rcm_kost_rader + " where analyse_id = " + s_analyse_id);

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						// The risikopar order matters to RCMHighestRisk, which keeps the first row
						// among equal risks.
						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t166rcm_risiko",
							Select_t166rcm_risiko + " where analyse_id = " + s_analyse_id + " order by risikopar");

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t167rcm_beslutn",
							Select_t167rcm_beslutn + " where analyse_id = " + s_analyse_id + " order by analyse_id, nr");

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t168rcm_jobb",
							oRelTables.Select_t168rcm_jobb_job(" and r.analyse_id = " + s_analyse_id));

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"rcm_vedltilt",
							Select_rcm_vedltilt + " where analyse_id = " + s_analyse_id);

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}
				
						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"rel_rcm_objekt",
							oRelTables.Select_rel_rcm_objekt + " where analyse_id = " + s_analyse_id);

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						s_ok = activeconn.GetDataSet(
							ref ds_object,
							"t185rcm_resdeler",
							Select_t185rcm_resdeler + " where analyse_id = " + s_analyse_id);

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						s_ok = activeconn.GetDataSet( // add edit history
							ref ds_object,
							"analysehistorikk",
							Select_analysehistorikk + " where analyse_id = " + s_analyse_id);

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						// Images and documents use the same select and are split into two tables
						// by reltype.
						s_ok = activeconn.GetDataSet( // add images for rcm
							ref ds_object,
							"objekt_rel_i",
							oRelTables.Select_objekt_rel + " where objectid1 = " + s_analyse_id + " and reltype = 'ANA_IMAGE'");

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						s_ok = activeconn.GetDataSet(// add documents for rcm
							ref ds_object,
							"objekt_rel_d",
							oRelTables.Select_objekt_rel + " where objectid1 = " + s_analyse_id + " and reltype = 'ANA_DOC'");

						if (s_ok != "OK")
						{
							throw new cDBException(s_ok);
						}

						// For revisjon "0" the revisions are fetched by this analyse_id. Otherwise
						// they are fetched through the analyse_id of any rcm_revisjoner row whose
						// rev_analyse_id is this id.
						if (s_revision == "0")                              //always get other versions if it's the first
						{
							s_ok = activeconn.GetDataSet(
								ref ds_object,
								"rcm_revisjoner",
								Select_rcm_revisjoner + " where analyse_id = " + s_analyse_id);

							if (s_ok != "OK")
							{
								throw new cDBException(s_ok);
							}
						}
						else
						{
							s_ok = activeconn.GetDataSet(
								ref ds_object,
								"rcm_revisjoner",
								Select_rcm_revisjoner + " where analyse_id in (select analyse_id from rcm_revisjoner where rev_analyse_id = " + s_analyse_id + ")");

							if (s_ok != "OK")
							{
								throw new cDBException(s_ok);
							}
						}

					}
            
				}
			}
			catch (cDBException unex) 
			{
				// Errors are shown and not rethrown, so ds_object may be left partly filled.
				cUserMessage.ShowMessage(unex.JTMessage);
			}
			catch (Exception unex) 
			{
				cUserMessage.ShowMessage(unex.Message);
			} 
			finally
			{
				// The graphics helper is disposed whether or not loading succeeded.
				cag.Dispose();
			}
		}

		/// <summary>
		/// Updates rel between job and analysis for task deleting, changing and editing.
		/// </summary>
		public void UpdateJSRel()
		{
			string s_ok = "OK";
			try
			{
				// Reading Rows[0] throws when no analysis is loaded, and the general catch below
				// shows that to the user.
				string s_analyse_id = ds_object.Tables["t163rcm_analyse"].Rows[0]["analyse_id"].ToString();
				// Rows.Clear removes the rows without marking them deleted, so no delete reaches
				// the database, and only the rows the query returns are present afterwards.
				ds_object.Tables["t168rcm_jobb"].Rows.Clear();

				s_ok = activeconn.GetDataSet(ref ds_object,"t168rcm_jobb", 
					oRelTables.Select_t168rcm_jobb_job(" and r.analyse_id = " + s_analyse_id)); 
				if (s_ok != "OK") 
				{
					throw new cDBException(s_ok);
				}
			}
			catch (cDBException unex) 
			{
				cUserMessage.ShowMessage(unex.JTMessage);
			}
			catch (Exception unex) 
			{
				cUserMessage.ShowMessage(unex.Message);
			} 
		}

		/// <summary>
		/// Sets relations between analysis and vedlikeholdsobjects.
		/// </summary>
		public void AddEquipRel(cNodeType jtnode)
		{
			// The new row is Added and needs an analysis row at index 0. The same node can be
			// added twice, which gives two rows.
			DataRow newRow = ds_object.Tables["rel_rcm_objekt"].NewRow();
			newRow["analyse_id"] = ds_object.Tables["t163rcm_analyse"].Rows[0]["analyse_id"];
			newRow["objectid"] = jtnode.NodeCode;
			newRow["obj_kategori"] = jtnode.ObjectCategory;
			
			ds_object.Tables["rel_rcm_objekt"].Rows.Add(newRow);
		}

		/// <summary>
		/// Used when unbound equipment is to be added to a analysis.
		/// </summary>
		public string OtherEquipRel() 
		{
			string s_retval = "";
			if (ds_object.Tables["rel_rcm_objekt"].Rows.Count > 0)
			{
				foreach (DataRow dr in ds_object.Tables["rel_rcm_objekt"].Rows)
				{
					// Only rows with obj_kategori "U" are included, each looked up through
					// activeconn. Two such rows give "code1;code2".
					if (dr["obj_kategori"].ToString() == "U")
					{
						if (s_retval.Length > 0)
						{
							s_retval += ";";
						}

						s_retval += cCommonSQL.CreateFullEquipmentcode(
							cCommonSQL.EquipmentCode(activeconn, dr["objectid"].ToString()));
					}
				}
			}
			return s_retval;
		}

		public static string DefaultRCMType
		{
			get
			{
				// The parameter is read once and kept in a static field shared by all instances; a
				// null result is not kept, so the next get reads it again.
				if (defaultRCMType == null)
				{
					defaultRCMType = NordeNia.cStartData.GetJTParameter("DefaultRCMType");
				}
				return defaultRCMType;
			}
		}

		/// <summary>
		/// Creates a new analysis in the dataset, RCM or FEMCA.
		/// </summary>
		public void NewAnalysisObject(int nParent, string scat, string sfromcat, string s_objtype) 
		{
			try {
				DataRow newRow = ds_object.Tables["t163rcm_analyse"].NewRow();
				// nParent 0 means no parent. A nonzero id goes to parent_objectid for "OBJEKTER"
				// and to objid for "UTSTYR", and is ignored for any other type.
				if (nParent != 0)
				{
					if (s_objtype == "OBJEKTER")
					{
						newRow["parent_objectid"] = nParent;
					}
					else if (s_objtype == "UTSTYR")
					{
						newRow["objid"] = nParent;
					}
				}
				newRow["kategori"] = scat;
				// Only RCM analyses get the default analysetype, and only when the parameter is
				// not empty.
				if (scat == "RCM" && DefaultRCMType.Length > 0)
				{
					newRow["analysetype"] = DefaultRCMType;
				}
				
				ds_object.Tables["t163rcm_analyse"].Rows.Add(newRow);

			}
			catch (cDBException dbunex) 
			{
				// Only cDBException is caught here; any other exception reaches the caller, and
				// the row is then not added.
				cUserMessage.ShowMessage(dbunex.JTMessage);
			}
		}

		/// <summary>
		/// Gets the type of a job.
		/// </summary>
		public string JobType(string s_vedltype)
		{
			string s_ok = "OK";
			string s_tmp = "";
			try 
			{
				if (ds_object.Tables["t163rcm_analyse"].Rows.Count > 0) 
				{
					
					// A null vedltype is looked up as an empty code, and quotes are doubled before
					// the value is put into the text. With no analysis loaded, "" is returned
					// without a query.
					s_ok = activeconn.GetText("select type from t174rcm_koder where kodetype = 'B' and kode = '" + (s_vedltype ?? "").Replace("'", "''") + "'", ref s_tmp);

					if (s_ok != "OK") 
					{
						throw new cDBException(s_ok);
					}

				}
				
			}
			catch (cDBException unex) 
			{
				cUserMessage.ShowMessage(unex.JTMessage);
			}
			catch (Exception unex) 
			{
				cUserMessage.ShowMessage(unex.Message);
			} 
			return s_tmp;
		}

		/// <summary>
		/// Determines what fields have been changed and sets this to the analysishistory datarow.
		/// </summary>
		private void SetAnalysisHistory() 
		{
			
			// Every column except the six free-text ones is compared between its Original and
			// Current values. A row in the Added state has no Original version, so the read throws
			// and the bare catch leaves historikk unchanged.
			try {
				//use all fileds without some fieldnames
				string s_new = ds_object.Tables["t163rcm_analyse"].Rows[0]["historikk"].ToString();
				foreach (DataColumn dc in ds_object.Tables["t163rcm_analyse"].Columns)
				{
					if (dc.ColumnName.ToLower() != "kommentar" &&
						dc.ColumnName.ToLower() != "vedltekst" &&
						dc.ColumnName.ToLower() != "rcm_erfaring" &&
						dc.ColumnName.ToLower() != "rcm_anb" &&
						dc.ColumnName.ToLower() != "rcm_innf" &&
						dc.ColumnName.ToLower() != "rcm_spm" &&
						ds_object.Tables["t163rcm_analyse"].Rows[0][dc.ColumnName, DataRowVersion.Original].ToString() 
						!= ds_object.Tables["t163rcm_analyse"].Rows[0][dc.ColumnName].ToString())
					{
						// Each change is appended on a new line, for example "revisjon changed
						// from 1 to 2".
						s_new = s_new + "\r\n" + dc.ColumnName + " changed from " + 
							ds_object.Tables["t163rcm_analyse"].Rows[0][dc.ColumnName, DataRowVersion.Original].ToString() +
							" to " + 
							ds_object.Tables["t163rcm_analyse"].Rows[0][dc.ColumnName].ToString();
					}
				}

				//store edits in the history column
				ds_object.Tables["t163rcm_analyse"].Rows[0]["historikk"] = s_new;
				// EndEdit closes any pending edit on the row after historikk is written.
				ds_object.Tables["t163rcm_analyse"].Rows[0].EndEdit();
			}
			catch (cDBException) 
			{
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies the current analysis to a new analysis.
		/// </summary>
		public string CopyAnalysis(string s_newequipid, string s_newparent) 
		{
			ArrayList al_pars = new ArrayList();
			string s_newanalyseid = "";
			// Delegates to the full overload with "0" and four true flags; the parameter list and
			// new id it fills are dropped, and only its returned string is passed back.
			return CopyAnalysis(ref al_pars, ref s_newanalyseid, "0", s_newequipid, s_newparent, true, true, true, true);
		}
	}

}
