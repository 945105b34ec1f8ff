/*
 * Base for functions that compare an input's current value with its value a given delay earlier.
 * Execute keeps one ValueCache per cache id taken from argument 0. It looks up the interpolated
 * past value at CurrentItemTimestamp minus the delay from argument 2, then passes the current
 * value from argument 1 and the past value to the subclass's Calculate. Validate only checks the
 * delay and echoes argument 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JalraVik;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal abstract class DifferentialFunctionBase : CachedFunctionBase
    {
        /// <summary>
        /// The three arguments are cache id, current value and delay in seconds.
        /// </summary>
        public override int FunctionArgNumber { get; } = 3;

        protected abstract double Calculate(TimeSpan delay, double currentValue, double previousValue);

        public override void Execute(TExprRec param)
        {
            var delay = GetDelay(param);

            // The interpolation tolerance is the delay clamped to the range 100 ms to 1 s. A 30 s
            // delay allows 1 s, a 0.1 s delay allows 100 ms, and 0.5 s stays 0.5 s.
            var cappedDelay = delay;
            if (cappedDelay < MIN_DISTANCE_FOR_INTERPOLATION)
            {
                cappedDelay = MIN_DISTANCE_FOR_INTERPOLATION;
            }
            if (cappedDelay > MAX_DISTANCE_FOR_INTERPOLATION)
            {
                cappedDelay = MAX_DISTANCE_FOR_INTERPOLATION;
            }

            var value = param.Args[1].DoubleValue;
            var cacheId = param.Args[0].StringValue;
            ValueCache valueCache;
            // The first time a cache id is seen, a cache sized to the delay plus 10 s is created,
            // and the call yields 0 with NotEnoughDataToBeComputed because no earlier value exists
            // yet.
            if (!ValueCacheDictionary.TryGetValue(cacheId, out valueCache))
            {
                valueCache = AppendNewValueCache(delay, cacheId);
                ComputingAdditionalFlags = DataFlags.NotEnoughDataToBeComputed;
                param.Res.DefineDouble();
                param.Res.DoubleValue = 0.0;
            }
            else
            {
                // Passes the delay plus 10 s so the cache can adapt its duration when calls with
                // the same id use a different delay.
                AdaptCacheDurationIfNeeded(delay, valueCache);
                double value2;
                if (valueCache.TryGetCachedValue(CurrentItemTimestamp - delay, ValueCacheGetMode.Interpolated, cappedDelay, out value2))
                {
                    // Success clears the extra flag. The property holds one value per function
                    // object, so FinishExecution reports the outcome of the latest Execute.
                    ComputingAdditionalFlags = null;
                    param.Res.DefineDouble();
                    param.Res.DoubleValue = Calculate(delay, value, value2);
                }
                else
                {
                    ComputingAdditionalFlags = DataFlags.NotEnoughDataToBeComputed;
                    param.Res.DefineDouble();
                    param.Res.DoubleValue = 0.0;
                }
            }
            // The current value is stored in every branch, after the lookup, so a call never reads
            // back the value it has just added; the first call only primes the cache for later
            // ones.
            valueCache.CacheValue(CurrentItemTimestamp, value);
        }

        /// <summary>
        /// At validation all expressions get validated with the same value. The result is similar to tagval().
        /// </summary>
        public override void Validate(TExprRec param)
        {
            // Validate parameters
            GetDelay(param);

            // Returns argument 1 as a double and touches neither the cache nor the flags.
            param.Res.DefineDouble();
            param.Res.DoubleValue = param.Args[1].DoubleValue;
        }

        protected TimeSpan GetDelay(TExprRec param)
        {
            // Argument 2 is in seconds and must lie between 0.1 and 14400 (4 hours); a value
            // outside that range throws InvalidOperationException.
            var delaySeconds = param.Args[2].DoubleValue;

            if (delaySeconds < MINIMUM_DURATION)
            {
                throw new InvalidOperationException($"{StringTable.Get(30958)}{MINIMUM_DURATION.ToString(StringTable.Get(30942))}{StringTable.Get(30939)}");
            }
            if (delaySeconds > MAXIMUM_DURATION)
            {
                throw new InvalidOperationException($"{StringTable.Get(30936)}{MAXIMUM_DURATION.ToString(StringTable.Get(30897))}{StringTable.Get(30939)}");
            }

            // A TimeSpan tick is 100 ns, so seconds times 10,000,000 gives ticks. The extra factor
            // of 10 is rounded by Convert.ToInt64 and then removed by integer division. For
            // example, 0.5 s becomes 50,000,000 and then 5,000,000 ticks; 0.12345678912 s rounds
            // to 12,345,679 and then becomes 1,234,567 ticks.
            var delayTicks = Convert.ToInt64(delaySeconds * (10.0 * 1000 * 1000) * 10) / 10;
            var delay = new TimeSpan(delayTicks);

            return delay;
        }
    }
}
