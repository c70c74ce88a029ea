/*
 * Drives a work-order form. UpdateAgressoField hides the plain text box txb_altjobb and puts one
 * of two editors over it: a lookup (com_altjobb) or an MRU edit (mru_altjobb). Each editor is
 * built once, when first needed, and is bound to ALTJOBB_K of the form's table. The choice turns
 * on the table name and the row's jobbspes_k code. The constructor acts only when the exact type
 * is cJobForm: it creates or loads the record, applies the job event, and builds the detail panel,
 * disposing the form on failure.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Windows.Forms.ComponentModel;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTImageRes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace SeldaNex
{
	public class cJobForm: cForm
	{
		protected cJTTextEdit txb_altjobb;
		protected cJTLookUpEdit com_altjobb;
		protected cJTMRUEdit mru_altjobb;
		protected cJTMemoEdit txb_forrige;

		protected void GetPreviousExecutionText()
		{
			// The cast throws if dbval_object is not a cJob.
			string execution_text = ((cJob)dbval_object).GetPreviousExecutionText();
			txb_forrige.EditValue = execution_text;
		}

		protected void UpdateAgressoField()
		{
			// The whole method does nothing on forms without this text box.
			if (txb_altjobb != null)
			{
				// The first flag selects the MRU editor instead of the lookup; the second makes
				// whichever editor is shown read-only.
				bool bt24jobb_historikk = false;
				bool bt24jobb_historikk_open = false;
				if (dbval_object.ObjectFound)

				{
					// This reads the first row, so it relies on ObjectFound meaning the table has
					// a row.
					string jspes = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["jobbspes_k"].ToString();
					// For any other table, both flags stay false, so the editable lookup is used.
					if (FormObjectTableName.ToLower() == "t24jobb_historikk")
					{
						// For example, jobbspes_k "++" selects the MRU editor. Any other code with
						// an executed status_k keeps the lookup but makes it read-only.
						if (jspes == "++" || jspes == "**" || jspes == "§*" || jspes == "§?")
							bt24jobb_historikk = true;
						else
							if (cJob.IsExecutedStatus(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["status_k"].ToString())) bt24jobb_historikk_open = true;
					}
				}

				// Make sure lookup-control is loaded
				if ((com_altjobb==null && !bt24jobb_historikk) || (mru_altjobb==null & bt24jobb_historikk))
				{
					// Find agresso omr for the xjob equip
					string SQL_EL_SQL = "omr.nivaa = 1 and omr.k1 = uts.k1";
					// Picks the equipment level whose keys must match the ancestor area. For
					// example, NoOfEquipLevels 7 gives "2", which matches k1 and k2 at level 2.
					// Results outside 1–5, and plans other than EBL, keep the level-1 default.
					if (cStartData.CodePlanName == "EBL")
						switch ((cStartData.NoOfEquipLevels - 5).ToString())
						{
							case ("1"):
								SQL_EL_SQL = "omr.nivaa = 1 and omr.k1 = uts.k1";
								break;
							case ("2"):
								SQL_EL_SQL = "omr.nivaa = 2 and omr.k1 = uts.k1 and omr.k2 = uts.k2";
								break;
							case ("3"):
								SQL_EL_SQL = "omr.nivaa = 3 and omr.k1 = uts.k1 and omr.k2 = uts.k2 and omr.k3 = uts.k3";
								break;
							case ("4"):
								SQL_EL_SQL = "omr.nivaa = 4 and omr.k1 = uts.k1 and omr.k2 = uts.k2 and omr.k3 = uts.k3 and omr.k4 = uts.k4";
								break;
							case ("5"):
								SQL_EL_SQL = "omr.nivaa = 5 and omr.k1 = uts.k1 and omr.k2 = uts.k2 and omr.k3 = uts.k3 and omr.k4 = uts.k4 and omr.k5 = uts.k5";
								break;
						}
						 
					if (com_altjobb == null && !bt24jobb_historikk)
					{
						// Returns kode, a description in the user's language and a combined "kode
						// - description" text. The query carries an {objectid} placeholder, and
						// UpdateData later receives the row's objid.
						com_altjobb = new cJTLookUpEdit(formactiveconn, "select o.kode kode, o.beskrivelse_" + cStartData.LangSuffix + " beskrivelse, o.kode || ' - ' || o.beskrivelse_" + cStartData.LangSuffix + " visning from " +
						"kobl_arbordr_omr k, t228arbeidsordre o " +
						"where k.agresso_arbordrenr = o.kode and o.status = 'A' " +
						"and k.objectid in (select omr.objid from utstyr uts, utstyr omr where uts.objid = {objectid} and " + SQL_EL_SQL + ") order by 1");
						// Sits exactly over the text box, and stays hidden until the branch below
						// shows it.
						com_altjobb.Location = txb_altjobb.Location;
						com_altjobb.Size = txb_altjobb.Size;
						com_altjobb.Properties.ReadOnly = bt24jobb_historikk_open;
						com_altjobb.Visible = false;

						com_altjobb.Properties.DisplayMember = "VISNING";
						// Hides the description column, so the dropdown shows the code and the
						// combined text.
						com_altjobb.Properties.Columns[1].Visible = false;
						txb_altjobb.Parent.Controls.Add(com_altjobb);
					}

					if (mru_altjobb == null & bt24jobb_historikk)
					{
						// Uses the same filter as the lookup but returns only the code.
						mru_altjobb = new cJTMRUEdit(formactiveconn, "select o.kode from " +
						"kobl_arbordr_omr k, t228arbeidsordre o " +
						"where k.agresso_arbordrenr = o.kode and o.status = 'A' " +
						"and k.objectid in (select omr.objid from utstyr uts, utstyr omr where uts.objid = {objectid} and " + SQL_EL_SQL + ") order by 1");
						mru_altjobb.Location = txb_altjobb.Location;
						mru_altjobb.Size = txb_altjobb.Size;
						mru_altjobb.Properties.ReadOnly = bt24jobb_historikk_open;
						mru_altjobb.Visible = false;

						txb_altjobb.Parent.Controls.Add(mru_altjobb);
					}
				}

				((cJTLabel)GetControl("LABEL_ALTJOBB_K")).Text = cJTApplicationText.GetUserMessage("AGRESSOARBORDRE")+":";

				// Each branch has already created the editor it shows, so that editor is not null
				// here.
				if (bt24jobb_historikk == true)
				{
					txb_altjobb.Visible = false;
					// Clearing bindings before Add lets repeated calls work; binding EditValue
					// twice on one control would throw.
					txb_altjobb.DataBindings.Clear();

					if (com_altjobb != null)
					{
						com_altjobb.Visible = false;
						com_altjobb.DataBindings.Clear();
					}

					mru_altjobb.Visible = true;
					mru_altjobb.DataBindings.Clear();
					mru_altjobb.DataBindings.Add("EditValue", dbval_object.DSObject, FormObjectTableName.ToLower() + ".ALTJOBB_K");
					mru_altjobb.DynamicUpdate = true;
					mru_altjobb.UpdateData(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["objid"].ToString());
					mru_altjobb.Properties.ReadOnly = bt24jobb_historikk_open;
				}
				else
				{
					txb_altjobb.Visible = false;
					txb_altjobb.DataBindings.Clear();

					if (mru_altjobb!=null)
					{
						mru_altjobb.Visible = false;
						mru_altjobb.DataBindings.Clear();
					}

					com_altjobb.Visible = true;
					com_altjobb.DataBindings.Clear();
					com_altjobb.DataBindings.Add("EditValue", dbval_object.DSObject, FormObjectTableName.ToLower() + ".ALTJOBB_K");
					com_altjobb.UpdateData(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["objid"].ToString());
					com_altjobb.Properties.ReadOnly = bt24jobb_historikk_open;
				}

			}
		}

		public cJobForm() { }

		public cJobForm(cDBConn conn, cNodeType jtnode, string s_category, string s_jobevent)
			: base(conn, jtnode, s_category, s_jobevent)
		{
			// A work order form gets its record and panel here; cJobSpecificationForm does its
			// own after this constructor.
			if (GetType() != typeof(cJobForm) || IsDisposed)
			{
				return;
			}
			try
			{
				// A null event, or one shorter than three characters, throws here and ends in the
				// general catch, which disposes the form. "New_WorkOrder" creates a record, while
				// "Get_WorkOrderAndExecute" loads one.
				if (s_jobevent.Substring(0, 3) == "New")
				{
					NewData(FormCategory, FormObjectID);
				}
				else if (s_jobevent.Substring(0, 3) == "Get")
				{
					if (!GetData(FormObjectID))
					{
						throw new Exception("DataNotFound");
					}
				}
				// The event's status change (New_WorkOrder, Get_WorkOrderAndExecute, ...) is made on
				// the loaded row, as cJob does for an event, and stored when the form is saved.
				if (s_jobevent != "Get")
				{
					string s_ret = ((cJob)dbval_object).JobEvent(s_jobevent);
					if (s_ret != "OK")
					{
						throw new Exception(s_ret);
					}
				}
				if (!SetDetPanel())
				{
					// The form is disposed when the detail panel cannot be built.
					Dispose();
				}
			}
			catch (cDBException dbex)
			{
				// A database error is shown, but the form is left undisposed.
				JTUserMessage.cUserMessage.ShowMessage(dbex.JTMessage);
			}
			catch (Exception ex)
			{
				// A refused event (NotValidEvent) has shown its own message.
				if (ex.Message == "DataNotFound" || ex.Message == "NotValidEvent")
				{
					Dispose();
				}
				else
				{
					JTUserMessage.cUserMessage.ExceptionHandling(ex);
					Dispose();
				}
			}
		}

		protected override bool SetDetPanel()
		{
			bool b_ok = base.SetDetPanel();
			// Subclasses get the panel built but place it themselves.
			if (b_ok && GetType() == typeof(cJobForm))
			{
				Controls.Add(pan_detpanel);
			}
			return b_ok;
		}
	}
}
