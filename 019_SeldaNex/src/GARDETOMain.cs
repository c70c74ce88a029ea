/*
 * Builds and runs the main ribbon window. The constructor picks a startup icon and text, shows a
 * wait form, optionally restores saved window bounds and calls AddControls, which creates the
 * ribbon, a three-item status bar and the explorer that fills the form. The explorer drives the
 * window through events: it asks for toolbar refreshes, reports list counts, signals saves (which
 * show a save icon for 1250 ms) and signals when it closes. Ribbon menu clicks either handle logon
 * and password change here or go on to the explorer. Changing logon or language clears the form
 * and calls AddControls again, so the three control fields are replaced each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Xml.Serialization;
using JTDBConn;
using WELDEBEX;
using NordeNia;
using JTUserMessage;
using SeldaNex;
using DevExpress.XtraBars; 
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using GaldeVik;

namespace SeldaNex
{
	/// <summary>
	/// Summary description for GARDETOMain.
	/// </summary>
    public class GARDETOMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		/// <summary>
		/// The explorer, ribbon and status bar are recreated together by AddControls, so any
		/// reference to them kept across a language or logon change points at the old, discarded
		/// controls.
		/// </summary>
		private cJTExplorerTL jtexplorer;
        private cJTRibbonControl jtribbon;
        private cJTRibbonStatusBar jtstatusbar; 
        /// <summary>
        /// Created once in the constructor and reused by SetDortaZaSkin; AddControls does not
        /// replace it, so the skin object survives a rebuild.
        /// </summary>
        DevExpress.LookAndFeel.DefaultLookAndFeel defaultlookandfeel;

        // StatusBar-elementer
        private DevExpress.XtraBars.BarStaticItem jtlogon;
        /// <summary>
        /// Hidden at creation and shown only after a detail-view save; HideSaveConfirmIcon hides it
        /// again.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem jtdetailviewsaved;
        private DevExpress.XtraBars.BarStaticItem jtlistitemcount;
 
        /// <summary>
        /// True while the save icon is shown, so that a new save first hides the previous icon and
        /// disposes its timer.
        /// </summary>
        private bool b_confirmSaveIconIsVisible = false;
        /// <summary>
        /// When true, the explorer's close event ends the whole application instead of closing only
        /// this window.
        /// </summary>
        private bool b_ismainwindow = false;
        private string s_apptype;
        /// <summary>
        /// The newest one-shot timer for the save icon; HideSaveConfirmIcon compares its caller
        /// with this field to ignore timers from earlier saves.
        /// </summary>
        private System.Threading.Timer timer;
        /// <summary>
        /// Holds the constructor's duration text; TimeMessage appends the explorer's own timing to
        /// it.
        /// </summary>
        string timemessage = "";
        /// <summary>
		///Sets window size from saved settings
		/// </summary>
		private void SetWindowSize()
		{
			// Called only from the constructor, and only when b_adjsize is true; otherwise the
			// form keeps its default size and is centred.
			this.WindowState = cJTWinLayout.JTWindowState;
			this.Top = cJTWinLayout.JTWindowTop;
			this.Left = cJTWinLayout.JTWindowLeft;
			this.Height = cJTWinLayout.JTWindowHeight;
			this.Width = cJTWinLayout.JTWindowWidth;
		}

		/// <summary>
		/// Update treeview with specified data
		/// </summary>
		/// <param name="jtnode"></param>
		/// 
		public void UpdateList(WELDEBEX.cNodeType jtnode)
		{
			// The explorer chooses its action from the event-name string; the three update methods
			// differ only in that name and in the arguments they pass.
			jtexplorer.ExplorerEvent(this, new WELDEBEX.cJTEventArgs("ShowDataForNode", jtnode));
		}

		/// <summary>
		/// Same as the dataset overload of UpdateList below except for the event name
		/// "ShowDataFromSearchAndEdit".
		/// </summary>
		public void UpdateListAndEdit(DataSet ds, string s_type)
		{
			jtexplorer.ExplorerEvent(this, new cJTSearchEventArgs("ShowDataFromSearchAndEdit", ds, s_type));
		}
		public void UpdateList(DataSet ds, string s_type)
		{
			jtexplorer.ExplorerEvent(this, new cJTSearchEventArgs("ShowSearchResult", ds, s_type));
		}


		/// <summary>
		///	Sets specified language
		/// </summary>
		public void SetDortaZaLanguage()
		{
            // Rebuilds every control so that it picks up the newly set language texts; the form is
            // hidden and the wait form shown while this happens.
            JTWaitForm pleasewaitform = new JTWaitForm(cJTApplicationText.GetUserMessage("LOADINGDATA"));
            try
            {

                
                pleasewaitform.Show();
                pleasewaitform.Refresh(); this.Visible = false;
                this.SuspendLayout();

                
                // Ribbon and StatusBar are detached from the form before Controls is cleared and
                // the old controls are disposed, so the form no longer refers to controls that are
                // about to be disposed.
                Ribbon = null;
                StatusBar = null;
                this.Controls.Clear();

                jtexplorer.Dispose();
                jtexplorer = null;
                jtribbon.Dispose();
                jtribbon = null;
                jtstatusbar.Dispose();
                jtstatusbar = null;

                // Creates a fresh ribbon, status bar and explorer and attaches them again as
                // Ribbon and StatusBar.
                AddControls();

                this.ResumeLayout();
                this.Visible = true;

            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            finally
            {
                // In finally, so the wait form closes even when the rebuild throws.
                pleasewaitform.Close();
            }

            

		}

		public void SetDortaZaSkin()
		{
			try
			{

				// A saved skin name decides the look: "Office2003" gets flat style, "XP" turns on
				// the Windows XP theme, and any other non-empty name is used as a skin; a null or
				// empty name falls back to cStartData.DefaultSkinName. Every branch turns off
				// UseDefaultLookAndFeel.
				if (cJTWinLayout.JTSkinColors != null && cJTWinLayout.JTSkinColors.Length > 0)
				{
					if (cJTWinLayout.JTSkinColors == "Office2003")
					{
						defaultlookandfeel.LookAndFeel.SkinName = cJTWinLayout.JTSkinColors;
						defaultlookandfeel.LookAndFeel.UseDefaultLookAndFeel = false;
						defaultlookandfeel.LookAndFeel.UseWindowsXPTheme = false;
						defaultlookandfeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
					}
					else
						if (cJTWinLayout.JTSkinColors == "XP")
					{
						defaultlookandfeel.LookAndFeel.SkinName = cJTWinLayout.JTSkinColors;
						defaultlookandfeel.LookAndFeel.UseDefaultLookAndFeel = false;
						defaultlookandfeel.LookAndFeel.UseWindowsXPTheme = true;
						defaultlookandfeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
					}
					else
					{
						defaultlookandfeel.LookAndFeel.SkinName = cJTWinLayout.JTSkinColors;
						defaultlookandfeel.LookAndFeel.UseDefaultLookAndFeel = false;
						defaultlookandfeel.LookAndFeel.UseWindowsXPTheme = false;
						defaultlookandfeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
					}
				}
				else // default skin
				{
					defaultlookandfeel.LookAndFeel.SkinName = cStartData.DefaultSkinName;
					defaultlookandfeel.LookAndFeel.UseDefaultLookAndFeel = false;
					defaultlookandfeel.LookAndFeel.UseWindowsXPTheme = false;
					defaultlookandfeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
				}


                // Once the skin is set, its disabled-control and highlight colours are copied into
                // cJTWinLayout as the read-only back colour and the highlight colour.
                DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(defaultlookandfeel.LookAndFeel);
                cJTWinLayout.ReadOnly_BackColor = skin.Colors[DevExpress.Skins.CommonColors.DisabledControl];
                cJTWinLayout.HighlightColor = skin.Colors[DevExpress.Skins.CommonColors.Highlight];
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Hides the treeview - called from settings
		/// </summary>
		public void HideNavigator()
		{
			// Delegates to the explorer, so it acts only on the explorer built by the latest
			// AddControls.
			this.jtexplorer.HideNavigator();

		}
		

		/// <summary>
		/// Initial set up of controls on this form
		/// </summary>
		/// 
		private void AddControls()
		{
			// Add controls to the form
			try
			{
				// Add ribbon
				jtribbon = new cJTRibbonControl(s_apptype);
				// Tab menu clicks go to jtribbon_jt_tabmenuclick, which handles logon and password
				// change itself and forwards every other event to the explorer.
				jtribbon.jt_tabmenuclick += new System.EventHandler(this.jtribbon_jt_tabmenuclick);
                jtribbon.ApplicationIcon = (Bitmap)JTImageRes.cJTImageRes.GetJTImage("AppIcon1");
				jtribbon.Dock = System.Windows.Forms.DockStyle.Top;
				jtribbon.Height = 100;

				// Add logon to statusbar
				jtlogon = new DevExpress.XtraBars.BarStaticItem();
				jtlogon.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Far;
				jtlogon.Hint = cJTApplicationText.GetUserMessage("CURRDBSESS");
				jtlogon.TextAlignment = StringAlignment.Near; 
				// Shows user and database as "user\database"; clicking the item starts
				// ChangeLogon.
				jtlogon.Caption = cStartData.JTUser + @"\" + cStartData.JTDBDescription;
				jtlogon.Tag = "logonInfo";
				jtlogon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.jtlogon_ItemClick);

				// Add detailview saved to statusbar
				jtdetailviewsaved = new DevExpress.XtraBars.BarStaticItem();
				jtdetailviewsaved.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Far;
				jtdetailviewsaved.Hint = cJTApplicationText.GetJTText("DATAPROPSAVED");
                jtdetailviewsaved.Glyph = JTImageRes.cJTImageRes.GetJTImage("SaveSmall");
				jtdetailviewsaved.Tag = "confirmSave";
				jtdetailviewsaved.Name = "confirmSave";
				// Hidden until jtexplorer_jtcurrentdetailviewsaved makes it visible.
				jtdetailviewsaved.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

				// Add Listcount to statusbar
				jtlistitemcount = new DevExpress.XtraBars.BarStaticItem();
				jtlistitemcount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Near;
				jtlistitemcount.Hint = cJTApplicationText.GetUserMessage("COUNTLIST");
				jtlistitemcount.TextAlignment = StringAlignment.Near;
				// Has no caption until jtexplorer_jtupdatestatusbar sets one.
				jtlistitemcount.Tag = "itemCount";

				// Add Statusbar
				jtstatusbar = new cJTRibbonStatusBar();
				jtstatusbar.Dock = System.Windows.Forms.DockStyle.Bottom;
                // The items are linked in this order: list count, save icon, logon. The second Add
                // argument begins a new link group for each one.
                jtstatusbar.Ribbon = jtribbon;
                jtstatusbar.ItemLinks.Add(jtlistitemcount, true);
                jtstatusbar.ItemLinks.Add(jtdetailviewsaved, true);
                jtstatusbar.ItemLinks.Add(jtlogon, true);
                
                cUserMessage.ShowDebugMessage("Lager explorerobjekt");

				// Create the explorer 
                
				jtexplorer = new cJTExplorerTL();
                
                jtexplorer.Dock = System.Windows.Forms.DockStyle.Fill;
				// BeginInit and SuspendLayout span the explorer's setup and event hookup; EndInit
				// and ResumeLayout follow only after it is on the form.
				jtexplorer.BeginInit();
				jtexplorer.SuspendLayout();

				// initialize client
				jtexplorer.InitializeJTExplorer(this, s_apptype);
				jtexplorer.jtmainmenuupdate += new System.EventHandler(this.jtexplorer_jtmainmenuupdate);
				jtexplorer.jtcurrentdetailviewsaved += new System.EventHandler(this.jtexplorer_jtcurrentdetailviewsaved);
				jtexplorer.jtupdatestatusbar += new System.EventHandler(this.jtexplorer_jtupdatestatusbar);

                // Runs after the explorer is initialized and its events are hooked.
                jtribbon.UpdateToolbar();

				jtexplorer.jtexpl_closes += new System.EventHandler(this.jtexplorer_expl_closes);

                this.Load += new EventHandler(GARDETOMain_Load);
                this.FormClosing += new FormClosingEventHandler(GARDETOMain_FormClosing);
                

                SetDortaZaSkin();
                // The Fill explorer is added before the Bottom and Top bars because WinForms docks
                // the last-added controls first; this way the bars take their edges and the
                // explorer fills the space left over.
                this.Controls.Add(jtexplorer);
                
                this.Controls.Add(jtstatusbar);
                
                this.Controls.Add(jtribbon);

                // Assigning these makes the RibbonForm use the new ribbon and status bar as its
                // own.
                Ribbon = jtribbon;
                StatusBar = jtstatusbar;

				jtexplorer.EndInit();
				jtexplorer.ResumeLayout(false);
				cUserMessage.ShowDebugMessage("Startbilde er laget");
			}
			catch (Exception e)
			{
				MessageBox.Show("JTError in AddControls " + e.Message);
			}
		}


		private void jtlogon_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.ChangeLogon();
		}

		private void ChangeLogon()
		{
            // The result is compared by its string form; "No" and "Cancel" both leave the session
            // unchanged.
            if (XtraMessageBox.Show(cJTApplicationText.GetJTText("CHANGELOGON"), cStartData.JTAppMainName, MessageBoxButtons.YesNoCancel).ToString() ==
				"Yes")
			{
				// This local hides the status-bar field of the same name, so inside this block
				// jtlogon means the logon dialog.
				cLogOn jtlogon = new cLogOn();
				if (jtlogon.ShowDialog() == DialogResult.OK)
				{
					// Set logon info
					cStartData.JTUser = jtlogon.Username;
					cStartData.JTPwd = jtlogon.Password;
					cStartData.JTDBName = jtlogon.Database;
					// Open database
					cActiveConn.ActiveConn.CloseDB();
					// The old connection is closed first, then a new one is opened with the
					// entered user, database and password and with the provider settings kept in
					// cStartData.
					cActiveConn.ActiveConn = new cDBConn(
						cStartData.JTUser,
                        cStartData.JTDBName,
                        cStartData.JTPwd,
						cStartData.DBProviderType,
						cStartData.DBProvider);

					// Any status other than "OK" is shown to the user and the window closes.
					if (cActiveConn.ActiveConn.DBStatus() != "OK")
					{
						cUserMessage.ShowMessage(cActiveConn.ActiveConn.DBStatus());
						Close();
					}
					else
					{
						// New start data is loaded for the new session; if it is not "OK", the
						// window closes without a rebuild.
						cStartData jtstartdata = new cStartData(cActiveConn.ActiveConn, cStartData.JTUser);

						// If the start data is not OK, the form is closed and nothing more is done.
						if (jtstartdata.StartDataOK != "OK")
						{
							Close();
							return;
						}

						// set up new readonly status
						if (cStartData.JTAppType != "DortaZaDBUpdate")
						{
							// Read-only access and control sizes are refreshed before the rebuild.
							// For the "DortaZaDBUpdate" app type the session changes but the
							// controls are not rebuilt.
							cStartData.JTReadOnly = jtstartdata.CheckReadOnlyAccess();
							cJTWinLayout.SetControlSizes();
							// rebuild the controls for the new session
							JTWaitForm pleasewaitform = new JTWaitForm(cJTApplicationText.GetUserMessage("LOADINGDATA"));
							try
							{
								pleasewaitform.Show();
								pleasewaitform.Refresh();
								// The form is minimized during the rebuild and always ends
								// maximized, whatever its state was before.
								this.WindowState = FormWindowState.Minimized;
								this.SuspendLayout();
								this.Controls.Clear();
								AddControls();
								this.ResumeLayout();
								this.WindowState = FormWindowState.Maximized;
							}
							catch (Exception)
							{
							}
							finally
							{
								pleasewaitform.Close();
							}
						}
					}
				}
				// The dialog is disposed whether or not OK was chosen, but only after the user
				// answered Yes.
				jtlogon.Dispose();
				jtlogon = null;
			}
 
		}

        public string TimeMessage
        {
            // Reads from the current explorer, so it needs AddControls to have completed.
            get { return timemessage + jtexplorer.TimeMessage; }
        }
		
		/// <summary>
		/// With one argument, saved bounds are restored and the form is not the main window; with
		/// two, it is not the main window.
		/// </summary>
		public GARDETOMain(string s_type):this(s_type, true)
		{
		}
		public GARDETOMain(string s_type, bool b_adjsize):this(s_type, b_adjsize, false)
		{
		}
		public GARDETOMain(string s_type, bool b_adjsize, bool b_mainwd)
		{
            DateTime a = DateTime.Now;
			b_ismainwindow = b_mainwd;

			// Bilde for oppstartskjermen
			string jtimage = "GARDETO_Eiendom";
			// The app main name minus "GARDETO" goes into the startup message; for example
			// "GARDETO Park" passes " Park".
			string starttext = cJTApplicationText.GetUserMessage("ISYFDVSTARTUP", cStartData.JTAppMainName.Replace("GARDETO", ""));
			// Picks the startup icon from the application name; unknown names use the DravoRia
			// image.
			if (cStartData.JTAppMainName == "GARDETO Park")
			{
				jtimage = "Park";
			}
			else if (cStartData.JTAppMainName == "GARDETO DravoRia")
			{
				jtimage = "DravoRia";
			}
			else if (cStartData.JTAppMainName == "GARDETO PropTech")
			{
				jtimage = "GARDETO_Eiendom";
			}
			else if (cStartData.JTAppMainName == "GARDETO Eiendom")
			{
				jtimage = "GARDETO_Eiendom";
			}
			else
			{
				jtimage = "DravoRia";
			}
            // FentaFen overrides the startup text chosen above.
            if (cStartData.JTAppType == "FentaFen")
            {
                starttext = cJTApplicationText.GetUserMessage("FENTAFENSTARTUP");
            }
			// Kept in cStartData so other code can use the same icon name.
			cStartData.JTFormIcon = jtimage;
            JTWaitForm pleasewaitform = new JTWaitForm(starttext, true);
            
			try
			{
				pleasewaitform.Show();
                pleasewaitform.Refresh();
				// Must be set before AddControls, which creates the ribbon and the explorer with
				// this type.
				s_apptype = s_type;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GARDETOMain));
				this.SuspendLayout();
				// 
				// GARDETOMain
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                // The default client size of 1200×750 stays only when b_adjsize is false;
                // otherwise SetWindowSize overrides it.
                this.ClientSize = new System.Drawing.Size(1200, 750);
				
                defaultlookandfeel = new DevExpress.LookAndFeel.DefaultLookAndFeel();
				
				this.Icon = JTImageRes.cJTImageRes.GetJTIcon(jtimage);
				this.Name = "GARDETOMain";
				this.Text = cStartData.JTFormTitle;
                
				if (b_adjsize)
				{
					SetWindowSize();
				}
				else
				{
					this.StartPosition = FormStartPosition.CenterScreen;
				}
				
				AddControls();

				this.ResumeLayout(false);
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show("JTError in GARDETOMain constructor " + e.Message);
			}
			finally
			{
				pleasewaitform.Close();
			}
            DateTime b = DateTime.Now;
            // Records how long construction took in milliseconds, for example "GARDETOMain : 812.5".
            timemessage = "GARDETOMain : " + (b - a).TotalMilliseconds.ToString() + "\r\n";
            // Publishes this form's timing together with the explorer's timing.
            cStartData.TimeMessage = timemessage + jtexplorer.TimeMessage;
           

		}

		
		
		//Called to update the list text in the status bar
		private void jtexplorer_jtupdatestatusbar(object sender, EventArgs e)
		{
			string s_temptext = "";


			// The event type picks the caption: "Search" puts the OBJFOUND text before the
			// parameter, "Home" clears it, "Debug" and "ListSelectionChanged" show the parameter
			// as it is, and any other type adds the OBJ text after it. For example, parameter "12"
			// becomes "12 " followed by that text.
			string s_eventtype = ((cJTEventArgs)e).EventType;
			string s_param = ((cJTEventArgs)e).EventParameter;
			
			if (s_eventtype == "Search")
			
			{
				s_temptext = cJTApplicationText.GetUserMessage("OBJFOUND") + " " + s_param;			
			}
			else if (s_eventtype == "Home")
			{
				s_temptext = "";
			}
			else if (s_eventtype == "Debug")
			{
				s_temptext = s_param;
			}
			else if (s_eventtype == "ListSelectionChanged")
			{
				s_temptext = s_param;
			}
			else
			{
				s_temptext = s_param + " " + cJTApplicationText.GetUserMessage("OBJ");
			}

			jtlistitemcount.Caption = s_temptext;

		}

		//Called after the current detail view is saved, to show saved status icon
		private void jtexplorer_jtcurrentdetailviewsaved(object sender, EventArgs e)
		{
			// First clear any previous saved icon
            if (b_confirmSaveIconIsVisible)
            {
                // A non-timer state passes HideSaveConfirmIcon's timer check, so the old icon is
                // hidden and the previous timer is disposed before the new one starts.
                this.HideSaveConfirmIcon(new object());
            }
            // then show saved icon
            jtdetailviewsaved.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            b_confirmSaveIconIsVisible = true;

            // The callback reads newtimer when it runs, after the assignment below, so it passes
            // the right timer. A due time of 1250 with period -1 fires it once.
            System.Threading.Timer newtimer = null;
            TimerCallback timercallback = delegate(object s) { this.HideSaveConfirmIcon(newtimer); };
            newtimer = new System.Threading.Timer(timercallback,
                                      null,
                                      1250,   // Start after 1250 miliseconds
                                      -1);  // Dont repeat
            // Storing the newest timer lets HideSaveConfirmIcon ignore callbacks from earlier
            // saves.
            timer = newtimer;

		}

		private void HideSaveConfirmIcon(object stateInfo)
		{
            // Timer callbacks arrive on a thread-pool thread, so the call is posted to the UI
            // thread. If the form is disposed, has no handle yet or cannot accept the post, the
            // icon is left as it is.
            if (this.InvokeRequired)
            {
                if (this.IsDisposed || !this.IsHandleCreated)
                {
                    return;
                }
                try
                {
                    this.BeginInvoke(new TimerCallback(this.HideSaveConfirmIcon), stateInfo);
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            // A timer other than the newest one is ignored, so it cannot hide an icon that a later
            // save showed.
            if (stateInfo is System.Threading.Timer && stateInfo != timer)
            {
                return;
            }
            jtdetailviewsaved.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			
			b_confirmSaveIconIsVisible = false;
			
			// Disposes the newest timer, but the field still refers to the disposed object.
			if (timer != null)
			{
				timer.Dispose();
			}
		}


		private void jtexplorer_jtmainmenuupdate(object sender, EventArgs e)
		{
            // Passes the explorer's sender and arguments on to the ribbon's toolbar update.
            jtribbon.UpdateToolbar(sender, e);
		}
        		
		private void jtribbon_jt_tabmenuclick(object sender, EventArgs e)
		{
			// "ChangeLogon" and "ChangePWD" are handled here; any other event type is forwarded to
			// the explorer.
			if (((cJTEventArgs)e).EventType == "ChangeLogon")
			{
				ChangeLogon();
			}
			else if (((cJTEventArgs)e).EventType == "ChangePWD")
			{
				// The password dialog is modal and is disposed after it closes.
				cJTChgPwd jtpwd = new cJTChgPwd();
				jtpwd.ShowDialog();
				jtpwd.Dispose();
			}
			else
			{
				jtexplorer.ExplorerEvent(sender, e);
			}
		}
		
		private void jtexplorer_expl_closes(object sender, EventArgs e)
		{
            // The main window and the FENRIVIO app save the quick access toolbar and end the whole
            // application; other windows just close themselves.
            if (s_apptype == "FENRIVIO" || b_ismainwindow == true)
            {
                // The quick access toolbar is saved before Application.Exit ends the application.
                jtribbon.SaveQuickAccessToolbar();

                // Shut down application if main prog
                Application.Exit();
            }
            else
            {
                this.Close();
            }
		}	

        private void GARDETOMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // For every type except "JTMyPageSetup", the first close is cancelled and becomes an
            // "Exit" event for the explorer. CloseDataSaved is set to true first, so a later close
            // is let through.
            if (s_apptype != "JTMyPageSetup")
            {
                if (jtexplorer.CloseDataSaved == false)
                {
                    e.Cancel = true;
                    jtexplorer.CloseDataSaved = true;
                    jtexplorer.ExplorerEvent(this, new cJTEventArgs("Exit"));
                }
            }
        }

        void GARDETOMain_Load(object sender, EventArgs e)
        {
        }
		 
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// For FENRIVIO the shared cActiveConn.ActiveConn is closed and disposed after the base
			// cleanup, so nothing may use it after this form is disposed.
			base.Dispose(disposing);
			// Only FENRIVIO closes and disposes the shared connection when the form is disposed.
			if (s_apptype == "FENRIVIO")
			{
				if (cActiveConn.ActiveConn != null)
				{
					cActiveConn.ActiveConn.CloseDB();
					cActiveConn.ActiveConn.Dispose();
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GARDETOMain));

            this.SuspendLayout();
            // 
            // GARDETOMain
            // 
            this.ClientSize = new System.Drawing.Size(292, 299);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GARDETOMain";
            this.ResumeLayout(false);

		}
		#endregion

    }
}
