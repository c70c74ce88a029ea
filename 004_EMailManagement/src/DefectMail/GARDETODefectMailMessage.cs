/*
 * Fills a defect or non-conformance mail from subject and body templates by replacing placeholder
 * tokens with the object's details. It then either fills the inherited mail object for automatic
 * sending or appends the subject and body to the mailto text. Both constructors only pass
 * recipients to the base class. The date is formatted with ToShortDateString, so it follows the
 * current culture. Any sending method other than the two checked leaves the message unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EMailManagement.MailBase;

namespace EMailManagement.DefectMail
{
    public class GARDETODefectMailMessage : GARDETOMailMessage
    {
        public GARDETODefectMailMessage(List<MailRecipient> a_toaddress, List<MailRecipient> a_ccaddress) : base(a_toaddress, a_ccaddress) { }
        
        public GARDETODefectMailMessage(string s_address, string s_name) : base(s_address, s_name) { }

        /// <summary>
        /// Every occurrence of each token is replaced. The defect and non-conformance tokens take
        /// the same name and date values, so one template style serves both kinds of object.
        /// </summary>
        private string TranslateMailTextDefectNonConf(string s_text_in, string s_objectname, string s_functionallocation, string s_nonconfno, string defectText, string s_objectdate)
        {
            string s_text = s_text_in;
            s_text = s_text.Replace("#DefectName#", s_objectname);
            s_text = s_text.Replace("#NonConfName#", s_objectname);
            s_text = s_text.Replace("#FuncLocation#", s_functionallocation);
            s_text = s_text.Replace("#NonConfNo#", s_nonconfno);
            s_text = s_text.Replace("#DefectDate#", s_objectdate);
            s_text = s_text.Replace("#NonConfDate#", s_objectdate);
            s_text = s_text.Replace("#DefectText#", defectText);
            return s_text;
        }

        public void CreateDefectNonConfEmail(MemoryStream ms_pdfrep, string s_subject, string s_bodytext, string s_objectid, string s_objectname, string s_functionallocation, string s_nonconfno, string defectText, DateTime d_objectdate)
        {
            string s_subj_conv = TranslateMailTextDefectNonConf(s_subject, s_objectname, s_functionallocation, s_nonconfno, defectText, d_objectdate.ToShortDateString());
            string s_body_conv = TranslateMailTextDefectNonConf(s_bodytext, s_objectname, s_functionallocation, s_nonconfno, defectText, d_objectdate.ToShortDateString());
            // The match is exact and case-sensitive, so "autosend" matches neither branch.
            if (MailSendingMethod == "AUTOSEND")
            {
                //Sending email
                SetSubject(s_subj_conv);
                // The object name becomes the attachment file name, with Æ, Ø and Å spelled out in
                // ASCII; for example, "Bøje" gives "Boeje.pdf".
                if (ms_pdfrep != null)
                {
                    s_objectname = s_objectname.Replace("Å", "Aa");
                    s_objectname = s_objectname.Replace("å", "aa");
                    s_objectname = s_objectname.Replace("Ø", "Oe");
                    s_objectname = s_objectname.Replace("ø", "oe");
                    s_objectname = s_objectname.Replace("Æ", "Ae");
                    s_objectname = s_objectname.Replace("æ", "ae");
                    AddAttachment(ms_pdfrep, s_objectname + ".pdf");
                }
                // The body is HTML only if it begins with exactly "<html"; leading whitespace or
                // "<HTML" sends it as plain text.
                if (s_body_conv.StartsWith("<html"))
                {
                    jtmail.IsBodyHtml = true;
                    jtmail.Body = s_body_conv;
                }
                else
                {
                    jtmail.IsBodyHtml = false;
                    jtmail.Body = s_body_conv;
                }
            }
            else if (MailSendingMethod == "MAILTO")
            {
                // Line breaks in the body become %0A so they survive in the mail link. In the
                // subject and body the characters that would split the link are escaped.
                s_mailtotext = s_mailtotext + "?subject=" + MailtoEscape(s_subj_conv) + "&body=" + MailtoEscape(s_body_conv).Replace("\r\n", "%0A");
            }
        }
    }
}
