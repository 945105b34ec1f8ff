using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineryMenu;

public interface IMachineryMenuService
{
    IEnumerable<ISlotCollectionsOwner> GetSlotCollectionsOwners(IEnumerable<DescribedMachineComponent> describedMachineComponents, out IEnumerable<IProcessingBlock> firstLevelProcessingBlocks);
}
