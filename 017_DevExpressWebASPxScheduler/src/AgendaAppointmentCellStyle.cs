/*
 * An AgendaCellStyle subtype with no added members; AgendaAppointmentStyles creates one instance
 * for each of its seven named appointment cell styles.
 */
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.Internal;
namespace DevExpress.Web.ASPxScheduler {
	#region AgendaAppointmentCellStyle
	public class AgendaAppointmentCellStyle : AgendaCellStyle {
		public AgendaAppointmentCellStyle() {
		}
	}
	#endregion
}
