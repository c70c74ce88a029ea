using System;
using System.Data;
using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX
{
    /// <summary>
    /// Dra og slipp i objekttrærne: noden som ble dratt (FromNode) og noden den ble sluppet på
    /// (ToNode) venter her til brukeren velger Kopier, Flytt, Snarvei eller Avbryt i
    /// slippmenyen. Flytt legger utstyret under målet (utstyr.parent_objid), Kopier lager en
    /// kopi av utstyrsraden under målet, Snarvei legger objektet til brukerens snarveier
    /// (user_shortcuts). Etter valget er slippet borte.
    /// </summary>
    public class cDragDrop
    {
        public static cNodeType FromNode { get; set; }
        public static cNodeType ToNode { get; set; }

        public static void DragAndDrop(cDBConn conn, string s_action)
        {
            cNodeType fromnode = FromNode;
            cNodeType tonode = ToNode;
            FromNode = null;
            ToNode = null;
            if (s_action == "Cancel" || fromnode == null || tonode == null)
                return;
            try
            {
                string s_ret = "OK";
                int i_from = Convert.ToInt32(fromnode.NodeCode);
                if (s_action == "Move")
                {
                    s_ret = cDBQuery.Execute(conn, "update utstyr set parent_objid = ? where objid = ?", Convert.ToInt32(tonode.NodeCode), i_from);
                }
                else if (s_action == "Copy")
                {
                    DataTable dt = cDBQuery.Select(conn, "select * from utstyr where objid = ?", i_from);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr_new = dt.NewRow();
                        dr_new.ItemArray = dt.Rows[0].ItemArray;
                        dr_new["objid"] = cDBQuery.NextObjectId(conn);
                        dr_new["parent_objid"] = Convert.ToInt32(tonode.NodeCode);
                        dt.Rows.Add(dr_new);
                        dt.Rows[0].AcceptChanges();
                        s_ret = cDBQuery.SaveTable(conn, dt, "utstyr", "objid");
                    }
                }
                else if (s_action == "Link")
                {
                    s_ret = cDBQuery.Execute(conn, "insert into user_shortcuts (objectid, kategori, userid) values (?, ?, ?)",
                        i_from, fromnode.ObjectCategory ?? "", cStartData.JTUser);
                }
                if (s_ret != "OK")
                    throw new cDBException(s_ret);
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }
    }
}
