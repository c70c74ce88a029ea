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
			// The warning text is built from the person name given to this method.
			DMProd.SendWorkOrderWarning(s_pers);
			if (GARDETOMailMessage.MailSendingMethod == "AUTOSEND")
			{
				GARDETOSmtpClient MailSend = new GARDETOSmtpClient();
				MailSend.SendEMail(DMProd.JTMail);
				return UserMessages.GetUserMessageFromDatabase("EMAILSENT") + " " + s_pers + " - " + s_email;
			}
			// In any mode except AUTOSEND the mail is built but never sent or opened, and an empty
			// string is returned.
			return "";
      }
   }
}
