using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Implementation of the <see cref="IDeviceConfigurationComparerFactory"/> for Rlc16Device.
    /// </summary>
    public class Rlc16DeviceConfigurationComparerFactory : IDeviceConfigurationComparerFactory
    {
        #region IDeviceConfigurationComparerFactory

        /// <inheritdoc />
        public bool IsApplicable(IDevice device1, IDevice device2) => 
            device1 is global::ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Rlc16Device && device2 is global::ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Rlc16Device;

        /// <inheritdoc />
        public IDeviceConfigurationComparer GetDeviceConfigurationComparer() => new Rlc16DeviceConfigurationComparer();
        #endregion
    }
}
