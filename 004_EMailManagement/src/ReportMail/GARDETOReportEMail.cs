using System.IO;
using EMailManagement.MailBase;
using CommonLibraries.DatabaseManager;
using EMailManagement.HelperFunctions;

namespace EMailManagement.ReportMail
{
	public class GARDETOReportEMail
	{
      // Metoden sender en rapport pr epost med tittel som vedlagt dokument
      private static void SendReportEMail(MemoryStream msRepPDF, string s_toaddress, string s_repname)
      {
         // s_toaddress skal vaere denne brukersepost som vil motta eposten
         GARDETOMailMessage MProd = new GARDETOMailMessage(s_toaddress, s_toaddress);
         MProd.AddAttachment(msRepPDF, s_repname + ".pdf");
         MProd.SetSubject(s_repname);

         // The body text comes from database user messages, so its wording and language are set
         // there.
         MProd.AddNewLineToBody(UserMessages.GetUserMessageFromDatabase("DRAVORIAREPORTINCLUDED"));
         MProd.AddNewLineToBody("");
         MProd.AddNewLineToBody("");
         MProd.AddNewLineToBody(UserMessages.GetUserMessageFromDatabase("AUTOMATICEMAILFROMDRAVORIA"));

         GARDETOSmtpClient MailSend = new GARDETOSmtpClient();
         MailSend.SendEMail(MProd.JTMail);
      }
	}
}
