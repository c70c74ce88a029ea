/*
 * Empty class whose only member is a constructor that does nothing.
 */
using DevExpress.XtraReports.UI;
using JTDBConn;
using WELDEBEX;

namespace JTReports
{
    public class cJTParameterForm
    {
        public cJTParameterForm()
        {
        }
    }
}
