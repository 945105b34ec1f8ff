using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

/// <summary>
/// Limit of one fixed-limits alarm; activity and severity come from the owning alarm, so a limit
/// never reports active while its alarm is inactive.
/// </summary>
public class XmxFixedLimitsAlarmLimit : FixedLimitsAlarmLimit
{
    #region Public fields

    public static readonly PersistedElementDefinition<XmxFixedLimitsAlarmLimit> PersistanceDefinition = new(
        nameof(XmxFixedLimitsAlarmLimit),
        [],
        () => new XmxFixedLimitsAlarmLimit(),
        FixedLimitsAlarmLimit.PersistanceDefinition
      );

    /// <summary>
    /// Upper bound for the limit's time delay, 300 seconds (five minutes).
    /// </summary>
    public static readonly TimeSpan MaxTimeDelay = TimeSpan.FromSeconds(300D);

    #endregion

    #region Internal properties

    /// <summary>
    /// Limit type narrowed to a byte; only meaningful while the enum values fit in 0 to 255.
    /// </summary>
    internal byte AlarmIndex =>
        (byte)EntityLimitType;

    #endregion

    #region Public and override properties

    public override TimeSpan TimeDelayMaxValue =>
        MaxTimeDelay;

    [DependsOnProperty(
        nameof(ConfigurationNodeBase.Parent)
      )]
    public XmxFixedLimitsAlarm Alarm =>
        GetValue<XmxFixedLimitsAlarm>();

    public override IElementDefinition ElementDefinition =>
        PersistanceDefinition;

    /// <summary>
    /// Active only when this limit is enabled and its parent alarm is active.
    /// </summary>
    public override bool IsActive =>
        !IsDisabled && Alarm.IsActive;

    /// <summary>
    /// Severity is looked up on the alarm by the limit type's integer value, so each limit type
    /// maps to its own severity slot.
    /// </summary>
    public override SeverityLevel SeverityLevel =>
        Alarm.GetSeverityLevel((int)EntityLimitType);

    #endregion

    #region Construction and initialization

    internal XmxFixedLimitsAlarmLimit()
    {
    }

    internal XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit entityLimitType)
      : base(entityLimitType)
    {
    }

    #endregion
}
