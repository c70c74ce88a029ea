/*
 * Tests the mail message classes and the mail controller. Most tests seed the setup values through
 * SetupRow.Use, build a defect, work-order or plain message, and then check either the MailMessage
 * in JTMail or the MailtoText link. The last test runs the whole path instead: it creates tables
 * in its own database, fills them, makes that database active and clears the cached setup and SMTP
 * host and port. It then lets MailController send a defect mail to a loopback listener and
 * inspects the SMTP conversation it captured.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CommonLibraries.DatabaseManager;
using EMailManagement.Controllers;
using EMailManagement.DefectMail;
using EMailManagement.HelperFunctions;
using EMailManagement.MailBase;
using EMailManagement.WorkOrderMail;
using Xunit;

namespace EMailManagement.Tests
{
    // Seeds the jtexternalsetup values the mail messages read, as if read from the database.
    class SetupRow : GARDETOMailMessage
    {
        /// <summary>
        /// The constructor is private, so SetupRow is never created; only its static Use method is
        /// called.
        /// </summary>
        private SetupRow() : base("", "") { }

        /// <summary>
        /// Overwrites shared static setup state, so it must run before each message is constructed,
        /// and every call replaces what an earlier test left.
        /// </summary>
        public static void Use(string sendType)
        {
            DataTable t = new DataTable();
            foreach (string c in new[] { "mail_fromaddresstype", "mail_fromaddress", "mail_fromname" })
                t.Columns.Add(c);
            // A one-row table with only the three sender columns, filled in column order: address
            // type MUTUAL, sender address, and display name; the first test expects m.From to
            // equal this address.
            dr_setup = t.Rows.Add("MUTUAL", "drift@example.org", "Drift");
            // With "AUTOSEND" the tests expect a built MailMessage in JTMail; with "MAILTO" they
            // expect JTMail to be null and MailtoText to be filled.
            s_mail_send = sendType;
            s_inst_type = "CLIENT";
            s_maillinkurl = "http://jt.example.org/open";
        }
    }

    public class MailMessageTests
    {
        static MailRecipient Recipient(string address, string name)
        {
            // A null address gives a recipient with a name but no MailAddress; the first test
            // expects such a recipient to be left out of To.
            return new MailRecipient { Address = address == null ? null : new MailAddress(address, name), AddressText = name };
        }

        [Fact]
        public void DefectMailWithHtmlBodyAndReportAttachment()
        {
            SetupRow.Use("AUTOSEND");
            var to = new List<MailRecipient> { Recipient(null, "Uten adresse"), Recipient("ola@example.org", "Ola") };
            var msg = new GARDETODefectMailMessage(to, new List<MailRecipient>());
            // The one-byte stream is the report content that becomes the single attachment.
            msg.CreateDefectNonConfEmail(new MemoryStream(new byte[] { 1 }), "Avvik", "<html>#DefectName#</html>",
                "17", "Lekk rør på bæresøyle", "", "", "", DateTime.Today);

            MailMessage m = msg.JTMail;
            Assert.Equal("drift@example.org", m.From.Address);
            Assert.Equal("ola@example.org", m.To.Single().Address);
            Assert.True(m.IsBodyHtml);
            Assert.Equal("<html>Lekk rør på bæresøyle</html>", m.Body);
            // The attachment name is the defect name with Norwegian letters spelled out and ".pdf"
            // appended, spaces kept: "Lekk rør på bæresøyle" becomes "Lekk roer paa
            // baeresoeyle.pdf".
            Assert.Equal("Lekk roer paa baeresoeyle.pdf", m.Attachments.Single().Name);
        }

        [Fact]
        public void MailtoLinkHoldsFirstRecipientSubjectAndBody()
        {
            SetupRow.Use("MAILTO");
            var msg = new GARDETODefectMailMessage(new List<MailRecipient> { Recipient("ola@example.org", "Ola") }, new List<MailRecipient>());
            msg.CreateDefectNonConfEmail(null, "Feil #DefectName#", "Linje 1\r\nLinje 2", "17", "Vifte", "", "", "", DateTime.Today);

            Assert.Null(msg.JTMail);
            // Only the first recipient goes into the link, the #DefectName# placeholder in the
            // subject is replaced, CRLF in the body becomes %0A, and spaces stay unescaped.
            Assert.Equal("mailto:ola@example.org?subject=Feil Vifte&body=Linje 1%0ALinje 2", msg.MailtoText);

            var warning = new GARDETOWorkOrderMailMessage("kari@example.org", "Kari");
            warning.SendWorkOrderWarning("Kari");
            // The work-order warning has a fixed subject and an HTML body, which is placed in the
            // link as it is.
            Assert.StartsWith("mailto:kari@example.org?subject=Dine arbeidsordrer&body=<html>", warning.MailtoText);
        }

        [Fact]
        public void MailtoLinkKeepsAmpersandHashPercentAndQuestionMarkInSubjectAndBody()
        {
            SetupRow.Use("MAILTO");
            var defect = new GARDETODefectMailMessage(new List<MailRecipient> { Recipient("ola@example.org", "Ola") }, new List<MailRecipient>());
            defect.CreateDefectNonConfEmail(null, "Feil #DefectName#", "Filter 50% tett?\r\nSjekk #DefectName#", "17", "Vifte & motor #2", "", "", "", DateTime.Today);
            // Placeholders are replaced before escaping, so characters in the substituted value
            // are escaped too: & becomes %26, # becomes %23, % becomes %25 and ? becomes %3F. For
            // example, "Vifte & motor #2" becomes "Vifte %26 motor %232".
            Assert.Equal("mailto:ola@example.org?subject=Feil Vifte %26 motor %232&body=Filter 50%25 tett%3F%0ASjekk Vifte %26 motor %232", defect.MailtoText);

            var order = new GARDETOWorkOrderMailMessage("kari@example.org", "Kari");
            order.CreateWorkOrderEmailNew(null, false, "AO #WorkOrderName#", "Rens & smør", "5", "Pumpe A&B", "", "AO-1", DateTime.Today, "", "");
            // The work-order subject uses #WorkOrderName#, so "Pumpe A&B" becomes "Pumpe A%26B";
            // the letter ø in the body is not escaped.
            Assert.Equal("mailto:kari@example.org?subject=AO Pumpe A%26B&body=Rens %26 smør", order.MailtoText);
        }

        [Fact]
        public void DocumentChangeMailSendsItsLinesAsHtmlParagraphs()
        {
            SetupRow.Use("AUTOSEND");
            var msg = new GARDETOMailMessage("kari@example.org", "Kari");
            msg.AddNewLineToBody("Tegning A-101 er endret");
            msg.AddNewLineToBody("(Dette er en e-post automatisk generert)");
            // SetBody moves the collected lines into JTMail.Body. The first line stays bare and
            // each later line is wrapped in <p>.
            msg.SetBody();

            Assert.True(msg.JTMail.IsBodyHtml);
            Assert.Equal("Tegning A-101 er endret<p>(Dette er en e-post automatisk generert)</p>", msg.JTMail.Body);
        }

        [Fact]
        public void OrderReminderLinksTheOrderInHtmlBody()
        {
            SetupRow.Use("AUTOSEND");
            var msg = new GARDETOWorkOrderMailMessage("kari@example.org", "Kari");
            msg.CreateOrderReminder("B-42", "Hylle");

            Assert.Equal("kari@example.org", msg.JTMail.To.Single().Address);
            Assert.True(msg.JTMail.IsBodyHtml);
            Assert.Contains("Mottatt innkjøpsordre(B-42)", msg.JTMail.Body);
            // The link is the configured link URL plus "?objectid=" and the order id plus
            // "&JTAppType=JTViewObject", with the item name as the link text.
            Assert.Contains("<a href=\"http://jt.example.org/open?objectid=B-42&JTAppType=JTViewObject\">Hylle</a>", msg.JTMail.Body);
        }

        [Fact]
        public void DefectMailIsReadFromDatabaseAndSentToConfiguredSmtpServer()
        {
            // A database of its own: the program's database DRAVORIA may hold an install.
            Exec(new DatabaseHandler("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists email_tests");
            var db = new DatabaseHandler("dravoria", "EMAIL_TESTS", "dravoria", "Oracle.NET", "Oracle");
            // A random id keeps this run's rows apart from earlier runs, because the tables are
            // created only if missing and only the setup and SMTP parameter rows are deleted.
            string id = new Random().Next(1, 1000000).ToString();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Takes the column list between "select " (seven characters) and " from" in the setup
            // query, so the table gets exactly the columns that query reads, each as
            // varchar2(200). For example, "select a, b from t" gives "a, b".
            string setupColumns = GARDETOMailMessage.sel_jtexternalsetup.Substring(7, GARDETOMailMessage.sel_jtexternalsetup.IndexOf(" from") - 7);
            Exec(db, "create table if not exists jtexternalsetup (" + string.Join(", ", setupColumns.Split(',').Select(c => c.Trim() + " varchar2(200)")) + ")");
            Exec(db, "create table if not exists jtparameters (parametername varchar2(100), parametervalue varchar2(2000))");
            Exec(db, "create table if not exists t119feil (objectid varchar2(20), type varchar2(1), avviknr varchar2(20), navn varchar2(100), ansvarlig varchar2(50), opprettet_av varchar2(50), dato date, objid varchar2(20), epost_id varchar2(30), epost_dato date, epost_status varchar2(10), status varchar2(10), feiltekst varchar2(200))");
            Exec(db, "create table if not exists utstyr (objid varchar2(20), k1 varchar2(10), k2 varchar2(10), k3 varchar2(10), k4 varchar2(10), k5 varchar2(10), k6 varchar2(10), k7 varchar2(10), k8 varchar2(10), k9 varchar2(10), k10 varchar2(10), navn varchar2(100))");
            Exec(db, "create table if not exists emailnotifications (category varchar2(5), status varchar2(10), approval varchar2(10), auto varchar2(1), to_person varchar2(20), to_department varchar2(20), to_arbeidsgruppe varchar2(20), cc_person varchar2(20), cc_department varchar2(20), cc_arbeidsgruppe varchar2(20), attachment varchar2(1), wo_attachment varchar2(1), subject_no varchar2(200), body_no varchar2(2000))");
            Exec(db, "create table if not exists t146person (person_k varchar2(10), person_t varchar2(50), epost varchar2(100), avd varchar2(20), arbeidsgruppe varchar2(20), brukerid varchar2(30))");
            Exec(db, "delete from jtexternalsetup");
            Exec(db, "insert into jtexternalsetup (inst_type, mail_sendtype, mail_fromaddresstype, mail_fromaddress, mail_fromname, mail_linkurl) values ('CLIENT', 'AUTOSEND', 'MUTUAL', 'drift@example.org', 'Drift', 'http://jt.example.org/open')");
            Exec(db, "delete from jtparameters where parametername in ('SMTPHost', 'SMTPPort')");
            Exec(db, "insert into jtparameters (parametername, parametervalue) values ('SMTPHost', 'localhost')");
            Exec(db, "insert into jtparameters (parametername, parametervalue) values ('SMTPPort', :p0)", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            // The responsible person "Ola <id>" and the status "S<id>" are unique to this run, so
            // the notification and person rows below match only this defect.
            Exec(db, "insert into t119feil (objectid, type, avviknr, navn, ansvarlig, objid, status, feiltekst) values (:p0, 'A', 'NC-5', 'Lekk ventil', :p1, :p0, :p2, 'Drypper')", id, "Ola " + id, "S" + id);
            Exec(db, "insert into utstyr (objid, k1, k2, k3, navn) values (:p0, 'A', '.', '12', 'Pumpe')", id);
            // The subject and body templates use placeholders that the assertions expect to be
            // filled: NC-5 and Lekk ventil in the subject, and the location "A.12 - Pumpe" (k1, k2
            // and k3 joined, then the equipment name) with "Drypper" in the body.
            Exec(db, "insert into emailnotifications (category, status, to_person, cc_department, subject_no, body_no) values ('NC', :p0, 'ANSVARLIG', :p0, 'Avvik #NonConfNo#: #DefectName#', '#FuncLocation# / #DefectText#')", "S" + id);
            // Ola matches the responsible person by name and Per matches by department. Uten has
            // an address without "@", and the test expects it to be reported in the result as
            // "Uten (ingen)".
            Exec(db, "insert into t146person (person_t, epost, avd) values (:p0, 'ola@example.org', 'X'), ('Per', 'per@example.org', :p1), ('Uten', 'ingen', :p1)", "Ola " + id, "S" + id);
            // These settings must be made before the controller is built, so that it reads the new
            // database instead of setup or SMTP values cached by earlier tests.
            ActiveDatabase.DatabaseHandler = db;
            GARDETOMailMessage.ResetSetup();
            UserMessages.SMTPHost = null;
            UserMessages.SMTPPort = null;
            // The receiver starts first and blocks in AcceptTcpClient until the controller
            // connects.
            Task<string> received = Task.Run(() => ReceiveOneMail(listener));

            string result;
            using (var controller = new MailController("D", id, false))
            {
                Assert.True(controller.MailShouldBeSent);
                result = controller.SendEMail();
            }

            // Waits up to ten seconds; on a timeout the assertion fails with the controller's
            // result text as its message.
            bool delivered = received.Wait(10000);
            listener.Stop();
            Assert.True(delivered, result);
            string data = received.Result;
            Assert.Contains("per@example.org", result);
            Assert.Contains("Uten (ingen)", result);
            // The captured log includes the envelope commands, so each RCPT TO line shows an
            // address that was actually sent to.
            Assert.Contains("RCPT TO:<ola@example.org>", data);
            Assert.Contains("RCPT TO:<per@example.org>", data);
            Assert.Contains("Subject: Avvik NC-5: Lekk ventil", data);
            Assert.Contains("A.12 - Pumpe / Drypper", data);
        }

        /// <summary>
        /// Runs any statement, not only inserts. The values bind to parameters p0, p1 and so on in
        /// order, each as varchar2 of size 200, and any result other than "OK" fails the test.
        /// </summary>
        static void Exec(DatabaseHandler db, string sql, params string[] values)
        {
            int rows = 0;
            db.NewInsertCommand(sql);
            for (int i = 0; i < values.Length; i++)
                db.NewParameterValue("Insert", "p" + i, "varchar2", 200, values[i]);
            Assert.Equal("OK", db.ExecuteInsertSQL(ref rows));
        }

        // A minimal SMTP receiver: accepts one mail and returns the commands and data it got.
        static string ReceiveOneMail(TcpListener listener)
        {
            // Sends the 220 greeting and answers each command with 250, except DATA (354) and QUIT
            // (221, which ends the loop). Message lines get no reply until the lone "." line.
            using (TcpClient client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var log = new StringBuilder();
                writer.WriteLine("220 localhost");
                bool inData = false;
                string line;
                // ReadLine returns null when the client closes the connection, which also ends the
                // loop if no QUIT arrives.
                while ((line = reader.ReadLine()) != null)
                {
                    log.AppendLine(line);
                    if (inData)
                    {
                        if (line == ".") { inData = false; writer.WriteLine("250 OK"); }
                    }
                    else if (line.StartsWith("DATA")) { inData = true; writer.WriteLine("354 go"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 OK");
                }
                // Returns every line received, including headers and body, so the test can search
                // for the recipients, subject and text.
                return log.ToString();
            }
        }
    }
}
