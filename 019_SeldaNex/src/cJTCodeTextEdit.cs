using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JTDBConn;
using JTImageRes;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Code field of a detail panel: a text field with buttons. A click on a button raises
    /// jtbuttoneditclick with the ButtonPressedEventArgs, whose Button.Tag holds the action the
    /// button was added for (for example "ShowURL"); the panel opens the field's list of values
    /// (cForm.UseLOV, from the cControl in Tag) or hands the field's event on. CustomArg is the
    /// object the panel currently shows.
    /// </summary>
    public class cJTCodeTextEdit : cJTButtonEdit
    {
        protected cDBConn activeconn;

        public event EventHandler jtbuttoneditclick;

        public cJTCodeTextEdit(cDBConn conn, cControl controltags) : this(conn, controltags, false)
        {
        }

        /// <summary>
        /// With b_buttononly the field shows its button alone, without a text box.
        /// </summary>
        public cJTCodeTextEdit(cDBConn conn, cControl controltags, bool b_buttononly)
        {
            activeconn = conn;
            this.Tag = controltags;
            if (b_buttononly)
            {
                this.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            }
            this.ButtonClick += new ButtonPressedEventHandler(cJTCodeTextEdit_ButtonClick);
        }

        public object CustomArg { get; set; }

        public void AddButton(string s_image, string s_action)
        {
            EditorButton button = new EditorButton(ButtonPredefines.Glyph);
            button.Image = cJTImageRes.GetJTImage(s_image);
            button.Tag = s_action;
            this.Properties.Buttons.Add(button);
        }

        /// <summary>
        /// Button clicks no longer raise jtbuttoneditclick.
        /// </summary>
        public void RemoveButtonClickEventHandler()
        {
            this.ButtonClick -= new ButtonPressedEventHandler(cJTCodeTextEdit_ButtonClick);
        }

        /// <summary>
        /// In a search form the field takes the search text as typed (wildcards included), so an
        /// edit mask no longer applies and nothing is mandatory.
        /// </summary>
        public void SetSearchMode()
        {
            this.Properties.Mask.EditMask = "";
            this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.Mandatory = false;
        }

        private void cJTCodeTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (jtbuttoneditclick != null)
            {
                jtbuttoneditclick(this, e);
            }
        }
    }
}
