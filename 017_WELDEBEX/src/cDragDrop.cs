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
    /// slippmenyen. Flytt legger utstyret under målet (utstyr.parent_objid, med nivå og koder),
    /// Kopier lager en kopi av utstyret under målet, som Lim inn gjør; Snarvei legger objektet
    /// til brukerens snarveier (user_shortcuts). Andre noder enn utstyr flyttes og kopieres ikke.
    /// Etter valget er slippet borte.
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
                if (s_action == "Move" && fromnode.NodeType == "UTSTYR")
                {
                    s_ret = cEquipment.MoveEquipment(conn, tonode.NodeCode, fromnode.NodeCode);
                }
                else if (s_action == "Copy" && fromnode.NodeType == "UTSTYR")
                {
                    s_ret = cEquipment.CopyEquipment(conn, tonode.NodeCode, fromnode.NodeCode);
                }
                else if (s_action == "Link")
                {
                    s_ret = cDBQuery.Execute(conn, "insert into user_shortcuts (objectid, kategori, userid) values (?, ?, ?)",
                        Convert.ToInt32(fromnode.NodeCode), fromnode.ObjectCategory ?? "", cStartData.JTUser);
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
