using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcStaticDataEntity : IStaticDataEntity
	{
		XmcFixedLimitAlarm FixedLimitsAlarm { get; }
	}
}
