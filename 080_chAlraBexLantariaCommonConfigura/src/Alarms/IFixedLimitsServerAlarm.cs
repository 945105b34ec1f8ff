using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    public interface IFixedLimitsServerAlarm : IAlarm
    {
        RegionCollection Regions { get; }

        LimitCollection Limits { get; }

        IAlarmsOwner Owner { get; }
    }
}
