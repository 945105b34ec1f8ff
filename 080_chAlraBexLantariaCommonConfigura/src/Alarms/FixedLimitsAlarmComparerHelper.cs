/*
 * Decides whether two fixed-limit alarms are similar in one of two ways. IsSimilar requires equal
 * region sequences and the same limits regardless of order, plus matching preferred rectifiers.
 * IsSimilarFsd instead compares each limit as a fraction of its static data entity's full display
 * range, so alarms on entities with different ranges can still match.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
	public static class FixedLimitsAlarmComparerHelper
	{
		public static bool IsSimilar(IFixedLimitsAlarm alarmA, IFixedLimitsAlarm alarmB)
		{
			if (alarmB.Regions.SequenceEqual(alarmA.Regions))
			{
				// Sorting both sides by Value makes the limit order irrelevant; the sorted
				// elements are then compared with their own equality.
				if (alarmB.Limits.OrderBy(l => l.Value).SequenceEqual(alarmA.Limits.OrderBy(l => l.Value)))
				{
					// Both rectifiers null counts as similar; exactly one null does not.
					if (alarmB.DataEntity.PreferredRectifier == null || alarmA.DataEntity.PreferredRectifier == null)
					{
						return alarmB.DataEntity.PreferredRectifier == null && alarmA.DataEntity.PreferredRectifier == null;
					}
					else
					{
						return alarmB.DataEntity.PreferredRectifier.Equals(alarmA.DataEntity.PreferredRectifier);
					}
				}
			}

			return false;
		}

		public static bool IsSimilarFsd(IFixedLimitsAlarm alarmA, IFixedLimitsAlarm alarmB)
		{
			// Either data entity not being static makes the alarms dissimilar, because the display
			// range is needed.
			var dataEntityA = alarmA.DataEntity as IStaticDataEntity;
			var dataEntityB = alarmB.DataEntity as IStaticDataEntity;

			if (dataEntityB == null || dataEntityA == null)
			{
				return false;
			}

			if (alarmB.Regions.Count() != alarmA.Regions.Count() || alarmB.Limits.Count() != alarmA.Limits.Count())
			{
				return false;
			}

			if (!alarmB.Regions.SequenceEqual(alarmA.Regions))
			{
				return false;
			}

			var minValueA = dataEntityA.MinFullDisplayValue.ConvertToReference().Value;
			var maxValueA = dataEntityA.MaxFullDisplayValue.ConvertToReference().Value;
			var minValueB = dataEntityB.MinFullDisplayValue.ConvertToReference().Value;
			var maxValueB = dataEntityB.MaxFullDisplayValue.ConvertToReference().Value;

			// Limits are paired by index, unsorted. Example: range 0–200 with limit 50 gives 0.25,
			// and range 0–100 with limit 25 also gives 0.25, so they match. With zero or one limit
			// the loop never runs and the result is true.
			for (var i = 0; i < alarmB.Limits.Count() - 1; i++)
			{
				var limitA = alarmA.Limits[i].ConvertToReference().Value;
				var nextLimitA = alarmA.Limits[i + 1].ConvertToReference().Value;
				var percentA = (limitA - minValueA) / (maxValueA - minValueA);
				var nextPercentA = (nextLimitA - minValueA) / (maxValueA - minValueA);

				var limitB = alarmB.Limits[i].ConvertToReference().Value;
				var nextLimitB = alarmB.Limits[i + 1].ConvertToReference().Value;
				var percentB = (limitB - minValueB) / (maxValueB - minValueB);
				var nextPercentB = (nextLimitB - minValueB) / (maxValueB - minValueB);

				if (!percentA.AlmostEquals(percentB) || !nextPercentA.AlmostEquals(nextPercentB))
				{
					return false;
				}
			}

			return true;
		}
	}
}
