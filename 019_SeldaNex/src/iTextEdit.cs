/*
 * Declares a one-argument sender delegate and a text edit contract that raises jtvalidate and
 * validates by event name.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace SeldaNex
{
    public delegate void SendSelectedButton(object sender);
    public interface iJTTextEdits
    {
        event System.EventHandler jtvalidate;
        void ValidateTextBoxValue(string s_event);
    }
}
