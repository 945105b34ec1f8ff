using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2DeviceConfigurationComparisonNodeToIgnoreFactory : IConfigurationComparisonNodeToIgnoreFactory
	{
		public bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section)
		{
			return device is IMpc4g2Device && configurationType == ConfigurationType.Device;
		}

		public IEnumerable<string> GetPathToIgnore(string documentNamespace)
		{
			return new[]
			{
				"/Vm600Device/IsEnabled"
			};
		}
	}
}
