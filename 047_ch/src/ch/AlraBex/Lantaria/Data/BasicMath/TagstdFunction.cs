/*
 * Ranged function that returns the sample standard deviation of the values for its time range,
 * computed in two passes: first the mean, then the squared deviations from it.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal class TagstdFunction : RangedFunctionBase
    {
        public override string FunctionName { get; } = StringTable.Get(30733);

        public override string FunctionDescription { get; } = LantariaJalraVikFunctionsDescriptions.Tagstd_Description;

        protected override double Calculate(List<double> valuesForTimeRange)
        {
            // Calculate mean
            double sum = 0;
            for (int i = 0; i < valuesForTimeRange.Count; i++)
            {
                sum += valuesForTimeRange[i];
            }
            var mean = sum / valuesForTimeRange.Count;

            // Calculate standard deviation
            double variance = 0;
            for (int i = 0; i < valuesForTimeRange.Count; i++)
            {
                var diff = valuesForTimeRange[i] - mean;
                variance += diff * diff;
            }
            // Divides by the count minus one. For 2, 4 and 6, the mean is 4, the squared
            // deviations sum to 4 + 0 + 4 = 8, and sqrt(8 / 2) = 2. A single value gives 0 / 0,
            // which is NaN.
            return Math.Sqrt(variance / (valuesForTimeRange.Count - 1));
        }
    }
}
