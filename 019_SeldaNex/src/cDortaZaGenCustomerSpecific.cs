using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Generates the customer-specific setup of the customer the navigator's event names
    /// (GenerateMIBEDEX) by running its bundled setup script, MIBEDEXSetup.
    /// </summary>
    public class cDortaZaGenCustomerSpecific : cDortaZaGenKPI
    {
        public cDortaZaGenCustomerSpecific(cDBConn conn)
            : base(conn, cJTApplicationText.GetJTText("GenerateMIBEDEX"), "MIBEDEXSetup")
        {
        }
    }
}
