namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
/// MPC4 Rotor Expansion Pendulum PB configuration.
/// </summary>
public abstract class Mpc4g2RotorExpansionPendulumProcessingBlock : Mpc4g2ExpansionPendulumProcessingBlockBase
{
    /// <summary>
    /// The persistance configuration.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2RotorExpansionPendulumProcessingBlock> PersistanceDefinition;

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
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionPendulumProcessingBlock" /> class.
    /// </summary>
    protected Mpc4g2RotorExpansionPendulumProcessingBlock()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionPendulumProcessingBlock" /> class.
    /// </summary>
    /// <param name="id">The Id.</param>
    protected Mpc4g2RotorExpansionPendulumProcessingBlock(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// PersistanceDefinition and Descriptor are set here in the static constructor, which runs
    /// before the instance initializers for Image and Coupling read Descriptor. If Descriptor were
    /// left null, creating an instance would throw.
    /// </summary>
    static Mpc4g2RotorExpansionPendulumProcessingBlock()
    {
        // Adds no columns of its own, so everything persisted comes from the pendulum base
        // definition.
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2RotorExpansionPendulumProcessingBlock>("MPC4G2_ROTOR_EXPANSION_PENDULUM_PB", [], Mpc4g2ExpansionPendulumProcessingBlockBase.PersistanceDefinition);

        // Single proximity probe, DC-coupled. The node type links this block to its configuration
        // tree entry.
        Descriptor = new SingleChannelProcessingBlockDescriptor(
            ProcessingBlocks.RotorExpansionPendulumProcessingBlock_Name,
            ProcessingBlockFamilies.ProximityProbe,
            new Uri("Format:Lantaria:Configuration:Proximitor:ProcessingBlock;component/Images/ProximitorPendulum.png"),
            SignalCoupling.Dc,
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionPendulumProcessingBlock,
            true);
    }
}
