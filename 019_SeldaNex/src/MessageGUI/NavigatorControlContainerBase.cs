using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;

namespace SeldaNex.MessageGUI
{
    /// <summary>
    /// The content of a message navigation group: a refresh and a show button on top, the group's
    /// links in Panel1 and its buttons in Panel2. BelongingGridPanelControl is the grid panel the
    /// host shows beside the navigation pane while the group is open.
    /// </summary>
    public class NavigatorControlContainerBase : NavBarGroupControlContainer
    {
        private readonly SplitContainer splitContainer;

        public event EventHandler refreshcalled;

        public event EventHandler ShowFocusedObject;

        public NavigatorControlContainerBase()
        {
            var buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Top;
            buttonPanel.Height = 32;

            var refreshButton = new SimpleButton();
            refreshButton.Text = "Oppdater";
            refreshButton.Click += (s, e) => refreshcalled?.Invoke(this, EventArgs.Empty);
            buttonPanel.Controls.Add(refreshButton);

            var showButton = new SimpleButton();
            showButton.Text = "Vis valgt";
            showButton.Click += (s, e) => ShowFocusedObject?.Invoke(this, EventArgs.Empty);
            buttonPanel.Controls.Add(showButton);

            splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Orientation = Orientation.Horizontal;
            Controls.Add(splitContainer);
            Controls.Add(buttonPanel);
        }

        public SplitterPanel Panel1
        {
            get { return splitContainer.Panel1; }
        }

        public SplitterPanel Panel2
        {
            get { return splitContainer.Panel2; }
        }

        public Control BelongingGridPanelControl { get; set; }
    }
}
