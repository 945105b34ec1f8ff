using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsRealTimeNetworkTachoChannel : IConfigurationNode
	{
		DmsModule Module { get; }

		bool RealTimeNetworkBroadcastEnabled { get; }

		int RealTimeNetworkChannelId { get; }
	}
}
