using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventItemAdapter.Factory
{
    public interface IEventItemAdapterFactory
    {
        int Priority { get; }

        bool IsApplicable(ILantariaEventItem eventItem);

        EventListControl.EventItemAdapter CreateEventItemAdapter(ILantariaEventItem eventItem);
    }
}
