/*
 * Shows a cJTRTFForm in a maximized ribbon dialog for editing rich text. The constructor builds
 * the form from the given source control, connection, data object, field name and starting text,
 * docks it and hooks the dialog-enter event. Accepting runs Save and returns OK, and callers read
 * the result through RTFEditText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Security;
using System.Drawing.Printing;

using WELDEBEX;
using JTUserMessage;
using JTDBConn;

using DevExpress.XtraBars; 
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraPrinting;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraCharts;

using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Utils;


namespace SeldaNex
{
	/// <summary>
	/// Summary description for cJTRTFEditor.
	/// </summary>
	public class cJTRTFEditor : cJTRibbonFormWindow
	{
		private cJTRTFForm editor; 
        public string RTFEditText
        {
            get { return editor.RTFEditText; }
        }
		
		/// <summary>
		/// Edits standalone text on the active connection, with no source control, data object,
		/// table or field.
		/// </summary>
		public cJTRTFEditor(string s_rtftext): this(null, JTDBConn.cActiveConn.ActiveConn, null, null, null, s_rtftext)
		{}

        public cJTRTFEditor(object fromobj, cDBConn conn, cObject dbval, string s_tab, string s_fie, string s_rtftext)
		{
			// The ribbon form is initialized with the "EDITOR" variant before the editor is added
			// and the ribbon is built.
			this.InitializeRibbonForm("EDITOR");

			editor = new cJTRTFForm(fromobj, conn, dbval, s_fie, s_rtftext);
			editor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(editor);

			// add events to special buttons for editform
			this.jtdialogenter +=new EventHandler(this.cJTRTFEditor_jtdialogenter);

			// add ribbon
			this.AddRibbon();
			// The size is the editor's size plus margins and the ribbon height; for example, a
			// 600×400 editor with a 140-high ribbon gives 620×765. The maximize on the next line
			// then takes over.
			this.Size = new Size(editor.FormWidth + 20, editor.FormHeight + 25 + this.Ribbon.Height + 200);
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		}

		private void cJTRTFEditor_jtdialogenter(object sender, EventArgs e)
		{
			// save and close
			editor.Save();
				// DialogResult becomes OK whatever Save returns; for standalone text Save writes
				// nothing, and the caller reads RTFEditText instead.
				this.DialogResult = DialogResult.OK;
		}

        public void RemoveDoubleClickHandlerFromEditor()
        {
            editor.RichEditControlRibbon.RemoveDoubleClickEventHandlerFromRichEditControl();
        }
	}
}
