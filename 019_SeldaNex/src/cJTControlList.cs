using System.Collections;
using System.Windows.Forms;

namespace SeldaNex
{
    /// <summary>
    /// A list of the controls of one kind a detail panel has built (labels, text fields, lookups,
    /// buttons, groups ...): an ArrayList whose items are read as controls.
    /// </summary>
    public class cJTControlList : ArrayList
    {
        public new Control this[int index]
        {
            get { return (Control)base[index]; }
            set { base[index] = value; }
        }
    }
}
