/*
 * Sends a warning about a work order in progress to one person. SendWorkOrderWarning builds the
 * message, which is then sent by SMTP under AUTOSEND or opened as mailto text under MAILTO.
 */
using CommonLibraries.DatabaseManager;
using EMailManagement.MailBase;
using EMailManagement.HelperFunctions;

namespace EMailManagement.WorkOrderMail
{
   public class GARDETODistEMail
   {
      // Metoden sender e-mail med subsidiaer for informasjon om arbeidsordre i arbeid
      private static string SendEMail(string s_email, string s_pers)
      {
			GARDETOWorkOrderMailMessage DMProd = new GARDETOWorkOrderMailMessage(s_email, s_pers);
			DMProd.SendWorkOrderWarning(s_pers);
			if (GARDETOMailMessage.MailSendingMethod == "AUTOSEND")
			{
				GARDETOSmtpClient MailSend = new GARDETOSmtpClient();
				MailSend.SendEMail(DMProd.JTMail);
				return UserMessages.GetUserMessageFromDatabase("EMAILSENT") + " " + s_pers + " - " + s_email;
			}
			else if (GARDETOMailMessage.MailSendingMethod == "MAILTO")
			{
				System.Diagnostics.Process.Start(DMProd.MailtoText);
				return "";
			}
			// Unrecognised sending methods reach here and return an empty string without sending.
			return "";
      }
   }
}
