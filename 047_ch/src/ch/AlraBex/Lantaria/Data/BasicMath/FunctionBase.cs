/*
 * Common base for the JalraVik functions, holding state that is set in stages. The public
 * PreprocessExpression stores the shared cache dictionary and variable names before the subclass
 * rewrites the text. PrepareExecution stores the timestamp of the item being computed, Execute
 * runs once per call, and FinishExecution reads back any extra DataFlags those calls set. The
 * class also provides helpers that create or resize ValueCache entries with a fixed 10 s margin.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JalraVik;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal abstract class FunctionBase : IJalraVikFunction
    {
        /// <summary>
        /// Bounds in seconds for delay arguments: 0.1 s and 4 × 60 × 60 = 14400 s.
        /// </summary>
        protected const double MINIMUM_DURATION = 0.1;

        protected const double MAXIMUM_DURATION = 4 * 60 * 60.0;

        /// <summary>
        /// Added to every cache duration; for example, a 60 s delay gets a 70 s cache.
        /// </summary>
        protected readonly TimeSpan ADDITIONAL_CACHE_TIME_TO_ALLOW_ITEM_SYNCHRONIZATION = TimeSpan.FromSeconds(10.0);

        /// <summary>
        /// Upper and lower clamp for the interpolation tolerance used by DifferentialFunctionBase.
        /// </summary>
        protected readonly TimeSpan MAX_DISTANCE_FOR_INTERPOLATION = TimeSpan.FromSeconds(1.0);

        protected readonly TimeSpan MIN_DISTANCE_FOR_INTERPOLATION = TimeSpan.FromMilliseconds(100.0);

        public abstract string FunctionName { get; }

        public abstract string FunctionDescription { get; }

        public abstract int FunctionArgNumber { get; }

        public abstract int FunctionArgNumberForHelp { get; }

        public abstract void Execute(TExprRec param);

        public abstract void Validate(TExprRec param);

        protected abstract string PreprocessExpression(string expression, ref int uniqueFunctionIndex, IEnumerable<string> variables);

        public string PreprocessExpression(string expression, ref int uniqueFunctionIndex, IEnumerable<string> variables, Dictionary<string, ValueCache> valueCacheDictionary)
        {
            // Subclass Execute methods read ValueCacheDictionary, which stays null until this
            // method has run.
            ValueCacheDictionary = valueCacheDictionary;
            Variables = variables;
            return PreprocessExpression(expression, ref uniqueFunctionIndex, variables);
        }

        public virtual void PrepareExecution(DateTime timestamp)
        {
            CurrentItemTimestamp = timestamp;
        }

        public virtual void Evaluate(TExprRec param)
        {
            // Just return first parameter
            param.Res.DefineDouble();
            // The default evaluation echoes argument 1 as a double; IfThenFunction overrides this
            // with its own logic.
            param.Res.DoubleValue = param.Args[1].DoubleValue;
        }

        public DataFlags? FinishExecution()
        {
            // Null means no extra flag. The value is whatever the last Execute set, and it is not
            // reset here.
            return ComputingAdditionalFlags;
        }

        protected Dictionary<string, ValueCache> ValueCacheDictionary { get; private set; }

        protected IEnumerable<string> Variables { get; private set; }

        protected DateTime CurrentItemTimestamp { get; set; }

        protected DataFlags? ComputingAdditionalFlags { get; set; }

        protected ValueCache AppendNewValueCache(TimeSpan cacheDuration, string cacheId)
        {
            var cache = new ValueCache(cacheDuration + ADDITIONAL_CACHE_TIME_TO_ALLOW_ITEM_SYNCHRONIZATION);
            // Dictionary.Add throws if cacheId is already present, so a cache should be created
            // only after TryGetValue has failed.
            ValueCacheDictionary.Add(cacheId, cache);
            return cache;
        }

        protected void AdaptCacheDurationIfNeeded(TimeSpan range, ValueCache valueCache)
        {
            valueCache.AdaptCacheDurationIfNeeded(range + ADDITIONAL_CACHE_TIME_TO_ALLOW_ITEM_SYNCHRONIZATION);
        }
    }
}
