/*
 * Rejects adaptive monitoring limits in which two entries share an upper limit, two entries share
 * a lower limit, or any single entry has equal lower and upper limits. An empty collection passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Validators
{
    public class AdaptiveMonitoringOverlappingLimitValidator : ConfigurationValidatorBase<DmsXtranFixedLimitsAlarmBase, IEnumerable<DmsXtranAdaptiveMonitoringLimit>>
    {
        public override bool IsValid(DmsXtranFixedLimitsAlarmBase validable,
            Func<DmsXtranFixedLimitsAlarmBase, IEnumerable<DmsXtranAdaptiveMonitoringLimit>> propertyGetter,
            Common.Configuration.Validation.IConfigurationValidationSession validationSession)
        {
            var drivingLimits = propertyGetter(validable);

            // Each later test runs only if the earlier ones passed. Example: ranges 0–10 and 0–20
            // share the lower limit 0 and fail at the second test. A range 5–5 fails at the third.
            bool result = !drivingLimits.GroupBy(n => n.UpperLimit).Any(x => x.Count() > 1);
            if(result)
            {
                result = !drivingLimits.GroupBy(n => n.LowerLimit).Any(x => x.Count() > 1);
            }
            if(result)
            {
                foreach (DmsXtranAdaptiveMonitoringLimit node in drivingLimits)
                {
                    if (node.LowerLimit == node.UpperLimit)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
