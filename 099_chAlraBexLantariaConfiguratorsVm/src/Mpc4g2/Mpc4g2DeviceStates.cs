/*
 * Extends the shared DeviceStates, which takes the activation and signature operation statuses,
 * with the DeviceStatus reported for an Mpc4g2 device.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using DeviceOperationStatus = ch.AlraBex.Lantaria.Common.Configuration.DeviceOperationStatus;

public class Mpc4g2DeviceStates : DeviceStates
{
    /// <summary>
    /// Set once in the constructor and read-only afterwards.
    /// </summary>
    public DeviceStatus DeviceStatus { get; }

    public Mpc4g2DeviceStates(DeviceStatus deviceStatus, DeviceOperationStatus activationOperationStatus, DeviceOperationStatus signatureOperationStatus)
        : base(activationOperationStatus, signatureOperationStatus)
    {
        DeviceStatus = deviceStatus;
    }
}
