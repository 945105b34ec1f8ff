/*
 * Chooses the evaluator by the alarm's concrete type. Hydro fixed-limit and pole-gap-group
 * fixed-limit alarms each get their own evaluator, and any other alarm, including null, throws
 * NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
    public class HydroFixedLimitAlarmEvaluatorFactory
    {
        public static IHydroFixedLimitAlarmEvaluator Create(IFixedLimitsAlarm alarm)
        {
            if (alarm is Configuration.Hydro.HydroFixedLimitAlarm)
            {
                return new HydroFixedLimitAlarmEvaluator((Configuration.Hydro.HydroFixedLimitAlarm)alarm);
            }

            if (alarm is Configuration.Hydro.HydroPoleGapGroupFixedLimitAlarm)
            {
                return new HydroPoleGapGroupFixedLimitAlarmEvaluator((Configuration.Hydro.HydroPoleGapGroupFixedLimitAlarm)alarm);
            }

            throw new NotSupportedException();
        }
    }
}
