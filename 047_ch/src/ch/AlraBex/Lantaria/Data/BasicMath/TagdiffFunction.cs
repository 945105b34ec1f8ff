/*
 * Differential function that returns the rate of change per second between the current value and
 * the value one delay earlier.
 */
using System;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal class TagdiffFunction : DifferentialFunctionBase
    {
        public override string FunctionName { get; } = StringTable.Get(30787);

        public override string FunctionDescription { get; } = LantariaJalraVikFunctionsDescriptions.Tagdiff_Description;

        /// <summary>
        /// For example, 12 now and 2 ten seconds earlier give (12 - 2) / 10 = 1 per second.
        /// GetDelay keeps the delay at 0.1 s or more, so the divisor is never zero.
        /// </summary>
        protected override double Calculate(TimeSpan delay, double currentValue, double previousValue)
        {
            return (currentValue - previousValue) / delay.TotalSeconds;
        }
    }
}
