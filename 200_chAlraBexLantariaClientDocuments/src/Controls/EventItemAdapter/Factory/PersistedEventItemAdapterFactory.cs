/*
 * Builds adapters for any event implementing ILantariaPersistedEventItem, whatever its Type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventItemAdapter.Factory
{
    public class PersistedEventItemAdapterFactory : IEventItemAdapterFactory
    {
        /// <summary>
        /// Priority 20 outranks the built-in Type-based factories at 10, so a persisted item gets
        /// this adapter ahead of them.
        /// </summary>
        public int Priority => 20;

        public bool IsApplicable(ILantariaEventItem eventItem)
        {
            return eventItem is ILantariaPersistedEventItem;
        }
        public EventListControl.EventItemAdapter CreateEventItemAdapter(ILantariaEventItem eventItem)
        {
            return new EventListControl.PersistedEventItemAdapter((ILantariaPersistedEventItem)eventItem);
        }
    }
}
