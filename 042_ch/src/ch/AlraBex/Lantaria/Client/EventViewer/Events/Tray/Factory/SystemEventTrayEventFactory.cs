/*
 * Maps items of the SystemGenerated type to SystemEvent tray entries. Its priority of 10 equals
 * that of the alarm and user factories, but their type checks test different enum values and never
 * overlap with this one.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray.Factory
{
    public class SystemEventTrayEventFactory : ITrayEventFactory
    {
        public int Priority => 10;
        public bool IsApplicable(ILantariaEventItem eventItem)
        {
            return eventItem.Type == LantariaEventType.SystemGenerated;
        }

        public TrayEvent CreateTrayEvent(ILantariaEventItem eventItem)
        {
            return new SystemEvent(eventItem);
        }
    }
}
