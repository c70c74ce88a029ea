using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Wizard that registers an order: the wizard of the event ORDER.
    /// </summary>
    public class cOrderWizard : cJTDevExWizard
    {
        public cOrderWizard(cDBConn conn) : base(conn, "ORDER", null)
        {
        }
    }
}
