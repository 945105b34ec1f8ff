/*
 * Tells the configuration comparison which nodes to skip for CPU devices. Whether it applies
 * depends only on the device being a CpuDevice, and the paths it returns are fixed apart from the
 * document namespace.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Readback;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Configuration
{

    public class CpuConfigurationComparisonNodeToIgnoreFactory : IConfigurationComparisonNodeToIgnoreFactory
    {
        #region Implementation of IConfigurationComparisonNodeToIgnoreFactory

        public bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section)
        {
            return device is CpuDevice;
        }

        public IEnumerable<string> GetPathToIgnore(string documentNamespace)
        {
            // For namespace "ns", the first path becomes "/<readback persistence type>/ns". The
            // second path is the same on every call.
            return new[]
            {
                $"/{Vm600DeviceReadbackConfiguration.PersistanceDefinition.Type}/{documentNamespace}",
                "/Vm600Device/IsEnabled"
            };
        }

        #endregion
    }
}
