/*
 * Lets the user choose which start page queries appear on the start page, and stores that choice.
 * FillList loads the rows with index 111 to 119 that are common or the user's own. It lists each
 * index once and checks those already among the Home items. After loading, every check change is
 * raised through jtmypagesetupevent. SaveSetup turns the checked indexes back into rows and, in
 * one transaction, replaces the user's rows in that range with them; the save button then reloads
 * the list from the database and raises the change again.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Setup of the user's start page (navigator group MinSideSetup): the start page queries
    /// (brukersporringer, indexes 111 to 119, the common ones and the user's own) with the ones on
    /// the page checked. Each change raises jtmypagesetupevent with MyPageSetupChanged and the
    /// checked indexes (separated by ';'), so the explorer shows the page as it would be; Save
    /// makes the checked queries the user's own start page.
    /// </summary>
    public class MyPageSetup : XtraUserControl
    {
        private cDBConn activeconn;
        private CheckedListBox lis_items;
        private cJTButton btn_save;
        /// <summary>
        /// All rows FillList last loaded, common and own, which can include several rows for one
        /// index; SaveSetup picks its copies from here.
        /// </summary>
        private DataTable dt_items;
        /// <summary>
        /// True while FillList sets the check states, so those programmatic checks raise no change
        /// event.
        /// </summary>
        private bool b_filling = false;

        public event EventHandler jtmypagesetupevent;

        /// <summary>A start page query in the list: its name is shown, its index kept.</summary>
        private class PageItem
        {
            public string Name;
            public string Indeks;

            public override string ToString()
            {
                return Name;
            }
        }

        public MyPageSetup(cDBConn conn)
        {
            activeconn = conn;
            lis_items = new CheckedListBox();
            lis_items.Dock = DockStyle.Fill;
            lis_items.CheckOnClick = true;
            lis_items.ItemCheck += new ItemCheckEventHandler(lis_items_ItemCheck);
            btn_save = new cJTButton();
            btn_save.Text = cJTApplicationText.GetUserMessage("MSave");
            btn_save.Dock = DockStyle.Bottom;
            btn_save.Click += new EventHandler(btn_save_Click);
            // The fill list is added before the bottom button, so docking places the button's
            // strip first and the list takes the rest.
            this.Controls.Add(lis_items);
            this.Controls.Add(btn_save);
            try
            {
                // A database failure while loading is shown to the user instead of escaping the
                // constructor.
                FillList();
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
        }

        private void FillList()
        {
            b_filling = true;
            // Both the common rows (brukerid '%') and the user's own rows are returned, so one
            // index can appear twice; the user id is compared in upper case.
            dt_items = WELDEBEX.cDBQuery.Select(activeconn,
                "select * from brukersporringer where indeks > 110 and indeks < 120 and upper(brukerid) in ('%', ?) order by indeks",
                cStartData.JTUser.ToUpper());
            ArrayList al_onpage = new ArrayList();
            // The indexes currently in the Home items decide which entries start checked.
            foreach (DataRow dr in cJTHome.ReadHomeItems(activeconn, "Home").Rows)
            {
                al_onpage.Add(dr["indeks"].ToString());
            }
            lis_items.Items.Clear();
            ArrayList al_listed = new ArrayList();
            // Uses the name column for the current language suffix when the table has one,
            // otherwise navn.
            string s_namecol = dt_items.Columns.Contains("navn_" + cStartData.LangSuffix) ? "navn_" + cStartData.LangSuffix : "navn";
            foreach (DataRow dr in dt_items.Rows)
            {
                string s_indeks = dr["indeks"].ToString();
                // Only the first row returned for an index is listed; for example, a common row
                // 112 and an own row 112 give one item 112.
                if (al_listed.Contains(s_indeks))
                {
                    continue;
                }
                al_listed.Add(s_indeks);
                string s_name = dr[s_namecol].ToString();
                PageItem item = new PageItem();
                // An empty name falls back to the index, so no item shows as a blank line.
                item.Name = s_name.Length > 0 ? s_name : s_indeks;
                item.Indeks = s_indeks;
                lis_items.Items.Add(item, al_onpage.Contains(s_indeks));
            }
            b_filling = false;
        }

        /// <summary>The indexes checked, separated by ';'.</summary>
        public string CheckedIndexes
        {
            get
            {
                ArrayList al = new ArrayList();
                foreach (object o in lis_items.CheckedItems)
                {
                    al.Add(((PageItem)o).Indeks);
                }
                // Gives an empty string when nothing is checked; checked items 111 and 114 give
                // "111;114", in list order.
                return string.Join(";", (string[])al.ToArray(typeof(string)));
            }
        }

        private void lis_items_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (b_filling)
            {
                return;
            }
            // ItemCheck comes before the check changes, so the list is read once it has.
            this.BeginInvoke(new MethodInvoker(RaiseChanged));
        }

        private void RaiseChanged()
        {
            // Does nothing without a subscriber; the event parameter is the same string
            // CheckedIndexes returns.
            if (jtmypagesetupevent != null)
            {
                jtmypagesetupevent(this, new cJTEventArgs("MyPageSetupChanged", CheckedIndexes));
            }
        }

        /// <summary>
        /// Makes the checked queries the user's start page: the user's rows in the range are
        /// replaced by copies of the checked ones (the user's own row where there is one).
        /// </summary>
        public string SaveSetup()
        {
            // With nothing checked, the split yields one empty string that matches no index, so
            // the user's rows in the range are only deleted.
            ArrayList al_chosen = new ArrayList(CheckedIndexes.Split(';'));
            DataTable dt_new = dt_items.Clone();
            foreach (DataRow dr in dt_items.Rows)
            {
                string s_indeks = dr["indeks"].ToString();
                // Skips unchecked indexes and indexes already copied, so each chosen index yields
                // exactly one row.
                if (!al_chosen.Contains(s_indeks) || dt_new.Select("indeks = " + Convert.ToInt32(s_indeks)).Length > 0)
                {
                    continue;
                }
                // Prefers the user's own row over the common one for the same index.
                DataRow[] dr_own = dt_items.Select("indeks = " + Convert.ToInt32(s_indeks) + " and brukerid <> '%'");
                dt_new.ImportRow(dr_own.Length > 0 ? dr_own[0] : dr);
            }
            // The delete and all inserts run in one transaction, so a failure at any step rolls
            // back to the previous setup.
            activeconn.BeginTransaction();
            // Only the user's own rows are deleted; the common '%' rows are never touched here.
            activeconn.NewDeleteCommand("delete from brukersporringer where upper(brukerid) = ? and indeks > 110 and indeks < 120");
            activeconn.NewParameterValue("Delete", "p0", "varchar2", Math.Max(1, cStartData.JTUser.Length), cStartData.JTUser.ToUpper());
            int i_rows = 0;
            string s_ret = activeconn.ExecuteDeleteSQL(ref i_rows);
            foreach (DataRow dr in dt_new.Rows)
            {
                // After the first non-OK result no further insert runs, and that status is kept
                // for the rollback below.
                if (s_ret != "OK")
                {
                    break;
                }
                string s_cols = "";
                string s_pars = "";
                // The column list comes from the copied table, so every column loaded by select *
                // is written back.
                foreach (DataColumn col in dt_new.Columns)
                {
                    s_cols += (s_cols.Length > 0 ? ", " : "") + col.ColumnName;
                    s_pars += (s_pars.Length > 0 ? ", " : "") + "?";
                }
                activeconn.NewInsertCommand("insert into brukersporringer (" + s_cols + ") values (" + s_pars + ")");
                for (int i = 0; i < dt_new.Columns.Count; i++)
                {
                    // The user id column is always set to the current user in upper case, which
                    // turns a copied common row into the user's own.
                    object o_val = dt_new.Columns[i].ColumnName.ToLower() == "brukerid" ? cStartData.JTUser.ToUpper() : dr[i];
                    // The parameter type follows the value's runtime type; anything that is not a
                    // date or one of these numeric types, DBNull included, is sent as varchar2.
                    string s_type = o_val is DateTime ? "date" : (o_val is int || o_val is long || o_val is decimal || o_val is double) ? "number" : "varchar2";
                    // The size is the text length with a floor of 1, so empty values still get a
                    // valid size.
                    activeconn.NewParameterValue("Insert", "p" + i.ToString(), s_type, Math.Max(1, o_val.ToString().Length), o_val);
                }
                s_ret = activeconn.ExecuteInsertSQL(ref i_rows);
            }
            if (s_ret == "OK")
            {
                // The commit's own status becomes the method's result.
                s_ret = activeconn.Commit();
            }
            else
            {
                activeconn.Rollback();
            }
            return s_ret;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                string s_ret = SaveSetup();
                if (s_ret != "OK")
                {
                    // A non-OK status becomes a cDBException, so it is shown through the same
                    // handler as thrown database errors.
                    throw new cDBException(s_ret);
                }
                // Reloading reads the saved rows and Home items again, so the checks show what was
                // stored; the change is then raised for the explorer.
                FillList();
                RaiseChanged();
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
        }
    }
}
