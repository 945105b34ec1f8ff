using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2ShaftAbsoluteVibrationSingleChannelProtectionSection : IMpc4g2ProtectionConfigurationSection, ICustomFullDisplayRangeDataEntityOwner, IMpc4g2DataEntityOwner
	{
		ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.FrequencySpanParameters FrequencySpanParameters { get; }
	}
}
