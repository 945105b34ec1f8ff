/*
 * Maps an amplitude to a severity level using fixed limits. The constructor converts each
 * configured limit into the measured data's reference unit and rectifier, and reorders limits and
 * regions for one supported phase rectifier pair. It then precomputes the severity for values
 * landing exactly on a limit. Both EvaluateSeverity overloads end in the same scan, where region i
 * lies below limit i and the last region lies above every limit.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
    public abstract class HydroFixedLimitAlarmEvaluatorBase<TAlarm> : IHydroFixedLimitAlarmEvaluator, IAlarmEvaluator
        where TAlarm : class, IFixedLimitsAlarmWithUnit, ILimitRegionContainer
    {
        /// <summary>
        /// The scan in EvaluateValue expects ascending limits and exactly one more severity than
        /// limits.
        /// </summary>
        private readonly float[] m_limits;
        private readonly SeverityLevel[] m_severities;
        /// <summary>
        /// Severity for a value equal to limit i: the higher of the two regions on either side of
        /// it.
        /// </summary>
        private readonly SeverityLevel[] m_onLimitSeverities;

        protected TAlarm Alarm { get; private set; }
        protected abstract Unit LimitsUnit { get; }

        protected HydroFixedLimitAlarmEvaluatorBase(TAlarm alarm)
        {
            if (alarm == null)
            {
                throw new ArgumentNullException("alarm");
            }

            // Alarm must be set before the limits are converted, since GetMeasuredValue calls the
            // abstract LimitsUnit, whose implementations read Alarm before the subclass
            // constructor has run.
            Alarm = alarm;

            m_severities = ((ILimitRegionContainer)Alarm).Regions.ToArray();

            m_limits = ((ILimitRegionContainer)Alarm).Limits.Select(GetMeasuredValue).ToArray();

            var hydroDataEntity = Alarm.Entity;
            // Phase limits are adapted only when both rectifiers are set. A
            // lead-negative-and-positive measured rectifier paired with a lag-all-positive
            // preferred rectifier is the one accepted pairing. Any other pairing throws
            // NotSupportedException, and a missing rectifier leaves the limits as converted.
            if (hydroDataEntity.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
            {
                if (hydroDataEntity.MeasuredDataRectifier != null && hydroDataEntity.PreferredRectifier != null)
                {
                    if (hydroDataEntity.MeasuredDataRectifier.Equals(SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive) &&
                        hydroDataEntity.PreferredRectifier.Equals(SystemRectifierProvider.Phase.PhaseCosLagAllPositive))
                    {
                        AdaptLimitsAndRegionsForPhase(ref m_limits, ref m_severities);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
            }

            // Computed after the phase adaptation so it matches the final arrays. For example,
            // regions [A, B, C] ordered A < B < C give on-limit severities [B, C].
            m_onLimitSeverities = new SeverityLevel[m_limits.Length];

            for (int i = 0; i < m_limits.Length; ++i)
            {
                m_onLimitSeverities[i] = m_severities[i] > m_severities[i + 1] ? m_severities[i] : m_severities[i + 1];
            }
        }

        public SeverityLevel EvaluateSeverity(ILantariaDataItem item)
        {
            var value = item.GetAmplitude();
            return EvaluateValue(value);
        }

        /// <summary>
        /// Amplitudes are compared as given, so they must be in the reference unit and rectifier
        /// the limits were converted to.
        /// </summary>
        public SeverityLevel EvaluateSeverity(float amplitude)
        {
            var value = amplitude;
            return EvaluateValue(value);
        }

        /// <summary>
        /// Returns at the first limit the value is below or equal to. With limits [10, 20] and
        /// regions [A, B, C], 5 gives A, 10 gives B, 15 gives B, and 25 gives C. A NaN value fails
        /// every comparison against non-NaN limits and gets the last region.
        /// </summary>
        private SeverityLevel EvaluateValue(float value)
        {
            for (int i = 0; i < m_limits.Length; ++i)
            {
                if (value < m_limits[i])
                {
                    return m_severities[i];
                }
                if (value.Equals(m_limits[i]))
                {
                    return m_onLimitSeverities[i];
                }
            }
            return m_severities[m_severities.Length - 1];
        }

        private float GetMeasuredValue(float value)
        {
            // Perform here the aggregation conversion from GUI limits to configured Unit
            var limitInRefUnit = LimitsUnit.ConvertToReference(value);
            // Then convert to Rectifier
            if (Alarm.Entity.PreferredRectifier != null && Alarm.Entity.MeasuredDataRectifier != null)
            {
                // Rectifier conversion happens only when both rectifiers are set; otherwise the
                // reference-unit value is used as is.
                limitInRefUnit = Alarm.Entity.PreferredRectifier.ConvertTo(Alarm.Entity.MeasuredDataRectifier, limitInRefUnit);
            }
            return limitInRefUnit;
        }

        /// <summary>
        /// Rotates and orients phase limits so EvaluateValue can scan them in ascending order.
        /// Arrays with one limit or none are left unchanged.
        /// </summary>
        private static void AdaptLimitsAndRegionsForPhase(ref float[] limits, ref SeverityLevel[] severities)
        {
            if (limits.Length > 1)
            {
                // 1. Add 0° limit with the last severity in front
                if (severities[0] != severities[severities.Length - 1])
                {
                    // Inserting the 0 limit adds one limit and one region together, keeping one
                    // more region than limits.
                    var newLimits = limits.ToList();
                    var newSeverities = severities.ToList();
                    newLimits.Insert(0, 0);
                    newSeverities.Insert(0, severities.Last());
                    limits = newLimits.ToArray();
                    severities = newSeverities.ToArray();
                }

                // 2. Sort by limits
                int poweredSteadyLimitIndex = -1;
                // Finds the first rising pair, and the rotation starts at its upper limit. If no
                // pair rises, the index stays -1 and the rotation is skipped.
                for (int i = 1; i < limits.Length; ++i)
                {
                    if (limits[i - 1] < limits[i])
                    {
                        poweredSteadyLimitIndex = i;
                        break;
                    }
                }

                if (poweredSteadyLimitIndex >= 0)
                {
                    // Example: limits [4, 2, 6] with regions [A, B, C, D] rise at index 2. The
                    // rotation gives [6, 4, 2] and [C, A, B, C], the last being the region at that
                    // index again. Step 3 then makes them [2, 4, 6] and [C, B, A, C].
                    float[] newLimits = new float[limits.Length];
                    SeverityLevel[] newSeverities = new SeverityLevel[newLimits.Length + 1];
                    int index = 0;
                    int indexSeverities = 0;
                    for (int i = poweredSteadyLimitIndex; i < limits.Length; ++i)
                    {
                        newLimits[index] = limits[i];
                        index++;
                        newSeverities[indexSeverities] = severities[i];
                        indexSeverities++;
                    }

                    for (int i = 0; i < poweredSteadyLimitIndex; ++i)
                    {
                        newLimits[index] = limits[i];
                        index++;
                        newSeverities[indexSeverities] = severities[i];
                        indexSeverities++;
                    }

                    newSeverities[indexSeverities] = severities[poweredSteadyLimitIndex];

                    limits = newLimits;
                    severities = newSeverities;
                }

                // 3. Reverse if necessary
                if (limits[0] > limits[limits.Length - 1])
                {
                    // Reversing both arrays turns a descending limit sequence ascending while
                    // keeping each region beside its limits.
                    limits = limits.Reverse().ToArray();
                    severities = severities.Reverse().ToArray();
                }
            }
        }
    }
}
