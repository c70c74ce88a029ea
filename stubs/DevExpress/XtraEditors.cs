// Stand-in for DevExpress.XtraEditors and DevExpress.XtraEditors.Repository (DevExpress WinForms
// editors): each control is built on the nearest System.Windows.Forms control; editors hold their
// value in EditValue.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    /// <summary>A group box; BeginInit/EndInit hold its layout while the designer fills it.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }
    }

    public class SimpleButton : Button
    {
    }

    /// <summary>A check box whose caption comes from Properties.Caption.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool && (bool)value; }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; BeginInit/EndInit bracket the designer's changes.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int initDepth;

        public void BeginInit()
        {
            initDepth++;
        }

        public void EndInit()
        {
            if (initDepth > 0)
                initDepth--;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly Control owner;

        public RepositoryItemCheckEdit(Control owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }
}
