/*
 * Wraps a rich text editor for one text column, with an optional ribbon of formatting and insert
 * buttons. Each button's Tag string drives one shared ItemClick handler. b_loading is raised
 * around every load, clear or assignment made by code, so the TextChanged handler sets b_changed
 * only for the user's own edits; the form reads that flag as RTFTextChanged to decide whether to
 * save. Texts taken from the text archive or from RCM analyses go through InsertText, which treats
 * text that starts with an RTF header as RTF. A double-click raises jtshowrtfeditor until the
 * handler is removed for the large editor.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Rich text field of a detail panel (field types RTFEDIT...): a rich text editor bound to a text
    /// (BLOB) column, TableName.DataFieldName, whose format column is IDFieldName + "_FORMAT". The
    /// form loads and saves the text (cForm.GetOneRTFFieldData, SaveRTFText); RTFStatus tells how
    /// far that went (Loaded, NoDataFound, ExternalFile) and RTFTextChanged whether the user has
    /// changed the text since. With a ribbon (RIBBON in the field type) the editor has buttons for
    /// bold, italic, underline, bullets and text from the text archive; without one a double-click
    /// asks for the large editor through jtshowrtfeditor (SaveAndShowRTFEditor, table, field).
    /// </summary>
    public class cJTRichEditControlRibbon : XtraUserControl
    {
        /// <summary>
        /// The connection used by the text archive dialog and by the RCM query.
        /// </summary>
        private cDBConn activeconn;
        private RichEditControl rich_edit;
        private RibbonControl rib_edit;
        private RibbonPage rib_page;
        private string s_tablename;
        private string s_fieldname;
        private string s_idfieldname;
        private string s_idtablename;
        private string s_fieldtype = "BLOB";
        /// <summary>
        /// Stays "rtf" until the form sets it. The value "text", in any case, makes SaveFile write
        /// plain text.
        /// </summary>
        private string s_fileformat = "rtf";
        private string s_rtfstatus = "";
        /// <summary>
        /// Identifiers of the record. Only element 0 is read, as the job specification for the RCM
        /// list.
        /// </summary>
        private string[] s_textid;
        private bool b_changed = false;
        /// <summary>
        /// True while code changes the text, so rich_edit_TextChanged does not count the change as
        /// the user's.
        /// </summary>
        private bool b_loading = false;

        public event EventHandler jtshowrtfeditor;

        public cJTRichEditControlRibbon(cDBConn conn, string s_table, string s_field, bool b_hasribbon, bool b_readonly)
        {
            activeconn = conn;
            s_tablename = s_table;
            s_fieldname = s_field;
            // The ID field and ID table default to the data field and table until the form sets
            // them.
            s_idfieldname = s_field;
            s_idtablename = s_table;

            rich_edit = new RichEditControl();
            rich_edit.Dock = DockStyle.Fill;
            rich_edit.TextChanged += new EventHandler(rich_edit_TextChanged);
            rich_edit.DoubleClick += new EventHandler(rich_edit_DoubleClick);
            this.Controls.Add(rich_edit);
            if (b_hasribbon)
            {
                AddRibbon();
            }
            // Set after AddRibbon, so a read-only field gets a disabled ribbon as well.
            this.ReadOnly = b_readonly;
        }

        private void AddRibbon()
        {
            rib_edit = new RibbonControl();
            rib_edit.Dock = DockStyle.Top;
            rib_edit.Height = 90;
            rib_page = new RibbonPage(cJTApplicationText.GetUserMessage("MText"));
            RibbonPageGroup grp_format = new cJTRibbonPageGroup();
            grp_format.Text = cJTApplicationText.GetUserMessage("MFormat");
            AddButton(grp_format, "Bold");
            AddButton(grp_format, "Italic");
            AddButton(grp_format, "Underline");
            AddButton(grp_format, "Bullets");
            RibbonPageGroup grp_insert = new cJTRibbonPageGroup();
            grp_insert.Text = cJTApplicationText.GetUserMessage("MInsert");
            AddButton(grp_insert, "TextArchive");
            rib_page.Groups.Add(grp_format);
            rib_page.Groups.Add(grp_insert);
            rib_edit.Pages.Add(rib_page);
            rib_edit.ItemClick += new ItemClickEventHandler(rib_edit_ItemClick);
            this.Controls.Add(rib_edit);
        }

        private void AddButton(RibbonPageGroup grp, string s_tag)
        {
            BarButtonItem item = new BarButtonItem();
            // The tag names the button's caption message (M plus the tag), its small image and the
            // case it runs in rib_edit_ItemClick.
            item.Caption = cJTApplicationText.GetUserMessage("M" + s_tag);
            item.Tag = s_tag;
            item.Glyph = JTImageRes.cJTImageRes.GetJTImage(s_tag + "Small");
            // Attaches the item to the ribbon's own bar manager before it is added to the ribbon
            // and the group.
            item.Manager = rib_edit.Manager;
            rib_edit.Items.Add(item);
            grp.ItemLinks.Add(item);
        }

        #region Properties
        public string TableName
        {
            get { return s_tablename; }
            set { s_tablename = value; }
        }

        public string DataFieldName
        {
            get { return s_fieldname; }
            set { s_fieldname = value; }
        }

        public string IDFieldName
        {
            get { return s_idfieldname; }
            set { s_idfieldname = value; }
        }

        public string IDTableName
        {
            get { return s_idtablename; }
            set { s_idtablename = value; }
        }

        public string FieldType
        {
            get { return s_fieldtype; }
            set { s_fieldtype = value; }
        }

        public string FileFormat
        {
            get { return s_fileformat; }
            set { s_fileformat = value; }
        }

        public string RTFStatus
        {
            get { return s_rtfstatus; }
            set { s_rtfstatus = value; }
        }

        public string[] TextID
        {
            get { return s_textid; }
            set { s_textid = value; }
        }

        public bool RTFTextChanged
        {
            get { return b_changed; }
            set { b_changed = value; }
        }

        public bool ReadOnly
        {
            get { return rich_edit.ReadOnly; }
            set
            {
                rich_edit.ReadOnly = value;
                // Without a ribbon only the editor is switched. With one, the ribbon is disabled
                // while the editor is read-only.
                if (rib_edit != null)
                {
                    rib_edit.Enabled = !value;
                }
            }
        }

        /// <summary>The text as RTF; plain text given is taken as it is.</summary>
        public string RTFText
        {
            get { return rich_edit.RtfText; }
            set
            {
                // Text assigned from code is not a user change.
                b_loading = true;
                rich_edit.RtfText = value;
                b_loading = false;
            }
        }

        public override string Text
        {
            get { return rich_edit.Text; }
            set
            {
                b_loading = true;
                // Null becomes an empty text.
                rich_edit.Text = value ?? "";
                b_loading = false;
            }
        }
        #endregion

        public void Clear()
        {
            b_loading = true;
            rich_edit.Clear();
            b_loading = false;
        }

        /// <summary>Loads the text of the stream; loading is no change by the user.</summary>
        public void LoadFile(Stream stream, DevExpress.XtraRichEdit.DocumentFormat format)
        {
            b_loading = true;
            try
            {
                // Rewinds first, so a stream whose position is at its end is still read from the
                // start.
                stream.Position = 0;
                rich_edit.LoadFile(stream, format);
            }
            finally
            {
                // Cleared in finally, so later edits still count as changes after a failed load.
                b_loading = false;
            }
        }

        /// <summary>Writes the text to the stream as RTF (as plain text when the format is text).</summary>
        public void SaveFile(Stream stream)
        {
            // Any other format, or none, is saved as RTF.
            rich_edit.SaveDocument(stream, s_fileformat != null && s_fileformat.ToLower() == "text" ? DevExpress.XtraRichEdit.DocumentFormat.PlainText : DevExpress.XtraRichEdit.DocumentFormat.Rtf);
            // Rewound after writing, so the caller can read the saved text from the start.
            stream.Position = 0;
        }

        /// <summary>Adds the text at the end, on a line of its own.</summary>
        public void AppendPlainText(string s_text)
        {
            // A newline is added only when there is text already, so an empty editor gets no
            // leading blank line. This runs without b_loading, so appended text marks the field as
            // changed.
            if (rich_edit.TextLength > 0)
            {
                rich_edit.AppendText(Environment.NewLine);
            }
            rich_edit.AppendText(s_text ?? "");
        }

        /// <summary>
        /// Adds the RCM group: its button offers the failure modes and causes of the RCM analyses
        /// the job specification (TextID[0]) comes from, and inserts the one chosen.
        /// </summary>
        public void AddRCMLOV()
        {
            // A field without a ribbon gets one here, so the RCM group always has a page to sit
            // on.
            if (rib_edit == null)
            {
                AddRibbon();
            }
            RibbonPageGroup grp_rcm = new cJTRibbonPageGroup();
            grp_rcm.Text = "RCM";
            AddButton(grp_rcm, "RCM");
            rib_page.Groups.Add(grp_rcm);
        }

        /// <summary>In the large editor a double-click must not open another editor.</summary>
        public void RemoveDoubleClickEventHandlerFromRichEditControl()
        {
            // Removing a newly created delegate works because delegates compare equal when they
            // wrap the same method on the same object.
            rich_edit.DoubleClick -= new EventHandler(rich_edit_DoubleClick);
        }

        private void InsertText(string s_text)
        {
            if (string.IsNullOrEmpty(s_text))
            {
                return;
            }
            // Null or empty text changes nothing. Text with an RTF header replaces the selection
            // as formatted text; anything else replaces it as plain text.
            if (s_text.StartsWith("{\\rtf"))
            {
                rich_edit.SelectedRtf = s_text;
            }
            else
            {
                rich_edit.SelectedText = s_text;
            }
        }

        private void ChooseRCMText()
        {
            // Without a job specification id there is nothing to look up, so the button does
            // nothing.
            if (s_textid == null || s_textid.Length == 0)
            {
                return;
            }
            // Lists the failure mode and cause descriptions of every RCM analysis linked to the
            // job through t168rcm_jobb. LangSuffix picks the language column.
            DataTable dt = WELDEBEX.cDBQuery.Select(activeconn,
                "select (select beskrivelse_" + cStartData.LangSuffix + " from t116feilmode where kode = ra.feilmode) as feilmode, "
                + "(select beskrivelse_" + cStartData.LangSuffix + " from t117feilaarsak where kode = ra.feilaarsak) as feilaarsak "
                + "from t163rcm_analyse ra inner join t168rcm_jobb rj on rj.analyse_id = ra.analyse_id where rj.objectid = ?",
                cFunctions.ObjectIdToInt(s_textid[0]));
            using (XtraForm frm = new XtraForm())
            {
                ListBox lis = new ListBox();
                lis.Dock = DockStyle.Fill;
                foreach (DataRow dr in dt.Rows)
                {
                    // Trimming spaces and dashes drops the separator when a description is empty:
                    // a row with only the cause X gives " - X", which becomes "X".
                    lis.Items.Add((dr["feilmode"].ToString() + " - " + dr["feilaarsak"].ToString()).Trim(' ', '-'));
                }
                // A double-click on an item closes the dialog with OK. Closing the window any
                // other way inserts nothing.
                lis.DoubleClick += delegate { frm.DialogResult = DialogResult.OK; };
                frm.Text = "RCM";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.Controls.Add(lis);
                // An OK with no item selected also inserts nothing.
                if (frm.ShowDialog() == DialogResult.OK && lis.SelectedItem != null)
                {
                    InsertText(lis.SelectedItem.ToString());
                }
            }
        }

        private void rib_edit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Buttons do nothing on a read-only editor or when they have no tag.
            if (rich_edit.ReadOnly || e.Item.Tag == null)
            {
                return;
            }
            try
            {
                // Formatting starts from the selection's font, or from the editor's font when the
                // selection gives none.
                Font font = rich_edit.SelectionFont ?? rich_edit.Font;
                switch (e.Item.Tag.ToString())
                {
                    case "Bold":
                        // XOR toggles one style and keeps the others: Bold|Italic ^ Bold gives
                        // Italic, and Italic ^ Bold gives Bold|Italic.
                        rich_edit.SelectionFont = new Font(font, font.Style ^ FontStyle.Bold);
                        break;
                    case "Italic":
                        rich_edit.SelectionFont = new Font(font, font.Style ^ FontStyle.Italic);
                        break;
                    case "Underline":
                        rich_edit.SelectionFont = new Font(font, font.Style ^ FontStyle.Underline);
                        break;
                    case "Bullets":
                        // Turns bullets off when they are on and on when they are off.
                        rich_edit.SelectionBullet = !rich_edit.SelectionBullet;
                        break;
                    case "TextArchive":
                        // The text archive dialog is disposed after use, and only an OK inserts
                        // its text.
                        using (cJTRTFLOV lov = new cJTRTFLOV(activeconn))
                        {
                            if (lov.ShowDialog() == DialogResult.OK)
                            {
                                InsertText(lov.RTFText);
                            }
                        }
                        break;
                    case "RCM":
                        ChooseRCMText();
                        break;
                }
            }
            catch (cDBException dbe)
            {
                // Database errors show their JT message and any other error shows its plain
                // message, so no exception leaves the click handler.
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        private void rich_edit_TextChanged(object sender, EventArgs e)
        {
            if (!b_loading)
            {
                b_changed = true;
            }
        }

        private void rich_edit_DoubleClick(object sender, EventArgs e)
        {
            if (jtshowrtfeditor != null)
            {
                // The form receives the table and field, so it can save this text and open it in
                // the large editor.
                jtshowrtfeditor(this, new cJTEventArgs("SaveAndShowRTFEditor", s_tablename, s_fieldname));
            }
        }
    }
}
