/*
 * Extension check for whether a configuration root node offers a given device type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
    public static class Extensions
    {
        public static bool ContainsDevice(this IConfigurationRootNode me, DeviceType type)
        {
            // A null node returns false instead of throwing, because the null test short-circuits
            // before the lookup.
            return me is not null && me.AvailableDeviceTypes.Contains(type);
        }
    }
}
