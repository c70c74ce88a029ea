using System;
using System.Reflection;
using System.Resources;

namespace JTDBConn
{
    /// <summary>
    /// A database error as the program shows it: JTMessage holds the readable text, taken from
    /// the DBMessages resource set where the text or the given type is one of its keys.
    /// </summary>
    public class cDBException : ApplicationException
    {
        private static ResourceManager resourceManager;
        private string message;

        /// <summary>
        /// Returns null when the key is not in the resource set.
        /// </summary>
        public static string GetDBMessage(string text)
        {
            if (resourceManager == null)
            {
                resourceManager = new ResourceManager("JTDBConn.DBMessages", Assembly.GetExecutingAssembly());
            }
            return text == null ? null : resourceManager.GetString(text);
        }

        public string JTMessage
        {
            get { return message; }
        }

        public cDBException()
        {
            message = GetDBMessage("DBE_NONAME");
        }

        /// <summary>
        /// The text is passed as both message and type, so a text that starts with "DBE" is
        /// looked up as a resource key and not shown as it stands.
        /// </summary>
        public cDBException(string s_message) : this(s_message, s_message)
        {
        }

        /// <summary>
        /// Oracle error codes are mapped first. The result is then prefixed by a DBE resource
        /// text, or the whole message is looked up as a resource key.
        /// </summary>
        public cDBException(string s_message, string s_type) : base(s_message)
        {
            string s_from = s_message ?? "";
            message = s_from;
            if (s_from.StartsWith("ORA-00001"))
            {
                // "ORA-00001: unique constraint (S.PK_ORDER) violated" gives "PK_ORDER".
                int i_pk = s_from.IndexOf("PK");
                int i_end = i_pk > -1 ? s_from.IndexOf(")", i_pk) : -1;
                if (i_pk > -1 && i_end < 0)
                    i_end = s_from.IndexOf(" ", i_pk);
                if (i_end > -1)
                    message = GetDBMessage("DBEPKVIOLATION_SHOWPKNAME").Replace("#1", s_from.Substring(i_pk, i_end - i_pk));
                else
                    message = GetDBMessage("DBEPKVIOLATION").Replace("#1", s_from);
            }
            else if (s_from.StartsWith("ORA-01691"))
            {
                message = GetDBMessage("DBE_DBFULL").Replace("#1", s_from);
            }
            else if (s_from.StartsWith("ORA-12541"))
            {
                message = GetDBMessage("DBE_NOLISTENER").Replace("#1", s_from);
            }

            if (s_type != null && s_type.StartsWith("DBE") && GetDBMessage(s_type) != null)
            {
                if (!s_from.StartsWith("DBE"))
                    message = GetDBMessage(s_type) + " - " + message;
                else
                    message = GetDBMessage(s_type);
            }
            else
            {
                message = GetDBMessage(message) ?? message;
            }
        }
    }
}
