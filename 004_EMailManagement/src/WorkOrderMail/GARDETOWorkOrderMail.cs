/*
 * Prepares and sends the notification mail for one work order. InitializeMail loads the work
 * order's history row into inherited fields and creates a MailSetup from its category and
 * statuses. GenerateEMail then prepares the command that stamps the mail status, resolves
 * recipients and collects related defect and work-order IDs. SendEMail builds the message, sends
 * it by SMTP or mailto and runs that stamp. The calls share instance fields, so they expect this
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using EMailManagement.MailBase;
using EMailManagement.HelperFunctions;
using CommonLibraries.DatabaseManager;

namespace EMailManagement.WorkOrderMail
{
	public class GARDETOWorkOrderMail : GARDETOMail
	{
		// Values fetched from oracle
		private string altJobCode = "";
		/// <summary>
		/// Filled by GetWorkOrderData and passed into the message in SendEMail; circumstanceCode is
		/// read only to look up circumstanceName.
		/// </summary>
		private string circumstanceCode = "";
		private string circumstanceName = "";
		private string executionText = "";

		/// <summary>
		/// setup is assigned only when exactly one matching history row is found.
		/// </summary>
		public override void InitializeMail(string objid, bool autoSend)  // Initiates global parameters with data based on received object ID
		{
			AutoSend = autoSend;
			fromObjectId = objid;
			bool OK = false;
			OK = GetWorkOrderData(objid);
			// The nested condition reduces to AUTO when autoSend is true and MANUAL otherwise.
			if (OK)
				setup = new MailSetup(objectCategory, AutoSend ? (AutoSend ? "AUTO" : "MANUAL") : "MANUAL", mailObjectStatus, mailObjectSystemStatus);
		}

		/// <summary>
		/// Does nothing unless the setup has a match. An empty To list becomes an exception, which
		/// the catch stores in errorMessage for GenerateEMail to return.
		/// </summary>
		private void BuildWOMail(string s_status, string s_approval, string objectId)  // Builds work order email
		{
			try
			{
				if (setup.SetupFound)   // Requires to have a mail setup for object
				{
					AddRecipient();  // Finding responsible persons for object
					if ((mailRecipientsTo.Count > 0))
					{
						AddCopyTo();
					}
					else
					{
						throw new Exception(UserMessages.GetUserMessageFromDatabase("EMAIL_NORECIPIENTFOUND"));
					}
					errorHeading = "";
					// The heading is set only when recipient lookup recorded errors. SendEMail
					// places it before the per-recipient error texts.
					if ((errorMessageCopy.Length > 0 || errorMessageTo.Length > 0))
					{
						errorHeading = "\n\n" + UserMessages.GetUserMessageFromDatabase("EMAIL_ERRORONSEND") + ": ";
					}
				}
			}
			catch (DatabaseException dex)
			{
				errorMessage = dex.DatabaseMessage;
			}
			catch (Exception Ex)
			{
				errorMessage = Ex.Message;
			}
		}

		/// <summary>
		/// Returns the sent text under AUTOSEND, an empty string under MAILTO or any other method,
		/// or the caught exception's message.
		/// </summary>
		public override string SendEMail()  // Builds mail from relevant mail telegram and opens mail in email program
		{
			string resultText = "";
			try
			{
				GARDETOWorkOrderMailMessage mailMessage = null;
				mailMessage = new GARDETOWorkOrderMailMessage(mailRecipientsTo, mailRecipientsCopy);
				mailMessage.CreateWorkOrderEmailNew(attachment, setup.OtherAttachments, setup.Subject, setup.Body, 
					fromObjectId, mailObjectName, equipmentName, altJobCode, mailObjectDate, circumstanceName, executionText);
				if ((mailMessage != null))
				{
					if (GARDETOMailMessage.MailSendingMethod == "AUTOSEND")
					{
						GARDETOSmtpClient MailSend = new GARDETOSmtpClient();
						MailSend.SendEMail(mailMessage.JTMail);
						resultText = UserMessages.GetUserMessageFromDatabase("EMAILSENT") + " " + MailRecipient.GenerateAddressText(mailRecipientsTo, "TO") + MailRecipient.GenerateAddressText(mailRecipientsCopy, "CC") + errorHeading + MailRecipient.GenerateErrorText(mailRecipientsTo, "TO") + MailRecipient.GenerateErrorText(mailRecipientsCopy, "CC");
					}
					else if (GARDETOMailMessage.MailSendingMethod == "MAILTO")
					{
						System.Diagnostics.Process.Start(mailMessage.MailtoText);
					}
					// Runs the stamp built in GenerateEMail after either sending path, so the
					// object records who mailed it, when, and with which status pair.
					if (updateObjectCommand.Length > 0)
					{
						DatabaseCommands.RunUpdateCommand(updateObjectCommand);
					}
				}
			}
			catch (DatabaseException dex)
			{
				resultText = dex.DatabaseMessage;
			}
			catch (Exception ex)
			{
				resultText = ex.Message;
			}
			return resultText;
		}

		/// <summary>
		/// Parsing as a long keeps the query value a bare integer, so " 42 " becomes "42". Null or
		/// empty input throws FormatException, as does non-numeric text, and values beyond the long
		/// range throw OverflowException.
		/// </summary>
		private static string SqlNumber(string value)  // Object ID as a numeric SQL literal
		{
			return long.Parse((value ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Doubles single quotes, so a'b becomes a''b inside the quoted literal; null becomes
		/// empty.
		/// </summary>
		private static string SqlText(string value)  // Text inside a quoted SQL literal
		{
			return (value ?? "").Replace("'", "''");
		}

		private bool GetWorkOrderData(string objectId)  // Info for work order
		{
			DataTable DT = DatabaseCommands.GetDataTable("select status_k, systemstatus, epost_id, epost_dato, epost_status, endret_dato, endret_av, opprettet_dato, opprettet_av, navn, altjobb_k, ansvarlig, ansv_utf, ansv_utforelse, leder_sikk, plan_dato, objid, omstendig_k, kvittert_tekst from t24jobb_historikk where objectid = " + SqlNumber(objectId));
			// Zero rows or several rows both return false and leave the fields unchanged.
			if (DT.Rows.Count == 1)
			{
				mailObjectName = DT.Rows[0]["navn"].ToString();
				altJobCode = DT.Rows[0]["altjobb_k"].ToString();
				responsiblePersonForObject = DT.Rows[0]["ansvarlig"].ToString();
				responsibleForExecution = DT.Rows[0]["ansv_utf"].ToString();
				executingPerson = DT.Rows[0]["ansv_utforelse"].ToString();
				registeredBy = DT.Rows[0]["opprettet_av"].ToString();
				leaderForSafety = DT.Rows[0]["leder_sikk"].ToString();
				// An empty or unparsable plan date leaves DateTime.MinValue.
				mailObjectDate = new DateTime();
				try
				{
					mailObjectDate = Convert.ToDateTime(DT.Rows[0]["plan_dato"].ToString());
				}
				catch { }
				equipmentId = DT.Rows[0]["objid"].ToString();
				equipmentName = DatabaseInfo.GetEquipmentName(equipmentId);
				circumstanceCode = DT.Rows[0]["omstendig_k"].ToString();
				circumstanceName = DatabaseInfo.GetCircumstance(circumstanceCode);
				executionText = DT.Rows[0]["kvittert_tekst"].ToString();
				mailStatusForObject = DT.Rows[0]["epost_status"].ToString();
				mailObjectStatus = DT.Rows[0]["status_k"].ToString();
				mailObjectSystemStatus = DT.Rows[0]["systemstatus"].ToString();
				mailSentStatusForObject = "";
				mailSentSystemStatusForObject = "";
				mailSentBy = "";
				mailSentDate = null;
				// epost_status is written by GenerateEMail as "status;systemstatus", so "A;B"
				// splits into A and B. A value shorter than three characters makes Substring
				// throw.
				if (mailStatusForObject.Length > 0)
				{
					mailSentStatusForObject = mailStatusForObject.Substring(0, 1);
					mailSentSystemStatusForObject = mailStatusForObject.Substring(2, 1);
					mailSentBy = DT.Rows[0]["epost_id"].ToString();
					// An empty epost_dato gives null rather than a date.
					mailSentDate = DT.Rows[0]["epost_dato"].ToString().Length > 0 ? Convert.ToDateTime(DT.Rows[0]["epost_dato"]) : (DateTime?) null;
				}
				objectCategory = "WO";
				return true;
			}
			return false;
		}

		/// <summary>
		/// Database read failures for the relations throw DatabaseException instead of being
		/// returned. The return value is the errorMessage set by BuildWOMail.
		/// </summary>
		public override string GenerateEMail()  // Main procedure, builds form
		{
			// user and sysdate are evaluated by the database, giving the current user and date.
			updateObjectCommand = "update t24jobb_historikk set " +
				"epost_id = user, " +
				"epost_dato = sysdate, " +
				"epost_status = '" + SqlText(mailObjectStatus) + ";" + SqlText(mailObjectSystemStatus) + "'" +
				" where objectid = " + SqlNumber(fromObjectId);

			BuildWOMail(mailObjectStatus, mailObjectSystemStatus, fromObjectId);  // Builds (actually, it builds the complete mail) based on mail setup module

			DataSet DS = new DataSet();
			// Both queries fill named tables in the same DataSet, and the loops below read those
			// tables by name.
			string Result = ActiveDatabase.DatabaseHandler.GetDataSet(ref DS, "t121feiljob", "select * from t121feiljob where j_objectid = " + SqlNumber(fromObjectId));
			if (Result != "OK")
			{
				throw new DatabaseException(Result);
			}
			Result = ActiveDatabase.DatabaseHandler.GetDataSet(ref DS, "t231jobb_rel", "select * from t231jobb_rel where a_objectid = " + SqlNumber(fromObjectId));
			if (Result != "OK")
			{
				throw new DatabaseException(Result);
			}
			// Recreated on each call, so repeated calls do not accumulate IDs.
			RelatedDefects = new List<string>();
			RelatedWorkOrders = new List<string>();
			foreach (DataRow DR in DS.Tables["t121feiljob"].Rows)
			{
				RelatedDefects.Add(DR["f_objectid"].ToString());
			}
			foreach (DataRow DR in DS.Tables["t231jobb_rel"].Rows)
			{
				RelatedWorkOrders.Add(DR["b_objectid"].ToString());
			}

			return errorMessage;
		}
	}
}
