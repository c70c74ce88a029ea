using System.Drawing;
using System.Windows.Forms;
using JTImageRes;

namespace SeldaNex
{
    /// <summary>
    /// The image list shared by the popup menus and the navigation bar. An image is put in the
    /// list, under its name, the first time its index is asked for.
    /// </summary>
    public class cJTIconLists
    {
        static ImageList il_menuicons;

        public static ImageList MenuIcons
        {
            get
            {
                if (il_menuicons == null)
                {
                    il_menuicons = new ImageList();
                    il_menuicons.ColorDepth = ColorDepth.Depth32Bit;
                    il_menuicons.ImageSize = new Size(16, 16);
                }
                return il_menuicons;
            }
        }

        /// <summary>
        /// The index of the named image in MenuIcons; -1 (no image) for a name without one.
        /// </summary>
        public static int GetMenuIconIndex(string s_name)
        {
            if (string.IsNullOrEmpty(s_name))
            {
                return -1;
            }
            ImageList il_icons = MenuIcons;
            if (!il_icons.Images.ContainsKey(s_name))
            {
                Image img = cJTImageRes.GetJTImage(s_name);
                if (img == null)
                {
                    return -1;
                }
                il_icons.Images.Add(s_name, img);
            }
            return il_icons.Images.IndexOfKey(s_name);
        }

        /// <summary>
        /// The program's icon, shown by its forms and dialogs.
        /// </summary>
        public static Icon getFormIcon()
        {
            return cJTImageRes.GetJTIcon("DravoRia");
        }
    }
}
