using System;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Hvilke tilstandsparametere (t159tilstandsparam, alias p) som hører til et utstyr: en
    /// parameter som ennå ikke er målt på noe utstyr, eller som er målt på utstyr av samme
    /// utstyrstype (utstyr.utstyr_k) som utstyret.
    /// </summary>
    public class cCodeEquipRelations
    {
        /// <summary>
        /// Vilkåret for utstyret s_objid, med mellomrom foran og bak, klart til å settes inn
        /// etter "where" og foran "and".
        /// </summary>
        public static string RelCodeWhere(cDBConn conn, string s_objid)
        {
            long l_objid;
            long.TryParse(s_objid, out l_objid);
            return " (not exists (select 1 from t160tilstander rt where rt.paramnr = p.paramnr and rt.uts_objectid is not null)" +
                " or p.paramnr in (select rt.paramnr from t160tilstander rt, utstyr ru, utstyr re" +
                " where ru.objid = rt.uts_objectid and ru.utstyr_k = re.utstyr_k and re.objid = " + l_objid + ")) ";
        }
    }
}
