namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Implementation of the <see cref="IDeviceConfigurationComparer"/> for Mpc4g2Device.
    /// </summary>
    public class Mpc4g2DeviceConfigurationComparer : DeviceConfigurationComparer
    {
    }
}
