namespace ch.AlraBex.Lantaria.Demodulation.Configuration;

using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

/// <summary>
/// <see cref="IDemodulationConditionIndicatorDataEntity"/> for crest factor
/// </summary>
public class DemodulationCrestFactorDataEntity
    : DemodulationScalarDataEntity, IDemodulationConditionIndicatorDataEntity
{
    #region Public Fields

    /// <summary>
    /// Defines how to persist a <see cref="DemodulationCrestFactorDataEntity"/>.
    /// </summary>
    public static readonly PersistedElementDefinition<DemodulationCrestFactorDataEntity> PersistanceDefinition = new(
        nameof(DemodulationCrestFactorDataEntity),
        new IPropertyDefinition<DemodulationCrestFactorDataEntity>[0],
        id => new DemodulationCrestFactorDataEntity(id),
        DemodulationScalarDataEntity.PersistanceDefinition);

    #endregion

    #region Protected Properties

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationCrestFactorDataEntity;

    #endregion

    #region Public Properties

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override Rectifier MeasuredDataRectifier => null;

    /// <inheritdoc />
    public override PhysicalQuantity PhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Ratio;

    /// <inheritdoc />
    public override PhysicalValue DefaultMinFullDisplayValue => new PhysicalValue(1, SystemUnitsProvider.Units.NoUnit, true);

    /// <inheritdoc />
    public override PhysicalValue DefaultMaxFullDisplayValue => new PhysicalValue(100, SystemUnitsProvider.Units.NoUnit, true);

    #endregion

    #region Construction

    /// <summary>
    /// Creates a <see cref="DemodulationCrestFactorDataEntity"/>.
    /// </summary>
    public DemodulationCrestFactorDataEntity()
    {
    }

    /// <summary>
    /// Creates a <see cref="DemodulationCrestFactorDataEntity"/>.
    /// </summary>
    /// <param name="id">The unique identifer.</param>
    private DemodulationCrestFactorDataEntity(Guid id) : base(id)
    {
    }

    #endregion
}
