/*
 * Specializes the fixed-limits alarm for the frequency dimension. It binds the frequency event
 * definition, reports its own configuration node type, and registers a persistence definition
 * derived from the base alarm's. The value it monitors is the entity's frequency scalar component,
 * looked up again on each access.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public class Mpc4g2FrequencyFixedLimitsAlarm : Mpc4g2FixedLimitsAlarm
{
    #region Public fields
    public static readonly PersistedElementDefinition<Mpc4g2FrequencyFixedLimitsAlarm> PersistanceDefinition = new(
       nameof(Mpc4g2FrequencyFixedLimitsAlarm),
       [],
       (id) => new Mpc4g2FrequencyFixedLimitsAlarm(id),
       Mpc4g2FixedLimitsAlarm.PersistanceDefinition
     );

    #endregion

    #region Protected properties

    protected override ConfigurationNodeType NodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FrequencyFixedLimitAlarm;

    #endregion

    #region Public and override properties

    public override IElementDefinition ElementDefinition =>
        PersistanceDefinition;

    /// <summary>
    /// If the entity has no frequency component, this getter throws NotSupportedException rather
    /// than returning null.
    /// </summary>
    public override Mpc4g2ScalarComponent ScalarComponent =>
        Entity.TryGetScalarComponent(Common.Configuration.DataEntities.ScalarComponentDimension.Frequency, out var scalarComponent)
            ? scalarComponent
            : throw new NotSupportedException();
    #endregion

    #region Construction and initialization

    public Mpc4g2FrequencyFixedLimitsAlarm()
        : base(Mpc4g2EventDefinitionsProvider.FrequencyFixedLimitAlarm)
    {
    }

    /// <summary>
    /// The persistence factory uses this overload, so a reloaded alarm keeps its stored id.
    /// </summary>
    public Mpc4g2FrequencyFixedLimitsAlarm(Guid id)
        : base(id, Mpc4g2EventDefinitionsProvider.FrequencyFixedLimitAlarm)
    {
    }

    #endregion
}
