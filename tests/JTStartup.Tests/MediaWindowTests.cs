using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The media windows (JTMedia, JTMediaS) with images stored as a user stores them: JTSaveImage,
    /// the file chosen in the file dialog (stored with its thumbnail). The images are found by their
    /// file names, which hold a token of the run.
    /// </summary>
    public class MediaWindowTests
    {
        private static readonly string Token = "s17h" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>An 80x60 PNG file named s_name in a folder of its own.</summary>
        private static string Png(string s_name, Color color)
        {
            string s_dir = Path.Combine(Path.GetTempPath(), "jtstartup-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(s_dir);
            string s_path = Path.Combine(s_dir, s_name);
            using (Bitmap bmp = new Bitmap(80, 60))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(color);
                bmp.Save(s_path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return s_path;
        }

        /// <summary>Stores the file through JTSaveImage, answering the file dialog as a user does; returns its image id.</summary>
        private static int SaveImage(string s_path)
        {
            Timer t = InstalledDatabase.PickFile(s_path);
            Form frm = InstalledDatabase.Start("JTAppType=JTSaveImage", "objectid=-1");
            t.Dispose();
            Assert.True(frm is SeldaNex.cObjectWindow, string.Join(" | ", InstalledDatabase.Messages));
            frm.Dispose();
            using (cDBConn conn = InstalledDatabase.Connect())
                return Convert.ToInt32(WELDEBEX.cDBQuery.Select(conn, "select image_id from t110dok_dokument where dok_filnavn = ?", s_path).Rows[0][0]);
        }

        [Fact]
        public void MediaListsTheStoredImagesAndOpensTheFocusedOne()
        {
            string s_pump = Png("pumpe-" + Token + ".png", Color.Blue);
            string s_board = Png("tavle-" + Token + ".png", Color.Green);
            SaveImage(s_pump);
            int i_board = SaveImage(s_board);
            Form frm = InstalledDatabase.OpenMain("JTMedia");
            try
            {
                // The module's link "Bilder registrert siste 7 dager" lists the images (captions from listledetekster).
                InstalledDatabase.ClickLink(frm, "Bilder", "Bilder registrert siste 7 dager");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                Assert.Contains("Tittel", InstalledDatabase.Captions(list));
                Assert.Contains(s_pump, InstalledDatabase.Column(list, "dok_filnavn"));
                Assert.Contains(s_board, InstalledDatabase.Column(list, "dok_filnavn"));

                // The focused row is the image, opened in its window with its thumbnail, and shown.
                list.MainView.FocusedRowHandle = Array.IndexOf(InstalledDatabase.Column(list, "dok_filnavn"), s_board);
                Application.DoEvents();
                Assert.Equal("I", list.CurrentNewNode.ObjectCategory);
                Assert.Equal(i_board, list.CurrentNewNode.NodeImage);
                ((SeldaNex.IJTHasPopUp)list).ViewJTItem("Get");
                Application.DoEvents();
                Form window = SeldaNex.cJTEvent.FormWindow;
                Assert.IsType<SeldaNex.cObjectWindow>(window);
                Assert.NotNull(((PictureBox)window.Controls.Find("IMAGE_ID", true).Single()).Image);
                window.Dispose();
                ((SeldaNex.IJTHasPopUp)list).ViewJTItem("ShowObject");
                Application.DoEvents();
                SeldaNex.cShowPicture viewer = Application.OpenForms.OfType<SeldaNex.cShowPicture>().Single();
                Assert.Equal(new Size(80, 60), ((PictureBox)viewer.Controls.Find("pic_show", true).Single()).Image.Size);
                viewer.Ribbon.Items.OfType<DevExpress.XtraBars.BarButtonItem>().Single(i => i.Name == "bbi_DialogCancel").PerformClick();
                Assert.True(viewer.IsDisposed);

                // The ribbon's tree view: the media window has no home page.
                InstalledDatabase.Find<SeldaNex.cJTRibbonControl>(frm).Items.OfType<DevExpress.XtraBars.BarButtonItem>().Single(i => i.Name == "bbi_Explorer_TreeListView").PerformClick();
                Assert.DoesNotContain(InstalledDatabase.Messages, m => m.Contains("Object reference"));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void MediaSearchFindsTheStoredImageByItsFile()
        {
            string s_pump = Png("kum-" + Token + ".png", Color.Red);
            SaveImage(s_pump);
            Form frm = InstalledDatabase.OpenMain("JTMediaS");
            try
            {
                SeldaNex.cJTNavBarControl nav = InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm);
                nav.Groups["Search"].Expanded = true;
                Application.DoEvents();
                SeldaNex.cSearch search = InstalledDatabase.Find<SeldaNex.cSearch>(nav.Groups["Search"].ControlContainer);
                InstalledDatabase.Find<SeldaNex.cJTTextEdit>(search).Text = "kum-" + Token;
                InstalledDatabase.All(search).OfType<SeldaNex.cJTButton>().First(b => b.Text == "Søk").PerformClick();
                Application.DoEvents();
                Assert.Equal(new[] { s_pump }, InstalledDatabase.Column(InstalledDatabase.List(frm), "dok_filnavn"));
                Assert.Contains("Fil", InstalledDatabase.Captions(InstalledDatabase.List(frm)));
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
