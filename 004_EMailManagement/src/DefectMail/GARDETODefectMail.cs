/*
 * Builds and sends a mail about one defect record. InitializeMail loads the record by object id
 * into the base class fields and, when exactly one row matches, loads the matching notification
 * setup. GenerateEMail then prepares the status update statement, fills the recipients and returns
 * the error text. SendEMail builds the message, sends it by SMTP or opens a mailto link, and runs
 * the update. Calls must come in that order, because each step reads fields that the previous one
 * sets.
 */
using System;
using System.Linq;
using EMailManagement.MailBase;
using CommonLibraries.DatabaseManager;
using System.Net.Mail;
using System.Diagnostics;
using EMailManagement.HelperFunctions;
using System.Net.Mime;
using System.Data;

namespace EMailManagement.DefectMail
{
    public class GARDETODefectMail : GARDETOMail
    {
        private string nonConfId = "";
        private string defectText = "";

        /// <summary>
        /// When no single record matches, setup is not assigned here, so later steps see whatever
        /// setup held before.
        /// </summary>
        public override void InitializeMail(string objid, bool autoSend)
        {
            AutoSend = autoSend;
            fromObjectId = objid;
            bool found = false;
            found = GetDefectData(objid);
            if (found)
                setup = new MailSetup(objectCategory, (AutoSend ? "AUTO" : "MANUAL"), mailObjectStatus, mailObjectSystemStatus);
        }


        public override string SendEMail()
        {
            string s_return = "";
            // Any exception in building, sending or updating is caught below, and its message is
            // returned instead.
            try
            {
                GARDETODefectMailMessage myMailMessage = null;
                myMailMessage = new GARDETODefectMailMessage(mailRecipientsTo, mailRecipientsCopy);
                myMailMessage.CreateDefectNonConfEmail(attachment, setup.Subject, setup.Body, fromObjectId, mailObjectName, equipmentName, nonConfId, defectText, mailObjectDate);
                if (myMailMessage != null)
                {
                    // The update further down runs after either branch, and also when the method
                    // is neither value; the MAILTO branch leaves the return value empty.
                    if (GARDETOMailMessage.MailSendingMethod == "AUTOSEND")
                    {
                        GARDETOSmtpClient smtpClient = new GARDETOSmtpClient();
                        smtpClient.SendEMail(myMailMessage.JTMail);
                        // The result text lists the addresses for TO and then CC, followed by the
                        // error heading and the errors for each list. The heading is empty when
                        // BuildDefectMail recorded no errors.
                        s_return = UserMessages.GetUserMessageFromDatabase("EMAILSENT") + " "
                                 + MailRecipient.GenerateAddressText(mailRecipientsTo, "TO")
                                 + MailRecipient.GenerateAddressText(mailRecipientsCopy, "CC")
                                 + errorHeading + MailRecipient.GenerateErrorText(mailRecipientsTo, "TO")
                                 + MailRecipient.GenerateErrorText(mailRecipientsCopy , "CC");
                    }
                    else if (GARDETOMailMessage.MailSendingMethod == "MAILTO")
                    {
                        Process.Start(myMailMessage.MailtoText);
                    }
                    if (updateObjectCommand.Length > 0)
                    {
                        // Stamps the record with the sending user, time and status; the status
                        // text this call returns is not part of this method's result.
                        DatabaseCommands.RunUpdateCommand(updateObjectCommand);
                    }
                }
            }
            catch (DatabaseException exc)
            {
                s_return = exc.DatabaseMessage;
            }
            catch (Exception exc)
            {
                s_return = exc.Message;
            }
            return s_return;
        }

