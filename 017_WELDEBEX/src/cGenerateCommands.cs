using System.Collections.Generic;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Feltlister, parametermerker og parametere for insert- og update-kommandoer fra kolonnene i
    /// en tabell i et datasett. Arbeidet gjøres av de samme metodene i NordeNia.HelpClasses
    /// (uten visningsfelt og uten prefiks), så begge gir kommandoer i samme kolonnerekkefølge.
    /// </summary>
    public class cGenerateCommands
    {
        public static string GenerateFieldList(DataSet ds, string s_table)
        {
            return HelpClasses.GenerateFieldList(ds, s_table, "", null);
        }

        public static string GenerateInsertParamsList(DataSet ds, string s_table)
        {
            return HelpClasses.GenerateInsertParamsList(ds, s_table, null);
        }

        public static string GenerateUpdateParamsList(DataSet ds, string s_table)
        {
            return HelpClasses.GenerateUpdateParamsList(ds, s_table, null);
        }

        /// <summary>Parametrene til en setning uten where-del (insert).</summary>
        public static void GenerateParameters(cDBConn conn, DataSet ds, string s_table, string s_commandtype)
        {
            GenerateParameters(conn, ds, s_table, s_commandtype, null);
        }

        /// <summary>Parametrene; keyparams er nøkkelkolonnene i where-delen, i den rekkefølgen.</summary>
        public static void GenerateParameters(cDBConn conn, DataSet ds, string s_table, string s_commandtype, string[] keyparams)
        {
            HelpClasses.GenerateParameters(conn, ds, s_table, s_commandtype, keyparams == null ? null : new List<string>(keyparams), null);
        }
    }
}
