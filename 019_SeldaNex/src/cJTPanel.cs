using System.Windows.Forms;

namespace SeldaNex
{
    /// <summary>
    /// Plain panel holding a list of items, such as the job plan list.
    /// </summary>
    public class cJTPanel : Panel
    {
    }
}
