using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using CommonLibraries.DatabaseManager;
using EMailManagement.HelperFunctions;
using System.IO;

namespace EMailManagement.MailBase
{
    /// <summary>
    /// Class for sending mail. Basic class
    /// </summary>
    public class GARDETOMail:IDisposable
    {
        #region Properties
            /// <summary>
            /// Object id used as a numeric key when the PERSONS choice looks up linked staff rows.
            /// </summary>
            protected string fromObjectId = "";
            protected string mailObjectStatus = "";
            protected string mailObjectSystemStatus = "";
            protected MemoryStream attachment = null;
            protected string sentToText = "";
            protected string copyToText = "";
            protected string errorMessageTo = "";
            protected string errorMessageCopy = "";
            protected string mailObjectName = "";
            protected string responsiblePersonForObject = "";
            protected string registeredBy = "";
            protected string equipmentId = "";
            protected string equipmentName = "";
            protected string responsibleForExecution = "";
            protected string executingPerson = "";
            protected string leaderForSafety = "";
            protected string mailStatusForObject = "";
            protected string mailSentStatusForObject = "";
            protected string  mailSentSystemStatusForObject = "";
            protected string mailSentBy = "";
            protected object mailSentDate = null;
            protected string errorHeading = "";
            protected string updateObjectCommand = "";
            protected string errorMessage = "OK";
            protected DateTime mailObjectDate;
            protected string objectCategory;
            /// <summary>
            /// Stores the list of recipients for the email
            /// </summary>
            protected List<MailRecipient> mailRecipientsTo;
            /// <summary>
            /// Stores the Copy person list
            /// </summary>
            protected List<MailRecipient> mailRecipientsCopy;
            /// <summary>
            /// Setup parameters (columns from JTMailEmailSetup table)
            /// </summary>
            protected MailSetup setup;
            /// <summary>
            /// True if email is going to be sent automatically with change of status
            /// </summary>
            public bool AutoSend { get; set; }
            /// <summary>
            /// Gets if send email is Ok
            /// </summary>
            public bool SendEMailOK
            {
                // Decides whether a mail may go out. Automatic sending also needs the status to
                // have changed since the last mail, while a manual send only needs a setup row.
                get
                {
                    if ( this.AutoSend)
                    {
                        if(setup != null && setup.SetupFound)
                        {
                            // Work orders compare both the user status and the system status, so a
                            // change in either one triggers a mail. Other categories compare the
                            // user status only.
                            if(this.objectCategory == "WO")
                            {
                                if (mailSentStatusForObject != mailObjectStatus || mailSentSystemStatusForObject != mailObjectSystemStatus)
                                    return true;
                                else
                                    return false;
                            }
                            else
                            {
                                if(mailSentStatusForObject != mailObjectStatus)

                                    return true;
                                else
                                    return false;
                            }
                            
                        }
                        else
                            return false;
                    }
                    else
                       return setup != null && setup.SetupFound;
                }
           }

            /// <summary>
            /// Attachment for the e-mail (Ready to be sent)
            /// </summary>
            public MemoryStream Attachment
            {
                get
                {
                    return this.attachment;
                }
                set
                {
                    this.attachment = value;
                }
            }
            /// <summary>
            /// Gets if attachment is needed
            /// </summary>
            public bool NeedAttachment
            {
                get
                {
                    // Requires setup to be assigned first, otherwise reading this property throws
                    // a NullReferenceException.
                    return this.setup.Attachment;
                }
            }

            /// <summary>
            /// List of jobs related to e-mail (this is created by sending e-mail per defect or work order list)
            /// </summary>
            public List<string> RelatedDefects { get; set; }
            /// <summary>
            /// List of related work orders (this is created by sending e-mail per deffect or work order list
            /// </summary>
            public List<string> RelatedWorkOrders { get; set; }
        #endregion
        #region Constructor

            /// <summary>
            /// Initializes basic class
            /// </summary>
            public GARDETOMail()
            {
                
            }
        #endregion
        #region Methods

            /// <summary>
            /// Dispose the object and garbage collect
            /// </summary>
            public void Dispose()
            {
                // Releases the stream and clears the field, so calling Dispose twice does nothing
                // the second time.
                if(this.attachment != null)
                {
                    this.attachment.Dispose();
                    this.attachment = null;
                }
            }

            public virtual void InitializeMail(string objid, bool autoSend)
            {
                
            }

            /// <summary>
            /// Escapes a text value for use inside a quoted SQL literal
            /// </summary>
            private static string SqlText(string value)
            {
                // Doubles every single quote so the value stays inside its quoted literal, for
                // example O'Neil becomes O''Neil. Null becomes an empty string, which then matches
                // only rows whose column is empty.
                return value == null ? "" : value.Replace("'", "''");
            }

            /// <summary>
            /// Returns the value as a numeric SQL literal, NULL if it is not a number
            /// </summary>
            private static string SqlNumber(string value)
            {
                long number;
                // Parses as a plain integer in the invariant culture. Leading and trailing blanks
                // and a sign are allowed, so " 42 " gives 42, while "42a" or "" gives NULL.
                // Comparing with NULL matches no rows, so the recipient list comes back empty.
                if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    return number.ToString(CultureInfo.InvariantCulture);
                return "NULL";
            }

