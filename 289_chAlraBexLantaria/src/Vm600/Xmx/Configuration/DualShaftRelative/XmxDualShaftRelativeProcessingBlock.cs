/*
 * Defines a configuration block that monitors shaft-relative motion through an X and a Y
 * proximity-probe channel, both held by its monitoring section. A static descriptor supplies the
 * block's name, family, image and node type. Persistence has no properties of its own and chains
 * to the dual-block definition. Activation state, the contextual point names and the child list
 * are all derived from the monitoring section's X and Y blocks, so that section must be set before
 * any of them is read.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;

/// <summary>
/// The parameterless constructor builds a fresh monitoring section, while the Guid constructor
/// builds none and is what the persistence factory calls.
/// </summary>
public class XmxDualShaftRelativeProcessingBlock : XmxDualProcessingBlock
{
    //──────────┤ Persistance ├──────────
    public static readonly PersistedElementDefinition<XmxDualShaftRelativeProcessingBlock> PersistanceDefinition
        = new(nameof(XmxDualShaftRelativeProcessingBlock), new IPropertyDefinition<XmxDualShaftRelativeProcessingBlock>[] { }, id => new XmxDualShaftRelativeProcessingBlock(id), XmxDualProcessingBlock.PersistanceDefinition);

    //──────────┤ Properties ├──────────
    public new XmxDualShaftRelativeProcessingBlockMonitoringSection Monitoring
    {
        // This hides the base property with a typed view; the direct cast throws if the base holds
        // a section of any other type.
        get => (XmxDualShaftRelativeProcessingBlockMonitoringSection)base.Monitoring;
        set => base.Monitoring = value;
    }
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public static MultiChannelProcessingBlockDescriptor Descriptor
        = new MultiChannelProcessingBlockDescriptor(
            ProcessingBlocks.DualShaftRelativeProcessingBlock_Name,
            ProcessingBlockFamilies.TwoProximityProbes,
            new Uri("ms-appx://Vm600/ProcessBlockImages/dr.png"),
            XmxConfigurationNodeTypeProvider.XmxDualShaftRelativeProcessingBlock
        );
    /// <summary>
    /// Returns whatever Descriptor holds at call time, because Descriptor is a static field that
    /// can be reassigned.
    /// </summary>
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <summary>
    /// Computed again on every read from the disabled flag, both monitored channels and the parent,
    /// so it is never cached.
    /// </summary>
    public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Monitoring.XProcessingBlock, Monitoring.YProcessingBlock, Parent);

    /// <summary>
    /// Copied from Descriptor when the instance is created, so a later reassignment of Descriptor
    /// does not change it for existing blocks.
    /// </summary>
    public override Uri Image { get; } = Descriptor.Image;

    //──────────┤ Constructors ├──────────
    public XmxDualShaftRelativeProcessingBlock()
    {
        Monitoring = new XmxDualShaftRelativeProcessingBlockMonitoringSection();
    }
    public XmxDualShaftRelativeProcessingBlock(Guid id) : base(id) { }

    //──────────┤ Methods ├──────────
    public override IXmxMonitoringConfigurationSection GetMonitoringSection()
    {
        return Monitoring;
    }

    public override bool CanPasteChannel(ISlot destinationSlot, XmxSingleChannel channelToPaste)
    {
        // Ignores the destination slot and accepts only channels whose block is a shaft-relative
        // block; a null channel gives false through the null-conditional and the type test.
        return channelToPaste?.ProcessingBlock is XmxShaftRelativeProcessingBlock;
    }

    public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
    {
        // A new dictionary is built on every call, and its values may be null if either monitored
        // block is unset.
        return new Dictionary<ContextualPointName, ISinglePoint>
        {
            { XmxConfigurationNodeTypeProvider.XProcessingBlockContextualPointName, Monitoring.XProcessingBlock },
            { XmxConfigurationNodeTypeProvider.YProcessingBlockContextualPointName, Monitoring.YProcessingBlock }
        };
    }

    //──────────┤ Abstract method implementations ├──────────----------→
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Base children come first and the monitoring section is appended last, which fixes its
        // position in the child order.
        base.GetChildren(children);
        children.Add(Monitoring);
    }
}
