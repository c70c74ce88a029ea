/*
 * Lists every text archive entry, ordered by code, in a list box beside a rich text editor, and
 * loads an entry's text into the editor when it is selected. Each list item wraps a cNodeType
 * whose NodeCode is the entry's tekst_k. Hosts read FormWidth and FormHeight for the size, and
 * RTFTextBox to reach the editor.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The text archive (t52tekst_arkiv): the archived texts listed on the left, the chosen text
    /// shown in RTFTextBox. The node's name, when given, is the code of the text chosen first;
    /// an empty name opens the archive at its top. s_caption is the heading of the list.
    /// </summary>
    public class cTextArchiveForm : XtraUserControl
    {
        private cDBConn activeconn;
        private ListBox lst_texts;
        private cJTRichEditControlRibbon rtf_text;

        public cTextArchiveForm(cDBConn conn, cNodeType jtnode, string s_caption)
        {
            activeconn = conn;
            rtf_text = new cJTRichEditControlRibbon(conn, "T52TEKST_ARKIV", "tekst", false, true);
            rtf_text.Dock = DockStyle.Fill;
            // The editor is added first and docked Fill, so it takes what the list on the left and
            // the header on top leave over.
            this.Controls.Add(rtf_text);

            lst_texts = new ListBox();
            lst_texts.Dock = DockStyle.Left;
            lst_texts.Width = 200;
            lst_texts.SelectedIndexChanged += new EventHandler(lst_texts_SelectedIndexChanged);
            this.Controls.Add(lst_texts);

            LabelControl lab_header = new LabelControl();
            lab_header.Text = s_caption;
            lab_header.Dock = DockStyle.Top;
            this.Controls.Add(lab_header);

            try
            {
                DataTable dt = cDBQuery.Select(conn, "select * from t52tekst_arkiv order by tekst_k");
                foreach (DataRow dr in dt.Rows)
                {
                    cNodeType textnode = new cNodeType(conn, dr, "t52tekst_arkiv");
                    // NodeCode is set to tekst_k, so both preselection and loading use the archive
                    // code.
                    textnode.NodeCode = dr["tekst_k"].ToString();
                    if (textnode.NodeName.Length == 0)
                    {
                        // An entry without a name is listed by its code.
                        textnode.NodeName = textnode.NodeCode;
                    }
                    lst_texts.Items.Add(new TextItem(textnode));
                    if (jtnode != null && !string.IsNullOrEmpty(jtnode.NodeName) && jtnode.NodeName == textnode.NodeCode)
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged at once, so the
                        // matching text is already loaded when the constructor ends.
                        lst_texts.SelectedIndex = lst_texts.Items.Count - 1;
                    }
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
        }

        public int FormWidth
        {
            get { return 700; }
        }

        public int FormHeight
        {
            get { return 400; }
        }

        public cJTRichEditControlRibbon RTFTextBox
        {
            get { return rtf_text; }
        }

        private void lst_texts_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextItem item = lst_texts.SelectedItem as TextItem;
            if (item == null)
            {
                return;
            }
            // A new stream is filled for each selection; it must be rewound to 0 before LoadFile,
            // which reads from the current position.
            MemoryStream ms = new MemoryStream();
            string s_ret = cDBDoc.GetTextFromDB(activeconn, ref ms, new string[] { item.Node.NodeCode }, "T52TEKST_ARKIV", "tekst");
            if (s_ret != "OK")
            {
                // On error the message is shown, and the editor keeps the text it had before.
                cUserMessage.ShowMessage(s_ret);
                return;
            }
            ms.Position = 0;
            rtf_text.LoadFile(ms, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
        }

        private class TextItem
        {
            public TextItem(cNodeType node) { Node = node; }
            public cNodeType Node { get; private set; }
            /// <summary>
            /// The list box shows the node name through ToString.
            /// </summary>
            public override string ToString() { return Node.NodeName; }
        }
    }
}
