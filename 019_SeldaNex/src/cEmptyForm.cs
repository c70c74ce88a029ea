/*
 * Sets up a form with a dark system background and detail type EMPTY. Its constructor takes a
 * connection but never uses it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Windows.Forms.ComponentModel;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTImageRes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SeldaNex
{
	public class cEmptyForm: cForm
	{
		public cEmptyForm(cDBConn conn)
		{
			Name = "cEmptyForm";
			BackColor = System.Drawing.SystemColors.ControlDarkDark;
			DetailType = "EMPTY";
		}
	}
}
