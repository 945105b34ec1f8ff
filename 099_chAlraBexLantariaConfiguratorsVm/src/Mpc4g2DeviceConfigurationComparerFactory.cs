using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Implementation of the <see cref="IDeviceConfigurationComparerFactory"/> for Mpc4g2Device.
    /// </summary>
    public class Mpc4g2DeviceConfigurationComparerFactory : IDeviceConfigurationComparerFactory
    {
        #region IDeviceConfigurationComparerFactory

        /// <inheritdoc />
        public bool IsApplicable(IDevice device1, IDevice device2) => 
            device1 is global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2Device && device2 is global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2Device;

        /// <inheritdoc />
        public IDeviceConfigurationComparer GetDeviceConfigurationComparer() => new Mpc4g2DeviceConfigurationComparer();
        #endregion
    }
}
