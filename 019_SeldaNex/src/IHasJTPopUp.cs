/*
 * Declares the actions a popup menu owner supports: delete and view by event name, clipboard
 * operations, rename, refresh, print, saving and owner name.
 */
using System.Windows.Forms;

                                                   
namespace SeldaNex
{
    public interface IHasJTPopUp
    {
        void DeleteJTItem(string s_event);
        void ViewJTItem(string s_event);
        void Paste();
        void Copy();
        void Cut();
        void CopyToClipBoard();
        void Rename();
        void Refresh();
        void Print();
        void SaveToFile();
        string JTOwnerName();
    }
}
