/*
 * Describes a single-channel, DC-coupled quasi-static rotor position collar processing block. A
 * persistence definition and a descriptor supply its table name, display name, probe family, image
 * and node type. Each instance copies Image and Coupling from Descriptor when it is constructed.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public abstract class Mpc4g2RotorPositionCollarProcessingBlock : Mpc4g2QuasiStaticProcessingBlock
{
    /// <summary>
    /// The persistance configuration.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2RotorPositionCollarProcessingBlock> PersistanceDefinition;

    /// <summary>
    /// Descriptor.
    /// </summary>
    public static SingleChannelProcessingBlockDescriptor Descriptor;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <inheritdoc />
    public override Uri Image { get; } = Descriptor.Image;

    /// <inheritdoc />
    public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorPositionCollarProcessingBlock" /> class.
    /// </summary>
    protected Mpc4g2RotorPositionCollarProcessingBlock()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorPositionCollarProcessingBlock" /> class.
    /// </summary>
    /// <param name="id">The Id.</param>
    protected Mpc4g2RotorPositionCollarProcessingBlock(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// The runtime runs this once, before the first instance is created, so Descriptor is already
    /// set when the instance property initializers read it.
    /// </summary>
    static Mpc4g2RotorPositionCollarProcessingBlock()
    {
        // The empty property list adds no columns of its own; every persisted value comes from the
        // chained quasi-static definition.
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2RotorPositionCollarProcessingBlock>("MPC4G2_PuriM_ROTOR_POS_COLLAR_PB", [], Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);

        // All instances share this descriptor through the static field, including its fixed DC
        // coupling.
        Descriptor = new SingleChannelProcessingBlockDescriptor(
            ProcessingBlocks.RotorPositionCollarProcessingBlock_Name,
            ProcessingBlockFamilies.ProximityProbe,
            new Uri("Format:Lantaria:Configuration:Proximitor:ProcessingBlock;component/Images/ProximitorPositionCollar.png"),
            SignalCoupling.Dc,
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorPositionCollarProcessingBlock,
            true);
    }
}
