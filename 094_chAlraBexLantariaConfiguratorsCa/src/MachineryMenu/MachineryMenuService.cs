/*
 * Merges the slot-collection owners and processing blocks that several providers report into one
 * result. Providers are asked from highest Priority down. A processing block already claimed by an
 * earlier provider is dropped from later results, so each block stays with the highest-priority
 * provider that reported it, and owners left with no blocks are dropped.
 * StandardMachineryMenuProvider groups processing blocks found at component point locations under
 * their closest slot-collection-owner parent in the hardware view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using System.Collections;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineryMenu;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.MachineryMenu;

public class MachineryMenuService : IMachineryMenuService
{
    private readonly IMachineryMenuProvider[] _machineryMenuProviders;

    public MachineryMenuService(IMachineryMenuProvider[] machineryMenuProviders)
    {
        _machineryMenuProviders = machineryMenuProviders;
    }

    /// <summary>
    /// Owners are gathered in a set, so an owner reported by several providers is returned once;
    /// the out list holds only the blocks whose info has FirstLevelProcessingBlock set, after
    /// filtering.
    /// </summary>
    public IEnumerable<ISlotCollectionsOwner> GetSlotCollectionsOwners(
        IEnumerable<DescribedMachineComponent> describedMachineComponents,
        out IEnumerable<IProcessingBlock> firstLevelProcessingBlocks)
    {
        var output = new HashSet<ISlotCollectionsOwner>();
        var allProcessingBlockInfos = new HashSet<ProcessingBlockInfo>();

        // OrderByDescending is a stable sort, so providers with equal Priority are asked in their
        // array order.
        foreach (var machineryMenuProvider in _machineryMenuProviders.OrderByDescending(p => p.Priority))
        {
            var slotCollectionsOwnerProcessingInfos = machineryMenuProvider.GetSlotCollectionsOwners(describedMachineComponents);
            // Filtering runs before this provider's infos are added to allProcessingBlockInfos, so
            // it only sees blocks from earlier providers; for example, if a priority 20 provider
            // reported block B, a priority 10 provider reporting B under another owner loses it.
            FilterProcessings(slotCollectionsOwnerProcessingInfos, allProcessingBlockInfos);

            slotCollectionsOwnerProcessingInfos.Keys.ForEach(slotCollectionsOwner => output.Add(slotCollectionsOwner));
            foreach (var processingBlockInfo in slotCollectionsOwnerProcessingInfos.Values.SelectMany(pbs => pbs))
            {
                allProcessingBlockInfos.Add(processingBlockInfo);
            }
        }
        firstLevelProcessingBlocks = allProcessingBlockInfos.Where(pb => pb.FirstLevelProcessingBlock).Select(pb => pb.ProcessingBlock).ToList();
        return output;
    }

    /// <summary>
    /// Changes the provider's dictionary in place: infos are removed when their ProcessingBlock is
    /// already collected, compared by block rather than by whole info, and owners whose set becomes
    /// empty are removed.
    /// </summary>
    private static void FilterProcessings(Dictionary<ISlotCollectionsOwner, HashSet<ProcessingBlockInfo>> processingBlocksBySlotCollectionOwnerInfos, HashSet<ProcessingBlockInfo> allProcessingBlockInfos)
    {
        // Looping over array copies lets the loops remove entries from the dictionary and from the
        // sets they are walking.
        foreach (var slotCollectionOwnerProcessingBlocks in processingBlocksBySlotCollectionOwnerInfos.ToArray())
        {
            foreach (var processingBlockInfo in slotCollectionOwnerProcessingBlocks.Value.ToArray())
            {
                if (allProcessingBlockInfos.Select(pbi => pbi.ProcessingBlock).Contains(processingBlockInfo.ProcessingBlock))
                {
                    slotCollectionOwnerProcessingBlocks.Value.Remove(processingBlockInfo);
                }
            }
            if (!slotCollectionOwnerProcessingBlocks.Value.Any())
            {
                processingBlocksBySlotCollectionOwnerInfos.Remove(slotCollectionOwnerProcessingBlocks.Key);
            }
        }
    }
}

public class StandardMachineryMenuProvider : IMachineryMenuProvider
{
    public Dictionary<ISlotCollectionsOwner, HashSet<ProcessingBlockInfo>> GetSlotCollectionsOwners(
    IEnumerable<DescribedMachineComponent> describedMachineComponents)
    {
        var description = new Dictionary<ISlotCollectionsOwner, HashSet<ProcessingBlockInfo>>();

        // Components with null PointLocations are skipped; every point that is an IProcessingBlock
        // is grouped under its closest ISlotCollectionsOwner parent in the hardware view, and
        // blocks without such a parent are left out.
        describedMachineComponents.Where(c => c.PointLocations != null).ForEach(designation =>
        {
            designation.PointLocations
                .SelectMany(l => l.Points.OfType<IProcessingBlock>())
                .ForEach(processingBlock =>
                {
                    var firstTopLevelProcessingBlockInfo = processingBlock.FindClosestParentOfType<ISlotCollectionsOwner>(ConfigurationView.Hardware);
                    if (firstTopLevelProcessingBlockInfo != null)
                    {
                        if (!description.TryGetValue(firstTopLevelProcessingBlockInfo, out var processingBlocks))
                        {
                            processingBlocks = new HashSet<ProcessingBlockInfo>();
                            description.Add(firstTopLevelProcessingBlockInfo, processingBlocks);
                        }
                        // Every block this provider reports is marked as first level.
                        processingBlocks.Add(new ProcessingBlockInfo(processingBlock, true));
                    }
                });
        });
        return description;
    }

    public int Priority => 10;
}
