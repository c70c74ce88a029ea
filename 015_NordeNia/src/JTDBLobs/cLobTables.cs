using System;
using System.Collections.Generic;

namespace JTDBLobs
{
    /// <summary>
    /// The tables that hold large objects and the key columns a row of each is found by, in the
    /// order the callers give the key values (worked out from the callers of cDBDoc and
    /// cDBParagraph).
    /// </summary>
    public class cLobTables
    {
        static readonly Dictionary<string, string[]> keycolumns = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "DOCUMENTS", new string[] { "document" } },
            { "BRUKER_XML", new string[] { "document" } },
            { "IMAGE_ORG", new string[] { "image" } },
            { "IMAGE_THB", new string[] { "image" } },
            { "LEAPARAGRAPH", new string[] { "leaparagraph_id" } },
            { "LEASEPARA", new string[] { "leaparagraph_id", "lealease_id" } },
            { "T161TILSTANDER_VERDI", new string[] { "tilst_objectid", "verdinr" } },
            { "T246JS_TILSTANDER", new string[] { "tilst_objectid", "js_objectid", "styring" } },
            { "T159TILSTANDSPARAM", new string[] { "paramnr" } },
            { "T52TEKST_ARKIV", new string[] { "tekst_k" } },
            { "E_MWOTASKPROC", new string[] { "mwotaskproc_id" } },
        };

        /// <summary>
        /// The key columns of a table; the object tables are keyed by objectid.
        /// </summary>
        public static string[] KeyColumns(string s_table)
        {
            string[] s_cols;
            if (keycolumns.TryGetValue(s_table, out s_cols))
                return s_cols;
            return new string[] { "objectid" };
        }

    }
}
