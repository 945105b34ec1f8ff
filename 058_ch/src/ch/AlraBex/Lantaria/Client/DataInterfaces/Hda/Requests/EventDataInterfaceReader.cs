using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Requests;

internal sealed class EventDataInterfaceReader : IDataInterfaceEventsReader
{
    private readonly IEventsReader _eventsReader;

    public ILantariaEventItem CurrentItem { get; private set; }

    public EventDataInterfaceReader(IEventsReader eventsReader)
    {
        _eventsReader = eventsReader ?? throw new ArgumentNullException(nameof(eventsReader));
    }

    public bool TryRead(out ILantariaEventItem eventItem)
    {
        var read = _eventsReader.TryRead(out eventItem);
        CurrentItem = read ? eventItem : null;
        return read;
    }

    public void Dispose()
    {
        _eventsReader.Dispose();
    }
}
