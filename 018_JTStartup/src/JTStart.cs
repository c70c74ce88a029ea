/*
 * Starts the desktop runtime and returns the first form to run. StartDravoRia loads settings from
 * the ini file and the command line into cStartData, logs on to the database through
 * LogOnToDatabase, checks the start data and then asks GetFormType for a window based on
 * cStartData.JTAppType. LogOnToDatabase chooses a logon mode, and in the user/password mode it
 * asks GetLogin for credentials from arguments, stored start data or the logon dialog. The static
 * credential fields carry values between these calls, and StartDravoRia clears them before it
 * retries a failed logon with the dialog forced. SetJTArgs can parse a parameter file named by the
 * first argument, and StopDravoRia closes the shared connection at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

using SeldaNex;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTReports;
using JTUserMessage;
using JTImageRes;

namespace JTStartup
{
	/// <summary>
	/// Start Dravoria runtime with selection of start form and login options.
	/// </summary>
	public class JTStart
	{
		//Klassevariabler
		private static string s_username;
		/// <summary>
		/// These static credential fields live for the whole process and are shared by GetLogin,
		/// LogOnToDatabase and StartDravoRia. Because they keep their values between calls,
		/// StartDravoRia sets them to null before each retry so that GetLogin sees no user and
		/// falls through to the logon dialog.
		/// </summary>
		private static string s_password;
		private static string s_database;
		private static bool b_remotingreg;

		//Klassekonstruktør
		public JTStart()
		{
		}
		
		/// <summary>
		/// Looks the name up in the parsed argument table cStartData.JTArgs. A key that is absent
		/// gives an empty string rather than null, so callers that test only for null still go on
		/// with an empty value.
		/// </summary>
		private static string GetArg(string s_argname)
		{
			if (cStartData.JTArgs.ContainsKey(s_argname))
				{
					return cStartData.JTArgs[s_argname].ToString();
				}
				else
				{
					return "";
				}
		}
		/// <summary>
		/// Scans the raw argument array for an entry that starts with the name and returns the text
		/// after the name and one separator character, so "objectid=42" with "objectid" gives "42".
		/// If several entries match, the last one wins; with no match, or an empty array, the
		/// result is null.
		/// </summary>
		private static string GetArgOld(string[] args,  string s_argname)
		{
			string s_val=null;
			if (args.Length !=0)
			{
				for (int i=0;i<args.Length;i++)
				{
					if (args[i] != null && args[i].Length >= s_argname.Length && args[i].Substring(0, s_argname.Length) == s_argname)
					{
						s_val = args[i].Substring(s_argname.Length + 1);
					}
				}
			}
			return s_val;
		}

		//Dobler apostrofer slik at en tekstverdi kan stå i en SQL-streng
		private static string SqlText(string value)
		{
			// A null value comes back as null, so the caller's string concatenation puts nothing
			// between the quotes.
			if (value == null)
			{
				return value;
			}
			// Doubling each apostrophe keeps the value inside its quoted SQL literal: "A'B"
			// becomes "A''B", which the database reads back as A'B.
			return value.Replace("'", "''");
		}

		//Slipper bare gjennom tallverdier i en SQL-streng
		private static string SqlNumber(string value)
		{
			long number;
			// Surrounding spaces are trimmed before parsing and in the result, so " 42 " becomes
			// "42". Text that is not a whole number, such as "12a", and null both become the SQL
			// word NULL, and a condition like "objid = NULL" then matches no row.
			if (value != null && long.TryParse(value.Trim(), out number))
			{
				return value.Trim();
			}
			return "NULL";
		}

		/// <summary>
		/// Fills the static credential fields and cStartData.JTUser, JTPwd and JTDBName, and
		/// returns 1 when credentials are ready, -1 when the user cancels the dialog and 0
		/// otherwise. Unless s_logon is "Yes" it first tries the "login" argument, then the
		/// Username/Password/DatabaseAlias arguments, then the values already in cStartData. The
		/// dialog opens only when the user name or password is still null after those steps.
		/// </summary>
		public static int GetLogin(string s_logon)
		{
			int i_loginok=0;
			if (s_logon != "Yes")
			{
				string s_temp=null;
				// The "login" argument carries user, password and database in one value in the
				// form user/password@database.
				if (cStartData.JTArgs.ContainsKey("login"))
				{
					s_temp = cStartData.JTArgs["login"].ToString(); 
				}
				if (s_temp != null )
				{
					int i_slash =  s_temp.IndexOf("/");
					int i_at =  s_temp.IndexOf("@");
					// Both separators must come after the first character. For example,
					// "USER1/pw1@DB1" gives slash index 5 and at index 9, so the user is "USER1",
					// the password is Substring(6, 3) = "pw1" and the database is "DB1".
					if (i_slash > 0 && i_at > 0)
					{
						s_username = s_temp.Substring(0,i_slash);
						s_password = s_temp.Substring(i_slash + 1,i_at - (i_slash +1));
						s_database = s_temp.Substring(i_at + 1);
					}
					// These lines run even when the login value did not parse, so cStartData is
					// set to whatever the static fields already held and the result is still 1.
					cStartData.JTUser = s_username;
					cStartData.JTPwd= s_password;
					cStartData.JTDBName = s_database;
					i_loginok = 1;
				}

				// Setting 1 here is undone by the block below, which sets 0 again if user or
				// password is still null after the fallbacks.
				if (s_username == null || s_password == null)
				{
					i_loginok = 1;
					// The separate arguments are used only when all three keys are present; if one
					// is missing, none of them is taken.
					if (cStartData.JTArgs.ContainsKey("Username") && cStartData.JTArgs.ContainsKey("Password") && cStartData.JTArgs.ContainsKey("DatabaseAlias"))
					{
						s_username = cStartData.JTArgs["Username"].ToString();
						s_password = cStartData.JTArgs["Password"].ToString();
						s_database = cStartData.JTArgs["DatabaseAlias"].ToString();
						cStartData.JTUser = s_username;
						cStartData.JTPwd= s_password;
						cStartData.JTDBName = s_database;
					}
					// As a last source the values already stored in cStartData are used, which may
					// themselves be null and so lead on to the dialog.
					if (s_username == null || s_password == null)
					{
						s_username = cStartData.JTUser;
						s_password = cStartData.JTPwd;
						s_database = cStartData.JTDBName;
					}
				}
			}

			//Hvis login er Yes eller ikke angitt i setup eller kommandolinja
			if (s_username == null || s_password == null)
			{
				i_loginok = 0;
				// Each of the two arguments that is given fills its field of the dialog; one not
				// given leaves its field as it was.
				if (cStartData.JTArgs.ContainsKey("Username"))
				{ 
					cStartData.JTUser = cStartData.JTArgs["Username"].ToString(); 
				} 
				if (cStartData.JTArgs.ContainsKey("DatabaseAlias"))
				{ 
					cStartData.JTDBName = cStartData.JTArgs["DatabaseAlias"].ToString(); 
				} 

				// The dialog is modal and, when its result is OK, supplies the user, password and
				// database that later build the connection.
				cLogOn LogInForm = new cLogOn();
				System.Windows.Forms.DialogResult res = LogInForm.ShowDialog();
				if (res == System.Windows.Forms.DialogResult.OK)
				{
					i_loginok = 1;
					// Only the user name is upper-cased; the password and the database name are
					// kept exactly as typed.
					s_username = LogInForm.Username.ToUpper();
					s_password = LogInForm.Password;
					s_database = LogInForm.Database;
					cStartData.JTUser = s_username;
					cStartData.JTPwd= s_password;
					cStartData.JTDBName = s_database;
				}
				else if (res == System.Windows.Forms.DialogResult.Cancel)
				{
					// Cancel gives -1, which LogOnToDatabase turns into "Cancel" so that
					// StartDravoRia stops without retrying. Any other dialog result leaves 0.
					i_loginok = -1;
				}
				// The dialog's values have already been copied into the static fields and
				// cStartData, so it can be disposed here.
				LogInForm.Dispose();
				LogInForm = null;
			}
			return i_loginok;
		}

		/// <summary>
		/// Picks what to open for cStartData.JTAppType through one long if/else chain and returns
		/// the form to run, or null. Some branches only perform an action, such as printing,
		/// showing a document or running an event, and leave the result null. Argument values come
		/// from GetArg, and most branches use the shared connection cActiveConn.ActiveConn. Any
		/// exception thrown inside, including the ones thrown on purpose for an invalid equipment
		/// id, is shown to the user, and null is returned.
		/// </summary>
		public static System.Windows.Forms.Form GetFormType()
		{
			Form frm = null;
			try
			{
				// These are the default icon and title, and later branches overwrite them where
				// the window needs its own.
				cStartData.JTFormIcon = "Park";
				cStartData.JTFormTitle = cStartData.JTAppMainName;
				// Both application type names open the same main form in FENRIVIO mode.
				if (cStartData.JTAppType == "JTFDVBasisR" || cStartData.JTAppType == "FENRIVIO")
				{
					frm = new GARDETOMain("FENRIVIO", true, true);
				}
				else if (cStartData.JTAppType == "JTDashboard")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("JTKPI");
					// The dashboard is the same FENRIVIO main form with its navigator hidden and a
					// KPI title.
					GARDETOMain dashBoardForm = new GARDETOMain("FENRIVIO", true, true);
					dashBoardForm.HideNavigator();
					frm = dashBoardForm;
				}

				else if (cStartData.JTAppType == "JTEiendom")
				{
					frm = new GARDETOMain("JTEiendom", true, true);
				}
				else if (cStartData.JTAppType == "JTRCM")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("JTAnalyse");
					frm = new GARDETOMain("JTRCM", true, true);
				}
				else if (cStartData.JTAppType == "FentaFen")
				{
					cStartData.JTFormTitle = "GARDETO Park";
					frm = new GARDETOMain("FentaFen", true, true);
				}
				else if (cStartData.JTAppType == "GARDETOEiendom")
				{
					cStartData.JTFormTitle = "GARDETO Eiendom";
					frm = new GARDETOMain("GARDETOEiendom", true, true);
				}
				else if (cStartData.JTAppType == "JTMyPageSetup")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("JTMyPage");
					frm = new GARDETOMain("JTMyPageSetup", true, true);
				}
				else if (cStartData.JTAppType == "JTMaledata")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("JTMaledata");
					frm = new GARDETOMain("JTMaledata", true, true);
				}
				else if (cStartData.JTAppType == "PrintMyDay")
				{
					// Printing runs the PrintToDay event directly and opens no form, so the caller
					// has nothing to run.
					cJTEvent evt = new cJTEvent(cActiveConn.ActiveConn);
					evt.PerformEvent("PrintToDay");
					frm = null;
				}
				else if (cStartData.JTAppType == "JTPrintObject")
				{
					// The object's data row becomes one cNodeType in a list, and a detail report
					// form is built from it in preview mode. That report form is not returned, so
					// frm stays null.
					string s_objectid= GetArg("objectid");
					if (s_objectid != null)
					{
						System.Data.DataRow dRow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref dRow, true, "");
						WELDEBEX.cNodeType node = new cNodeType(cActiveConn.ActiveConn, dRow, dRow.Table.TableName);
						System.Collections.ArrayList nodes = new System.Collections.ArrayList(); //This needs to be an arraylist of cNodeType
						nodes.Add(node);
						new cJTDetailReportForm(cActiveConn.ActiveConn, nodes, "PreviewDialog", false);
						frm = null;
					}
				}

				else if (cStartData.JTAppType == "JTOppslag")
				{
					frm = new cJTLinkToSharePoint(cActiveConn.ActiveConn, GetArg("jtdokpath")); //Viser koblingen til sharepoint for dokumenter i DravoRia.
				}
				else if (cStartData.JTAppType == "AddToJTDiary")
				{
					cNodeType nodeobj = new cNodeType();
					nodeobj.NodeEvent = "ShowEditList_MOTTAK";
					nodeobj.ObjectCategory = "MOTTAK";

					GARDETOMain MainForm = new GARDETOMain("ListEdit", false, true);
					MainForm.UpdateList(nodeobj);
					frm = MainForm;
				}

				else if (cStartData.JTAppType == "ShowMyWorkOrders")
				{
					DataSet ds = new DataSet();
					// Takes the stored query row with this fixed index from brukersporringer. If
					// no row matches, no list is opened and frm stays null.
					cActiveConn.ActiveConn.GetDataSet(ref ds, "brukersporringer", "select * from brukersporringer where indeks = 814");
					if (ds.Tables[0].Rows.Count > 0)
					{
						DataRow EventRow = ds.Tables[0].Rows[0];
						cNodeType node =  new cNodeType(cActiveConn.ActiveConn, EventRow, EventRow.Table.TableName);

						GARDETOMain MainForm = new GARDETOMain("List", true, true);
						MainForm.UpdateList(node);
						frm = MainForm;
					}
				}

				else if (cStartData.JTAppType == "JTIDAOppslag")
				{
					string s_objid = GetArg("IDAObjid");
					// The lookup returns the document's object category, or null when no external
					// document matches the id, in which case no window is opened.
					string objcat = cDocument.CheckExistingExternalDocument(cActiveConn.ActiveConn, s_objid);
					if (objcat != null)
					{
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, objcat, "DOC", "D", "Get"); //GetExternalDocument
						// A window that is already disposed once its constructor returns is not
						// handed back, and frm stays null. The same check follows every
						// cObjectWindow and list form built below.
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
				}

				else if (cStartData.JTAppType == "NyttKvittSkjema")
				{
					string s_skjemakat= GetArg("skjemakat");
					string s_objid= GetArg("objid");
					string s_objectid= GetArg("objectid");
					string s_objcat= GetArg("objcat");
					// Missing ids default to "0" and a missing object category defaults to "U", so
					// the new-form window always gets values to work with.
					if (s_objid == null || s_objid.Length ==0){ s_objid = "0"; } 
					if (s_objectid == null || s_objectid.Length ==0){ s_objectid = "0"; } 
					if (s_objcat == null || s_objcat.Length ==0){ s_objcat = "U"; } 

					// The node tells the window which form type, object and category the new form
					// belongs to; its category is fixed to KVSKJ.
					cNodeType objectnode = new cNodeType();
					objectnode.NodeCode = s_objid;
					objectnode.ObjectCatType = s_skjemakat;
					objectnode.NodeProperty1 = s_objid;
					objectnode.NodeProperty2 = s_objectid;
					objectnode.NodeProperty3 = s_objcat; //Kategori fra utstyr eller objekter
					objectnode.ObjectCategory = "KVSKJ";

					cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, objectnode, "New_RepForm");
					if (objfrm.IsDisposed == false)
					{
						frm = objfrm;
					}

				}
				else if (cStartData.JTAppType == "DortaZaDBUpdate")
				{
					frm = new cDortaZaDBUpdateForm();
				}
				else if (cStartData.JTAppType == "JTMedia" || cStartData.JTAppType == "JTMediaS")
				{
					// Both media application types need select privilege on media; without it the
					// user sees NOTPRIV and nothing opens.
					if (cStartData.CheckSelectPriv("media"))
					{
						frm = new GARDETOMain(cStartData.JTAppType, true, true);
					}
					else
					{
						cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
						frm = null;
					}
				}
				else if (cStartData.JTAppType == "JTShowImage")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("LabelImageDB2");
					cStartData.JTFormIcon = "BildeDBForm";
					string s_objectid= GetArg("objectid");
					if (s_objectid != null)
					{
						// With the viewer setting on, ShowImage displays the image itself and
						// reports the object's category. Only an image series, BILDESERIE, also
						// opens cShowPicture. Without the setting, cShowPicture is always used.
						if (cStartData.ShowWindowsPictureViewer)
						{
							string s_category = "";
							NordeNia.cShowDocument.ShowImage(cActiveConn.ActiveConn, s_objectid, ref s_category);
							//Hvis det er en bildeserie, skal den vises i cShowPicture
							if (s_category == "BILDESERIE")
							{
								frm = new cShowPicture(cActiveConn.ActiveConn, s_objectid);
							}
						}
						else
						{
							frm = new cShowPicture(cActiveConn.ActiveConn, s_objectid);
						}
					}
				} 
				else if (cStartData.JTAppType == "JTShowDocument")
				{
					string s_objectid= GetArg("objectid");
					if (s_objectid != null)
					{
						NordeNia.cShowDocument.ShowDocObject(cActiveConn.ActiveConn, s_objectid);
					}
				}
				else if (cStartData.JTAppType == "JTViewWO")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("MWorkOrder");
					string s_objectid= GetArg("objectid");
					if (s_objectid != null)
					{
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "WORKORDER", "J", "Get");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
				}
				else if (cStartData.JTAppType == "JTViewObject")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("Properties");
					string s_objectid = GetArg("objectid");
					string kategori = GetArg("variant");
					string kategori2 = GetArg("variant2");
					if (s_objectid != null)
					{
						DataRow ObjectRow = null;
						cNodeType node = null;

						// The node is built from the object's data row; if no row comes back, the
						// NOOBJECT message is shown instead of a window.
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref ObjectRow, true, "");

						if (ObjectRow != null)
						{
							node = new cNodeType(cActiveConn.ActiveConn, ObjectRow, ObjectRow.Table.TableName);
						}

						//Sjekke om kategori er angitt
						//Det er viktig her at følgende kategorier gir dialogen på riktig måte
						//DOKUMENTKAT kategori=DOK kategori2=objektkategori
						//UTSKRIFTKAT kategori=UTSK kategori2=objektkategori
						//SPORINGSLOGGKAT kategori=SPORK kategori2=objektkategori
						if (node != null)
						{
							// Non-empty "variant" and "variant2" arguments override the categories
							// the node got from its row, which selects the special dialogs listed
							// above. Empty arguments leave the row's values.
							if (kategori.Length > 0)
							{
								node.ObjectCatType = kategori;
							}
							if (kategori2.Length > 0)
							{
								node.ObjectCatType2 = kategori2;
							}
						}

						if (node != null)
						{ 
							cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, node, "Get");
							if (objfrm.IsDisposed == false)
							{
								frm = objfrm;
							}
						}
						else
						{
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOOBJECT"));
						}
					}
				}
				else if (cStartData.JTAppType == "JTExecuteWO")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("LabelExecute2");
					string s_objectid= GetArg("objectid");
					if (s_objectid != null)
					{
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "WORKORDER", "J", "Get_WorkOrderAndExecute");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
				}
				else if (cStartData.JTAppType == "JTNewWO")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("MWorkOrder");

					string s_objectid = string.Empty;
					string s_alt_k = string.Empty;

					// An "objectid" argument takes priority over "altK"; when neither has text,
					// INVALIDEQUIPID is thrown below and shown by the outer catch.
					try { s_objectid = GetArg("objectid").ToString(); }
					catch (Exception) { s_objectid = null; }

					try { s_alt_k = GetArg("altK").ToString(); }
					catch (Exception) { s_alt_k = null; }

					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "WORKORDER", "J", "New_WorkOrder");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{
						int i_t_objid = 0;

						// The alternative key is turned into the equipment objid through the
						// utstyr table. GetInteger reports its status as text, and anything other
						// than "OK" becomes an exception.
						string souter = cActiveConn.ActiveConn.GetInteger("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref i_t_objid);
						if (souter != "OK") { throw new Exception(souter); }

                        // With the NORLALIXAgresso flag set and no objid found, the lookup runs
                        // once more. A zero result then shows MUSTCREATEEQUIP; a non-zero result
                        // opens the new work order window.
                        if (cStartData.NORLALIXAgresso && i_t_objid == 0)
                        {
                            if (souter != "OK")
                            {
                                throw new Exception("GetExternalData: " + souter);
                            }

                            souter = cActiveConn.ActiveConn.GetInteger("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref i_t_objid);
                            if (souter != "OK") { throw new Exception("GetInteger: " + souter); }

                            if (i_t_objid == 0)
                            {
                                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("MUSTCREATEEQUIP"), cStartData.JTAppMainName);
                            }
                            else
                            {
                                cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, i_t_objid.ToString(), "WORKORDER", "J", "New_WorkOrder");
                                if (objfrm.IsDisposed == false)
                                {
                                    frm = objfrm;
                                }
                            }

                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("MUSTCREATEEQUIP"), cStartData.JTAppMainName);
                        }
                        else
                        {
                            cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, i_t_objid.ToString(), "WORKORDER", "J", "New_WorkOrder");
                            if (objfrm.IsDisposed == false)
                            {
                                frm = objfrm;
                            }
                        }
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}
				}
				else if (cStartData.JTAppType == "JTNewDefect")
				{
					string s_objectid = string.Empty;
					string s_alt_k = string.Empty;

					try { s_objectid = GetArg("objectid").ToString(); }
					catch (Exception) { s_objectid = null; }

					try { s_alt_k = GetArg("altK").ToString(); }
					catch (Exception) { s_alt_k = null; }

					// New defects follow the same objectid-then-altK order as new work orders, but
					// open a DEFECT window with category F and action New_Defect.
					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "DEFECT", "F", "New_Defect");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{
						int i_t_objid = 0;
						string souter = cActiveConn.ActiveConn.GetInteger("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref i_t_objid);
						if (souter != "OK") { throw new Exception(souter); }

						if (cStartData.NORLALIXAgresso && i_t_objid == 0)
						{
							if (souter != "OK")
							{
								throw new Exception("GetExternalData: " + souter);
							}

							souter = cActiveConn.ActiveConn.GetInteger("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref i_t_objid);
							if (souter != "OK") { throw new Exception("GetInteger: " + souter); }

							if (i_t_objid == 0)
							{
								cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("MUSTCREATEEQUIP"), cStartData.JTAppMainName);
							}
							else
							{
								cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, i_t_objid.ToString(), "DEFECT", "F", "New_Defect");
								if (objfrm.IsDisposed == false)
								{
									frm = objfrm;
								}
							}

						}
						else
						{
							cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, i_t_objid.ToString(), "DEFECT", "F", "New_Defect");
							if (objfrm.IsDisposed == false)
							{
								frm = objfrm;
							}
						}



					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}

				}

				else if (cStartData.JTAppType == "JTShowEquip")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("GetUTSTYR");

					string s_objectid = string.Empty;
					string s_alt_k = string.Empty;
					try { s_objectid = GetArg("objectid").ToString(); }
					catch (Exception) { s_objectid = null; }

					try { s_alt_k = GetArg("altK").ToString(); }
					catch (Exception) { s_alt_k = null; }

					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{
						// Equipment is opened in a UTSTYR window with category U, view EQUIP and
						// action Get_Equip; the altK path below resolves the key to an objid
						// first.
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "UTSTYR", "U", "EQUIP", "Get_Equip");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{
						string souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref s_objectid);
						if (souter != "OK") { throw new Exception(souter); }

						// The code treats the text NOTVALID in the result as meaning that no
						// equipment has this alternative key.
						if (s_objectid == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "UTSTYR", "U", "EQUIP", "Get_Equip");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
						
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}

				}

				else if (cStartData.JTAppType == "JTShowAreaForEquip")
				{
					string s_objectid = string.Empty;
					string s_alt_k = string.Empty;
					string k_code = string.Empty;
					string s_objectidArea = string.Empty;
                    string souter = string.Empty;
					// The area code level decides which k-column holds the area code, and the
					// column one level deeper marks the area row itself.
					int i_CodeLevel = cFunctions.GetAreaCodeLevel();

					try { s_objectid = GetArg("objectid").ToString(); }
					catch (Exception) { s_objectid = null; }

					try { s_alt_k = GetArg("altK").ToString(); }
					catch (Exception) { s_alt_k = null; }

					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{
						// For example, with level 2 and objectid 42 this reads k2 of equipment 42,
						// say "A1". The next query then finds the row whose k2 is "A1" and whose
						// k3 is ".", and that row is the area opened below.
						souter = cActiveConn.ActiveConn.GetText("select k" + i_CodeLevel + " from utstyr where objid = " + SqlNumber(s_objectid), ref k_code);
						if (souter != "OK")
							throw new Exception(souter);

						souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where k" + i_CodeLevel + "='" + SqlText(k_code) + "' and k" + (i_CodeLevel + 1) + "='.'", ref s_objectidArea);
						if (souter != "OK")
							throw new Exception(souter);

						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectidArea, "UTSTYR", "U", "EQUIP", "Get_Equip");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{
						souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref s_objectid);
						if (souter != "OK")
							throw new Exception(souter);

						if (s_objectid == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						souter = cActiveConn.ActiveConn.GetText("select k" + i_CodeLevel + " from utstyr where objid = " + SqlNumber(s_objectid), ref k_code);
						if (souter != "OK")
							throw new Exception(souter);

						if (k_code == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where k" + i_CodeLevel + "='" + SqlText(k_code) + "' and k" + (i_CodeLevel + 1) + "='.'", ref s_objectidArea);
						if (souter != "OK")
							throw new Exception(souter);

						if (s_objectidArea == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectidArea, "UTSTYR", "U", "EQUIP", "Get_Equip");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}
				}

				else if (cStartData.JTAppType == "JTShowGroupForEquip")
				{
					string s_objectid = string.Empty;
					string s_alt_k = string.Empty;
					string s_objectidGroup = string.Empty;
					string k_code = string.Empty;
					string k_codenext = string.Empty;

					int i_CodeLevel = cFunctions.GetAreaCodeLevel();

					try { s_objectid = GetArg("objectid").ToString(); }
					catch (Exception) { s_objectid = null; }

					try { s_alt_k = GetArg("altK").ToString(); }
					catch (Exception) { s_alt_k = null; }

					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{

						string souter;
						// The group lookup needs two codes from the equipment row: the area code
						// at the area level and the group code one level below it.
						souter = cActiveConn.ActiveConn.GetText("select k" + i_CodeLevel + " from utstyr where objid = " + SqlNumber(s_objectid), ref k_code);
						if (souter != "OK")
							throw new Exception(souter);

						if (k_code == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						souter = cActiveConn.ActiveConn.GetText("select k" + (i_CodeLevel + 1) + " from utstyr where objid = " + SqlNumber(s_objectid), ref k_codenext);
						if (souter != "OK")
							throw new Exception(souter);

						if (k_codenext == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						// The group row is the one that matches both codes and has "." at the
						// level after them. For example, with level 2, k2 "A1" and k3 "G3", it is
						// the row with k4 = ".".
						souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where k" + i_CodeLevel + "='" + SqlText(k_code) + "' and k" + (i_CodeLevel + 1) + "='" + SqlText(k_codenext) + "' and k" + (i_CodeLevel + 2) + "='.'", ref s_objectidGroup);
						if (souter != "OK")
							throw new Exception(souter);

						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectidGroup, "UTSTYR", "U", "EQUIP", "Get_Equip");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}

					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{
						string souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref s_objectid);
						if (souter != "OK")
							throw new Exception(souter);

						if (s_objectid == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						souter = cActiveConn.ActiveConn.GetText("select k" + i_CodeLevel + " from utstyr where objid = " + SqlNumber(s_objectid), ref k_code);
						if (souter != "OK")
							throw new Exception(souter);

						if (k_code == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						souter = cActiveConn.ActiveConn.GetText("select k" + (i_CodeLevel + 1) + " from utstyr where objid = " + SqlNumber(s_objectid), ref k_codenext);
						if (souter != "OK")
							throw new Exception(souter);

						if (k_codenext == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where k" + i_CodeLevel + "='" + SqlText(k_code) + "' and k" + (i_CodeLevel + 1) + "='" + SqlText(k_codenext) + "' and k" + (i_CodeLevel + 2) + "='.'", ref s_objectidGroup);
						if (souter != "OK")
							throw new Exception(souter);

						if (s_objectidGroup == "NOTVALID")
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS"));
						}

						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectidGroup, "UTSTYR", "U", "EQUIP", "Get_Equip");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}

				}


				else if (cStartData.JTAppType == "ShowWO")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("MWorkOrder");
					string s_objectid = GetArg("objectid");
					string kategori = GetArg("kategori");
					// ShowWO, ShowHist, ShowDefectList and ShowAOSList share one pattern: an
					// objectid, or an altK resolved to one, becomes an OBJFOLDERS node with a
					// fixed category, shown in an external list form.
					string s_alt_k = GetArg("altK").ToString();

					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{

						// The list title is WOFOR followed by the equipment name from column
						// "navn"; if the equipment row cannot be read, the generic TBMWO text is
						// used.
						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						node.ObjectCategory = "JOBPLAN";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("WOFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("TBMWO");
						}

						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_TBMWO");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{

						// On this altK path a key that matches no row is not checked for NOTVALID;
						// the lookup's text goes into the node as it is.
						string souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref s_objectid);
						if (souter != "OK") { throw new Exception(souter); }

						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						node.ObjectCategory = "JOBPLAN";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("WOFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("TBMWO");
						}

						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_TBMWO");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}
				}
				else if (cStartData.JTAppType == "ShowHist")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("MWorkOrder");
					string s_objectid = GetArg("objectid");
					string kategori = GetArg("kategori");
					string s_alt_k = GetArg("altK").ToString();

					//Viser vanlig liste hvis objectid er angitt
					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{

						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						// The history list differs from ShowWO only in its HISTORY category, the
						// ExternalList_HISTORY mode and the HISTFOR/HISTORY titles.
						node.ObjectCategory = "HISTORY";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("HISTFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("HISTORY");
						}

						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_HISTORY");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{

						string souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref s_objectid);
						if (souter != "OK") { throw new Exception(souter); }

						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						node.ObjectCategory = "HISTORY";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("HISTFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("HISTORY");
						}

						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_HISTORY");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}

				}
				else if (cStartData.JTAppType == "ShowDefectList")
				{
					string s_objectid = GetArg("objectid");
					string s_alt_k = GetArg("altK").ToString();

					//Viser vanlig liste hvis objectid er angitt
					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{

						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						// The defect list uses category DEFECTS, the ExternalList_DEFECTS mode and
						// DEFECTFOR/GetDEFECT titles; otherwise it follows the ShowWO pattern.
						node.ObjectCategory = "DEFECTS";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("DEFECTFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("GetDEFECT");
						}
						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_DEFECTS");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{

						string souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref s_objectid);
						if (souter != "OK") { throw new Exception(souter); }

						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						node.ObjectCategory = "DEFECTS";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("DEFECTFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("GetDEFECT");
						}

						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_DEFECTS");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}

				}
				else if (cStartData.JTAppType == "ShowAOSList")
				{
					string s_objectid = GetArg("objectid");
					string s_alt_k = GetArg("altK").ToString();

					//Viser vanlig liste hvis objectid er angitt
					if (s_objectid != null && s_objectid.Trim() != string.Empty)
					{

						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						// The job-spec list uses category JOBSPEC, the ExternalList_JOBSPEC mode
						// and JSFOR/GetESTIMATEDJOB titles; otherwise it follows the ShowWO
						// pattern.
						node.ObjectCategory = "JOBSPEC";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("JSFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("GetESTIMATEDJOB"); //Tar egen meldingstekst
						}
						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_JOBSPEC");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else if (s_alt_k != null && s_alt_k.Trim() != string.Empty)
					{

						string souter = cActiveConn.ActiveConn.GetText("select objid from utstyr where alt_K = '" + SqlText(s_alt_k) + "'", ref s_objectid);
						if (souter != "OK") { throw new Exception(souter); }

						cNodeType node = new cNodeType();
						node.NodeCode = s_objectid;
						node.ObjectCategory = "JOBSPEC";
						node.NodeType = "OBJFOLDERS";
						DataRow objrow = null;
						cObject.GetObjectData(cActiveConn.ActiveConn, s_objectid, ref objrow, true, "utstyr", "U");
						if (objrow != null)
						{
							node.NodeName = cJTApplicationText.GetUserMessage("JSFOR") + " " + objrow["navn"].ToString();
						}
						else
						{
							node.NodeName = cJTApplicationText.GetUserMessage("GetESTIMATEDJOB"); //Tar egen meldingstekst
						}

						cJTShowListFromExternal TempForm = new cJTShowListFromExternal(cActiveConn.ActiveConn, node, "ExternalList_JOBSPEC");
						if (TempForm.IsDisposed == false)
						{
							frm = TempForm;
						}
					}
					else
					{
						throw new Exception(cJTApplicationText.GetUserMessage("INVALIDEQUIPID"));
					}

				}
				else if (cStartData.JTAppType == "JTShowImageProperties")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("LabelImageDB2");
					cStartData.JTFormIcon = "BildeDBForm";
					string s_objectid= GetArg("objectid");
					if (s_objectid != null)
					{
						// Image properties open as a DOC window with category I, while document
						// properties below use category D.
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "DOC", "I", "Get");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
				}
				else if (cStartData.JTAppType == "JTShowDocumentProperties")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("LabelDoc");
					string s_objectid= GetArg("objectid");
					if (s_objectid != null)
					{
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "DOC", "D", "Get");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
				}
				else if (cStartData.JTAppType == "JTShowObjectProperties")
				{
					cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("MProperties");
					cStartData.JTFormIcon = "BildeDBForm";
					string s_objectid= GetArg("objectid");
					string s_objcategory= GetArg("category");
					if (s_objcategory == null || s_objcategory.Length ==0) {s_objcategory = "U";} 
					if (s_objectid != null)
					{
						// Objects open from the OBJEKTER table, and the category defaults to "U"
						// when the "category" argument is empty.
						cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid, "OBJEKTER", s_objcategory, "Get");
						if (objfrm.IsDisposed == false)
						{
							frm = objfrm;
						}
					}
				}
				else if (cStartData.JTAppType == "JTSaveImage")
				{
					// Saving a new image needs update privilege on media; without it only the
					// NOTPRIV message is shown.
					if (cStartData.CheckUpdatePriv("media"))
					{
						string s_objectid= GetArg("objectid");
						string metatype = GetArg("metatype"); //Har denne verdi från HandtereBildeserie-skjemaet settes fra denne verdien i cJTSaveDocObject
						// The metatype is chosen in order from the "metatype" argument, then the
						// Metatype parameter, then "FDV" when the parameter returns null.
						if (metatype == null || metatype.Length == 0)
						{
							metatype = cStartData.GetJTParameter("Metatype");
							if (metatype == null)
							{
								metatype = "FDV"; //Verdi for metatype hvis verdi ikke er angitt i parametere
							}
						}
						if (s_objectid == "") 
						{
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ERRORFILE"));
						}
						else
						{
							// A value that is not a whole number makes Convert.ToInt32 throw, and
							// the outer catch shows its message.
							int i_objectid = System.Convert.ToInt32(s_objectid);
							int i_newobjectid = 0;
							// Only a negative id, which marks a newly registered image, is saved;
							// zero or a positive id shows ERRORFILE2.
							if (i_objectid < 0) //Hvis det er et nyregistrert bilde
							{
								string s1 = "OK";
								cJTSaveDocObject saveobj= new cJTSaveDocObject(cActiveConn.ActiveConn);
								s1=saveobj.SaveNewDocObject(metatype, i_objectid, ref i_newobjectid, "IMAGE", "JTSaveImage");
								// SaveNewDocObject returns "OK" together with the new id, "CANCEL"
								// when nothing was saved, or an error text. "CANCEL" passes
								// silently, and any other text is shown to the user.
								if (s1 == "OK")
								{
									cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("LabelNewImage");
									cStartData.JTFormIcon = "BildeDBForm";
									string s_objectid2 = i_newobjectid.ToString();
									if (s_objectid2 != null)
									{
										cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid2, "DOC", "I", "GetUnsaved");
										if (objfrm.IsDisposed == false)
										{
											frm = objfrm;
										}
									}
									else
									{
										cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ERRORIMAGE1"));
									}
								}
								else if (s1 != "CANCEL")
								{
									cUserMessage.ShowMessage(s1);
								}
							}
							else
							{
								cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ERRORFILE2"));
							}
						}
					}
					else
					{
						cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
					}
				}
				else if (cStartData.JTAppType == "JTSaveDocument")
				{
					if (cStartData.CheckUpdatePriv("media"))
					{
						// Documents follow the image steps but take "doctype", then the Doctype
						// parameter, then "DOCUMENT", and open the saved result as a DOC window
						// with category D.
						string s_objectid= GetArg("objectid");
						string doctype= GetArg("doctype"); //Har denne verdi från HandtereBildeserie-skjemaet settes fra denne verdien i cJTSaveDocObject
						if (doctype == null || doctype.Length == 0)
						{
							doctype = cStartData.GetJTParameter("Doctype");
							if (doctype == null)
							{
								doctype = "DOCUMENT"; //Verdi for doctype hvis verdi ikke er angitt i parametere
							}
						}
						if (s_objectid == "") 
						{
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ERRORFILE2"));
						}
						else
						{
							int i_objectid = System.Convert.ToInt32(s_objectid);
							int i_newobjectid = 0;
							if (i_objectid < 0) //Hvis det er et nyregistrert dokument
							{
								string s1 = "OK";
								cJTSaveDocObject saveobj= new cJTSaveDocObject(cActiveConn.ActiveConn);
								s1=saveobj.SaveNewDocObject(doctype, i_objectid, ref i_newobjectid, "DOCUMENT", "JTSaveDocument");
								if (s1 == "OK")
								{
									cStartData.JTFormTitle = cJTApplicationText.GetUserMessage("LabelNewDoc");
									string s_objectid2 = i_newobjectid.ToString();
									if (s_objectid2 != null)
									{
										cObjectWindow objfrm = new cObjectWindow(cActiveConn.ActiveConn, s_objectid2, "DOC", "D", "GetUnsaved");
										if (objfrm.IsDisposed == false)
										{
											frm = objfrm;
										}
									}
									else
									{
										cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ERRORIMAGE1"));
									}
								}
								else if (s1 != "CANCEL")
								{
									cUserMessage.ShowMessage(s1);
								}
							}
							else
							{
								cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ERRORFILE"));
							}
						}
					}
					else
					{
						cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
					}
				}
				else
				{
					// Any application type not matched above is treated as an event name. One node
					// carries the "objectid" and "kategori" arguments and is marked as coming from
					// the main form. No form is returned, so the caller gets null.
					string s_objectid= GetArg("objectid");
					string s_objcategory= GetArg("kategori");
					cJTEvent evt = new cJTEvent(cActiveConn.ActiveConn);
					cNodeType node = new cNodeType();
					if (s_objectid != null)
					{
						node.NodeCode = s_objectid;
						node.ObjectCategory = s_objcategory;
						node.CalledFromObject = "IsMainForm";
					}
					System.Collections.ArrayList nodes = new System.Collections.ArrayList();
					nodes.Add(node);
					evt.PerformEvent(cStartData.JTAppType, nodes);
				}
			}
			catch (Exception err)
			{
				// Failures in any branch end here: the message is shown and null is returned, so
				// the caller does not run a form.
				cUserMessage.ShowMessage(err.Message);
				frm = null;
			}
			return frm;

		}

		//Metode som logger på databasen, med type pålogging osv.
		private static string LogOnToDatabase(string s_logon)
		{
			string s_loginok="Could not connect to database";
			try
			{
				//If database alias is prespecified in app.config or by command line, the login box will not be shown
				//Set it to global variable here. The form might not be established until it is called

				if (cStartData.JTArgs.ContainsKey("DatabaseAlias")){ s_database = cStartData.JTArgs["DatabaseAlias"].ToString(); } else { s_database=""; }

				// The logon mode selects how the connection is made. "OS" connects without a user
				// name or password, "MSAccess" opens the local database as a fixed user,
				// "OS-WELRALIO" uses the Windows user name, and any other value asks GetLogin for
				// credentials. The result is "OK", "Cancel", "Error", the connection's status
				// text, or the initial message when no connection was attempted.
				if (s_logon == "OS")
				{
                    if (cStartData.DBProviderType == "WebService")
                    {
                        // The web-service provider needs the service's own user, password and URL
                        // in addition to the database alias.
                        cActiveConn.ActiveConn = new cDBConn(s_database, cStartData.DBProviderType, cStartData.DBProvider, cStartData.JTWSOSUser, cStartData.JTWSOSPwd, cStartData.JTWSUrl);
                    }
                    else
                    {
                        cActiveConn.ActiveConn = new cDBConn(s_database, cStartData.DBProviderType, cStartData.DBProvider);
                    }
					s_loginok=cActiveConn.ActiveConn.DBStatus();
					if (s_loginok == "OK")
					{
						string s="";
						string s_status = "OK";
						cStartData.IsOsUser = true;
						string strOsAuthentPrefix = "";

						if (cStartData.DBProvider == "SQLServer")
						{
							// After an operating-system logon, the database is asked which user it
							// sees, with a different query for SQL Server than for other
							// providers.
							s_status = cActiveConn.ActiveConn.GetText("select system_user", ref s);
						}
						else
						{
							s_status = cActiveConn.ActiveConn.GetText("select user from dual", ref s);
						}

						if (s_status == "OK")
						{
							s_username = s;
							cStartData.JTUser = s_username;

							s_status = cActiveConn.ActiveConn.GetText("select parametervalue from jtparameters where parametername = 'OS_AUTHENT_PREFIX'", ref strOsAuthentPrefix);
							if (s_status == "OK")
							{
								// A configured OS_AUTHENT_PREFIX is removed from the reported
								// user, so with prefix "X_" the name "X_USER1" becomes "USER1".
								// Replace removes every occurrence of the prefix, not only the
								// leading one. NOTVALID or an empty value leaves the name
								// unchanged.
								if (strOsAuthentPrefix != null && strOsAuthentPrefix.Length > 0 && strOsAuthentPrefix != "NOTVALID")
								{
									s_username = s.Replace(strOsAuthentPrefix, "");
								}
								else
								{
									s_username = s;
								}
								cStartData.JTUser = s_username.ToUpper();

								if (cStartData.DBProvider == "SQLServer")
								{
									// For SQL Server the current database and user are also kept
									// in cActiveConn, with the database taken from
									// cStartData.JTDBName rather than s_database.
									cActiveConn.CurrentDB = cStartData.JTDBName;
									cActiveConn.CurrentUser = cStartData.JTUser;
								}
							}
							else
							{
								s_loginok = "Error";
							}
						}
						else
						{
							s_loginok = "Error";
						}

					}
				}
				else if (s_logon == "MSAccess")
				{
					// The MSAccess mode connects with no credentials and then sets the fixed user
					// name DRAVORIA in both places.
					cActiveConn.ActiveConn = new cDBConn(s_database,cStartData.DBProviderType, cStartData.DBProvider);
					s_loginok=cActiveConn.ActiveConn.DBStatus();
					if (s_loginok == "OK")
					{
						s_username = "DRAVORIA";
						cStartData.JTUser = "DRAVORIA";
					}
				}
				else if (s_logon == "OS-WELRALIO")
				{
					string s_windowsuser = System.Windows.Forms.SystemInformation.UserName;
					// "OS-WELRALIO" connects with the Windows user name as both user and password; if
					// that connection fails it tries the fixed guest account once before giving
					// up.
					cActiveConn.ActiveConn = new cDBConn(s_windowsuser, s_database, s_windowsuser, cStartData.DBProviderType, cStartData.DBProvider);
					s_loginok = cActiveConn.ActiveConn.DBStatus();
					if (s_loginok != "OK")
					{
						cActiveConn.ActiveConn = new cDBConn("gjest", s_database, "gjest", cStartData.DBProviderType, cStartData.DBProvider);
						s_loginok = cActiveConn.ActiveConn.DBStatus();
					}
					if (s_loginok == "OK")
					{
						string s = "";
						// The user name is read back from the database after the connection is
						// made, because a fallback to the guest account may have happened.
						if (cActiveConn.ActiveConn.GetText("select user from dual", ref s) == "OK")
						{
							s_username = s;
							cStartData.JTUser = s_username;
						}
						else
						{
							s_loginok = "Error";
						}
					}
				}
				else
				{
					// A result of 1 means credentials are ready in the static fields, and they are
					// used to build the connection. A result of 0 makes no connection and leaves
					// the initial "Could not connect" message.
					int i_loginok=GetLogin(s_logon);
					if (i_loginok == 1)
					{
                        if (cStartData.DBProviderType == "WebService")
                        {
                            cActiveConn.ActiveConn = new cDBConn(s_username, s_database, s_password, cStartData.DBProviderType, cStartData.DBProvider, cStartData.JTWSOSUser, cStartData.JTWSOSPwd, cStartData.JTWSUrl);
                        }
                        else
                        {
                            cActiveConn.ActiveConn = new cDBConn(s_username, s_database, s_password, cStartData.DBProviderType, cStartData.DBProvider);
                        }
						s_loginok=cActiveConn.ActiveConn.DBStatus();
					}
					else if (i_loginok == -1)
					{
						// "Cancel" tells StartDravoRia that the user closed the dialog, so it
						// neither shows an error nor retries.
						s_loginok = "Cancel";
					}
				}
			}
			catch (Exception err)
			{
				// An exception is shown, and whatever status had been set before it is returned,
				// often the initial "Could not connect" text.
				cUserMessage.ShowMessage(err.Message);
			}
			return s_loginok;
		}

		/// <summary>
		/// Returner form som skal startes i Dravoria.
		/// </summary>
		/// <param name="jtinargs"></param>
		/// <param name="s_app_path"></param>
		/// <returns></returns>
		public static System.Windows.Forms.Form StartDravoRia(string[] jtinargs, string s_app_path)
		{
			// Same as the three-argument overload, with an empty data directory.
			return StartDravoRia(jtinargs, s_app_path, "");
		}

		/// <summary>
		/// Returns the form to run, or null when install, logon, start data or form selection ends
		/// without one. The steps run in order: store paths, load text and image resources, read
		/// the ini file and then the command line into JTArgs, log on with up to two retries, build
		/// the DatabaseHandler, load cStartData, and call GetFormType.
		/// </summary>
		public static System.Windows.Forms.Form StartDravoRia(string[] jtinargs, string s_app_path, string s_data_path)
		{
			System.Windows.Forms.Form frm = null;
			try
			{
				string[] args = jtinargs;
				// These paths are stored before ReadIniFile runs below.
				cStartData.ApplicationPath = s_app_path;
				cStartData.DataDirectory = s_data_path;

				//Initialiserer cJTApplicationText med standardtekster den bruker
				cJTApplicationText jtAppText = new cJTApplicationText();

				//Initialiserer cJTImageRes med ressursfiler for bilder den bruker
				cJTImageRes jtImageRes = new cJTImageRes();

				// An existing argument table is kept, for example one already filled by SetJTArgs,
				// and the ini file and command line add to it.
				if (cStartData.JTArgs == null)
				{
					cStartData.JTArgs = new System.Collections.Hashtable();
				}
				// Command-line arguments are parsed after the ini file and are tagged with the
				// source "commandline".
				cStartData.ReadIniFile();
				if (args != null && args.Length !=0)
				{
					for (int i=0;i<args.Length;i++)
					{
						cStartData.ParseJTParameter(args[i], "commandline");
					}
				}
				string s_jtAppType  = null;
				if (cStartData.JTArgs.ContainsKey("JTAppType"))
				{
					s_jtAppType = cStartData.JTArgs["JTAppType"].ToString(); 
				}
				if (s_jtAppType != null)
				{
					// "JTFDVR" is stored as "FENRIVIO", so GetFormType only has to handle the newer
					// name.
					if (s_jtAppType == "JTFDVR"){ s_jtAppType = "FENRIVIO"; } 
					// JTAppType is changed only when the argument is present; otherwise the value
					// already in cStartData is used.
					cStartData.JTAppType = s_jtAppType;
				}

				// The install form is returned before any database logon is tried.
				if (s_jtAppType == "DortaZaInstall")
				{
					return new DortaZaInstall();
				}

				string s_logon;
				// A "Logon" argument chooses the logon mode; without it the mode stored in
				// cStartData.JTLogon is used.
				if (cStartData.JTArgs.ContainsKey("Logon"))
				{
					s_logon = cStartData.JTArgs["Logon"].ToString(); 
				}
				else
				{
					s_logon = cStartData.JTLogon;
				} 

				string s_LogonStatus;

				// The first attempt uses the chosen mode. Up to two more attempts follow below
				// with mode "Yes", which opens the logon dialog, so a user can mistype twice and
				// still get in.
				s_LogonStatus = LogOnToDatabase(s_logon);

                //Hvis det ikke er OK pålogging, provoserer vi frem login med annen verdi i s_logon
				if (s_LogonStatus != "OK" && s_LogonStatus != "Cancel")
				{
					// A failed connection is reported with its status and disposed before the
					// retry, so a fresh one is created next time.
					if (cActiveConn.ActiveConn != null)
					{
						//Her skal det gå opp melding en gang i første omgang og en annen gang i andre omgang
						cUserMessage.ShowMessage(cActiveConn.ActiveConn.DBStatus());
						cActiveConn.ActiveConn.Dispose();
						cActiveConn.ActiveConn = null;
					}
					
					//Nullstiller parametere og vil derved bli bedt om å legge inn brukernavn og passord
					// i pålogngsforumet i neste runde
					s_username = null;
					// Clearing the credentials is needed because GetLogin("Yes") opens the dialog
					// only when the user name or password is null.
					s_password = null;
					s_database = null;
					s_LogonStatus = LogOnToDatabase("Yes");
				}

				// A second retry uses the same steps as the first, so the dialog can appear twice
				// after a failed start.
				if (s_LogonStatus != "OK" && s_LogonStatus != "Cancel")
				{
					if (cActiveConn.ActiveConn != null)
					{
						//Her skal det gå opp melding en gang i første omgang og en annen gang i andre omgang
						cUserMessage.ShowMessage(cActiveConn.ActiveConn.DBStatus());
						cActiveConn.ActiveConn.Dispose();
						cActiveConn.ActiveConn = null;
					}
					
					//Nullstiller parametere og vil derved bli bedt om å legge inn brukernavn og passord
					// i pålogngsforumet i neste runde
					s_username = null;
					s_password = null;
					s_database = null;
					s_LogonStatus = LogOnToDatabase("Yes");
				}

				// After "OK", the start data must also load before any form is chosen; a failure
				// there shows its message and returns null.
				if (s_LogonStatus == "OK")
				{
					cUserMessage.ShowDebugMessage("Pålogget database");
					//Rapportene og modulene som bruker DatabaseManager, leser forbindelsen fra ActiveDatabase
					if (s_password != null)
					{
						// Reports and modules read their connection from ActiveDatabase. When no
						// password was collected, as after an operating-system logon, the handler
						// is built from the database alias alone.
						CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler = new CommonLibraries.DatabaseManager.DatabaseHandler(s_username, s_database, s_password, cStartData.DBProviderType, cStartData.DBProvider);
					}
					else
					{
						CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler = new CommonLibraries.DatabaseManager.DatabaseHandler(s_database, cStartData.DBProviderType, cStartData.DBProvider);
					}
					// The cStartData constructor loads start data for the connected user and
					// reports its result in StartDataOK.
					cStartData jt=new cStartData(cActiveConn.ActiveConn, cStartData.JTUser);
					if (jt.StartDataOK != "OK")
					{
						cUserMessage.ShowMessage(jt.StartDataOK);
						return null;
					}
					else
					{
						// The database update tool skips the read-only check and control sizing,
						// which the other application types need before their forms are built.
						if (cStartData.JTAppType != "DortaZaDBUpdate")
						{
							cStartData.JTReadOnly = (jt.CheckReadOnlyAccess());
							cJTWinLayout.SetControlSizes();
						}
						cUserMessage.ShowDebugMessage("Startdata OK");
						frm= GetFormType();
						cUserMessage.ShowDebugMessage("Startform er funnet");
					}
				}
				else
				{
					// Cancel gives a quiet exit: the connection, if any, is disposed without a
					// message, and null is returned.
					if (cActiveConn.ActiveConn != null)
					{
						if (s_LogonStatus != "Cancel")
						{
							cUserMessage.ShowMessage(cActiveConn.ActiveConn.DBStatus());
						}
						cActiveConn.ActiveConn.Dispose();
					}
				}
			}
			catch (Exception err)
			{
				cUserMessage.ShowMessage(err.Message);
				frm = null;
			}
			return frm;
		}

		/// <summary>
		/// Closes and then disposes the connection that the logon stored in cActiveConn.ActiveConn.
		/// </summary>
		public static void StopDravoRia()
		{
			//Avsluttes med StopDravoRia når applikasjonen er stoppet
			cActiveConn.ActiveConn.CloseDB();
			// StopDravoRia must only run after a successful start, because it uses the connection
			// without checking it for null.
			cActiveConn.ActiveConn.Dispose();
		}

		public void DravoRia(string[] args)
		{
			// StartDravoRia always receives ten entries; command-line values replace the "Test"
			// placeholders by position, and arguments past the tenth are dropped by the empty
			// catch when the index goes out of range.
			string[] ParArray = {"Test1=Temp", "Test2=Temp", "Test3=Temp", "Test4=Temp", "Test5=Temp", "Test6=Temp", "Test7=Temp", "Test8=Temp", "Test9=Temp", "Test10=Temp"};

			for (int i=0;i < args.Length;i++)
			{
				try
				{
					if (args[i] != null && args[i].Length> 0)
					{
						ParArray[i] = args[i];
					}
				}
				catch
				{
				}
			}

			// The application path is passed as empty. A null form, from a failed logon or an
			// action-only application type, means no message loop is started.
			Form f = StartDravoRia(ParArray, "");
			if (f != null)
			{
				// Application.Run blocks until the form is closed.
				Application.Run(f);
			}
		}

		/// <summary>
		/// When the first argument is a path with a directory and a .JT7 or .DRAVORIA7 extension
		/// (compared in upper case), the file's tokens are parsed into cStartData with the file
		/// path as source, and null is returned so the caller does not parse the arguments again.
		/// Any other input is returned unchanged. Errors are swallowed: one on a line skips the
		/// rest of that line, and one elsewhere leaves args as they stood.
		/// </summary>
		public static string[] SetJTArgs(string[] inargs)
		{
			string[] args = inargs;
			if (args != null && args.Length > 0)
			{
				try
				{
					// GetDirectoryName returns an empty string for a bare file name, so a
					// parameter file given without a folder is not recognised here.
					if (System.IO.Path.GetDirectoryName(args[0]) != System.String.Empty && System.IO.Path.GetExtension(args[0]) != System.String.Empty)
					{
						string s_extension = System.IO.Path.GetExtension(args[0]);
						if (s_extension.ToUpper() == ".JT7" || s_extension.ToUpper() == ".DRAVORIA7")
						{
							string temp = "";
							// When the named file does not exist, nothing is parsed, but args
							// still becomes null.
							if (System.IO.File.Exists(args[0]))
							{
								using(System.IO.StreamReader sr = System.IO.File.OpenText(args[0]))
								{
									string s = "";
									while ((s = sr.ReadLine()) != null) 
									{
										try
										{
											int i_char = 1;
											temp = s;
											// Each line is split at spaces, and each token goes to
											// ParseJTParameter. For example, "JTAppType=JTViewWO
											// objectid=42" gives "JTAppType=JTViewWO", then Trim
											// removes the extra spaces, and "objectid=42" is
											// handled by the last-token branch.
											while (i_char > 0 && temp != null && temp.Length >0)
											{
												i_char = temp.IndexOf(" ");
												if (i_char >0)
												{
													cStartData.ParseJTParameter(temp.Substring(0, i_char), args[0]);
													// Trimming after the cut drops repeated spaces, so
													// the next IndexOf finds the end of the next token
													// rather than an empty one.
													temp = temp.Substring(i_char).Trim();
												}
												else
												{
													i_char = -1;
													cStartData.ParseJTParameter(temp, args[0]);
												}
											}
										}
										catch (System.Exception)
										{
										} 
									} 
								}
							}
							//Arguments er lest og satt på stadner av i et JT-objekt. Vi skal ikke behandle argumentene mer
							args = null;
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			// The result is null when a parameter file was handled, and the original array
			// otherwise.
			return args;
		}
	}
}
