using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineryMenu;

public interface IMachineryMenuProvider
{
    int Priority { get; }

    Dictionary<ISlotCollectionsOwner, HashSet<ProcessingBlockInfo>> GetSlotCollectionsOwners(IEnumerable<DescribedMachineComponent> describedMachineComponents);
}
