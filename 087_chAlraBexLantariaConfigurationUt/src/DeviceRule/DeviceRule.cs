using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule
{
	public abstract class DeviceRule : IDeviceRule
	{
		protected DeviceRule(ConfigurationNodeType deviceType)
		{
			DeviceType = deviceType;
		}

		public ConfigurationNodeType DeviceType { get; }

		public abstract bool IsTargetAllowed(ISlot slot);
	}
}
