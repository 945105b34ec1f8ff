/*
 * Describes the abstract dual-channel processing block that pairs two proximity-probe channels for
 * shaft axial position measured at the shaft end, and ties it to its persistence definition,
 * descriptor, icon and protection section. The block adds no persisted properties of its own; it
 * layers its element definition on the dual quasi-static block's. The protection section is read
 * from the stored values by key rather than held in a field. The paste rule lets only matching
 * single-channel shaft-end blocks be dropped into a slot of this dual block.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Vm600ProcessingBlocksResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;

public abstract class Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock : Mpc4g2DualQuasiStaticProcessingBlock
{
    /// <summary>
    /// Declares no properties of its own; the base definition passed last supplies every persisted
    /// property, so new stored values must be added here or in that chain.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock>(
            "Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock",
            Enumerable.Empty<IPropertyDefinition<Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock>>(),
            Mpc4g2DualQuasiStaticProcessingBlock.PersistanceDefinition);

    /// <summary>
    /// Shared by every instance through ProcessingBlockDescriptor and Image; it groups the block
    /// under the two-proximity-probe family and links it to its configuration node type.
    /// </summary>
    public static ProcessingBlockDescriptor Descriptor =
        new MultiChannelProcessingBlockDescriptor(Vm600ProcessingBlocksResources.DualShaftAxialPositionShaftEndProcessingBlock_Name,
            ProcessingBlockFamilies.TwoProximityProbes,
            new Uri("/Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock.ico", UriKind.Relative),
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock);

    public Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection Protection
    {
        // Looked up by this exact key, so the stored section must be registered under the same
        // string or the getter finds nothing.
        get { return GetValue<Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection>("Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection"); }
    }

    protected Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock()
    {
    }

    protected Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock(Guid id)
        : base(id)
    {
    }

    public override IElementDefinition ElementDefinition
    {
        get { return PersistanceDefinition; }
    }

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor
    {
        get
        {
            return Descriptor;
        }
    }

    /// <summary>
    /// Copied from Descriptor.Image once, when each instance is built, so reassigning the static
    /// Descriptor later does not change the image of existing instances.
    /// </summary>
    public override Uri Image { get; } = Descriptor.Image;

    public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
    {
        // The destination slot is ignored. A null channel, or a channel whose block is any other
        // type, makes the null-conditional chain end in false.
        return channelToPaste?.ProcessingBlock is Mpc4g2ShaftAxialPositionShaftEndProcessingBlock;
    }
}
