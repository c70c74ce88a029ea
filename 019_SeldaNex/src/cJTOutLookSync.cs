/*
 * Looks up Outlook calendar paths once and caches them. The constructor builds a cJTScheduler that
 * exports one job, but only when the job id matches exactly one t24jobb_historikk row.
 */
using System;
using System.Linq;
using System.Data;

using System.Windows.Forms;
using System.Security.Principal;

using DevExpress.XtraScheduler.Outlook;
using DevExpress.XtraScheduler.Outlook.Native;

using DevExpress.XtraScheduler.Xml;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Services;

using SeldaNex;


using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace SeldaNex {
    public class cJTOutLookSync {
        cJTScheduler sch;

        string[] outlookCalendarPaths;
        public string[] OutlookCalendarPaths() {
            // The cache also holds a failed lookup's empty array, so the lookup is never retried
            // for this object.
            if (outlookCalendarPaths != null)
                return outlookCalendarPaths;

            try {
                outlookCalendarPaths = OutlookExchangeHelper.GetOutlookCalendarPaths();
            } catch (Exception) {
                // Any lookup failure gives an empty array instead of an exception.
                outlookCalendarPaths = new string[] { };
            }

            return outlookCalendarPaths;
        }
        /// <summary>
        /// Synkroniser og oppdater avtjtet tid/reell utførelsestid.
        /// </summary>
        public cJTOutLookSync(cDBConn conn, string s_jobid) {

            string sRes = "OK";

            try {
                long jobId;
                // A non-numeric id returns silently and leaves sch null.
                if (!long.TryParse(s_jobid, out jobId))
                    return;

                DataSet ds = new DataSet();
                // Only the row count is used later; the selected columns are never read.
                sRes = conn.GetDataSet(ref ds, "t24jobb_historikk", "select ansv_utf, ansvarlig from t24jobb_historikk where objectid = " + jobId.ToString());
                if (sRes != "OK")
                    throw new cDBException(sRes);

                // Zero or several matching rows also leave sch null.
                if (ds.Tables[0].Rows.Count == 1) {
                    sch = new cJTScheduler(conn, "ShowResources", "ExportOneJob", DateTime.Now, s_jobid);
                }

            } catch (cDBException) {
                throw;
            } catch (Exception) {
                throw;


            }

        }

    }
}
