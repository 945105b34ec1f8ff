using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsRealTimeNetworkAlarm : IConfigurationNode, IBooleanEntityProvider
	{
		IDmsScalarComponent ScalarComponent { get; }

		DmsDataEntity DataEntity { get; }

		int RealTimeNetworkSlotId { get; }

		bool RealTimeNetworkBroadcastEnabled { get; }

		bool IsLimitDisabled(AlarmBooleanEntityLimit limit);
	}
}
