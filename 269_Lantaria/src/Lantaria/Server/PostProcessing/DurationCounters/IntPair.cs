/*
 * Pairs two integers in a mutable value type that is copied on assignment.
 */
namespace Lantaria.Server.PostProcessing.DurationCounters
{
    internal struct IntPair
    {
        public int First;

        public int Second;
    }
}
