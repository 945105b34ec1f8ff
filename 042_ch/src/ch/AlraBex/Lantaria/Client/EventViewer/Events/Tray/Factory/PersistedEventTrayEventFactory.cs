/*
 * Wraps any item that implements the persisted-event interface in a PersistedEvent. Priority 20
 * makes it win over the type-based factories, whatever the item's type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray.Factory;

public class PersistedEventTrayEventFactory:ITrayEventFactory
{
    public int Priority => 20;
    public bool IsApplicable(ILantariaEventItem eventItem)
    {
        return eventItem is ILantariaPersistedEventItem;
    }
    
    public TrayEvent CreateTrayEvent(ILantariaEventItem eventItem)
    {
        return new PersistedEvent(eventItem);
    }
}
