/*
 * Loads, saves and deletes a property building, and keeps its linked ground properties in an extra
 * probldproground table of the shared ds_object DataSet. The constructor adds that table and its
 * relation to probld. GetData fills the base tables and then the ground links. Save writes the
 * ground properties first, then rewrites the link rows, and lets the base class save the rest
 * last. Static helpers update the building image and delete a building inside a transaction,
 * building SQL by concatenation with quotes doubled by EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using JTDBConn;
using JTImageRes;
using JTUserMessage;
using NordeNia;


namespace WELDEBEX.Objektklasser
{
    /// <summary>
    /// Klasse for håndtering av eiendomsbygg.
    /// </summary>
    public class Bygning : cGARDETOObject
    {
        /// <summary>
        /// Reads the code from the first probld row, so GetData must have loaded a row first; with
        /// an empty table the Rows indexer throws.
        /// </summary>
        public string ProBldCode
        {
            get
            {
                return ds_object.Tables["probld"].Rows[0]["probld_code"].ToString();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null and concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds the proground and probldproground tables, extends the link table with the proground
        /// columns that GetProGrounds selects, and relates it to probld on probld_code.
        /// Relations.Add needs the probld table and its probld_code column already in ds_object
        /// when the constructor body calls this.
        /// </summary>
        private void AddToDataSet()
        {
            ds_object.Tables.Add(HelpClasses.CreateDataTable("proground"));
            ds_object.Tables.Add(HelpClasses.CreateDataTable("probldproground"));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("ssid", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("komm", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("gnr", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("bnr", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("snr", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("fnr", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("name", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("area", typeof(double)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("purchase_cost", typeof(double)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("date_acquired", typeof(DateTime)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("repurchase_cost", typeof(double)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("market_value", typeof(double)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("market_val_date", typeof(DateTime)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("market_val_by", typeof(string)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("book_value", typeof(double)));
            ds_object.Tables["probldproground"].Columns.Add(new DataColumn("book_date", typeof(DateTime)));
            ds_object.Relations.Add("probld_probldproground", ds_object.Tables["probld"].Columns["probld_code"],
              ds_object.Tables["probldproground"].Columns["probld_code"]);
        }
        /// <summary>
        /// This call and the insert in Save pass the same sixteen column names, the ones added from
        /// proground in AddToDataSet.
        /// </summary>
        private void DeleteProGrounds()
        {
            HelpClasses.DeleteFromTable(ds_object, "probldproground", "probldproground", null,
              new List<string>(new string[]{"ssid", "komm", "gnr", "bnr", "snr", "fnr", "name", "area",
      "purchase_cost", "date_acquired", "repurchase_cost", "market_value", "market_val_date", 
      "market_val_by", "book_value", "book_date"}));
        }
        /// <summary>
        /// Lagrer endringer på bygget.
        /// </summary>
        public override string Save()
        {
            // The steps run in a fixed order: link-table delete, update of existing ground
            // properties, save of new ones, insert of link rows, then the base save. The first
            // step that fails skips the rest, and its message is returned as text instead of OK
            // rather than thrown.
            string s_mess = "OK";

            try
            {
                DeleteProGrounds();
                DataTable dt_proground = ds_object.Tables["probldproground"];
                s_mess = GrunnEiendom.UpdateProGrounds(dt_proground);
                if (s_mess != "OK")
                {
                    throw new cDBException(s_mess);
                }
                s_mess = GrunnEiendom.SaveNewProGrounds(dt_proground);
                if (s_mess != "OK")
                {
                    throw new cDBException(s_mess);
                }

                // Rows added for this building can have an empty probld_code; they get the current
                // building's code before insertion, while rows that already have a code keep it. A
                // DBNull value also counts as empty, since its ToString is an empty string.
                foreach (DataRow dr in dt_proground.Rows)
                {
                    if (dr["probld_code"].ToString().Length == 0)
                    {
                        dr["probld_code"] = ProBldCode;
                    }
                }

                HelpClasses.InsertIntoTable(ds_object, "probldproground", "probldproground", null,
                  new List<string>(new string[]{"ssid", "komm", "gnr", "bnr", "snr", "fnr", "name", "area",
      "purchase_cost", "date_acquired", "repurchase_cost", "market_value", "market_val_date", 
      "market_val_by", "book_value", "book_date"}));

                // Kaller metoden i superklassen for å fullføre eventuelle andre endringer
                s_mess = base.Save();
                return s_mess;
            }
            catch (cDBException dbex)
            {
                return dbex.JTMessage;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public override void GetData(string s_nodecode)
        {
            base.GetData(s_nodecode);
            GetProGrounds(s_nodecode);
        }
        public void GetProGrounds(string pro_code)
        {
            string s_mess = "OK";
            try
            {
                // Joins probldproground to proground on proground_code. The ssid column joins
                // komm, gnr, bnr, fnr and snr with slashes, skipping null parts; e.g. komm 0301,
                // gnr 12, bnr 5, fnr null, snr 3 gives 0301/12/5/3, with fnr placed before snr.
                s_mess = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "probldproground",
                  "select probldproground.probld_code as probld_code, probldproground.proground_code as proground_code, " +
      "case when komm is null then  '' else komm end || case when gnr is null then '' else  '/' || gnr end || " +
      "case when bnr is null then '' else '/' || bnr end || case when fnr is null then '' else '/' || fnr end || " +
      "case when snr is null then '' else '/' || snr end as ssid, " +
      "proground.komm as komm, " +
      "proground.gnr as gnr, proground.bnr as bnr, proground.snr as snr, proground.fnr as fnr, proground.name as name, " +
      "proground.area as area, " +
      "proground.purchase_cost as purchase_cost, proground.date_acquired as date_acquired, " +
      "proground.repurchase_cost as repurchase_cost, " +
      "proground.market_value as market_value, " +
      "proground.market_val_date as market_val_date, " +
      "proground.market_val_by as market_val_by, " +
      "proground.book_value as book_value, " +
      "proground.book_date as book_date " +
      "from probldproground, proground where proground.proground_code = probldproground.proground_code and " +
         "probldproground.probld_code = '" + EscapeSql(pro_code) + "'");
                if (s_mess != "OK")
                {
                    throw new cDBException(s_mess);
                }
            }
            catch (cDBException dbex)
            {
                // Failures are shown to the user and not rethrown, so GetData completes even when
                // the ground links could not be loaded.
                cUserMessage.ShowMessage(dbex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }
        public void UpdateCleaningData()
        {
        }
        public void GetLeaseData(string nodeCode)
        {
            // Requires a lealease table in DSObject. It is cleared first, so repeated calls
            // replace the previous leases rather than append to them. Leases are found through
            // leasepro rows that point at the building code.
            DataTable dt = DSObject.Tables["lealease"];
            dt.Clear();
            HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dt, String.Format("select lealease.* from lealease where ('validlease' = 'validlease') and lealease_id in (select lealease_id from leasepro where probld_code = '{0}')", EscapeSql(nodeCode)));
        }
        public Bygning(cDBConn conn, string s_cat_in, cNodeType jtnode)
            : base(conn, s_cat_in, jtnode)
        {
            AddToDataSet();
        }
        public static void UpdateBuildingImage(string image_id, string probld_code)
        {
            // Sets image_id on the probld row with this code; NewUpdateCommand prepares the
            // statement and ExecuteUpdateSQL runs it, reporting affected rows through rows.
            cActiveConn.ActiveConn.NewUpdateCommand("update probld set image_id = '" + EscapeSql(image_id) +
              "' where probld_code = '" + EscapeSql(probld_code) + "'");
            int rows = -1;
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref rows);
        }
        public static bool DeleteBuildingObject(cNodeType jtnode)
        {
            try
            {
                // Deletion needs the EBA delete privilege; without it the user is told, and
                // nothing is changed.
                if (!cStartData.CheckDeletePriv("EBA"))
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("PROBLDDELETE"), cStartData.JTAppMainName);
                    return false;
                }

                // Only an answer of no, in any letter case, cancels; any other answer goes on to
                // delete.
                if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETE" + jtnode.ObjectCategory) +
                  " (" + jtnode.NodeName + ")", cStartData.JTAppMainName).ToLower() == "no")
                {
                    return false;
                }

                // Both deletes run in one transaction, so a failure in either rolls back both.
                cActiveConn.ActiveConn.BeginTransaction();

                string s_probld_code = jtnode.NodeCode;

                // Deleting link parameters
                string s_mess;
                // Link parameter rows for the building are removed before the building row itself.
                s_mess = HelpClasses.RunDeleteCommand("delete from ccprobldpar where probld_code = '" + EscapeSql(s_probld_code) + "'");
                if (s_mess != "OK")
                {
                    throw new cDBException(s_mess);
                }
                
                // Deleting probld
                s_mess = HelpClasses.RunDeleteCommand("delete from probld where probld_code = '" + EscapeSql(s_probld_code) + "'");
                if (s_mess != "OK")
                {
                    throw new cDBException(s_mess);
                }

                cActiveConn.ActiveConn.Commit();

                return true;
            }
            catch (cDBException dbex)
            {
                cActiveConn.ActiveConn.Rollback();

		// ORA-02292 is the Oracle error for deleting a row that child rows still reference; it
		// gets a specific message instead of the raw database text.
		if (dbex.JTMessage.Contains("ORA-02292"))
		{
		    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("DELETENOTVALIDPROBLD"), cStartData.JTAppMainName);
		}
		else
		{
		    cUserMessage.ShowMessage(dbex.JTMessage, cStartData.JTAppMainName);
		}
                
                return false;
            }
        }
    }
}
