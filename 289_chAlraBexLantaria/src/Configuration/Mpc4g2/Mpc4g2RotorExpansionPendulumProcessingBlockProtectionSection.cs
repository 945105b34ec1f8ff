namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
/// MPC4 Rotor Expansion Pendulum PB configuration.
/// </summary>
public abstract class Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection : Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase
{
    /// <summary>
    /// The persistance configuration.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection> PersistanceDefinition;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection;

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection" /> class.
    /// </summary>
    protected Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection" /> class.
    /// </summary>
    /// <param name="id">The Id.</param>
    protected Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Adds no columns of its own. The table name is abbreviated, unlike the processing block's
    /// table name.
    /// </summary>
    static Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection()
    {
        // Persistence is chained to the pendulum protection section base, so all stored values
        // belong to that base.
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection>("MPC4G2_ROTOR_EXPANSION_PEN_PB_PS", [], Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase.PersistanceDefinition);
    }
}
