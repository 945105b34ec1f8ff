/*
 * Turns event items of the Alarm type into AlarmEvent tray entries. At priority 10 it loses to the
 * persisted-event factory when an item matches both.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray.Factory;

public class AlarmEventTrayEventFactory : ITrayEventFactory
{
    public int Priority => 10;
    public bool IsApplicable(ILantariaEventItem eventItem)
    {
        return eventItem.Type == LantariaEventType.Alarm;
    }

    public TrayEvent CreateTrayEvent(ILantariaEventItem eventItem)
    {
        return new AlarmEvent(eventItem);
    }
}
