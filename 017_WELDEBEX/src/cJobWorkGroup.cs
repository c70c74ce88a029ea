using JTDBConn;

namespace WELDEBEX
{
    public partial class cJob : cObject
    {
        /// <summary>
        /// Arbeidsgruppen for et objekt uten egen gruppe på jobbspesifikasjonen: gruppen på den
        /// siste arbeidsordren på objektet som har en, ellers "".
        /// </summary>
        public static string FindWorkResourceGroup(string s_objid)
        {
            long l_objid;
            if (string.IsNullOrEmpty(s_objid) || !long.TryParse(s_objid, out l_objid))
                return "";
            return cDBQuery.Text(cActiveConn.ActiveConn,
                "select arbeidsgruppe from t24jobb_historikk where objid = ? and arbeidsgruppe is not null order by objectid desc",
                l_objid);
        }
    }
}
