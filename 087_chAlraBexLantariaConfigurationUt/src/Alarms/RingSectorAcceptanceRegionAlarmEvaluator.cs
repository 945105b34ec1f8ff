/*
 * Decides whether a vector value lies inside a ring sector bounded by an amplitude range and a
 * phase range, and returns the alarm's inside or outside severity. The constructor converts all
 * bounds to the measured data's rectifiers and flags full-circle and empty phase ranges. It also
 * splits a wrapping phase range into two linear ranges, A and B. IsInside then tests amplitude and
 * phase against these precomputed bounds.
 */
namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    internal class RingSectorAcceptanceRegionAlarmEvaluator : IAlarmEvaluator
    {
        private readonly RingSectorAcceptanceRegionServerAlarm m_alarm;

        /// <summary>
        /// True when outside is more severe. IsInRange then treats values almost equal to a bound
        /// as outside, so boundary values get the more severe result; otherwise only values
        /// strictly beyond a bound are outside.
        /// </summary>
        private readonly bool m_severityNotInverted;

        private readonly float m_minAmplitude;

        private readonly float m_maxAmplitude;

        private readonly bool m_onlyOnePhaseRange;

        private readonly float m_minPhaseA;

        private readonly float m_maxPhaseA;

        private readonly float m_minPhaseB;

        private readonly float m_maxPhaseB;

        /// <summary>
        /// Full and empty ranges are judged on the configured bounds in the preferred rectifier,
        /// before the swap and split below. They override the A/B range test in IsInside.
        /// </summary>
        private readonly bool m_fullPhaseRange;

        private readonly bool m_emptyPhaseRange;

        public RingSectorAcceptanceRegionAlarmEvaluator(RingSectorAcceptanceRegionServerAlarm alarm)
        {
            if (alarm == null)
            {
                throw new ArgumentNullException(nameof(alarm));
            }

            this.m_alarm = alarm;

            this.m_severityNotInverted = this.m_alarm.OutsideSeverity > this.m_alarm.InsideSeverity;

            this.m_minAmplitude = GetMeasuredValue(this.m_alarm.MinAmplitude, this.m_alarm.DataEntity.PreferredRectifier, this.m_alarm.DataEntity.MeasuredDataRectifier);
            this.m_maxAmplitude = GetMeasuredValue(this.m_alarm.MaxAmplitude, this.m_alarm.DataEntity.PreferredRectifier, this.m_alarm.DataEntity.MeasuredDataRectifier);

            this.m_minPhaseA = GetMeasuredValue(this.m_alarm.MinPhase, this.m_alarm.DataEntity.PhasePreferredRectifier, this.m_alarm.DataEntity.PhaseMeasuredDataRectifier);
            this.m_maxPhaseA = GetMeasuredValue(this.m_alarm.MaxPhase, this.m_alarm.DataEntity.PhasePreferredRectifier, this.m_alarm.DataEntity.PhaseMeasuredDataRectifier);

            InitialiazePhaseFullEmptyRange(this.m_alarm.MinPhase, this.m_alarm.MaxPhase, this.m_alarm.DataEntity.PhasePreferredRectifier, out this.m_fullPhaseRange, out this.m_emptyPhaseRange);

            // The two phase rectifiers use opposite conventions here, so min and max trade places.
            if (AreRectifiersInverted(this.m_alarm.DataEntity.PhasePreferredRectifier, this.m_alarm.DataEntity.PhaseMeasuredDataRectifier))
            {
                var temp = this.m_minPhaseA;
                this.m_minPhaseA = this.m_maxPhaseA;
                this.m_maxPhaseA = temp;
            }

            // Example: bounds 5 and 1 leave min above max, so range A becomes [5, MaxValue] and
            // range B [MinValue, 1]. A phase of 0.5 then falls in B, and 3 falls in neither.
            this.m_onlyOnePhaseRange = this.m_minPhaseA < this.m_maxPhaseA || this.m_minPhaseA.AlmostEquals(this.m_maxPhaseA);

            if (!this.m_onlyOnePhaseRange)
            {
                // the phase range wraps around, so it is split into two ranges
                // the configured max phase is kept as the max of the second range (m_maxPhaseB)
                this.m_maxPhaseB = this.m_maxPhaseA;
                // the max of the first place (m_maxPhaseA) is changed from the configured max to the highest possible value
                this.m_maxPhaseA = float.MaxValue;
                // the min of the second place (m_minPhaseB) is set to the lowest possible value
                this.m_minPhaseB = float.MinValue;
            }
        }

        public SeverityLevel EvaluateSeverity(ILantariaDataItem item)
        {
            if (item is ILantariaVectorDataItem vector)
            {
                if (this.IsInside(vector.Value.Amplitude, vector.Value.Phase))
                {
                    return this.m_alarm.InsideSeverity;
                }
                else
                {
                    return this.m_alarm.OutsideSeverity;
                }
            }

            throw new NotSupportedException();
        }

        private bool IsInside(float amplitude, float phase)
        {
            var flag1 = IsInRange(amplitude, this.m_minAmplitude, this.m_maxAmplitude, this.m_severityNotInverted);
            // Phase is inside when the range covers the full circle. Unless the range is empty, it
            // is also inside when it falls in range A or, for a split range, in range B.
            var flag2 = this.m_fullPhaseRange || (!this.m_emptyPhaseRange && (IsInRange(phase, this.m_minPhaseA, this.m_maxPhaseA, this.m_severityNotInverted) || (!this.m_onlyOnePhaseRange && IsInRange(phase, this.m_minPhaseB, this.m_maxPhaseB, this.m_severityNotInverted))));

            return flag1 && flag2;
        }

        private static void InitialiazePhaseFullEmptyRange(PhysicalValue minPhase, PhysicalValue maxPhase, Rectifier rectifier, out bool fullPhaseRange, out bool emptyPhaseRange)
        {
            // Both bounds are compared in the all-positive lag rectifier, where 0 to 2π is the
            // whole circle and 2π to 0 is empty.
            var minPhaseRef = rectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLagAllPositive, minPhase.ConvertToReference().Value);
            var maxPhaseRef = rectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLagAllPositive, maxPhase.ConvertToReference().Value);

            fullPhaseRange = minPhaseRef.AlmostEquals(0f) && maxPhaseRef.AlmostEquals(2 * (float)Math.PI);
            emptyPhaseRange = maxPhaseRef.AlmostEquals(0f) && minPhaseRef.AlmostEquals(2 * (float)Math.PI);
        }

        private static bool IsInRange(float value, float min, float max, bool allowEquals)
        {
            // Example with min 1 and max 5: 5 is outside when allowEquals is true, since
            // AlmostEquals matches it, and inside otherwise, because 5 > 5 is false.
            if (value > max || (allowEquals && value.AlmostEquals(max)))
            {
                return false;
            }

            if (value < min || (allowEquals && value.AlmostEquals(min)))
            {
                return false;
            }

            return true;
        }

        private static float GetMeasuredValue(PhysicalValue value, Rectifier valueRectifier, Rectifier measuredRectifier)
        {
            var valueRef = value.ConvertToReference().Value;
            // Unlike the fixed-limits evaluator, this converts even when both rectifiers are the
            // same one.
            if ((valueRectifier != null) && (measuredRectifier != null))
            {
                valueRef = valueRectifier.ConvertTo(measuredRectifier, valueRef);
            }

            return valueRef;
        }

        private static bool AreRectifiersInverted(Rectifier rectifierA, Rectifier rectifierB)
        {
            // Identical rectifiers need no swap. Only the two named system phase rectifiers count
            // as inverted relative to each other, and any other pair throws NotSupportedException,
            // which stops the constructor.
            if (rectifierA.Equals(rectifierB))
            {
                return false;
            }

            if ((rectifierA.Equals(SystemRectifierProvider.Phase.PhaseCosLagAllPositive)
                && rectifierB.Equals(SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive))
                || (rectifierB.Equals(SystemRectifierProvider.Phase.PhaseCosLagAllPositive)
                && rectifierA.Equals(SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive)))
            {
                return true;
            }

            throw new NotSupportedException();
        }
    }
}
