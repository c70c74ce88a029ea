/*
 * Starts the desktop application. It registers DevExpress skins and seeds the shared
 * cStartData.JTArgs table with default database and logon values. It then fills the table from the
 * ClickOnce activation URL query string if there is one, and otherwise from the command line.
 * JTStart.StartDravoRia receives the results and returns the main form. When cStartData.UseCad is
 * set, a cCadService is created before the message loop and disposed after it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using JTStartup;
using NordeNia;
using System.Collections.Specialized;
using DevExpress.UserSkins;
using DevExpress.Skins;
using System.Deployment.Application;
using System.Web;
using GaldeVik;


namespace JTApplication
{
    static class JTApplication
    {

        private static cCadService currentservice;

		/// <summary>
		/// Returns an empty collection unless the app was network deployed with an activation URI.
		/// For a query like ?a=1&amp;b=2, it returns keys a and b.
		/// </summary>
		static NameValueCollection GetQueryStringParameters()
		{
            NameValueCollection nameValueTable = new NameValueCollection();
			if (ApplicationDeployment.IsNetworkDeployed)
			{
				if (ApplicationDeployment.CurrentDeployment.ActivationUri != null)
				{
					string Query = ApplicationDeployment.CurrentDeployment.ActivationUri.Query;
					nameValueTable = HttpUtility.ParseQueryString(Query);
				}
			}
			return nameValueTable;
		}


		/// <summary>
        /// The main entry point for the application.
        /// </summary>
		[STAThread]
        static void Main(String[] args)
		{

			// Skin info
			DevExpress.UserSkins.OfficeSkins.Register();
			DevExpress.UserSkins.BonusSkins.Register();
			DevExpress.Skins.SkinManager.EnableFormSkins();
			DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.OfficeSkins).Assembly);
			DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.BonusSkins).Assembly);
            Application.EnableVisualStyles();
			Form frmMain = null;
			string sExecPath = Application.ExecutablePath;
			// Outside a ClickOnce deployment, the data path stays equal to the executable path.
			string sDataPath = sExecPath;
			if(ApplicationDeployment.IsNetworkDeployed)
			{
				sDataPath = ApplicationDeployment.CurrentDeployment.DataDirectory;
			}


            string[] MyCmd = null;

            // Hashtable.Add throws on a duplicate key, so each default key may be added only once
            // here.
            cStartData.JTArgs = new System.Collections.Hashtable();
            Properties.Settings JTsettings = global::JTApplication.Properties.Settings.Default;
            // Set defaults
            cStartData.JTArgs.Add("DatabaseAlias", "");
            cStartData.JTArgs.Add("DBProvider", "");
            cStartData.JTArgs.Add("DBProviderType", "OLEDB");
            cStartData.JTArgs.Add("Logon", "Yes");
            cStartData.JTArgs.Add("Username", "");
            cStartData.JTArgs.Add("Password", "");

			// Check if we got a query string  -  most probably use from ClickOnce installation
			NameValueCollection nvc = GetQueryStringParameters();
			if (nvc.Count > 0)   
			{
				for (int i = 0; i <= nvc.Count-1; i++)
				{
					// Each pair is rebuilt as key=value text tagged with "url". A key repeated in
					// the query arrives once, with its values joined by commas.
					cStartData.ParseJTParameter(nvc.GetKey(i) + "=" + nvc.Get(i), "url");
				}
				cStartData.UseIniFile = false;
			}
			else
			{
                // On the query-string path MyCmd stays null, and that null is what StartDravoRia
                // receives.
                MyCmd = JTStart.SetJTArgs(args);

			}

			// Start DravoRia and get the main form
			frmMain = JTStart.StartDravoRia(MyCmd, sExecPath, sDataPath);

            if(cStartData.UseCad)
            {
                currentservice = new cCadService();
            }

			// Start main form
			if (frmMain != null)
			{
				Application.Run(frmMain);
            }

            if (cStartData.UseCad)
            {
                // Runs only after Application.Run returns, once the main form has closed.
                currentservice.Dispose();
            }

			}
        }
    }
