/*
 * Image viewer window that loads pictures from the database by image id and shows them fitted to
 * the window. A constructor picks the source: a given list of ids with a start index, a document
 * object (one picture, or the pictures of related documents), or a tree node. `GetImage` loads the
 * id at `cur_index`, `ShowJTImage` computes the aspect ratio and lays out the picture, and
 * `SetImageTitle` sets the window caption. The bottom toolbar dispatches by item tag to
 * wrap-around navigation, zoom by doubling or halving, rotation, copy and full screen. A click or
 * key press leaves full screen and restores the earlier window state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using JTDBConn;
using JTImageRes.Properties;
using NordeNia;
using WELDEBEX;
using JTUserMessage;

namespace SeldaNex
{
	public class cShowPicture : cJTRibbonFormWindow
	{
		/// <summary>
		/// Height divided by width of the current image. For example, 800x600 gives 0.75.
		/// `SetPictureSize` uses it to keep the proportions.
		/// </summary>
		private float image_ratio;
		private Image cur_image;
		/// <summary>
		/// Image ids as strings. `cur_index` points into this list.
		/// </summary>
		private ArrayList ali_images;
		private int cur_index;
		private cJTPanelControl pan_picture;
		private PictureBox pic_show;
		/// <summary>
		/// Number of 2x zoom-in steps currently applied, from 0 to 4. Any refit resets it to 0.
		/// </summary>
		private int i_zoomcount;
		private bool bfullscreen;
		/// <summary>
		/// Window state saved on entering full screen and restored on leaving it.
		/// </summary>
		private FormWindowState formstate;
		private cJTDevExToolStrip tba_showpic;
		private cJTPanelControl thispanel;
		private cDBConn activeconn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		/// <summary>
		/// Parses the id as a 64-bit integer and prints it again in invariant culture, so only
		/// digits and an optional sign reach the SQL text. For example, " 0042 " becomes "42", and
		/// null or "12a" throws `cDBException`.
		/// </summary>
		private static string SqlId(string s_id)
		{
			long l_id;
			if (s_id == null || !long.TryParse(s_id, NumberStyles.Integer, CultureInfo.InvariantCulture, out l_id))
				throw new cDBException("Invalid id: " + s_id);
			return l_id.ToString(CultureInfo.InvariantCulture);
		}

		/////////////////////////////////////////////////////////////////////////
		//Funksjon:   ShowJTImage
		//
		/////////////////////////////////////////////////////////////////////////
		private void ShowJTImage()
		{
			if (cur_image != null)
			{
				// Recomputed for every new or rotated image so the layout follows the current
				// orientation.
				image_ratio = (float) cur_image.Height/(float) cur_image.Width;
				i_zoomcount = 0;
				// The box is resized before the image is assigned, and StretchImage then fills the
				// box. The box already has the image's proportions, so the picture is not
				// distorted.
				this.SetPictureSize(true);
				this.pic_show.Image = cur_image;
				pic_show.SizeMode = PictureBoxSizeMode.StretchImage;
			}
		}

		/////////////////////////////////////////////////////////////////////////
		//Funksjon:   SetImageTitle
		//
		//Hvis t110dok_dokument har image_id finner vi t110dok_dokument.dok_tittel
		//Hvis ikke finner vi det blant doc_variantene
		/////////////////////////////////////////////////////////////////////////
		private void SetImageTitle(string simageid)
		{
			string s = "OK";
			// Starts from the application's form title, so that text remains the caption if the
			// first query fails.
			string s_ret = cStartData.JTFormTitle;
			try
			{
				s = this.activeconn.GetText("select dok_tittel from t110dok_dokument where image_id = " + SqlId(simageid),
				                            ref s_ret);
				if (s != "OK")
					throw new cDBException(s);
				// "NOTVALID" in `s_ret` is treated as no document title, so the caption falls back
				// to the variant's meta1. If that is also "NOTVALID", the caption becomes
				// "Unknown".
				if (s_ret == "NOTVALID")
				{
					s = this.activeconn.GetText("select meta1 from doc_variant where metatype = 'NULL' and image_id = " + SqlId(simageid),
					                            ref s_ret);
					if (s != "OK")
						throw new cDBException(s);
					if (s_ret == "NOTVALID")
						s_ret = "Unknown";
				}
			}
			catch (cDBException dbe)
			{
				cUserMessage.ShowMessage(dbe.JTMessage);
			}
			catch (Exception f)
			{
				cUserMessage.ShowMessage(f.Message);
			}
			this.Text = s_ret;
		}

		private void GetImage()
		{
			// An index outside the list leaves the current picture and caption unchanged.
			if (cur_index > -1 && cur_index < ali_images.Count)
			{
				cur_image = cImages.GetImageFromDB(this.activeconn, ali_images[cur_index].ToString());
				this.ShowJTImage();
				this.SetImageTitle(ali_images[cur_index].ToString());
			}
		}

		private void pic_show_MouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel notch reports 120, so each notch is one zoom step and a 240 delta is two.
			// Deltas below 120 truncate to 0 and do nothing.
			int delta = e.Delta/120;
			if (delta > 0)
			{
				for (int i = 1; i <= delta; ++i)
					tbb_zoomplus_Click();
			}
			else if (delta < 0)
			{
				for (int i = 1; i <= Math.Abs(delta); ++i)
					tbb_zoomminus_Click();
			}
		}

		private void cShowPicture_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key leaves full screen. Unlike `pic_show_Click`, it does not make the toolbar
			// visible again.
			if (bfullscreen)
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.WindowState = formstate;
				this.SetPictureSize(false);
				bfullscreen = false;
			}
		}

		private void pic_show_Click(object sender, EventArgs e)
		{
			if (bfullscreen)
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.WindowState = formstate;
				this.SetPictureSize(false);
				bfullscreen = false;
				this.tba_showpic.Visible = true;
			}
		}

		private void cShowPicture_Click(object sender, EventArgs e)
		{
			if (bfullscreen)
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.WindowState = formstate;
				this.SetPictureSize(false);
				bfullscreen = false;
			}
		}

		/// <summary>
		/// Fits the picture into the form minus 30 pixels of width and 220 of height. It tries full
		/// width first and shrinks to the height limit when needed. For a 1000x800 form and ratio
		/// 0.75, the width is 970 and the height 727. That exceeds 580, so the result is 580 high
		/// and 773 wide, centred at left 114. The picture box sits 3 pixels inside the panel on
		/// each side.
		/// </summary>
		private void SetPictureSize(bool binit)
		{
			//Ny måte å sette størrelse på bildet på
			i_zoomcount = 0;
			int heigth = this.Height - 220;
			int width = this.Width - 30;
			//Først prøver vi med høyden, som vil sitte fast, og gå større eller mindre
			//på width
			int gheigth = (int) (width*image_ratio);
			int gwidth = width;
			if (gheigth > heigth)
			{
				gheigth = heigth;
				gwidth = (int) (gheigth/image_ratio);
			}
			this.pan_picture.Top = 0;
			this.pan_picture.Height = gheigth;
			this.pan_picture.Width = gwidth;
			this.pan_picture.Left = this.Width/2 - gwidth/2;
			pic_show.Left = 3;
			pic_show.Top = 3;
			pic_show.Height = gheigth - 6;
			pic_show.Width = gwidth - 6;
		}

		private void FinishInit()
		{
			// Runs at the end of each data constructor. The resize handler is attached only after
			// the first fit, so later window resizes refit the picture.
			this.AddRibbon();
			this.SetPictureSize(true);
			this.SizeChanged += new EventHandler(cShowPicture_SizeChanged);
		}

		/////////////////////////////////////////////////////////////////////////
		//Funksjon:   GetImagesFromObject
		//
		//
		/////////////////////////////////////////////////////////////////////////
		private void GetImagesFromObject(string sobject)
		{
			ArrayList ali = new ArrayList();
			string s = "OK";
			try
			{
				DataSet ds = new DataSet();
				// Collects the images of documents whose objects are linked from `sobject` through
				// objekt_rel. An id of "0" means no image and is skipped.
				s = this.activeconn.GetDataSet(ref ds, "t110dok_dokument",
				                               "select image_id from t110dok_dokument where objectid in (select objectid2 from objekt_rel where objectid1 = " +
				                               SqlId(sobject) + ")");
				if (s != "OK")
					throw new cDBException(s);
				foreach (object o in ds.Tables[0].Rows)
				{
					string s_id = ((DataRow) o)["image_id"].ToString();
					if (s_id != null && s_id != "0")
						ali.Add(s_id);
				}
			}
			catch (cDBException dbe)
			{
				cUserMessage.ShowMessage(dbe.JTMessage);
			}
			// On a database error the list is still replaced, possibly empty, and the viewer
			// starts at the first entry.
			this.ali_images = ali;
			this.cur_index = 0;
			this.GetImage();
		}

		/////////////////////////////////////////////////////////////////////////
		//Funksjon:   GetOneImage
		//
		/////////////////////////////////////////////////////////////////////////
		private void GetOneImage(string s_image)
		{
			cur_image = cImages.GetImageFromDB(activeconn, s_image);
			this.ShowJTImage();
			this.SetImageTitle(s_image);
		}

		/// <summary>
		/// Uses the caller's id list and start index as given.
		/// </summary>
		public cShowPicture(cDBConn conn, ArrayList lvi_images, int i_index) : this()
		{
			activeconn = conn;
			ali_images = lvi_images;
			this.cur_index = i_index;
			GetImage();
			FinishInit();
		}

		public cShowPicture(cDBConn conn, string sobject) : this()
		{
			activeconn = conn;
			string s = "OK";
			try
			{
				DataSet outds = new DataSet();
				s =
					this.activeconn.GetDataSet(ref outds, "t110dok_dokument",
					                           "select reg_som, image_id from t110dok_dokument where objectid  = " + SqlId(sobject) + "");
				if (s != "OK")
					throw new cDBException(s);
				// Looks only at the first document row of the object. Registered as "BILDE", it
				// shows that one image. Otherwise it shows the images of related objects. With no
				// row, nothing is loaded.
				if (outds.Tables[0].Rows.Count > 0)
				{
					string s1 = outds.Tables[0].Rows[0]["reg_som"].ToString();
					string s_fx = outds.Tables[0].Rows[0]["image_id"].ToString();
					if (s1 != null && s1.Length > 0 && s1 == "BILDE")
						this.GetOneImage(s_fx);
					else
						this.GetImagesFromObject(sobject);
				}
			}
			catch (cDBException dbe)
			{
				cUserMessage.ShowMessage(dbe.JTMessage);
			}
			FinishInit();
		}

		public cShowPicture(cDBConn conn, cNodeType chosennode) : this()
		{
			try
			{
				activeconn = conn;
				// An image-series node ("I" with type "BILDESERIE") and a code shows its related
				// images. Otherwise a nonzero node image id shows that single image.
				if (chosennode.ObjectCategory == "I" && chosennode.ObjectCatType2 != null && chosennode.ObjectCatType2.Length > 0
				    && chosennode.ObjectCatType2 == "BILDESERIE" && chosennode.NodeCode.Length > 0)
					GetImagesFromObject(chosennode.NodeCode);
				else if (chosennode.NodeImage != 0)
					GetOneImage(chosennode.NodeImage.ToString());
			}
			catch (Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}
			FinishInit();
		}

		public cShowPicture()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeRibbonForm("LOVSTD");
			InitializeComponent();
			// Two thirds of the primary working area, divided before multiplying. For example,
			// 1920x1040 gives 1280x692.
			this.Height = (2*(Screen.PrimaryScreen.WorkingArea.Height/3));
			this.Width = (2*(Screen.PrimaryScreen.WorkingArea.Width/3));
			this.StartPosition = FormStartPosition.CenterScreen;
			i_zoomcount = 0;
			this.Click += new System.EventHandler(this.cShowPicture_Click);
			this.pic_show.Click += new EventHandler(pic_show_Click);
			this.pic_show.KeyDown += new KeyEventHandler(cShowPicture_KeyDown);
			// Wheel zoom is hooked on the form, while click and key exits are hooked on both the
			// form and the picture box.
			this.MouseWheel += new MouseEventHandler(pic_show_MouseWheel);
			TopMost = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.thispanel = new cJTPanelControl();
			thispanel.Dock = DockStyle.Fill;
			this.pan_picture = new cJTPanelControl();
			this.pic_show = new PictureBox();
			this.pan_picture.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.pic_show)).BeginInit();
			this.SuspendLayout();
			// 
			// pan_picture
			// 
			this.pan_picture.AutoScroll = true;
			this.pan_picture.Controls.Add(this.pic_show);
			this.pan_picture.Location = new System.Drawing.Point(0, 0);
			this.pan_picture.Padding = new System.Windows.Forms.Padding(0);
			this.pan_picture.Name = "pan_picture";
			pan_picture.Dock = DockStyle.Fill;
			this.pan_picture.TabIndex = 7;
			this.pan_picture.SizeChanged += new EventHandler(pan_picture_SizeChanged);
			// 
			// pic_show
			// 
			this.pic_show.Location = new System.Drawing.Point(175, 22);
			this.pic_show.Name = "pic_show";
			this.pic_show.Padding = new System.Windows.Forms.Padding(3);
			this.pic_show.Size = new System.Drawing.Size(667, 520);
			this.pic_show.TabIndex = 2;
			this.pic_show.TabStop = false;
			// 
			// cShowPicture
			// 
			//Autoscaling
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);

			this.BackColor = System.Drawing.SystemColors.Menu;
			this.thispanel.Controls.Add(this.pan_picture);
			tba_showpic = new cJTDevExToolStrip(this.activeconn, "ShowPicture");
			tba_showpic.Dock = DockStyle.Bottom;
			this.tba_showpic.ItemClicked += new EventHandler(tba_showpic_ItemClicked);
			this.thispanel.Controls.Add(tba_showpic);
			this.Controls.Add(this.thispanel);
			this.Name = "cShowPicture";
			this.Text = "cShowPicture";
			this.pan_picture.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.pic_show)).EndInit();
			this.ResumeLayout(false);
			this.Icon = cJTIconLists.getFormIcon();
		}

		#endregion

		private void pan_picture_SizeChanged(object sender, EventArgs e)
		{
			// Centres the picture horizontally in its panel. The offset goes negative when the
			// picture is wider than the panel.
			this.pic_show.Left = (this.pan_picture.Width - this.pic_show.Width)/2;
		}

		private void tba_showpic_ItemClicked(object sender, EventArgs e)
		{
			// Dispatches on the toolbar item's Tag text. Unknown tags are ignored, and "Print"
			// only shows a message.
			switch (((ItemClickEventArgs) e).Item.Tag.ToString())
			{
				case "Previous":
					tbb_prev_Click();
					break;
				case "Next":
					tbb_next_Click();
					break;
				case "FullScreen":
					tbb_fullscreen_Click();
					break;
				case "ZoomIn":
					tbb_zoomplus_Click();
					break;
				case "ZoomOut":
					tbb_zoomminus_Click();
					break;
				case "RotateRight":
					tbb_rotate_Click();
					break;
				case "RotateLeft":
					tbb_rotateminus_Click();
					break;
				case "Print":
					cUserMessage.ShowMessage("PRINT");
					break;
				case "Copy":
					tbb_copy_Click();
					break;
			}
		}

		private void btn_ok_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Dispose();
		}

		/////////////////////////////////////////////////////////////////////////
		//Funksjon:   cShowPicture_SizeChanged
		//
		/////////////////////////////////////////////////////////////////////////
		private void cShowPicture_SizeChanged(object sender, EventArgs e)
		{
			this.SetPictureSize(false);
		}

		private void tbb_prev_Click()
		{
			// Steps back with wrap-around. With 3 ids, moving back from index 0 gives 2. With an
			// empty list the index ends out of range, and `GetImage` then does nothing.
			if (ali_images != null)
			{
				cur_index--;
				if (cur_index < 0)
					cur_index = ali_images.Count - 1;
				this.GetImage();
			}
		}

		private void tbb_next_Click()
		{
			if (ali_images != null)
			{
				cur_index++;
				if (cur_index > ali_images.Count - 1)
					cur_index = 0;
				this.GetImage();
			}
		}

		private void tbb_rotate_Click()
		{
			if (cur_image == null)
				return;
			// Rotates the loaded `Image` object itself, so the rotation lasts while the image
			// stays current. `ShowJTImage` then swaps the ratio and refits, which also resets the
			// zoom.
			cur_image.RotateFlip(RotateFlipType.Rotate90FlipNone);
			this.ShowJTImage();
		}

		private void tbb_rotateminus_Click()
		{
			if (cur_image == null)
				return;
			cur_image.RotateFlip(RotateFlipType.Rotate270FlipNone);
			this.ShowJTImage();
		}

		private void tbb_copy_Click()
		{
			if (cur_image != null)
				Clipboard.SetDataObject(cur_image);
		}

		private void tbb_zoomplus_Click()
		{
			// Allows at most 4 doublings, and only while the box is narrower than five
			// primary-monitor widths. For example, 400 pixels grows to 6400 after four steps.
			if (i_zoomcount < 4)
			{
				if (pic_show.Width < (SystemInformation.PrimaryMonitorSize.Width*5))
				{
					i_zoomcount++;
					pic_show.Scale(new SizeF(2.0F, 2.0F));
				}
			}
		}

		private void tbb_zoomminus_Click()
		{
			if (i_zoomcount > 0)
			{
				i_zoomcount--;
				System.Drawing.Image img = pic_show.Image;
				// The image is detached and the box repainted before halving, then reattached and
				// repainted.
				pic_show.Image = null;
				pic_show.Refresh();
				pic_show.Scale(new SizeF(0.5F, 0.5F));
				pic_show.Image = img;
				pic_show.Refresh();
			}
		}

		private void tbb_fullscreen_Click()
		{
			bfullscreen = true;
			// Saved before maximising, so leaving full screen restores the earlier state.
			formstate = this.WindowState;
			this.FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Maximized;
			this.pan_picture.Location = new System.Drawing.Point(0, 0);
			pic_show.Location = new System.Drawing.Point(0, 0);
			//Fyller hele skjermen
			float grba = (float) this.Width/(float) this.Height;
			float grpic = (float) pic_show.Width/(float) pic_show.Height;
			// Compares the picture's aspect with the screen's. A 1920x1080 screen (1.78) and an
			// 800x600 picture (1.33) take the else branch, giving 1440x1080. A picture with a
			// wider aspect fills the width instead.
			if (grpic > grba)
			{
				int i = (int) (this.Width/grpic);
				this.pan_picture.Width = this.Width;
				pic_show.Width = this.Width;
				this.pan_picture.Height = i;
				pic_show.Height = i;
			}
			else
			{
				int i = (int) (this.Height*grpic);
				this.pan_picture.Height = this.Height;
				pic_show.Height = this.Height;
				this.pan_picture.Width = i;
				pic_show.Width = i;
			}
			this.tba_showpic.Visible = false;
		}

		private string getText()
		{
			string s = ".";
			int i = 0;
			// Builds one leading space per 7.9 pixels of form width, rounded, followed by a dot. A
			// 790-pixel form gives 100 spaces and ".".
			i = Convert.ToInt32(Math.Round(this.Width/7.9, 0));
			for (int ii = 0; ii < i; ii++)
			{
				s = " " + s;
			}
			return s;
		}
	}
}
