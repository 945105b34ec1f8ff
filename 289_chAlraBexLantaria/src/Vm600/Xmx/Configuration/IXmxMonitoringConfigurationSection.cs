using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public interface IXmxMonitoringConfigurationSection : IXmxConfigurationSection, IMonitoringConfigurationSection
	{
	}
}
