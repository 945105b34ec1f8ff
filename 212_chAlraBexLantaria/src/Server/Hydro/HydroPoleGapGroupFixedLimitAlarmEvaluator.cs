/*
 * Evaluator for pole-gap-group fixed-limit alarms. It supplies the alarm's own LimitsUnit, which
 * the base constructor uses to convert each limit.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
    public class HydroPoleGapGroupFixedLimitAlarmEvaluator : HydroFixedLimitAlarmEvaluatorBase<HydroPoleGapGroupFixedLimitAlarm>
    {
        protected override Unit LimitsUnit
        {
            get
            {
                return Alarm.LimitsUnit;
            }
        }

        public HydroPoleGapGroupFixedLimitAlarmEvaluator(HydroPoleGapGroupFixedLimitAlarm alarm)
            : base(alarm)
        {
        }
    }
}
