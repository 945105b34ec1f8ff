/*
 * Turns a fixed-limits alarm into value bands for plotting, and checks whether several such alarms
 * match. GetAlarmRegionsForFixedLimitAlarm walks the alarm's regions in order and bounds each one
 * by the limits below and above it. Each limit is converted into the caller's unit, also using the
 * rectifiers when both sides define one, and in FSD mode it is rescaled against the value
 * dimension's full display range. AreAlarmsEqual picks one of two private comparers by value mode;
 * they delegate to the alarm's own similarity checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class FixedLimitsAlarmHelper
    {
        /// <summary>
        /// Region i spans from limit i-1 to limit i; the first band is open below and the last is
        /// open above. For example, limits 10 and 20 with three regions give (-inf, 10), (10, 20)
        /// and (20, +inf), one band per region, in region order.
        /// </summary>
        public static IEnumerable<FixedLimitAlarmRegionInfo> GetAlarmRegionsForFixedLimitAlarm(IFixedLimitsAlarm alarm,
                                                                                               Unit unit,
                                                                                               ValueMode valueMode,
                                                                                               IValueDimension valueDimension)
        {
            // An alarm with no limits and a single region becomes one band covering the whole
            // axis, so the loop below, which indexes Limits, is not reached for it.
            if (!alarm.Limits.Any() && alarm.Regions.Count() == 1)
            {
                FixedLimitAlarmRegionInfo fixedLimit = new FixedLimitAlarmRegionInfo(SeverityLevel.Unknown, alarm.Regions[0])
                {
                    Range =
                    {
                        Min = Single.NegativeInfinity,
                        Max = Single.PositiveInfinity
                    }
                };
                return new[] { fixedLimit };
            }

            List<FixedLimitAlarmRegionInfo> alarmRegions = new List<FixedLimitAlarmRegionInfo>();

            // The full display range is brought into the reference unit once, because every FSD
            // rescaling below takes these two reference-unit bounds.
            Rectifier rectifier = valueDimension.Rectifier;
            float fullDisplayRangeMin = valueDimension.Unit.ConvertToReference(valueDimension.FullDisplayRange.Min);
            float fullDisplayRangeMax = valueDimension.Unit.ConvertToReference(valueDimension.FullDisplayRange.Max);

            for (int i = 0;  i < alarm.Regions.Length; i++)
            {
                FixedLimitAlarmRegionInfo fixedLimit;

                if (i == 0)
                {
                    // The lowest band keeps SeverityLevel.Unknown and its lower bound stays at
                    // negative infinity; only its upper bound comes from the first limit.
                    fixedLimit = new FixedLimitAlarmRegionInfo(SeverityLevel.Unknown, alarm.Regions[i])
                    {
                        Range =
                        {
                            Min = Single.NegativeInfinity,
                            Max = (rectifier == null || alarm.DataEntity.PreferredRectifier == null)
                                      ? alarm.Limits[i].ConvertTo(unit).Value
                                      : alarm.Limits[i].ConvertTo(unit, alarm.DataEntity.PreferredRectifier, rectifier).Value
                        }
                    };

                    // In FSD mode the converted limit is mapped to the reference unit and rescaled
                    // against the full display range, so the band matches FSD-plotted data.
                    if (valueMode == ValueMode.Fsd)
                    {
                        float currentFullScaleRange = valueDimension.Unit.ConvertToReference(fixedLimit.Range.Max);
                        fixedLimit.Range.Max = SeriesHelper.ComputeFsdValue(currentFullScaleRange, fullDisplayRangeMin, fullDisplayRangeMax);
                    }
                }
                else
                {
                    // Higher bands take as first argument the greater of the previous and current
                    // region by CompareTo, or the previous one when the current is not greater;
                    // the lower bound is the limit just below this region.
                    fixedLimit = new FixedLimitAlarmRegionInfo((alarm.Regions[i - 1].CompareTo(alarm.Regions[i]) < 0) ?  alarm.Regions[i] : alarm.Regions[i - 1], alarm.Regions[i])
                    {
                        Range =
                        {
                            Min = (rectifier == null || alarm.DataEntity.PreferredRectifier == null)
                                      ? alarm.Limits[i - 1].ConvertTo(unit).Value
                                      : alarm.Limits[i - 1].ConvertTo(unit, alarm.DataEntity.PreferredRectifier, rectifier).Value
                        }
                    };

                    if (valueMode == ValueMode.Fsd)
                    {
                        float currentFullScaleRange = valueDimension.Unit.ConvertToReference(fixedLimit.Range.Min);
                        fixedLimit.Range.Min = SeriesHelper.ComputeFsdValue(currentFullScaleRange, fullDisplayRangeMin, fullDisplayRangeMax);
                    }

                    // Test the last alarm
                    if (i == alarm.Limits.Length)
                    {
                        // When i equals the limit count, no limit lies above this region, so the
                        // top band stays open; otherwise limit i is converted and rescaled exactly
                        // like the lower bound.
                        fixedLimit.Range.Max = Single.PositiveInfinity;
                    }
                    else
                    {
                        fixedLimit.Range.Max = (rectifier == null || alarm.DataEntity.PreferredRectifier == null)
                                                   ? alarm.Limits[i].ConvertTo(unit).Value
                                                   : alarm.Limits[i].ConvertTo(unit, alarm.DataEntity.PreferredRectifier, rectifier).Value;

                        if (valueMode == ValueMode.Fsd)
                        {
                            float currentFullScaleRange = valueDimension.Unit.ConvertToReference(fixedLimit.Range.Max);
                            fixedLimit.Range.Max = SeriesHelper.ComputeFsdValue(currentFullScaleRange, fullDisplayRangeMin, fullDisplayRangeMax);
                        }
                    }
                }

                alarmRegions.Add(fixedLimit);
            }

            return alarmRegions;
        }

        /// <summary>
        /// Returns false for an empty sequence and true for a single alarm. With more, it returns
        /// true only when the mode's comparer collapses all alarms to one distinct entry. Any mode
        /// other than engineering units or FSD throws NotSupportedException.
        /// </summary>
        public static bool AreAlarmsEqual(IEnumerable<IFixedLimitsAlarm> alarms,
                                          ValueMode valueMode)
        {
            if (alarms == null) throw new ArgumentNullException();

            if (!alarms.Any())
            {
                return false;
            }
            if (alarms.Count() == 1)
            {
                return true;
            }

            switch (valueMode)
            {
                case ValueMode.EngineeringUnits:
                    return (alarms.Distinct(new AlarmEqualityComparer())
                                  .Count() == 1);
                case ValueMode.Fsd:
                    return (alarms.Distinct(new AlarmEsvEqualityComparer())
                                  .Count() == 1);
                default:
                    {
                        throw new NotSupportedException("This value mode is not supported :" + valueMode);
                    }
            }
        }

        /// <summary>
        /// GetHashCode returns the same value for every alarm, so Distinct places all alarms in one
        /// bucket and decides purely through Equals, that is through IsSimilar.
        /// </summary>
        private class AlarmEqualityComparer : IEqualityComparer<IFixedLimitsAlarm>
        {
            public bool Equals(IFixedLimitsAlarm x, IFixedLimitsAlarm y)
            {
                return x.IsSimilar(y);
            }

            public int GetHashCode(IFixedLimitsAlarm obj)
            {
                return 0;
            }
        }

        /// <summary>
        /// FSD counterpart of the comparer above, delegating to IsSimilarFsd with the same constant
        /// hash for the same reason.
        /// </summary>
        private class AlarmEsvEqualityComparer : IEqualityComparer<IFixedLimitsAlarm>
        {
            public bool Equals(IFixedLimitsAlarm x, IFixedLimitsAlarm y)
            {
                return x.IsSimilarFsd(y);
            }

            public int GetHashCode(IFixedLimitsAlarm obj)
            {
                return 0;
            }
        }
    }
}
