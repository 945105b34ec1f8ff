/*
 * Mutable pair of a device and a Handled flag; the constructor stores the device and starts
 * Handled as false, and both public fields stay writable afterwards.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict
{
    public class ConfigurationConflictResolution
    {
        public bool Handled;
        public IDevice Configuration;

        public ConfigurationConflictResolution(IDevice configuration)
        {
            Handled = false;
            Configuration = configuration;
        }
    }
}
