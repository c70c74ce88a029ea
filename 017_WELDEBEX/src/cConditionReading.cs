using JTDBConn;

namespace WELDEBEX
{
    /// <summary>
    /// Avlesninger av tilstander (t161tilstander_verdi).
    /// </summary>
    public class cConditionReading : cTableObject
    {
        /// <summary>True når en avlesning med mobile_id er lest inn fra mobilen før.</summary>
        public static bool CheckMobileId(cDBConn conn, string s_mobile_id) { return MobileIdExists(conn, "t161tilstander_verdi", s_mobile_id); }
    }
}
