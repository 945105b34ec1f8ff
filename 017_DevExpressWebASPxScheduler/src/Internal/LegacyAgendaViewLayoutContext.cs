/*
 * Layout context for the agenda view that passes the view to AspLayoutContextBase and adds nothing
 * else.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxScheduler.Internal {
	public class LegacyAgendaViewLayoutContext : AspLayoutContextBase {
		public LegacyAgendaViewLayoutContext(AgendaView view)
			: base(view) {
		}
	}
}
