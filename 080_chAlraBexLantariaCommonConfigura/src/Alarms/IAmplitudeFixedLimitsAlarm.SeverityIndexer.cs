namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    public partial interface IAmplitudeFixedLimitsAlarm
    {
        IFixedLimitsAlarmLimit this[SeverityLevel severity] { get; }
    }
}
