using System;               // For å ha tilgang til utvalgte klasser i System (f.eks: Exception).
using System.Data;          // For å ha tilgang til utvalgte klasser i System.Data (f.eks: DataSet, DataTable, DataRow)..
using CommonLibraries.DatabaseManager;       // For tilgang til DatabaseException
using System.Collections.Generic;  // For å ha tilgang til List
using EMailManagement.HelperFunctions;
using EMailManagement.MailBase;

namespace EMailManagement.DocumentMail
{
	public class GARDETODocumentMail
	{
	   // Sender informasjonsmelding pr e-post om endringer av dokumenter som overvåkes
      private void SendDocumentInformation(string s_emailBody, string s_to, string s_email, string s_dokname, string formObjectID)
      {
         // The e-mail address is the first argument and the person is the second.
         GARDETOMailMessage PMail = new GARDETOMailMessage(s_email, s_to);
			//Vedlegg dokumentegenskaper
			PMail.AddDocPropertiesAttatchment(formObjectID);
			//Meldingen sendes ut på e-post
			PMail.SetSubject("Endret dokument: " + s_dokname);
         PMail.AddNewLineToBody(s_emailBody);
         PMail.AddNewLineToBody("");
         // The application name comes from UserMessages.AppName, so it follows the same setting as
         // the other user texts.
         PMail.AddNewLineToBody("(Dette er en e-post automatisk generert fra " + UserMessages.AppName + ")");
         PMail.AddNewLineToBody("");
			//Bygg e-post meldingen
			PMail.SetBody();
         GARDETOSmtpClient DocMailSend = new GARDETOSmtpClient();
         DocMailSend.SendEMail(PMail.JTMail);
      }
   }
}
