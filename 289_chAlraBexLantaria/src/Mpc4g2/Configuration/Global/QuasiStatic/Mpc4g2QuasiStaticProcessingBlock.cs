/*
 * Abstract quasi-static processing block on top of the single-channel Mpc4g2 block that adds one
 * persisted protection section. The static constructor registers its persistence definition, which
 * lists the Protection property and chains to the single processing block's definition. The
 * protection section is reachable both as a typed property and through the generic
 * GetProtectionSection and SetProtectionSection pair. It is also appended to the block's child
 * nodes. The input channel and its physical quantity are read through the block's Channel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;

public abstract class Mpc4g2QuasiStaticProcessingBlock
    : Mpc4g2SingleProcessingBlock,
      IMpc4g2AuxiliaryProcessingChannelProvider
{
    static Mpc4g2QuasiStaticProcessingBlock()
    {
        var definitionGuid = "22F4D2EC-CCA4-4d77-A320-7F4C04E06CBB";

        var properties = new IPropertyDefinition<Mpc4g2QuasiStaticProcessingBlock>[]
        {
            new ObjectDefinition<Mpc4g2QuasiStaticProcessingBlock, Mpc4g2QuasiStaticProcessingBlockProtectionSection>(
                nameof(Protection),
                processingBlock => processingBlock.Protection,
                (processingBlock, protection) => processingBlock.Protection = protection,
                true
            ),
        };

        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2QuasiStaticProcessingBlock>(
            definitionGuid,
            properties,
            Mpc4g2SingleProcessingBlock.PersistanceDefinition,
            null
        );
    }

    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticProcessingBlock> PersistanceDefinition;

    public Mpc4g2QuasiStaticProcessingBlockProtectionSection Protection
    {
        get { return GetValue<Mpc4g2QuasiStaticProcessingBlockProtectionSection>(); }
        // The setter is protected, so outside code changes the section through
        // SetProtectionSection, which checks the type.
        protected set { SetValue(value); }
    }

    public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Auto;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public PhysicalQuantity PhysicalQuantity => InputChannel?.PhysicalQuantity;

    /// <summary>
    /// Channel is cast directly to Mpc4g2SingleChannel, so any other channel type throws
    /// InvalidCastException. A null Channel gives null here, and PhysicalQuantity is then null as
    /// well.
    /// </summary>
    public override IMpc4g2InputChannel InputChannel => ((Mpc4g2SingleChannel)Channel)?.InputChannel;

    protected Mpc4g2QuasiStaticProcessingBlock() { }

    protected Mpc4g2QuasiStaticProcessingBlock(Guid id)
        : base(id) { }

    public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
    {
        return Protection;
    }

    public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
    {
        // Only the quasi-static section type is stored; any other implementation, or null, throws
        // ArgumentException and leaves Protection unchanged.
        if (protectionSection is not Mpc4g2QuasiStaticProcessingBlockProtectionSection protectionSectionToSet)
        {
            throw new ArgumentException(nameof(protectionSection));
        }

        Protection = protectionSectionToSet;
    }

    /// <summary>
    /// Protection is added after the base children, and it is added even when it is null.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);

        children.Add(Protection);
    }
}
