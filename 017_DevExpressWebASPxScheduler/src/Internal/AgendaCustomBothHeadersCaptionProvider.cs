/*
 * Supplies caption texts for both Agenda header orientations by plugging the horizontal and
 * vertical caption providers into the shared two-header text provider.
 */
namespace DevExpress.Web.ASPxScheduler.Internal {
	public class AgendaCustomBothHeadersCaptionProvider : AgendaCustomBothHeadersTextProvider {
		protected override IAgendaCustomSpecificHeaderTextProvider CreateHorizontalHeaderTextProvider() {
			return new AgendaCustomHorizontalHeaderCaptionProvider();
		}
		protected override IAgendaCustomSpecificHeaderTextProvider CreateVerticalHeaderTextProvider() {
			return new AgendaCustomVerticalHeaderCaptionProvider();
		}
	}
}
