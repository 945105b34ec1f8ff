/*
 * Represents a single limit belonging to an Mpc4g2FixedLimitsAlarm, and registers for persistence
 * as a derivation of the generic fixed-limits limit. It stores neither its activity nor its
 * severity; it reads both from the owning alarm, which it resolves through its parent. The limit's
 * EntityLimitType serves as its index into that alarm.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public class Mpc4g2FixedLimitsAlarmLimit : FixedLimitsAlarmLimit
{
    #region Public fields

    public static readonly PersistedElementDefinition<Mpc4g2FixedLimitsAlarmLimit> PersistanceDefinition = new(
        nameof(Mpc4g2FixedLimitsAlarmLimit),
        [],
        () => new Mpc4g2FixedLimitsAlarmLimit(),
        FixedLimitsAlarmLimit.PersistanceDefinition
      );

    public static readonly TimeSpan MaxTimeDelay = TimeSpan.FromSeconds(300D);

    #endregion

    #region Internal properties

    internal byte AlarmIndex =>
        (byte)EntityLimitType;

    #endregion

    #region Public and override properties

    public override TimeSpan TimeDelayMaxValue =>
        MaxTimeDelay;

    [DependsOnProperty(
        nameof(ConfigurationNodeBase.Parent)
      )]
    public Mpc4g2FixedLimitsAlarm Alarm =>
        GetValue<Mpc4g2FixedLimitsAlarm>();

    public override IElementDefinition ElementDefinition =>
        PersistanceDefinition;

    /// <summary>
    /// A disabled limit is never active; otherwise it follows the owning alarm's state.
    /// </summary>
    public override bool IsActive =>
        !IsDisabled && Alarm.IsActive;

    /// <summary>
    /// Severity lookup needs a resolvable parent alarm, because Alarm is dereferenced without a
    /// check.
    /// </summary>
    public override SeverityLevel SeverityLevel =>
        Alarm.GetSeverityLevel((int)EntityLimitType);

    #endregion

    #region Construction and initialization

    /// <summary>
    /// The persistence factory calls this parameterless form when it recreates a stored limit.
    /// </summary>
    internal Mpc4g2FixedLimitsAlarmLimit()
    {
    }

    internal Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit entityLimitType)
      : base(entityLimitType)
    {
    }

    #endregion
}
