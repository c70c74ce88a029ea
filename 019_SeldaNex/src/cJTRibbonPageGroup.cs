/*
 * Ribbon page group whose caption button is switched off as soon as it is constructed.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace SeldaNex
{
    public class cJTRibbonPageGroup : RibbonPageGroup
    {
        public cJTRibbonPageGroup()
        {
            this.ShowCaptionButton = false;
        }

    }
}
