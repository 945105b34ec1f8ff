/*
 * Implements the shared logic of functions that compute a value over a past time window of a tag's
 * cached values. Execute reads the tag name, the current value and two window bounds in seconds,
 * then stores the value in a per-tag cache. It pulls interpolated values for the window and hands
 * them to the subclass's Calculate. Parameter parsing and range checks live in
 * GetRangeInfoFromParameters, which Validate also calls so that bad ranges fail without touching
 * any cache.
 */
using JalraVik;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Properties;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    /// <summary>
    /// Base class for computation functions on a given range of past values.
    /// e.g. TagMin, TagMax
    /// </summary>
    internal abstract class RangedFunctionBase : CachedFunctionBase
    {
        /// <summary>
        /// Expects the tag name, the current value, the window start and the window end in seconds
        /// ago.
        /// </summary>
        public override int FunctionArgNumber => 4;

        public override void Execute(TExprRec param)
        {
            var (durationTimeSpan, olderRangeBound) =
                GetRangeInfoFromParameters(param);

            var nameTag = param.Args[0].StringValue;
            var value = param.Args[1].DoubleValue;

            // The first call for a tag only creates and seeds its cache. It returns 0 and flags
            // the result as not yet computable.
            if (!ValueCacheDictionary.TryGetValue(nameTag, out var valueCache))
            {
                valueCache = AppendNewValueCache(durationTimeSpan, nameTag);
                valueCache.CacheValue(CurrentItemTimestamp, value);

                ComputingAdditionalFlags = DataFlags.NotEnoughDataToBeComputed;
                param.Res.DefineDouble();
                param.Res.DoubleValue = 0;

                return;
            }

            // Adjusts an existing cache to the requested duration before the new value is stored.
            AdaptCacheDurationIfNeeded(durationTimeSpan, valueCache);

            valueCache.CacheValue(CurrentItemTimestamp, value);

            // For example, with duration 60 s and older bound 10 s, the window runs from now minus
            // 60 s to now minus 10 s. The 50 s span is then clamped to the interpolation limits.
            var startingTimeRange = CurrentItemTimestamp - durationTimeSpan;
            var endTimeRange = CurrentItemTimestamp - olderRangeBound;

            var getValueInterval = endTimeRange - startingTimeRange;
            if (getValueInterval < MIN_DISTANCE_FOR_INTERPOLATION)
            {
                getValueInterval = MIN_DISTANCE_FOR_INTERPOLATION;
            }
            else if (getValueInterval > MAX_DISTANCE_FOR_INTERPOLATION)
            {
                getValueInterval = MAX_DISTANCE_FOR_INTERPOLATION;
            }
            var valuesForTimeRange = valueCache.GetValuesForTimeRange(startingTimeRange, endTimeRange,
                ValueCacheGetMode.Interpolated, getValueInterval);

            // An empty window yields 0 with the not-computable flag instead of calling Calculate
            // on no data.
            if (valuesForTimeRange.Count == 0)
            {
                ComputingAdditionalFlags = DataFlags.NotEnoughDataToBeComputed;
                param.Res.DefineDouble();
                param.Res.DoubleValue = 0;

                return;
            }

            // Clears the flag set by an earlier call, since this instance is reused across
            // executions.
            ComputingAdditionalFlags = null;

            param.Res.DefineDouble();
            param.Res.DoubleValue = Calculate(valuesForTimeRange);
        }

        protected abstract double Calculate(List<double> valuesForTimeRange);

        public override void Validate(TExprRec param)
        {
            // Throws on an invalid range and defines a double result without computing it.
            GetRangeInfoFromParameters(param);

            param.Res.DefineDouble();
        }

        /// <summary>
        /// Convert Zalveria expression floating point parameters into TimeSpans with at most precision LANTARIA supports. (100ns)
        /// </summary>
        protected (TimeSpan durationTimeSpan, TimeSpan olderRangeBound)
            GetRangeInfoFromParameters(TExprRec param,
                int rangeStartParameterIndex = 2,
                int rangeEndParameterIndex = 3)
        {
            double durationInSeconds = param.Args[rangeStartParameterIndex].DoubleValue;

            // Rejects a duration below MINIMUM_DURATION or above MAXIMUM_DURATION.
            if (durationInSeconds < MINIMUM_DURATION)
            {
                throw new ArgumentException(Properties.Resources.TagdiffFunction_BeginnigDurationOutOfRangeError);
            }

            if (durationInSeconds > MAXIMUM_DURATION)
            {
                throw new ArgumentException(Properties.Resources.TagdiffFunction_BeginnigDurationOutOfRangeError);
            }

            // 10_000_000.0 because one second (TimeSpan FromSeconds entry) is 10000000 ticks
            long ticksDuration = Convert.ToInt64(durationInSeconds * 10_000_000.0 * 10) / 10;
            TimeSpan durationTimeSpan = new TimeSpan(ticksDuration);

            double olderRangeBoundInSeconds = param.Args[rangeEndParameterIndex].DoubleValue;

            // Rejects an older bound that is negative or above MAXIMUM_DURATION.
            if (olderRangeBoundInSeconds < 0)
            {
                throw new ArgumentException(Properties.Resources.TagdiffFunction_OlderRangeDurationOutOfRangeError);
            }

            if (olderRangeBoundInSeconds > MAXIMUM_DURATION)
            {
                throw new ArgumentException(Properties.Resources.TagdiffFunction_OlderRangeDurationOutOfRangeError);
            }

            // 10_000_000.0 because one second (TimeSpan FromSeconds entry) is 10000000 ticks
            long ticksTimeDiff = Convert.ToInt64(olderRangeBoundInSeconds * 10_000_000.0 * 10) / 10;
            TimeSpan olderRangeBoundTimeSpan = new TimeSpan(ticksTimeDiff);

            // The older bound may not exceed the duration, and the remaining window must last at
            // least MINIMUM_DURATION seconds.
            if (durationTimeSpan - olderRangeBoundTimeSpan < TimeSpan.Zero)
            {
                throw new ArgumentException(Properties.Resources.TagdiffFunction_OlderRangeDurationMustBeSmallerThanRangeStartDurationError);
            }

            if ((durationTimeSpan - olderRangeBoundTimeSpan).TotalSeconds < MINIMUM_DURATION)
            {
                throw new ArgumentException($"{Properties.Resources.TagdiffFunction_ItsRangeMustBeGreaterThanMinimumDurationError} {MINIMUM_DURATION}){Properties.Resources.TagdiffFunction_MinimumDurationClosingParenthesisError}");
            }

            return (durationTimeSpan, olderRangeBoundTimeSpan);
        }
    }
}
