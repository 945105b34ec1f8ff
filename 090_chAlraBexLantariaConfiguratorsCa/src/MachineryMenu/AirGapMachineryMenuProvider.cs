/*
 * Builds the machinery menu grouping for air-gap components. For each one, it finds the single
 * active hydro processing block on that component's server and files it under the server, marked
 * true. It also adds the device blocks reached through that block's active layers' probes and its
 * active flux probes, marked false. Components on the same server share one set. Priority is a
 * fixed 50.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineryMenu;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.MachineryMenu;

public class AirGapMachineryMenuProvider : IMachineryMenuProvider
{
    public int Priority => 50;

    public Dictionary<ISlotCollectionsOwner, HashSet<ProcessingBlockInfo>> GetSlotCollectionsOwners(
        IEnumerable<DescribedMachineComponent> describedMachineComponents)
    {
        var result = new Dictionary<ISlotCollectionsOwner, HashSet<ProcessingBlockInfo>>();

        foreach (var airGapMachineComponent in describedMachineComponents.OfType<IAirGapMachineComponent>())
        {
            // Components whose root is not an LantariaConfiguration, or that no active
            // HydroProcessingBlock references, are skipped. SingleOrDefault throws if two active
            // blocks reference the same component.
            if (airGapMachineComponent.Root is LantariaConfiguration { Server: var server } &&
                server.ProcessingBlocks.ActiveElements
                    .OfType<HydroProcessingBlock>()
                    .SingleOrDefault(pb => airGapMachineComponent.Equals(pb.MachineComponent)) is
                { } airGapProcessingBlock)
            {
                // The set is created lazily on a server's first matching block, so later
                // components on that server add to the same set.
                if (!result.TryGetValue(server, out var processingBlockInfos))
                {
                    processingBlockInfos = new HashSet<ProcessingBlockInfo>();
                    result.Add(server, processingBlockInfos);
                }

                // The true flag marks the air-gap block itself; blocks reached from it are added
                // with false.
                processingBlockInfos.Add(new ProcessingBlockInfo(airGapProcessingBlock, true));
                // Layers are filtered to active ones, but their probes are not. Only HydroProbe
                // instances contribute, each adding its device block.
                airGapProcessingBlock.Layers.ActiveElements
                    .SelectMany(l => l.Probes)
                    .OfType<HydroProbe>()
                    .Select(p => p.HydroDeviceProcessingBlock)
                    .ForEach(pb =>
                        processingBlockInfos.Add(new ProcessingBlockInfo(pb, false)));
                // Only active flux probes contribute, each adding its flux device processing
                // block.
                airGapProcessingBlock.FluxProbes.ActiveElements
                    .Select(p => p.HydroFluxDeviceProcessingBlock)
                    .ForEach(fluxProbe =>
                        processingBlockInfos.Add(new ProcessingBlockInfo(fluxProbe, false)));
            }
        }

        // Servers with no matching component are absent, so an empty input returns an empty
        // dictionary.
        return result;
    }
}
