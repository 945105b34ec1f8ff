namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
/// MPC4 Expansion Single Taper PB configuration.
/// </summary>
public abstract class Mpc4g2RotorExpansionSingleTaperProcessingBlock : Mpc4g2ExpansionSingleTaperProcessingBlock
{
    /// <summary>
    /// The persistance configuration.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2RotorExpansionSingleTaperProcessingBlock> PersistanceDefinition;

    /// <summary>
    /// Descriptor.
    /// </summary>
    public static MultiChannelProcessingBlockDescriptor Descriptor;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <summary>
    /// Gets the protection section.
    /// </summary>
    public Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection Protection => this.GetValue<Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection>(nameof(this.Protection));

    /// <inheritdoc />
    public override Uri Image { get; } = Descriptor.Image;

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionSingleTaperProcessingBlock" /> class.
    /// </summary>
    /// <param name="dualChannel">The dual channel instance.</param>
    protected Mpc4g2RotorExpansionSingleTaperProcessingBlock(Mpc4g2DualChannel dualChannel)
        : base(dualChannel)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionSingleTaperProcessingBlock" /> class.
    /// </summary>
    /// <param name="id">The Id.</param>
    protected Mpc4g2RotorExpansionSingleTaperProcessingBlock(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Runs before instance initializers, so the Image initializer reads a Descriptor that has
    /// already been set.
    /// </summary>
    static Mpc4g2RotorExpansionSingleTaperProcessingBlock()
    {
        // Adds no columns of its own, so storage is inherited from the single-taper base
        // definition.
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2RotorExpansionSingleTaperProcessingBlock>("MPC4G2_ROTOR_EXPANSION_SINGLE_TAPER_PB", [], Mpc4g2ExpansionSingleTaperProcessingBlock.PersistanceDefinition);

        // Uses the two-proximity-probe family with a multi-channel descriptor. Unlike the
        // single-channel blocks, it takes no coupling argument, and no Coupling override is
        // declared here.
        Descriptor = new MultiChannelProcessingBlockDescriptor(
            ProcessingBlocks.RotorExpansionSingleTaperProcessingBlock_Name,
            ProcessingBlockFamilies.TwoProximityProbes,
            new Uri("Format:Lantaria:Configuration:Proximitor:ProcessingBlock;component/Images/ProximitorSingleTaper.png"),
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionSingleTaperProcessingBlock);
    }
}
