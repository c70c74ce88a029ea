/*
 * Declares one member: viewing an item for a given event name.
 */
using System.Windows.Forms;

                                                   
namespace SeldaNex
{
    public interface IJTHasPopUp
    {
        void ViewJTItem(string s_event);
    }
}
