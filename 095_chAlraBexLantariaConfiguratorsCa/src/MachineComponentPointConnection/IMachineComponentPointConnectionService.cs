using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;

public interface IMachineComponentPointConnectionService
{
    void ConnectMachineComponentToProcessingBlock(DescribedMachineComponent machineComponent, MachineComponentPointLocationDescriptor location, IPointProcessingBlock processingBlock);

    void DisconnectMachineComponentFromProcessingBlock(IPointProcessingBlock processingBlock);
}
