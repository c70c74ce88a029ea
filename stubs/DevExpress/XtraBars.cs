// Stand-in for DevExpress.XtraBars (DevExpress WinForms bars and docking): a docking panel is a
// Panel that carries a caption; the dock manager lists the panels docked in a window.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelOptions
    {
        public DockPanelOptions()
        {
            ShowCloseButton = true;
        }

        public bool ShowCloseButton { get; set; }
    }

    public class DockPanel : Panel
    {
        public DockPanel()
        {
            Options = new DockPanelOptions();
        }

        public DockPanelOptions Options { get; private set; }
    }

    public class DockManager
    {
        public DockManager()
        {
            Panels = new List<DockPanel>();
        }

        public List<DockPanel> Panels { get; private set; }
    }
}
