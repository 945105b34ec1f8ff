/*
 * Ranged function that returns the largest value collected for its time range.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal class TagmaxFunction : RangedFunctionBase
    {
        public override string FunctionName { get; } = StringTable.Get(30833);

        public override string FunctionDescription { get; } = LantariaJalraVikFunctionsDescriptions.Tagmax_Description;

        /// <summary>
        /// Starts below every finite double, so 3, -1 and 7 give 7. An empty list returns
        /// double.MinValue, and NaN values never compare greater, so they are passed over.
        /// </summary>
        protected override double Calculate(List<double> valuesForTimeRange)
        {
            double maxValue = double.MinValue;
            for (int i = 0; i < valuesForTimeRange.Count; i++)
            {
                var currentValue = valuesForTimeRange[i];
                if (currentValue > maxValue)
                {
                    maxValue = currentValue;
                }
            }
            return maxValue;
        }
    }
}
