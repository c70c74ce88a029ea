/*
 * Looks up the alt_k value of an utstyr row by its numeric objid and starts the configured NIS
 * program with that value as its argument. Failures are shown to the user as a message instead of
 * being thrown, and a status text is returned.
 */
using System;
using System.Linq;

// Application specific
using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX
{
    ///<summary>
    /// Med hjelp til GeoNIS
    ///</summary> 
    public class cGeoNISData
    {
        ///<summary>
        /// Konstruktør
        ///</summary>         
        public cGeoNISData(cDBConn conn)
        {
        }
        ///<summary>
        /// Vis i kart i GeoNIS
        ///</summary>         
        public static string ShowInMap(cDBConn conn, string s_objid)
        {
            string ret = "OK";    // Return

            try
            {
                long l_objid;
                // Parsing to long before building the SQL keeps anything but a number out of the
                // query; "12a" stops here.
                if (!long.TryParse(s_objid, out l_objid))
                {
                    ret = "Ugyldig objid: " + s_objid;
                    throw new Exception(ret);
                }

                string s_alt_k = string.Empty;
                ret = conn.GetText("select alt_k from utstyr where objid = " + l_objid.ToString(), ref s_alt_k);
                if (ret != "OK")
                {
                    throw new Exception(ret);
                }

                // An empty alt_k gives nothing to open; ret still holds "OK" here, so the caller
                // receives "OK" although a message is shown.
                if (s_alt_k == "")
                {
                    throw new Exception(cJTApplicationText.GetUserMessage("NOALTK"));
                }

                string s_program = cStartData.NISProgramPath;               
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = s_program;
                process.StartInfo.Arguments = s_alt_k;
                process.Start();
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message, cStartData.JTAppMainName);
            }

            return ret;                         
        }
    }       
}
