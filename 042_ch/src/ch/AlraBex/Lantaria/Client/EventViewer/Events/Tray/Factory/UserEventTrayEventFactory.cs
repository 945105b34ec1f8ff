/*
 * Maps items of the UserGenerated type to UserEvent tray entries. At priority 10 it yields to the
 * persisted-event factory for persisted items.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray.Factory;

public class UserEventTrayEventFactory : ITrayEventFactory
{
    public int Priority => 10;
    public bool IsApplicable(ILantariaEventItem eventItem)
    {
        return eventItem.Type == LantariaEventType.UserGenerated;
    }

    public TrayEvent CreateTrayEvent(ILantariaEventItem eventItem)
    {
        return new UserEvent(eventItem);
    }
}
