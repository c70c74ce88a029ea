using System;
using System.Drawing;

using JTImageRes.Properties;

namespace JTImageRes
{
    /// <summary>
    /// The program's images and icons by name. The image catalogue is opened once by creating an
    /// instance (JTStart does it at start); the images are blank placeholders of the size their
    /// name gives (see Properties.Resources).
    /// </summary>
    public class cJTImageRes
    {
        static bool b_initialized;

        public cJTImageRes()
        {
            Resources.Open();
            b_initialized = true;
        }

        public static bool IsInitialized
        {
            get { return b_initialized; }
        }

        /// <summary>
        /// Null for an empty name, as for a node or field without an image.
        /// </summary>
        public static Image GetJTImage(string s_name)
        {
            if (String.IsNullOrEmpty(s_name))
                return null;
            return Resources.GetImage(s_name);
        }

        public static Icon GetJTIcon(string s_name)
        {
            if (String.IsNullOrEmpty(s_name))
                return null;
            return Resources.GetIcon(s_name);
        }
    }
}
