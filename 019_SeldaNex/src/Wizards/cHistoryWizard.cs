using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Wizard that registers an executed job (history): the wizard of the event HISTORY.
    /// </summary>
    public class cHistoryWizard : cJTDevExWizard
    {
        public cHistoryWizard(cDBConn conn) : base(conn, "HISTORY", null)
        {
        }
    }
}
