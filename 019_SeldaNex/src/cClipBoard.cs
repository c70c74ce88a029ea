using System.Collections;
using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The program's clipboard for objects in the trees: the nodes copied or cut (ClipBoardNodes
    /// and Cut), the tree they were cut from (CutItem) and the control the paste starts from
    /// (PasteItem). Paste copies or moves the nodes to the target node: equipment and job
    /// specifications with their own copy and move, other objects by a relation to the target.
    /// After a cut has been pasted the clipboard is empty and the tree it came from is refreshed.
    /// </summary>
    public static class cClipBoard
    {
        public static ArrayList ClipBoardNodes { get; set; }
        public static bool Cut { get; set; }
        public static object CutItem { get; set; }
        public static object PasteItem { get; set; }

        public static string Paste(cDBConn conn, cNodeType targetnode)
        {
            if (targetnode == null || ClipBoardNodes == null || ClipBoardNodes.Count == 0)
            {
                return "NOTHINGTOPASTE";
            }
            string s_ret = "OK";
            foreach (cNodeType node in ClipBoardNodes)
            {
                if (node.NodeType == "UTSTYR")
                {
                    s_ret = Cut ? cEquipment.MoveEquipment(conn, targetnode.NodeCode, node.NodeCode)
                                : cEquipment.CopyEquipment(conn, targetnode.NodeCode, node.NodeCode);
                }
                else if (node.NodeType == "JOBBSPES")
                {
                    s_ret = Cut ? cJobSpes.MoveJobSpesFromToEquipment(conn, node.NodeCode, targetnode.NodeCode)
                                : cJobSpes.CopyJobSpesToEquipment(conn, node.NodeCode, targetnode.NodeCode, true, false);
                }
                else
                {
                    s_ret = cRelTables.UpdateRelation(conn, node.NodeCode, (targetnode.NodeLevel + 1).ToString(),
                        targetnode.NodeCode, "Insert", node.ObjectCategory);
                    if (s_ret == "OK" && Cut && !string.IsNullOrEmpty(node.ParentNodeCode))
                    {
                        s_ret = cRelTables.UpdateRelation(conn, node.NodeCode, "", node.ParentNodeCode, "Delete", node.ObjectCategory);
                    }
                }
                if (s_ret != "OK")
                {
                    return s_ret;
                }
            }
            if (Cut)
            {
                ClipBoardNodes.Clear();
                Cut = false;
                if (CutItem is cJTTreeList)
                {
                    ((cJTTreeList)CutItem).RefreshTree();
                }
                else if (CutItem is cJTTreeView)
                {
                    ((cJTTreeView)CutItem).RefreshTree();
                }
                CutItem = null;
            }
            return s_ret;
        }
    }
}
