using NordeNia;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.DXErrorProvider;
using JTCharts;

/* Brukes til å identifisere type event og event i cJTMenuEvent objekter som sendes med når 
 * event meny paneldetaljer klikkes.
 */
namespace SeldaNex {
	/// <summary>
	/// Summary description for cJTMenuEvent.
	/// </summary>
	public class cJTMenuEvent {
		/// <summary>
		/// The event name. ToString returns it, so list and menu items show it as text.
		/// </summary>
		public string s_event;
		public string s_command;
		public cJTMenuEvent(string sev, string sc) {
			s_event = sev;
			s_command = sc;
		}
		public override string ToString() {
			return s_event;
		}
	}
}
