using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NordeNia
{
    /// <summary>
    /// Reads a CSV file line by line. Fields are split at Separator; a field in double quotes
    /// may hold the separator, and a doubled quote inside it stands for one quote. A quoted
    /// field left open at the end of its line is a CSVReaderException. TagColNo, DateColNo and
    /// ValColNo tell the caller which field holds the tag, the date and the value.
    /// </summary>
    public class cCSVReader : IDisposable
    {
        private StreamReader reader;
        private char separator = ',';
        private int i_lineno;

        public int TagColNo { get; set; }
        public int DateColNo { get; set; }
        public int ValColNo { get; set; }

        public cCSVReader(string s_filename, Encoding encoding)
        {
            reader = new StreamReader(s_filename, encoding);
        }

        public cCSVReader(Stream stream, Encoding encoding)
        {
            reader = new StreamReader(stream, encoding);
        }

        public char Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// The fields of the next line; null at the end of the file.
        /// </summary>
        public string[] GetCSVLine()
        {
            string s_line = reader.ReadLine();
            if (s_line == null)
                return null;
            i_lineno++;
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool b_quoted = false;
            for (int i = 0; i < s_line.Length; i++)
            {
                char c = s_line[i];
                if (b_quoted)
                {
                    if (c == '"' && i + 1 < s_line.Length && s_line[i + 1] == '"')
                    {
                        sb.Append('"');
                        i++;
                    }
                    else if (c == '"')
                        b_quoted = false;
                    else
                        sb.Append(c);
                }
                else if (c == '"' && sb.Length == 0)
                    b_quoted = true;
                else if (c == separator)
                {
                    fields.Add(sb.ToString());
                    sb.Length = 0;
                }
                else
                    sb.Append(c);
            }
            if (b_quoted)
                throw new CSVReaderException("Unterminated quoted field in line " + i_lineno);
            fields.Add(sb.ToString());
            return fields.ToArray();
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }
    }
}
