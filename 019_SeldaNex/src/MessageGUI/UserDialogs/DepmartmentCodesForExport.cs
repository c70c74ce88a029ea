namespace SeldaNex.MessageGUI.UserDialogs
{
    /// <summary>
    /// A job category (t23jobb_kategori) as the budget export needs it: the department code, the
    /// responsible code and the object code.
    /// </summary>
    public class DepmartmentCodesForExport
    {
        public string Department { get; set; }

        public string Responsible { get; set; }

        public string Object { get; set; }
    }
}
