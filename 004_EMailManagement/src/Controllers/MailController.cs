/*
 * Chooses and drives one mail object for a record. A constructor picks the defect or work-order
 * mail by the type code and initializes it, the properties pass through its flags, and SendEMail
 * generates the mail and then sends it. The login constructor opens its own connection and
 * installs it as the static active database handler. Dispose puts the earlier handler back and
 * disposes the connection, so call it when done.
 */
using System;
using CommonLibraries.DatabaseManager;
using EMailManagement.WorkOrderMail;
using EMailManagement.DefectMail;

namespace EMailManagement.Controllers
{
    public class MailController : IDisposable
    {
        /// <summary>
        /// Set only by the login constructor; with the other constructor it stays null, so Dispose
        /// leaves the static handler alone.
        /// </summary>
        private DatabaseHandler conn;
        private DatabaseHandler previousHandler;
        private EMailManagement.MailBase.GARDETOMail mailMessage;

        public bool NeedAttachment
        {
            get { return MailMessage.NeedAttachment; }
        }
        
        public EMailManagement.MailBase.GARDETOMail MailMessage
        {
            get
            {
                return mailMessage;
            }
        }

        public bool MailShouldBeSent
        {
            get
            {
                return MailMessage.SendEMailOK;
            }
        }

        public void Dispose()
        {
            if (mailMessage != null)
            {
                mailMessage.Dispose();
                mailMessage = null;
            }
            if (conn != null)
            {
                // The connection the login constructor replaced is set again.
                if (object.ReferenceEquals(CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler, conn))
                    CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler = previousHandler;
                conn.Dispose();
                conn = null;
            }
        }

        public MailController(string userID, string passWord, string databaseAddress, string objtype, string objectId, bool autoSend)
        {
            conn = new CommonLibraries.DatabaseManager.DatabaseHandler(userID, databaseAddress, passWord, null, null);
            // Sets a process-wide static connection, so every later database call, including other
            // controllers, uses this connection until this controller is disposed.
            previousHandler = CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler;
            CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler = conn;
            Initialize(objtype, objectId, autoSend);
        }

        public MailController(string objtype, string objectId, bool autoSend)
        {
            Initialize(objtype, objectId, autoSend);
        }

        private void Initialize(string objtype, string objectId, bool autoSend)
        {
            // Only the exact code "J" selects the work-order mail; any other value, null included,
            // gives a defect mail.
            if (objtype == "J")
                mailMessage = new GARDETOWorkOrderMail();
            else
                mailMessage = new GARDETODefectMail();
            // Called on the concrete mail, so each subclass loads its own record and setup.
            MailMessage.InitializeMail(objectId, autoSend);
        }

        public string SendEMail()
        {
            // Returns an empty string rather than an error text when the mail reports it should
            // not be sent.
            if (MailMessage.SendEMailOK)
            {
                string s_ret = MailMessage.GenerateEMail();
                // GenerateEMail signals success with "OK"; any other string is an error text and
                // is returned without sending.
                if (s_ret == "OK")
                    return MailMessage.SendEMail();
                else
                    return s_ret;
            }
            else
                return "";
        }

    }
}
