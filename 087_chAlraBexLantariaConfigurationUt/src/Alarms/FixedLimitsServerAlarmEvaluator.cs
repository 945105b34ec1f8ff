/*
 * Maps a scalar amplitude to a severity using limits that split the value axis into regions, each
 * region with its own severity. The constructor converts the limits to the measured data's units
 * and rectifier, classifies their order once, and precomputes the severity that applies exactly on
 * each limit. EvaluateSeverity then dispatches on that order to one of three lookups. Regions must
 * hold one more entry than Limits, since region i lies before limit i and region i + 1 after it.
 */
namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    internal class FixedLimitsServerAlarmEvaluator : IAlarmEvaluator
    {
        private enum LimitsOrder
        {
            Ascending,
            Descending,
            NotOrdered
        }

        private readonly IFixedLimitsServerAlarm _alarm;

        private readonly float[] _limits;

        private readonly SeverityLevel[] _severities;

        /// <summary>
        /// Severity for a value exactly equal to limit i: the greater of the two neighbouring
        /// region severities, so a value on a boundary gets the more severe side.
        /// </summary>
        private readonly SeverityLevel[] _onLimitSeverities;

        private readonly LimitsOrder _limitsOrder;

        public FixedLimitsServerAlarmEvaluator(IFixedLimitsServerAlarm alarm)
        {
            this._alarm = alarm ?? throw new ArgumentNullException(nameof(alarm));
            this._severities = this._alarm.Regions.ToArray();
            // Each limit is read in the limits' unit, converted to reference units and then to the
            // measured rectifier, so comparisons use the same scale as the item's amplitude.
            this._limits = this._alarm.Limits.Select(limit => this.GetReferenceValue(new PhysicalValue(limit, this._alarm.Limits.GetLimitsUnit()))).ToArray();

            this._limitsOrder = DetermineOrder(this._limits);

            // Unordered limits are compared pairwise and wrap from the last limit to the first, so
            // the first and last regions are both set to the greater of the two. ToArray made a
            // copy, so the alarm's Regions are untouched.
            if (this._limitsOrder == LimitsOrder.NotOrdered)
            {
                var n = this._severities.Length;
                if (n > 1)
                {
                    var maxSeverity = this._severities[0] > this._severities[n - 1] ? this._severities[0] : this._severities[n - 1];
                    this._severities[0] = maxSeverity;
                    this._severities[n - 1] = maxSeverity;
                }
            }

            this._onLimitSeverities = new SeverityLevel[this._limits.Length];
            for (int i = 0; i < this._limits.Length; i++)
            {
                // Reads index i + 1, so this throws IndexOutOfRangeException unless there are more
                // region severities than limits.
                this._onLimitSeverities[i] = this._severities[i] > this._severities[i + 1] ? this._severities[i] : this._severities[i + 1];
            }
        }

        public SeverityLevel EvaluateSeverity(ILantariaDataItem item)
        {
            var stateValueItem = item as ILantariaStaticDataItem;
            if (stateValueItem == null)
            {
                throw new NotSupportedException();
            }

            return this.EvaluateValue(stateValueItem.GetAmplitude());
        }

        private SeverityLevel EvaluateValue(float value)
        {
            switch (this._limitsOrder)
            {
                case LimitsOrder.Ascending:
                    return this.EvaluateValueInAscendingLimitsOrder(value);

                case LimitsOrder.Descending:
                    return this.EvaluateValueInDescendingLimitsOrder(value);

                case LimitsOrder.NotOrdered:
                    return this.EvaluateValueInLimitsNotOrdered(value);

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Example with limits [10, 20] and severities [A, B, C]: 5 gives A, 15 gives B, 20 gives
        /// the greater of B and C, and 25 runs past the loop and gives C.
        /// </summary>
        private SeverityLevel EvaluateValueInAscendingLimitsOrder(float value)
        {
            for (int i = 0; i < this._limits.Length; i++)
            {
                if (value < this._limits[i])
                {
                    return this._severities[i];
                }

                if (value == this._limits[i])
                {
                    return this._onLimitSeverities[i];
                }
            }

            return this._severities[this._severities.Length - 1];
        }

        /// <summary>
        /// Mirror of the ascending case: limits [20, 10] with severities [A, B, C] give A for 25, B
        /// for 15, the greater of A and B for 20, and C for 5.
        /// </summary>
        private SeverityLevel EvaluateValueInDescendingLimitsOrder(float value)
        {
            for (int i = 0; i < this._limits.Length; i++)
            {
                if (value > this._limits[i])
                {
                    return this._severities[i];
                }

                if (value == this._limits[i])
                {
                    return this._onLimitSeverities[i];
                }
            }

            return this._severities[this._severities.Length - 1];
        }

        /// <summary>
        /// Checks every limit and every span between a limit and the next, wrapping from the last
        /// limit back to the first, and keeps the greatest matching severity. Example with limits
        /// [10, 30, 20] and severities [A, B, C, D]: 25 lies between 10 and 30 (B) and between 30
        /// and 20 (C), so the greater of B and C is returned. 5 matches nothing and yields Unknown.
        /// </summary>
        private SeverityLevel EvaluateValueInLimitsNotOrdered(float value)
        {
            SeverityLevel? severity = null;
            int i;
            for (i = 0; i < this._limits.Length; i++)
            {
                if (value == this._limits[i])
                {
                    if (!severity.HasValue || severity.Value < this._onLimitSeverities[i])
                    {
                        severity = this._onLimitSeverities[i];
                    }
                }
                // severities[i + 1] is the region after limit i. For the last limit that is the
                // final region, which the constructor made equal to the first.
                if ((!severity.HasValue || severity.Value < this._severities[i + 1]) && ((value > this._limits[i] && value < this._limits[(i + 1) % this._limits.Length]) || (value < this._limits[i] && value > this._limits[(i + 1) % this._limits.Length])))
                {
                    severity = this._severities[i + 1];
                }
            }

            return severity ?? SeverityLevel.Unknown;
        }

        private float GetReferenceValue(PhysicalValue value)
        {
            var valueRef = value.ConvertToReference().Value;
            if ((this._alarm.DataEntity.PreferredRectifier != null)
                && (this._alarm.DataEntity.MeasuredDataRectifier != null)
                && (this._alarm.DataEntity.PreferredRectifier != this._alarm.DataEntity.MeasuredDataRectifier))
            {
                valueRef = this._alarm.DataEntity.PreferredRectifier.ConvertTo(this._alarm.DataEntity.MeasuredDataRectifier, valueRef);
            }

            return valueRef;
        }

        private static LimitsOrder DetermineOrder(IReadOnlyList<float> limits)
        {
            // The first pair fixes the direction, and an equal first pair counts as Descending.
            // Any later step against that direction returns NotOrdered, while equal neighbours
            // never do. With zero or one limit, order stays null and GetValueOrDefault returns
            // Ascending.
            LimitsOrder? order = null;
            if (limits.Count > 1)
            {
                for (int index = 1; index < limits.Count; index++)
                {
                    if (!order.HasValue)
                    {
                        order = limits[index] > limits[index - 1] ? LimitsOrder.Ascending : LimitsOrder.Descending;
                    }
                    else
                    {
                        switch (order.Value)
                        {
                            case LimitsOrder.Ascending:
                                if (limits[index] < limits[index - 1])
                                {
                                    return LimitsOrder.NotOrdered;
                                }

                                break;

                            case LimitsOrder.Descending:
                                if (limits[index] > limits[index - 1])
                                {
                                    return LimitsOrder.NotOrdered;
                                }

                                break;
                        }
                    }
                }
            }

            return order.GetValueOrDefault();
        }
    }
}
