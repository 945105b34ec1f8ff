namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware;

public interface IMonitoringOnlyDevice : IDevice
{
}
