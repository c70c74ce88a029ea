/*
 * Declares what a property form must offer: a privilege string, loading from a node, saving,
 * closing with a result, a read-only switch and its category.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System.ComponentModel;

                                                   
namespace SeldaNex
{
    public interface IISYPropertyForm
    {
        string ObjectUserPriv();
        void UpdateForm(WELDEBEX.cNodeType jtnode);
        void SaveForm();
        bool Close();
        void SetReadOnly(bool b_ro);
        string Category();
    }
}
