/*
 * Carries out a tool menu command as soon as it is constructed, choosing the action by event name.
 * A popup command opens the object window for a given category. It falls back to the main list
 * window when the category is not a main-table category or the window could not be shown. A
 * procedure command runs the menu event's command as a stored procedure, after filling
 * placeholders from the current node, and shows any error.
 */
using System;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;

namespace SeldaNex
{
    public class cISYETools
    {
        private cDBConn activeconn;

        public cISYETools(JTDBConn.cDBConn conn, WELDEBEX.cNodeType jtnode, string s_event, string s_param, object o_mev)
        {

            activeconn = conn;
            bool b_processed = false;

            string s_tool = s_event;
            string s_choice = s_param;


            // The choice may follow the first underscore in the event name. "ISYETOOLpopup_ROM"
            // gives tool "ISYETOOLpopup" and choice "ROM", and "ISYETOOLpopup_A_B" gives choice
            // "A_B". Without an underscore after the first character, the whole event is the tool
            // and s_param is the choice.
            int i = s_event.IndexOf("_");
            if (i > 0)
            {
                s_tool = s_event.Substring(0, i);
                s_choice = s_event.Substring(i + 1);
            }

            if (s_tool == "ISYETOOLpopup")
            {
                if (s_choice != null && s_choice.Length > 0)
                {
                    // OM choice er en gyldig kategori - vis objektvinduet for denne kategorien
                    string s_test = "";
                    // The choice counts as a category only if it is found with hovedtabell J and
                    // the returned text equals it.
                    conn.GetText("select kategori from objektklassedefinisjon where kategori = '" + s_choice.Replace("'", "''") + "' and hovedtabell = 'J'", ref s_test);
                    if (s_test == s_choice)
                    {
                        WELDEBEX.cNodeType subnode = null;
                        if (jtnode != null)
                        {
                            // A copy is changed so the caller's node keeps its own category; with
                            // no node, the window gets null.
                            subnode = WELDEBEX.cNodeType.CopyNode(jtnode);
                            subnode.ObjectCategory = s_choice;
                            subnode.CalledFromObject = "TOOL";
                        }
                        cObjectWindow objectwindow = new cObjectWindow(activeconn, subnode, "Get");
                        // A window that was already disposed during construction is not shown, and
                        // the list window below opens instead.
                        if (!objectwindow.IsDisposed)
                        {
                            objectwindow.ShowDialog();
                            b_processed = true;
                        }
                    }
                }
                if (!b_processed)
                {
                    bool b_IsMainForm = false;
                    if (jtnode != null && jtnode.CalledFromObject != null && jtnode.CalledFromObject == "IsMainForm")
                    {
                        b_IsMainForm = true;
                    }

                    string s_appcode = "List";
                    GARDETOMain mainform = new GARDETOMain(s_appcode, false, b_IsMainForm);
                    mainform.UpdateList(jtnode);
                    // The list window is modal when every window is set to open as a dialog or
                    // when it is called from the main form; otherwise it is shown modeless and
                    // left to close on its own.
                    if (cStartData.ShowAllWindowsAsDialog == "J" || b_IsMainForm)
                    {
                        mainform.ShowDialog();
                        mainform.Dispose();
                        mainform = null;
                    }
                    else
                    {
                        mainform.Show();
                        mainform.Focus();
                        mainform = null;
                    }
                    if (jtnode != null)
                    {
                        jtnode.NodeEvent = "";
                    }
                }
            }
            else if (s_tool == "ISYETOOLproc")
            {
                if (o_mev != null && ((cJTMenuEvent)o_mev).s_command.Length > 0)
                {
                    string s_command = ((cJTMenuEvent)o_mev).s_command;
                    if (jtnode != null)
                    {
                        // Placeholders in the command are filled from the node before it runs;
                        // with no node, the command runs as written.
                        s_command = WELDEBEX.cJTGetDataLists.ParseSelectStmt(jtnode, s_command, null);
                    }

                    // Rapport med prosedyre bak
                    string s_result = "OK";

                    try
                    {
                        int rowsaffected = 0;
                        conn.NewStoredProcedureCommand(s_command);

                        s_result = conn.ExecuteStoredProcedureSQL(ref rowsaffected);
                        // A non-OK result is thrown as a cDBException so it is shown through the
                        // JPLANGENERROR message.
                        if (s_result != "OK")
                        {
                            throw new cDBException(s_result);
                        }
                    }
                    catch (cDBException dbex)
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("JPLANGENERROR", dbex.JTMessage));
                    }
                    catch (Exception ex)
                    {
                        cUserMessage.ExceptionHandling(ex);
                    }
                }
            }
        }

    }
}
