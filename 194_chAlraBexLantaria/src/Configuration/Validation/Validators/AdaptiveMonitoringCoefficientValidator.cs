/*
 * Rejects adaptive monitoring limits in which two different entries share the same coefficient and
 * meet end to end, with one entry's upper limit equal to the other's lower limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Validators
{
    public class AdaptiveMonitoringCoefficientValidator : ConfigurationValidatorBase<DmsXtranFixedLimitsAlarmBase, IEnumerable<DmsXtranAdaptiveMonitoringLimit>>
    {
        public override bool IsValid(DmsXtranFixedLimitsAlarmBase validable,
            Func<DmsXtranFixedLimitsAlarmBase, IEnumerable<DmsXtranAdaptiveMonitoringLimit>> propertyGetter,
            Common.Configuration.Validation.IConfigurationValidationSession validationSession)
        {
            // Empty and single-entry collections stay valid, because they can hold no such pair.
            bool result = true;

            var drivingLimits = propertyGetter(validable);

            // Grouping by coefficient is a quick precheck: the pairwise scan runs only when some
            // coefficient occurs more than once. Example: ranges 0–10 and 10–20 that both have
            // coefficient 2 form a group of two, and the scan finds 10 equal to 10 and fails. With
            // coefficients 2 and 3, no group repeats and the result is true at once.
            if(drivingLimits.GroupBy(n => n.Coefficient).Any(x => x.Count() > 1))
            {
                foreach (DmsXtranAdaptiveMonitoringLimit node in drivingLimits)
                {
                    foreach (DmsXtranAdaptiveMonitoringLimit innerNode in drivingLimits)
                    {
                        // Direct comparison due to identity nature
                        if (!node.Equals(innerNode))
                        {
                            if (node.Coefficient.Equals(innerNode.Coefficient))
                            {
                                if (node.UpperLimit.Equals(innerNode.LowerLimit) || node.LowerLimit.Equals(innerNode.UpperLimit))
                                {
                                    result = false;
                                    // This break leaves only the inner loop; the check below ends
                                    // the outer one.
                                    break;
                                }
                            }
                        }
                    }

                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }
    }
}
