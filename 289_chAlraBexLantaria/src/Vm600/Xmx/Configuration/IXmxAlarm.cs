/*
 * Ties an alarm to an Xmx static data entity and scalar component, and reports whether a given
 * boolean limit is disabled.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public interface IXmxAlarm : IAlarm
    {
        IXmxStaticDataEntity DataEntity { get; }

        XmxScalarComponent ScalarComponent { get; }

        bool IsLimitDisabled(AlarmBooleanEntityLimit limit);
    }
}
