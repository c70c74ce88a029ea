/*
 * Base for home-screen items. It holds the content panel, header label, connection, panel type and
 * user query, which derived panels fill in. Its virtual members either do nothing or return these
 * stored fields.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Layout;
using SeldaNex;
using NordeNia;
using WELDEBEX;
using JTDBConn;
using JTWin32;
using JTUserMessage;

namespace SeldaNex
{
    public class cJTHomeItem
    {

        protected cJTPanelControl homeitempanel;
        protected cJTLabel homeitemheader;

        protected cDBConn activeconn;



        private string s_name = "";
        protected string s_paneltype;

        protected cUserQuery usr_qry;


        /// <summary>
        /// Does nothing by default; derived panels override it to rebuild their content.
        /// </summary>
        public virtual void UpdatePanel(string s_event, string s_param, cDBConn conn)
        {
            return;

        }

        /// <summary>
        /// Backed by s_name. Derived panels override only the getter, so values assigned to Name
        /// are stored but never read back.
        /// </summary>
        public virtual string Name
        {
            get { return s_name; }
            set { s_name = value; }
        }

        public virtual void PerformEvent(string s_event)
        {
        }

        public virtual cJTPanelControl ContentPanel
        {
            get { return homeitempanel; }
        }

        public virtual cJTLabel HeaderPanel
        {
            get { return homeitemheader; }
        }

    }
}
