/*
 * Maps a static data item's amplitude to a severity level using an alarm's fixed limits and the
 * severity regions between them. The constructor converts every limit into the unit and rectifier
 * of the measured data. It then classifies the limit sequence as ascending, descending or
 * unordered, and precomputes the severity used when a value sits exactly on a limit.
 * EvaluateSeverity then dispatches on that classification. All state is built once in the
 * constructor and only read afterwards.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
    internal class FixedLimitsAlarmEvaluator : IAlarmEvaluator
    {
        // Do not replace with a tuple list. This will boost the memory consumption of an LANTARIA UUT considerably,
        // as there exist thousands of alarms which all need an evaluator
        private readonly FixedLimitsServerAlarm m_alarm;
        /// <summary>
        /// Limits already converted to the measured unit and rectifier, so each evaluation compares
        /// raw amplitudes directly.
        /// </summary>
        private readonly float[] m_limits;
        /// <summary>
        /// Region severities, with region i lying before limit i. There must be at least one more
        /// region than limits, or the on-limit loop indexes past the end.
        /// </summary>
        private readonly SeverityLevel[] m_severities;
        /// <summary>
        /// For each limit, the higher of the two regions it separates.
        /// </summary>
        private readonly SeverityLevel[] m_onLimitSeverities;
        private readonly LimitsOrder m_limitsOrder;

        public FixedLimitsAlarmEvaluator(FixedLimitsServerAlarm alarm)
        {
            if (alarm == null)
            {
                throw new ArgumentNullException(nameof(alarm));
            }

            m_alarm = alarm;

            // ToArray yields a separate array, so the adjustment below does not alter the alarm's
            // own regions.
            m_severities = m_alarm.Regions.ToArray();
            m_limits = m_alarm.Limits.Select(GetMeasuredValue).ToArray();
            m_limitsOrder = DetermineOrder(m_limits);
            // With unordered limits, the first and last regions meet across the wrap-around pair
            // (last limit back to the first), so both take the higher of the two.
            if (m_limitsOrder == LimitsOrder.NotOrdered &&
                m_severities.Length > 1)
            {
                var equalSeverityLevel = m_severities[0] > m_severities[m_severities.Length - 1]
                    ? m_severities[0]
                    : m_severities[m_severities.Length - 1];

                m_severities[0] = equalSeverityLevel;
                m_severities[m_severities.Length - 1] = equalSeverityLevel;
            }

            m_onLimitSeverities = new SeverityLevel[m_limits.Length];
            for (var i = 0; i < m_limits.Length; i++)
            {
                // For example, regions [low, mid, high] with rising severity give on-limit values
                // [mid, high] for two limits.
                m_onLimitSeverities[i] = m_severities[i] > m_severities[i + 1] ? m_severities[i] : m_severities[i + 1];
            }
        }

        public SeverityLevel EvaluateSeverity(ILantariaDataItem item)
        {
            if (item is ILantariaStaticDataItem staticValue)
            {
                return EvaluateValue(staticValue.GetAmplitude());
            }

            throw new NotSupportedException();
        }

        private SeverityLevel EvaluateValue(float value)
        {
            switch (m_limitsOrder)
            {
                case LimitsOrder.Ascending:
                    return EvaluateValueInAscendingLimitsOrder(value);
                case LimitsOrder.Descending:
                    return EvaluateValueInDescendingLimitsOrder(value);
                case LimitsOrder.NotOrdered:
                    return EvaluateValueInLimitsNotOrdered(value);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private SeverityLevel EvaluateValueInAscendingLimitsOrder(float value)
        {
            for (var i = 0; i < m_limits.Length; i++)
            {
                // Returns the first region whose limit lies above the value. With limits [10, 20],
                // value 15 passes limit 0 and returns region 1. Value 20 hits the equality branch
                // and returns the on-limit severity of limit 1.
                if (value < (m_limits[i]))
                {
                    return m_severities[i];
                }

                if (value == (m_limits[i]))
                {
                    return m_onLimitSeverities[i];
                }
            }

            // Reached for values above every limit, and also for NaN, because every comparison
            // with NaN is false.
            return m_severities[m_severities.Length - 1];
        }

        private SeverityLevel EvaluateValueInDescendingLimitsOrder(float value)
        {
            for (var i = 0; i < m_limits.Length; i++)
            {
                // Mirror of the ascending walk: with limits [20, 10], value 15 passes limit 0 and
                // returns region 1.
                if (value > m_limits[i])
                {
                    return m_severities[i];
                }

                if (value == m_limits[i])
                {
                    return m_onLimitSeverities[i];
                }
            }

            return m_severities[m_severities.Length - 1];
        }

        /// <summary>
        /// when the limits are not orders the rule are following
        /// 1 < 2 < 3 = 3 > 4 = 4 < 1 ? -> 4
        /// 1 < 2 < 3 < 4, 4 < 1 ? -> 3
        /// 1 > 2 > 3 > 4, 4 < 1 ? -> 4
        /// 1 = 2 > 3 > 4, 4 = 1 ? -> 1
        /// </summary>
        /// <param name="value">the value to evaluate</param>
        /// <returns>the highest severity encountered</returns>
        private SeverityLevel EvaluateValueInLimitsNotOrdered(float value)
        {
            SeverityLevel? finalSeverity = null;
            for (var i = 0; i < m_limits.Length; i++)
            {
                if (value == m_limits[i] && (finalSeverity == null || finalSeverity.Value < m_onLimitSeverities[i]))
                {
                    // when the value is placed exactly on a limit the higher of the two adjacent severities is used
                    finalSeverity = m_onLimitSeverities[i];
                }

                // Tests whether the value lies strictly between limit i and the next limit,
                // wrapping from the last back to the first, and keeps region i+1 if it is higher.
                // With limits [10, 30, 20] and value 25, pairs (10,30) and (30,20) both match, so
                // the higher of regions 1 and 2 wins.
                if ((finalSeverity == null || finalSeverity.Value < m_severities[i + 1])
                    && ((value > m_limits[i] && value < m_limits[(i + 1) % m_limits.Length])
                        || (value < m_limits[i] && value > m_limits[(i + 1) % m_limits.Length])))
                {
                    finalSeverity = m_severities[i + 1];
                }
            }

            // Unknown when the value is on no limit and between no adjacent pair, for example 5
            // with limits [10, 30, 20].
            return finalSeverity ?? SeverityLevel.Unknown;
        }

        private float GetMeasuredValue(float value)
        {
            // Limits are first converted to the reference unit. When the entity has two different
            // rectifiers, they are then re-expressed through PreferredRectifier.ConvertTo with the
            // measured rectifier.
            var convertedToReferenceUnit = m_alarm.LimitsUnit.ConvertToReference(value);
            if (m_alarm.DataEntity.PreferredRectifier != null 
                && m_alarm.DataEntity.MeasuredDataRectifier != null 
                && m_alarm.DataEntity.PreferredRectifier != m_alarm.DataEntity.MeasuredDataRectifier)
            {
                convertedToReferenceUnit = m_alarm.DataEntity.PreferredRectifier.ConvertTo(
                    m_alarm.DataEntity.MeasuredDataRectifier,
                    convertedToReferenceUnit);
            }

            return convertedToReferenceUnit;
        }

        private static LimitsOrder DetermineOrder(float[] limits)
        {
            LimitsOrder? order = null;

            if (limits.Length > 1)
            {
                for (var i = 1; i < limits.Length; i++)
                {
                    if (order == null)
                    {
                        // The first pair fixes the direction, and equal first limits count as
                        // descending.
                        order = limits[i] > limits[i - 1] ? LimitsOrder.Ascending : LimitsOrder.Descending;
                        continue;
                    }

                    // Later equal neighbours never break the order; only a strict reversal does,
                    // so [10, 20, 15] becomes NotOrdered.
                    if (order == LimitsOrder.Ascending && limits[i] < limits[i - 1])
                    {
                        return LimitsOrder.NotOrdered;
                    }

                    if (order == LimitsOrder.Descending && limits[i] > limits[i - 1])
                    {
                        return LimitsOrder.NotOrdered;
                    }
                }
            }

            // Zero or one limit yields Ascending.
            return order ?? LimitsOrder.Ascending;
        }

        private enum LimitsOrder
        {
            Ascending, Descending, NotOrdered
        }
    }
}
