/*
 * Chooses, among the slot item builders passed to the constructor, the highest-priority one that
 * accepts a slot, and hands it either building an item or adding and building one. Each operation
 * logs a warning and returns false when no builder accepts the slot, otherwise it returns true
 * after delegating.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.SlotItemBuilderService;

public class SlotItemBuilderService : ISlotItemBuilderService
{
    private readonly IProjectService _projectService;
    private readonly List<ISlotItemBuilder> _slotsBuilder = new();

    public SlotItemBuilderService(IProjectService projectService, ISlotItemBuilder[] slotItemsBuilders)
    {
        _projectService = projectService;
        _slotsBuilder.AddRange(slotItemsBuilders);
    }

    public bool Build(ISlot slot)
    {
        // Only builders passing CanBuild are ranked; with equal priorities the earliest in the
        // constructor array wins, since the sort is stable.
        var slotBuilder = _slotsBuilder
            .Where(s => s.CanBuild(slot))
            .OrderByDescending(s => s.Priority)
            .FirstOrDefault();
        if (slotBuilder is null)
        {
            _logger.Warning(
                $"Could not find any Slot item business to build an item for the following slot : {slot}");
            return false;
        }

        // True is returned once a builder is found and called; nothing from that call is
        // inspected.
        slotBuilder.Build(slot);

        return true;
    }


    public bool AddAndBuild(ISlot slot)
    {
        // Uses CanAddAndBuild rather than CanBuild, so a builder can accept one operation and
        // decline the other.
        var slotBuilder = _slotsBuilder
            .Where(s => s.CanAddAndBuild(slot))
            .OrderByDescending(s => s.Priority)
            .FirstOrDefault();
        if (slotBuilder is null)
        {
            _logger.Warning(
                $"Could not find any Slot item business to add and build an item for the following slot : {slot}");
            return false;
        }

        slotBuilder.AddAndBuild(slot);

        return true;
    }

    /// <summary>
    /// The logger is static and shared by all instances.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SlotItemBuilderService));
}
