namespace ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;

public enum DashboardDeviceState
{
    Disconnected,
    Loading,
    Missing,
    Disabled,
    NotCompatible,
    NotConfigured,
    Obsolete,
    RestartRequired,
    Uptodate
}