            /// <summary>
            /// Adds the carbon copy to address
            /// </summary>
            protected void AddCopyTo()
            {

                // The list is recreated on every call, so calling this again replaces the copies
                // instead of adding to them.
                this.mailRecipientsCopy = new List<MailRecipient>();
                if (!string.IsNullOrEmpty(setup.CopyPerson))
                {
                    string selectSQL = "";
                    // Any CopyPerson value not listed below leaves selectSQL empty, and
                    // AddMailRecipient returns no recipients for an empty query.
                    if (setup.CopyPerson == "ANSVARLIG")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(responsiblePersonForObject) + "'";
                    }
                    else if (setup.CopyPerson == "OPPRETTET_AV")
                    {
                        selectSQL = "select person_t, epost from t146person where brukerid = '" + SqlText(registeredBy) + "'";
                    }
                    else if (setup.CopyPerson == "ANSV_UTF")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(responsibleForExecution) + "'";
                    }
                    else if (setup.CopyPerson == "ANSV_UTFORELSE")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(executingPerson) + "'";
                    }
                    else if (setup.CopyPerson == "LEDER_SIKK")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(leaderForSafety) + "'";
                    }
                    else if (setup.CopyPerson == "PERSONS")
                    {
                        selectSQL = "select person_t, epost from t146person where person_k in (select person_k from t219person_timer where objectid = " + SqlNumber(fromObjectId) + ")";
                    }
                    // Person, department and work group results are concatenated without removing
                    // duplicates, so one person can appear more than once.
                    this.mailRecipientsCopy.AddRange(MailRecipient.AddMailRecipient(selectSQL, "CC"));

                }
                // The department and work group copies are added independently of CopyPerson, and
                // each one needs only its own setup field filled.
                if (!string.IsNullOrEmpty(setup.CopyDepartment))
                {
                    string selectSQL = "select person_t, epost from t146person where avd = '" + SqlText(setup.CopyDepartment) + "'";
                    this.mailRecipientsCopy.AddRange(MailRecipient.AddMailRecipient(selectSQL, "CC"));
                }
                if (!string.IsNullOrEmpty(setup.CopyWorkGroup))
                {
                    string selectSQL = "select person_t, epost from t146person where arbeidsgruppe = '" + SqlText(setup.CopyWorkGroup) + "'";
                    this.mailRecipientsCopy.AddRange(MailRecipient.AddMailRecipient(selectSQL, "CC"));
                }
            }

            /// <summary>
            /// Adds the email to address
            /// </summary>
            protected void AddRecipient()
            {
                // The list is recreated on every call, so earlier recipients are discarded.
                this.mailRecipientsTo = new List<MailRecipient>();
                // At least one of the three targets must be configured. The copy list has no such
                // rule and may stay empty.
                if (string.IsNullOrEmpty(setup.ToDepartment) && string.IsNullOrEmpty(setup.ToWorkGroup) && string.IsNullOrEmpty(setup.ToPerson))
                {
                    // Not filled any address for recipient
                    throw new Exception("CANNOTFINDVALIDADDRESSFORRECIP");
                }
                // There is a person filled
                if (!string.IsNullOrEmpty(setup.ToPerson)) 
                {
                    string selectSQL = "";
                    // Unknown ToPerson values leave selectSQL empty and add no recipients. Only
                    // the department or work group can then supply addresses.
                    if (setup.ToPerson == "ANSVARLIG")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(responsiblePersonForObject) + "'";
                    }
                    else if (setup.ToPerson == "OPPRETTET_AV")
                    {
                        selectSQL = "select person_t, epost from t146person where brukerid = '" + SqlText(registeredBy) + "'";
                    }
                    else if (setup.ToPerson == "ANSV_UTF")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(responsibleForExecution) + "'";
                    }
                    else if (setup.ToPerson == "ANSV_UTFORELSE")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(executingPerson) + "'";
                    }
                    else if (setup.ToPerson == "LEDER_SIKK")
                    {
                        selectSQL = "select person_t, epost from t146person where person_t = '" + SqlText(leaderForSafety) + "'";
                    }
                    else if (setup.ToPerson == "PERSONS")
                    {
                        selectSQL = "select person_t, epost from t146person where person_k in (select person_k from t219person_timer where objectid = " + SqlNumber(fromObjectId) + ")";
                    }
                    // Rows with an invalid address are still added, with Address null, so the
                    // error text can list them later.
                    this.mailRecipientsTo.AddRange(MailRecipient.AddMailRecipient(selectSQL, "TO"));
                }
                // There is a department filled
                if (!string.IsNullOrEmpty(setup.ToDepartment))
                {
                    string selectSQL = "select person_t, epost from t146person where avd = '" + SqlText(setup.ToDepartment) + "'";
                    this.mailRecipientsTo.AddRange(MailRecipient.AddMailRecipient(selectSQL, "TO"));
                }
                // There is a work group filled
                if (!string.IsNullOrEmpty(setup.ToWorkGroup))
                {
                    string selectSQL = "select person_t, epost from t146person where arbeidsgruppe = '" + SqlText(setup.ToWorkGroup) + "'";
                    this.mailRecipientsTo.AddRange(MailRecipient.AddMailRecipient(selectSQL, "TO"));
                }
            }

            /// <summary>
            /// Generates and sends the envelope
            /// </summary>
            public virtual string SendEMail()
            {
                return "";
            }
            /// <summary>
            /// Generates the envelope without sending it
            /// </summary>
            public virtual string GenerateEMail()
            {
                return "OK";
            }
       #endregion
    }

    /// <summary>
    /// Builds one mail message. The setup row and the values read from it are static, so every
    /// instance shares them until ResetSetup is called.
    /// </summary>
    public class GARDETOMailMessage
    {

        #region Variables and properties
        /// <summary>
        /// The mail message object
        /// </summary>
        protected MailMessage jtmail;
        /// <summary>
        /// The data for the setup of the mail
        /// </summary>
        protected static DataRow dr_setup;

        /// <summary>
        /// Gets the installation type
        /// </summary>
        /// <returns>The installation type, null if it cannot be read</returns>
        public static string JTInstType
        {
            get
            {
                // Loads lazily. If loading fails or the table is empty, the value stays null and
                // each later read queries the database again.
                if (null == s_inst_type)
                {
                    //If not set try to get the value from the database
                    GetSetupData();
                }

                //Return the answer
                return s_inst_type;
            }
        }

        /// <summary>
        /// The 'mailto' text
        /// </summary>
        public string MailtoText
        {
            get
            {
                return s_mailtotext;
            }
        }

        /// <summary>
        /// The type of sending method of the e-mail
        /// </summary>
        /// <returns>Sending method. Shall be 'MAILTO' or 'AUTOSEND'</returns>
        public static string MailSendingMethod
        {
            get
            {
                // Same lazy load as JTInstType. Null here means neither AUTOSEND nor MAILTO
                // applies, and the constructors then build nothing.
                if (null == s_mail_send)
                {
                    //If not set try to get the value from the database
                    GetSetupData();
                }

                //Return the answer
                return s_mail_send;
            }
        }

        #endregion

        #region MethodsSQL
        //The SQL codes to select settings from the database
        public const string sel_jtexternalsetup = "select inst_type, clickonceurl, rdpfile, mail_sendtype, mail_fromaddresstype, mail_fromaddress, mail_fromname, mail_linkurl, subjecttext_exec_no, subjecttext_exec_en, subjecttext_exec_se, subjecttext_exec_de, subjecttext_exec_es, subjecttext_exec_fr, bodytext_exec_no, bodytext_exec_en, bodytext_exec_se, bodytext_exec_de, bodytext_exec_es, bodytext_exec_fr, subjecttext_info_no, subjecttext_info_en, subjecttext_info_se, subjecttext_info_de, subjecttext_info_es, subjecttext_info_fr, bodytext_info_no, bodytext_info_en, bodytext_info_se, bodytext_info_de, bodytext_info_es, bodytext_info_fr, subjecttext_docalert_no, subjecttext_docalert_en, subjecttext_docalert_se, subjecttext_docalert_de, subjecttext_docalert_es, subjecttext_docalert_fr, bodytext_docalert_no, bodytext_docalert_en, bodytext_docalert_se, bodytext_docalert_de, bodytext_docalert_es, bodytext_docalert_fr from jtexternalsetup";

        #endregion
        #region Methods

        /// <summary>
        /// Escapes the characters that would cut off or split a field of the mail link (percent,
        /// ampersand, hash and question mark); the rest of the text stays as it is.
        /// </summary>
        protected static string MailtoEscape(string s_text)
        {
            return s_text.Replace("%", "%25").Replace("&", "%26").Replace("#", "%23").Replace("?", "%3F");
        }

        /// <summary>
        /// Gets the value of a given column of the setup
        /// </summary>
        /// <returns>Empty string if anything goes wrong</returns>
        protected string GetSetupField(string s_name)
        {
            try
            {
                // If loading leaves dr_setup null, indexing it below throws and the catch returns
                // an empty string.
                if (null == dr_setup)
                {
                    GetSetupData();
                }

                // An unknown column name also ends in the catch and returns an empty string
                // instead of throwing.
                return dr_setup[s_name].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the correct setup data
        /// </summary>
        private static void GetSetupData()
        {
            // The result is only kept locally. Callers can only detect a failed load through
            // dr_setup and the static fields still being null.
            string s_return_value = "OK";

            //Get the values
            try
            {
                DataSet jtds = new DataSet();
                s_return_value = ActiveDatabase.DatabaseHandler.GetDataSet(ref jtds, "jtexternalsetup", sel_jtexternalsetup);

                if ("OK" != s_return_value)
                {
                    //Throw the error message form the database as DatabaseException
                    throw new DatabaseException(s_return_value);
                }

                // Only the first row of jtexternalsetup is used, and any further rows are ignored.
                if (jtds.Tables[0].Rows.Count > 0)
                {
                    // dr_setup is assigned together with the static fields, so they always come
                    // from the same row.
                    dr_setup = jtds.Tables[0].Rows[0];
                    s_inst_type = jtds.Tables[0].Rows[0]["inst_type"].ToString();
                    s_clickurl = jtds.Tables[0].Rows[0]["clickonceurl"].ToString();
                    s_maillinkurl = jtds.Tables[0].Rows[0]["mail_linkurl"].ToString();
                    s_rdp = jtds.Tables[0].Rows[0]["rdpfile"].ToString();
                    s_mail_send = jtds.Tables[0].Rows[0]["mail_sendtype"].ToString();
                }
            }
            catch (DatabaseException dbe)
            {
                s_return_value = dbe.DatabaseMessage;
            }
            catch (Exception e)
            {
                s_return_value = e.Message;
            }
        }

        /// <summary>
        /// Resets the setup data
        /// </summary>
        public static void ResetSetup()
        {
            // Reloads only when something was already loaded. The static strings are not cleared
            // first, so if the reload finds no row they keep their previous values while dr_setup
            // stays null.
            if (null != dr_setup)
            {
                dr_setup = null;
                GetSetupData();
            }
        }

        /// <summary>
        /// Generates a alternative view for an email containing plain text.
        /// </summary>
        /// <param name="start">Start date time.</param>
        /// <param name="end">End date time.</param>
        /// <param name="summary">Mail body.</param>
        /// <param name="location">Location information.</param>
        /// <param name="organizerName">Organizer name.</param>
        /// <returns>A plain text alternative view for a mail.</returns>
        private AlternateView CreateTextView(DateTime start, DateTime end, string summary, string location, string organizerName)
        {
            // Create the ContentType.
            System.Net.Mime.ContentType ctype = new System.Net.Mime.ContentType("text/plain");
            // Placeholders: {0} organizer, {1} start, {2} end, {3} time zone name, {4} location,
            // {5} summary.
            string body = "Type:Single Meeting" +
                            "\r\nOrganizer: {0}" +
                            "\r\nStart Time:{1}" +
                            "\r\nEnd Time:{2}" +
                            "\r\nTime Zone:{3}" +
                            "\r\nLocation: {4}" +
                            "\r\n\r\n*~*~*~*~*~*~*~*~*~*" +
                            "\r\n\r\n{5}";

            // Insert information like start, end datetime, location, etc.
            body = String.Format(body, organizerName,
                                    start.ToLongDateString() + " " + start.ToLongTimeString(),
                                    end.ToLongDateString() + " " + end.ToLongTimeString(),
                                    TimeZone.CurrentTimeZone.StandardName,
                                    location,
                                    summary);

            // Add the alternative views to the message body.
            AlternateView av = AlternateView.CreateAlternateViewFromString(body, ctype);
            return av;
        }

        /// <summary>
        /// Generates a alternative view for an email containing a plain text, html-formated mail body.
        /// </summary>
        /// <param name="start">Start date time.</param>
        /// <param name="end">End date time.</param>
        /// <param name="summary">Title.</param>
        /// <param name="location">Location information.</param>
        /// <param name="organizerName">Organizer name.</param>
        /// <returns>A html alternative view for a mail.</returns>
        private AlternateView CreateHTMLView(DateTime start, DateTime end, string summary, string location, string organizerName)
        {
            // Create the ContentType.
            System.Net.Mime.ContentType ctype = new System.Net.Mime.ContentType("text/html");
            // Include an alternative HTML view.
            string body = @"";

            // Insert information like start, end datetime, location, etc.
            body = String.Format(body, summary, organizerName, start.ToLongDateString() + " " + start.ToLongTimeString(),
                                        end.ToLongDateString() + " " + end.ToLongTimeString(),
                                        TimeZone.CurrentTimeZone.StandardName,
                                        location,
                                        summary);

            // Add the alternative views to the message body.
            AlternateView av = AlternateView.CreateAlternateViewFromString(body, ctype);
            return av;
        }

        /// <summary>
        /// Generates an alternative view for an email containing plain text.
        /// </summary>
        /// <returns>Returns an alternative view for an email containing plain text.</returns>
        private AlternateView CreateTextView()
        {
            // Create the ContentType.
            System.Net.Mime.ContentType ctype = new System.Net.Mime.ContentType("text/plain");

            // Add the alternative views to the message body.
            AlternateView av = AlternateView.CreateAlternateViewFromString(s_body_text, ctype);
            return av;
        }

        /// <summary>
        /// Generates an alternative view for an email containing a specific meeting ICS.
        /// </summary>
        /// <param name="start">Start date time.</param>
        /// <param name="end">End date time.</param>
        /// <param name="summary">Title.</param>
        /// <param name="location">Location information.</param>
        /// <param name="organizerName">Organizer name.</param>
        /// <param name="attendeeList">List of recipients.</param>
        /// <returns>Returns an alternative view containing a specific meeting ICS.</returns>
        private AlternateView CreateCalendarView(DateTime start, DateTime end, String subject, string summary, string location,
                                                            string organizerName, String organizerEmail,
                                                            MailAddressCollection attendeeList, String s_body)
        {
            // Create the ContentType.
            System.Net.Mime.ContentType ctype = new System.Net.Mime.ContentType();
            // The method parameter here and the METHOD line in the body must both say REQUEST, or
            // mail clients may not treat the message as an invitation.
            ctype.MediaType = "text/calendar";
            // The body must stay ASCII to match this charset and the 7-bit transfer encoding set
            // below.
            ctype.CharSet = "us-ascii";
            ctype.Parameters.Add("method", "REQUEST");
            ctype.Parameters.Add("name", "meeting.ics");

            // Define the datetime format specifiers
            String _dateTimeFormat = "yyyyMMddTHHmmssZ";

            // Create the calendar file as a ContentType and an AlternateView.
            String body = "" +
                            "BEGIN:VCALENDAR\r\n" +
                            "PRODID:-//Microsoft Corporation//Outlook 11.0 MIMEDIR//EN\r\n" +
                            "VERSION:2.0\r\n" +
                            "METHOD:REQUEST\r\n" +
                            "BEGIN:VEVENT\r\n" +
                            "ATTENDEE;ROLE=REQ-PARTICIPANT;" +
                                "PARTSTAT=NEEDS-ACTION;RSVP=TRUE;" +
                                "CN=\"{9}\":MAILTO:{9}\r\n" +
                            "ORGANIZER;CN=\"{3}\":mailto:{4}\r\n" +
                            "DTSTART:{0}\r\n" +
                            "DTEND:{1}\r\n" +
                            "LOCATION:{2}\r\n" +
                            "TRANSP:OPAQUE\r\n" +
                            "SEQUENCE:0\r\n" +
                            "UID:{5}\r\n" +
                            "DTSTAMP:{8}\r\n" +
                            "DESCRIPTION:{10}\r\n" +
                            "SUMMARY:{7}\r\n" +
                            "PRIORITY:5\r\n" +
                            "X-MICROSOFT-CDO-IMPORTANCE:1\r\n" +
                            "CLASS:PUBLIC\r\n" +
                            "END:VEVENT\r\n" +
                            "END:VCALENDAR\r\n";
            // Argument index map: 0 start, 1 end, 2 location, 3 organizer name, 4 organizer mail,
            // 5 UID, 6 summary, 7 subject (used as SUMMARY), 8 stamp, 9 attendee, 10 body.
            body = String.Format(body,
                start.ToUniversalTime().ToString(_dateTimeFormat),           /* Time event will start */
                end.ToUniversalTime().ToString(_dateTimeFormat),             /* Time event will end */
                location,                         /* Location of the meeting */
                organizerName,                    /* Name of the organizer */
                organizerEmail,                   /* Email of the organizer */
                System.Guid.NewGuid().ToString("N"), /* Unique id of the event */
                summary,                          /* Summary of the meeting */
                subject,                          /* Title of the meeting */
                DateTime.Now.ToUniversalTime().ToString(_dateTimeFormat), /* Current time */
                attendeeList.ToString(),     /* Recipient list */
                (s_body ?? "").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n") /* Body of e-mail */
               );


            // Write the calendar file
            using (StreamWriter str_jt = new StreamWriter(Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".ics")))
            {
                str_jt.Write(body);
            }

            // Insert the calendar file to an AlternateView.
            AlternateView av = AlternateView.CreateAlternateViewFromString(body, ctype);

            // Seven-bit encoding only suits the us-ascii charset declared above.
            av.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;

            return av;
        }
        #endregion
        /// <summary>
        /// Generates a request to schedule a meeting.
        /// </summary>
        /// <param name="start">Start date time.</param>
        /// <param name="end">End date time.</param>
        /// <param name="summary">Mail body.</param>
        /// <param name="location">Location information.</param>
        /// <param name="s_to">Recipients address.</param>
        public void AddRequestViews(DateTime start, DateTime end, String summary, string location, string s_to)
        {
            // Define the organizer name of the meeting.
            String organizerName = UserMessages.AppName;
            // Subject and body are read at call time, so SetSubject and SetBody must run before
            // this method. The message itself exists only after an AUTOSEND construction.
            String title = jtmail.Subject;
            // Include a calendar request.
            MailAddressCollection mac = new MailAddressCollection();
            // MailAddress throws a FormatException when s_to is not a well-formed address.
            mac.Add(new MailAddress(s_to));
            // The sender address comes from jtmail.From, so the organizer is whoever the
            // constructor chose as sender.
            jtmail.AlternateViews.Add(CreateCalendarView(start, end, title, summary, location, organizerName, jtmail.From.Address, mac, jtmail.Body));
        }

        public void AddButtons()
        {
        }
    
    #region Constructor
        /// <summary>
        /// Constructor for list of recipients TO and CC
        /// </summary>
        /// <param name="a_toaddress"></param>
        /// <param name="a_ccaddress"></param>
        public GARDETOMailMessage(List<MailRecipient> a_toaddress, List<MailRecipient> a_ccaddress)
        {
            string s_address_from = "";
            string s_address_name = "";
            // The sender depends on mail_fromaddresstype. Any value other than PERSONAL or MUTUAL
            // leaves the sender empty, and then no message is built even under AUTOSEND.
            if(null == dr_setup)
                {
                    //Get the setup data
                    GetSetupData();
                }
                if("PERSONAL" == dr_setup["mail_fromaddresstype"].ToString())
                {
                    //Use the current users address
                    s_address_from = UserMessages.SenderAddress;
                    s_address_name = UserMessages.SenderName;

                    // With PERSONAL, a blank user address is an error, because the message cannot
                    // be sent without a sender.
                    if(null == s_address_from || 0 == s_address_from.Trim().Length)
                    {
                        throw new Exception(UserMessages.GetUserMessageFromDatabase("CANNOTSENDEMAIL_NOFROMADD"));
                    }
                }
                else if("MUTUAL" == dr_setup["mail_fromaddresstype"].ToString())
                {
                    //Use the common email address
                    s_address_from = dr_setup["mail_fromaddress"].ToString();
                    s_address_name = dr_setup["mail_fromname"].ToString();
                }
            if("AUTOSEND" == MailSendingMethod)
            {
                // With an empty sender no MailMessage is created, so later calls that use jtmail
                // need a non-empty sender.
                if(s_address_from.Length > 0)
                {
                    MailAddress f = new MailAddress(s_address_from, s_address_name);
                    bool recipientCreated = false;
                    // The first valid recipient creates the message and the rest are appended to
                    // To. Recipients whose Address is null are skipped without an error.
                    foreach (MailRecipient mr in a_toaddress)
                    {
                        if (mr.Address != null)
                        {
                            if (!recipientCreated)
                            {
                                jtmail = new MailMessage(f, mr.Address);
                                recipientCreated = true;
                            }
                            else
                            {
                                jtmail.To.Add(mr.Address);
                            }
                        }
                    }
                    // Reached when no TO recipient had a valid address.
                    if(jtmail == null)
                        throw new Exception(UserMessages.GetUserMessageFromDatabase("CANNOTSENDEMAIL_MISSINGINFO"));

                    // Copies are only added once a message exists. Invalid copy addresses are
                    // skipped.
                    foreach (MailRecipient mr in a_ccaddress)
                    {
                        if (mr.Address != null)
                            jtmail.CC.Add(mr.Address);
                    }
                    // The message is flagged as HTML no matter which body text is assigned later.
                    jtmail.IsBodyHtml = true;
                }
            }
            else if("MAILTO" == MailSendingMethod)
            {
                //If using the mailto method we must have both addresses
                MailAddress t = a_toaddress[0].Address;
                if (t != null)
                {
                    string to = t.Address;
                    // The link holds only the first recipient. Further To addresses and all copies
                    // are not included.
                    s_mailtotext = "mailto:" + to;
                }
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="s_address"></param>
        /// <param name="s_name"></param>
        public GARDETOMailMessage(string s_address, string s_name)
        {
            string s_address_from = "";
            string s_address_name = "";
            if(null == dr_setup)
                {
                    //Get the setup data
                    GetSetupData();
                }
                if("PERSONAL" == dr_setup["mail_fromaddresstype"].ToString())
                {
                    //Use the current users address
                    s_address_from = UserMessages.SenderAddress;
                    s_address_name = UserMessages.SenderName;

                    if(null == s_address_from || 0 == s_address_from.Trim().Length)
                    {
                        throw new Exception(UserMessages.GetUserMessageFromDatabase("CANNOTSENDEMAIL_NOFROMADD"));
                    }
                }
                else if("MUTUAL" == dr_setup["mail_fromaddresstype"].ToString())
                {
                    //Use the common email address
                    s_address_from = dr_setup["mail_fromaddress"].ToString();
                    s_address_name = dr_setup["mail_fromname"].ToString();
                }
            if("AUTOSEND" == MailSendingMethod)
            {
                if(s_address_from.Length > 0)
                {
                    MailAddress f = new MailAddress(s_address_from, s_address_name);
                    MailAddress t = new MailAddress(s_address, s_name);
                    jtmail = new MailMessage(f, t);
                    jtmail.IsBodyHtml = true;
                }
            }
            else if("MAILTO" == MailSendingMethod)
            {
                // The address is used as given, without validation or escaping.
                s_mailtotext = "mailto:" + s_address;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the Mail message object which the class uses (Normally not needed)
        /// </summary>
        public MailMessage JTMail
        {
            get
            {
                return this.jtmail;
            }
        }

        /// <summary>
        /// Adds the objects attachment from Dravoria
        /// </summary>
        /// <param name="s_param_in">Parameters (Only one for now)</param>
        /// <param name="s_attname">Name of attachment visible from mail</param>
        public void AddDravoRiaAttachment(string s_param_in, string s_attname)
        {
            // Reloads the setup if no installation type has been read yet, because the branch
            // below depends on it.
            if (null == s_inst_type)
            {
                GetSetupData();
            }
            // For this installation type nothing is attached or linked.
            if ("bat" == s_inst_type)
            {
            }
            else if ("jt7" == s_inst_type)
            {
                //Add the substitutions for '&' that cannot be read by java
                string s_par = s_param_in.Replace("&", " ");
                
                //Get the bytes of the file and ad as an attachment
                byte[] info = new System.Text.UTF8Encoding(true).GetBytes(s_par);
                MemoryStream ms = new MemoryStream(info);
                AddAttachment(ms, s_attname + ".jt7");
                
            }
            else if ("TERMSERV" == s_inst_type)
            {
                //Add the substitutions for '&' that cannot be read by java
                string s_par = s_param_in.Replace("&", " ");

                //Create the correct parameters in the *.rdp file
                string s_filetext = s_rdp.Replace("remoteapplicationcmdline:s:", "remoteapplicationcmdline:s:" + s_par);

                //Create the info of the file
                byte[] info = new System.Text.UTF8Encoding(true).GetBytes(s_filetext);
                MemoryStream ms = new MemoryStream(info);
                //Add the attachment
                AddAttachment(ms, s_attname + ".rdp");
            }
            else if ("CLICKONCE" == s_inst_type)
            {
                //Create the link to the application
                string s_clickinfo = s_clickurl + "?" + s_param_in;

                //Inset the text to the body test
                AddNewLineToBody("");
                AddNewLineToBody("");
                AddNewLineToBody(s_attname + ": " + s_clickinfo);
            }
            else if ("CLIENT" == s_inst_type)
            {
                string s_linkinfo = s_maillinkurl + "?" + s_param_in;

                //Inset the text to the body test
                AddNewLineToBody("");
                AddNewLineToBody("");
                // Only this branch produces a real HTML anchor. The ClickOnce branch writes the
                // URL as plain text.
                AddNewLineToBody(s_linkinfo, true, s_attname, false, false, false, "", "", "");
            }
        } //End of AddDravoRiaAttachment

        /// <summary>
        /// Adds attachment with 'Show object'-function
        /// </summary>
        /// <param name="s_objid">The object ID of the related object</param>
        public void AddObjectAttatchment(string s_objid)
        {
            AddObjectAttatchment(s_objid, UserMessages.GetUserMessageFromDatabase("EMAIL_SHOWOBJ"));
        }

        /// <summary>
        /// Adds attachment with 'Show object'-function
        /// </summary>
        /// <param name="s_objid">The object ID of the related object</param>
        public void AddObjectAttatchment(string s_objid, string s_text)
        {
            // The parameter string is objectid=<id>&JTAppType=<function>, and the id is inserted
            // as given.
            AddDravoRiaAttachment("objectid=" + s_objid + "&JTAppType=JTViewObject", s_text);
        }

        //Attachment for execute WO in DravoRia
        public void AddWOExecuteAttatchment(string s_objectid)
        {
            AddDravoRiaAttachment("objectid=" + s_objectid + "&JTAppType=JTExecuteWO", UserMessages.GetUserMessageFromDatabase("EMAIL_SIGNWO"));
        }

        /// <summary>
        /// Adds attachment with 'Show properties'-function
        /// </summary>
        /// <param name="s_objid">The object ID of the related object</param>
        public void AddObjectPropertiesAttatchment(string s_objid)
        {
            AddDravoRiaAttachment("objectid=" + s_objid + "&JTAppType=JTShowObjectProperties", UserMessages.GetUserMessageFromDatabase("EMAIL_SHOWOBJ"));
        }

        public void AddDocPropertiesAttatchment(string s_objid)
        {
            AddDravoRiaAttachment("objectid=" + s_objid + "&JTAppType=JTShowDocumentProperties", UserMessages.GetUserMessageFromDatabase("EMAIL_SHOWOBJ"));
        }

        /// <summary>
        /// Sets the Subject of the E-Mail
        /// </summary>
        /// <param name="s_text">E-Mail subject</param>
        public void SetSubject(string s_text)
        {
            // Throws when no MailMessage was built, as happens in MAILTO mode.
            this.jtmail.Subject = s_text;
        }
        /// <summary>
        /// Sets the body 
        /// </summary>
        public void SetBody()
        {
            // Copies the HTML body built in s_body_html, matching the HTML flag on the message.
            this.jtmail.Body = this.s_body_html;
        }
        /// <summary>
        /// Adds a new line to the body text (HTML or plain text)
        /// </summary>
        /// <param name="s_text">Text to be added as a new line</param>
        public void AddNewLineToBody(string s_text)
        {
            AddNewLineToBody(s_text, false, "", false, false, false, "", "", "");
        }

        /// <summary>
        /// Adds a new line to the body text (HTML or plain text)
        /// </summary>
        /// <param name="s_text_in">Text to be added as a new line</param>
        /// <param name="b_hyperlink">Is the text going to be a hyperlink</param>
        /// <param name="s_linktext">If the text howeber is a hyperlink this can be the text shown to the user</param>
        /// <param name="b_bold">The text shall be bold (HTML only)</param>
        /// <param name="b_underline">The text shall be underlined (not yet supported)</param>
        /// <param name="b_italic">The text shall have italic font (not yet supported)</param>
        /// <param name="s_fontcolor">The font color (not yet supported)</param>
        /// <param name="s_fontname">The name of the font (not yet supported)</param>
        /// <param name="s_fontsize">The size of the font (not yet supported)</param>
        public void AddNewLineToBody(string s_text_in, bool b_hyperlink, string s_linktext, bool b_bold, bool b_underline, bool b_italic, string s_fontcolor, string s_fontname, string s_fontsize)
        {
            string s_text = s_text_in;
            if (b_hyperlink)
            {
                // The link text is placed into the markup as it is, without HTML encoding.
                s_text = "<a href=\"" + s_text_in + "\">" + s_linktext + "</a>";
            }
            if (b_bold)
            {
                s_text = "<b>" + s_text + "</b>";
            }
            // The first line is stored without a <p> wrapper, and each later line is wrapped in
            // its own <p>.
            if (null != s_body_html && s_body_html.Length > 0)
            {
                s_body_html = s_body_html + "<p>" + s_text + "</p>";
            }
            else
            {
                s_body_html = s_text;
            }

            //Add to text
            s_text = s_text_in;
            if (b_hyperlink)
            {
                // In plain text a link becomes "link text: URL".
                s_text = s_linktext + ": " + s_text_in;
            }
            // Lines are joined with CRLF, with no leading break before the first line.
            if (null != s_body_text && s_body_text.Length > 0)
            {
                s_body_text = s_body_text + "\r\n" + s_text; 
            }
            else
            {
                s_body_text = s_text; ;
            }
        } //End of AddNewLineToBody
        
        //Method to attach attachment with given filename to the mail message
        public void AddAttachment(string s_filename)
        {
            // Reads the file by path, so the file must exist when the attachment is created.
            Attachment attch = new Attachment(s_filename);
            jtmail.Attachments.Add(attch);
        }

        //Method to attach attachment as memory stream to the mail message
        public void AddAttachment(MemoryStream ms, string s_name)
        {
            // The attachment uses the stream itself, which must stay open until the mail has been
            // sent.
            Attachment attch = new Attachment(ms, s_name);
            jtmail.Attachments.Add(attch);
        }
        
        
        /// <summary>
        /// Adds 'to'- and 'cc'-recipient from database.
        /// </summary>
        /// <param name="activeconn">Active connection</param>
        /// <param name="s_sent">Returns the sent to text</param>
        /// <param name="s_error_msg">Return error message</param>
        /// <param name="a_to">The arraylist with the recipients</param>
        /// <param name="a_cc">The arraylist with the cc' recipients</param>
        /// <param name="b_toaddressfound">If any1 'TO'-recipient is found</param>
        /// <param name="s_sql_to">The SQL to select the addresses</param>
        /// <param name="s_recipient_type">The type of recipient TO, CC, etc</param>
        public static void AddRecipient(DatabaseHandler activeconn, ref string s_sent, ref string s_error_msg, 
            System.Collections.ArrayList a_to, System.Collections.ArrayList a_cc,  ref bool b_toaddressfound,
             string s_sql_to, string s_recipient_type)
        {
            DataTable jtdt = new DataTable();
            // The query must return the columns epost and person_t.
            string s_return_value = activeconn.GetDataTable(ref jtdt, s_sql_to);

            if ("OK" != s_return_value)
            {
                //Throw the error message form the database as DatabaseException
                throw new DatabaseException(s_return_value);
            }

            foreach (DataRow jtrow in jtdt.Rows)
            {
                // Rows that fail the address check are not added to any list and are only reported
                // in s_error_msg.
                if (CheckValidAddress(jtrow["epost"].ToString()))
                {
                    MailAddress ma = new MailAddress(jtrow["epost"].ToString(), jtrow["person_t"].ToString());
                    if ("TO" == s_recipient_type)
                    {
                        a_to.Add(ma);
                        // The header is added only while s_sent is empty. If TO entries were added
                        // first, CC entries are appended after a comma without their own CC
                        // header.
                        if (0 == s_sent.Length)
                        {
                            s_sent = "\n\n" + UserMessages.GetUserMessageFromDatabase("EMAIL_TO") + ":\n";
                        }
                        else
                        {
                            s_sent = s_sent + ", ";
                        }
                        s_sent = s_sent + jtrow["person_t"].ToString() + " (" + jtrow["epost"].ToString() + ")";
                        // Set only for TO rows, so the caller can tell whether any usable main
                        // recipient was found.
                        b_toaddressfound = true;
                    }
                    else
                    {
                        a_cc.Add(ma);
                        if (0 == s_sent.Length)
                        {
                            s_sent = "\n" + UserMessages.GetUserMessageFromDatabase("EMAIL_CC") + ":\n";
                        }
                        else
                        {
                            s_sent = s_sent + ", ";
                        }
                        s_sent = s_sent + jtrow["person_t"].ToString() + " (" + jtrow["epost"].ToString() + ")";
                    }

                }
                else
                {
                    if ("TO" == s_recipient_type)
                    {
                        if (0 < s_error_msg.Length)
                        {
                            s_error_msg = s_error_msg + ", " + jtrow["person_t"].ToString() + " (" + jtrow["epost"].ToString() + ") ";
                        }
                        else
                        {
                            // The error prefix likewise appears only once, at the start of the
                            // first invalid entry.
                            s_error_msg = "Invalid address for recipient (To): " + jtrow["person_t"].ToString() + " (" + jtrow["epost"].ToString() + ") ";
                        }
                    }
                    else
                    {
                        if (0 < s_error_msg.Length)
                        {
                            s_error_msg = s_error_msg + ", " + jtrow["person_t"].ToString() + " (" + jtrow["epost"].ToString() + ") ";
                        }
                        else
                        {
                            s_error_msg = "\nInvalid address for recipient (CC): " + jtrow["person_t"].ToString() + " (" + jtrow["epost"].ToString() + ") ";
                        }
                    }
                }
            }
        } //End of AddRecipient

        /// <summary>
        /// Checks if a mail-address is valid. (For now this is a simple check)
        /// </summary>
        /// <param name="s_email">The mail address to check</param>
        /// <returns>True if valid</returns>
        private static bool CheckValidAddress(string s_email)
        {
            bool b_retval = false;

            // Accepts any text with an @ after the first character, for example "a@b" passes while
            // "@b" and "ab" fail. The MailAddress constructor can still reject text that passes
            // this check.
            if (null != s_email && s_email.Length > 0 && s_email.IndexOf("@") > 0)
            {
                b_retval = true;
            }

            return b_retval;
        }
    #endregion

        #region Variables
            //The installation type
            protected static string s_inst_type = null;
            //The URL to the ClickOnce application for Job~Tech
            protected static string s_clickurl = null;
            //The URL to the JT Client
            protected static string s_maillinkurl = null;
            //The default RDP file
            protected static string s_rdp = null;
            //The mail mehtod
            protected static string s_mail_send = null;
            //The static mailto text
            protected string s_mailtotext = "mailto:";
            //The text to be added to the body (plain text)
            protected string s_body_text = "";
            //The text to be added to the body (HTML)
            protected string s_body_html = "";
            //All body link texts added to the bottom of the body
            protected string s_body_links = "";
        #endregion
    }

    //Our version of the SmtpClient
    public class GARDETOSmtpClient : SmtpClient
    {
        public GARDETOSmtpClient()
        {
            //Get the host name
            if (string.IsNullOrEmpty(UserMessages.SMTPHost))
            {
                // The SMTP host is required, and the constructor fails before any property is set.
                throw new Exception(UserMessages.GetUserMessageFromDatabase("NOSMTPHOST"));
            }

            //Set the host
            Host = UserMessages.SMTPHost;

            //Get the port number
            if (null != UserMessages.SMTPPort)
            {
                // 25 is kept when the configured value cannot be converted. Convert.ToUInt16
                // accepts the port range 0 to 65535, so "587" gives 587 while "70000" or "abc" leaves 25.
                int i_port = 25; //Default value

                try
                {
                    i_port = Convert.ToUInt16(UserMessages.SMTPPort);
                }
                catch
                {
                }

                //Set the SMTP port number
                Port = i_port;
            }

            //Check correct credentials
            if (null != UserMessages.SMTPUseDefaultCredentials)
            {
                // Only the exact lower-case text "true" switches to default credentials.
                if ("true" == UserMessages.SMTPUseDefaultCredentials)
                {
                    UseDefaultCredentials = true;
                }
            }
        }

        /// <summary>
        /// Send the mail
        /// </summary>
        /// <param name="jtmail">The mail message object</param>
        public void SendEMail(MailMessage jtmail)
        {
           
            //Try to send the message
            Send(jtmail);
        }
    }

    /// <summary>
    /// Stores the data of a recipient
    /// </summary>
    public class MailRecipient
    {
        /// <summary>
        /// Address of the recipient
        /// </summary>
        public MailAddress Address { get; set; }
        /// <summary>
        /// Name of person + '(email)'
        /// </summary>
        public string AddressText { get; set; }
        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorText { get; set; }
        /// <summary>
        /// Recipient type = TO, CC
        /// </summary>
        public string RecipientType { get; set; }
        /// <summary>
        /// Returns true if valid address type (Not accurate, only '@' check)
        /// </summary>
        /// <param name="s_email"></param>
        /// <returns></returns>
        private static bool CheckValidAddress(string s_email)
        {
            bool b_retval = false;

            if (null != s_email && s_email.Length > 0 && s_email.IndexOf("@") > 0)
            {
                b_retval = true;
            }

            return b_retval;
        }
        /// <summary>
        /// Adds the mail recipient from the database. Returns a list of MailRecipient
        /// </summary>
        /// <param name="s_sql_to"></param>
        /// <param name="s_recipient_type"></param>
        /// <returns></returns>
        public static List<MailRecipient> AddMailRecipient(string s_sql_to, string s_recipient_type)
        {
            List<MailRecipient> mailRecipients = new List<MailRecipient>();
            // An empty query returns an empty list without touching the database.
            if (s_sql_to.Length > 0)
            {
                // Select all recipients from database
                DataTable jtdt = new DataTable();
                string s_return_value = ActiveDatabase.DatabaseHandler.GetDataTable(ref jtdt, s_sql_to);

                if ("OK" != s_return_value)
                {
                    //Throw the error message form the database as DatabaseException
                    throw new DatabaseException(s_return_value);
                }

                // Create a email recipient from each person
                foreach (DataRow jtrow in jtdt.Rows)
                {
                    MailRecipient mr = new MailRecipient();
                    // Stored as "name (address) " with a trailing space, including for invalid
                    // addresses.
                    mr.AddressText = jtrow["person_t"].ToString() + " (" + jtrow["epost"].ToString() + ") ";
                    mr.RecipientType = s_recipient_type;
                    // Address stays null when the check fails. That null marks the recipient as
                    // invalid for GenerateAddressText and GenerateErrorText.
                    if (CheckValidAddress(jtrow["epost"].ToString()))
                    {
                        MailAddress ma = new MailAddress(jtrow["epost"].ToString(), jtrow["person_t"].ToString());
                        mr.Address = ma;
                    }
                    mailRecipients.Add(mr);
                }
            }
            return mailRecipients;
        }
        /// <summary>
        /// Returns address text from list of mail recipient where address in valid.
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="s_recipient_type"></param>
        /// <returns></returns>
        public static string GenerateAddressText(List<MailRecipient> recipients, string s_recipient_type)
        {
            string s_sent = "";
            foreach (MailRecipient mr in recipients)
            {
                // Only recipients with a valid address are listed. The header is added once,
                // before the first one.
                if (mr.Address != null)
                {
                    if ("TO" == s_recipient_type)
                    {
                        if (0 == s_sent.Length)
                        {
                            s_sent = "\n\n" + UserMessages.GetUserMessageFromDatabase("EMAIL_TO") + ":\n";
                        }
                        else
                        {
                            s_sent = s_sent + ", ";
                        }
                        s_sent = s_sent + mr.AddressText;
                    }
                    else
                    {
                        if (0 == s_sent.Length)
                        {
                            s_sent = "\n" + UserMessages.GetUserMessageFromDatabase("EMAIL_CC") + ":\n";
                        }
                        else
                        {
                            s_sent = s_sent + ", ";
                        }
                        s_sent = s_sent + mr.AddressText;
                    }
                }
            }
            return s_sent;
        }
        /// <summary>
        /// Returns error text from list of mail recipient where address in not valid
        /// </summary>
        /// <param name="recipients"></param>
        /// <param name="s_recipient_type"></param>
        /// <returns></returns>
        public static string GenerateErrorText(List<MailRecipient> recipients, string s_recipient_type)
        {
            string s_error_msg = "";
            foreach (MailRecipient mr in recipients)
            {
                // Only recipients whose address failed the check are listed. The CC text starts
                // with a line break so it follows the To errors on a new line.
                if (mr.Address == null)
                {
                    if ("TO" == s_recipient_type)
                    {
                        if (0 < s_error_msg.Length)
                        {
                            s_error_msg = s_error_msg + ", " + mr.AddressText;
                        }
                        else
                        {
                            s_error_msg = "Invalid address for recipient (To): " + mr.AddressText;
                        }
                    }
                    else
                    {
                        if (0 < s_error_msg.Length)
                        {
                            s_error_msg = s_error_msg + ", " + mr.AddressText;
                        }
                        else
                        {
                            s_error_msg = "\nInvalid address for recipient (CC): " + mr.AddressText;
                        }
                    }
                }
            }
            return s_error_msg;
        }
    }
}
