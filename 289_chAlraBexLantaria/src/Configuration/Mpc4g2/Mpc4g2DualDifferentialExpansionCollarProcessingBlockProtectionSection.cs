/*
 * Declares the abstract protection section of the differential-expansion collar block. It adds
 * only its own persistence definition and configuration node type, and inherits ExpansionRange and
 * the initial-gap seeding from the expansion-collar section base. One constructor hands the owning
 * block to the base; the other creates the section from a Guid.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Deriving from the shared expansion-collar base is what gives this section its expansion range
/// and its nominal-gap logic.
/// </summary>
public abstract class Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection
    : Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase
{
    #region public fields

    /// <summary>
    /// The property list is empty and chains to the base section's definition, so this type
    /// persists nothing beyond what its ancestors define.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection>
        PersistanceDefinition = new(nameof(Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection),
            new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection>[]
            {
            }, Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase.PersistanceDefinition);

    #endregion

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider
        .Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection;

    #region protected constructor

    /// <summary>
    ///     Initializes a new instance of the <see cref="Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection" /> class.
    /// </summary>
    protected Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection(
        Mpc4g2DualDifferentialExpansionCollarProcessingBlock processingBlock) : base(processingBlock)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the
    ///     <see cref="Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection" /> class.
    /// </summary>
    protected Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection(Guid id) : base(id)
    {
    }

    #endregion
}
