/*
 * Defines the abstract two-probe shaft relative processing block. Its protection and monitoring
 * sections are read from stored values under their property names, and the protection section
 * supplies the X and Y single-channel blocks. Those two blocks drive the activation state and the
 * contextual point names. The child list for the configuration tree is the base children, then
 * protection, then monitoring when present. Pasting accepts only channels whose block is the
 * single-channel shaft relative type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualShaftRelativeProcessingBlock : Mpc4g2DualProcessingBlock
{
    #region Constructors

    protected Mpc4g2DualShaftRelativeProcessingBlock() { }


    protected Mpc4g2DualShaftRelativeProcessingBlock(Guid id) : base(id) { }


    #endregion

    public Mpc4g2DualShaftRelativeProcessingBlockProtectionSection Protection =>
        GetValue<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection>(nameof(Protection));

    /// <summary>
    /// Can be null; GetChildren checks for that before adding it.
    /// </summary>
    public Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection Monitoring =>
        GetValue<Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection>(nameof(Monitoring));

    #region Public Properties

    /// <summary>
    /// No own properties, so the persisted form is whatever the dual processing block definition
    /// stores.
    /// </summary>
    public new static readonly PersistedElementDefinition<Mpc4g2DualShaftRelativeProcessingBlock>
        PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DualShaftRelativeProcessingBlock>(
                "Mpc4g2DualShaftRelativeProcessingBlock",
                new IPropertyDefinition<Mpc4g2DualShaftRelativeProcessingBlock>[0],
                Mpc4g2DualProcessingBlock.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public static new MultiChannelProcessingBlockDescriptor Descriptor =
        new MultiChannelProcessingBlockDescriptor(
            ProcessingBlocks.DualShaftRelativeProcessingBlock_Name,
            ProcessingBlockFamilies.TwoProximityProbes,
            new Uri(
                "packageref://ch.AlraBex.Lantaria.Frontend/ch.AlraBex.Lantaria.Frontend.Mpc4g2/Images/Mpc4g2DualShaftRelativeProcessingBlock_medium.png"),
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftRelativeProcessingBlock);

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;


    public override Uri Image { get; } = Descriptor.Image;

    /// <summary>
    /// Protection is dereferenced without a null check, so a protection section must exist whenever
    /// this is read; the state combines the disabled flag, both X and Y blocks and the parent.
    /// </summary>
    public override ActivationState ActivationState =>
        ConfigurationNode.DetermineActivationState(IsDisabled, Protection.XProcessingBlock, Protection.YProcessingBlock, Parent);

    #endregion
    #region Public methods

    public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
    {
        return Protection;
    }


    public override IMpc4g2MonitoringConfigurationSection GetMonitoringSection()
    {
        return Monitoring;
    }


    /// <summary>
    /// As with the collar block, the slot is ignored and a null channel returns false.
    /// </summary>
    public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
    {
        return channelToPaste?.ProcessingBlock is Mpc4g2ShaftRelativeProcessingBlock;
    }

    /// <summary>
    /// A fresh dictionary on each call maps the fixed X and Y contextual names to the protection
    /// section's two blocks.
    /// </summary>
    public override
        Dictionary<ContextualPointName, ISinglePoint>
        GetContextualNamesDictionary()
    {
        return new Dictionary<ContextualPointName, ISinglePoint>
        {
            {
                Mpc4g2ConfigurationNodeTypeProvider.XProcessingBlockContextualPointName, Protection.XProcessingBlock
            },
            {
                Mpc4g2ConfigurationNodeTypeProvider.YProcessingBlockContextualPointName, Protection.YProcessingBlock
            }
        };
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Base children come first; Protection is added unconditionally and Monitoring only when set,
    /// giving the order base, protection, monitoring.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);
        children.Add(Protection);
        if (Monitoring is not null)
            children.Add(Monitoring);
    }

    #endregion
}
