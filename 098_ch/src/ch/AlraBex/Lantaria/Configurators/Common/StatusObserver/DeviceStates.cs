using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;

namespace ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;

/// <summary>
/// The activation and signature operation states of a device, as an observer reports them.
/// </summary>
public class DeviceStates : IDeviceStates
{
    public DeviceOperationStatus ActivationOperationStatus { get; }

    public DeviceOperationStatus SignatureOperationStatus { get; }

    public DeviceStates(DeviceOperationStatus activationOperationStatus, DeviceOperationStatus signatureOperationStatus)
    {
        ActivationOperationStatus = activationOperationStatus;
        SignatureOperationStatus = signatureOperationStatus;
    }
}
