namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Implementation of the <see cref="IDeviceConfigurationComparer"/> for Rlc16Device.
    /// </summary>
    public class Rlc16DeviceConfigurationComparer : DeviceConfigurationComparer
    {
    }
}
