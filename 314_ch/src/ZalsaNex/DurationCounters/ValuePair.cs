/*
 * Holds two mutable integers in a struct, copied on each assignment.
 */
namespace ZalsaNex.DurationCounters
{
    internal struct ValuePair
    {
        public int First;
        public int Second;
    }
}
