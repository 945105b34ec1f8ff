/*
 * Static data entity that also owns alarm state entities and exposes a settable amplitude
 * fixed-limits alarm.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IAlarmStaticDataEntity : IStaticDataEntity, IAlarmStateEntityOwner
{
    IAmplitudeFixedLimitsAlarm AmplitudeFixedLimitsAlarm { get; set; }
}
