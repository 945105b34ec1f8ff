/*
 * Differential function that returns the input's value as it was one delay earlier.
 */
using System;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal class TagvalFunction : DifferentialFunctionBase
    {
        public override string FunctionName { get; } = StringTable.Get(30741);

        public override string FunctionDescription { get; } = LantariaJalraVikFunctionsDescriptions.Tagval_Description;

        /// <summary>
        /// Ignores the current value and the delay. With a 5 s delay it returns the interpolated
        /// value from 5 s before the item's timestamp.
        /// </summary>
        protected override double Calculate(TimeSpan delay, double currentValue, double previousValue)
        {
            return previousValue;
        }
    }
}
