using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray.Factory;

public interface ITrayEventFactory
{
    /// <summary>
    /// Priority of the factory. Higher priorities are checked first.
    /// </summary>
    int Priority { get; }
    /// <summary>
    /// Only factories returning true here are compared by Priority.
    /// </summary>
    bool IsApplicable(ILantariaEventItem eventItem);
    TrayEvent CreateTrayEvent(ILantariaEventItem eventItem);
}
