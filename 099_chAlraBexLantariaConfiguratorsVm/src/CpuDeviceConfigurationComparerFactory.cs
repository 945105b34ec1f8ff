using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Implementation of the <see cref="IDeviceConfigurationComparerFactory"/> for CpuDevice.
    /// </summary>
    public class CpuDeviceConfigurationComparerFactory : IDeviceConfigurationComparerFactory
    {
        #region IDeviceConfigurationComparerFactory

        /// <inheritdoc />
        public bool IsApplicable(IDevice device1, IDevice device2) => 
            device1 is global::ch.AlraBex.Lantaria.Vm600.Cpu.Configuration.CpuDevice && device2 is global::ch.AlraBex.Lantaria.Vm600.Cpu.Configuration.CpuDevice;

        /// <inheritdoc />
        public IDeviceConfigurationComparer GetDeviceConfigurationComparer() => new CpuDeviceConfigurationComparer();
        #endregion
    }
}
