/*
 * Builds the list adapter for alarm events by claiming any item whose Type is Alarm and wrapping
 * it in an AlarmEventItemAdapter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventItemAdapter.Factory
{
    public class AlarmEventItemAdapterFactory : IEventItemAdapterFactory
    {
        /// <summary>
        /// At priority 10 it loses to the persisted factory's 20 when both accept the same item.
        /// </summary>
        public int Priority => 10;

        public bool IsApplicable(ILantariaEventItem eventItem)
        {
            return eventItem.Type == LantariaEventType.Alarm;
        }
        public EventListControl.EventItemAdapter CreateEventItemAdapter(ILantariaEventItem eventItem)
        {
            // The cast throws if an alarm-typed item does not implement ILantariaAlarmEventItem.
            return new EventListControl.AlarmEventItemAdapter((ILantariaAlarmEventItem)eventItem);
        }
    }
}
