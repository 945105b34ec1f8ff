using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp
{
    public static class XnpDeviceLocateServiceManager
    {
        private static readonly List<IXnpDeviceLocateServiceFactory> _factories = new();

        private static readonly object _sync = new();

        public static void RegisterFactory(IXnpDeviceLocateServiceFactory factory)
        {
            lock (_sync)
            {
                _factories.Add(factory);
            }
        }

        public static bool TryGetFactory(IConnectableDevice device, out IXnpDeviceLocateServiceFactory? factory)
        {
            lock (_sync)
            {
                factory = _factories.FirstOrDefault(f => f.IsApplicable(device));
            }
            return factory is not null;
        }
    }
}
