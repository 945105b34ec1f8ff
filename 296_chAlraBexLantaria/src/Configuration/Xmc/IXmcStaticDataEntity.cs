using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcStaticDataEntity : IStaticDataEntity
	{
		XmcExtractionProcessing Extraction { get; }

		XmcFixedLimitAlarm FixedLimitsAlarm { get; }
	}
}
