using System;
using System.ComponentModel;
using System.Data;
using JobPlanGeneration.Controller;
using JTDBConn;

namespace WELDEBEX.Jobbplangenerering
{
    /// <summary>
    /// Jobbplangenerering i programmet (parameteren GENJOBPLANFROM = Code), for et utstyr, en
    /// jobbspesifikasjon, en jobb eller et område. Arbeidet gjøres av JobPlanGenerationController;
    /// med en BackgroundWorker meldes framdriften for hver spesifikasjon i området.
    /// </summary>
    public class GenJobbPlan : IDisposable
    {
        private readonly BackgroundWorker bgw;
        private readonly cDBConn conn = cActiveConn.ActiveConn;

        public GenJobbPlan()
        {
        }

        public GenJobbPlan(BackgroundWorker worker)
        {
            bgw = worker;
        }

        private static void Check(string s_ret)
        {
            if (s_ret != "OK")
                throw new cDBException(s_ret);
        }

        public void GenererForUtstyr(string s_objid)
        {
            Check(JobPlanGenerationController.GenerateJobPlanEQ(conn, s_objid));
        }

        public void GenererForJobbspes(string s_jsobjectid)
        {
            Check(JobPlanGenerationController.GenerateJobPlanJS(conn, s_jsobjectid));
        }

        public void GenererForJobb(string s_jobobjectid)
        {
            Check(JobPlanGenerationController.GenerateJobPlanJob(conn, s_jobobjectid));
        }

        /// <summary>Alle spesifikasjonene på utstyr i området (koden på områdenivået).</summary>
        public void GenererForOmrade(string s_omr)
        {
            int i_level = NordeNia.cFunctions.GetAreaCodeLevel();
            DataTable dt = cDBQuery.Select(conn, "select js.objectid from t29jobb_spesifikasjon js inner join utstyr u on u.objid = js.objid where u.k"
                + i_level.ToString() + " = ?", s_omr);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Check(JobPlanGenerationController.GenerateJobPlanJS(conn, dt.Rows[i]["objectid"].ToString()));
                if (bgw != null && bgw.WorkerReportsProgress)
                    bgw.ReportProgress((i + 1) * 100 / dt.Rows.Count);
            }
        }

        public void Dispose()
        {
        }
    }
}
