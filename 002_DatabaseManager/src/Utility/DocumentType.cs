using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace DatabaseManager.Utility
{
    /// <summary>
    /// Maps file extensions to the FileFormat text stored in the database, and decides which files
    /// can be thumbnails.
    /// </summary>
    public class DocumentType
    {

        /// <summary>
        /// The dictionary contains mappings between file extensions (uppercase) and database-FileFormat
        /// </summary>
        private static Dictionary<string, string> FormatDictionary = new Dictionary<string, string>()
        {
            {"JPG","JPEG Image"},
            {"JPEG","JPEG Image"},
            {"BMP","Bitmap Image"},
            {"GIF","GIF Image"},
            {"PNG","PNG Image"},
            {"TIF","Tag Image"},
            {"TIFF","Tag Image"},
            {"DOC","Microsoft Word Document"},
            {"DOCX","Microsoft Word Document"},
            {"DOCM","Microsoft Word Macro-Enabled Document"},
            {"MPP","Microsoft Project Document"},
            {"XLS","Microsoft Excel Document"},
            {"XLSX","Microsoft Excel Document"},
            {"RTF","Rich Text Format"},
            {"PDF","Adobe Acrobat Document"},
            {"MOV","QuickTime-film"},
            {"PPT","Microsoft PowerPoint Document"},
            {"PPTX","Microsoft PowerPoint Document"}
        };

        /// <summary>
        /// Returns a string describing the fileformat for a specified file extension
        /// </summary>
        /// <param name="extension"></param>
        /// <returns>The file description for provided extension. If no matching description was found, the extension without the dot will be returned</returns>
        public static string GetFileTypeForExtension(string extension)
        {
            // Removes every dot and upper-cases the rest to match the dictionary keys, so ".docx"
            // becomes "DOCX" and maps to "Microsoft Word Document". A null extension throws here.
            extension = extension.Replace(".", "").ToUpper();
            // For an unknown extension the lower-case form is returned, so ".ABC" gives "abc".
            string fileFormat = extension.ToLower();
            if (FormatDictionary.ContainsKey(extension))
                fileFormat = FormatDictionary[extension];

            return fileFormat;
        }

        /// <summary>
        /// Returns a string describing the fileformat for the filetype of a specified filename
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>The fileformat for provided filename</returns>
        public static string GetFileTypeForFilename(string fileName)
        {
            // A name with no extension gives an empty string, and that empty string is returned as
            // the file type.
            var extension = Path.GetExtension(fileName);
            return GetFileTypeForExtension(extension);
        }

        /// <summary>
        /// Must stay in the same upper-case, dot-free form that IsAllowedImageType produces.
        /// </summary>
        private static List<string> AllowedImageTypes = new List<string>()
        {
            "JPG",
            "JPEG",
            "BMP",
            "GIF",
            "PNG",
            "TIF",
            "TIFF"
        };

        /// <summary>
        /// Validates whether a provided filename represents a filetype allowed for a thumbnail image
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>True if filetype is allowed, otherwise false</returns>
        public static bool IsAllowedImageType(string fileName)
        {
            // "photo.jpeg" becomes "JPEG" and is allowed. A file with no extension becomes "" and
            // is rejected.
            var extension = Path.GetExtension(fileName).ToUpper().Replace(".", "");
            return AllowedImageTypes.Contains(extension);
        }
    }
}
