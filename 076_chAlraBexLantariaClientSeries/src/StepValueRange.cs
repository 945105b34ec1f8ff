/*
 * Holds a fixed lower and upper bound of any type; the constructor does not check their order.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public class StepValueRange<T>
    {
        public readonly T LowerBound;
        public readonly T UpperBound;

        public StepValueRange(T lowerBound, T upperBound)
        {
            LowerBound = lowerBound;
            UpperBound = upperBound;
        }
    }
}
