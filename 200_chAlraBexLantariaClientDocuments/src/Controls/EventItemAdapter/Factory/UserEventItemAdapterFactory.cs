/*
 * Builds the list adapter for user-generated events by claiming items whose Type is UserGenerated
 * and wrapping them in a UserEventItemAdapter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventItemAdapter.Factory
{
    public class UserEventItemAdapterFactory : IEventItemAdapterFactory
    {
        /// <summary>
        /// The persisted factory's 20 beats this 10 when an item matches both.
        /// </summary>
        public int Priority => 10;

        public bool IsApplicable(ILantariaEventItem eventItem)
        {
            return eventItem.Type == LantariaEventType.UserGenerated;
        }
        public EventListControl.EventItemAdapter CreateEventItemAdapter(ILantariaEventItem eventItem)
        {
            // The cast throws if a user-typed item does not implement ILantariaUserGeneratedEventItem.
            return new EventListControl.UserEventItemAdapter((ILantariaUserGeneratedEventItem)eventItem);
        }
    }
}
