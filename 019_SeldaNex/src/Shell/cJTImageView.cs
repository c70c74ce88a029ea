using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTUserMessage;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// A picture of the navigator, kept per user under a key (UserImage: the user's personal
    /// picture). The picture is a file in the program's ini folder, KEY_user.png; AddPersonelImage
    /// lets the user choose a new one.
    /// </summary>
    public class cJTImageView : XtraUserControl
    {
        private string s_imagekey;
        private PictureBox pic_image;

        public cJTImageView(string s_key)
        {
            s_imagekey = s_key;
            this.Name = s_key;
            pic_image = new PictureBox();
            pic_image.Dock = DockStyle.Fill;
            pic_image.SizeMode = PictureBoxSizeMode.Zoom;
            this.Controls.Add(pic_image);
            LoadImage();
        }

        public string ImageFile
        {
            get { return Path.Combine(cStartData.GetIniFilePath(), s_imagekey + "_" + cStartData.JTUser + ".png"); }
        }

        public Image Image
        {
            get { return pic_image.Image; }
        }

        private void LoadImage()
        {
            if (!File.Exists(ImageFile))
            {
                pic_image.Image = null;
                return;
            }
            // The file is read into memory, so it is not locked while shown.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(ImageFile)))
            {
                pic_image.Image = new Bitmap(Image.FromStream(ms));
            }
        }

        /// <summary>Asks for a picture file and keeps it as the user's picture.</summary>
        public void AddPersonelImage()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Bilder|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    SetImage(dlg.FileName);
                }
            }
        }

        /// <summary>Keeps the picture of the file as the user's picture and shows it.</summary>
        public void SetImage(string s_file)
        {
            try
            {
                using (Image img = Image.FromFile(s_file))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(ImageFile));
                    img.Save(ImageFile, System.Drawing.Imaging.ImageFormat.Png);
                }
                LoadImage();
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }
    }
}
