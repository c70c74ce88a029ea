using System;
using System.IO;
using System.Text;

namespace NordeNia
{
    /// <summary>
    /// A log file: each add writes one line. The file is appended to unless b_overwrite is set.
    /// </summary>
    public class Logger : IDisposable
    {
        private StreamWriter writer;

        public Logger(string s_filename, bool b_overwrite)
        {
            writer = new StreamWriter(s_filename, !b_overwrite, Encoding.Default);
            writer.AutoFlush = true;
        }

        public void add(string s_text)
        {
            writer.WriteLine(s_text);
        }

        public void Dispose()
        {
            if (writer != null)
            {
                writer.Dispose();
                writer = null;
            }
        }
    }
}
