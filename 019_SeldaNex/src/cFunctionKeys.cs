using System;
using System.Windows.Forms;

namespace SeldaNex
{
    /// <summary>
    /// The function keys of the object windows (cForm): F2 saves, F3 opens the search for the
    /// window's object type, F4 opens the list of values of the field in focus and F5 reads
    /// the window's data again. Other function keys are left to the window.
    /// </summary>
    public class cFunctionKeys
    {
        public static bool IsFunctionKey(Keys key)
        {
            return key >= Keys.F1 && key <= Keys.F24;
        }

        /// <summary>
        /// Performs the key's action in the window; true when the key had one.
        /// </summary>
        public static bool JTKeysForm(Keys key, cForm form)
        {
            switch (key)
            {
                case Keys.F2:
                    form.Save();
                    return true;
                case Keys.F3:
                    form.Search();
                    return true;
                case Keys.F4:
                    if (form.ActiveControl == null)
                        return false;
                    form.LOV();
                    return true;
                case Keys.F5:
                    form.GetFormData();
                    return true;
                default:
                    return false;
            }
        }
    }
}
