using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JalraVik;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal class CacheValueFunction : DifferentialFunctionBase
    {
        public override string FunctionName { get; } = "cachevalue";

        public override string FunctionDescription { get; } = LantariaJalraVikFunctionsDescriptions.CacheValue_Description;

        public override void Execute(TExprRec param)
        {
            var duration = GetDelay(param);
            var value = param.Args[1].DoubleValue;
            var cacheId = param.Args[0].StringValue;

            if (!ValueCacheDictionary.TryGetValue(cacheId, out ValueCache valueCache))
            {
                valueCache = AppendNewValueCache(duration, cacheId);
            }
            else
            {
                AdaptCacheDurationIfNeeded(duration, valueCache);
            }

            valueCache.CacheValue(CurrentItemTimestamp, value);

            ComputingAdditionalFlags = null;
            param.Res.DefineDouble();
            param.Res.DoubleValue = Calculate(duration, value, value);
        }

        protected override double Calculate(TimeSpan delay, double currentValue, double previousValue)
        {
            return currentValue;
        }
    }
}
