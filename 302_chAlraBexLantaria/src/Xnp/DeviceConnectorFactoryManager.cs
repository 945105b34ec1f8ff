/*
 * Keeps a process-wide list of connector factories and returns the first one, in registration
 * order, whose IsApplicable accepts a device.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp
{
    public static class DeviceConnectorFactoryManager
    {
        /// <summary>
        /// Duplicates are stored as added, and an earlier factory always wins over a later one that
        /// accepts the same device.
        /// </summary>
        private static readonly List<IDeviceConnectorFactory> _factories = new();
        
        public static void RegisterFactory(IDeviceConnectorFactory factory)
        {
            _factories.Add(factory);
        }

        public static bool TryGetFactory(IConnectableDevice device, out IDeviceConnectorFactory? factory)
        {
            factory = _factories.FirstOrDefault(f => f.IsApplicable(device));
            return factory is not null;
        }
    }
}
