namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Implementation of the <see cref="IDeviceConfigurationComparer"/> for CpuDevice.
    /// </summary>
    public class CpuDeviceConfigurationComparer : DeviceConfigurationComparer
    {
    }
}
