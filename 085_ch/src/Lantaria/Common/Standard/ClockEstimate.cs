/*
 * Pairs an integer seconds count with an integer variance in a mutable value type.
 */
namespace Lantaria.Common.Standard
{
    internal struct ClockEstimate
    {
        public int Seconds;
        public int Variance;
    }
}
