using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Readback;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2AllConfigurationComparisonNodeToIgnoreFactory : IConfigurationComparisonNodeToIgnoreFactory
	{
		public bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section)
		{
			return device is IMpc4g2Device && configurationType == ConfigurationType.Backup;
		}

		public IEnumerable<string> GetPathToIgnore(string documentNamespace)
		{
			return new[]
			{
				$"//{Vm600DeviceReadbackConfiguration.PersistanceDefinition.Type}/ReadbackConfiguration"
			};
		}
	}
}
