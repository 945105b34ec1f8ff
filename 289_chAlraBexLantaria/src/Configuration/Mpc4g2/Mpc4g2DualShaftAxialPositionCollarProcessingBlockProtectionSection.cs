using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Collar-specific protection section; it differs from its base only in the persisted element name
/// and the configuration node type it reports.
/// </summary>
public abstract class
    Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection : Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase
{
    #region Constructors

    protected Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection() { }


    protected Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection(Guid id) : base(id) { }


    #endregion

    #region Public Properties

    /// <summary>
    /// No own properties, so VotingLogic and SignalInverted are persisted by the base definition
    /// this chains to.
    /// </summary>
    public new static readonly PersistedElementDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection>
        PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection>(
                "Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection>[0], // Elements of this class
                (IPersistedElementDefinition)Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase
                    .PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    protected override ConfigurationNodeType NodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection;

    #endregion
}
