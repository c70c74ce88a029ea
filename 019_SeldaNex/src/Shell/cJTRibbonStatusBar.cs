using DevExpress.XtraBars.Ribbon;

namespace SeldaNex
{
    /// <summary>
    /// Status bar of the main window. GARDETOMain links it to the main ribbon and adds its items
    /// (list count, saved icon, logon) through ItemLinks.
    /// </summary>
    public class cJTRibbonStatusBar : RibbonStatusBar
    {
        public cJTRibbonStatusBar()
        {
            this.Name = "jtstatusbar";
        }
    }
}
