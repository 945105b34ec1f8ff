/*
 * Checks that the selected alarm limit stays clear of the next enabled limit, with hysteresis
 * taken into account. GetNextEnabledLimit follows DangerMinusLimit to the alarm's AlarmMinusLimit,
 * AlertMinusLimit to AlarmPlusLimit, and AlertPlusLimit to DangerPlusLimit, passing over disabled
 * entries. When there is no next limit, the check passes.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Validators
{
    public class AlarmLimitOverlappingValidator : ConfigurationValidatorBase<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmLimit>
    {
        public override bool IsValid(DmsXtranFixedLimitsAlarmBase validable,
            Func<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmLimit> propertyGetter,
            Common.Configuration.Validation.IConfigurationValidationSession validationSession)
        {
            var alarmLimit = propertyGetter(validable);

            DmsXtranFixedLimitsAlarmLimit nextLimit = GetNextEnabledLimit(alarmLimit);

            if (nextLimit == null)
            {
                return true;
            }

            // When the next limit is a plus limit, its own hysteresis is subtracted before the
            // comparison. Example: a next limit of 60 with hysteresis 5 gives 55, so a limit of 55
            // or more fails and 50 passes.
            if (nextLimit.EntityLimitType == AlarmBooleanEntityLimit.AlertPlusLimit || nextLimit.EntityLimitType == AlarmBooleanEntityLimit.AlertPlusLimit || nextLimit.EntityLimitType == AlarmBooleanEntityLimit.DangerPlusLimit)
            {
                PhysicalValue actualLimit = nextLimit.Limit - nextLimit.Hysteresis;

                if (alarmLimit.Limit >= actualLimit)
                {
                    return false;
                }
            }

            // When the checked limit is a minus limit, its own hysteresis is added instead.
            // Example: 40 with hysteresis 5 reaches 45 and fails against a next limit of 45. Both
            // tests can apply to the same pair.
            if (alarmLimit.EntityLimitType == AlarmBooleanEntityLimit.AlertMinusLimit || alarmLimit.EntityLimitType == AlarmBooleanEntityLimit.AlertMinusLimit || alarmLimit.EntityLimitType == AlarmBooleanEntityLimit.DangerMinusLimit)
            {
                PhysicalValue actualLimit = nextLimit.Limit;

                if (alarmLimit.Limit + alarmLimit.Hysteresis >= actualLimit)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A null limit, and any limit type the switch does not list (for example DangerPlusLimit),
        /// give null. If the chosen limit is disabled, the search continues from that limit's own
        /// type until it reaches an enabled limit or null.
        /// </summary>
        private static DmsXtranFixedLimitsAlarmLimit GetNextEnabledLimit(DmsXtranFixedLimitsAlarmLimit limit)
        {
            DmsXtranFixedLimitsAlarmLimit result = null;  

            if (limit != null)
            {
                switch (limit.EntityLimitType)
                {
                    case AlarmBooleanEntityLimit.DangerMinusLimit:
                        result = limit.Alarm.AlarmMinusLimit;
                        break;
                    case AlarmBooleanEntityLimit.AlertMinusLimit:
                        result = limit.Alarm.AlarmPlusLimit;
                        break;
                    case AlarmBooleanEntityLimit.AlertPlusLimit:
                        result = limit.Alarm.DangerPlusLimit;
                        break;
                }
            }

            if (result != null && result.IsDisabled)
            {
                result = GetNextEnabledLimit(result);
            }

            return result;
        }
    }
}
