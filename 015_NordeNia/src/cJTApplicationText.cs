/*
 * Looks up user-facing text by code, either from the resource class or from the programtekster
 * table, chosen on each call by the static flag b_useres. The database path reads the column
 * picked by cStartData.LangSuffix, and the overloads that take extra values put them in place of
 * the #1 to #4 markers in the fetched text.
 */
namespace NordeNia
{
  public class cJTApplicationText
  {
    /// <summary>
    /// A static bool starts as false, so lookups go to the database until this is set.
    /// </summary>
    static bool b_useres;

    public cJTApplicationText() {
      new JTRes.cJTApplicationTextRes();
    }

    static string GetDBText(JTDBConn.cDBConn conn, string s_code) {
      string s_ok = "OK";
      string s_tekst = "";
      try {
        // Single quotes in the code are doubled, so the code it's becomes 'it''s' in the literal;
        // a null code is sent as the empty code.
        string s_sql = "select tekst_" + cStartData.LangSuffix + " from programtekster where kode = '" + (s_code ?? "").Replace("'", "''") + "'";
        s_ok = conn.GetText(s_sql, ref s_tekst);
        // A status other than OK is thrown and caught just below, so a failed lookup returns
        // s_tekst instead of raising an error to the caller.
        if (s_ok != "OK") {
          throw new JTDBConn.cDBException(s_ok);
        }
        // The NOTVALID value is turned into an empty string.
        if (s_tekst == "NOTVALID") {
          s_tekst = "";
        }
      } catch (JTDBConn.cDBException) { } catch (System.Exception) { }
      return s_tekst;
    }

    public static void SetCulture(string s_cult) {
      JTRes.cJTApplicationTextRes.SetCulture(s_cult);
    }

    /// <summary>
    /// Unlike the other getters, this one has no database path.
    /// </summary>
    public static string GetJTText(string s_text) {
      return JTRes.cJTApplicationTextRes.GetJTText(s_text);
    }

    public static string GetMenuText(string s_text) {
      return b_useres ? JTRes.cJTApplicationTextRes.GetMenuText(s_text) : GetDBText(JTDBConn.cActiveConn.ActiveConn, s_text);
    }

    public static string GetUserMessage(JTDBConn.cDBConn conn, string s_text) {
      return b_useres ? JTRes.cJTApplicationTextRes.GetUserMessage(s_text) : GetDBText(conn, s_text);
    }

    public static string GetUserMessage(string s_text) {
      return b_useres ? JTRes.cJTApplicationTextRes.GetUserMessage(s_text) : GetDBText(JTDBConn.cActiveConn.ActiveConn, s_text);
    }

    public static string GetUserMessage(string s_text, string s_replace1) {
      return b_useres ? JTRes.cJTApplicationTextRes.GetUserMessage(s_text, s_replace1) : GetDBText(JTDBConn.cActiveConn.ActiveConn, s_text).Replace("#1", s_replace1);
    }

    public static string GetUserMessage(string s_text, string s_replace1, string s_replace2) {
      // The markers are replaced in order, so a first value that contains "#2" has that part
      // replaced again by the second value.
      return b_useres ? JTRes.cJTApplicationTextRes.GetUserMessage(s_text, s_replace1, s_replace2) : GetDBText(JTDBConn.cActiveConn.ActiveConn, s_text).Replace("#1", s_replace1).Replace("#2", s_replace2);
    }

    public static string GetUserMessage(string s_text, string s_replace1, string s_replace2, string s_replace3) {
      return b_useres ? JTRes.cJTApplicationTextRes.GetUserMessage(s_text, s_replace1, s_replace2, s_replace3) : GetDBText(JTDBConn.cActiveConn.ActiveConn, s_text).Replace("#1", s_replace1).Replace("#2", s_replace2).Replace("#3", s_replace3);
    }

    public static string GetUserMessage(string s_text, string s_replace1, string s_replace2, string s_replace3, string s_replace4) {
      return b_useres ? JTRes.cJTApplicationTextRes.GetUserMessage(s_text, s_replace1, s_replace2, s_replace3, s_replace4) : GetDBText(JTDBConn.cActiveConn.ActiveConn, s_text).Replace("#1", s_replace1).Replace("#2", s_replace2).Replace("#3", s_replace3).Replace("#4", s_replace4);
    }
  }
}
