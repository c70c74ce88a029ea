using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Wizard that registers a work order, under the node it was started from: the wizard of the event WORKORDER.
    /// </summary>
    public class cWorkOrderWizard : cJTDevExWizard
    {
        public cWorkOrderWizard(cDBConn conn, cNodeType jtnode) : base(conn, "WORKORDER", jtnode)
        {
        }
    }
}
