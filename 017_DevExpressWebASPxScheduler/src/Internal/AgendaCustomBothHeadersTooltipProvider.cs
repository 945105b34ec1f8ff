/*
 * Supplies tooltip texts for both Agenda header orientations by plugging the horizontal and
 * vertical tooltip providers into the shared two-header text provider.
 */
namespace DevExpress.Web.ASPxScheduler.Internal {
	public class AgendaCustomBothHeadersTooltipProvider : AgendaCustomBothHeadersTextProvider {
		protected override IAgendaCustomSpecificHeaderTextProvider CreateHorizontalHeaderTextProvider() {
			return new AgendaCustomHorizontalHeaderToolTipProvider();
		}
		protected override IAgendaCustomSpecificHeaderTextProvider CreateVerticalHeaderTextProvider() {
			return new AgendaCustomVerticalHeaderToolTipProvider();
		}
	}
}
