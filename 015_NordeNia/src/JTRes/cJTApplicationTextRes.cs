using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace JTRes
{
    /// <summary>
    /// The program's texts bundled with the program (used before a database with the table
    /// programtekster is at hand), in the culture of the user's language. A key with no bundled
    /// text is shown as the key itself.
    /// </summary>
    public class cJTApplicationTextRes
    {
        static ResourceManager rm;
        static CultureInfo ci_current = CultureInfo.CurrentCulture;

        public cJTApplicationTextRes()
        {
            if (rm == null)
                rm = new ResourceManager("JTRes.JTApplicationText", Assembly.GetExecutingAssembly());
        }

        public static CultureInfo CurrentCulture
        {
            get { return ci_current; }
        }

        public static string LangDateFormat
        {
            get { return ci_current.DateTimeFormat.ShortDatePattern; }
        }

        /// <summary>
        /// Takes the language suffix of the text table (no, en, se, de, es, fr) or a culture name.
        /// </summary>
        public static void SetCulture(string s_cult)
        {
            string s_name;
            switch ((s_cult ?? "").ToLowerInvariant())
            {
                case "no": s_name = "nb-NO"; break;
                case "en": s_name = "en-GB"; break;
                case "se": s_name = "sv-SE"; break;
                case "de": s_name = "de-DE"; break;
                case "es": s_name = "es-ES"; break;
                case "fr": s_name = "fr-FR"; break;
                default: s_name = s_cult; break;
            }
            try
            {
                ci_current = new CultureInfo(s_name);
            }
            catch (ArgumentException)
            {
                ci_current = CultureInfo.CurrentCulture;
            }
        }

        static string GetText(string s_key)
        {
            if (String.IsNullOrEmpty(s_key))
                return "";
            string s_text = null;
            try
            {
                if (rm != null)
                    s_text = rm.GetString(s_key, ci_current);
            }
            catch (MissingManifestResourceException) { }
            return s_text ?? s_key;
        }

        public static string GetJTText(string s_text)
        {
            return GetText(s_text);
        }

        public static string GetMenuText(string s_text)
        {
            return GetText(s_text);
        }

        public static string GetUserMessage(string s_text, params string[] s_replace)
        {
            string s_msg = GetText(s_text);
            for (int i = 0; i < s_replace.Length; i++)
                s_msg = s_msg.Replace("#" + (i + 1), s_replace[i]);
            return s_msg;
        }
    }
}
