using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2ShaftAbsoluteVibrationSingleChannelMonitoringSection : IMpc4g2MonitoringConfigurationSection, ICustomFullDisplayRangeDataEntityOwner, IMpc4g2DataEntityOwner
	{
	}
}
