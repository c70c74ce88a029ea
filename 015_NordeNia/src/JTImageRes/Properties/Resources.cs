using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace JTImageRes.Properties
{
    /// <summary>
    /// The image store behind cJTImageRes. The art itself is missing: each name gets a blank
    /// (transparent) placeholder, 32x32 for the large images and the application icons, 16x16 for
    /// the rest, and a photo-sized one for the picture placeholder "Angi_Bilde" (shrunk to a tenth
    /// for thumbnails by HelpClasses.DefaultImage). One instance per name is kept, so the same name always gives the same image.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Image> images = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Icon> icons = new Dictionary<string, Icon>(StringComparer.OrdinalIgnoreCase);

        internal static void Open()
        {
            lock (images)
            {
                images.Clear();
                icons.Clear();
            }
        }

        internal static int SizeOf(string s_name)
        {
            string s = s_name.ToLowerInvariant();
            if (s == "angi_bilde")
                return 1000;
            if (s.Contains("large") || s.Contains("icon"))
                return 32;
            return 16;
        }

        internal static Image GetImage(string s_name)
        {
            lock (images)
            {
                Image img;
                if (!images.TryGetValue(s_name, out img))
                {
                    int i_size = SizeOf(s_name);
                    img = new Bitmap(i_size, i_size, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    images[s_name] = img;
                }
                return img;
            }
        }

        /// <summary>
        /// A blank icon, built as an .ico file of one 32 bit image (header, directory entry,
        /// bitmap header, all-transparent pixels and an empty mask).
        /// </summary>
        internal static Icon GetIcon(string s_name)
        {
            lock (images)
            {
                Icon ico;
                if (!icons.TryGetValue(s_name, out ico))
                {
                    int n = 32;
                    int i_pixels = n * n * 4, i_mask = n * 4;
                    MemoryStream ms = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(ms);
                    w.Write((short)0); w.Write((short)1); w.Write((short)1);
                    w.Write((byte)n); w.Write((byte)n); w.Write((byte)0); w.Write((byte)0);
                    w.Write((short)1); w.Write((short)32); w.Write(40 + i_pixels + i_mask); w.Write(22);
                    w.Write(40); w.Write(n); w.Write(n * 2); w.Write((short)1); w.Write((short)32);
                    w.Write(0); w.Write(i_pixels + i_mask); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                    w.Write(new byte[i_pixels + i_mask]);
                    w.Flush();
                    ms.Position = 0;
                    ico = new Icon(ms);
                    icons[s_name] = ico;
                }
                return ico;
            }
        }
    }
}
