/*
 * Holds the settings for one export: company, person, description, output file name and six group
 * level codes. DefaultSetup fills them from cStartData and fixed text.
 */
using NordeNia;

namespace NS3459Export.Model
{
    public class ExportSetup
    {
        public string FirmaNavn { get; set; }
        public string Person { get; set; }
        public string Beskrivelse { get; set; }
        public string FileName { get; set; }
        public string GroupLevelCode1 { get; set; }
        public string GroupLevelCode2 { get; set; }
        public string GroupLevelCode3 { get; set; }
        public string GroupLevelCode4 { get; set; }
        public string GroupLevelCode5 { get; set; }
        public string GroupLevelCode6 { get; set; }

        /// <summary>
        /// Returnerer et ExportSetup objekt med data om eksport av foresp.
        /// </summary>
        public static ExportSetup DefaultSetup()
        {
            ExportSetup setup = new ExportSetup();
            setup.FirmaNavn = cStartData.CustomerName;
            setup.Person = cStartData.MyFullName;
            setup.Beskrivelse = "Eksport av skjøtselsoppgaver fra GARDETO Park";
            // Joins the parts with a backslash, so a JTTempPath of C:\Temp gives
            // C:\Temp\fentafeneksport.xml, and a trailing backslash on JTTempPath would be
            // doubled.
            setup.FileName = cStartData.JTTempPath + @"\fentafeneksport.xml";
            // Only level 1 is set, so GroupLevelCode2 to GroupLevelCode6 stay null in the default
            // setup.
            setup.GroupLevelCode1 = "tasktype_code";
            return setup;
        }
    }
}
