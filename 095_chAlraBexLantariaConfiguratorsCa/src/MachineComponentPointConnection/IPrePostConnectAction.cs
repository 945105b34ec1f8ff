using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;

public interface IPrePostConnectAction
{
    void OnProcessingConnecting(MachineComponentPointLocation machineComponentPointLocation, IPointProcessingBlock processingBlock);

    void OnProcessingConnected(MachineComponentPointLocation machineComponentPointLocation, IPointProcessingBlock processingBlock);

    void OnProcessingDisconnections(IPointProcessingBlock processingBlock);
}
