using System;

namespace SeldaNex
{
    /// <summary>
    /// A form's validation that fails with a text for the user (JTMessage), as ValidateForm
    /// shows it.
    /// </summary>
    public class cValidateFormException : ApplicationException
    {
        private readonly string s_message;

        public cValidateFormException(string s_text) : base(s_text)
        {
            s_message = s_text;
        }

        public string JTMessage
        {
            get { return s_message; }
        }
    }
}
