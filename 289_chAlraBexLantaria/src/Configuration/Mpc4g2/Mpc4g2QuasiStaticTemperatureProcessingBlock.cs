/*
 * Describes a temperature processing block by pairing an empty persistence element "TemperaturePB"
 * with a shared static descriptor. Image and Coupling are copied from that descriptor when each
 * instance is constructed, while ProcessingBlockDescriptor reads the static field on each access.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Describes a processing block dedicated to Temperature measurements
/// </summary>
public abstract class Mpc4g2QuasiStaticTemperatureProcessingBlock : Mpc4g2QuasiStaticProcessingBlock
{
    /// <summary>
    /// The persistance definition of temperature processing block.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticTemperatureProcessingBlock> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2QuasiStaticTemperatureProcessingBlock>("TemperaturePB",
            new IPropertyDefinition<Mpc4g2QuasiStaticTemperatureProcessingBlock>[] { },
            Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Bundles the localized display name, the TemperatureSensor family, the image resource, DC
    /// coupling and the node type. It is assigned once in the static initializer, before the
    /// instance property initializers below read it.
    /// </summary>
    public static SingleChannelProcessingBlockDescriptor Descriptor = new(
        Localization.Packages.Vm600.ProcessingBlocks.QuasiStaticTemperatureProcessingBlock_Name,
        ProcessingBlockFamilies.TemperatureSensor, new Uri("pack://application:,,,/Resources/Temp.png"),
        Common.Configuration.SignalCoupling.Dc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticTemperatureProcessingBlock);

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <inheritdoc />
    public override Uri Image { get; } = Descriptor.Image;

    /// <inheritdoc />
    public override Common.Configuration.SignalCoupling Coupling { get; } = Descriptor.Coupling;

    /// <summary>
    /// Adds no setup of its own; the base class constructor does all initialization.
    /// </summary>
    protected Mpc4g2QuasiStaticTemperatureProcessingBlock()
    {
    }

    /// <summary>
    /// Passes the given id straight to the base class so an existing block keeps its identity.
    /// </summary>
    protected Mpc4g2QuasiStaticTemperatureProcessingBlock(Guid id)
        : base(id)
    {
    }
}
