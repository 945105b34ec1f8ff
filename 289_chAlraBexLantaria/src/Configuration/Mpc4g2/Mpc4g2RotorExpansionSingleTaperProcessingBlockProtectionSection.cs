using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;

using ch.AlraBex.Lantaria.Common.Configuration;


/// <summary>
/// MPC4 Expansion Single Taper PB Protection Section configuration.
/// </summary>
public abstract class Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection : Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection
{
    /// <summary>
    /// The persistance configuration.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection> PersistanceDefinition;

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection" /> class.
    /// </summary>
    /// <param name="processingBlock">The processing block.</param>
    protected Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection(Mpc4g2RotorExpansionSingleTaperProcessingBlock processingBlock)
        : base(processingBlock)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    protected Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Static constructor only builds the persistence chain. There is no descriptor here.
    /// </summary>
    static Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection()
    {
        // Adds no columns of its own and chains to the single-taper protection section's
        // definition.
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection>("MPC4G2_ROTOR_EXP_SINGLE_TAPER_PB_PS", [], Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
    }
}
