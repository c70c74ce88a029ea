using System.Drawing;
using System.Windows.Forms;
using JTImageRes;

namespace SeldaNex
{
    /// <summary>
    /// The images of one tree or panel, by name: an image is put in JTImageList, under its name,
    /// when it is first asked for.
    /// </summary>
    public class cJTImageList
    {
        private readonly ImageList il_images;

        public cJTImageList()
        {
            il_images = new ImageList();
            il_images.ColorDepth = ColorDepth.Depth32Bit;
            il_images.ImageSize = new Size(16, 16);
        }

        public ImageList JTImageList
        {
            get { return il_images; }
        }

        /// <summary>
        /// The index of the named image, added first if it is not in the list; -1 for a name
        /// without an image.
        /// </summary>
        public int AddImage(string s_name)
        {
            if (string.IsNullOrEmpty(s_name))
            {
                return -1;
            }
            if (!il_images.Images.ContainsKey(s_name))
            {
                Image img = cJTImageRes.GetJTImage(s_name);
                if (img == null)
                {
                    return -1;
                }
                il_images.Images.Add(s_name, img);
            }
            return il_images.Images.IndexOfKey(s_name);
        }

        /// <summary>
        /// As AddImage, but a name without an image still takes a place in the list (a blank
        /// one), so that the indexes of the images added after it stay as counted.
        /// </summary>
        public int AddImageOrDefault(string s_name)
        {
            int i_index = AddImage(s_name);
            if (i_index < 0)
            {
                il_images.Images.Add(s_name ?? "", new Bitmap(il_images.ImageSize.Width, il_images.ImageSize.Height));
                i_index = il_images.Images.Count - 1;
            }
            return i_index;
        }

        public int GetImageListIndex(string s_name)
        {
            return AddImage(s_name);
        }

        /// <summary>
        /// Puts the icons the tree configuration names (objektklassedefinisjon.ikon) in the list
        /// at once, so that their indexes are known before the nodes are made.
        /// </summary>
        public void LoadTreeIcons()
        {
            if (JTDBConn.cActiveConn.ActiveConn == null)
            {
                return;
            }
            System.Data.DataTable dt = new System.Data.DataTable("ikoner");
            if (JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref dt, "select distinct ikon from objektklassedefinisjon where ikon is not null") != "OK")
            {
                return;
            }
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                AddImage(dr["ikon"].ToString());
            }
        }

        /// <summary>
        /// The index of the customer's own icon (CustIcon): the customer's logo (jt_kunde.firmalogo)
        /// at the list's size, read once; a blank icon when the customer has none.
        /// </summary>
        public int FetchIconFromdb(JTDBConn.cDBConn conn)
        {
            if (!il_images.Images.ContainsKey("CustIcon"))
            {
                System.IO.MemoryStream ms_logo = null;
                if (conn.ReadBlob("select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'", ref ms_logo) == "OK" && ms_logo != null && ms_logo.Length > 0)
                {
                    using (Image img = new Bitmap(ms_logo))
                    {
                        il_images.Images.Add("CustIcon", new Bitmap(img, il_images.ImageSize));
                    }
                    ms_logo.Close();
                }
                else
                {
                    il_images.Images.Add("CustIcon", new Bitmap(il_images.ImageSize.Width, il_images.ImageSize.Height));
                }
            }
            return il_images.Images.IndexOfKey("CustIcon");
        }
    }
}
