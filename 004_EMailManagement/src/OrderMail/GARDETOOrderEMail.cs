/*
 * Sends an order reminder to one recipient. It builds a work-order message with the reminder
 * content, then sends it by SMTP or opens its mailto text, depending on the shared sending method.
 * It returns a sent-confirmation text only for AUTOSEND.
 */
using EMailManagement.MailBase;
using EMailManagement.HelperFunctions;
using CommonLibraries.DatabaseManager;
using EMailManagement.WorkOrderMail;

namespace EMailManagement.OrderMail
{
	public class GARDETOOrderEMail
	{
      // Sender e-post med subsidiaer med bestillingsinfo til distriktet
      private static string SendOrderEMail(string s_to, string s_email, string s_ordername, string s_bestref)
      {
         GARDETOWorkOrderMailMessage OMail = new GARDETOWorkOrderMailMessage(s_email, s_to);
			OMail.CreateOrderReminder(s_bestref, s_ordername);
			if (GARDETOMailMessage.MailSendingMethod == "AUTOSEND")
			{
				GARDETOSmtpClient MailSend = new GARDETOSmtpClient();
				MailSend.SendEMail(OMail.JTMail);
				return UserMessages.GetUserMessageFromDatabase("EMAILSENT") + " " + s_to + " - " + s_email;
			}
			else if (GARDETOMailMessage.MailSendingMethod == "MAILTO")
			{
				System.Diagnostics.Process.Start(OMail.MailtoText);
				return "";
			}
			// Any sending method other than AUTOSEND or MAILTO builds the message but sends
			// nothing.
			return "";
      }
	}
}
