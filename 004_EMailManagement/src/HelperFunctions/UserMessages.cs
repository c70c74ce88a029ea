/*
 * Caches per-user and mail-server settings read from the database in static lazy properties, and
 * fetches program texts in the user's language. Each getter queries once while its field is null.
 * Because the database text is turned into a non-null string, even an empty result is cached. The
 * cache is shared by the whole process and not tied to the active connection, so values stay as
 * first read until a setter assigns them; assigning null forces a reload.
 */
using System.Linq;
using CommonLibraries.DatabaseManager;


namespace EMailManagement.HelperFunctions
{
    public class UserMessages
    {
        private static string _SenderName;
        public static string SenderName
        {
            get
            {
                if (_SenderName == null)
                    _SenderName = DatabaseCommands.GetDBText("select navn from t11bruker where brukerid = '" + CommonLibraries.DatabaseManager.ActiveDatabase.CurrentUser + "'").ToString();
                return _SenderName;
            }
            set
            {
                _SenderName = value;
            }
        }

        private static string _SenderAddress;
        public static string SenderAddress
        {
            get
            {
                if (_SenderAddress == null)
                    _SenderAddress = DatabaseCommands.GetDBText("select epost from t11bruker where brukerid = '" + CommonLibraries.DatabaseManager.ActiveDatabase.CurrentUser + "'").ToString();
                return _SenderAddress;
            }
            set
            {
                _SenderAddress = value;
            }
        }

        private static string _SMTPUseDefaultCredentials;
        public static string SMTPUseDefaultCredentials
        {
            get
            {
                if (_SMTPUseDefaultCredentials == null)
                    _SMTPUseDefaultCredentials = DatabaseCommands.GetDBText("select parametervalue from jtparameters where parametername = 'SMTPUseDefaultCredentials'").ToString();
                return _SMTPUseDefaultCredentials;
            }
            set
            {
                _SMTPUseDefaultCredentials = value;
            }
        }

        private static string _SMTPPort;
        public static string SMTPPort
        {
            get
            {
                if (_SMTPPort == null)
                    _SMTPPort = DatabaseCommands.GetDBText("select parametervalue from jtparameters where parametername = 'SMTPPort'").ToString();
                return _SMTPPort;
            }
            set
            {
                _SMTPPort = value;
            }
        }

        private static string _SMTPHost;
        public static string SMTPHost
        {
            get
            {
                if (_SMTPHost == null)
                    _SMTPHost = DatabaseCommands.GetDBText("select parametervalue from jtparameters where parametername = 'SMTPHost'").ToString();
                return _SMTPHost;
            }
            set
            {
                _SMTPHost = value;
            }
        }

        private static string _LangSuffix;
        public static string LangSuffix
        {
            get
            {
                if (_LangSuffix == null)
                {
                    // Maps the stored language name to a column suffix. Names must match exactly,
                    // and any other value, empty included, falls back to "no".
                    string s_lang = DatabaseCommands.GetDBText("select sprak from t11bruker where brukerid = '" + CommonLibraries.DatabaseManager.ActiveDatabase.CurrentUser + "'").ToString();
                    if (s_lang == "Norsk")
                    {
                        _LangSuffix = "no";
                    }
                    else if (s_lang == "English")
                    {
                        _LangSuffix = "en";
                    }
                    else if (s_lang == "Svenska")
                    {
                        _LangSuffix = "se";
                    }
                    else if (s_lang == "Deutsch")
                    {
                        _LangSuffix = "de";
                    }
                    else if (s_lang == "Espanol")
                    {
                        _LangSuffix = "es";
                    }
                    else if (s_lang == "Francais")
                    {
                        _LangSuffix = "fr";
                    }
                    else
                    {
                        _LangSuffix = "no";
                    }
                }
                // The suffix is appended to column names such as tekst_, subject_, body_ and
                // beskrivelse_, so those columns must exist for it.
                return _LangSuffix;
            }
            set
            {
                _LangSuffix = value;
            }
        }

        private static string _AppName;
        public static string AppName
        {
            get
            {
                // The default name is used until a setter assigns another one.
                if (_AppName == null)
                    _AppName = "GARDETO DravoRia";
                return _AppName;
            }
            set
            {
                _AppName = value;
            }
        }

        public static string GetUserMessageFromDatabase(string textCode)
        {
            // Looks the code up in the language column chosen by LangSuffix; a missing code
            // returns "" rather than null.
            return DatabaseCommands.GetDBText("select tekst_" + LangSuffix + " from programtekster where kode = '" + DatabaseCommands.EscapeText(textCode) + "'").ToString();
        }
   }
}
