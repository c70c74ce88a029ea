using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Form of a STATIC window: its fields come from the form layout of the category and variant
	/// (such as AOSFEEDBACK), with no object row behind them; the caller reads the fields and
	/// wires the buttons through GetControl.
	/// </summary>
	public class cStaticForm : cForm
	{
		public cStaticForm(cDBConn conn, cNodeType jtnode, string s_category, string s_event, bool b_sub)
			: base(conn, jtnode, s_category, s_event, b_sub)
		{
			Name = "cStaticForm";
		}
	}
}
