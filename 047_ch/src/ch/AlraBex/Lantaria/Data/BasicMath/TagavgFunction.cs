/*
 * Ranged function that returns the arithmetic mean of the values collected for its time range.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal class TagavgFunction : RangedFunctionBase
    {
        public override string FunctionName { get; } = StringTable.Get(30794);

        public override string FunctionDescription { get; } = LantariaJalraVikFunctionsDescriptions.Tagavg_Description;

        /// <summary>
        /// Divides the sum by the count: 2, 4 and 9 give 15 / 3 = 5. An empty list gives 0 / 0,
        /// which is NaN.
        /// </summary>
        protected override double Calculate(List<double> valuesForTimeRange)
        {
            double sum = 0;
            for (int i = 0; i < valuesForTimeRange.Count; i++)
            {
                sum += valuesForTimeRange[i];
            }
            return sum / valuesForTimeRange.Count;
        }
    }
}
