/*
 * Exposes two device operation statuses, one for activation and one for signature.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;

public interface IDeviceStates
{
    DeviceOperationStatus ActivationOperationStatus { get; }
    DeviceOperationStatus SignatureOperationStatus { get; }
}
