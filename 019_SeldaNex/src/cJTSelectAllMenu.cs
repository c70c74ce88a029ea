/*
 * Context menu holding two localized items, select all and unselect all, named by the caller.
 */
using System.Windows.Forms;
using WELDEBEX;
using NordeNia;

namespace SeldaNex
{
    public class cJTSelectAllMenu : ContextMenuStrip
    {
        public cJTSelectAllMenu(string s_name)
        {
            this.Name = s_name;
            ToolStripMenuItem menuitem = null;


            menuitem = new ToolStripMenuItem(cJTApplicationText.GetUserMessage("MSelectAll"));
            // Tags give each item a fixed key, while the visible text comes from the message
            // lookup.
            menuitem.Tag = "SelectAll";
            this.Items.Add(menuitem);
            menuitem = null;

            menuitem = new ToolStripMenuItem(cJTApplicationText.GetUserMessage("MUnSelectAll"));
            menuitem.Tag = "UnSelectAll";
            this.Items.Add(menuitem);
            menuitem = null;


        }

    }
}
