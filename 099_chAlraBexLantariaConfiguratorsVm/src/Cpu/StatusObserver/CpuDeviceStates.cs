namespace ch.AlraBex.Lantaria.Configurators.Vm600.Cpu.StatusObserver;
using ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;
using DeviceOperationStatus = ch.AlraBex.Lantaria.Common.Configuration.DeviceOperationStatus;

public class CpuDeviceStates : DeviceStates
{
    public CpuDeviceStates(DeviceOperationStatus activationOperationStatus, DeviceOperationStatus signatureOperationStatus)
        : base(activationOperationStatus, signatureOperationStatus)
    {
    }
}
