/*
 * Builds the list adapter for system-generated events by claiming items whose Type is
 * SystemGenerated and wrapping them in a SystemEventItemAdapter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventItemAdapter.Factory
{
    public class SystemEventItemAdapterFactory : IEventItemAdapterFactory
    {
        /// <summary>
        /// It ties at 10 with the alarm and user factories, which match other Type values, and
        /// loses to the persisted factory at 20.
        /// </summary>
        public int Priority => 10;

        public bool IsApplicable(ILantariaEventItem eventItem)
        {
            return eventItem.Type == LantariaEventType.SystemGenerated;
        }
        public EventListControl.EventItemAdapter CreateEventItemAdapter(ILantariaEventItem eventItem)
        {
            // The cast throws if a system-typed item does not implement
            // ILantariaSystemGeneratedEventItem.
            return new EventListControl.SystemEventItemAdapter((ILantariaSystemGeneratedEventItem)eventItem);
        }
    }
}
