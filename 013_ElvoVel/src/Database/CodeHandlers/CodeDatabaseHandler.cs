/*
 * Hands an RTF text lookup for a table, column and key values straight to HelpClasses and returns
 * its success flag and outputs unchanged.
 */
using System.IO;


using CommonLibraries.DatabaseManager;
using CommonLibraries.DatabaseManager.DatabaseHandlers;

using ElvoVel.Database.Mappings;

using DevExpress.XtraRichEdit;


using NordeNia;
using CommonLibraries.Logging;
using ElvoVel.Model.CommonModels;

namespace ElvoVel.Database.CodeHandlers
{
    public class CodeDatabaseHandler
    {

        // Retrieving rtftext
        public static bool GetRTFTextFromDatabase(string tablename, string columnname, string[] keys, out MemoryStream rtfstream, out bool isTextFormat, out string text)
        {
            // The WorkOrderHandler text getters use only the returned flag and the plain-text
            // output, and ignore the stream and format flag.
            return HelpClasses.GetRTFTextFromDatabase(tablename, columnname, keys, out rtfstream, out isTextFormat, out text);
            
        }

    }
}
