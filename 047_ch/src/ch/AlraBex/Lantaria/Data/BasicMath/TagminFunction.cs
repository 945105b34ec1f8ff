/*
 * Ranged function that returns the smallest value collected for its time range.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal class TagminFunction : RangedFunctionBase
    {
        public override string FunctionName { get; } = StringTable.Get(30840);

        public override string FunctionDescription { get; } = LantariaJalraVikFunctionsDescriptions.Tagmin_Description;
     
        /// <summary>
        /// Starts above every finite double, so 3, -1 and 7 give -1. An empty list returns
        /// double.MaxValue, and NaN values never compare smaller, so they are passed over.
        /// </summary>
        protected override double Calculate(List<double> valuesForTimeRange)
        {
            double minValue = double.MaxValue;
            for (int i = 0; i < valuesForTimeRange.Count; i++)
            {
                var currentValue = valuesForTimeRange[i];
                if (currentValue < minValue)
                {
                    minValue = currentValue;
                }
            }
            return minValue;
        }
    }
}
