/*
 * Extends the defect object so that saving it also stores its queued image links and can lock the
 * work orders that correct it. Both steps run only after base.Save returns "OK".
 */
using System;
using System.Collections;
using JTDBConn;

namespace WELDEBEX
{
    public partial class cDefect
    {
        /// <summary>
        /// Document ids queued by AddImageRelation and not yet stored. An id stays in the queue
        /// until its relation insert succeeds.
        /// </summary>
        private readonly ArrayList al_newimages = new ArrayList();

        /// <summary>Med true signeres (låses, systemstatus L) arbeidsordrene som retter feilmeldingen når den lagres.</summary>
        public bool SignCorrJob { get; set; }

        /// <summary>Kobler bildet (dokumentobjektet i_docid) til feilmeldingen; Save lagrer koblingen (objekt_rel).</summary>
        public void AddImageRelation(int i_docid)
        {
            al_newimages.Add(i_docid);
        }

        public override string Save()
        {
            string s_ret = base.Save();
            // An id is removed only after its insert succeeds, so a failure leaves it queued for
            // the next Save.
            while (s_ret == "OK" && al_newimages.Count > 0)
            {
                s_ret = InsertNewObjectRelation(activeconn, sobjectid, al_newimages[0].ToString(), null);
                if (s_ret == "OK")
                    al_newimages.RemoveAt(0);
            }
            if (s_ret == "OK" && SignCorrJob)
            {
                // Sets status 'L' on the jobs linked to this defect through t121feiljob and stamps
                // the current time. The flag is cleared only when the update returns "OK".
                s_ret = cDBQuery.Execute(activeconn, "update t24jobb_historikk set systemstatus = 'L', systemstatusdato = ? where (systemstatus is null or systemstatus <> 'L') " +
                    "and objectid in (select j_objectid from t121feiljob where f_objectid = ?)", DateTime.Now, Convert.ToInt64(sobjectid));
                if (s_ret == "OK")
                    SignCorrJob = false;
            }
            return s_ret;
        }
    }
}
