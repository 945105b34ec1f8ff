/*
 * Evaluator for hydro fixed-limit alarms. All evaluation lives in the base class, and this type
 * only supplies the unit the configured limits are written in.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
    public class HydroFixedLimitAlarmEvaluator : HydroFixedLimitAlarmEvaluatorBase<HydroFixedLimitAlarm>
    {
        /// <summary>
        /// Read from the base constructor before this class's constructor body runs, so it may rely
        /// only on Alarm.
        /// </summary>
        protected override Unit LimitsUnit
        {
            get
            {
                return Alarm.LimitsUnit;
            }
        }

        public HydroFixedLimitAlarmEvaluator(HydroFixedLimitAlarm alarm)
            : base(alarm)
        {
        }
    }
}
