/*
 * Checks fixed-limit alarm limits, skipping normal-type and disabled limits. The overlap check
 * compares each remaining limit only with the one before it in the given order, so the caller's
 * ordering decides which pairs are tested.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
	public class FixedLimitsAlarmValidationHelper
	{
		public static bool ValidateFixedLimitAlarmLimitOverlapping(IEnumerable<IFixedLimitsAlarmLimit> limits)
		{
			IFixedLimitsAlarmLimit previousLimit = null;
			foreach (var limit in limits.Where(l => l.EntityLimitType != AlarmBooleanEntityLimit.NormalLimit && !l.IsDisabled))
			{
				if (previousLimit != null)
				{
					if (previousLimit.EntityLimitType == AlarmBooleanEntityLimit.InformationPlusLimit ||
						previousLimit.EntityLimitType == AlarmBooleanEntityLimit.AlertPlusLimit ||
						previousLimit.EntityLimitType == AlarmBooleanEntityLimit.DangerPlusLimit ||
						previousLimit.EntityLimitType == AlarmBooleanEntityLimit.OutOfRangePlusLimit)
					{
						// Example: a previous plus limit of 80 with hysteresis 5 requires the
						// current limit to be below 75.
						var previousLimitValue = previousLimit.Limit - previousLimit.Hysteresis;
						if (limit.Limit >= previousLimitValue)
						{
							return false;
						}
					}

					// This can also apply after the plus check above. Example: a minus limit of 10
					// with hysteresis 2 needs 12 below the previous limit.
					if (limit.EntityLimitType == AlarmBooleanEntityLimit.InformationMinusLimit ||
						limit.EntityLimitType == AlarmBooleanEntityLimit.AlertMinusLimit ||
						limit.EntityLimitType == AlarmBooleanEntityLimit.DangerMinusLimit ||
						limit.EntityLimitType == AlarmBooleanEntityLimit.OutOfRangeMinusLimit)
					{
						var previousLimitValue = previousLimit.Limit;
						if (limit.Limit + limit.Hysteresis >= previousLimitValue)
						{
							return false;
						}
					}
				}

				previousLimit = limit;
			}

			return true;
		}

		public static bool ValidateFixedLimitAlarmLimitHysteresisPositive(IEnumerable<IFixedLimitsAlarmLimit> limits)
		{
			foreach (var limit in limits.Where(l => l.EntityLimitType != AlarmBooleanEntityLimit.NormalLimit && !l.IsDisabled))
			{
				// Zero hysteresis passes; only negative values fail.
				if (limit.Hysteresis.Value < 0)
				{
					return false;
				}
			}

			return true;
		}
	}
}