        private void BuildDefectMail(string s_status, string objectId)
        {
            try
            {
                // Without a matching setup nothing is added and errorMessage is left as it was.
                if (setup.SetupFound)
                {
                    AddRecipient();
                    // Copy recipients are added only once at least one TO recipient exists; with
                    // none, the thrown message ends up in errorMessage.
                    if (mailRecipientsTo.Count > 0)
                    {
                        AddCopyTo();
                    }
                    else
                    {
                        throw (new Exception(UserMessages.GetUserMessageFromDatabase("EMAIL_NORECIPIENTFOUND")));
                    }
                    errorHeading = "";
                    // The heading is set only when either list recorded an error, so SendEMail
                    // appends nothing extra for error-free sends.
                    if (errorMessageCopy.Length > 0 || errorMessageTo.Length > 0)
                    {
                        errorHeading = "\n\n" +  UserMessages.GetUserMessageFromDatabase("EMAIL_ERRORONSEND") + ": ";
                    }
                }
            }
            catch (DatabaseException exc)
            {
                errorMessage = exc.DatabaseMessage;
            }
            catch (Exception exc)
            {
                errorMessage = exc.Message;
            }
        }

        private bool GetDefectData(string objectId)
        {
            // The object id is escaped by doubling single quotes before it goes into the literal.
            DataTable dt_obj = DatabaseCommands.GetDataTable("select type, avviknr, navn, ansvarlig, opprettet_av, dato, objid, epost_id, epost_dato, epost_status, status, feiltekst from t119feil where objectid = '" + DatabaseCommands.EscapeText(objectId) + "'");
            // Zero rows and several rows both count as not found.
            if (dt_obj.Rows.Count == 1)
            {
                // Type "A" maps to category "NC"; every other type, empty included, maps to "DE".
                objectCategory = (dt_obj.Rows[0]["type"].ToString() == "A" ? "NC" : "DE");
                mailObjectStatus = (dt_obj.Rows[0]["status"].ToString());
                mailObjectName = dt_obj.Rows[0]["navn"].ToString();
                nonConfId = dt_obj.Rows[0]["avviknr"].ToString();
                defectText = dt_obj.Rows[0]["feiltekst"].ToString();
                responsiblePersonForObject = dt_obj.Rows[0]["ansvarlig"].ToString();
                registeredBy = dt_obj.Rows[0]["opprettet_av"].ToString();
                // If the date text can't be parsed, the default DateTime (year 1) is kept instead
                // of failing the load.
                mailObjectDate = new DateTime();
                try
                {
                    mailObjectDate = Convert.ToDateTime(dt_obj.Rows[0]["dato"].ToString());
                }
                catch { }
                equipmentId = dt_obj.Rows[0]["objid"].ToString();
                equipmentName = DatabaseInfo.GetEquipmentName(equipmentId);

                mailStatusForObject = dt_obj.Rows[0]["epost_status"].ToString();
                mailSentStatusForObject = "";
                mailSentBy = "";
                mailSentDate = null;
                // Sent-by and sent-date are read only when the record already has a mail status;
                // otherwise they stay empty and null.
                if (mailStatusForObject.Length > 0)
                {
                    mailSentStatusForObject = mailStatusForObject;
                    mailSentBy = dt_obj.Rows[0]["epost_id"].ToString();
                    // An empty date column gives null rather than a conversion error.
                    mailSentDate = dt_obj.Rows[0]["epost_dato"].ToString().Length > 0 ? (DateTime?)Convert.ToDateTime(dt_obj.Rows[0]["epost_dato"]) : null;
                }
                return true;
            }
            return false;
        }

        public override string GenerateEMail()
        {
            // Built before BuildDefectMail so that SendEMail can run it later. The database's own
            // user and sysdate fill in the sender and the time, and the record's current status is
            // written as the mail status.
            updateObjectCommand = "update t119feil set epost_id = user, epost_dato = sysdate, epost_status = '" + DatabaseCommands.EscapeText(mailObjectStatus) + "' where objectid = '" + DatabaseCommands.EscapeText(fromObjectId) + "'";
            BuildDefectMail(objectCategory, fromObjectId);
            return errorMessage;
        }

    }
}
