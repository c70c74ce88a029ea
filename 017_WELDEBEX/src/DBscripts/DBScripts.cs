using System;
using System.IO;
using System.Reflection;

namespace DBscripts
{
    /// <summary>
    /// Tekstfilene databaseoppdateringen bruker (skript og standarddata), hentet med navnet uten
    /// filtype: først som innebygd ressurs i denne assemblyen (navnet slutter på ".navn" eller
    /// ".navn.sql"/".navn.txt"), ellers som fil i mappen DBscripts ved siden av assemblyen.
    /// </summary>
    public class DBScripts
    {
        private static readonly string[] extensions = { "", ".sql", ".txt", ".xml" };

        /// <summary>Innholdet i tekstfilen; FileNotFoundException når den ikke finnes.</summary>
        public string GetTextFile(string s_name)
        {
            Assembly asm = typeof(DBScripts).Assembly;
            foreach (string s_res in asm.GetManifestResourceNames())
            {
                foreach (string s_ext in extensions)
                {
                    if (s_res.EndsWith("." + s_name + s_ext, StringComparison.OrdinalIgnoreCase))
                    {
                        using (StreamReader sr = new StreamReader(asm.GetManifestResourceStream(s_res)))
                            return sr.ReadToEnd();
                    }
                }
            }
            string s_dir = Path.Combine(Path.GetDirectoryName(asm.Location) ?? ".", "DBscripts");
            foreach (string s_ext in extensions)
            {
                string s_path = Path.Combine(s_dir, s_name + s_ext);
                if (File.Exists(s_path))
                    return File.ReadAllText(s_path);
            }
            throw new FileNotFoundException("Database script not found: " + s_name, s_name);
        }
    }
}
