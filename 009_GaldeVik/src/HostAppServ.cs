using System;
using System.Configuration;
using System.IO;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace GaldeVik
{
    /// <summary>
    /// The program's host services for the drawing engine: where configuration folders and the
    /// files a drawing refers to (plot style sheets, fonts, references) are found.
    /// </summary>
    public class HostAppServ : HostApplicationServices
    {
        private Services _services;

        public HostAppServ(Services services)
        {
            _services = services;
        }

        /// <summary>
        /// The folder of a configuration type, such as "PrinterStyleSheetDir": the appSetting of
        /// that name, else the folder of that name beside the program. An empty string when
        /// neither exists.
        /// </summary>
        public string FindConfigPath(string configType)
        {
            string path = ConfigurationManager.AppSettings[configType];
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                return path;
            }
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configType);
            if (Directory.Exists(path))
            {
                return path;
            }
            return "";
        }

        /// <summary>
        /// The full path of a file: as given when it exists, else in the drawing's folder, the
        /// plot style folders (DDPLOTSTYLEPATHS) or beside the program. An empty string when it is
        /// not found.
        /// </summary>
        public override string FindFile(string fileName, Database database, FindFileHint hint)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return "";
            }
            if (File.Exists(fileName))
            {
                return Path.GetFullPath(fileName);
            }
            string name = Path.GetFileName(fileName);
            string folders = "";
            if (database != null && !string.IsNullOrEmpty(database.Filename))
            {
                folders = Path.GetDirectoryName(database.Filename);
            }
            folders = folders + ";" + Environment.GetEnvironmentVariable("DDPLOTSTYLEPATHS") + ";" + AppDomain.CurrentDomain.BaseDirectory;
            foreach (string folder in folders.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string candidate = Path.Combine(folder, name);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }
            return "";
        }
    }
}
